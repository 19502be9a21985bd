/*
 * Holds one mfleasesum row for Dapper.Contrib, which takes the table name from the Table attribute
 * and treats each public property as a column of the same name. The row carries rent ranges,
 * survey and unit details, SH-prefixed payor, occupancy and fee fields repeated per group, and
 * rent totals with weighted averages.
 */
using Dapper.Contrib.Extensions;
using System;

namespace CommonUtilities.DapperModels
{
    [Table("mfleasesum")]
    public class MFLeaseSumModel : IMFLeaseSumModel
    {
        /// <summary>
        /// ID has no Key attribute, but Dapper.Contrib falls back to a property named id in any
        /// letter case. That makes ID the key: Insert leaves it out, and Update and Delete match
        /// rows on it.
        /// </summary>
        public int ID { get; set; }
        public int ParcelID { get; set; }
        public string MFRentConcessions { get; set; }
        public string UtilitiesPaidByOwner { get; set; }
        public DateTime? MFLeaseSurveyDate { get; set; }
        public double? MFRentPerSFMin { get; set; }
        public double? MFRentPerSFMax { get; set; }
        /// <summary>
        /// The per-month bounds sit beside the per-SF bounds above, and nothing here keeps one
        /// set in step with the other when either is written.
        /// </summary>
        public double? MFRentPerSfPerMoMin { get; set; }
        public double? MFRentPerSfPerMoMax { get; set; }
        public string MFRentType { get; set; }
        /// <summary>
        /// MFBRMin and MFBRMax, like the size bounds, hold whole numbers, so a double assigned to
        /// them needs a cast that drops the fraction; 2.5 becomes 2.
        /// </summary>
        public int? MFBRMin { get; set; }
        public int? MFBRMax { get; set; }
        public int? MFSizeSFMin { get; set; }
        public int? MFSizeSFMax { get; set; }
        public string ProjectStyle { get; set; }
        public string ProjectAmenities { get; set; }
        public string MFAmenities { get; set; }
        public string MFSourceNotes { get; set; }
        public string MFLeaseNotes { get; set; }
        public string MFLeaseComments { get; set; }
        public int? Editor { get; set; }
        public DateTime? LastModified { get; set; }
        public double? VacancyRate { get; set; }
        public double? AvgMFUnitSize { get; set; }
        public int? MFSurveyedUnitCountTotal { get; set; }
        public double? MFGarageFeeMonthly { get; set; }
        public double? MFCarportFeeMonthly { get; set; }
        public int? MFVacantUnitsCount { get; set; }
        public string SHCareTypeComments { get; set; }
        /// <summary>
        /// Each payor percentage is a separate nullable double with no range check here. The scale,
        /// 0.25 or 25 for a quarter, rests with whatever fills them.
        /// </summary>
        public double? SHPayorMedicaidPercentage { get; set; }
        public double? SHPayorMedicarePercentage { get; set; }
        public double? SHPayorPrivatePayPercentage { get; set; }
        public double? SHPayorVAPercentage { get; set; }
        public double? SHPayorOtherPercentage { get; set; }
        /// <summary>
        /// The AL, IL, SN, MC and Other groups each repeat five fields in the same order: unit
        /// count, occupancy percentage, entry fee, community fee and monthly second-person fee.
        /// </summary>
        public int? SHALUnitCount { get; set; }
        public double? SHALOccupancyPercentage { get; set; }
        public double? SHALEntryFee { get; set; }
        public double? SHALCommunityFee { get; set; }
        public double? SHALSecondPersonFeeMonthly { get; set; }
        public int? SHILUnitCount { get; set; }
        public double? SHILOccupancyPercentage { get; set; }
        public double? SHILEntryFee { get; set; }
        public double? SHILCommunityFee { get; set; }
        public double? SHILSecondPersonFeeMonthly { get; set; }
        public int? SHSNUnitCount { get; set; }
        public double? SHSNOccupancyPercentage { get; set; }
        public double? SHSNEntryFee { get; set; }
        public double? SHSNCommunityFee { get; set; }
        public double? SHSNSecondPersonFeeMonthly { get; set; }
        public int? SHMCUnitCount { get; set; }
        public double? SHMCOccupancyPercentage { get; set; }
        public double? SHMCEntryFee { get; set; }
        public double? SHMCCommunityFee { get; set; }
        public double? SHMCSecondPersonFeeMonthly { get; set; }
        public int? SHOtherUnitCount { get; set; }
        public double? SHOtherOccupancyPercentage { get; set; }
        public double? SHOtherEntryFee { get; set; }
        public double? SHOtherCommunityFee { get; set; }
        public double? SHOtherSecondPersonFeeMonthly { get; set; }
        public double? StorageFee { get; set; }
        public string InstanceName { get; set; }
        public int? RentRollYear { get; set; }
        /// <summary>
        /// ActiveStatus and isDeleted are plain bools, so an instance written without setting them
        /// stores false for both.
        /// </summary>
        public bool ActiveStatus { get; set; }
        public bool isDeleted { get; set; }
        /// <summary>
        /// The two rent totals are int?, while the weighted averages below are double?, so the
        /// totals carry no fraction; a cast of 1234.56 stores 1234.
        /// </summary>
        public int? MFTotalAnnualRent { get; set; }
        public int? MFTotalRentPerMonth { get; set; }
        public double? MFWeightedAvgRentPerSFPerMo { get; set; }
        public double? MFWeightedAvgRentPerUnit { get; set; }
        public double? MFWeightedAvgRentPerSFPerYear { get; set; }
    }
}
