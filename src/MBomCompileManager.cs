/*
 * Compiles an MBOM sheet. ReadData loads the sheet into _excelData, and GetExpand and CompileCode
 * both read that field, so they rely on ReadData having run first.
 */
using System;
using Jalnovik.EDS.ExcelAddIn.Business.Base;

using Jalnovik.EDS.ExcelAddIn.Core.Const;

namespace Jalnovik.EDS.ExcelAddIn.Business.MBOM
{
	public class MBomCompileManager : CompilerMangaerBase
	{
		private MBomSingleEntity _excelData;

		public MBomCompileManager(EditorInterface data)
			: base(data)
		{
		}
		/// <summary>
		/// Passes the read sheet data together with the compile context into MBomCodeBuilder and
		/// returns the string it compiles.
		/// </summary>
		protected override string CompileCode()
		{
			MBomCodeBuilder codeBuilder = new MBomCodeBuilder
			{
				CANo = CompileData.PCNo,
				FileType = CurrentFileType,
				RangeConfigList = CompileData.RangeConfigInfo,
				DbPropertyList = CompileData.GetDbPropertyList(),
				ExcelData = _excelData,
				IsBlock = IsBlock
			};
			return codeBuilder.Compile();
		}

		/// <summary>
		/// Expand is 0 without a title, 1 for an empty flag or Y in any case and padding (" y "
		/// gives 1), and 0 for anything else such as "N".
		/// </summary>
		protected override void GetExpand()
		{
			if (_excelData.Title == null)
			{
				Expand = 0;
				return;
			}
			if (string.IsNullOrEmpty(_excelData.Title.Expand))
			{
				Expand = 1;
			}
			else
			{
				if (_excelData.Title.Expand.ToUpper().Trim() == "Y")
				{
					Expand = 1;
				}
				else
				{
					Expand = 0;
				}
			}
		}

		protected override void ReadData()
		{
			// Any file type other than XxmxSingle stops the compile with a plain Exception.
			if (CurrentFileType != FileTypeFlag.XxmxSingle)
				throw new Exception();
			var excelData = new MBomAllInfo();
			excelData.ReadCompileData(CurrentFileType);

			switch (CurrentFileType)
			{
				case FileTypeFlag.XxmxSingle:               
                    _excelData = excelData.MBom;
					break;
				default:
					_excelData = excelData.MBom;
					break;
			}
		}
	}
}
