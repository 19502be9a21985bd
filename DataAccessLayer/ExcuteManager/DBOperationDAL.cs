/*
 * Reads and writes the import's data through DataBaseHandler. Each public method makes a new
 * result object, opens a handler, checks the static connection flag and runs one named query or
 * procedure, reporting in the shared dbResult field. The upload starts at SaveUpdateCompsData,
 * which splits records into inserts and overwrites. It writes each parcel row through the parcel
 * procedure and then its child tables through UpdateChildData, all in one transaction committed
 * only if every record succeeds. Child rows go through stored procedures, whose parameter names
 * come from n1Web_SP_Details as loaded by GetDynamicSPParam, or through Dapper.Contrib inserts on
 * DataBaseAdmin's connection and transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Dapper.Contrib;
using Dapper.Contrib.Extensions;

using CommonUtilities;
using CommonUtilities.DapperModels;

namespace DataAccessLayer.ExcuteManager
{
    /// <summary>
    /// Data access for the spreadsheet import: mapping rows, duplicate lookup, and the parcel
    /// upload with its child rows. Methods report through the shared dbResult field instead of
    /// raising errors, apart from the two fetches that rethrow and a commit that fails.
    /// </summary>
    public class DBOperationDAL
    {
        /// <summary>
        /// Shared by every method of an instance: public methods replace it with a new object at
        /// the start, and the private upload helpers either replace it or write into it, so a
        /// result read after a call belongs to that call only until the next call on the same
        /// instance.
        /// </summary>
        private CommonUtilities.DataBaseResults dbResult = new CommonUtilities.DataBaseResults();
        /// <summary>
        /// Set once during type initialization, so later changes to DataBaseAdmin.CurrentServerType
        /// do not reach it; the duplicate query builder reads the current setting directly instead.
        /// </summary>
        private static readonly DataBaseAdmin.ServerType serverType = DataBaseAdmin.CurrentServerType;
        /// <summary>
        /// Static, so it is shared across instances: SaveUpdateCompsData empties it at the start of
        /// an upload, adds one entry per parcel written with Status "Added" or "Updated", and
        /// clears it again when the upload fails.
        /// </summary>
        public static List<CommonUtilities.ExportPropList> exportPropList = new List<CommonUtilities.ExportPropList>();
        /// <summary>
        /// Static list of procedure names with their parameter names and data types.
        /// GetDynamicSPParam appends to it without clearing it, and AddValuesToDataCollections
        /// reads it to decide which parameters each upsert procedure receives; while it is empty
        /// those procedures get no mapped columns.
        /// </summary>
        public static List<CommonUtilities.N1SP_parameters> n1Web_SP_Details = new List<CommonUtilities.N1SP_parameters>();
        /// <summary>
        /// Static logger used by the catch blocks here; several add entries to Exception.Data
        /// before logging, then rethrow or turn the error into a failed result.
        /// </summary>
        public static CommonUtilities.Logger logger = new CommonUtilities.Logger();

        #region "Delete Functions"
        /// <summary>
        /// Deletes a saved mapping by name in its own transaction, with the caller's collection
        /// supplying the query's parameters. When the connection flag is false nothing runs and the
        /// new, untouched result is returned.
        /// </summary>
        public CommonUtilities.DataBaseResults DeleteExistingMapping(CommonUtilities.DataCollection dataCollection)
        {
            dbResult = new CommonUtilities.DataBaseResults();
            using (DataBaseHandler DBTransaction = new DataBaseHandler())
            {
                if (DataBaseHandler.isN1DBConnectionSuccess)
                {
                    DBTransaction.BeginTransaction();
                    // DeleteData reports into dbResult instead of returning a value, so IsSuccess
                    // is read right after it to decide whether to commit; on failure the
                    // transaction is never committed.
                    DBTransaction.DeleteData(CommonUtilities.DataMap.DeleteMapByMapName, dataCollection, dbResult, System.Data.CommandType.Text);
                    if (dbResult.IsSuccess)
                    {
                        DBTransaction.CommitTransaction();
                    }
                }
            }
            return dbResult;
        }
        #endregion

        #region "Fetch functions"
        /// <summary>
        /// Fetches the saved map names with a text query and no transaction; the caller reads
        /// whatever FetchData placed in the returned result.
        /// </summary>
        public CommonUtilities.DataBaseResults GetDataMapNames(CommonUtilities.DataCollection dataCollection)
        {
            dbResult = new CommonUtilities.DataBaseResults();
            using (DataBaseHandler DBTransaction = new DataBaseHandler())
            {
                if (DataBaseHandler.isN1DBConnectionSuccess)
                {
                    DBTransaction.FetchData(CommonUtilities.DataMap.FetchAllMapNames, dataCollection, dbResult, System.Data.CommandType.Text);
                }
            }
            return dbResult;
        }
        /// <summary>
        /// Same pattern as GetDataMapNames, running the FectchAllFieldsByMapName text query with
        /// the caller's parameters.
        /// </summary>
        public CommonUtilities.DataBaseResults GetDataMappingByName(CommonUtilities.DataCollection dataCollection)
        {
            dbResult = new CommonUtilities.DataBaseResults();
            using (DataBaseHandler DBTransaction = new DataBaseHandler())
            {
                if (DataBaseHandler.isN1DBConnectionSuccess)
                {
                    DBTransaction.FetchData(CommonUtilities.DataMap.FectchAllFieldsByMapName, dataCollection, dbResult, System.Data.CommandType.Text);
                }
            }
            return dbResult;
        }
        /// <summary>
        /// Runs the FetchDBTableFields stored procedure. An exception from the fetch is logged and
        /// rethrown, so callers must handle it, while a false connection flag still returns the
        /// empty result silently.
        /// </summary>
        public CommonUtilities.DataBaseResults GetDBTableFields(CommonUtilities.DataCollection dataCollection)
        {
            dbResult = new CommonUtilities.DataBaseResults();
            using (DataBaseHandler DBTransaction = new DataBaseHandler())
            {
                if (DataBaseHandler.isN1DBConnectionSuccess)
                {
                    try
                    {
                        DBTransaction.FetchData(DBTableFields.FetchDBTableFields, dataCollection, dbResult, System.Data.CommandType.StoredProcedure);
                    }
                    catch (Exception er)
                    {
                        logger.Error(er);
                        // A bare throw keeps the original stack trace, and the using block still
                        // disposes the handler as the exception leaves.
                        throw;
                    }
                }
            }
            return dbResult;
        }
        #endregion

        #region "Save Functions"
        /// <summary>
        /// Saves a named mapping in which each element of lstDataCollections is one mapped field
        /// row. Delete and inserts share one transaction, so when the name already exists the old
        /// rows are removed and the new ones added together, and a failure at any step leaves
        /// nothing committed.
        /// </summary>
        public CommonUtilities.DataBaseResults SaveMapping(List<CommonUtilities.DataCollection> lstDataCollections, CommonUtilities.DataFieldHeader dataMapsEntity)
        {
            dbResult = new CommonUtilities.DataBaseResults();
            using (DataBaseHandler DBTransaction = new DataBaseHandler())
            {
                if (DataBaseHandler.isN1DBConnectionSuccess)
                {
                    DBTransaction.BeginTransaction();

                    // DataMapNameExist comes from the caller; when it is false no delete runs and
                    // the rows are only inserted.
                    if (dataMapsEntity.DataMapNameExist == true)
                    {
                        // The private overload writes into the same dbResult object it is given
                        // and returns it, so this assignment keeps the same object; insertion runs
                        // only if the delete succeeded.
                        dbResult = DeleteExistingMapping(dataMapsEntity.MapName, DBTransaction, dbResult);
                        if (dbResult.IsSuccess)
                        {
                            SaveNewMappings(dataMapsEntity, DBTransaction, dbResult, lstDataCollections);
                            if (dbResult.IsSuccess)
                            {
                                DBTransaction.CommitTransaction();
                            }
                        }
                    }
                    else
                    {
                        SaveNewMappings(dataMapsEntity, DBTransaction, dbResult, lstDataCollections);
                        if (dbResult.IsSuccess)
                        {
                            DBTransaction.CommitTransaction();
                        }
                    }
                }
            }
            return dbResult;
        }
        /// <summary>
        /// Inserts one row per mapped field. Each kept row becomes a fresh parameter collection
        /// holding all its values plus map_name and table_name, and the loop stops at the first
        /// failed insert, leaving DBResult failed for the caller's commit check.
        /// </summary>
        private void SaveNewMappings(CommonUtilities.DataFieldHeader dataMapsEntity, DataBaseHandler DBTransaction, CommonUtilities.DataBaseResults DBResult, List<CommonUtilities.DataCollection> lstDataCollections)
        {
            CommonUtilities.DataCollection dataCollection = new CommonUtilities.DataCollection();
            // Reassigning the parameter filters a local list; the caller's list is not changed.
            // DataValue[0] is read without a count check, so every row must hold at least one
            // value; a row whose first value is null or "" is skipped.
            lstDataCollections = lstDataCollections.Where(s => s.DataValue[0].FieldValue != null && s.DataValue[0].FieldValue.ToString() != "").ToList();

            foreach (CommonUtilities.DataCollection fieldrow in lstDataCollections)
            {
                dataCollection = new CommonUtilities.DataCollection();

                foreach (CommonUtilities.DataValues fieldname in fieldrow.DataValue)
                {
                    // Each field name of the row becomes a parameter name of the insert query, so
                    // the names must match the query's parameters.
                    dataCollection.Add(fieldname.FieldName, fieldname.FieldValue);
                }
                // Added after the row's own values, so every inserted row carries the map and
                // table it belongs to.
                dataCollection.Add("map_name", dataMapsEntity.MapName);
                dataCollection.Add("table_name", dataMapsEntity.TableName);

                DBTransaction.InsertData(CommonUtilities.DataMap.SaveDataMapFields, dataCollection, DBResult, System.Data.CommandType.Text);
                if (!DBResult.IsSuccess)
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Transaction-bound delete used by SaveMapping: unlike the public overload it neither
        /// opens a handler nor commits, so the deletion lasts only if the caller commits the same
        /// transaction.
        /// </summary>
        private CommonUtilities.DataBaseResults DeleteExistingMapping(string MapName, DataBaseHandler DBTransaction, CommonUtilities.DataBaseResults DBResult)
        {
            CommonUtilities.DataCollection dataCollection = new CommonUtilities.DataCollection();
            dataCollection.Add("map_name", MapName);
            DBTransaction.DeleteData(CommonUtilities.DataMap.DeleteMapByMapName, dataCollection, DBResult, System.Data.CommandType.Text);
            return DBResult;
        }
        /// <summary>
        /// Looks for an existing record matching the given fields. The query text is built from
        /// FieldsToCheckDuplicates and run as plain text with dataCollection supplying the values,
        /// so its parameter names must match the ones the builder generates, which differ by server
        /// type.
        /// </summary>
        public CommonUtilities.DataBaseResults GetDuplicateRecords(List<CommonUtilities.DataFieldHeader> FieldsToCheckDuplicates, CommonUtilities.DataCollection dataCollection, string DBTable)
        {
            dbResult = new CommonUtilities.DataBaseResults();
            using (DataBaseHandler DBTransaction = new DataBaseHandler())
            {
                if (DataBaseHandler.isN1DBConnectionSuccess)
                {
                    string CheckDuplicateQuery = GenerateQueryForGetDuplicates(FieldsToCheckDuplicates, DBTable);
                    DBTransaction.FetchData(CheckDuplicateQuery, dataCollection, dbResult, System.Data.CommandType.Text);
                }
            }
            return dbResult;
        }
        /// <summary>
        /// Extends the base text from QueryAdmin with one " And ..." condition per field, so the
        /// base must end where further AND conditions can follow. For Comps_Table, fields of the
        /// tables IsStaticTable accepts are compared on their own table and other fields on
        /// DynamicView; for any other table the field name is compared directly.
        /// </summary>
        private string GenerateQueryForGetDuplicates(List<CommonUtilities.DataFieldHeader> FieldsToCheckDuplicates, string DBTable)
        {
            StringBuilder strQuery = new StringBuilder();
            strQuery.Append(QueryAdmin.GetQuery(DynamicQueries.FetchDBCompsValues));
            // The MySQL branch uses backtick quoting, IFNULL and LIMIT; the else branch uses
            // square brackets, Isnull and TOP(1).
            if (DataBaseAdmin.CurrentServerType == DataBaseAdmin.ServerType.Mysql)
            {
                foreach (CommonUtilities.DataFieldHeader field in FieldsToCheckDuplicates)
                {
                    if (DBTable == "Comps_Table")
                    {
                        if (IsStaticTable(field.TableName))
                        {
                            // Static-table fields are compared on the raw column without IFNULL,
                            // so a null column does not equal an empty value here, unlike the
                            // DynamicView branch.
                            strQuery.Append(" And  " + "`" + field.TableName + "`" + ".`" + field.FieldName + "`");
                            // The parameter name is FieldColumn with all spaces removed: "Sale
                            // Price" loses the double space, then any single space, giving
                            // "@SalePrice".
                            strQuery.Append("=@" + field.FieldColumn.Replace(" " + " ", "").Replace(" ", "").Trim());
                        }
                        else
                        {
                            // IFNULL turns a null column into '', so a record whose value is
                            // missing matches an empty value from the sheet.
                            strQuery.Append(" And IFNULL(DynamicView." + "`" + field.FieldColumn + "`" + ",'')");
                            strQuery.Append("=@" + field.FieldColumn.Replace(" " + " ", "").Replace(" ", "").Trim());
                        }
                    }
                    else
                    {
                        // Other tables are matched on the FieldName column, while the parameter
                        // still takes its name from FieldColumn.
                        strQuery.Append(" And IFNULL(" + "`" + field.FieldName + "`" + ",'')");
                        strQuery.Append("=@" + field.FieldColumn.Replace(" " + " ", "").Replace(" ", "").Trim());
                    }
                }
                if (DBTable == "Comps_Table")
                {
                    // Ordering by Parcel.ID descending with LIMIT 1 returns only the match with
                    // the highest parcel ID.
                    strQuery.Append(" ORDER BY Parcel.ID DESC LIMIT 1");
                }
                else
                {
                    // For other tables every match is returned, in ascending ID order.
                    strQuery.Append(" Order by " + " ID");
                }

            }
            else
            {
                // The base query's SELECT is rewritten to SELECT TOP(1) in any of the three
                // casings, each keeping its own, because this branch has no LIMIT clause.
                strQuery.Replace("Select ", "Select TOP(1) ");
                strQuery.Replace("select ", "select TOP(1) ");
                strQuery.Replace("SELECT ", "SELECT TOP(1) ");
                // In this branch the parameter name is FieldName as it stands, not FieldColumn
                // with spaces removed, so the caller's parameter names differ between the two
                // server types.
                foreach (CommonUtilities.DataFieldHeader field in FieldsToCheckDuplicates)
                {
                    if (DBTable == "Comps_Table")
                    {
                        if (IsStaticTable(field.TableName))
                        {
                            // Static-table fields are wrapped in Isnull here, unlike the MySQL
                            // branch, so a null column does match an empty value on this server
                            // type.
                            strQuery.Append(" And Isnull(" + field.TableName + "." + field.FieldName + ",'')");
                        }
                        else
                        {
                            // Non-static fields are read from DynamicView by FieldColumn,
                            // bracketed so column names containing spaces stay valid.
                            strQuery.Append(" And  Isnull(DynamicView." + "[" + field.FieldColumn + "]" + ",'')");
                        }
                    }
                    else
                    {
                        strQuery.Append(" And Isnull(" + "[" + field.FieldName + "]" + ",'')");
                    }
                    strQuery.Append("=@" + field.FieldName);
                }
                if (DBTable == "Comps_Table")
                {
                    // With the TOP(1) inserted above, this returns only the match with the highest
                    // parcel ID, like LIMIT 1 in the MySQL branch.
                    strQuery.Append(" ORDER BY Parcel.ID DESC ");
                }
                else
                {
                    // Given a base query whose SELECT received TOP(1), only the lowest-ID match is
                    // returned here, whereas the MySQL branch returns all matches for these
                    // tables.
                    strQuery.Append(" ORDER BY ID ");
                }
            }
            return strQuery.ToString();
        }
        /// <summary>
        /// Records marked OverwriteSelected are treated as updates, not inserts.
        /// </summary>
        private List<CommonUtilities.UploadRecordEntity> UpdateRecordList(List<CommonUtilities.UploadRecordEntity> UploadableRecords)
        {
            // OverwriteAll records join them; a record with any other option is in neither this
            // list nor the insert list, so the upload writes nothing for it.
            return UploadableRecords.Where(s => s.uploadType == DuplicateCheckUserOptions.UploadOption.OverwriteAll || s.uploadType == DuplicateCheckUserOptions.UploadOption.OverwriteSelected).ToList();
        }
        private List<CommonUtilities.UploadRecordEntity> InsertableRecordList(List<CommonUtilities.UploadRecordEntity> UploadableRecords)
        {
            // Only InsertNewRecord records are inserted as new parcels; each record has one
            // uploadType, so the two lists never overlap.
            return UploadableRecords.Where(s => s.uploadType == DuplicateCheckUserOptions.UploadOption.InsertNewRecord).ToList();
        }
        /// <summary>
        /// Adds every field of Datalist as a parameter with its FieldType, keyed by FieldName with
        /// spaces, slashes and hyphens changed to underscores: "Rent/SF - Net" becomes
        /// "Rent_SF___Net".
        /// </summary>
        private CommonUtilities.DataCollection AddValuesToDataCollections(CommonUtilities.DataCollection dataCollection, List<CommonUtilities.DataFieldHeader> Datalist)
        {
            foreach (CommonUtilities.DataFieldHeader colName in Datalist)
            {
                dataCollection.Add(colName.FieldName.Replace(" ", "_").Replace("/", "_").Replace("-", "_")
                    , colName.UploadableValue, colName.FieldType);
            }
            return dataCollection;
        }
        /// <summary>
        /// Builds one table's parameters from the target's own column list rather than from the
        /// mapped fields. Procedure tables take names from n1Web_SP_Details and the site table
        /// takes SiteModel's property names. Every name gets an entry holding the first matching
        /// field's value or null, so the procedure receives its full parameter list; mapped fields
        /// matching no name are dropped.
        /// </summary>
        private CommonUtilities.DataCollection AddValuesToDataCollections(CommonUtilities.DataCollection dataCollection, List<CommonUtilities.DataFieldHeader> Datalist, CommonUtilities.TableProcedures compsTables)
        {
            List<string> lsColumnNames = new List<string>();

            switch (compsTables)
            {
                case TableProcedures.parcel:
                    // Procedure names are compared in lower case, so casing differences between
                    // the metadata and SpNames do not matter.
                    lsColumnNames = (from s in n1Web_SP_Details where Convert.ToString(s.SP_Name).ToLower() == SpNames.Parcel_Upsert.ToString().ToLower() select s.SP_Parameters_Name).ToList();
                    break;
                case TableProcedures.site:
                    // The site table is written through Dapper.Contrib rather than a procedure, so
                    // its column list is the public property names of SiteModel.
                    CommonUtilities.DapperModels.SiteModel siteModel = new CommonUtilities.DapperModels.SiteModel();
                    foreach (var prop in siteModel.GetType().GetProperties())
                    {
                        lsColumnNames.Add(prop.Name);
                    }
                    break;
                case TableProcedures.incexp:
                    lsColumnNames = (from s in n1Web_SP_Details where Convert.ToString(s.SP_Name).ToLower() == SpNames.IncExp_Upsert.ToString().ToLower() select s.SP_Parameters_Name).ToList();
                    break;
                case TableProcedures.saleinfo:
                    lsColumnNames = (from s in n1Web_SP_Details where Convert.ToString(s.SP_Name).ToLower() == SpNames.SaleInfo_Upsert.ToString().ToLower() select s.SP_Parameters_Name).ToList();
                    break;
                case TableProcedures.imageweb:
                    lsColumnNames = (from s in n1Web_SP_Details where Convert.ToString(s.SP_Name).ToLower() == SpNames.ImageWeb_Upsert.ToString().ToLower() select s.SP_Parameters_Name).ToList();
                    break;
                case TableProcedures.mfleasesum:
                    lsColumnNames = (from s in n1Web_SP_Details where Convert.ToString(s.SP_Name).ToLower() == SpNames.MFLeaseSum_Upsert.ToString().ToLower() select s.SP_Parameters_Name).ToList();
                    break;
                case TableProcedures.commleasesum:
                    lsColumnNames = (from s in n1Web_SP_Details where Convert.ToString(s.SP_Name).ToLower() == SpNames.CommLeaseSum_Upsert.ToString().ToLower() select s.SP_Parameters_Name).ToList();
                    break;
                case TableProcedures.developmentcosts:
                    lsColumnNames = (from s in n1Web_SP_Details where Convert.ToString(s.SP_Name).ToLower() == SpNames.DevelopmentCosts_Upsert.ToString().ToLower() select s.SP_Parameters_Name).ToList();
                    break;
                case TableProcedures.SalesComparison:
                    // This table is looked up by a literal procedure name instead of a SpNames
                    // entry.
                    lsColumnNames = (from s in n1Web_SP_Details where Convert.ToString(s.SP_Name).ToLower() == "n1web_SC_Insert_SP".ToLower() select s.SP_Parameters_Name).ToList();
                    break;
                case TableProcedures.assessinfo:
                    lsColumnNames = (from s in n1Web_SP_Details where Convert.ToString(s.SP_Name).ToLower() == SpNames.AssessInfo_Upsert.ToString().ToLower() select s.SP_Parameters_Name).ToList();
                    break;
                case TableProcedures.improv:
                    lsColumnNames = (from s in n1Web_SP_Details where Convert.ToString(s.SP_Name).ToLower() == SpNames.Improv_Upsert.ToString().ToLower() select s.SP_Parameters_Name).ToList();
                    break;
                // Any other table, such as the UDF tables, yields no names, so no parameters are
                // added.
                default:
                    break;
            }
            
            bool uploaded = false;
            foreach (string colName in lsColumnNames)
            {
                string colTrimmed = "";
                // Any "@" in the parameter name is removed so the key compares against the bare
                // field name.
                string dbColumnName = colName.Replace("@", "");
                uploaded = false;
                foreach (CommonUtilities.DataFieldHeader tableColumns in Datalist)
                {
                    if (!string.IsNullOrEmpty(tableColumns.FieldName))
                    {
                        // Normalised differently from the two-argument overload: spaces and
                        // hyphens become underscores but slashes are dropped, so "Rent/SF" is
                        // compared as "RentSF" and "Year-Built" as "Year_Built", both ignoring
                        // case.
                        colTrimmed = tableColumns.FieldName.Replace(" ", "_").Replace("/", "").Replace("-", "_");
                        if (dbColumnName.ToLower() == colTrimmed.ToLower())
                        {
                            // The parameter is keyed by the procedure's spelling of the name, not
                            // the field's, and the first matching field wins.
                            dataCollection.Add(dbColumnName, tableColumns.UploadableValue,
                                 tableColumns.FieldType);
                            uploaded = true;
                            break;
                        }
                    }
                }
                if (uploaded == false)
                {
                    // An unmatched parameter is still passed, as null, so the procedure gets an
                    // argument for every parameter it declares.
                    dataCollection.Add(dbColumnName, null);
                }
            }
            return dataCollection;
        }
        /// <summary>
        /// Uploads all records in one transaction: inserts first, then overwrites, each writing the
        /// parcel row and then its child rows. Progress goes to the given ProgressBar,
        /// exportPropList collects each parcel written, and on success RowsAffected holds the
        /// number of parcels written.
        /// </summary>
        public CommonUtilities.DataBaseResults SaveUpdateCompsData(List<CommonUtilities.UploadRecordEntity> UploadableRecords, ProgressBar pgLoadingbar)
        {
            int insertedRecords = 0;
            // ID and parcelNumber live outside the loops so the catch block can attach the record
            // being processed when an exception escapes.
            string ID = "0";
            string parcelNumber = "";

            dbResult = new CommonUtilities.DataBaseResults();

            try
            {
                // An empty list is reported as success with zero rows, without opening a
                // connection.
                if (UploadableRecords.Count > 0)
                {
                    pgLoadingbar.Maximum = UploadableRecords.Count;
                    pgLoadingbar.Value = 0;
                    // Both lists are filtered copies taken before the transaction starts; a record
                    // whose option is neither insert nor overwrite counts toward the bar's Maximum
                    // but is written by neither pass.
                    List<CommonUtilities.UploadRecordEntity> InsertableRecords = InsertableRecordList(UploadableRecords);
                    List<CommonUtilities.UploadRecordEntity> UpdateRecords = UpdateRecordList(UploadableRecords);
                    // The static export list is rebuilt for this upload only.
                    exportPropList = new List<CommonUtilities.ExportPropList>();
                    using (DataBaseHandler DBTransaction = new DataBaseHandler())
                    {
                        if (DataBaseHandler.isN1DBConnectionSuccess)
                        {
                            // Begun once for the whole upload, so all parcels and child rows
                            // commit or roll back together.
                            DBTransaction.BeginTransaction();

                            // Inserts run before updates. A failed record ends the upload, and
                            // nothing is committed.
                            for (int i = 0; i < InsertableRecords.Count; i++)
                            {
                                // The new parcel's ID comes back in RowUniqueID because
                                // InsertNewParentParcelData turns on setRowUniqueID before the
                                // insert.
                                dbResult = InsertNewParentParcelData(InsertableRecords[i], DBTransaction);

                                if (dbResult.IsSuccess == true)
                                {
                                    ID = dbResult.RowUniqueID;
                                    // Child rows are written against the new parcel ID as a
                                    // string; the lease step parses it with int.Parse.
                                    dbResult = UpdateChildData(InsertableRecords[i], DBTransaction, ID);

                                    if (dbResult.IsSuccess == true)
                                    {
                                        insertedRecords++;
                                        // Only parcel-table fields feed the export entry, looked
                                        // up by their ParcelFields names; a missing field leaves
                                        // that entry value null.
                                        List<DataFieldHeader> ParcelHeaders = InsertableRecords[i].MappedFieldValues.Where(s => s.TableName.ToLower() == TableProcedures.parcel.ToString().ToLower()).ToList();
                                        parcelNumber = ParcelHeaders.Where(s => s.FieldName == CommonUtilities.ParcelFields.Name.ToString()).Select(s => s.UploadableValue).FirstOrDefault();
                                        
                                        // PropertyName falls back to "Database Record " plus the
                                        // ID when the Name field is empty, for example "Database
                                        // Record 4521" for ID 4521.
                                        exportPropList.Add(new CommonUtilities.ExportPropList
                                        {
                                            PID = ID,
                                            PropertyName = string.IsNullOrEmpty(parcelNumber) ? "Database Record " + ID : parcelNumber,
                                            Address = ParcelHeaders.Where(s => s.FieldName == CommonUtilities.ParcelFields.Address.ToString()).Select(s => s.UploadableValue).FirstOrDefault(),
                                            City = ParcelHeaders.Where(s => s.FieldName == CommonUtilities.ParcelFields.City.ToString()).Select(s => s.UploadableValue).FirstOrDefault(),
                                            County = ParcelHeaders.Where(s => s.FieldName == CommonUtilities.ParcelFields.County.ToString()).Select(s => s.UploadableValue).FirstOrDefault(),
                                            State = ParcelHeaders.Where(s => s.FieldName == CommonUtilities.ParcelFields.State.ToString()).Select(s => s.UploadableValue).FirstOrDefault(),
                                            Status = "Added",
                                        });
                                    }
                                }
                                // The bar takes the zero-based loop index, so after the last of 10
                                // records it shows 9.
                                pgLoadingbar.Value = i;
                                // Stops at the first record whose parcel or child write failed,
                                // keeping that failing dbResult for the checks below.
                                if (dbResult.IsSuccess != true)
                                    break;
                            }
                            // The update pass runs only if every insert succeeded or there was
                            // nothing to insert.
                            if ((dbResult.IsSuccess == true || InsertableRecords == null || InsertableRecords.Count == 0))
                            {
                                for (int i = 0; i < UpdateRecords.Count; i++)
                                {
                                    // Overwrites reuse the ID already on the record instead of
                                    // creating one; the parcel procedure receives it as its ID
                                    // parameter.
                                    ID = UpdateRecords[i].ID;

                                    dbResult = UpdateParcelData(UpdateRecords[i], DBTransaction, ID);

                                    if (dbResult.IsSuccess == true)
                                    {
                                        // Child rows of an overwritten parcel go through the same
                                        // steps as for a new parcel, keyed by the existing ID.
                                        dbResult = UpdateChildData(UpdateRecords[i], DBTransaction, ID);
                                        if (dbResult.IsSuccess == true)
                                        {
                                            insertedRecords++;
                                            List<DataFieldHeader> ParcelHeaders = UpdateRecords[i].MappedFieldValues.Where(s => s.TableName.ToLower() == TableProcedures.parcel.ToString().ToLower()).ToList();

                                            parcelNumber = ParcelHeaders.Where(s => s.FieldName == CommonUtilities.ParcelFields.Name.ToString()).Select(s => s.UploadableValue).FirstOrDefault();
                                            exportPropList.Add(new CommonUtilities.ExportPropList
                                            {
                                                PID = ID,
                                                PropertyName = string.IsNullOrEmpty(parcelNumber) ? "Database Record " + ID : parcelNumber ,
                                                Address = ParcelHeaders.Where(s => s.FieldName == CommonUtilities.ParcelFields.Address.ToString()).Select(s => s.UploadableValue).FirstOrDefault(),
                                                City = ParcelHeaders.Where(s => s.FieldName == CommonUtilities.ParcelFields.City.ToString()).Select(s => s.UploadableValue).FirstOrDefault(),
                                                County = ParcelHeaders.Where(s => s.FieldName == CommonUtilities.ParcelFields.County.ToString()).Select(s => s.UploadableValue).FirstOrDefault(),
                                                State = ParcelHeaders.Where(s => s.FieldName == CommonUtilities.ParcelFields.State.ToString()).Select(s => s.UploadableValue).FirstOrDefault(),
                                                Status = "Updated",
                                            });
                                        }
                                    }
                                    // The update pass starts again from index 0, so the bar
                                    // follows each pass separately.
                                    pgLoadingbar.Value = i;
                                    if (dbResult.IsSuccess != true)
                                        break;
                                }
                            }
                            // The commit needs every record to have succeeded; otherwise the
                            // transaction is rolled back and no parcel is listed as updated.
                            if (dbResult.IsSuccess == true)
                            {
                                DBTransaction.CommitTransaction();
                                // RowsAffected counts parcels written by both passes, not database
                                // rows: 3 inserts and 2 overwrites give 5.
                                dbResult.RowsAffected = insertedRecords;
                            }
                            else
                            {
                                // The rollback undoes every parcel and child row written so far,
                                // including records that succeeded before the failure, and the
                                // export list is emptied to match.
                                DBTransaction.RollBackTransaction();
                                exportPropList.Clear();
                            }
                        }
                    }
                }
                else
                {
                    dbResult.IsSuccess = true;
                    dbResult.RowsAffected = insertedRecords;
                }
            }
            catch (Exception er)
            {
                // The ID and parcel number of the record being processed are attached to the
                // logged error. Disposing the handler has ended the transaction uncommitted, so the
                // upload is reported as failed.
                er.Data.Add("ID", ID);
                er.Data.Add("PropertyName", parcelNumber);
                logger.Error(er);
                dbResult = new CommonUtilities.DataBaseResults { IsSuccess = false, ErrorMessage = er.Message };
                exportPropList.Clear();
            }
            return dbResult;
        }
        /// <summary>
        /// Writes every child table for one parcel in a fixed order. Each step runs only when the
        /// ones before it succeeded, so the value returned is the first failure or the last step's
        /// result, the unit and lease rows.
        /// </summary>
        private CommonUtilities.DataBaseResults UpdateChildData(CommonUtilities.UploadRecordEntity InsertData, DataBaseHandler DBTransaction, string RowUniqueID)
        {
            // A new result replaces the field's object here; each step below then either replaces
            // dbResult or writes into it in turn.
            dbResult = new CommonUtilities.DataBaseResults();

            try
            {
                // Inserting Site Model
                dbResult = InsertCompsDataIntoChildTable(InsertData, DBTransaction, RowUniqueID, TableProcedures.site);

                // The improvement row follows the site row, and both are inserted through
                // Dapper.Contrib with the parcel ID mapped into the model.
                if (dbResult.IsSuccess) dbResult = InsertCompsDataIntoChildTable(InsertData, DBTransaction, RowUniqueID, TableProcedures.improv);

                // Inserting salehistory table
                if (dbResult.IsSuccess) dbResult = InsertCompsDataIntoChildTable(InsertData, DBTransaction, RowUniqueID, TableProcedures.saleinfo);

                // Inserting Assessment Model
                if (dbResult.IsSuccess) dbResult = InsertCompsDataIntoChildTable(InsertData, DBTransaction, RowUniqueID, TableProcedures.assessinfo);

                // The lease summaries and development costs run before IncExp, which sets its own
                // fixed index and period values.
                if (dbResult.IsSuccess) dbResult = InsertCompsDataIntoChildTable(InsertData, DBTransaction, RowUniqueID, TableProcedures.mfleasesum);

                if (dbResult.IsSuccess) dbResult = InsertCompsDataIntoChildTable(InsertData, DBTransaction, RowUniqueID, TableProcedures.commleasesum);

                if (dbResult.IsSuccess) dbResult = InsertCompsDataIntoChildTable(InsertData, DBTransaction, RowUniqueID, TableProcedures.developmentcosts);

                if (dbResult.IsSuccess) dbResult = InsertCompsDataIntoChildTable(InsertData, DBTransaction, RowUniqueID, TableProcedures.incexp);

                // Inserting Image weptable
                if (dbResult.IsSuccess) dbResult = InsertCompsDataIntoChildTable(InsertData, DBTransaction, RowUniqueID, TableProcedures.imageweb);

                //UDF (1,2 and 3) field values insert
                if (dbResult.IsSuccess) dbResult = UDFFieldInsertUpdateSP(InsertData, DBTransaction, RowUniqueID, TableProcedures.udftext);

                // The three UDF tables share one routine that groups fields by UDF row and calls a
                // separate upsert procedure per table.
                if (dbResult.IsSuccess) dbResult = UDFFieldInsertUpdateSP(InsertData, DBTransaction, RowUniqueID, TableProcedures.udfnumb);

                if (dbResult.IsSuccess) dbResult = UDFFieldInsertUpdateSP(InsertData, DBTransaction, RowUniqueID, TableProcedures.udfdate);

                //Multi Family Unit Fields insert
                if (dbResult.IsSuccess) dbResult = MFUnitCommLeaseUpsertData(InsertData, DBTransaction, RowUniqueID);
            }
            catch (Exception er)
            {
                // TargetTable is read from the shared field, so it names the table of the
                // InsertCompsDataIntoChildTable step that set it; the UDF and lease steps replace
                // dbResult with a new object and do not set it. The returned failure has no
                // message and the exception is not rethrown, so SaveUpdateCompsData sees an
                // ordinary failure and rolls back.
                er.Data.Add("Target Table", dbResult.TargetTable);
                logger.Error(er);
                return new CommonUtilities.DataBaseResults { IsSuccess = false };
            }

            return dbResult;
        }
        /// <summary>
        /// Writes a parcel's unit and lease rows. Multi-family unit fields and commercial lease
        /// fields are picked out by table name and renumbered so their numbers run from 1 to N.
        /// Each numbered group becomes one UnitLeaseModel inserted through Dapper.Contrib, and
        /// units and leases each take their own zero-based UnitIndex values.
        /// </summary>
        private CommonUtilities.DataBaseResults MFUnitCommLeaseUpsertData(CommonUtilities.UploadRecordEntity InsertData, DataBaseHandler DBTransaction, string RowUniqueID)
        {
            CommonUtilities.DataCollection ArgDataCollection;

            dbResult = new CommonUtilities.DataBaseResults();
            ArgDataCollection = new CommonUtilities.DataCollection();

            // Contains rather than equality, so every numbered table whose name includes the enum
            // name matches.
            List<CommonUtilities.DataFieldHeader> lstMFLeaseFields = InsertData.MappedFieldValues.Where(s =>
                    s.TableName.Contains(CommonUtilities.TableProcedures.dynamicmfunitlease.ToString())).ToList();
            // Fields with no value are dropped before renumbering, so a numbered table whose
            // values are all empty disappears and the later tables close the gap.
            lstMFLeaseFields = lstMFLeaseFields.Where(s => !string.IsNullOrEmpty(s.UploadableValue)).ToList();

            List<CommonUtilities.DataFieldHeader> lstCommercialLeaseFields = InsertData.MappedFieldValues.Where(s =>
                    s.TableName.Contains(CommonUtilities.TableProcedures.dynamicmfcommlease.ToString())).ToList();
            lstCommercialLeaseFields = lstCommercialLeaseFields.Where(s => !string.IsNullOrEmpty(s.UploadableValue)).ToList();


            // FilterMFLeaseList renumbers the headers in place and returns the number of distinct
            // tables, which sets how many rows the loops below insert.
            lstMFLeaseFields = FilterMFLeaseList(lstMFLeaseFields, out int MFUnitCount);
            lstCommercialLeaseFields = FilterMFLeaseList(lstCommercialLeaseFields, out int CommLeaseCount);

            int UnitIndex = 0;
            long rows = 0;

            // The DeleteAllLeaseDetailes query runs for the parcel whenever any unit or lease
            // value is present, before any insert; with no values it does not run.
            if (lstMFLeaseFields.Count > 0 || lstCommercialLeaseFields.Count > 0)
            {
                ArgDataCollection.Add(CommonUtilities.UnitLease.ParcelID.ToString(), RowUniqueID);
                // The delete reports into dbResult, but the insert loops below set IsSuccess
                // again, so the returned value reflects the inserts.
                DBTransaction.DeleteData(CommonUtilities.CompsDBTable.DeleteAllLeaseDetailes, ArgDataCollection, dbResult, System.Data.CommandType.Text);
            }

            if (lstMFLeaseFields != null && lstMFLeaseFields.Count > 0)
            {
                // Runs once per renumbered unit table; unit n's fields are found by names such as
                // "UnitType" + n or "Type" + n + "BR", for example "Type2BR" for the second table.
                for (int MFUnit = 1; MFUnit <= MFUnitCount; MFUnit++)
                {
                    // Numeric fields are parsed with TryParse in the current culture, so a missing
                    // or unreadable value is stored as null instead of failing the row; ParcelID
                    // uses int.Parse, which throws on a non-numeric ID that UpdateChildData's
                    // catch then turns into a failed record.
                    UnitLeaseModel unitLeaseModel = new UnitLeaseModel()
                    {
                        ParcelID = int.Parse(RowUniqueID),
                        UnitIndex = UnitIndex,
                        UnitPurpose = "2",//Multi Family Unit lease purpose

                        // set type
                        UnitType = (string)GetLeaseDataValue(lstMFLeaseFields, "UnitType" + MFUnit.ToString()),

                        // set no. of type
                        UnitCount = int.TryParse((string)GetLeaseDataValue(lstMFLeaseFields, "No.ofType" + MFUnit.ToString()), out int noOfType)
                                  ? (int?)noOfType
                                  : (int?)null,

                        // set unit sf
                        UnitSF = double.TryParse((string)GetLeaseDataValue(lstMFLeaseFields, "Type" + MFUnit.ToString() + "SF"), out double unitSf)
                                 ? (double?)unitSf
                                 : (double?)null,

                        // set no. of rooms
                        Rooms = double.TryParse((string)GetLeaseDataValue(lstMFLeaseFields, "Type" + MFUnit.ToString() + "No.ofRooms"), out double noOfRooms)
                                ? (double?)noOfRooms
                                : (double?)null,

                        // set bedrooms
                        Bedrooms = int.TryParse((string)GetLeaseDataValue(lstMFLeaseFields, "Type" + MFUnit.ToString() + "BR"), out int br)
                                   ? (int?)br : (int?)null,

                        // set baths
                        Baths = double.TryParse((string)GetLeaseDataValue(lstMFLeaseFields, "Type" + MFUnit.ToString() + "Baths"), out double baths)
                                ? (double?)baths : (double?)null,

                        // set Rent/Mo
                        RentPerMo = double.TryParse((string)GetLeaseDataValue(lstMFLeaseFields, "Type" + MFUnit.ToString() + "Rent/Mo."), out double RentPerMo)
                                   ? (double?)RentPerMo : (double?)null,

                        // set Rent/SF
                        AnnualRentPerSF = double.TryParse((string)GetLeaseDataValue(lstMFLeaseFields, "Type" + MFUnit.ToString() + "Rent/SF"), out double RentPerSF)
                                   ? (double?)RentPerSF : (double?)null,

                        // set Rent/SF/Mo.
                        RentPerSFPerMo = double.TryParse((string)GetLeaseDataValue(lstMFLeaseFields, "Type" + MFUnit.ToString() + "Rent/SF/Mo."), out double RentPerSFMo)
                                   ? (double?)RentPerSFMo : (double?)null,

                        // set Vacant Units
                        VacantUnits = int.TryParse((string)GetLeaseDataValue(lstMFLeaseFields, "Type" + MFUnit.ToString() + "VacantUnits"), out int vacantUnits)
                                      ? (int?)vacantUnits : (int?)null,

                        // set Floor
                        Floor = (string)GetLeaseDataValue(lstMFLeaseFields, "Type" + MFUnit.ToString() + "Floor"),

                        // set Market Rent/Mo
                        MF_MarketRentMo = double.TryParse((string)GetLeaseDataValue(lstMFLeaseFields, "Type" + MFUnit.ToString() + "MF_MarketRentMo"), out double mfMarketRentMo)
                                      ? (double?)mfMarketRentMo : (double?)null,

                        // set Market Rent/SF
                        MF_MarketRentSF = double.TryParse((string)GetLeaseDataValue(lstMFLeaseFields, "Type" + MFUnit.ToString() + "MF_MarketRentSF"), out double mfMarketRentSF)
                                      ? (double?)mfMarketRentSF : (double?)null,

                        // set daily rate per unit
                        DailyRatePerUnit = double.TryParse((string)GetLeaseDataValue(lstMFLeaseFields, "Type" + MFUnit.ToString() + "DailyRatePerUnit"), out double dailyRatePerUnit)
                                      ? (double?)dailyRatePerUnit : (double?)null,
                        SizeM2 = double.TryParse((string)GetLeaseDataValue(lstMFLeaseFields, "Type" + MFUnit.ToString() + "SizeM2"), out double mfSize)
                                      ? (double?)mfSize : (double?)null,
                        RentPerM2 = double.TryParse((string)GetLeaseDataValue(lstMFLeaseFields, "Type" + MFUnit.ToString() + "RentPerM2"), out double mfRentPerM2)
                                      ? (double?)mfRentPerM2 : (double?)null,
                        LastModified = DateTime.Now,
                        Editor = int.TryParse(DataBaseAdmin.N1UserID, out int editor)
                                  ? (int?)editor : (int?)null,

                    };
                    // Dapper.Contrib's Insert returns the new row's identity. It uses
                    // DataBaseAdmin's connection and transaction directly instead of
                    // DBTransaction, so those must be the ones the upload's transaction runs on.
                    rows = DataBaseAdmin.con.Insert<UnitLeaseModel>(unitLeaseModel,DataBaseAdmin.transaction, null);
                    // The identity is narrowed to int through its string form; a value above
                    // int.MaxValue, such as 3000000000, fails to parse and gives "0", which marks
                    // the row as failed.
                    dbResult.RowUniqueID = int.TryParse(rows.ToString(), out int output) ? output.ToString() : "0";
                    // IsSuccess is set from each insert in turn, so after the loop it reflects the
                    // last unit inserted.
                    dbResult.IsSuccess = output>0;
                    UnitIndex++;
                }
                // Reset so commercial leases also number their UnitIndex from 0.
                UnitIndex = 0;
            }

            if (lstCommercialLeaseFields != null && lstCommercialLeaseFields.Count > 0)
            {
                for (int CommUnit = 1; CommUnit <= CommLeaseCount; CommUnit++)
                {
                    // Dates are parsed with DateTime.TryParse in the current culture; an empty or
                    // unreadable date becomes null.
                    DateTime? leaseDate = DateTime.TryParse((string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "LeaseDate"), out DateTime parsedLeaseDate)
                               ? (DateTime?)parsedLeaseDate : (DateTime?)null;
                    DateTime? leaseExpDate = DateTime.TryParse((string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "ExpireDate"), out DateTime parsedLeaseExpDate)
                               ? (DateTime?)parsedLeaseExpDate : (DateTime?)null;
                    DateTime? verDate = DateTime.TryParse((string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "VerificationDate"), out DateTime parsedVerDate)
                               ? (DateTime?)parsedVerDate : (DateTime?)null;
                    DateTime? leaseStartDate = DateTime.TryParse((string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "LeaseStartDate"), out DateTime parsedLeaseStartDate)
                               ? (DateTime?)parsedLeaseStartDate : (DateTime?)null;
                    
                    // Commercial rows differ from unit rows by their UnitPurpose value and by the
                    // Comm-prefixed field names they read, such as "Comm1Lessee".
                    UnitLeaseModel unitLeaseModel = new UnitLeaseModel()
                    {
                        ParcelID = int.Parse(RowUniqueID),
                        UnitPurpose = "32",
                        UnitIndex = UnitIndex,
                        
                       //set lease Date
                        LeaseDate = leaseDate == DateTime.MinValue ? (DateTime?)null : leaseDate,

                        //set Tenant
                        Tenant = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "Lessee"),

                        //set Lessor 
                        Lessor = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "Lessor"),

                        //set Lease Term
                        LeaseTerm = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "LeaseTerm"),

                        //Set Lease Type 
                        LeaseType = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "LeaseType"),

                        //set SF
                        UnitSF = double.TryParse((string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "SF"), out double unitComSf)
                                  ? (double?)unitComSf
                                  : (double?)null,

                        //set Eff SF
                        EffSF = double.TryParse((string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "EffSF"), out double unitEffSf)
                                  ? (double?)unitEffSf
                                  : (double?)null,

                        //set Rent/Mo
                        RentPerMo = double.TryParse((string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "Rent/Mo."), out double unitRentPerMo)
                                  ? (double?)unitRentPerMo
                                  : (double?)null,

                        //set Eff Rent/SF/Mo
                        EffSFMo = double.TryParse((string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "EffSFMo"), out double unitEffSfPer)
                                   ? (double?)unitEffSfPer
                                   : (double?)null,

                        //set Escalation
                        Escalations = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "Escalations"),

                        //set Perc Rent
                        PercentRent = double.TryParse((string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "PercentRent"), out double unitPercRent)
                                  ? (double?)unitPercRent
                                  : (double?)null,

                        //set Verification Comm Source
                        VerificationSource = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "VerificationSource"),

                        //set Floor
                        Floor_Level = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "FloorLevel"),

                        //set Exp Reimbursements
                        ExpenseReimbursements = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "ExpReimbursements"),

                        //set Type/Use of Space 
                        TypeOrUseOfSpace = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "SpaceType"),

                        //set Suite
                        Suite = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "Suite"),


                        //set Lease Expire Date 
                        LeaseExpireDate = leaseExpDate == DateTime.MinValue ? (DateTime?)null : leaseExpDate,

                        //set Options
                        Options = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "Options"),

                        //set Concessions
                        Concessions = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "Concessions"),

                        //set Comm Tenant Improvements
                        LeaseTenantImprovs = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "TenantImprovements"),

                        //set Expense Stop
                        ExpenseStop = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "ExpenseStop"),

                        //set Comm Verification Date 
                        VerificationDate = verDate == DateTime.MinValue ? (DateTime?)null : verDate,

                        //set Lease Detail Comments
                        CommLeaseDetailComments = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "LeaseDetailComments"),

                        //set CL  Base SF
                        CL_BaseSF = double.TryParse((string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "CL_BaseSF"), out double CL_BaseSF)
                                      ? (double?)CL_BaseSF : (double?)null,

                        //set CL  Base SF/Mo
                        CL_BaseSFMo = double.TryParse((string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "CL_BaseSFMo"), out double CL_BaseSfMo)
                                      ? (double?)CL_BaseSfMo : (double?)null,

                        //set CL data  sourse
                        CL_DataSource = (string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "CL_DataSource"),

                        //set Lease Start Date
                        LeaseStartDate = parsedLeaseStartDate == DateTime.MinValue ? (DateTime?)null : leaseStartDate,

                        //set Tenant CAM
                        TenantCAM = int.TryParse((string)GetLeaseDataValue(lstCommercialLeaseFields, "Comm" + CommUnit.ToString() + "TenantCAM"), out int TenantCAM)
                                      ? (int?)TenantCAM
                                      : (int?)null,
                        LastModified = DateTime.Now,
                        Editor = int.TryParse(DataBaseAdmin.N1UserID, out int editor)
                                  ? (int?)editor : (int?)null,
                    };
                    // Same insert and identity check as the unit loop; when commercial leases
                    // exist, the last one inserted decides IsSuccess.
                    rows = DataBaseAdmin.con.Insert<UnitLeaseModel>(unitLeaseModel,DataBaseAdmin.transaction, null);
                    dbResult.RowUniqueID = int.TryParse(rows.ToString(), out int output) ? output.ToString() : "0";
                    dbResult.IsSuccess = output > 0;
                    UnitIndex++;
                }
            }
            else if (lstMFLeaseFields.Count == 0)
            {
                // With no lease values at all there is nothing to write, which counts as success.
                dbResult.IsSuccess = true;
            }

            return dbResult;
        }
        /// <summary>
        /// Returns the UploadableValue of the first field whose name, with dots removed, equals
        /// UnitField with dots removed, ignoring case, or null when none matches. For example
        /// "Type1Rent/Mo." and a field named "type1rent/mo" match. Callers cast the result to
        /// string, which also accepts null.
        /// </summary>
        private object GetLeaseDataValue(List<CommonUtilities.DataFieldHeader> ULeaseData, string UnitField)
        {
            object Value = null;

            UnitField = UnitField.Replace(".", "");
            foreach (CommonUtilities.DataFieldHeader leaseData in ULeaseData)
            {
                if (leaseData.FieldName.Replace(".", "")?.ToLower() == UnitField.ToLower())
                {
                    Value = leaseData.UploadableValue;
                    break;
                }
            }
            return Value;
        }
        /// <summary>
        /// Counts the distinct lease tables and, taking them in the order of their numbers,
        /// renumbers each one's FieldColumn and FieldName so the table numbers run consecutively.
        /// For example, with tables mfLease1 and mfLease3, the "3" in mfLease3's columns is
        /// rewritten as "2" and the count is 2.
        /// </summary>
        private List<CommonUtilities.DataFieldHeader> FilterMFLeaseList(List<CommonUtilities.DataFieldHeader> mfLeaseData, out int MFLeaseCount)
        {
            MFLeaseCount = 0;
            //Get all the tableName's
            var tableOfMFLeaseData = mfLeaseData.GroupBy(p => p.TableName).OrderBy(g => g.Key.Length).ThenBy(g => g.Key).Select(g => new CommonUtilities.DataFieldHeader { TableName = g.Key }).ToList();
            MFLeaseCount = tableOfMFLeaseData.Count();

            int j = 0;
            int i = 1;
            String mfTableName = "";

            // i is the number being looked for and j the next number to assign; a table is
            // renumbered only when its name contains i, and otherwise the same table is tried
            // again with i + 1.
            for (int row = 0; row < tableOfMFLeaseData.Count(); row++)
            {
                mfTableName = tableOfMFLeaseData[row].TableName;
                if (mfTableName.Contains(i.ToString()))
                {
                    j++;
                    foreach (CommonUtilities.DataFieldHeader mfLUnit in mfLeaseData)
                    {
                        if (mfTableName == mfLUnit.TableName)
                        {
                            // Changes the FieldColumn and FieldName values in place, so the
                            // caller's DataFieldHeader objects are altered; GetLeaseDataValue looks
                            // a unit's fields up by the new number in FieldName.
                            mfLUnit.FieldColumn = mfLUnit.FieldColumn.Replace(i.ToString(), j.ToString());
                            // FieldColumn has every occurrence of i replaced but FieldName only
                            // the first, through a Regex with a count of 1: with i = 3 and j = 2,
                            // "Type3BR" becomes "Type2BR".
                            mfLUnit.FieldName = new Regex(i.ToString()).Replace(mfLUnit.FieldName, j.ToString(), 1);
                        }
                    }
                }
                else
                {
                    // Undoing the loop's increment makes the for loop revisit this table on the
                    // next pass, with i advanced by the i++ below.
                    row--;
                }
                i++;
            }
            return mfLeaseData;
        }
        /// <summary>
        /// Writes one UDF table's values for a parcel. Non-blank fields of that table are grouped
        /// by UdfRowIndex, and each group becomes one upsert call with ten value slots filled by
        /// UdfColumnIndex. Rows are taken in the order of their lowest UdfFieldIndex until none
        /// remain, and a parcel with no values for the table counts as success.
        /// </summary>
        private CommonUtilities.DataBaseResults UDFFieldInsertUpdateSP(CommonUtilities.UploadRecordEntity InsertData, DataBaseHandler DBTransaction, string RowUniqueID, CommonUtilities.TableProcedures compsTables)
        {
            dbResult = new CommonUtilities.DataBaseResults();

            List<CommonUtilities.DataFieldHeader> lstDataFields = InsertData.MappedFieldValues.Where(s =>
                s.TableName.ToLower().Trim() == compsTables.ToString().ToLower() &&
                s.UploadableValue != null && s.UploadableValue.Trim() != "")
                .OrderBy(s => s.UdfFieldIndex).ToList();

            if (lstDataFields != null && lstDataFields.Count > 0)
            {
                while (lstDataFields.Count != 0)
                {
                    CommonUtilities.DataCollection argDataCollection = new CommonUtilities.DataCollection();
                    //add the required parameters into the datacollection
                    int udfRowIndex = lstDataFields[0].UdfRowIndex;//temporary UDF row index

                    argDataCollection.Add("ParcelID", RowUniqueID);
                    argDataCollection.Add("ID", null);
                    // The row index parameter is named after the table, for example
                    // "udftextIndex".
                    argDataCollection.Add(compsTables.ToString() + "Index", udfRowIndex);
                    argDataCollection.UpdateOrAdd("LastModified", DateTime.Now);
                    argDataCollection.UpdateOrAdd("Editor", DataBaseAdmin.N1UserID);
                    //get the mapped field values for the temp UDF Index
                    for (int i = 0; i < 10; i++)
                    {
                        argDataCollection.Add(compsTables.ToString() + "0" + i.ToString(),
                 lstDataFields.Where(s => s.UdfRowIndex == udfRowIndex && s.UdfColumnIndex == i)
                 .Select(s => s.UploadableValue).FirstOrDefault());
                    }
                    //remove all the DataFields with a certain UDF Row Index
                    lstDataFields = lstDataFields.Where(s => s.UdfRowIndex != udfRowIndex).ToList();

                    //updating all the values into the DB
                    //UDF Table is passed on to the stored procedure.
                    //there are three UDF tables in Parcel_N1. the queries are based on that.
                    if (compsTables == TableProcedures.udftext)
                    {
                        // Each row's call writes into dbResult and the loop does not check it, so
                        // the result returned is that of the last row's call.
                        DBTransaction.InsertData(CompsDBTable.UpsertUDFText, argDataCollection, dbResult, CommandType.StoredProcedure);
                    }
                    else if (compsTables == TableProcedures.udfnumb)
                    {
                        DBTransaction.InsertData(CompsDBTable.UpsertUDFNumb, argDataCollection, dbResult, CommandType.StoredProcedure);
                    }
                    else if (compsTables == TableProcedures.udfdate)
                    {
                        DBTransaction.InsertData(CompsDBTable.UpsertUDFDate, argDataCollection, dbResult, CommandType.StoredProcedure);
                    }
                }
            }
            else
            {
                dbResult.IsSuccess = true;
            }
            return dbResult;
        }
        /// <summary>
        /// Writes one child table for a parcel. Non-blank fields decide whether the table is
        /// written at all, and for OverwriteSelected records at least one field must also be
        /// selected. The write then uses every mapped field of the table, blank ones included,
        /// through a stored procedure or a Dapper.Contrib insert, and a skipped table counts as
        /// success.
        /// </summary>
        private CommonUtilities.DataBaseResults InsertCompsDataIntoChildTable(CommonUtilities.UploadRecordEntity InsertData, DataBaseHandler DBTransaction, string RowUniqueID, CommonUtilities.TableProcedures compsTables)
        {
            CommonUtilities.DataCollection dataCollection = new CommonUtilities.DataCollection();
            List<CommonUtilities.DataFieldHeader> Datalist = InsertData.MappedFieldValues.Where(s => s.TableName.ToLower().Trim() == compsTables.ToString().ToLower()).ToList();
            Datalist = Datalist.Where(s => s.UploadableValue != null && s.UploadableValue.Trim() != "").ToList();
            // For OverwriteSelected, a table is written only if a user picked at least one of its
            // fields to overwrite. Choosing to overwrite the image counts as picking FilePath.
            if (InsertData.uploadType == DuplicateCheckUserOptions.UploadOption.OverwriteSelected)
            {
                if (InsertData.OverWriteImage == true && compsTables == CommonUtilities.TableProcedures.imageweb)
                {
                    foreach (CommonUtilities.DataFieldHeader itemrow in Datalist)
                    {
                        if (itemrow.FieldName == ImageWeb.FilePath.ToString())
                        {
                            // The flag is set on the record's own header object, not a copy, so it
                            // stays set on the record afterwards.
                            itemrow.SelectedToOverwrite = true;
                        }
                    }
                }
                // Setting Datalist to null is the skip signal checked below.
                if (Datalist.Where(s => s.SelectedToOverwrite == true).ToList().Count == 0)
                {
                    Datalist = null;
                }
            }
            if (Datalist != null)
            {
                // Re-read from all mapped fields, so blank values are passed too; only the checks
                // above used the non-blank list.
                Datalist = InsertData.MappedFieldValues.Where(s => s.TableName.ToLower().Trim() == compsTables.ToString().ToLower()).ToList();
                // SetDefaultIndex returns copies in which an empty index gets a default for IncExp
                // and ImageWeb.
                Datalist = SetDefaultIndex(Datalist, compsTables);

                dataCollection = AddValuesToDataCollections(dataCollection, Datalist, compsTables);
                // ParcelID is forced to the parcel's ID, overriding any mapped value.
                dataCollection.UpdateOrAdd("ParcelID", RowUniqueID);
                // Cleared before the switch so a table with no case leaves no name from an earlier
                // step.
                dbResult.TargetTable = "";
                
                switch (compsTables)
                {
                    // The model is filled by matching parameter names to its properties, then the
                    // flag and audit fields are set, overriding any mapped values.
                    case TableProcedures.site:
                        dbResult.TargetTable = "Site";
                        long siteRows = 0;
                        int inSiteRows = 0;
                        int SiteUserID;
                        // A user ID that is not an integer leaves 0 in the audit fields.
                        int.TryParse(DataBaseAdmin.N1UserID,out SiteUserID);
                        SiteModel siteModel = new SiteModel();
                        MapProps(dataCollection, siteModel);
                        siteModel.Archived = false;
                        siteModel.IsDeleted = false;
                        siteModel.LastEditor = SiteUserID;
                        siteModel.LastModified = DateTime.Now;
                        siteModel.CreatedBy = SiteUserID;
                        siteModel.CreatedDate = DateTime.Now;

                        // Dapper.Contrib's Insert adds a new row on every call and returns its
                        // identity.
                        siteRows = DataBaseAdmin.con.Insert<SiteModel>(siteModel,DataBaseAdmin.transaction, null);
                        // An identity that does not fit in int becomes "0", and the step fails.
                        dbResult.RowUniqueID = int.TryParse(siteRows.ToString(), out inSiteRows) ? inSiteRows.ToString() : "0";
                        dbResult.IsSuccess = inSiteRows > 0;
                        break;
                    case TableProcedures.improv:
                        dbResult.TargetTable = "Improv";
                        long improvRows = 0;
                        int improvID = 0;
                        int improvUserID;
                        int.TryParse(DataBaseAdmin.N1UserID, out improvUserID);
                        ImprovModel improvModel = new ImprovModel();
                        MapProps(dataCollection, improvModel);
                        improvModel.Editor = improvUserID;
                        improvModel.LastModified = DateTime.Now;
                        // ProductSegmentId 0 and ProductSegment "Unknown" replace whatever the
                        // sheet mapped.
                        improvModel.ProductSegmentId = 0;
                        improvModel.ProductSegment = "Unknown";

                        improvRows = DataBaseAdmin.con.Insert<ImprovModel>(improvModel, DataBaseAdmin.transaction, null);
                        dbResult.RowUniqueID = int.TryParse(improvRows.ToString(), out improvID) ? improvID.ToString() : "0";
                        dbResult.IsSuccess = improvID > 0;
                        break;
                    case TableProcedures.assessinfo:
                        dbResult.TargetTable = "AssessInfo";
                        // AssessInfo goes through its upsert procedure, which reports into
                        // dbResult.
                        DBTransaction.InsertData(CompsDBTable.UpsertAssessInfo, dataCollection, dbResult, CommandType.StoredProcedure);
                        break;

                    case TableProcedures.imageweb:
                        dbResult.TargetTable = "ImageWeb";
                        // The image is written only when the record has an image location and
                        // either the image is to be overwritten or the parcel ID is not "0";
                        // otherwise dbResult keeps the previous step's outcome.
                        if (InsertData.PropertyImageLocation != null && (InsertData.OverWriteImage == true || RowUniqueID != "0"))
                        {
                            // An empty caption is filled with "Image Caption" and a missing
                            // ImageIndex with 1, while FilePath and Img are set from the record's
                            // image location.
                            dataCollection.UpdateOrAdd_if_Empty(ImageWeb.Caption.ToString(), "Image Caption");
                            dataCollection.Add_if_Not_Exists(ImageWeb.ImageIndex.ToString(), 1);
                            dataCollection.UpdateOrAdd(ImageWeb.FilePath.ToString(), InsertData.PropertyImageLocation);
                            dataCollection.UpdateOrAdd(ImageWeb.Img.ToString(), FileProcess.GetImageFromLocation(InsertData.PropertyImageLocation));
                            DBTransaction.InsertData(CompsDBTable.UpsertImageWeb, dataCollection, dbResult, CommandType.StoredProcedure);
                        }
                        break;

                    case TableProcedures.saleinfo:
                        dbResult.TargetTable = "SaleInfo";
                        long saleInfoRow = 0;
                        int SaleInfoID = 0;
                        int SaleInfoUserID;
                        int.TryParse(DataBaseAdmin.N1UserID, out SaleInfoUserID);
                        SaleInfoModel saleInfoModel = new SaleInfoModel();
                        MapProps(dataCollection, saleInfoModel);
                        // ActiveStatus, IsDeleted, IsExcel and the audit fields are fixed here,
                        // replacing any mapped values.
                        saleInfoModel.ActiveStatus = true;
                        saleInfoModel.IsDeleted = false;
                        saleInfoModel.IsExcel = true;
                        saleInfoModel.Editor = SaleInfoUserID;
                        saleInfoModel.LastModified = DateTime.Now;

                        saleInfoRow = DataBaseAdmin.con.Insert<SaleInfoModel>(saleInfoModel, DataBaseAdmin.transaction, null);
                        dbResult.RowUniqueID = int.TryParse(saleInfoRow.ToString(), out SaleInfoID) ? SaleInfoID.ToString() : "0";
                        dbResult.IsSuccess = SaleInfoID > 0;

                        break;

                    case TableProcedures.mfleasesum:
                        dbResult.TargetTable = "MFLeaseSum";
                        long mfSumRow = 0;
                        int MFSumID = 0;
                        int mfsumUserID;
                        int.TryParse(DataBaseAdmin.N1UserID, out mfsumUserID);
                        MFLeaseSumModel MFSumModel = new MFLeaseSumModel();
                        MapProps(dataCollection, MFSumModel);
                        MFSumModel.Editor = mfsumUserID;
                        MFSumModel.LastModified = DateTime.Now;
                        // isDeleted and ActiveStatus are fixed here, replacing any mapped values.
                        MFSumModel.isDeleted = false;
                        MFSumModel.ActiveStatus = true;

                        mfSumRow = DataBaseAdmin.con.Insert<MFLeaseSumModel>(MFSumModel, DataBaseAdmin.transaction, null);
                        dbResult.RowUniqueID = int.TryParse(mfSumRow.ToString(), out MFSumID) ? MFSumID.ToString() : "0";
                        dbResult.IsSuccess = MFSumID > 0;
                        break;
                    case TableProcedures.commleasesum:
                        dbResult.TargetTable = "CommLeaseSum";
                        // CommLeaseSum and DevelopmentCosts pass the built parameters straight to
                        // their upsert procedures.
                        DBTransaction.InsertData(CompsDBTable.UpsertCommLeaseSum, dataCollection, dbResult, CommandType.StoredProcedure);
                        break;

                    case TableProcedures.developmentcosts:
                        dbResult.TargetTable = "DevelopmentCosts";
                        DBTransaction.InsertData(CompsDBTable.UpsertDevelopmentCosts, dataCollection, dbResult, CommandType.StoredProcedure);
                        break;
                    case TableProcedures.incexp:
                        dbResult.TargetTable = "IncExp";
                        // IncExp gets fixed values for its index, period, multiplier, percentage
                        // flag and calculation order, replacing any mapped ones, so each upload
                        // writes income index 1 with period "General".
                        dataCollection.UpdateOrAdd("IncomeIndex", 1);
                        dataCollection.UpdateOrAdd("FISPeriod", "General");
                        dataCollection.UpdateOrAdd("Multiplier", 1);
                        dataCollection.UpdateOrAdd("IsPercentage", 0);
                        dataCollection.UpdateOrAdd("CalculationOrder", 0);
                        DBTransaction.InsertData(CompsDBTable.UpsertIncExp, dataCollection, dbResult, CommandType.StoredProcedure);
                        break;
                    // A table with no case, such as SalesComparison, builds parameters but writes
                    // nothing, and dbResult is left as it was.
                    default:
                        break;
                }
            }
            else
            {
                dbResult.IsSuccess = true;
            }
            return dbResult;
        }
        /// <summary>
        /// Copies each parameter of src onto the public property of dest with the same name,
        /// ignoring case, and skips parameters with no such property. Values are converted to the
        /// property's type, or its underlying type when nullable, so "12.5" becomes 12.5 for a
        /// double? property.
        /// </summary>
        private void MapProps(CommonUtilities.DataCollection src, object dest)
        {
            string fieldName = "";
            try
            {
                PropertyInfo[] destProps = dest.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                foreach (DataValues Prop in src.DataValue)
                {
                     fieldName = Prop.FieldName;
                     // No match gives null, for which Array.IndexOf returns -1, so the check below
                     // skips the parameter.
                     PropertyInfo pName = destProps.Where(x => x.Name.ToLower() == fieldName.ToLower()).FirstOrDefault();
                     int index = Array.IndexOf(destProps, pName);

                    if (index >= 0)
                    {
                        PropertyInfo d = destProps[index];
                        // An empty value stays null, as it does for the procedures' parameters.
                        if (Prop.FieldValue != null && Convert.ToString(Prop.FieldValue) != string.Empty)
                        {
                            Type propType = Nullable.GetUnderlyingType(d.PropertyType) ?? d.PropertyType;
                            if (propType.Name == "Boolean")
                            {
                                // "1" and "0" are rewritten as "true" and "false", which
                                // Convert.ChangeType can read; this also changes the value held in
                                // src, and any other text is passed on as it is.
                                if ((string)Prop.FieldValue == "1" || (string)Prop.FieldValue == "0")
                                {
                                    Prop.FieldValue = (string)Prop.FieldValue == "1" ? "true" : "false"; 
                                }
                            }
                            // Convert.ChangeType uses the current culture. The first value that
                            // fails to convert ends the whole mapping, and the row is not written.
                            d.SetValue(dest, Convert.ChangeType(Prop.FieldValue, propType));
                        }
                        else
                        {
                            // A null or empty value sets the property to null; for a non-nullable
                            // value type, reflection stores that type's default instead.
                            d.SetValue(dest, null);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // The field name and target type are logged, and the error is passed on, so the
                // record fails instead of being written with the fields left out.
                er.Data.Add("Field Error on: ", fieldName);
                er.Data.Add("Reflection Error", dest.GetType());
                logger.Error(er);
                throw;
            }
        }
        /// <summary>
        /// Returns copies, so the caller's headers are not changed. Empty values get defaults:
        /// IncExpIndex becomes "1", UnitCount "0" and ImageIndex "1".
        /// </summary>
        private List<CommonUtilities.DataFieldHeader> SetDefaultIndex(List<CommonUtilities.DataFieldHeader> ParcelData, CommonUtilities.TableProcedures compsTables)
        {
            // Only IncExp, SalesComparison and ImageWeb are copied; for any other table the same
            // list, holding the caller's objects, comes back.
            switch (compsTables)
            {
                case TableProcedures.incexp:
                    // A DataFieldHeader property not listed in these copies is left at its default
                    // in the copy.
                    ParcelData = ParcelData.Select(s => new CommonUtilities.DataFieldHeader
                    {
                        DataHeader = s.DataHeader,
                        FieldType = s.FieldType,
                        DataMapNameExist = s.DataMapNameExist,
                        MapName = s.MapName,
                        SelectedToOverwrite = s.SelectedToOverwrite,
                        TableName = s.TableName,
                        FieldName = s.FieldName,
                        FieldColumn = s.FieldColumn,
                        FieldAssignState = s.FieldAssignState,
                        DBValue = s.DBValue,
                        ExcelValue = s.ExcelValue,
                        UploadableValue = s.FieldName.ToLower() == CommonUtilities.IncExp.IncExpIndex.ToString().ToLower()
                        && (s.UploadableValue == null || s.UploadableValue == "") ? "1" : s.UploadableValue,
                        UdfFieldIndex = s.UdfFieldIndex,
                        UdfRowIndex = s.UdfRowIndex,
                        UdfColumnIndex = s.UdfColumnIndex,
                        FieldVisible = s.FieldVisible,
                        FieldLength = s.FieldLength
                    }).ToList();
                    break;
                case TableProcedures.SalesComparison:
                    ParcelData = ParcelData.Select(s => new CommonUtilities.DataFieldHeader
                    {
                        DataHeader = s.DataHeader,
                        FieldType = s.FieldType,
                        DataMapNameExist = s.DataMapNameExist,
                        MapName = s.MapName,
                        SelectedToOverwrite = s.SelectedToOverwrite,
                        TableName = s.TableName,
                        FieldName = s.FieldName,
                        FieldColumn = s.FieldColumn,
                        FieldAssignState = s.FieldAssignState,
                        DBValue = s.DBValue,
                        ExcelValue = s.ExcelValue,
                        UploadableValue = s.FieldName.ToLower() == CommonUtilities.UnitLease.UnitCount.ToString().ToLower()
                        && (s.UploadableValue == null || s.UploadableValue == "") ? "0" : s.UploadableValue,
                        UdfFieldIndex = s.UdfFieldIndex,
                        UdfRowIndex = s.UdfRowIndex,
                        UdfColumnIndex = s.UdfColumnIndex,
                        FieldVisible = s.FieldVisible,
                        FieldLength = s.FieldLength
                    }).ToList();
                    break;
                case TableProcedures.imageweb:
                    ParcelData = ParcelData.Select(s => new CommonUtilities.DataFieldHeader
                    {
                        DataHeader = s.DataHeader,
                        FieldType = s.FieldType,
                        DataMapNameExist = s.DataMapNameExist,
                        MapName = s.MapName,
                        SelectedToOverwrite = s.SelectedToOverwrite,
                        TableName = s.TableName,
                        FieldName = s.FieldName,
                        FieldColumn = s.FieldColumn,
                        FieldAssignState = s.FieldAssignState,
                        DBValue = s.DBValue,
                        ExcelValue = s.ExcelValue,
                        UploadableValue = s.FieldName.ToLower() == CommonUtilities.ImageWeb.ImageIndex.ToString().ToLower()
                        && (s.UploadableValue == null || s.UploadableValue == "") ? "1" : s.UploadableValue,
                        UdfFieldIndex = s.UdfFieldIndex,
                        UdfRowIndex = s.UdfRowIndex,
                        UdfColumnIndex = s.UdfColumnIndex,
                        FieldVisible = s.FieldVisible,
                        FieldLength = s.FieldLength
                    }).ToList();
                    break;
                default:
                    break;
            }
            return ParcelData;
        }
        /// <summary>
        /// Builds the parcel procedure's parameters from the parcel-table fields and runs it on the
        /// upload's transaction. No new result is created, so it reports into whatever dbResult
        /// holds when called.
        /// </summary>
        private CommonUtilities.DataBaseResults InsertNewParentParcelData(CommonUtilities.UploadRecordEntity InsertData, DataBaseHandler DBTransaction)
        {
            CommonUtilities.DataCollection dataCollection = new CommonUtilities.DataCollection();
            List<CommonUtilities.DataFieldHeader> Datalist = InsertData.MappedFieldValues.Where(s => s.TableName.ToLower().Trim() == TableProcedures.parcel.ToString().ToLower()).ToList();
            dataCollection = AddValuesToDataCollections(dataCollection, Datalist, TableProcedures.parcel);
            // These two values are set after the mapping, so they replace any mapped
            // AppraisalUsage or ReadyForUse.
            dataCollection.UpdateOrAdd("AppraisalUsage", "Comparable");
            dataCollection.UpdateOrAdd("ReadyForUse", 0);

            // SaveUpdateCompsData reads RowUniqueID after this call as the new parcel's ID, and
            // this flag on the handler requests it.
            DBTransaction.setRowUniqueID = true;
            DBTransaction.InsertData(CommonUtilities.CompsDBTable.UpsertParcel, dataCollection, dbResult, System.Data.CommandType.StoredProcedure);
            return dbResult;
        }      

        private CommonUtilities.DataBaseResults UpdateParcelData(CommonUtilities.UploadRecordEntity InsertData,
            DataBaseHandler DBTransaction, string ID)
        {
            CommonUtilities.DataCollection dataCollection = new CommonUtilities.DataCollection();
            List<CommonUtilities.DataFieldHeader> Datalist = InsertData.MappedFieldValues.Where(s => s.TableName.ToLower().Trim() == TableProcedures.parcel.ToString().ToLower()).ToList();
            dataCollection = AddValuesToDataCollections(dataCollection, Datalist, TableProcedures.parcel);

            // Updates call the same parcel procedure as inserts, with the mapped parcel fields and
            // the ID of the duplicate found in the database.
            dataCollection.UpdateOrAdd(CommonUtilities.ParcelFields.ID.ToString(), ID);
            // Unlike the insert path, setRowUniqueID is not set here, because the caller already
            // has the ID.
            DBTransaction.InsertData(CommonUtilities.CompsDBTable.UpsertParcel, dataCollection, dbResult, System.Data.CommandType.StoredProcedure);
            return dbResult;
        }
        #endregion

        #region New Fields
        /// <summary>
        /// Adds a field definition through the AddNewField procedure, stamped with the current time
        /// and user ID; no transaction is begun.
        /// </summary>
        public CommonUtilities.DataBaseResults SaveNewField(CommonUtilities.DataCollection dataCollection)
        {
            dbResult = new CommonUtilities.DataBaseResults();
            using (DataBaseHandler DBTransaction = new DataBaseHandler())
            {
                if (DataBaseHandler.isN1DBConnectionSuccess)
                {
                    // UpdateOrAdd replaces any LastModified or Editor the caller supplied.
                    dataCollection.UpdateOrAdd("LastModified", DateTime.Now);
                    dataCollection.UpdateOrAdd("Editor", DataBaseAdmin.N1UserID);
                    DBTransaction.InsertData(CommonUtilities.UDFDictionaryQuery.AddNewField, dataCollection, dbResult, System.Data.CommandType.StoredProcedure);
                }
            }

            return dbResult;
        }
        /// <summary>
        /// Runs the GetFieldsbyFieldName text query with the caller's parameters, with no
        /// transaction.
        /// </summary>
        public CommonUtilities.DataBaseResults GetFieldDetailsByFieldname(CommonUtilities.DataCollection dataCollection)
        {
            dbResult = new CommonUtilities.DataBaseResults();
            using (DataBaseHandler DBTransaction = new DataBaseHandler())
            {
                if (DataBaseHandler.isN1DBConnectionSuccess)
                {
                    DBTransaction.FetchData(CommonUtilities.UDFDictionaryQuery.GetFieldsbyFieldName, dataCollection, dbResult, System.Data.CommandType.Text);
                }
            }

            return dbResult;
        }
        /// <summary>
        /// Fetches dynamic table fields. Any exception is logged and replaced by one with a fixed
        /// message, so the caller loses the original type and stack trace, which remain only in the
        /// log.
        /// </summary>
        public CommonUtilities.DataBaseResults GetDynamicTableFields(CommonUtilities.DataCollection dataCollection)
        {
            dbResult = new CommonUtilities.DataBaseResults();
            using (DataBaseHandler DBTransaction = new DataBaseHandler())
            {
                if (DataBaseHandler.isN1DBConnectionSuccess)
                {
                    try
                    {
                        DBTransaction.FetchData(DBTableFields.FetchDynamiTableFields, dataCollection, dbResult, System.Data.CommandType.Text);
                    }
                    catch (Exception er)
                    {
                        logger.Error(er);
                        throw new Exception("Your are trying to access invalid database.");
                    }
                }
            }
            return dbResult;
        }
        /// <summary>
        /// Loads procedure parameter metadata into the static n1Web_SP_Details list. Only a MySQL
        /// connection is read, and on other server types the list is left as it was. Rows are
        /// appended without clearing, and the connection flag is not checked here.
        /// </summary>
        public void GetDynamicSPParam()
        {
            using (DataBaseHandler DBTransaction = new DataBaseHandler())
            {
                if (DataBaseAdmin.CurrentServerType == DataBaseAdmin.ServerType.Mysql)
                {
                    CommonUtilities.DataCollection dcollection = new CommonUtilities.DataCollection();
                    // Each row supplies a procedure name, parameter name and data type from the
                    // SPECIFIC_NAME, PARAMETER_NAME and DATA_TYPE columns.
                    IDataReader rData = DBTransaction.DataRead(DBTableFields.FetchSP_Parameters, dcollection);
                    while (rData.Read())
                    {
                        n1Web_SP_Details.Add(new CommonUtilities.N1SP_parameters
                        {
                            SP_Name = Convert.ToString(rData["SPECIFIC_NAME"]),
                            SP_Parameters_Name = Convert.ToString(rData["PARAMETER_NAME"]),
                            SP_Parameters_DataType = Convert.ToString(rData["DATA_TYPE"])
                        });
                    }
                    // The reader is closed after the loop, before the using block disposes the
                    // handler.
                    if (rData != null)
                    {
                        rData.Close();
                        rData = null;
                    }
                }
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// True only for SalesComparison and ImageWeb, compared ignoring case; the duplicate query
        /// addresses those tables by name and reads all others through DynamicView. A null name
        /// throws on ToLower.
        /// </summary>
        public static bool IsStaticTable(string tableName)
        {
            string staticTable = tableName.ToLower();
            if (staticTable == CommonUtilities.TableProcedures.SalesComparison.ToString().ToLower()
               || staticTable == CommonUtilities.TableProcedures.imageweb.ToString().ToLower())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the private database name held by DataBaseAdmin, unchanged.
        /// </summary>
        public string GetPrivateDBName()
        {
            return DataBaseAdmin.N1PrivateDB;
        }
        /// <summary>
        /// Returns the private user name held by DataBaseAdmin, unchanged.
        /// </summary>
        public string GetPrivateUserName()
        {
            return DataBaseAdmin.N1PrivateUser;
        }

        #endregion
    }
}
