/*
 * Compiles the MBom part table into VB code that selects a part by number. Each row becomes a
 * generated Sub that sets L_, W_ and T_, and an If/ElseIf chain in the caller's compound statement
 * calls the Sub of the matching row. Compile returns the generated Subs keyed by part number, so
 * the caller can add them to the class and append more statements. The comparison's left operand
 * is the PartNumber variable's name, and the right operand is a part number built from the drawing
 * number and the row's component number.
 */
using System;
using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using MBomData = Jalnovik.EDS.ExcelAddIn.DataEntity.MBom;
using BusinessBase = Jalnovik.EDS.ExcelAddIn.Business.Base;
using Commons = Jalnovik.EDS.ExcelAddIn.Commons;

namespace Jalnovik.EDS.ExcelAddIn.Business.MBOM
{
    /// <summary>
    /// 编译Excel生成class(MBom数据表格)
    /// </summary>
    class CompileForMBomPartNoEntity : BusinessBase.CompileForDrawingEntitySeem<MBomData.PartInfoEntity>
    {
        private string _drawingNO;

        public CompileForMBomPartNoEntity(string drawingNo, string rangeName, string noMatchError)
            : base(rangeName, noMatchError)
        {
            // Kept for GetRightOper, which combines it with each row's ComponentNo.
            _drawingNO = drawingNo;
            this.BomOwner = new VBBom();
        }

        /// <summary>
        /// 编译代码
        /// </summary>
        /// <param name="list"></param>
        /// <param name="stmts"></param>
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
            IfElseKey = ifelseKey;
            bool bAtFirst = true;
            VBIf firstIf = null;
            foreach (MBomData.PartInfoEntity row in list)
            {
                // CurrentObject must be set before the per-row hooks run, because GetRightOper
                // reads it to build this row's part number.
                this.CurrentObject = row;
                if (IsNeedToDeal())
                {
                    string partNo = ifelseKey.FetchValue(row) as string;
                    // The Sub name comes from the prefix and the row range: FunPrefix
                    // "SelectPartNo" with RowRange X 5 and Y 8 gives "SelectPartNor5to8".
                    VBFunction fun = new VBFunction(string.Format("{0}r{1}to{2}", this.FunPrefix, row.RowRange.X, row.RowRange.Y));
                    fun.IsSub = true;

                    // A blank cell emits Nothing; otherwise the trimmed cell text is emitted
                    // unquoted as a VB expression, so " 120 " assigns 120.
                    VBStatement stmt1 = new VBStatementConst(VBCodeGenMisc.Assigment("L_", string.IsNullOrWhiteSpace(row.L_) ? "Nothing" : row.L_.Trim()));
                    VBStatement stmt2 = new VBStatementConst(VBCodeGenMisc.Assigment("W_", string.IsNullOrWhiteSpace(row.W_) ? "Nothing" : row.W_.Trim()));
                    VBStatement stmt3 = new VBStatementConst(VBCodeGenMisc.Assigment("T_", string.IsNullOrWhiteSpace(row.T_) ? "Nothing" : row.T_.Trim()));

                    fun.AddStatement(stmt1);
                    fun.AddStatement(stmt2);
                    fun.AddStatement(stmt3);
                    VBStatement stmtCallFun = fun.GenCallStatement();

                    // The braces are passed as format arguments because a bare brace in the format
                    // string would be read as a placeholder; the extra line reads "
                    // {Function:SelectPartNor5to8}".
                    fun.Annotation = new VBStatementAnnotation(new BusinessBase.GenAnnotationInfoForEntity(ExcelRangeName, row).GenAnnotation(), new string[] { string.Format(@" {1}Function:{0}{2}", fun.Name, "{", "}") });
                    if (bAtFirst)
                    {
                        bAtFirst = false;
                        firstIf = new VBIf();
                        firstIf.LogicExpression = this.GenLogicText(partNo, ifelseKey);
                        stmts.AddStatement(firstIf);
                        firstIf.AddStatement(stmtCallFun);
                    }
                    else
                    {
                        VBElseIf elseIf = new VBElseIf();
                        elseIf.LogicExpression = this.GenLogicText(partNo, ifelseKey);
                        elseIf.AddStatement(stmtCallFun);
                        firstIf.AddElseIf(elseIf);
                    }

                    // Dictionary.Add throws ArgumentException if two handled rows yield the same
                    // part number, and ArgumentNullException if FetchValue gave no string.
                    result.Add(partNo, fun);
                }
            }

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


        #region 为变量赋值(控制合集)
        /// <summary>
        /// 标准件机械Bom代码生成器
        /// </summary>
        public CompilerBase CodeBuilder { get; set; }
        #endregion

        #region 为变量赋值(合集)

        /// <summary>
        /// PartNo:一行记录的PartTable数据表
        /// 以方法的方式生成
        /// </summary>
        public VBVariable PartNumber { get; set; }
        #endregion

        /// <summary>
        /// Every row is handled, so each row of a non-empty list adds one branch and one Sub.
        /// </summary>
        protected override bool IsNeedToDeal()
        {
            return true;
        }


        #region protected methods
        protected override string GetLeftOper(CompileAttribute compileInfo)
        {
            // Throws NullReferenceException if PartNumber was not set before this is called.
            return this.PartNumber.Name;
        }

        protected override string GetRightOper(CompileAttribute compileInfo)
        {
            String value = Commons.CommonHelper.GeneratePartNo(_drawingNO, this.CurrentObject.ComponentNo, "");
            
            return BusinessBase.ValueDecorator.Instance().DecorateBomValue(value, compileInfo.DataType);
        }

        #endregion
    }
}
