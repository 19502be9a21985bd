/*
 * Loads field definitions and saved column mappings through the database layer, and prepares
 * spreadsheet records for upload. Most public methods pass a DataCollection to a DBOperationDAL
 * call and turn the first table of the returned DataSet into DataFieldHeader lists. An upload uses
 * CheckForDuplicateRecords to find matching rows, then SaveOrUpdateExcelDataToDB. That method
 * picks each field's value by the record's upload option, runs BusinessFormula over the record and
 * hands the records to the DAL. The dbResult and dataCollection fields are overwritten by many
 * calls, so they reflect only the latest one.
 */
using CommonUtilities;
using DataAccessLayer;
using DataAccessLayer.ExcuteManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace BusinessLogicLayer
{
    public class DBOperationsBLL
    {
        /// <summary>
        /// GetDataMapNames passes this field as its argument. CheckForDuplicateRecords,
        /// AddDuplicateFieldsData and SaveNewField replace it, so GetDataMapNames sends whatever
        /// was stored last.
        /// </summary>
        DataCollection dataCollection = new DataCollection();
        /// <summary>
        /// Holds the result of the most recent DAL call made by any method here, not one result per
        /// method.
        /// </summary>
        DataBaseResults dbResult = new DataBaseResults();
        DBOperationDAL dbOperationDAL = new DBOperationDAL();
        BusinessFormula businessFormulas = new BusinessFormula();

        public List<DataFieldHeader> LstCompsDBFields { get; set; }

        public List<DataFieldHeader> LstUDFDBFields { get; set; }

        public List<DataFieldHeader> LstDBFielddataType { get; set; }

        /// <summary>
        /// Replaced by the returned DataSet when GetDBTableFieldsAndType gets a successful field
        /// lookup. On failure it keeps its earlier value.
        /// </summary>
        public DataSet dsDBFields = new DataSet();

        /// <summary>
        /// Each row yields a header with only MapName set from map_name. A failed call gives an
        /// empty list rather than null.
        /// </summary>
        public List<DataFieldHeader> GetDataMapNames()
        {
            List<DataFieldHeader> lstDataMapNames = new List<DataFieldHeader>();

            dbResult = dbOperationDAL.GetDataMapNames(dataCollection);

            if (dbResult.IsSuccess)
            {
                for (int i = 0; i < dbResult.ResultDataSet.Tables[0].Rows.Count; i++)
                {
                    lstDataMapNames.Add(new DataFieldHeader()
                    {
                        MapName = dbResult.ResultDataSet.Tables[0].Rows[i]["map_name"].ToString()
                    });
                }
            }

            return lstDataMapNames;
        }

        public DataBaseResults DeleteExistingMapping(DataCollection dataCollection)
        {
            return dbOperationDAL.DeleteExistingMapping(dataCollection);
        }

        /// <summary>
        /// Rebuilds LstCompsDBFields from the field table, then hides the fields that have no
        /// matching column in the dynamic result. The field rows are kept even when the second
        /// lookup fails or throws.
        /// </summary>
        public void GetDBTableFieldsAndType()
        {
            DataColumnCollection dynSPFields = null;
            LstCompsDBFields = new List<DataFieldHeader>();
            LstDBFielddataType = new List<DataFieldHeader>();
            dbResult = dbOperationDAL.GetDBTableFields(new DataCollection());

            if (dbResult.IsSuccess)
            {
                dsDBFields = dbResult.ResultDataSet;
                dsDBFields.Tables[0].TableName = "Comps_Table";

                FillDBDictionaryToList(LstCompsDBFields, dsDBFields.Tables[0]);

                // Any exception from the dynamic lookup is caught and leaves dynSPFields null, so
                // no field is hidden and the method still completes.
                try
                {
                    dbResult = dbOperationDAL.GetDynamicTableFields(new DataCollection());
                    if (dbResult.IsSuccess)
                    {
                        dynSPFields = dbResult.ResultDataSet.Tables[0].Columns;
                    }
                }
                catch
                {

                }

                // This step only hides fields and never shows one. For example, FieldColumn "Lot
                // Size" checked against dynamic columns {"Price"} is set invisible. Rows whose
                // TableName is SP_S_COMP_INVALID keep the visibility stored in the table.
                if (dynSPFields != null)
                {
                    foreach (DataFieldHeader dbFields in LstCompsDBFields)
                    {
                        if (dbFields.TableName != "SP_S_COMP_INVALID")
                        {
                            if (!dynSPFields.Contains(dbFields.FieldColumn))
                            {
                                dbFields.FieldVisible = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends one header per row to the given list without clearing it first. The index,
        /// visibility and length columns go through Convert.ToInt32 or Convert.ToBoolean, which
        /// throw on DBNull, so those columns must hold values. A null in a string column becomes an
        /// empty string.
        /// </summary>
        private void FillDBDictionaryToList(List<DataFieldHeader> fieldList, DataTable fieldDataTable)
        {
            for (int i = 0; i < fieldDataTable.Rows.Count; i++)
            {
                fieldList.Add(new DataFieldHeader()
                {
                    TableName = fieldDataTable.Rows[i]["table_name"].ToString(),
                    FieldName = fieldDataTable.Rows[i]["FieldName"].ToString(),
                    FieldColumn = fieldDataTable.Rows[i]["FieldColumn"].ToString(),
                    FieldType = DataTypeFormat.GetCommonDataType(Convert.ToString(fieldDataTable.Rows[i]["FieldType"])),
                    UdfFieldIndex = Convert.ToInt32(fieldDataTable.Rows[i]["udf_FieldIndex"]),
                    UdfRowIndex = Convert.ToInt32(fieldDataTable.Rows[i]["udf_RowIndex"]),
                    UdfColumnIndex = Convert.ToInt32(fieldDataTable.Rows[i]["udf_ColumnIndex"]),
                    FieldVisible = Convert.ToBoolean(fieldDataTable.Rows[i]["field_visible"]),
                    DisplayFormat = Convert.ToString(fieldDataTable.Rows[i]["DisplayFormat"]),
                    FieldLength = Convert.ToInt32(fieldDataTable.Rows[i]["Data_Length"])
                });
            }
        }

        /// <summary>
        /// Sends the whole list and the map header in a single DAL call, and keeps the result in
        /// dbResult as well as returning it.
        /// </summary>
        public DataBaseResults SaveMapping(List<DataCollection> lstDataCollections, DataFieldHeader dataMapsEntity)
        {
            dbResult = dbOperationDAL.SaveMapping(lstDataCollections, dataMapsEntity);
            return dbResult;
        }

        /// <summary>
        /// Reads table_field into FieldName, not FieldColumn. It reads duplicate_check into
        /// DuplicateCheck, which later decides which fields CheckForDuplicateRecords tests.
        /// </summary>
        public List<DataFieldHeader> GetDataMappingByName(DataCollection dataCollection)
        {
            List<DataFieldHeader> listMapData = new List<DataFieldHeader>();

            dbResult = dbOperationDAL.GetDataMappingByName(dataCollection);

            if (dbResult.IsSuccess)
            {
                for (int i = 0; i < dbResult.ResultDataSet.Tables[0].Rows.Count; i++)
                {
                    listMapData.Add(new DataFieldHeader()
                    {
                        MapName = dbResult.ResultDataSet.Tables[0].Rows[i]["map_name"].ToString(),
                        TableName = dbResult.ResultDataSet.Tables[0].Rows[i]["table_name"].ToString(),
                        FieldName = dbResult.ResultDataSet.Tables[0].Rows[i]["table_field"].ToString(),
                        DataHeader = dbResult.ResultDataSet.Tables[0].Rows[i]["data_header"].ToString(),
                        DuplicateCheck = Convert.ToBoolean(dbResult.ResultDataSet.Tables[0].Rows[i]["duplicate_check"])
                    });
                }
            }

            return listMapData;

        }

        /// <summary>
        /// Returns the rows that match the record's duplicate-check fields. When no field
        /// qualifies, no DAL call is made and the list is empty.
        /// </summary>
        public List<DataRow> CheckForDuplicateRecords(List<DataFieldHeader> lstMappingFieldsWithValue, string DBTable)
        {
            List<DataRow> lstDuplicateRecord = new List<DataRow>();

            dbResult = new DataBaseResults();

            // Only fields flagged for the check and holding a non-empty spreadsheet value are
            // used. For example, A(check, "x"), B(check, "") and C(no check, "y") leave only A.
            List<DataFieldHeader> fieldsToCheckDuplicates = lstMappingFieldsWithValue.
                Where(s => s.DuplicateCheck && !string.IsNullOrEmpty(s.ExcelValue))
                .ToList();

            if (fieldsToCheckDuplicates.Count > 0)
            {
                dataCollection = AddDuplicateFieldsData(fieldsToCheckDuplicates);

                dbResult = dbOperationDAL.GetDuplicateRecords(fieldsToCheckDuplicates, dataCollection, DBTable);

                // The rows are read whenever a DataSet came back. IsSuccess is not consulted here.
                if (dbResult.ResultDataSet != null)
                {
                    lstDuplicateRecord = dbResult.ResultDataSet.Tables[0].AsEnumerable().ToList();
                }
            }

            return lstDuplicateRecord;

        }

        /// <summary>
        /// Each key is the FieldColumn with every space removed, so "Sale  Price" becomes
        /// "SalePrice". Each value is the field's ExcelValue. The method also replaces the shared
        /// dataCollection field with the collection it returns.
        /// </summary>
        private DataCollection AddDuplicateFieldsData(List<DataFieldHeader> fieldsToCheckDuplicates)
        {
            dataCollection = new DataCollection();

            for (int i = 0; i < fieldsToCheckDuplicates.Count; i++)
            {
                dataCollection.Add(
                    fieldsToCheckDuplicates[i].FieldColumn.Replace("  ", "").Replace(" ", "")
                    , fieldsToCheckDuplicates[i].ExcelValue);
            }

            return dataCollection;
        }

        /// <summary>
        /// Mutates each record in place. MappedFieldValues is replaced first by the value-picking
        /// step and then by the calculated fields. The same record objects go to the DAL together
        /// with the progress bar.
        /// </summary>
        public DataBaseResults SaveOrUpdateExcelDataToDB(List<UploadRecordEntity> uploadableRecords, string DBTable, ProgressBar pgLoadingbar)
        {
            foreach (UploadRecordEntity record in uploadableRecords)
            {
                record.MappedFieldValues = GenerateNewUploadableValue(record.MappedFieldValues, record.uploadType);
            }
            // The derived figures are worked out from the values that are written.
            dbResult = dbOperationDAL.SaveUpdateCompsData(GetAllCalculated(uploadableRecords), pgLoadingbar);
            return dbResult;

        }

        /// <summary>
        /// A new BusinessFormula is made for each record, so no instance is shared between records.
        /// The businessFormulas field ends up holding the one made for the last record. The input
        /// list itself is returned.
        /// </summary>
        private List<UploadRecordEntity> GetAllCalculated(List<UploadRecordEntity> UploadableRecords
            )
        {
            foreach (UploadRecordEntity record in UploadableRecords)
            {
                businessFormulas = new BusinessFormula();
                record.MappedFieldValues = businessFormulas.CalculateAllFields(record.MappedFieldValues, BusinessFormula.ValueFrom.UploadValue);
            }
            return UploadableRecords;
        }

        /// <summary>
        /// Builds copies of the headers and sets UploadableValue according to the option.
        /// InsertNewRecord always takes ExcelValue. OverwriteAll takes ExcelValue when
        /// FieldAssignState is true, and DBValue otherwise. OverwriteSelected makes the same choice
        /// by SelectedToOverwrite. Any other option returns the input list unchanged.
        /// </summary>
        private List<DataFieldHeader> GenerateNewUploadableValue(List<DataFieldHeader> ListUploadableData, DuplicateCheckUserOptions.UploadOption uploadOption)
        {
            if (uploadOption == DuplicateCheckUserOptions.UploadOption.InsertNewRecord)
            {
                // The copies carry only the properties listed here. Others, such as
                // DuplicateCheck, are not copied over.
                ListUploadableData = ListUploadableData.Select(s => new DataFieldHeader
                {
                    DataHeader = s.DataHeader,
                    FieldType = s.FieldType,
                    DataMapNameExist = s.DataMapNameExist,
                    DBValue = s.DBValue,
                    ExcelValue = s.ExcelValue,
                    FieldAssignState = s.FieldAssignState,
                    MapName = s.MapName,
                    SelectedToOverwrite = s.SelectedToOverwrite,
                    FieldName = s.FieldName,
                    FieldColumn = s.FieldColumn,
                    TableName = s.TableName,
                    UploadableValue = s.ExcelValue,
                    UdfFieldIndex = s.UdfFieldIndex,
                    UdfRowIndex = s.UdfRowIndex,
                    UdfColumnIndex = s.UdfColumnIndex,
                    FieldVisible = s.FieldVisible,
                    DisplayFormat = s.DisplayFormat,
                    FieldLength = s.FieldLength
                }).ToList();
            }
            else if (uploadOption == DuplicateCheckUserOptions.UploadOption.OverwriteAll)
            {
                // For example, with ExcelValue "250" and DBValue "240", FieldAssignState true
                // gives "250" and false gives "240".
                ListUploadableData = ListUploadableData.Select(s => new DataFieldHeader
                {
                    DataHeader = s.DataHeader,
                    FieldType = s.FieldType,
                    DataMapNameExist = s.DataMapNameExist,
                    DBValue = s.DBValue,
                    ExcelValue = s.ExcelValue,
                    FieldAssignState = s.FieldAssignState,
                    MapName = s.MapName,
                    SelectedToOverwrite = s.SelectedToOverwrite,
                    FieldName = s.FieldName,
                    FieldColumn = s.FieldColumn,
                    TableName = s.TableName,
                    UploadableValue = s.FieldAssignState ? s.ExcelValue : s.DBValue,
                    UdfFieldIndex = s.UdfFieldIndex,
                    UdfRowIndex = s.UdfRowIndex,
                    UdfColumnIndex = s.UdfColumnIndex,
                    FieldVisible = s.FieldVisible,
                    DisplayFormat = s.DisplayFormat,
                    FieldLength = s.FieldLength
                }).ToList();
            }
            else if (uploadOption == DuplicateCheckUserOptions.UploadOption.OverwriteSelected)
            {
                ListUploadableData = ListUploadableData.Select(s => new DataFieldHeader
                {
                    DataHeader = s.DataHeader,
                    FieldType = s.FieldType,
                    DataMapNameExist = s.DataMapNameExist,
                    DBValue = s.DBValue,
                    ExcelValue = s.ExcelValue,
                    FieldAssignState = s.FieldAssignState,
                    MapName = s.MapName,
                    SelectedToOverwrite = s.SelectedToOverwrite,
                    FieldName = s.FieldName,
                    FieldColumn = s.FieldColumn,
                    TableName = s.TableName,
                    UploadableValue = s.SelectedToOverwrite ? s.ExcelValue : s.DBValue,
                    UdfFieldIndex = s.UdfFieldIndex,
                    UdfRowIndex = s.UdfRowIndex,
                    UdfColumnIndex = s.UdfColumnIndex,
                    FieldVisible = s.FieldVisible,
                    DisplayFormat = s.DisplayFormat,
                    FieldLength = s.FieldLength
                }).ToList();
            }

            return ListUploadableData;
        }

        /// <summary>
        /// Builds the new field's parameters and looks the label up through
        /// GetFieldDetailsByFieldname. The field is saved only when that lookup returns no rows.
        /// </summary>
        public DataBaseResults SaveNewField(string fieldName, string fieldType, string fieldFormat, string fieldDescription)
        {
            dataCollection = new DataCollection();
            dataCollection.Add("ID", 0);
            // FieldName has every space removed, while FieldColumn keeps the inner spaces. For
            // example, " Lot Size " gives FieldName "LotSize" and FieldColumn "Lot Size".
            dataCollection.Add("FieldName", fieldName.Replace(" ", "").Trim());
            dataCollection.Add("FieldColumn", fieldName.Trim());
            dataCollection.Add("TableID", 0);
            dataCollection.Add("FieldType", fieldType);
            dataCollection.Add(UDFDictionary.FieldIndex.ToString(), 0);
            dataCollection.Add("RowIndex", 0);
            dataCollection.Add("FieldFormat", fieldFormat);
            dataCollection.Add("FieldSetMask", "30");
            dataCollection.Add("FieldDescription", fieldDescription);

            dbResult = dbOperationDAL.GetFieldDetailsByFieldname(dataCollection);

            // Both branches need a live N1 connection and a lookup that ran. Otherwise the lookup
            // result is returned unchanged, with its error, and nothing is saved.
            if (!dbResult.IsSuccess)
            {
                return dbResult;
            }
            // Any row returned by the lookup counts as a clash. The lookup result is then turned
            // into a failure carrying the message below, and nothing is saved.
            if (DataBaseHandler.isN1DBConnectionSuccess && dbResult.ResultDataSet.Tables[0].Rows.Count > 0)
            {
                dbResult.IsSuccess = false;
                dbResult.ErrorMessage = "The entered field label already exists, please change the field label.";
            }
            else if (DataBaseHandler.isN1DBConnectionSuccess)
            {
                // On success, the same parameter collection used for the lookup is sent to the
                // save, and the save result replaces the lookup result.
                dbResult = dbOperationDAL.SaveNewField(dataCollection);
            }

            return dbResult;
        }

        /// <summary>
        /// Nothing is returned. Whatever the call loads stays inside the DAL.
        /// </summary>
        public void GetDynamicSPParam()
        {
            dbOperationDAL.GetDynamicSPParam();
        }

        public string GetPrivateDBName()
        {
            return dbOperationDAL.GetPrivateDBName();
        }

        public string GetPrivateUserName()
        {
            return dbOperationDAL.GetPrivateUserName();
        }

    }
}
