/*
 * Lists development cost fields after ParcelID in three parallel groups: totals, PerSF and
 * PerUnit. Each group runs in the same order from land costs to TotalCosts, and a free-text
 * CostSourceAndComments comes last.
 */
namespace CommonUtilities
{
    public enum DevelopmentCosts
    {
        ParcelID,
        LandCosts,
        SiteImprovCosts,
        OffSiteImprovCosts,
        BuildingImprovs,
        FfeCosts,
        SoftCosts,
        OtherCosts,
        ContingencyCosts,
        UnallocatedCosts,
        DevelopersFee,
        TotalCosts,
        /// <summary>
        /// Each PerSF member sits eleven places after its total, so LandCosts is 1 and
        /// LandCostsPerSF is 12. LandCostPerUnit follows at 23.
        /// </summary>
        LandCostsPerSF,
        SiteImprovCostsPerSF,
        OffSiteImprovCostsPerSF,
        BuildingImprovsPerSF,
        FfeCostsPerSF,
        SoftCostsPerSF,
        OtherCostsPerSF,
        ContingencyCostsPerSF,
        UnallocatedCostsPerSF,
        DevelopersFeePerSF,
        TotalCostsPerSF,
        LandCostPerUnit,
        SiteImprovCostsPerUnit,
        OffSiteImprovCostsPerUnit,
        BuildingImprovsPerUnit,
        FfeCostsPerUnit,
        SoftCostsPerUnit,
        OtherCostsPerUnit,
        ContingencyCostsPerUnit,
        UnallocatedCostsPerUnit,
        DevelopersFeePerUnit,
        TotalCostsPerUnit,
        CostSourceAndComments
    }
}
