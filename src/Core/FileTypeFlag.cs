namespace Jalnovik.EDS.ExcelAddIn.Core.Const
{
	/// <summary>
	/// The kind of file that the editor has open.
	/// </summary>
	public enum FileTypeFlag
	{
		XxmxSingle
	}
}
