namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// The variables that the generated class inherits.
	/// </summary>
	public static class SystemVariableList
	{
		public static VBVariable GetPartNumber()
		{
			return new VBVariable("PartNumber", new VBDataType("String"));
		}
	}
}
