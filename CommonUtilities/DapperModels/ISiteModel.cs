/*
 * Declares read-write properties for one site record, with no logic of their own. The members
 * cover land size, frontage, zoning, flood and easement details, plus CreatedBy, CreatedDate,
 * LastEditor and LastModified. Id, ParcelId, Archived and IsDeleted are non-nullable. Acre and
 * square-foot figures are stored separately and are never converted into each other here.
 */
using System;
namespace CommonUtilities.DapperModels
{
    public interface ISiteModel
    {
        int Id { get; set; }
        /// <summary>
        /// ParcelId and LastEditor differ in spelling from ParcelID and Editor on the other
        /// interfaces, so shared code cannot use a single name for all of them.
        /// </summary>
        int ParcelId { get; set; }
        string Access { get; set; }
        double? Acres { get; set; }
        int? BuildableSF { get; set; }
        string Depth { get; set; }
        double? EasementAcres { get; set; }
        double? EasementLandSF { get; set; }
        int? EffectiveWaterFrontage { get; set; }
        string EncumbranceOrEasement { get; set; }
        string EnvironmentalIssues { get; set; }
        double? ExcessAcres { get; set; }
        double? ExcessLandSF { get; set; }
        string FloodZone { get; set; }
        double? LandSF { get; set; }
        string LandUnitApprovedOrZoned { get; set; }
        string LandUnitType { get; set; }
        int? LandUnits { get; set; }
        string RoadFrontage { get; set; }
        string Shape { get; set; }
        string SiteComments { get; set; }
        string Topography { get; set; }
        double? UsableAcres { get; set; }
        double? UsableLandSF { get; set; }
        string Utilities { get; set; }
        string View { get; set; }
        int? WaterFrontage { get; set; }
        string ZonedDensity { get; set; }
        string Zoning { get; set; }
        string ZoningType { get; set; }
        bool Archived { get; set; }
        bool IsDeleted { get; set; }
        int? LastEditor { get; set; }
        DateTime? LastModified { get; set; }
        DateTime? CreatedDate { get; set; }
        int? CreatedBy { get; set; }
    }
}
