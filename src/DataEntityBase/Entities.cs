using System;
using Jalnovik.EDS.ExcelAddIn.Core.Utils;

namespace Jalnovik.EDS.ExcelAddIn.DataEntityBase
{
	/// <summary>
	/// A record of a range attached to another.
	/// </summary>
	[Serializable]
	public class ConfigableEntity : EntityBase
	{
	}

	/// <summary>
	/// The title of an MBOM sheet.
	/// </summary>
	[Serializable]
	public class TitleCAEntity : EntityBase
	{
		public string DocumentNo { get; set; }
		public string Expand { get; set; }
	}

	/// <summary>
	/// A parameter handed in to the generated class; DataType is a VB type name.
	/// </summary>
	[Serializable]
	public class InputParameterEntity : EntityBase
	{
		public string Name { get; set; }
		public string DataType { get; set; }
	}

	/// <summary>
	/// A parameter that the generated class computes; DataType is a VB type name.
	/// </summary>
	[Serializable]
	public class InternalParameterEntity : EntityBase
	{
		public string Name { get; set; }
		public string DataType { get; set; }
	}

	/// <summary>
	/// One assignment of the generated CalcFormula routine.
	/// </summary>
	[Serializable]
	public class FormulaEntity : EntityBase
	{
		public string PropertyName { get; set; }
		public string FormulaDetailLinkupValue { get; set; }
		public bool IsPropFormula { get; set; }
	}

	/// <summary>
	/// A part property of the database, with the internal parameter that gives it.
	/// </summary>
	[Serializable]
	public class PropTitleRangeEntity : EntityBase
	{
		public string PropId { get; set; }
		public string PropInternalPara { get; set; }
	}

	/// <summary>
	/// A row of the XY table: when XName is XValue, YName becomes YValue.
	/// </summary>
	[Serializable]
	public class XYTableEntity : EntityBase
	{
		public string XName { get; set; }
		public string XValue { get; set; }
		public string YName { get; set; }
		public string YValue { get; set; }
	}

	/// <summary>
	/// A sub-part of a part row, with the records of the ranges attached to it by range name.
	/// </summary>
	[Serializable]
	public class SubPartInfoBase : EntityBase
	{
		public string ParaTo { get; set; }
		public SerializableDictionary<string, ConfigableEntity> DataConfigableRang { get; set; } = new SerializableDictionary<string, ConfigableEntity>();
	}
}
