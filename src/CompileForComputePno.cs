/*
 * Generates the branch chain of the ComputePNO routine. Each part-table row adds an If or ElseIf
 * whose condition comes from the inherited GenLogicText and whose body assigns that row's key
 * value to PN as a string literal. The first handled row opens the VBIf placed in the target
 * compound statement, and later rows hang ElseIf branches off it, each annotated with the row's
 * range position. The overridden GenElseStmt supplies the fallback that clears PN. No per-row Sub
 * is created, so the returned dictionary is always empty.
 */
using MBomData = Jalnovik.EDS.ExcelAddIn.DataEntity.MBom;
using BusinessBase = Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using System.Collections.Generic;
using System;


namespace Jalnovik.EDS.ExcelAddIn.Business.MBOM
{
    /// <summary>
    /// 编译标准件代码
    /// </summary>
    class CompileForComputePno : CompileForMBomPartNoEntity
    {
        /// <summary>
        /// Passes string.Empty as the no-match error. This class's GenElseStmt does not read it and
        /// emits a PN assignment instead.
        /// </summary>
        public CompileForComputePno(string drawingNo, string rangeName)
            : base(drawingNo, rangeName, string.Empty)
        {
        }

        /// <summary>
        /// 当所有条件都不匹配时，要生成的else语句
        /// </summary>
        /// <param name="stmts">else语句应该插入到的父复合语句</param>
        protected override void GenElseStmt(CompileAttribute compileInfo, VBCompoundStatement stmts)
        {
            // PN gets an empty string literal, so a part that matched no condition leaves PN
            // cleared.
            VBStatement assign = new VBStatementConst(VBCodeGenMisc.Assigment("PN", VBCodeGenMisc.StringLiteral("")));

            stmts.AddStatement(assign);
        }

        private CompileAttribute _ifelseKey;
        public override Dictionary<string, VBFunction> Compile(List<MBomData.PartInfoEntity> list, VBCompoundStatement stmts)
        {
            Dictionary<string, VBFunction> result = new Dictionary<string, VBFunction>();
            if (list == null || list.Count <= 0)
            {
                return result;
            }

            this.ValueList = list;
            CompileAttribute ifelseKey;
            FindIfElseKey(out ifelseKey);
            _ifelseKey = ifelseKey;
            bool bAtFirst = true;
            VBIf firstIf = null;
            foreach (MBomData.PartInfoEntity row in list)
            {
                this.CurrentObject = row;
                if (IsNeedToDeal())
                {
                    string partNo = ifelseKey.FetchValue(row) as string;

                    VBStatement pnoAssignment = new VBStatementConst(VBCodeGenMisc.Assigment("PN", VBCodeGenMisc.StringLiteral(partNo)));

                    // Only the first handled row creates the VBIf, and firstIf is then reused so
                    // every later row becomes an ElseIf of the same chain. Example: rows A, B and
                    // C give If A, ElseIf B, ElseIf C, plus the Else added after the loop.
                    if (bAtFirst)
                    {
                        bAtFirst = false;
                        firstIf = new VBIf();
                        firstIf.LogicExpression = this.GenLogicText(partNo, ifelseKey);
                        stmts.AddStatement(firstIf);
                        firstIf.AddStatement(pnoAssignment);
                        firstIf.Annotation = new BusinessBase.VBStatementAnnotation(new BusinessBase.GenAnnotationInfoForEntity(ExcelRangeName, row).GenAnnotation());
                    }
                    else
                    {
                        VBElseIf elseIf = new VBElseIf();
                        elseIf.LogicExpression = this.GenLogicText(partNo, ifelseKey);
                        elseIf.AddStatement(pnoAssignment);
                        firstIf.AddElseIf(elseIf);
                        elseIf.Annotation = new BusinessBase.VBStatementAnnotation(new BusinessBase.GenAnnotationInfoForEntity(ExcelRangeName, row).GenAnnotation());
                    }
                }
            }

            // firstIf stays null when no row was handled, and the fallback then goes straight into
            // stmts instead of into an Else block.
            if (firstIf == null)
            {
                this.GenElseStmt(ifelseKey, stmts);
            }
            else
            {
                VBElse elsePartNoNoMatch = new VBElse();
                this.GenElseStmt(ifelseKey, elsePartNoNoMatch);
                firstIf.Else = elsePartNoNoMatch;
            }

            return result;
        }
    }

}
