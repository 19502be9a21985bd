/*
 * Declares read-write properties for one sale record, with no logic of their own. The members
 * cover parties, dates, prices, rates, verification details and a block of Improv_, Site_ and
 * IncExp_ prefixed figures. Id, ParcelID and the flags IsHistory, ActiveStatus, Confidential,
 * IsDeleted and IsExcel are non-nullable, and every other value type here may be null.
 */
using System;
namespace CommonUtilities.DapperModels
{
    public interface ISaleInfoModel
    {
        /// <summary>
        /// Id uses this casing while IImprovModel, IMFLeaseSumModel and IUnitLeaseModel use ID, so
        /// code shared across these interfaces must use the right spelling for each.
        /// </summary>
        int Id { get; set; }
        int ParcelID { get; set; }
        string Grantor { get; set; }
        string Grantee { get; set; }
        DateTime? SaleDate { get; set; }
        string TransactionType { get; set; }
        string ConditionsOfSale { get; set; }
        string CurrentUse { get; set; }
        string ProposedUse { get; set; }
        /// <summary>
        /// ImprovedTF is bool?, so null is a third state, distinct from false.
        /// </summary>
        bool? ImprovedTF { get; set; }
        /// <summary>
        /// Price is an int? while PriceActual and the PricePer members are double?. None of the
        /// per-unit prices is computed from Price here, so changing Price leaves them as they were.
        /// </summary>
        int? Price { get; set; }
        double? PricePerAcre { get; set; }
        double? PricePerLandSF { get; set; }
        double? PricePerSF { get; set; }
        double? PricePerUnit { get; set; }
        double? PricePerLandUnit { get; set; }
        double? EGIM { get; set; }
        double? PGIM { get; set; }
        double? NIM { get; set; }
        double? CapRate { get; set; }
        string Financing { get; set; }
        string PropertyRights { get; set; }
        string DaysOnMarket { get; set; }
        string LegalDescription { get; set; }
        DateTime? AppraisalDate { get; set; }
        int? AppraisedValue { get; set; }
        string SaleSupportingFiles { get; set; }
        string SaleNotes { get; set; }
        string SaleComments { get; set; }
        int? Editor { get; set; }
        DateTime? LastModified { get; set; }
        string BookPageOrRefDoc { get; set; }
        bool IsHistory { get; set; }
        double? PricePerRA { get; set; }
        double? PricePerUsableLandSF { get; set; }
        double? TOSCapRate { get; set; }
        double? TOSVacancyRate { get; set; }
        double? TOSOccupancyRate { get; set; }
        int? TOSNumberOfTenants { get; set; }
        double? TOSWeightedAverageLeaseTerm { get; set; }
        double? TOSPricePerRSF { get; set; }
        double? TOSPricePerUseableAcreLand { get; set; }
        double? TOSPricePerUseableSFLand { get; set; }
        string DataSource { get; set; }
        double? PricePerRoom { get; set; }
        double? PricePerBed { get; set; }
        double? PriceActual { get; set; }
        double? PriceAdjustment { get; set; }
        double? PricePerUsableAcre { get; set; }
        int? SaleIndex { get; set; }
        bool ActiveStatus { get; set; }
        bool Confidential { get; set; }
        bool IsDeleted { get; set; }
        DateTime? SI_VerificationDate { get; set; }
        string SI_VerificationSource { get; set; }
        DateTime? RecordingDate { get; set; }
        double? TOSEGIM { get; set; }
        string AdjustmentComments { get; set; }
        string InternalComments { get; set; }
        /// <summary>
        /// These prefixed members are separate from GBA, LandSF and similar members on IImprovModel
        /// and ISiteModel, and nothing in these interfaces keeps the two copies in step.
        /// </summary>
        double? Improv_GBA { get; set; }
        double? Improv_RentableArea { get; set; }
        int? Improv_NoOfUnits { get; set; }
        int? Improv_NoOfRooms { get; set; }
        int? Improv_NoOfBeds { get; set; }
        double? Site_LandSF { get; set; }
        double? Site_Acres { get; set; }
        int? Site_LandUnits { get; set; }
        double? Site_UsableLandSF { get; set; }
        double? Site_UsableAcres { get; set; }
        double? IncExp_PGI { get; set; }
        double? IncExp_NOI { get; set; }
        double? IncExp_EGI { get; set; }
        bool IsExcel { get; set; }
    }
}
