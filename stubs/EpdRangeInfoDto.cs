// Stand-in for the platform's range DTO: one configured range of the sheet.
using System.Xml.Serialization;

namespace Jalnovik.EGI.PlatformService.Contract.Dto
{
	/// <summary>
	/// A configured range of the sheet.
	/// </summary>
	public class EpdRangeInfoDto
	{
		public EpdRangeFullInfoDto RangeFullInfo { get; set; }
	}

	/// <summary>
	/// Where a range lies (1-based rows and columns; StartRow is its header row) and what it is.
	/// </summary>
	public class EpdRangeFullInfoDto
	{
		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public string FindName { get; set; }

		/// <summary>
		/// The FindName of the range this one is attached to.
		/// </summary>
		[XmlAttribute]
		public string AssociateRange { get; set; }

		[XmlAttribute]
		public int IsFix { get; set; }

		[XmlAttribute]
		public int StartRow { get; set; }

		[XmlAttribute]
		public int EndRow { get; set; }

		[XmlAttribute]
		public int StartColumn { get; set; }

		[XmlAttribute]
		public int EndColumn { get; set; }
	}
}
