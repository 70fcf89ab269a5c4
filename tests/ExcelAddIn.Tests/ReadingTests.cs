/*
 * Checks the MBomSingleEntity that MBomAllInfo reads from the sample sheet. The tests cover the
 * records of each range, how part rows get their row span and sub-parts, and how the option
 * formulas rewrite part sizes. They also check the error for an attached range lying outside the
 * part rows, and an XML save and load round trip. Each test starts from Sample.Load, so edits made
 * by one test don't reach another.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Jalnovik.EDS.ExcelAddIn.Business.MBOM;
using Jalnovik.EDS.ExcelAddIn.DataEntity.MBom;
using Neuxa.EDS.EPD.File.Data;
using Xunit;

namespace Jalnovik.EDS.ExcelAddIn.Tests
{
	public class ReadingTests
	{
		[Fact]
		public void ReadCompileDataReadsEveryRangeOfTheSheet()
		{
			Sample.Load();
			MBomSingleEntity mBom = Sample.Read();

			Assert.Equal("DWG100", mBom.Title.DocumentNo);
			Assert.Equal(new[] { "N", "H" }, mBom.InputParameters.Select(o => o.Name));
			Assert.Equal(new[] { "M", "PartPropAssignDic(101)", "PartPropAssignDic(102)" }, mBom.Formulas.Select(o => o.PropertyName));
			Assert.Equal(new[] { false, true, true }, mBom.Formulas.Select(o => o.IsPropFormula));
			Assert.Equal("10", mBom.XyTableEntities.Single().YValue);
			// A part runs to the row before the next; its sub-parts are those that start in its rows.
			Assert.Equal(new[] { new Point(26, 28), new Point(29, 30) }, mBom.PartInfos.Select(o => o.RowRange));
			Assert.Equal(new[] { "S1", "S2" }, mBom.PartInfos[0].PartInfos.Select(o => o.Data["SubNo"]));
			Assert.Equal("L>V:L_,Qty>V:2*N,Side>Left", mBom.PartInfos[0].PartInfos[0].ParaTo);
			Assert.Equal("Blue", mBom.PartInfos[0].PartInfos[1].DataConfigableRang["Paint"].Data["Color"]);
		}

		[Fact]
		public void PartSizesAreRewrittenByTheOptionFormulas()
		{
			Sample.Load();
			PartInfoEntity[] parts = Sample.Read().PartInfos.ToArray();

			// K 0.4,0.5 feeds 0.4 to the length and 0.5 to the width; a K without a comma feeds both.
			Assert.Equal(new[] { "520-1*(2-0.4)*3", "320-2*(2-0.5)*3", "500", "300" }, new[] { parts[0].L_, parts[0].W_, parts[0].L_View, parts[0].W_View });
			Assert.Equal(new[] { "820-1*(2-0.5)*2", "410-1*(2-0.5)*2" }, new[] { parts[1].L_, parts[1].W_ });
			// A row lacking NL keeps its sheet values.
			FileData.Instance.Rows[28][7] = "";
			PartInfoEntity part = Sample.Read().PartInfos[1];
			// L_View stays null here, where the first part got 500; the view values are filled
			// only together with the rewrite.
			Assert.Equal(new[] { "800", "400", null }, new[] { part.L_, part.W_, part.L_View });
		}

		[Fact]
		public void AnAttachedRangeOutsideThePartInfoRowsThrows()
		{
			Sample.Load();
			// Moving Paint's header to row 20 puts its records ahead of the part rows, which begin
			// at 26. Reading then throws, with the range name in the message.
			FileData.Instance.RangeConfigInfoCollections["Paint"].RangeFullInfo.StartRow = 20;

			Exception error = Assert.Throws<Exception>(() => Sample.Read());
			Assert.Contains("Paint", error.Message);
		}

		[Fact]
		public void ASavedModelLoadsBackWithTheSameData()
		{
			Sample.Load();
			MBomAllInfo info = new MBomAllInfo();
			info.ReadSheetInfo();
			string first = Path.GetTempFileName(), second = Path.GetTempFileName();

			info.Serialize(first);
			// Both compared files are written from loaded models, so equal texts mean a second
			// load-save cycle writes the same XML as the first.
			MBomAllInfo loaded = info.Deserialize(first);
			loaded.Serialize(second);
			loaded.Deserialize(second).Serialize(first);

			Assert.Equal(File.ReadAllText(second), File.ReadAllText(first));
			Assert.Empty(loaded.MBom.InputParametersBranch);
			// RowRange survives the round trip, so the first sub-part still spans only row 26.
			Assert.Equal(new Point(26, 26), loaded.MBom.PartInfos[0].PartInfos[0].RowRange);
			Assert.Equal("Blue", loaded.MBom.PartInfos[0].PartInfos[1].DataConfigableRang["Paint"].Data["Color"]);
			Assert.Equal(new[] { "520-1*(2-0.4)*3", "500" }, new[] { loaded.MBom.PartInfos[0].L_, loaded.MBom.PartInfos[0].L_View });
			Assert.True(loaded.MBom.Formulas[2].IsPropFormula);
			Assert.Equal("102", loaded.MBom.Formulas[2].Data["ID"]);
		}
	}
}
