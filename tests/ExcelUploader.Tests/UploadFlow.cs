using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BusinessLogicLayer;
using CommonUtilities;
using DataAccessLayer.ExcuteManager;
using static CommonUtilities.DuplicateCheckUserOptions;

namespace ExcelUploader.Tests
{
    /// <summary>
    /// The steps UploadExcelData takes from a chosen file to the upload, on the program's own
    /// classes: load the fields, read the sheet, auto-map by name, Test, then upload.
    /// </summary>
    internal sealed class UploadFlow : IDisposable
    {
        public readonly DBOperationsBLL Bll = new DBOperationsBLL();
        public readonly ExcelOperationsBLL Excel = new ExcelOperationsBLL();
        public List<DataFieldHeader> Fields;
        public List<DataRow> Rows;

        public UploadFlow(string path, params string[] duplicateCheckColumns)
        {
            Bll.GetDBTableFieldsAndType();
            // The window loads the procedures' parameters once a process; so does each flow.
            DBOperationDAL.n1Web_SP_Details.Clear();
            Bll.GetDynamicSPParam();
            var headers = Excel.FetchAllHeaderFromExcel(path);
            Fields = Excel.AddLeaseFields(Bll.LstCompsDBFields);
            foreach (var field in Fields.Where(f => f.FieldVisible))
            {
                string name = field.FieldColumn.Replace(" ", "").Replace("_", "").ToLower();
                var header = headers.FirstOrDefault(h => h.DataHeader.Replace(" ", "").Replace("_", "").ToLower() == name);
                if (header == null) continue;
                field.DataHeader = header.DataHeader;
                field.FieldAssignState = true;
                field.DuplicateCheck = duplicateCheckColumns.Contains(field.FieldColumn);
            }
            Rows = Excel.FetchDataFromExcel(path);
        }

        public List<TestReportFields> Test() => Excel.Validate_ExcelData(Fields, Rows, new ProgressBar());

        /// <summary>
        /// One row's fields with its sheet values and, when fields are ticked for the duplicate check,
        /// its derived figures and the parcels it duplicates.
        /// </summary>
        public List<DataFieldHeader> RecordOf(DataRow row, out List<DataRow> duplicates)
        {
            var record = ExcelOperationsBLL.FillExcelDataRowValuesToList(Fields.Select(f => new DataFieldHeader
            {
                DataHeader = f.DataHeader, FieldType = f.FieldType, FieldAssignState = f.FieldAssignState,
                FieldName = f.FieldName, FieldColumn = f.FieldColumn, DuplicateCheck = f.DuplicateCheck,
                TableName = f.TableName, UdfFieldIndex = f.UdfFieldIndex, UdfRowIndex = f.UdfRowIndex,
                UdfColumnIndex = f.UdfColumnIndex, FieldVisible = f.FieldVisible, FieldLength = f.FieldLength
            }).ToList(), row);
            duplicates = new List<DataRow>();
            if (record.Any(f => f.DuplicateCheck))
            {
                record = new BusinessFormula().CalculateAllFields(record, BusinessFormula.ValueFrom.ExcelValue);
                duplicates = Bll.CheckForDuplicateRecords(record, TableProcedures.Comps_Table.ToString());
            }
            if (duplicates.Count > 0)
                record = ExcelOperationsBLL.Fill_DBDataRowValues_ToList(record, duplicates[0]);
            return record;
        }

        public DataBaseResults Upload(UploadOption option, Func<List<DataFieldHeader>, List<DataFieldHeader>> edit = null)
        {
            var records = Rows.Select(row =>
            {
                var fields = RecordOf(row, out var duplicates);
                return new UploadRecordEntity
                {
                    MappedFieldValues = edit == null ? fields : edit(fields),
                    ID = duplicates.Count > 0 ? duplicates[0]["ID"].ToString() : "0",
                    uploadType = option,
                    canUpload = true,
                    PropertyImageLocation = fields.Where(f => f.FieldName == "FilePath").Select(f => f.ExcelValue).FirstOrDefault()
                };
            }).ToList();
            return Bll.SaveOrUpdateExcelDataToDB(records, TableProcedures.Comps_Table.ToString(), new ProgressBar());
        }

        public void Dispose() => Excel.Dispose();
    }
}
