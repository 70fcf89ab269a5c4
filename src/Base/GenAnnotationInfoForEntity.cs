using Jalnovik.EDS.ExcelAddIn.DataEntityBase;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// Names the sheet rows that a piece of generated code comes from.
	/// </summary>
	public class GenAnnotationInfoForEntity
	{
		private readonly string rangeName;
		private readonly EntityBase entity;

		public GenAnnotationInfoForEntity(string rangeName, EntityBase entity)
		{
			this.rangeName = rangeName;
			this.entity = entity;
		}

		/// <summary>
		/// &lt;rangeName&gt; rows X-Y.
		/// </summary>
		public string GenAnnotation()
		{
			return this.rangeName + " rows " + this.entity.RowRange.X + "-" + this.entity.RowRange.Y;
		}
	}
}
