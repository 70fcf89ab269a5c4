using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// Writes the cells of a record into the Bom: one SetProperty a cell, the first annotated with
	/// the record's rows.
	/// </summary>
	public class CompileEntityBase<T> where T : EntityBase
	{
		private readonly string rangeName;

		public CompileEntityBase(string rangeName)
		{
			this.rangeName = rangeName;
		}

		public VBBom BomVariable { get; set; }

		public VBFunction OwnerFunction { get; set; }

		internal virtual string OwnerName => this.BomVariable.Name;

		public void Compile(T entity)
		{
			VBStatementAnnotation annotation = new VBStatementAnnotation(new GenAnnotationInfoForEntity(this.rangeName, entity).GenAnnotation());
			foreach (var cell in entity.Data)
			{
				VBStatement statement = new VBStatementConst(this.OwnerName + ".SetProperty(" + VBCodeGenMisc.StringLiteral(cell.Key) + ", " + this.GenValue(cell.Value) + ")");
				statement.Annotation = annotation;
				annotation = null;
				this.OwnerFunction.AddStatement(statement);
			}
		}

		internal virtual string GenValue(string text)
		{
			return VBCodeGenMisc.StringLiteral(text);
		}
	}
}
