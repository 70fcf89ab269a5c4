/*
 * Checks the VB class text that Sample.Compile builds from the sample sheet. The tests cover the
 * part-number dispatch, a part routine's sizes and sub-part items, the output property list, and
 * the output when there is no title range. Each test calls Sample.Load first, so cell or range
 * edits made by an earlier test don't carry over.
 */
using Neuxa.EDS.EPD.File.Data;
using Xunit;

namespace Jalnovik.EDS.ExcelAddIn.Tests
{
	public class CodeGenTests
	{
		[Fact]
		public void SelPartInfoCallsTheRoutineOfTheMatchingPart()
		{
			Sample.Load();
			Assert.Contains("""
            If PartNumber = "DWG100-01" Then
                SelectPartNor26to28()
            ElseIf PartNumber = "DWG100-02" Then
                SelectPartNor29to30()
            Else
                Bom.ErrorInfo = "No part row matches PartNumber"
            End If
""", Sample.Compile());
		}

		[Fact]
		public void APartRoutineSetsItsSizesAndAddsItsSubParts()
		{
			Sample.Load();
			string code = Sample.Compile();

			// The routine name carries the part's row range, 29 to 30, and the sizes are the
			// rewritten strings that ReadingTests checks.
			Assert.Contains("""
        Private Sub SelectPartNor29to30()
            L_ = 820-1*(2-0.5)*2
            W_ = 410-1*(2-0.5)*2
            T_ = 2
""", code);
			// A ParaTo value with V: is code, any other a string literal.
			Assert.Contains("""
            BomItem = Bom.NewBomItem()
            Bom.AddBomItem(BomItem)
            BomItem.TempParams("L") = L_
            BomItem.TempParams("Qty") = 2*N
            BomItem.TempParams("Side") = "Left"
""", code);
			// A cell @Mat refers to a property that is declared once.
			Assert.Contains("BomItem.SetProperty(\"Material\", Mat)", code);
			// Split gives one more piece than there are matches, so 2 means the declaration
			// appears exactly once.
			Assert.Equal(2, code.Split("Public Property Mat As Object").Length);
			Assert.Contains("BomItem.SetProperty(\"Paint.Color\", \"Red\")", code);
		}

		[Fact]
		public void OutputPropertyListHoldsOnlyAssignedProperties()
		{
			Sample.Load();
			string code = Sample.Compile();

			Assert.Contains("OutputProperties(\"102\") = PartPropAssignDic(102)", code);
			Assert.Contains("OutputProperties(\"101\")", code);
			// The sheet's formulas assign only PartPropAssignDic(101) and PartPropAssignDic(102),
			// as ReadingTests shows, so 103 gets no entry.
			Assert.DoesNotContain("OutputProperties(\"103\")", code);
		}

		[Fact]
		public void WithoutATitleNoPartIsSelected()
		{
			Sample.Load();
			FileData.Instance.RangeConfigInfoCollections.Remove("Title");
			string code = Sample.Compile();

			Assert.Contains("""
            AllParaList("T_") = T_
        End Sub

        Public Overrides Sub ComputePNO()
        End Sub
""", code);
			Assert.DoesNotContain("SelectPartNo", code);
		}
	}
}
