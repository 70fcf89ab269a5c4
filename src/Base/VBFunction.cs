/*
 * Models one routine of the generated VB class: statements collect in Body, and WriteCode emits
 * its header, the body one Indent deeper and the matching End line. GenCallStatement gives the
 * bare call line.
 */
using System.Collections.Generic;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// A Sub, or a Function returning Object, of the generated class.
	/// </summary>
	public class VBFunction : VBStatement
	{
		public VBFunction(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public bool IsPublic { get; set; }

		public bool IsOverride { get; set; }

		public bool IsSub { get; set; }

		public VBCompoundStatement Body { get; } = new VBCompoundStatement();

		public void AddStatement(VBStatement statement)
		{
			this.Body.AddStatement(statement);
		}

		/// <summary>
		/// &lt;Name&gt;().
		/// </summary>
		public VBStatement GenCallStatement()
		{
			return new VBStatementConst(this.Name + "()");
		}

		internal override void WriteCode(List<string> lines, string indent)
		{
			string kind = this.IsSub ? "Sub" : "Function";
			// Example: IsPublic, IsOverride and IsSub with Name SetInputParameter give Public
			// Overrides Sub SetInputParameter(); a Function adds As Object.
			lines.Add(indent + (this.IsPublic ? "Public " : "Private ") + (this.IsOverride ? "Overrides " : "") + kind + " " + this.Name + "()" + (this.IsSub ? "" : " As Object"));
			this.Body.Write(lines, indent + Indent);
			lines.Add(indent + "End " + kind);
		}
	}
}
