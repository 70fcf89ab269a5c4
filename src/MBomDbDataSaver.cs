/*
 * Wires the MBOM editor, passing itself to new reference-collection and compile-manager instances.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.Business.MBOM
{
	public class MBomDbDataSaver : EditorInterface
	{
		public MBomDbDataSaver()
		{
			CollectRefInfo = new MBomCollectRefInfo(this);
			CompileManager = new MBomCompileManager(this);
		}
	}
}
