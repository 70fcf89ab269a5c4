using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	public enum TokenType
	{
		Identifier,
		Number,
		Operator
	}

	/// <summary>
	/// Splits a formula into identifiers, numbers and one-character operators, and joins them back.
	/// </summary>
	public class ExpressionTokenizer
	{
		/// <summary>
		/// An identifier is a letter or _ and then letters, digits or _; a number is digits and '.';
		/// any other character but a space is one operator.
		/// </summary>
		public List<KeyValuePair<TokenType, string>> Parser(string expression)
		{
			return Regex.Matches(expression, @"(?<i>[\p{L}_][\p{L}\d_]*)|(?<n>[\d.]+)|\S")
				.Select(o => new KeyValuePair<TokenType, string>(o.Groups["i"].Success ? TokenType.Identifier : o.Groups["n"].Success ? TokenType.Number : TokenType.Operator, o.Value))
				.ToList();
		}

		public string ConnectToken(List<KeyValuePair<TokenType, string>> tokens)
		{
			return string.Concat(tokens.Select(o => o.Value));
		}
	}
}
