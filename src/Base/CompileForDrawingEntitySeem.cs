using System;
using System.Collections.Generic;
using System.Reflection;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// Generates the If/ElseIf chain that selects the code of one row of a range.
	/// </summary>
	public abstract class CompileForDrawingEntitySeem<T> where T : EntityBase
	{
		private readonly string noMatchError;

		protected CompileForDrawingEntitySeem(string rangeName, string noMatchError)
		{
			this.ExcelRangeName = rangeName;
			this.noMatchError = noMatchError;
		}

		public string ExcelRangeName { get; set; }

		public string FunPrefix { get; set; }

		public VBBom BomOwner { get; set; }

		public List<T> ValueList { get; set; }

		public T CurrentObject { get; set; }

		public CompileAttribute IfElseKey { get; set; }

		public abstract Dictionary<string, VBFunction> Compile(List<T> list, VBCompoundStatement stmts);

		protected abstract bool IsNeedToDeal();

		protected abstract string GetLeftOper(CompileAttribute compileInfo);

		protected abstract string GetRightOper(CompileAttribute compileInfo);

		/// <summary>
		/// The IsIfElseKey attribute of T's properties, bound to its property.
		/// </summary>
		protected void FindIfElseKey(out CompileAttribute key)
		{
			foreach (PropertyInfo property in typeof(T).GetProperties())
			{
				key = property.GetCustomAttribute<CompileAttribute>();
				if (key != null && key.IsIfElseKey)
				{
					key.Property = property;
					return;
				}
			}
			throw new Exception(typeof(T).Name + " has no IfElseKey property.");
		}

		protected string GenLogicText(string value, CompileAttribute key)
		{
			return this.GetLeftOper(key) + " = " + this.GetRightOper(key);
		}

		/// <summary>
		/// When no row matches, the Bom's ErrorInfo is set to the no-match error.
		/// </summary>
		protected virtual void GenElseStmt(CompileAttribute compileInfo, VBCompoundStatement stmts)
		{
			stmts.AddStatement(new VBStatementConst(VBCodeGenMisc.Assigment(this.BomOwner.Name + ".ErrorInfo", VBCodeGenMisc.StringLiteral(this.noMatchError))));
		}
	}
}
