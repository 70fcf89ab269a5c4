using System;
using System.Collections.Generic;

namespace Jalnovik.EDS.ExcelAddIn.Core.Utils
{
	/// <summary>
	/// Parses the name-value lists written in sheet cells.
	/// </summary>
	public static class SerializationHelper
	{
		/// <summary>
		/// "L>L_,Qty>V:2*N" with "," and ">" gives L→L_ and Qty→V:2*N; a part with no value
		/// separator is skipped.
		/// </summary>
		public static Dictionary<string, string> ParseParaTo(string text, string pairSeparator, string valueSeparator)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			foreach (string pair in text.Split(pairSeparator))
			{
				int index = pair.IndexOf(valueSeparator, StringComparison.Ordinal);
				if (index >= 0)
				{
					result[pair.Substring(0, index).Trim()] = pair.Substring(index + valueSeparator.Length).Trim();
				}
			}
			return result;
		}
	}
}
