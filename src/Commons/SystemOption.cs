using System.Collections.Generic;
using System.IO;
using Jalnovik.EDS.ExcelAddIn.Core.Utils;

namespace Jalnovik.EDS.ExcelAddIn.Commons.Config
{
	/// <summary>
	/// The user's options, loaded once from the Name=Expression lines of SystemOption.ini beside the
	/// assembly; an option that the file lacks is null.
	/// </summary>
	public static class SystemOption
	{
		static SystemOption()
		{
			string path = Path.Combine(Path.GetDirectoryName(typeof(SystemOption).Assembly.Location), "SystemOption.ini");
			Dictionary<string, string> options = SerializationHelper.ParseParaTo(File.Exists(path) ? File.ReadAllText(path) : "", "\n", "=");
			UserLuFormulaExpressionString = options.GetValueOrDefault("UserLuFormulaExpressionString");
			UserWuFormulaExpressionString = options.GetValueOrDefault("UserWuFormulaExpressionString");
		}

		/// <summary>
		/// The formula of a part's length, in L, NL, K and T_.
		/// </summary>
		public static string UserLuFormulaExpressionString { get; set; }

		/// <summary>
		/// The formula of a part's width, in W, NW, K and T_.
		/// </summary>
		public static string UserWuFormulaExpressionString { get; set; }
	}
}
