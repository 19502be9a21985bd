/*
 * Declares, as read-write properties with no logic of their own, the members every implementing
 * record must expose, so each value is stored exactly as assigned rather than computed here. Most
 * numeric members are nullable, which keeps a missing figure distinct from zero. ID, ParcelID and
 * ProductSegmentId are plain ints and always hold a value. Several quantities appear in more than
 * one form, such as per-use areas beside totals, square-foot areas beside metre areas, and text
 * beside numeric codes, and the interface ties none of them together.
 */
namespace CommonUtilities.DapperModels
{
    /// <summary>
    /// Adding or renaming a member here forces every implementing class to change too, since no
    /// member has a default body.
    /// </summary>
    public interface IImprovModel
    {
        int ID { get; set; }
        int ParcelID { get; set; }
        double? MultifamilyGBA { get; set; }
        double? MultifamilyRA { get; set; }
        double? OfficeGBA { get; set; }
        double? OfficeRA { get; set; }
        double? RetailGBA { get; set; }
        double? RetailGLA { get; set; }
        double? IndustrialGBA { get; set; }
        double? IndustrialRA { get; set; }
        double? OtherGBA { get; set; }
        double? OtherRA { get; set; }
        /// <summary>
        /// GBA and RentableArea are set apart from the per-use GBA and RA members above, so nothing
        /// makes the total match their sum; with OfficeGBA 1000 and RetailGBA 500, GBA stays at
        /// whatever was last assigned.
        /// </summary>
        double? GBA { get; set; }
        double? RentableArea { get; set; }
        double? ResidentialGLA { get; set; }
        string SourceForSfArea { get; set; }
        double? PercentOffice { get; set; }
        double? LandToBuildingRatio { get; set; }
        int? NoOfBuildings { get; set; }
        int? NoOfStories { get; set; }
        int? NoOfUnits { get; set; }
        int? NoOfMultifamilyUnits { get; set; }
        int? NoOfOfficeUnits { get; set; }
        int? NoOfRetailUnits { get; set; }
        int? NoOfIndustrialUnits { get; set; }
        int? NoOfOtherUnits { get; set; }
        int? NoOfMultifamilyRooms { get; set; }
        int? NoOfRooms { get; set; }
        int? NoOfBeds { get; set; }
        int? NoOfSeats { get; set; }
        int? NoOfMultifamilyBedrooms { get; set; }
        int? NoOfBedrooms { get; set; }
        double? NoOfBathrooms { get; set; }
        string Construction { get; set; }
        string BuildingClass { get; set; }
        string Quality { get; set; }
        string Condition { get; set; }
        string DesignAppeal { get; set; }
        string MultifamilyAmenities { get; set; }
        /// <summary>
        /// DeferredMaintance and ImprovmentComments are spelled as shown, and any code that matches
        /// properties by name must use that exact spelling.
        /// </summary>
        string DeferredMaintance { get; set; }
        /// <summary>
        /// YearBuilt is text while YearBuiltNumeric is an int?, and ConstructionClass and
        /// ConstructionClassId form a similar pair; neither pair is linked, so setting one member
        /// leaves the other unchanged.
        /// </summary>
        string YearBuilt { get; set; }
        string TenantImprovements { get; set; }
        string Renovations { get; set; }
        int? EffectiveAge { get; set; }
        int? TotalEconomicLife { get; set; }
        double? RemainingEconomicLife { get; set; }
        string CeilingHeight { get; set; }
        string ColumnSpacing { get; set; }
        int? TypicalBayDepth { get; set; }
        string RoofType { get; set; }
        string RoofCover { get; set; }
        string Heating { get; set; }
        string Cooling { get; set; }
        int? NoOfTruckDoors { get; set; }
        int? NoOfTruckDoorsWithLevelers { get; set; }
        int? NoOfElevators { get; set; }
        int? NoOfEscalators { get; set; }
        string Sprinklers { get; set; }
        int? BasementSize { get; set; }
        string BasementUseAndFinish { get; set; }
        string FireplaceOrWoodstove { get; set; }
        string PorchOrDeck { get; set; }
        string Docks { get; set; }
        string Landscaping { get; set; }
        string AncillaryBuildings { get; set; }
        string Garage { get; set; }
        string ResidentialDesign { get; set; }
        string ResidentialAmenities { get; set; }
        int? Parking { get; set; }
        string ParkingAdequacy { get; set; }
        string FfandE { get; set; }
        string ImprovmentComments { get; set; }
        int? Editor { get; set; }
        System.DateTime? LastModified { get; set; }
        string Features { get; set; }
        string Amenities { get; set; }
        int? YearBuiltNumeric { get; set; }
        double? PercentRetail { get; set; }
        double? ParkingRatioGBA { get; set; }
        double? ParkingRatioRA { get; set; }
        double? ParkingRatioUnit { get; set; }
        double? ADR { get; set; }
        double? RevPAR { get; set; }
        double? LHOccupancy { get; set; }
        double? NoOfMFBathrooms { get; set; }
        double? UsableArea { get; set; }
        double? LoadFactor { get; set; }
        double? PerimeterSF { get; set; }
        int? ConstructionClassId { get; set; }
        string ConstructionClass { get; set; }
        int? NoOfSpaces { get; set; }
        double? PercentOfficeRA { get; set; }
        string ProductSegment { get; set; }
        /// <summary>
        /// ProductSegmentId is a non-nullable int, unlike ConstructionClassId, so "no segment"
        /// cannot be null; an auto-property left unset reads 0.
        /// </summary>
        int ProductSegmentId { get; set; }
        /// <summary>
        /// These Meters members stand beside the square-foot GBA and RA members, and nothing here
        /// converts between them, so each one must be assigned on its own.
        /// </summary>
        double? GBAMultiFamilyMeters { get; set; }
        double? GBAOfficeMeters { get; set; }
        double? GBARetailMeters { get; set; }
        double? GBAIndustrialMeters { get; set; }
        double? GBAOtherMeters { get; set; }
        double? GBATotalMeters { get; set; }
        double? RAMultiFamilyMeters { get; set; }
        double? RAOfficeMeters { get; set; }
        double? RARetailMeters { get; set; }
        double? RAIndustrialMeters { get; set; }
        double? RAOtherMeters { get; set; }
        double? RATotalMeters { get; set; }
    }
}
