/*
 * Names upsert, update, insert and delete operations. The members take the values 0 to 18 in
 * declaration order, so inserting one mid-list renumbers every member after it.
 */
namespace CommonUtilities
{
    public enum CompsDBTable
    {
        UpsertParcel,
        UpsertImprov,
        UpsertAssessInfo,
        UpsertMFLeaseSum,
        UpsertCommLeaseSum,
        UpsertDevelopmentCosts,
        UpsertIncExp,
        UpsertUnitLease,
        UpsertImageWeb,
        UpsertUDFText,
        UpsertUDFNumb,
        UpsertUDFDate,
        UpdateParcel_By_ID,
        UpdateParent_Parcel,
        DeleteAllLeaseDetailes,
        UpsertDynamicMFLeaseData,
        InsertMFLeaseData,
        InsertCommLeaseData,
        DeleteUnitLeaseByParceIDandUPurpose
    }
}
