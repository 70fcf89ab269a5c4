namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// Messages of the generated code.
	/// </summary>
	public static class BomBaseNonStandardCodeConst
	{
		public const string UNSTANDARD_PARTNO_NOMATCH = "No part row matches PartNumber";
	}
}
