// Does Excel's part for the MBOM module: loads a sheet and its ranges into the file cache, opens
// the MBOM editor on them and compiles.
// Usage: MBomCompile <sheet.tsv> <ranges.xml> <PCNo>
using System;
using Jalnovik.EDS.ExcelAddIn.Business.MBOM;
using Jalnovik.EDS.ExcelAddIn.Core.Const;
using Neuxa.EDS.EPD.File.Data;

FileData.Instance.Load(args[0], args[1]);
MBomDbDataSaver editor = new MBomDbDataSaver { PCNo = args[2], FileType = FileTypeFlag.XxmxSingle };
Console.WriteLine(editor.CompileManager.Compile());
Console.WriteLine("Expand: " + editor.CompileManager.Expand);
Console.WriteLine("References: " + string.Join(", ", editor.CollectRefInfo.Collect()));
