namespace CommonUtilities
{
    /// <summary>
    /// Lower-case table names used as identifiers; the dynamic members are not model tables.
    /// </summary>
    public enum TableProcedures
    {
        parcel,
        site,
        improv,
        saleinfo,
        assessinfo,
        mfleasesum,
        commleasesum,
        developmentcosts,
        incexp,
        unitlease,
        imageweb,
        udfdate,
        udftext,
        udfnumb,
        dynamicmfunitlease,
        dynamicmfcommlease,
        /// <summary>
        /// Comps_Table names the whole comps record as the target of a map, an upload and a
        /// duplicate check; the data layer compares it with "Comps_Table".
        /// </summary>
        Comps_Table,
        /// <summary>
        /// No table here is named SalesComparison; the member keeps the data layer's branches for
        /// it, which never match.
        /// </summary>
        SalesComparison
    }
}
