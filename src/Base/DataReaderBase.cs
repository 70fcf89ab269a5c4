using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Neuxa.EDS.EPD.File.Data;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// Reads the records of one range from the file cache: the StartRow cells are the headers, and a
	/// row whose StartColumn cell is not blank starts a record that runs to the row before the next
	/// such row, or to EndRow.
	/// </summary>
	public class DataReaderBase<T> where T : EntityBase, new()
	{
		private readonly EpdRangeFullInfoDto range;

		public DataReaderBase(EpdRangeInfoDto config)
		{
			range = config.RangeFullInfo;
		}

		public List<T> Read()
		{
			List<int> starts = Enumerable.Range(range.StartRow + 1, Math.Max(0, range.EndRow - range.StartRow))
				.Where(o => !string.IsNullOrWhiteSpace(FileData.Instance.GetCellText(o, range.StartColumn))).ToList();
			return GetRealData(starts.Select((o, i) => new Point(o, i + 1 < starts.Count ? starts[i + 1] - 1 : range.EndRow)).ToList());
		}

		/// <summary>
		/// Makes one T a row span: Data from the span's first row, and each public settable string
		/// property named like a header set to that cell.
		/// </summary>
		protected virtual List<T> GetRealData(List<Point> listRange)
		{
			List<T> result = new List<T>();
			foreach (Point span in listRange)
			{
				T entity = new T { RowRange = span };
				for (int column = range.StartColumn; column <= range.EndColumn; column++)
				{
					string header = FileData.Instance.GetCellText(range.StartRow, column);
					if (string.IsNullOrWhiteSpace(header))
					{
						continue;
					}
					string text = FileData.Instance.GetCellText(span.X, column);
					entity.Data[header] = text;
					PropertyInfo property = typeof(T).GetProperty(header);
					if (property != null && property.PropertyType == typeof(string) && property.GetSetMethod() != null)
					{
						property.SetValue(entity, text);
					}
				}
				result.Add(entity);
			}
			return result;
		}
	}
}
