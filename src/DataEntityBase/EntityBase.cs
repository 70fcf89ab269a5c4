using System;
using System.Drawing;
using Jalnovik.EDS.ExcelAddIn.Core.Utils;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
	/// <summary>
	/// One record of a sheet range.
	/// </summary>
	[Serializable]
	public class EntityBase
	{
		/// <summary>
		/// Header → text of the record's first row; null for a header the range lacks.
		/// </summary>
		public SerializableDictionary<string, string> Data { get; set; } = new SerializableDictionary<string, string>();

		/// <summary>
		/// X is the first, Y the last sheet row of the record.
		/// </summary>
		public Point RowRange { get; set; }

		public int RowIndex => RowRange.X;
	}
}
