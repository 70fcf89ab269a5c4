using System.Collections.Generic;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.Business.MBOM;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Jalnovik.EDS.ExcelAddIn.Core.Utils;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// Generates the VB class of a sheet: its parameters, XY table, formulas and the overrides that
	/// every generated class has.
	/// </summary>
	public abstract class CompilerBase
	{
		private readonly List<VBVariable> inputVariables = new List<VBVariable>();
		private List<FormulaEntity> formulas = new List<FormulaEntity>();

		public string CANo { get; set; }

		public FileTypeFlag FileType { get; set; }

		public List<EpdRangeInfoDto> RangeConfigList { get; set; }

		public List<PropTitleRangeEntity> DbPropertyList { get; set; }

		public bool IsBlock { get; set; }

		public VBClass ClassObject { get; set; }

		public List<VBVariable> AllVariables { get; } = new List<VBVariable>();

		public abstract string Compile();

		/// <summary>
		/// The first range config with that FindName, or null.
		/// </summary>
		protected EpdRangeInfoDto GetRangeConfigByFindName(string findName)
		{
			return this.RangeConfigList.FirstOrDefault(o => o.RangeFullInfo.FindName == findName);
		}

		/// <summary>
		/// Names the class after CANo and declares one property a parameter; a name already declared
		/// is skipped, and a blank data type is Object.
		/// </summary>
		protected void Initialize(MBomSingleEntity entity)
		{
			this.ClassObject.Name = this.CANo;
			void Declare(string name, string dataType, bool isInput)
			{
				VBVariable variable = this.ClassObject.Declare(this.AllVariables, name, new VBDataType(string.IsNullOrWhiteSpace(dataType) ? "Object" : dataType));
				if (isInput && variable != null)
				{
					this.inputVariables.Add(variable);
				}
			}
			entity.InputParameters?.ForEach(o => Declare(o.Name, o.DataType, true));
			entity.InternalParameters?.ForEach(o => Declare(o.Name, o.DataType, false));
			entity.InputParametersBranch?.ForEach(o => Declare(o.Name, o.DataType, true));
			entity.InternalParametersBranch?.ForEach(o => Declare(o.Name, o.DataType, false));
		}

		/// <summary>
		/// Private Sub CalcXYTable: when XName is XValue, YName becomes YValue.
		/// </summary>
		protected VBFunction CompileXYTable(List<XYTableEntity> rows)
		{
			VBFunction function = new VBFunction("CalcXYTable") { IsSub = true };
			foreach (XYTableEntity row in rows)
			{
				VBIf test = new VBIf { LogicExpression = row.XName + " = " + row.XValue };
				test.AddStatement(new VBStatementConst(VBCodeGenMisc.Assigment(row.YName, row.YValue)));
				function.AddStatement(test);
			}
			return function;
		}

		/// <summary>
		/// Private Sub CalcFormula: one assignment a formula.
		/// </summary>
		protected VBFunction CompileFormula(List<FormulaEntity> formulas)
		{
			this.formulas = formulas;
			VBFunction function = new VBFunction("CalcFormula") { IsSub = true };
			formulas.ForEach(o => function.AddStatement(new VBStatementConst(VBCodeGenMisc.Assigment(o.PropertyName, o.FormulaDetailLinkupValue))));
			return function;
		}

		protected void GenSetInputParameterFunc()
		{
			VBFunction function = this.AddOverride("SetInputParameter");
			this.inputVariables.ForEach(o => function.AddStatement(new VBStatementConst(VBCodeGenMisc.Assigment(o.Name, "InputParameters(" + VBCodeGenMisc.StringLiteral(o.Name) + ")"))));
		}

		/// <summary>
		/// ComputeInternalPara calls the XY table, then the formulas; both routines follow it.
		/// </summary>
		protected void GenComputInternalPara(VBFunction xyTable, VBFunction calc)
		{
			VBFunction function = this.AddOverride("ComputeInternalPara");
			function.AddStatement(xyTable.GenCallStatement());
			function.AddStatement(calc.GenCallStatement());
			this.ClassObject.AddFucntion(xyTable);
			this.ClassObject.AddFucntion(calc);
		}

		protected void SaveAllParaList(VBFunction fun)
		{
			this.AllVariables.ForEach(o => fun.AddStatement(new VBStatementConst(VBCodeGenMisc.Assigment("AllParaList(" + VBCodeGenMisc.StringLiteral(o.Name) + ")", o.Name))));
		}

		/// <summary>
		/// Writes each cell of the attached ranges into the BomItem as &lt;range&gt;.&lt;header&gt;.
		/// </summary>
		protected void CompileBomAssociateRange(SerializableDictionary<string, ConfigableEntity> ranges, VBFunction fun)
		{
			foreach (var range in ranges)
			{
				foreach (var cell in range.Value.Data)
				{
					fun.AddStatement(new VBStatementConst(new VBBomItem().Name + ".SetProperty(" + VBCodeGenMisc.StringLiteral(range.Key + "." + cell.Key) + ", " + VBCodeGenMisc.StringLiteral(cell.Value) + ")"));
				}
			}
		}

		/// <summary>
		/// OutputPropertyList outputs each database property that a property formula assigns.
		/// </summary>
		protected void GenOutputProertyListFunction()
		{
			VBFunction function = this.AddOverride("OutputPropertyList");
			foreach (PropTitleRangeEntity property in this.DbPropertyList.Where(p => this.formulas.Exists(f => f.IsPropFormula && f.Data["ID"] == p.PropId)))
			{
				function.AddStatement(new VBStatementConst(VBCodeGenMisc.Assigment("OutputProperties(" + VBCodeGenMisc.StringLiteral(property.PropId) + ")", "PartPropAssignDic(" + property.PropId + ")")));
			}
		}

		private VBFunction AddOverride(string name)
		{
			VBFunction function = new VBFunction(name) { IsPublic = true, IsOverride = true, IsSub = true };
			this.ClassObject.AddFucntion(function);
			return function;
		}
	}
}
