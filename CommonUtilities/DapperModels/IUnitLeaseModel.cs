/*
 * Declares read-write properties for one unit or lease row, with no logic of their own, mixing
 * unit size and room counts with tenant, rent, term and verification fields. ID, ParcelID,
 * UnitIndex and IsHistory are non-nullable. The UnitLease enum names 41 of these properties and
 * leaves out others such as ID, Editor, LastModified, MFLeaseSumID, SizeM2 and Floor.
 */
using System;
namespace CommonUtilities.DapperModels
{
    public interface IUnitLeaseModel
    {
        int ID { get; set; }
        int ParcelID { get; set; }
        int UnitIndex { get; set; }
        string UnitPurpose { get; set; }
        string UnitType { get; set; }
        int? UnitCount { get; set; }
        double? UnitSF { get; set; }
        /// <summary>
        /// Rooms and Baths are double?, so they allow fractional counts, while Bedrooms and Beds
        /// are int?.
        /// </summary>
        double? Rooms { get; set; }
        int? Bedrooms { get; set; }
        double? Baths { get; set; }
        bool? LhtcTF { get; set; }
        string Tenant { get; set; }
        DateTime? LeaseDate { get; set; }
        string LeaseTerm { get; set; }
        string LeaseType { get; set; }
        double? AnnualRentPerSF { get; set; }
        double? PercentRent { get; set; }
        double? RentPerMo { get; set; }
        double? RentPerSFPerMo { get; set; }
        string Escalations { get; set; }
        string LeaseComments { get; set; }
        int? Editor { get; set; }
        DateTime? LastModified { get; set; }
        string Lessor { get; set; }
        string Suite { get; set; }
        double? EffSFMo { get; set; }
        double? EffSF { get; set; }
        string Options { get; set; }
        string ExpenseStop { get; set; }
        DateTime? VerificationDate { get; set; }
        string VerificationSource { get; set; }
        string CommLeaseDetailComments { get; set; }
        string TypeOrUseOfSpace { get; set; }
        double? CL_BaseSF { get; set; }
        double? CL_BaseSFMo { get; set; }
        DateTime? LeaseExpireDate { get; set; }
        string Concessions { get; set; }
        string LeaseTenantImprovs { get; set; }
        string CommLeaseTerms { get; set; }
        double? BaseSFMo { get; set; }
        DateTime? CommLeaseSurveyDate { get; set; }
        string Floor_Level { get; set; }
        bool IsHistory { get; set; }
        string ExpenseReimbursements { get; set; }
        string CL_DataSource { get; set; }
        DateTime? LeaseStartDate { get; set; }
        int? TenantCAM { get; set; }
        int? VacantUnits { get; set; }
        /// <summary>
        /// MFLeaseSumID is nullable and has the same int type as IMFLeaseSumModel.ID, but no link
        /// between them is enforced here.
        /// </summary>
        int? MFLeaseSumID { get; set; }
        double? MF_MarketRentMo { get; set; }
        double? MF_MarketRentSF { get; set; }
        double? DailyRatePerUnit { get; set; }
        int? Beds { get; set; }
        /// <summary>
        /// SizeM2 and RentPerM2 sit beside UnitSF and RentPerSFPerMo without any conversion, and
        /// Floor is a separate string from Floor_Level.
        /// </summary>
        double? SizeM2 { get; set; }
        double? RentPerM2 { get; set; }
        string Floor { get; set; }
    }
}
