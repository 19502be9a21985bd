/*
 * Names six operations that fetch, save, update and delete maps and their fields.
 */
namespace CommonUtilities
{
    public enum DataMap
    {
        FetchAllMapNames,
        FetchAllMapWithFields,
        FectchAllFieldsByMapName,
        SaveDataMapFields,
        UpdateDataMapFields,
        DeleteMapByMapName
    }
}
