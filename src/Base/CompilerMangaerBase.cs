using Jalnovik.EDS.ExcelAddIn.Core.Const;

namespace Jalnovik.EDS.ExcelAddIn.Business.Base
{
	/// <summary>
	/// Compiles the editor's sheet: reads it, takes its Expand flag and generates its code.
	/// </summary>
	public abstract class CompilerMangaerBase
	{
		protected CompilerMangaerBase(EditorInterface data)
		{
			this.CompileData = data;
		}

		public EditorInterface CompileData { get; }

		public FileTypeFlag CurrentFileType => this.CompileData.FileType;

		public bool IsBlock => this.CompileData.IsBlock;

		public int Expand { get; protected set; }

		protected abstract void ReadData();

		protected abstract void GetExpand();

		protected abstract string CompileCode();

		public string Compile()
		{
			this.ReadData();
			this.GetExpand();
			return this.CompileCode();
		}
	}
}
