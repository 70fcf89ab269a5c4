namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// The Bom variable of the generated class.
	/// </summary>
	public class VBBom
	{
		public string Name { get; } = "Bom";

		public string NewBomItem()
		{
			return this.Name + ".NewBomItem()";
		}

		public string AddBomItem()
		{
			return this.Name + ".AddBomItem(" + new VBBomItem().Name + ")";
		}
	}
}
