/*
 * Builds the source of one generated VB class, deriving from MBomRunItem, from the data of an MBom
 * sheet. Compile fixes the order of the steps. It creates the class and the empty SelPartInfo and
 * ComputePNO overrides, initialises from the sheet and makes sure L_, W_ and T_ exist. It then
 * compiles the XY tables, formulas and parameters, fills SelPartInfo from the part table and
 * ComputePNO from the same rows, and finally emits the output property list and returns the
 * class's code. The two part-table steps write into the bodies of the override Subs, so those Subs
 * must exist first.
 */
using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using DataEntity = Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Entity = Jalnovik.EDS.ExcelAddIn.DataEntity;
using BusinessBase = Jalnovik.EDS.ExcelAddIn.Business.Base;
using MBomData = Jalnovik.EDS.ExcelAddIn.DataEntity.MBom;
using Core = Jalnovik.EDS.ExcelAddIn.Core;
using System.Linq;
using System;
using Dto = Jalnovik.EGI.PlatformService.Contract.Dto;
using Config = Jalnovik.EDS.ExcelAddIn.Commons.Config;

namespace Jalnovik.EDS.ExcelAddIn.Business.MBOM
{
    /// <summary>
    /// 生成代码:MBom数据
    /// </summary>
    public class MBomCodeBuilder : BusinessBase.CompilerBase
    {
        public MBomSingleEntity ExcelData { get; set; }

        /// <summary>
        /// 选择子零件信息的功能函数。
        /// </summary>
        private BusinessBase.VBFunction FunSelectSubPart { get; set; }

        /// <summary>
        /// 计算零件图编号
        /// </summary>
        private BusinessBase.VBFunction FunComputePNO { get; set; }

        public override string Compile()
        {
            var entities = this.ExcelData;

            this.CreateClass();

            this.CreateOverridesFunction();

            this.Initialize(entities);

            // The per-row Subs emitted by CompileForMBomPartNoEntity assign L_, W_ and T_. Each is
            // therefore declared here as a nullable-number property unless AllVariables already
            // holds a variable of that name.
            if (!this.AllVariables.Exists(p => p.Name == "L_"))
            {
                VBVariable lVariable = new VBVariable("L_", new NullableNumberDataType());
                this.AllVariables.Add(lVariable);
                this.ClassObject.AddProperty(new VBProperty(lVariable));
            }

            if (!this.AllVariables.Exists(p => p.Name == "W_"))
            {
                VBVariable wVariable = new VBVariable("W_", new NullableNumberDataType());
                this.AllVariables.Add(wVariable);
                this.ClassObject.AddProperty(new VBProperty(wVariable));
            }

            if (!this.AllVariables.Exists(p => p.Name == "T_"))
            {
                VBVariable tVariable = new VBVariable("T_", new NullableNumberDataType());
                this.AllVariables.Add(tVariable);
                this.ClassObject.AddProperty(new VBProperty(tVariable));
            }

            VBFunction funXYTable = this.CompileXYTable(entities.XyTableEntities);
            VBFunction funCalc = this.CompileFormula(entities.Formulas);
            this.GenSetInputParameterFunc();
            this.GenComputInternalPara(funXYTable, funCalc);

            this.SaveAllParaList(FunSelectSubPart);


            // This step and the next need the override Subs from CreateOverridesFunction, because
            // both write into those Subs' bodies.
            this.CompilePartTable(entities.PartInfos);

            this.GenComputePNO(entities.PartInfos);

            this.GenOutputProertyListFunction();
            return this.ClassObject.GenCode();
        }

        private void GenComputePNO(List<MBomData.PartInfoEntity> listEnt)
        {
            // Without a title there is no drawing number, so ComputePNO keeps an empty body.
            if (this.ExcelData.Title == null)
            {
                return;
            }

            Dto.EpdRangeInfoDto rangeTable = this.GetRangeConfigByFindName("Table");

            // Built from the same drawing number, table range name and PartNumber variable as the
            // selector in CompilePartTable.
            CompileForComputePno selector = new CompileForComputePno(this.ExcelData.Title.DocumentNo, rangeTable.RangeFullInfo.Name)
            {
                CodeBuilder = this,
                FunPrefix = "ComputeNo",
                PartNumber = BusinessBase.SystemVariableList.GetPartNumber()
            };

            // The returned dictionary is empty for this compiler, so nothing is added to the class
            // here.
            selector.Compile(listEnt, this.FunComputePNO.Body);
        }


        public void CompilePartTable(List<MBomData.PartInfoEntity> listEnt)
        {
            Dto.EpdRangeInfoDto rangeTable = this.GetRangeConfigByFindName("Table");
            Dto.EpdRangeInfoDto rangePartInfo = this.GetRangeConfigByFindName("PartInfo");

            // Both range configs are looked up before this check, so they are read even when the
            // title is missing and nothing is generated.
            if (this.ExcelData.Title == null)
            {
                return;
            }

            CompileForMBomPartNoEntity selector = new CompileForMBomPartNoEntity(this.ExcelData.Title.DocumentNo, rangeTable.RangeFullInfo.Name, BusinessBase.BomBaseNonStandardCodeConst.UNSTANDARD_PARTNO_NOMATCH)
            {
                CodeBuilder = this,
                FunPrefix = "SelectPartNo",
                PartNumber = BusinessBase.SystemVariableList.GetPartNumber()
            };

            // Fills the SelPartInfo body with the If/ElseIf chain and returns one Sub per part
            // number, which the loop below completes.
            Dictionary<string, VBFunction> functions = selector.Compile(listEnt, this.FunSelectSubPart.Body);
            foreach (var item in functions)
            {
                #region 子零件功能函数
                this.ClassObject.AddFucntion(item.Value);

                //整行数据生成零件图编号
                var macthRecords = listEnt.Where(p => selector.IfElseKey.FetchValue(p) as string == item.Key).ToList();
                var bomBuilder = new BusinessBase.CompileEntityBase<MBomData.PartInfoEntity>(rangeTable.RangeFullInfo.Name)
                {
                    BomVariable = new BusinessBase.VBBom(),
                    OwnerFunction = item.Value
                };
                // macthRecords holds the rows whose key, read through selector.IfElseKey set
                // during selector.Compile, equals this Sub's part number. Only the first of them
                // is compiled into the Sub, with its own VBBom, and only its sub parts are
                // processed below.
                bomBuilder.Compile(macthRecords[0]);

                #region 编译子零件功能函数
                // For each sub part the Sub gets, in order: a new BOM item assigned to the item
                // variable, the item added to the BOM, any TempParams set from ParaTo, the sub
                // part's own code, and then its associated ranges.
                foreach (var subEnt in macthRecords[0].PartInfos)
                {
                    BusinessBase.VBBom subZBom = new BusinessBase.VBBom();
                    BusinessBase.VBBomItem subZBomItem = new BusinessBase.VBBomItem();
                    VBStatement bomItemAssign = new VBStatementConst(VBCodeGenMisc.Assigment(subZBomItem.Name, subZBom.NewBomItem()));
                    VBStatement bomAdd = new VBStatementConst(subZBom.AddBomItem());


                    item.Value.AddStatement(bomItemAssign);
                    item.Value.AddStatement(bomAdd);

                    //生成子零件传参给子零件层次的外部参数
                    if (!string.IsNullOrEmpty(subEnt.ParaTo))
                    {
                        // ParaTo is split into pairs with "," and ">". A value with the "V:"
                        // prefix is emitted without the prefix as a code expression, and other
                        // values are emitted as string literals.
                        var paras = Core.Utils.SerializationHelper.ParseParaTo(subEnt.ParaTo, ",", ">");
                        // Example: the pair ("A", "V:B*2") emits item.TempParams("A") = B*2, while
                        // ("C", "X") assigns TempParams("C") the string literal for X; here item
                        // is subZBomItem.Name.
                        foreach (KeyValuePair<string, string> para in paras)
                        {
                            VBStatement stmt
                                = new BusinessBase.VBStatementConst(
                                    subZBomItem.Name + ".TempParams(\"" + para.Key + "\") = " +
                                    (para.Value.StartsWith("V:") ? para.Value.Substring(2) : VBCodeGenMisc.StringLiteral(para.Value)));
                            item.Value.AddStatement(stmt);
                        }
                    }


                    PartInformationEntityCodeGen<DataEntityBase.SubPartInfoBase> subPartBuilder
                        = new PartInformationEntityCodeGen<DataEntityBase.SubPartInfoBase>(this.ClassObject, item.Value,
                                rangePartInfo.RangeFullInfo.Name, this.AllVariables);
                    subPartBuilder.Compile(subEnt);

                    this.CompileBomAssociateRange(subEnt.DataConfigableRang, item.Value);
                }
                #endregion 子零件功能函数
                #endregion 子零件功能函数
            }
        }
        #region helper method
        /// <summary>
        /// 创建class单元
        /// </summary>
        private void CreateClass()
        {
            this.ClassObject = new BusinessBase.VBClass();
            this.ClassObject.AddUsing("System");
            this.ClassObject.AddUsing("System.Collections");
            this.ClassObject.AddUsing("System.Collections.Generic");
            this.ClassObject.AddUsing("Jalnovik.EDS.ExcelAddIn.FunctionLibrary");
            this.ClassObject.AddUsing("Jalnovik.EDS.ExcelAddIn.Business.RunItemBase");
            this.ClassObject.AddUsing("Jalnovik.EDS.ExcelAddIn.Core.Data");
            this.ClassObject.AddUsing("Microsoft.VisualBasic.Information");
            this.ClassObject.Namespace = "MBom"; //和BomBase.DefationClass保持一致,否则反射失败
            this.ClassObject.IsPublic = true;
            this.ClassObject.IsBlock = this.IsBlock;
            // The Subs added in CreateOverridesFunction are Public Overrides, so the generated
            // class compiles only if MBomRunItem declares SelPartInfo and ComputePNO as
            // overridable.
            this.ClassObject.BaseClass = "MBomRunItem";
        }

        /// <summary>
        /// 创建需要重载的公共方法,方法体内部为空,只添加了方法头签名.
        /// </summary>
        private void CreateOverridesFunction()
        {
            // Later steps append to FunSelectSubPart.Body and FunComputePNO.Body, and they would
            // hit null references if this had not run first.
            this.FunSelectSubPart = new BusinessBase.VBFunction("SelPartInfo");
            this.FunSelectSubPart.IsPublic = true;
            this.FunSelectSubPart.IsOverride = true;
            this.FunSelectSubPart.IsSub = true;
            this.ClassObject.AddFucntion(this.FunSelectSubPart);

            this.FunComputePNO = new BusinessBase.VBFunction("ComputePNO");
            this.FunComputePNO.IsPublic = true;
            this.FunComputePNO.IsOverride = true;
            this.FunComputePNO.IsSub = true;
            this.ClassObject.AddFucntion(this.FunComputePNO);
        }
        #endregion private methods
    }
}
