/*
 * Names fourteen operations: twelve upserts and two on web column mappings. The comma after the
 * last member is legal C# and adds no member.
 */
namespace CommonUtilities
{
    public enum SpNames
    {
        Parcel_Upsert,
        Improv_Upsert,
        IncExp_Upsert,
        CommLeaseSum_Upsert,
        AssessInfo_Upsert,
        DevelopmentCosts_Upsert,
        UnitLease_Upsert,
        SaleInfo_Upsert,
        MFLeaseSum_Upsert,
        UDFValue_Upsert,
        UDFDictionary_Upsert,
        ImageWeb_Upsert,
        N1WebMapping_N1DBColumn_Update,
        ClearN1DBWebColumnMapping,
    }
}
