using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Neuxa.EDS.EPD.File.Data;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// Collects the names that the sheet's cells refer to as @name.
	/// </summary>
	public class CollectRefInfo
	{
		public CollectRefInfo()
		{
		}

		public CollectRefInfo(EditorInterface editor)
		{
			this.Editor = editor;
		}

		public EditorInterface Editor { get; set; }

		/// <summary>
		/// The distinct names of the @name cells in the data rows of every range, by row and then
		/// column.
		/// </summary>
		public List<string> Collect()
		{
			return this.Editor.RangeConfigInfo.Select(o => o.RangeFullInfo)
				.SelectMany(r => Enumerable.Range(r.StartRow + 1, Math.Max(0, r.EndRow - r.StartRow))
					.SelectMany(row => Enumerable.Range(r.StartColumn, Math.Max(0, r.EndColumn - r.StartColumn + 1)).Select(column => new Point(column, row))))
				.OrderBy(o => o.Y).ThenBy(o => o.X)
				.Select(o => RefName(FileData.Instance.GetCellText(o.Y, o.X)))
				.Where(o => o != null).Distinct().ToList();
		}

		/// <summary>
		/// The name of a cell text @name, else null.
		/// </summary>
		internal static string RefName(string text)
		{
			return text != null && text.Length > 1 && text[0] == '@' ? text.Substring(1) : null;
		}
	}
}
