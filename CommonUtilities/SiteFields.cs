/*
 * Lists 35 site fields, from ID at 0 to CreatedBy at 34, following the SiteModel property order
 * but with no member for LastModified.
 */
namespace CommonUtilities
{
    public enum SiteFields
    {
        ID,
        ParcelId,
        Access,
        Acres,
        BuildableSF,
        Depth,
        EasementAcres,
        EasementLandSF,
        EffectiveWaterFrontage,
        EncumberanceOrEasement,
        EnvironmentalIssues,
        ExcessAcres,
        ExcessLandSF,
        FloodZone,
        LandSF,
        LandUnitApprovedOrZoned,
        LandUnitType,
        LandUnits,
        RoadFrontage,
        Shape,
        SiteComments,
        Topography,
        UsableAcres,
        UsableLandSF,
        Utilities,
        View,
        WaterFrontage,
        ZonedDensity,
        Zoning,
        ZoningType,
        Archived,
        IsDeleted,
        LastEditor,
        /// <summary>
        /// CreatedDate follows LastEditor directly and takes the value 33.
        /// </summary>
        CreatedDate,
        CreatedBy
    }
}
