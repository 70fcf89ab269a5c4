namespace Jalnovik.EDS.ExcelAddIn.Commons
{
	/// <summary>
	/// Helpers shared by the sheet modules.
	/// </summary>
	public static class CommonHelper
	{
		/// <summary>
		/// "DWG100", "01", "" gives DWG100-01.
		/// </summary>
		public static string GeneratePartNo(string drawingNo, string componentNo, string suffix)
		{
			return drawingNo + "-" + componentNo + suffix;
		}
	}
}
