/*
 * Holds one Site row for Dapper.Contrib, keyed on Id. It records land size in acres and square
 * feet, frontage, zoning and condition notes, and create and edit audit fields.
 */
using Dapper.Contrib.Extensions;
using System;

namespace CommonUtilities.DapperModels
{
    [Table("Site")]
    public class SiteModel : ISiteModel
    {
        /// <summary>
        /// Key makes Id database-generated, so Insert leaves it out and returns the new value.
        /// </summary>
        [Key]
        public int Id { get; set; }
        public int ParcelId { get; set; }
        public string Access { get; set; }
        /// <summary>
        /// Acres and LandSF are stored separately, as are the usable, excess and easement pairs;
        /// nothing here derives one value from the other.
        /// </summary>
        public double? Acres { get; set; }
        public int? BuildableSF { get; set; }
        public string Depth { get; set; }
        public double? EasementAcres { get; set; }
        public double? EasementLandSF { get; set; }
        public int? EffectiveWaterFrontage { get; set; }
        public string EncumbranceOrEasement { get; set; }
        public string EnvironmentalIssues { get; set; }
        public double? ExcessAcres { get; set; }
        public double? ExcessLandSF { get; set; }
        public string FloodZone { get; set; }
        public double? LandSF { get; set; }
        public string LandUnitApprovedOrZoned { get; set; }
        public string LandUnitType { get; set; }
        public int? LandUnits { get; set; }
        public string RoadFrontage { get; set; }
        public string Shape { get; set; }
        public string SiteComments { get; set; }
        public string Topography { get; set; }
        public double? UsableAcres { get; set; }
        public double? UsableLandSF { get; set; }
        public string Utilities { get; set; }
        public string View { get; set; }
        public int? WaterFrontage { get; set; }
        public string ZonedDensity { get; set; }
        public string Zoning { get; set; }
        public string ZoningType { get; set; }
        /// <summary>
        /// Archived and IsDeleted are plain bools, so a new instance writes false for both.
        /// </summary>
        public bool Archived { get; set; }
        public bool IsDeleted { get; set; }
        public int? LastEditor { get; set; }
        public DateTime? LastModified { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int? CreatedBy { get; set; }
    }
}
