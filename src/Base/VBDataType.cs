namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// A VB type, by name.
	/// </summary>
	public class VBDataType
	{
		public VBDataType(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
