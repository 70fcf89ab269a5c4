/*
 * Builds an MBomSingleEntity for compiling from the range configurations held in
 * FileData.Instance, reading each named range (title, inputs, internals, branches, formulas, part
 * table, XY table) through the entity's own cache helpers. GetDataInfo does all the work, and
 * ReadCompileData, ReadSheetInfo and ReaderTest each store its result in MBom. Property ranges are
 * merged into the matching plain lists, and property title rows that name an internal parameter
 * become extra formulas. Serialize and Deserialize round-trip the object through ReaderHelper so
 * test output can be compared.
 */
using System.Collections.Generic;
using System.Linq;
using Neuxa.EDS.EPD.File.Data;
using Neuxa.EDS.EPD.Office.Interop.Excel;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.MBOM
{
	public class MBomAllInfo
	{
		public MBomSingleEntity MBom { get; set; }

		/// <summary>
		/// XmlIgnore keeps the live Excel application out of XML serialization, so of the public
		/// data only MBom is written.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public IExcelApplication ExcelApplication;

		//用于反序列化
		public MBomAllInfo()
		{
		}

		//主要用于从Excel读取数据
		public MBomAllInfo(IExcelApplication application)
		{
			ExcelApplication = application;
		}

		//将编译所需要的信息读到类中
		public MBomSingleEntity ReadCompileData(FileTypeFlag fileType)
		{

			// Both branches read with XxmxSingle, so the result is the same whatever flag is
			// passed, and it is also kept in MBom.
			if (fileType == FileTypeFlag.XxmxSingle)
			{
				MBom = GetDataInfo(fileType);
				return MBom;
			}
			else
			{
				MBom = GetDataInfo(FileTypeFlag.XxmxSingle);
				return MBom;
			}
		}

		protected MBomSingleEntity GetDataInfo(FileTypeFlag fileType)
		{
			var mBomSingleEntity = new MBomSingleEntity();
			// Filled from the values of the shared FileData.Instance collection before any lookup
			// by name below, since every lookup is made on this entity.
			mBomSingleEntity.ConfigList =
				FileData.Instance.RangeConfigInfoCollections.Select(o => o.Value).ToList();
			var rangeCondigs = mBomSingleEntity.GetRangeConfigByFindName("Title");
			// Title is the first entity of the Title range, or null when none is read; the compile
			// manager turns a null title into Expand 0.
			mBomSingleEntity.Title = mBomSingleEntity.GetEntityListFromCache<TitleCAEntity>(rangeCondigs).FirstOrDefault();

			rangeCondigs = mBomSingleEntity.GetRangeConfigByFindName("Input");

			// Input and Internal are assigned only when their range exists, so these lists may
			// still be null here and are created on demand by the Prop loops below.
			if (rangeCondigs != null)
			{
				mBomSingleEntity.InputParameters = mBomSingleEntity.GetEntityListFromCache<InputParameterEntity>(rangeCondigs);
			}
			rangeCondigs = mBomSingleEntity.GetRangeConfigByFindName("Internal");
			if (rangeCondigs != null)
			{
				mBomSingleEntity.InternalParameters = mBomSingleEntity.GetEntityListFromCache<InternalParameterEntity>(rangeCondigs);
			}
			var listRangeConfigs = mBomSingleEntity.GetRangeConfigListByFindName("PropInternal");
			if (listRangeConfigs != null)
			{
				// Each PropInternal range appends its rows after the plain internal parameters;
				// null configs and empty reads are skipped.
				foreach (var config in listRangeConfigs)
				{
					if (config == null)
					{
						continue;
					}
					if (mBomSingleEntity.InternalParameters == null)
					{
						mBomSingleEntity.InternalParameters = new List<InternalParameterEntity>();

					}
					var list = mBomSingleEntity.GetEntityListFromCache<InternalParameterEntity>(config);
					if (list != null && list.Count != 0)
					{
						mBomSingleEntity.InternalParameters.AddRange(list);
					}
				}
			}
			listRangeConfigs = mBomSingleEntity.GetRangeConfigListByFindName("PropInput");
			if (listRangeConfigs != null)
			{
				foreach (var config in listRangeConfigs)
				{
					if (config == null)
					{
						continue;
					}
					if (mBomSingleEntity.InputParameters == null)
					{
						mBomSingleEntity.InputParameters = new List<InputParameterEntity>();
					}
					// A null read becomes an empty list so AddRange never receives null.
					mBomSingleEntity.InputParameters.AddRange(mBomSingleEntity.GetEntityListFromCache<InputParameterEntity>(config) ?? new List<InputParameterEntity>());
				}
			}
			rangeCondigs = mBomSingleEntity.GetRangeConfigByFindName("InputBranch");
			if (rangeCondigs != null)
			{
				mBomSingleEntity.InputParametersBranch = mBomSingleEntity.GetEntityListFromCache<InputParameterEntity>(rangeCondigs);
			}
			rangeCondigs = mBomSingleEntity.GetRangeConfigByFindName("InternalBranch");
			if (rangeCondigs != null)
			{
				mBomSingleEntity.InternalParametersBranch = mBomSingleEntity.GetEntityListFromCache<InternalParameterEntity>(rangeCondigs);
			}
			rangeCondigs = mBomSingleEntity.GetRangeConfigByFindName("Formula");
			// Ordinary formulas stay first, in the order the Formula range returns them.
			mBomSingleEntity.Formulas = mBomSingleEntity.GetEntityListFromCache<FormulaEntity>(rangeCondigs);

			listRangeConfigs = mBomSingleEntity.GetRangeConfigListByFindName("PropFormula");

			var formulaEntities = new List<FormulaEntity>();
			if (listRangeConfigs != null)
			{
				foreach (var config in listRangeConfigs)
				{
					if (config == null)
					{
						continue;
					}
					// A missing Formula range reads as an empty list, so Formulas is never null
					// here or at the AddRange below.
					if (mBomSingleEntity.Formulas == null)
					{
						mBomSingleEntity.Formulas = new List<FormulaEntity>();
					}
					var list = mBomSingleEntity.GetEntityListFromCache<FormulaEntity>(config);
					if (list != null && list.Count != 0)
					{
						// OrderBy is stable, so after the merged sort below, property formulas
						// from all ranges interleave by RowIndex and ties keep range order: rows 5
						// and 9 from one range and row 7 from another end up 5, 7, 9.
						list = list.OrderBy(o => o.RowIndex).ToList();
						list.ForEach(o => o.IsPropFormula = true);
						formulaEntities.AddRange(list);
					}
				}
			}
			formulaEntities = formulaEntities.OrderBy(o => o.RowIndex).ToList();
			// The merged property formulas are appended after the ordinary ones, which are not
			// re-sorted.
			mBomSingleEntity.Formulas.AddRange(formulaEntities);

			listRangeConfigs = mBomSingleEntity.GetRangeConfigListByFindName("PropTitle");

			// Created before the loop so the foreach over title entities below has a list even
			// when no PropTitle range exists.
			if (mBomSingleEntity.PropTitleRangeEntities == null)
			{
				mBomSingleEntity.PropTitleRangeEntities = new List<PropTitleRangeEntity>();
			}
			if (listRangeConfigs != null)
			{
				foreach (var config in listRangeConfigs)
				{
					var entities = mBomSingleEntity.GetEntityListFromCache<PropTitleRangeEntity>(config);
					if (entities != null && entities.Count != 0)
					{

						mBomSingleEntity.PropTitleRangeEntities.AddRange(entities);
					}
				}
			}
			foreach (var entity in mBomSingleEntity.PropTitleRangeEntities)
			{
				// Each title row naming an internal parameter becomes a synthetic property
				// formula; for PropId 12 the property name is PartPropAssignDic(12) and Data["ID"]
				// is "12", with the row range copied from the title row.
				if (!string.IsNullOrEmpty(entity.PropInternalPara))
				{
					var formulaEntity = new FormulaEntity();
					formulaEntity.PropertyName = "PartPropAssignDic(" + entity.PropId + ")";
					formulaEntity.FormulaDetailLinkupValue = entity.PropInternalPara;
					formulaEntity.Data["ID"] = string.Concat(entity.PropId);
					formulaEntity.RowRange = entity.RowRange;
					formulaEntity.IsPropFormula = true;
					mBomSingleEntity.Formulas.Add(formulaEntity);
				}
			}
			var tableRangeEntities = mBomSingleEntity.GetRangeConfigByFindName("Table");

			mBomSingleEntity.PartInfos = mBomSingleEntity.GetEntityListFromCache<DataEntity.MBom.PartInfoEntity>(tableRangeEntities);
			var partInfoRangeEntities = mBomSingleEntity.GetRangeConfigByFindName("PartInfo");
			// The variable is reused: from here it holds the ranges attached to PartInfo whose
			// IsFix is 0, not the Table range.
			tableRangeEntities = mBomSingleEntity.ConfigList.Where(p => p.RangeFullInfo.AssociateRange == "PartInfo" && p.RangeFullInfo.IsFix == 0).ToList();

			if (mBomSingleEntity.PartInfos != null)
			{
				foreach (var entity in mBomSingleEntity.PartInfos)
				{
                    // Sub-parts are read from the PartInfo range, limited to this table row's
                    // RowRange.
                    entity.PartInfos = FileEntity.GetEntityListFromCache<SubPartInfoBase>(partInfoRangeEntities, entity.RowRange);

                    foreach (var part in entity.PartInfos)
					{
						if (tableRangeEntities != null && tableRangeEntities.Count > 0)
						{
							foreach (var tr in tableRangeEntities)
							{
								// For each sub-part and attached range, the first entity inside
								// the sub-part's rows is stored under the range's name; a range
								// with nothing there is left out.
								mBomSingleEntity.CheckAttachRangeConfig(tr, partInfoRangeEntities);
								var range = FileEntity.GetEntityListFromCache<ConfigableEntity>(tr, part.RowRange).FirstOrDefault();
								if (range != null)
								{
									part.DataConfigableRang.Add(tr.RangeFullInfo.Name, range);
								}
							}
						}

					}
				}
			}

			// When the XYTable range is missing an empty list is assigned rather than leaving the
			// previous value.
			rangeCondigs = mBomSingleEntity.GetRangeConfigByFindName("XYTable");
			if (rangeCondigs != null)
			{
				mBomSingleEntity.XyTableEntities = mBomSingleEntity.GetEntityListFromCache<XYTableEntity>(rangeCondigs);
			}
			else
			{
				mBomSingleEntity.XyTableEntities = new List<XYTableEntity>();
			}

			return mBomSingleEntity;
		}

		/// <summary>
		/// 读取Sheet页中的设置部分，用作测试
		/// </summary>
		public void ReadSheetInfo()
		{
			// Always reads as XxmxSingle and overwrites MBom.
			MBom = GetDataInfo(FileTypeFlag.XxmxSingle);
		}


		public void ReaderTest()
		{
			ReadSheetInfo();
		}

		/// <summary>
		/// 将此类序列化，用做测试
		/// </summary>
		public void Serialize(string filename)
		{
			ReaderHelper.Serialize(filename, this);
		}

		/// <summary>
		/// 将测试产生的文件反序列化，用做比较
		/// </summary>
		public MBomAllInfo Deserialize(string filename)
		{
			// Returns a new instance; the current object is left unchanged.
			return ReaderHelper.Deserialize<MBomAllInfo>(filename);
		}
	}
}
