/*
 * Lists assessment and tax fields; each member's integer value is its position in the list, so ID
 * is 0 and TaxesLandUnit is 19.
 */
namespace CommonUtilities
{
    public enum AssessInfo
    {
        ID,
        ParcelID,
        TaxID,
        AssessmentYear,
        LandAssessment,
        ImprovementAssessment,
        OtherAssessment,
        TotalAssessment,
        TaxRate,
        Taxes,
        EqualizationRatio,
        ImpliedValue,
        AssessmentComments,
        Editor,
        LastModified,
        TaxesSFGBA,
        TaxesUnit,
        TaxesLandSF,
        TaxesAcre,
        TaxesLandUnit
    }
}
