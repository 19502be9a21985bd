/*
 * Declares read-write properties for one lease summary record, with no logic of its own. The
 * members cover rent ranges, fees, vacancy counts and a repeated group of SH figures for each
 * category. Nullable members keep an unknown value separate from zero. ID, ParcelID, ActiveStatus
 * and isDeleted are non-nullable and always hold a value.
 */
using System;
namespace CommonUtilities.DapperModels
{
    public interface IMFLeaseSumModel
    {
        int ID { get; set; }
        int ParcelID { get; set; }
        string MFRentConcessions { get; set; }
        string UtilitiesPaidByOwner { get; set; }
        DateTime? MFLeaseSurveyDate { get; set; }
        /// <summary>
        /// Each Min/Max pair holds two independent nullable values, and nothing here requires Min
        /// to be at most Max or both to be set together.
        /// </summary>
        double? MFRentPerSFMin { get; set; }
        double? MFRentPerSFMax { get; set; }
        double? MFRentPerSfPerMoMin { get; set; }
        double? MFRentPerSfPerMoMax { get; set; }
        string MFRentType { get; set; }
        int? MFBRMin { get; set; }
        int? MFBRMax { get; set; }
        int? MFSizeSFMin { get; set; }
        int? MFSizeSFMax { get; set; }
        string ProjectStyle { get; set; }
        string ProjectAmenities { get; set; }
        string MFAmenities { get; set; }
        string MFSourceNotes { get; set; }
        string MFLeaseNotes { get; set; }
        string MFLeaseComments { get; set; }
        int? Editor { get; set; }
        DateTime? LastModified { get; set; }
        double? VacancyRate { get; set; }
        double? AvgMFUnitSize { get; set; }
        int? MFSurveyedUnitCountTotal { get; set; }
        double? MFGarageFeeMonthly { get; set; }
        double? MFCarportFeeMonthly { get; set; }
        int? MFVacantUnitsCount { get; set; }
        string SHCareTypeComments { get; set; }
        /// <summary>
        /// The five payor percentages are separate values and are not checked to add up to any
        /// total.
        /// </summary>
        double? SHPayorMedicaidPercentage { get; set; }
        double? SHPayorMedicarePercentage { get; set; }
        double? SHPayorPrivatePayPercentage { get; set; }
        double? SHPayorVAPercentage { get; set; }
        double? SHPayorOtherPercentage { get; set; }
        /// <summary>
        /// The same five members (UnitCount, OccupancyPercentage, EntryFee, CommunityFee,
        /// SecondPersonFeeMonthly) repeat for the AL, IL, SN, MC and Other groups, so adding a
        /// group means adding all five.
        /// </summary>
        int? SHALUnitCount { get; set; }
        double? SHALOccupancyPercentage { get; set; }
        double? SHALEntryFee { get; set; }
        double? SHALCommunityFee { get; set; }
        double? SHALSecondPersonFeeMonthly { get; set; }
        int? SHILUnitCount { get; set; }
        double? SHILOccupancyPercentage { get; set; }
        double? SHILEntryFee { get; set; }
        double? SHILCommunityFee { get; set; }
        double? SHILSecondPersonFeeMonthly { get; set; }
        int? SHSNUnitCount { get; set; }
        double? SHSNOccupancyPercentage { get; set; }
        double? SHSNEntryFee { get; set; }
        double? SHSNCommunityFee { get; set; }
        double? SHSNSecondPersonFeeMonthly { get; set; }
        int? SHMCUnitCount { get; set; }
        double? SHMCOccupancyPercentage { get; set; }
        double? SHMCEntryFee { get; set; }
        double? SHMCCommunityFee { get; set; }
        double? SHMCSecondPersonFeeMonthly { get; set; }
        int? SHOtherUnitCount { get; set; }
        double? SHOtherOccupancyPercentage { get; set; }
        double? SHOtherEntryFee { get; set; }
        double? SHOtherCommunityFee { get; set; }
        double? SHOtherSecondPersonFeeMonthly { get; set; }
        double? StorageFee { get; set; }
        string InstanceName { get; set; }
        int? RentRollYear { get; set; }
        bool ActiveStatus { get; set; }
        /// <summary>
        /// isDeleted starts lowercase here, unlike IsDeleted on ISaleInfoModel and ISiteModel; C#
        /// names are case-sensitive, so code written against one name will not compile against the
        /// other.
        /// </summary>
        bool isDeleted { get; set; }
        /// <summary>
        /// The two rent totals are int? while the weighted averages are double?, so the totals hold
        /// whole amounts only, and the annual total is not derived from the monthly one.
        /// </summary>
        int? MFTotalAnnualRent { get; set; }
        int? MFTotalRentPerMonth { get; set; }
        double? MFWeightedAvgRentPerSFPerMo { get; set; }
        double? MFWeightedAvgRentPerUnit { get; set; }
        double? MFWeightedAvgRentPerSFPerYear { get; set; }
    }
}
