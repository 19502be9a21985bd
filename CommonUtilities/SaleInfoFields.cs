/*
 * Lists 59 SaleInfo fields, from ID at 0 to InternalComments at 58, in the same order as the
 * SaleInfoModel properties up to InternalComments. The model's Improv_, Site_ and IncExp_
 * properties and IsExcel have no member here.
 */
namespace CommonUtilities
{
    public enum SaleInfoFields
    {
        ID,
        ParcelID,
        Grantor,
        Grantee,
        SaleDate,
        TransactionType,
        ConditionsOfSale,
        CurrentUse,
        ProposedUse,
        ImprovedTF,
        Price,
        PricePerAcre,
        PricePerLandSF,
        PricePerSF,
        PricePerUnit,
        PricePerLandUnit,
        EGIM,
        PGIM,
        NIM,
        CapRate,
        Financing,
        PropertyRights,
        DaysOnMarket,
        LegalDescription,
        AppraisalDate,
        AppraisedValue,
        SaleSupportingFiles,
        SaleNotes,
        SaleComments,
        Editor,
        LastModified,
        /// <summary>
        /// ID and BookPageorRefDoc differ only in letter case from the model's Id and
        /// BookPageOrRefDoc, so only a case-insensitive name match pairs them.
        /// </summary>
        BookPageorRefDoc,
        IsHistory,
        PricePerRA,
        PricePerUsableLandSF,
        TOSCapRate,
        TOSVacancyRate,
        TOSOccupancyRate,
        TOSNumberOfTenants,
        TOSWeightedAverageLeaseTerm,
        TOSPricePerRSF,
        TOSPricePerUseableAcreLand,
        TOSPricePerUseableSFLand,
        DataSource,
        PricePerRoom,
        PricePerBed,
        PriceActual,
        PriceAdjustment,
        PricePerUsableAcre,
        SaleIndex,
        ActiveStatus,
        Confidential,
        IsDeleted,
        SI_VerificationDate,
        SI_VerificationSource,
        RecordingDate,
        TOSEGIM,
        AdjustmentComments,
        InternalComments
    }
}
