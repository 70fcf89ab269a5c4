/*
 * Reads sub-part rows as SubPartInfoBase through DataReaderBaseForCondition, adding nothing to it.
 */
using Jalnovik.EDS.ExcelAddIn.Business.Base;
using Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.MBOM
{
    public class MbomTableSubPartInfoReader : DataReaderBaseForCondition<SubPartInfoBase>
    {
        public MbomTableSubPartInfoReader(EpdRangeInfoDto config)
            : base(config)
        {
        }
    }
}
