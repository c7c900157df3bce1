namespace winreg.Model
{
    /// <summary>
    /// The animal's CrhzReportStatus as the herd views give it: 1 processed by CRHZ, 2 not sent yet,
    /// 3 sent and not yet confirmed (the yellow rows), 4 rejected. The herd page also hands a status
    /// on as the create form's report type (CRHZCreateReportData.CrhzType): 1 opens the move,
    /// 2 the sending of saved rows and waintingBirthTransfer (5) the change of sent animals.
    /// </summary>
    public enum CRHZStatus
    {
        send = 1,
        newx = 2,
        yelowreport = 3,
        error = 4,
        waintingBirthTransfer = 5
    }

    /// <summary>
    /// The report types that the report lists hand to the create forms: 3 cancels a processed
    /// report, 4 confirms an unconfirmed transfer.
    /// </summary>
    public enum CRHZCreateReportType
    {
        BACK = 3,
        TRANSFER = 4
    }

    /// <summary>
    /// The create form's report type for new animals (births and other arrivals).
    /// </summary>
    public enum ECRHZType
    {
        Prirastok = 0
    }

    public static class ViewEnums
    {
        /// <summary>
        /// The sheep form's report types (CRHZCreateReportData.CrhzType), numbered as the goat form
        /// uses them: 0 and 1 are saved and sent, 2 to 5 are sent from the grid.
        /// </summary>
        public enum OvCRCHZType
        {
            Data = 0,
            OvceKozy = 1,
            OdosliatNaVykrm = 2,
            Vyhoden = 3,
            OdosliatProtiStavu = 4,
            NahodSaObanSaPovazuje = 5
        }
    }
}
