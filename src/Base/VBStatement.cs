using System.Collections.Generic;
using System.Linq;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// A statement of generated VB code, written after its annotation.
	/// </summary>
	public abstract class VBStatement
	{
		internal const string Indent = "    ";

		public VBStatementAnnotation Annotation { get; set; }

		internal void Write(List<string> lines, string indent)
		{
			if (Annotation != null)
			{
				lines.AddRange(Annotation.Lines.Select(o => indent + o));
			}
			WriteCode(lines, indent);
		}

		internal abstract void WriteCode(List<string> lines, string indent);
	}

	/// <summary>
	/// One line of code.
	/// </summary>
	public class VBStatementConst : VBStatement
	{
		private readonly string text;

		public VBStatementConst(string text)
		{
			this.text = text;
		}

		internal override void WriteCode(List<string> lines, string indent)
		{
			lines.Add(indent + this.text);
		}
	}

	/// <summary>
	/// Public Property &lt;Name&gt; As &lt;type&gt;.
	/// </summary>
	public class VBProperty : VBStatementConst
	{
		public VBProperty(VBVariable variable)
			: base("Public Property " + variable.Name + " As " + variable.DataType.Name)
		{
		}
	}

	/// <summary>
	/// Statements written in order.
	/// </summary>
	public class VBCompoundStatement : VBStatement
	{
		private readonly List<VBStatement> statements = new List<VBStatement>();

		public void AddStatement(VBStatement statement)
		{
			this.statements.Add(statement);
		}

		internal override void WriteCode(List<string> lines, string indent)
		{
			this.statements.ForEach(o => o.Write(lines, indent));
		}

		/// <summary>
		/// The head line, then the statements one level deeper.
		/// </summary>
		internal void WriteBlock(List<string> lines, string indent, string head)
		{
			lines.Add(indent + head);
			this.statements.ForEach(o => o.Write(lines, indent + Indent));
		}
	}

	/// <summary>
	/// If … ElseIf … Else … End If.
	/// </summary>
	public class VBIf : VBCompoundStatement
	{
		private readonly List<VBElseIf> elseIfs = new List<VBElseIf>();

		public string LogicExpression { get; set; }

		public VBElse Else { get; set; }

		public void AddElseIf(VBElseIf elseIf)
		{
			this.elseIfs.Add(elseIf);
		}

		internal override void WriteCode(List<string> lines, string indent)
		{
			WriteBlock(lines, indent, "If " + this.LogicExpression + " Then");
			this.elseIfs.ForEach(o => o.Write(lines, indent));
			this.Else?.Write(lines, indent);
			lines.Add(indent + "End If");
		}
	}

	public class VBElseIf : VBCompoundStatement
	{
		public string LogicExpression { get; set; }

		internal override void WriteCode(List<string> lines, string indent)
		{
			WriteBlock(lines, indent, "ElseIf " + this.LogicExpression + " Then");
		}
	}

	public class VBElse : VBCompoundStatement
	{
		internal override void WriteCode(List<string> lines, string indent)
		{
			WriteBlock(lines, indent, "Else");
		}
	}

	/// <summary>
	/// ' text, then ' line for each line, before a statement.
	/// </summary>
	public class VBStatementAnnotation
	{
		public VBStatementAnnotation(string text, string[] lines = null)
		{
			Lines = new[] { text }.Concat(lines ?? new string[0]).Select(o => "' " + o).ToList();
		}

		internal List<string> Lines { get; }
	}
}
