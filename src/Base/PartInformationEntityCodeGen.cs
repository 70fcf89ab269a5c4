using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// Writes the cells of a sub-part record into the BomItem; a cell @name gives the variable name,
	/// declared as an Object property of the class when it is new.
	/// </summary>
	public class PartInformationEntityCodeGen<T> : CompileEntityBase<T> where T : EntityBase
	{
		private readonly VBClass classObject;
		private readonly List<VBVariable> variables;

		public PartInformationEntityCodeGen(VBClass classObject, VBFunction ownerFunction, string rangeName, List<VBVariable> variables)
			: base(rangeName)
		{
			this.classObject = classObject;
			this.OwnerFunction = ownerFunction;
			this.variables = variables;
		}

		internal override string OwnerName => new VBBomItem().Name;

		internal override string GenValue(string text)
		{
			string name = CollectRefInfo.RefName(text);
			if (name == null)
			{
				return base.GenValue(text);
			}
			this.classObject.Declare(this.variables, name, new VBDataType("Object"));
			return name;
		}
	}
}
