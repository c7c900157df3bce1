/*
 * Pairs a set of field visibility flags with the report rows they apply to. Both are stored as
 * given in public fields.
 */
using System.Collections.Generic;

namespace winreg.Model
{
    public class DataForCrhzReport
    {
        public CRHZReportVisibleFields reportFields;
        public List<CRHZReport> crhzReportList;

        public DataForCrhzReport(CRHZReportVisibleFields reportFields, List<CRHZReport> crhzReportList)
        {
            this.reportFields = reportFields;
            this.crhzReportList = crhzReportList;
        }
    }
}
