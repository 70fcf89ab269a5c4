using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// Reads only the records whose first row lies in Condition (X to Y).
	/// </summary>
	public class DataReaderBaseForCondition<T> : DataReaderBase<T> where T : EntityBase, new()
	{
		public DataReaderBaseForCondition(EpdRangeInfoDto config)
			: base(config)
		{
		}

		public Point Condition { get; set; }

		protected override List<T> GetRealData(List<Point> listRange)
		{
			return base.GetRealData(listRange.Where(o => o.X >= Condition.X && o.X <= Condition.Y).ToList());
		}
	}
}
