using CommonUtilities;
using System.Collections.Generic;

namespace Excel_Uploader.AppForms
{
    /// <summary>
    /// The Un-mapped Fields button's window: the same list as UnMappedExcelFields, shown beside
    /// the main window (Show, not ShowDialog), with Export and Close only.
    /// </summary>
    public class ShowUnMappedExcelFields : UnMappedExcelFields
    {
        public ShowUnMappedExcelFields(List<DataFieldHeader> lstExcelFields) : base(lstExcelFields, false)
        {
        }
    }
}
