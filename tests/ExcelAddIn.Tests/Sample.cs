using System;
using System.IO;
using Jalnovik.EDS.ExcelAddIn.Business.MBOM;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Neuxa.EDS.EPD.File.Data;
using Xunit;

// Every test loads the one file cache of its own.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jalnovik.EDS.ExcelAddIn.Tests
{
	/// <summary>
	/// The sample sheet of examples/MBomCompile, as Excel would open it.
	/// </summary>
	internal static class Sample
	{
		public static void Load()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "sample");
			FileData.Instance.Load(Path.Combine(folder, "mbom.tsv"), Path.Combine(folder, "ranges.xml"));
		}

		/// <summary>
		/// The model read from the sheet in the cache.
		/// </summary>
		public static MBomSingleEntity Read()
		{
			return new MBomAllInfo().ReadCompileData(FileTypeFlag.XxmxSingle);
		}

		/// <summary>
		/// The code that MBomCodeBuilder generates from the sheet in the cache.
		/// </summary>
		public static string Compile()
		{
			MBomDbDataSaver editor = new MBomDbDataSaver();
			return new MBomCodeBuilder
			{
				CANo = "MB001",
				RangeConfigList = editor.RangeConfigInfo,
				DbPropertyList = editor.GetDbPropertyList(),
				ExcelData = Read()
			}.Compile();
		}
	}
}
