/*
 * Gives MBOM its CollectRefInfo subtype; both constructors defer to the base.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.Business.MBOM
{
	public class MBomCollectRefInfo : CollectRefInfo
	{
		public MBomCollectRefInfo()
		{

		}

		public MBomCollectRefInfo(EditorInterface editor)
			: base(editor)
		{

		}
	}


}
