namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// The BomItem variable of the generated class.
	/// </summary>
	public class VBBomItem
	{
		public string Name { get; } = "BomItem";
	}
}
