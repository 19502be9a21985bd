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
        dynamicmfcommlease
    }
}
