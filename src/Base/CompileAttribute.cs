using System;
using System.Reflection;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// Marks how an entity property is compiled; IsIfElseKey marks the one that selects a row.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class CompileAttribute : Attribute
	{
		public bool IsIfElseKey { get; set; }

		public string DataType { get; set; } = "String";

		/// <summary>
		/// The property this attribute was found on.
		/// </summary>
		internal PropertyInfo Property { get; set; }

		public object FetchValue(object entity)
		{
			return Property.GetValue(entity);
		}
	}
}
