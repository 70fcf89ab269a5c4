using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// The generated class; when IsBlock, only its properties and functions are written.
	/// </summary>
	public class VBClass
	{
		private readonly List<string> usings = new List<string>();
		private readonly List<VBProperty> properties = new List<VBProperty>();
		private readonly List<VBFunction> functions = new List<VBFunction>();

		public string Namespace { get; set; }

		public string Name { get; set; }

		public bool IsPublic { get; set; }

		public bool IsBlock { get; set; }

		public string BaseClass { get; set; }

		public void AddUsing(string name)
		{
			this.usings.Add(name);
		}

		public void AddProperty(VBProperty property)
		{
			this.properties.Add(property);
		}

		public void AddFucntion(VBFunction function)
		{
			this.functions.Add(function);
		}

		/// <summary>
		/// Declares a property of that name and type and adds it to the variables, unless the
		/// variables hold the name already; gives the new variable, or null.
		/// </summary>
		internal VBVariable Declare(List<VBVariable> variables, string name, VBDataType dataType)
		{
			if (variables.Exists(o => o.Name == name))
			{
				return null;
			}
			VBVariable variable = new VBVariable(name, dataType);
			variables.Add(variable);
			AddProperty(new VBProperty(variable));
			return variable;
		}

		public string GenCode()
		{
			List<string> lines = new List<string>();
			string indent = this.IsBlock ? "" : VBStatement.Indent + VBStatement.Indent;
			this.properties.ForEach(o => o.Write(lines, indent));
			foreach (VBFunction function in this.functions)
			{
				lines.Add("");
				function.Write(lines, indent);
			}
			if (!this.IsBlock)
			{
				lines.InsertRange(0, this.usings.Select(o => "Imports " + o).Concat(new[]
				{
					"Namespace " + this.Namespace,
					VBStatement.Indent + (this.IsPublic ? "Public " : "") + "Class " + this.Name,
					indent + "Inherits " + this.BaseClass
				}));
				lines.Add(VBStatement.Indent + "End Class");
				lines.Add("End Namespace");
			}
			return string.Join(Environment.NewLine, lines) + Environment.NewLine;
		}
	}
}
