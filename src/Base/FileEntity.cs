using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// The range configuration of a file, and the reading of its ranges' records from the file
	/// cache.
	/// </summary>
	[Serializable]
	public class FileEntity
	{
		public List<EpdRangeInfoDto> ConfigList { get; set; }

		/// <summary>
		/// The configs with that FindName; null when none.
		/// </summary>
		public List<EpdRangeInfoDto> GetRangeConfigByFindName(string findName)
		{
			List<EpdRangeInfoDto> configs = GetRangeConfigListByFindName(findName);
			return configs.Count == 0 ? null : configs;
		}

		/// <summary>
		/// The configs with that FindName; empty when none.
		/// </summary>
		public List<EpdRangeInfoDto> GetRangeConfigListByFindName(string findName)
		{
			return ConfigList.Where(o => o.RangeFullInfo.FindName == findName).ToList();
		}

		public List<T> GetEntityListFromCache<T>(List<EpdRangeInfoDto> configs) where T : EntityBase, new()
		{
			return (configs ?? new List<EpdRangeInfoDto>()).SelectMany(o => GetEntityListFromCache<T>(o)).ToList();
		}

		public List<T> GetEntityListFromCache<T>(EpdRangeInfoDto config) where T : EntityBase, new()
		{
			return CreateReader<T>(typeof(DataReaderBase<>), config).Read();
		}

		/// <summary>
		/// The records of the configs whose first row lies in rowRange.
		/// </summary>
		public static List<T> GetEntityListFromCache<T>(List<EpdRangeInfoDto> configs, Point rowRange) where T : EntityBase, new()
		{
			return (configs ?? new List<EpdRangeInfoDto>()).SelectMany(o => GetEntityListFromCache<T>(o, rowRange)).ToList();
		}

		public static List<T> GetEntityListFromCache<T>(EpdRangeInfoDto config, Point rowRange) where T : EntityBase, new()
		{
			DataReaderBaseForCondition<T> reader = (DataReaderBaseForCondition<T>)CreateReader<T>(typeof(DataReaderBaseForCondition<>), config);
			reader.Condition = rowRange;
			return reader.Read();
		}

		/// <summary>
		/// Throws when the rows of the attached range lie within none of the owners' rows.
		/// </summary>
		public void CheckAttachRangeConfig(EpdRangeInfoDto attach, List<EpdRangeInfoDto> owners)
		{
			EpdRangeFullInfoDto range = attach.RangeFullInfo;
			if (owners == null || !owners.Exists(o => range.StartRow >= o.RangeFullInfo.StartRow && range.EndRow <= o.RangeFullInfo.EndRow))
			{
				throw new Exception("The rows of range " + range.Name + " lie within none of the ranges it is attached to.");
			}
		}

		/// <summary>
		/// The reader of T: the class of this assembly that derives from the given reader of T, else
		/// that reader itself.
		/// </summary>
		private static DataReaderBase<T> CreateReader<T>(Type reader, EpdRangeInfoDto config) where T : EntityBase, new()
		{
			Type baseType = reader.MakeGenericType(typeof(T));
			Type type = typeof(FileEntity).Assembly.GetTypes().FirstOrDefault(o => !o.IsAbstract && o.BaseType == baseType) ?? baseType;
			return (DataReaderBase<T>)Activator.CreateInstance(type, config);
		}
	}
}
