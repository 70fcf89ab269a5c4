namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// Writes a value as VB code of its data type.
	/// </summary>
	public class ValueDecorator
	{
		private static readonly ValueDecorator instance = new ValueDecorator();

		public static ValueDecorator Instance()
		{
			return instance;
		}

		/// <summary>
		/// A string literal for String, else the value as it is.
		/// </summary>
		public string DecorateBomValue(string value, string dataType)
		{
			return dataType == "String" ? VBCodeGenMisc.StringLiteral(value) : value;
		}
	}
}
