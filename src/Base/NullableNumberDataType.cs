/*
 * Supplies the VB type Double?, a nullable number, for generated properties.
 */
namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// Double?.
	/// </summary>
	public class NullableNumberDataType : VBDataType
	{
		public NullableNumberDataType()
			: base("Double?")
		{
		}
	}
}
