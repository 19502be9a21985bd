/*
 * Lists 41 IUnitLeaseModel property names as enum members, numbered implicitly in declaration
 * order from ParcelID = 0 to VacantUnits = 40. Inserting or reordering members shifts the number
 * of every member after it.
 */
namespace CommonUtilities
{
    public enum UnitLease
    {
        ParcelID,
        UnitIndex,
        UnitPurpose,
        UnitType,
        UnitCount,
        UnitSF,
        Rooms,
        Bedrooms,
        Baths,
        LhtcTF,
        Tenant,
        /// <summary>
        /// The order here differs from IUnitLeaseModel: Lessor follows Tenant here but comes much
        /// later there.
        /// </summary>
        Lessor,
        LeaseDate,
        LeaseTerm,
        LeaseType,
        AnnualRentPerSF,
        PercentRent,
        RentPerMo,
        RentPerSFPerMo,
        EffSF,
        EffSFMo,
        Escalations,
        LeaseComments,
        VerificationSource,
        Floor_Level,
        ExpenseReimbursements,
        TypeOrUseOfSpace,
        Suite,
        LeaseExpireDate,
        Options,
        Concessions,
        LeaseTenantImprovs,
        ExpenseStop,
        VerificationDate,
        CommLeaseDetailComments,
        CL_BaseSF,
        CL_BaseSFMo,
        CL_DataSource,
        LeaseStartDate,
        TenantCAM,
        VacantUnits
    }
}
