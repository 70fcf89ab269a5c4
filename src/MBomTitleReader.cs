/*
 * Reads the MBom title block into a TitleCAEntity, passing the range config to DataReaderBase
 * unchanged.
 */
using DataEntityBase = Jalnovik.EDS.ExcelAddIn.DataEntityBase;
using BusinessBase = Jalnovik.EDS.ExcelAddIn.Business.Base;
using Dto = Jalnovik.EGI.PlatformService.Contract.Dto;

namespace Jalnovik.EDS.ExcelAddIn.Business.MBOM
{
    public class MBomTitleReader : BusinessBase.DataReaderBase<DataEntityBase.TitleCAEntity>
    {
        public MBomTitleReader(Dto.EpdRangeInfoDto config)
            : base(config)
        {
        }
    }
}
