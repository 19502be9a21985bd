/*
 * Holds one SaleInfo row for Dapper.Contrib, with Id as the key. Beyond the sale itself, its price
 * and per-unit ratios, multipliers and TOS figures, the row stores Improv_, Site_ and IncExp_
 * values and an IsExcel flag.
 */
using Dapper.Contrib.Extensions;
using System;

namespace CommonUtilities.DapperModels
{
    [Table("SaleInfo")]
    public class SaleInfoModel : ISaleInfoModel
    {
        /// <summary>
        /// Key tells Dapper.Contrib that the database generates Id. Insert therefore omits it and
        /// returns the new identity, while Update and Delete find the row by it.
        /// </summary>
        [Key]
        public int Id { get; set; }
        public int ParcelID { get; set; }
        public string Grantor { get; set; }
        public string Grantee { get; set; }
        public DateTime? SaleDate { get; set; }
        public string TransactionType { get; set; }
        public string ConditionsOfSale { get; set; }
        public string CurrentUse { get; set; }
        public string ProposedUse { get; set; }
        /// <summary>
        /// ImprovedTF, unlike the flags further down, is bool?, so it can be true, false or unset.
        /// </summary>
        public bool? ImprovedTF { get; set; }
        /// <summary>
        /// Price is a whole-number int?, but PriceActual and PriceAdjustment are double?, so a cast
        /// from double into Price drops the fraction.
        /// </summary>
        public int? Price { get; set; }
        public double? PricePerAcre { get; set; }
        public double? PricePerLandSF { get; set; }
        public double? PricePerSF { get; set; }
        public double? PricePerUnit { get; set; }
        public double? PricePerLandUnit { get; set; }
        public double? EGIM { get; set; }
        public double? PGIM { get; set; }
        public double? NIM { get; set; }
        public double? CapRate { get; set; }
        public string Financing { get; set; }
        public string PropertyRights { get; set; }
        public string DaysOnMarket { get; set; }
        public string LegalDescription { get; set; }
        public DateTime? AppraisalDate { get; set; }
        public int? AppraisedValue { get; set; }
        public string SaleSupportingFiles { get; set; }
        public string SaleNotes { get; set; }
        public string SaleComments { get; set; }
        public int? Editor { get; set; }
        public DateTime? LastModified { get; set; }
        public string BookPageOrRefDoc { get; set; }
        /// <summary>
        /// IsHistory, ActiveStatus, Confidential, IsDeleted and IsExcel are non-nullable, so each
        /// starts as false on a new instance and Insert writes false rather than NULL.
        /// </summary>
        public bool IsHistory { get; set; }
        public double? PricePerRA { get; set; }
        public double? PricePerUsableLandSF { get; set; }
        public double? TOSCapRate { get; set; }
        public double? TOSVacancyRate { get; set; }
        public double? TOSOccupancyRate { get; set; }
        public int? TOSNumberOfTenants { get; set; }
        public double? TOSWeightedAverageLeaseTerm { get; set; }
        public double? TOSPricePerRSF { get; set; }
        public double? TOSPricePerUseableAcreLand { get; set; }
        public double? TOSPricePerUseableSFLand { get; set; }
        public string DataSource { get; set; }
        public double? PricePerRoom { get; set; }
        public double? PricePerBed { get; set; }
        public double? PriceActual { get; set; }
        public double? PriceAdjustment { get; set; }
        public double? PricePerUsableAcre { get; set; }
        public int? SaleIndex { get; set; }
        public bool ActiveStatus { get; set; }
        public bool Confidential { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime? SI_VerificationDate { get; set; }
        public string SI_VerificationSource { get; set; }
        public DateTime? RecordingDate { get; set; }
        public double? TOSEGIM { get; set; }
        public string AdjustmentComments { get; set; }
        public string InternalComments { get; set; }
        /// <summary>
        /// Insert and Update write every property except Id. These Improv_, Site_ and IncExp_
        /// values and IsExcel therefore each need a matching SaleInfo column, or the statement
        /// fails.
        /// </summary>
        public double? Improv_GBA { get; set; }
        public double? Improv_RentableArea { get; set; }
        public int? Improv_NoOfUnits { get; set; }
        public int? Improv_NoOfRooms { get; set; }
        public int? Improv_NoOfBeds { get; set; }
        public double? Site_LandSF { get; set; }
        public double? Site_Acres { get; set; }
        public int? Site_LandUnits { get; set; }
        public double? Site_UsableLandSF { get; set; }
        public double? Site_UsableAcres { get; set; }
        public double? IncExp_PGI { get; set; }
        public double? IncExp_NOI { get; set; }
        public double? IncExp_EGI { get; set; }
        public bool IsExcel { get; set; }
    }
}
