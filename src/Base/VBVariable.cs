namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// A variable of the generated class.
	/// </summary>
	public class VBVariable
	{
		public VBVariable(string name, VBDataType dataType)
		{
			Name = name;
			DataType = dataType;
		}

		public string Name { get; }

		public VBDataType DataType { get; }
	}
}
