/*
 * Describes one row of the improv table for Dapper.Contrib. Every public read-write property
 * becomes a column of the same name in generated insert and update statements, and query results
 * map back to properties by that name. Most columns are nullable, so a database NULL reads back as
 * null rather than as zero or an empty value.
 */
using Dapper.Contrib.Extensions;
using System;

namespace CommonUtilities.DapperModels
{
    /// <summary>
    /// Maps to the improv table; ID carries KeyAttribute, so Dapper.Contrib treats it as the
    /// database-generated key and leaves it out of inserts.
    /// </summary>
    [Table("improv")]
    public class ImprovModel : IImprovModel
    {
        /// <summary>
        /// Dapper.Contrib's Get, Update and Delete build their WHERE clause from this property
        /// alone, so it must hold the row's existing ID before an update or delete.
        /// </summary>
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// Unlike most columns this is a plain int, so an insert always writes a value, which is 0
        /// when it was never set.
        /// </summary>
        public int ParcelID { get; set; }
        /// <summary>
        /// The area columns come in per-use pairs (GBA and RA, with GLA for retail) plus the totals
        /// GBA and RentableArea. No property here sums or checks the per-use values, so each is
        /// stored exactly as assigned.
        /// </summary>
        public double? MultifamilyGBA { get; set; }
        public double? MultifamilyRA { get; set; }
        public double? OfficeGBA { get; set; }
        public double? OfficeRA { get; set; }
        public double? RetailGBA { get; set; }
        public double? RetailGLA { get; set; }
        public double? IndustrialGBA { get; set; }
        public double? IndustrialRA { get; set; }
        public double? OtherGBA { get; set; }
        public double? OtherRA { get; set; }
        public double? GBA { get; set; }
        public double? RentableArea { get; set; }
        public double? ResidentialGLA { get; set; }
        public string SourceForSfArea { get; set; }
        public double? PercentOffice { get; set; }
        public double? LandToBuildingRatio { get; set; }
        public int? NoOfBuildings { get; set; }
        public int? NoOfStories { get; set; }
        public int? NoOfUnits { get; set; }
        public int? NoOfMultifamilyUnits { get; set; }
        public int? NoOfOfficeUnits { get; set; }
        public int? NoOfRetailUnits { get; set; }
        public int? NoOfIndustrialUnits { get; set; }
        public int? NoOfOtherUnits { get; set; }
        public int? NoOfMultifamilyRooms { get; set; }
        public int? NoOfRooms { get; set; }
        public int? NoOfBeds { get; set; }
        public int? NoOfSeats { get; set; }
        public int? NoOfMultifamilyBedrooms { get; set; }
        public int? NoOfBedrooms { get; set; }
        public double? NoOfBathrooms { get; set; }
        public string Construction { get; set; }
        public string BuildingClass { get; set; }
        public string Quality { get; set; }
        public string Condition { get; set; }
        public string DesignAppeal { get; set; }
        public string MultifamilyAmenities { get; set; }
        /// <summary>
        /// Column names are taken from property names verbatim, so this spelling must stay as it is
        /// unless the table column is renamed too. The same holds for ImprovmentComments.
        /// </summary>
        public string DeferredMaintance { get; set; }
        /// <summary>
        /// The year is stored twice, as text here and as YearBuiltNumeric, and nothing in this
        /// class keeps the two in step.
        /// </summary>
        public string YearBuilt { get; set; }
        public string TenantImprovements { get; set; }
        public string Renovations { get; set; }
        public int? EffectiveAge { get; set; }
        public int? TotalEconomicLife { get; set; }
        public double? RemainingEconomicLife { get; set; }
        public string CeilingHeight { get; set; }
        public string ColumnSpacing { get; set; }
        public int? TypicalBayDepth { get; set; }
        public string RoofType { get; set; }
        public string RoofCover { get; set; }
        public string Heating { get; set; }
        public string Cooling { get; set; }
        public int? NoOfTruckDoors { get; set; }
        public int? NoOfTruckDoorsWithLevelers { get; set; }
        public int? NoOfElevators { get; set; }
        public int? NoOfEscalators { get; set; }
        public string Sprinklers { get; set; }
        public int? BasementSize { get; set; }
        public string BasementUseAndFinish { get; set; }
        public string FireplaceOrWoodstove { get; set; }
        public string PorchOrDeck { get; set; }
        public string Docks { get; set; }
        public string Landscaping { get; set; }
        public string AncillaryBuildings { get; set; }
        public string Garage { get; set; }
        public string ResidentialDesign { get; set; }
        public string ResidentialAmenities { get; set; }
        public int? Parking { get; set; }
        public string ParkingAdequacy { get; set; }
        public string FfandE { get; set; }
        public string ImprovmentComments { get; set; }
        public int? Editor { get; set; }
        public DateTime? LastModified { get; set; }
        public string Features { get; set; }
        public string Amenities { get; set; }
        public int? YearBuiltNumeric { get; set; }
        public double? PercentRetail { get; set; }
        public double? ParkingRatioGBA { get; set; }
        public double? ParkingRatioRA { get; set; }
        public double? ParkingRatioUnit { get; set; }
        public double? ADR { get; set; }
        public double? RevPAR { get; set; }
        public double? LHOccupancy { get; set; }
        public double? NoOfMFBathrooms { get; set; }
        public double? UsableArea { get; set; }
        public double? LoadFactor { get; set; }
        public double? PerimeterSF { get; set; }
        /// <summary>
        /// ConstructionClassId and ConstructionClass are separate columns, as are ProductSegmentId
        /// and ProductSegment below, and both members of each pair are written on insert and
        /// update.
        /// </summary>
        public int? ConstructionClassId { get; set; }
        public string ConstructionClass { get; set; }
        public int? NoOfSpaces { get; set; }
        public double? PercentOfficeRA { get; set; }
        public string ProductSegment { get; set; }
        /// <summary>
        /// This is non-nullable like ParcelID, so an unset segment is written as 0.
        /// </summary>
        public int ProductSegmentId { get; set; }
        /// <summary>
        /// The Meters columns are stored alongside the GBA and RA values above and are never
        /// derived from them here.
        /// </summary>
        public double? GBAMultiFamilyMeters { get; set; }
        public double? GBAOfficeMeters { get; set; }
        public double? GBARetailMeters { get; set; }
        public double? GBAIndustrialMeters { get; set; }
        public double? GBAOtherMeters { get; set; }
        public double? GBATotalMeters { get; set; }
        public double? RAMultiFamilyMeters { get; set; }
        public double? RAOfficeMeters { get; set; }
        public double? RARetailMeters { get; set; }
        public double? RAIndustrialMeters { get; set; }
        public double? RAOtherMeters { get; set; }
        public double? RATotalMeters { get; set; }
    }
}
