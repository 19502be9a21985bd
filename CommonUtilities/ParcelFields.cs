/*
 * Lists parcel fields in order: identity and property-type names, then address and location, file
 * references, audit and status fields, and finally country.
 */
namespace CommonUtilities
{
    public enum ParcelFields
    {
        ID,
        Name,
        PropertyType,
        Market,
        PropertyMajorType,
        PropertySubType,
        /// <summary>
        /// The Id members at 6 to 8 pair with PropertyMajorType, PropertyType and PropertySubType,
        /// which sit at 4, 2 and 5.
        /// </summary>
        PropertyMajorTypeId,
        PropertyTypeId,
        PropertySubTypeId,
        Address,
        City,
        County,
        State,
        Zip,
        Lat,
        Lng,
        FAR,
        OtherDBRefs,
        SupportingFiles,
        AppraisalFile,
        ParcelVerificationData,
        ParcelComments,
        TimeStamp,
        Editor,
        LastModified,
        IsDeleted,
        Archive,
        GPoint,
        CBSA_Id,
        CBSA_Name,
        Submarket,
        AppraisalUsage,
        ReadyForUse,
        IsGroundLease,
        CreatedBy,
        GUID,
        CountryCode,
        Country
    }
}
