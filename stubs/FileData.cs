// Stand-in for the EPD file layer's cache of the open file: it holds the sheet's cells and its range
// configuration, loaded from a tab-separated text file and an XML file instead of from Excel.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Neuxa.EDS.EPD.File.Data
{
	/// <summary>
	/// The cached sheet and range configuration of the open file.
	/// </summary>
	public class FileData
	{
		public static FileData Instance { get; } = new FileData();

		/// <summary>
		/// The range configurations, keyed by range Name.
		/// </summary>
		public Dictionary<string, EpdRangeInfoDto> RangeConfigInfoCollections { get; } = new Dictionary<string, EpdRangeInfoDto>();

		/// <summary>
		/// The cached sheet: Rows[r-1][c-1] is the text of row r, column c.
		/// </summary>
		public List<string[]> Rows { get; } = new List<string[]>();

		/// <summary>
		/// The text of a cell; "" outside the rows.
		/// </summary>
		public string GetCellText(int row, int column)
		{
			string[] cells = row >= 1 && row <= Rows.Count ? Rows[row - 1] : new string[0];
			return column >= 1 && column <= cells.Length ? cells[column - 1] : "";
		}

		/// <summary>
		/// Reads the sheet from a tab-separated text file (one line a row) and the ranges from an XML
		/// file of List&lt;EpdRangeInfoDto&gt;.
		/// </summary>
		public void Load(string sheetPath, string rangesPath)
		{
			Rows.Clear();
			RangeConfigInfoCollections.Clear();
			Rows.AddRange(System.IO.File.ReadAllLines(sheetPath).Select(o => o.Split('\t')));
			using (FileStream stream = System.IO.File.OpenRead(rangesPath))
			{
				foreach (EpdRangeInfoDto range in (List<EpdRangeInfoDto>)new XmlSerializer(typeof(List<EpdRangeInfoDto>)).Deserialize(stream))
				{
					RangeConfigInfoCollections[range.RangeFullInfo.Name] = range;
				}
			}
		}
	}
}
