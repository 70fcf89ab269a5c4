/*
 * Holds everything read from one MBom sheet for code generation: the title block, input and
 * internal parameters in three groups (general, main branch and branch), formulas, property-title
 * ranges, the part table and the XY tables. [Serializable] lets formatters that require the
 * attribute serialize it, and for that to succeed every property's type must be serializable too.
 */
using System;
using System.Collections.Generic;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EDS.ExcelAddIn.DataEntity.MBom;
using Jalnovik.EDS.ExcelAddIn.Business.Base;

namespace Jalnovik.EDS.ExcelAddIn.Business.MBOM
{
    /// <summary>
    /// 用于生成代码的MBom实体数据文件
    /// </summary>
    [Serializable]
    public class MBomSingleEntity : FileEntity
    {
        public MBomSingleEntity()
            : base()
        {
        }

        public TitleCAEntity Title { get; set; }
        public List<InputParameterEntity> InputParameters { get; set; }
        public List<InternalParameterEntity> InternalParameters { get; set; }
        public List<InputParameterEntity> InputParametersMainBranch { get; set; }
        public List<InternalParameterEntity> InternalParametersMainBranch { get; set; }
        public List<InputParameterEntity> InputParametersBranch { get; set; }
        public List<InternalParameterEntity> InternalParametersBranch { get; set; }
        public List<FormulaEntity> Formulas { get; set; }
        public List<PropTitleRangeEntity> PropTitleRangeEntities { get; set; }
        public List<PartInfoEntity> PartInfos { get; set; }
        public List<XYTableEntity> XyTableEntities { get; set; }
    }
}
