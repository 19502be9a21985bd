/*
 * Holds one unitlease row for Dapper.Contrib. It covers unit size and count, rent in several
 * forms, lease dates and terms, commercial lease details and market rent, and ties each row to a
 * parcel through ParcelID.
 */
using Dapper.Contrib.Extensions;
using System;

namespace CommonUtilities.DapperModels
{
    /// <summary>
    /// Maps to the unitlease table.
    /// </summary>
    [Table("unitlease")]
    public class UnitLeaseModel : IUnitLeaseModel
    {
        /// <summary>
        /// ID has no Key attribute, yet Dapper.Contrib takes a property named id in any letter case
        /// as the key. ID is therefore left out of Insert and used to match rows in Update and
        /// Delete.
        /// </summary>
        public int ID { get; set; }
        public int ParcelID { get; set; }
        /// <summary>
        /// UnitIndex and ParcelID are non-nullable ints, so an unset value writes 0, while
        /// UnitCount and most other numbers are nullable and write NULL.
        /// </summary>
        public int UnitIndex { get; set; }
        public string UnitPurpose { get; set; }
        public string UnitType { get; set; }
        public int? UnitCount { get; set; }
        public double? UnitSF { get; set; }
        /// <summary>
        /// Rooms and Baths are double?, while Bedrooms and Beds are int?, so a value of 1.5 fits
        /// the first pair but not the second.
        /// </summary>
        public double? Rooms { get; set; }
        public int? Bedrooms { get; set; }
        public double? Baths { get; set; }
        public bool? LhtcTF { get; set; }
        public string Tenant { get; set; }
        public DateTime? LeaseDate { get; set; }
        public string LeaseTerm { get; set; }
        public string LeaseType { get; set; }
        /// <summary>
        /// Rent appears as annual per SF, per month, per SF per month, per M2 and daily per unit,
        /// and each is set on its own.
        /// </summary>
        public double? AnnualRentPerSF { get; set; }
        public double? PercentRent { get; set; }
        public double? RentPerMo { get; set; }
        public double? RentPerSFPerMo { get; set; }
        public string Escalations { get; set; }
        public string LeaseComments { get; set; }
        public int? Editor { get; set; }
        public DateTime? LastModified { get; set; }
        public string Lessor { get; set; }
        public string Suite { get; set; }
        public double? EffSFMo { get; set; }
        public double? EffSF { get; set; }
        public string Options { get; set; }
        public string ExpenseStop { get; set; }
        public DateTime? VerificationDate { get; set; }
        public string VerificationSource { get; set; }
        public string CommLeaseDetailComments { get; set; }
        public string TypeOrUseOfSpace { get; set; }
        public double? CL_BaseSF { get; set; }
        public double? CL_BaseSFMo { get; set; }
        public DateTime? LeaseExpireDate { get; set; }
        public string Concessions { get; set; }
        public string LeaseTenantImprovs { get; set; }
        public string CommLeaseTerms { get; set; }
        public double? BaseSFMo { get; set; }
        public DateTime? CommLeaseSurveyDate { get; set; }
        public string Floor_Level { get; set; }
        public bool IsHistory { get; set; }
        public string ExpenseReimbursements { get; set; }
        public string CL_DataSource { get; set; }
        public DateTime? LeaseStartDate { get; set; }
        public int? TenantCAM { get; set; }
        public int? VacantUnits { get; set; }
        public int? MFLeaseSumID { get; set; }
        public double? MF_MarketRentMo { get; set; }
        public double? MF_MarketRentSF { get; set; }
        public double? DailyRatePerUnit { get; set; }
        public int? Beds { get; set; }
        public double? SizeM2 { get; set; }
        public double? RentPerM2 { get; set; }
        public string Floor { get; set; }
    }
}
