namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// Small pieces of VB code.
	/// </summary>
	public static class VBCodeGenMisc
	{
		/// <summary>
		/// l = r.
		/// </summary>
		public static string Assigment(string l, string r)
		{
			return l + " = " + r;
		}

		/// <summary>
		/// The text in quotes, with each quote doubled.
		/// </summary>
		public static string StringLiteral(string s)
		{
			return "\"" + s.Replace("\"", "\"\"") + "\"";
		}
	}
}
