// Stand-in for the Excel interop wrapper: nothing calls a member of it.
namespace Neuxa.EDS.EPD.Office.Interop.Excel
{
	/// <summary>
	/// The running Excel application.
	/// </summary>
	public interface IExcelApplication
	{
	}
}
