using System.Collections.Generic;
using System.Linq;
using Neuxa.EDS.EPD.File.Data;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// The editor of the open sheet; the host sets PCNo, FileType and IsBlock when a file opens.
	/// </summary>
	public abstract class EditorInterface
	{
		public CollectRefInfo CollectRefInfo { get; set; }

		public CompilerMangaerBase CompileManager { get; set; }

		public string PCNo { get; set; }

		public FileTypeFlag FileType { get; set; }

		public bool IsBlock { get; set; }

		/// <summary>
		/// The range configs of the file cache.
		/// </summary>
		public List<EpdRangeInfoDto> RangeConfigInfo => FileData.Instance.RangeConfigInfoCollections.Values.ToList();

		/// <summary>
		/// The rows of every PropTitle range.
		/// </summary>
		public List<PropTitleRangeEntity> GetDbPropertyList()
		{
			FileEntity file = new FileEntity { ConfigList = this.RangeConfigInfo };
			return file.GetEntityListFromCache<PropTitleRangeEntity>(file.GetRangeConfigListByFindName("PropTitle"));
		}
	}
}
