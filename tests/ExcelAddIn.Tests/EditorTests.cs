/*
 * Drives compilation through MBomDbDataSaver's CompileManager rather than through MBomCodeBuilder
 * directly. The tests check the class frame named after PCNo, the input-parameter and XY-table
 * routines, and the Expand flag taken from the title. They also check reference collection and the
 * rejection of an unknown file type.
 */
using System;
using Jalnovik.EDS.ExcelAddIn.Business.MBOM;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Neuxa.EDS.EPD.File.Data;
using Xunit;

namespace Jalnovik.EDS.ExcelAddIn.Tests
{
	public class EditorTests
	{
		/// <summary>
		/// PCNo names the generated class, and FileType is set to XxmxSingle, the only member the
		/// enum declares.
		/// </summary>
		private static MBomDbDataSaver Compile(out string code)
		{
			MBomDbDataSaver editor = new MBomDbDataSaver { PCNo = "MB001", FileType = FileTypeFlag.XxmxSingle };
			code = editor.CompileManager.Compile();
			return editor;
		}

		[Fact]
		public void TheEditorCompilesTheSheetToAClass()
		{
			Sample.Load();
			Compile(out string code);

			Assert.StartsWith("Imports System\n", code);
			Assert.Contains("""
Namespace MBom
    Public Class MB001
        Inherits MBomRunItem
        Public Property N As Integer
""", code);
			Assert.Contains("""
        Public Overrides Sub SetInputParameter()
            N = InputParameters("N")
            H = InputParameters("H")
        End Sub

        Public Overrides Sub ComputeInternalPara()
            CalcXYTable()
            CalcFormula()
        End Sub

        Private Sub CalcXYTable()
            If N = 1 Then
                H = 10
            End If
        End Sub
""", code);
			Assert.Contains("            PN = \"02\"\n            Else\n                PN = \"\"\n", code);
			Assert.EndsWith("    End Class\nEnd Namespace\n", code);
		}

		[Fact]
		public void CollectGivesEachReferenceOnceInSheetOrder()
		{
			Sample.Load();
			Assert.Equal(new[] { "Mat", "Steel" }, new MBomDbDataSaver().CollectRefInfo.Collect());
		}

		[Fact]
		public void ExpandIsOneForABlankOrYFlag()
		{
			Sample.Load();
			foreach (var (flag, expand) in new[] { ("", 1), (" y ", 1), ("N", 0) })
			{
				// Rows is zero-based, so this writes row 2, column 2. A blank cell or a trimmed
				// "y" gives Expand 1, and "N" gives 0.
				FileData.Instance.Rows[1][1] = flag;
				Assert.Equal(expand, Compile(out _).CompileManager.Expand);
			}
			// Once the Title range is removed there is no flag to read, and Expand falls to 0.
			FileData.Instance.RangeConfigInfoCollections.Remove("Title");
			Assert.Equal(0, Compile(out _).CompileManager.Expand);
		}

		[Fact]
		public void AnotherFileTypeThrowsBeforeReading()
		{
			Sample.Load();
			// The cast gives a value outside the enum, whose only member, XxmxSingle, is 0.
			MBomDbDataSaver editor = new MBomDbDataSaver { PCNo = "MB001", FileType = (FileTypeFlag)1 };
			Assert.Throws<Exception>(() => editor.CompileManager.Compile());
		}
	}
}
