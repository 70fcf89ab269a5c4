using System;
using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.DataEntity.MBom
{
	/// <summary>
	/// A part row of the MBOM table, with its sub-parts.
	/// </summary>
	[Serializable]
	public class PartInfoEntity : EntityBase
	{
		[Compile(IsIfElseKey = true)]
		public string ComponentNo { get; set; }
		public string L_ { get; set; }
		public string W_ { get; set; }
		public string T_ { get; set; }
		public string L_View { get; set; }
		public string W_View { get; set; }
		public List<SubPartInfoBase> PartInfos { get; set; }
	}
}
