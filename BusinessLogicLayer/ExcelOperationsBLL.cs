/*
 * Reads the first worksheet of an Excel workbook through Excel COM interop, turns its header row
 * and data rows into DataFieldHeader and DataRow lists, checks each mapped column against a field
 * type, and writes report lists out to new, visible Excel workbooks. FetchDataFromExcel first runs
 * FetchAllHeaderFromExcel, which fills the shared lstExcelFields; the data read then uses that
 * list for column names and positions, and AddLeaseFields counts headers in it. Validate_ExcelData
 * walks the mapped fields and calls TestExceldataType for each one. TestExceldataType hands each
 * cell to Validate_Data through the shared validated_DataValue field and writes the normalized
 * text back into the rows. The two static Fill methods copy database and Excel values into mapped
 * field headers and convert both sides to the same text formats. Each read method starts its own
 * Excel process and, in finally, closes, kills and releases it.
 */
using BusinessLogicLayer;
using CommonUtilities;
using DataAccessLayer.ExcuteManager;
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;


namespace BusinessLogicLayer
{
   /// <summary>
   /// Disposal covers only the handle field. Each method that uses Excel starts and shuts down its
   /// own Excel instance.
   /// </summary>
   public class ExcelOperationsBLL : IDisposable
    {
        /// <summary>
        /// Scratch value shared by TestExceldataType and Validate_Data. The caller stores the raw
        /// cell text here before each Validate_Data call, and Validate_Data may overwrite it with a
        /// normalized form that the caller then writes back into the row.
        /// </summary>
        private string validated_DataValue = "";
        /// <summary>
        /// Rows produced by FetchDataFromExcel. The list is replaced with a new one on each call.
        /// </summary>
        public List<DataRow> lstExcelData = new List<DataRow>();
        /// <summary>
        /// Header text with its 1-based sheet column index stored as a string.
        /// FetchAllHeaderFromExcel fills it, and FetchDataFromExcel and AddLeaseFields read it, so
        /// the header fetch must run first on the same instance.
        /// </summary>
        public List<DataFieldHeader> lstExcelFields = new List<DataFieldHeader>();
        /// <summary>
        /// Static, so every instance and both static Fill methods log through the same Logger.
        /// </summary>
        public static Logger logger = new Logger();
        /// <summary>
        /// Wraps IntPtr.Zero and is used only by Dispose(bool).
        /// </summary>
        private SafeHandle handle = new SafeFileHandle(IntPtr.Zero, true);

        /// <summary>
        /// Set once Dispose(bool) has run, so later calls return early.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Database column names whose decimal values must not exceed 1. Matching is exact and
        /// case-sensitive through Contains, so "cap rate" would not match.
        /// </summary>
        public static string[] percentFields = new string[] { "Cap Rate", "Equalization Ratio", "Expense Ratio", "Occupancy", "Percent Office", "Vacancy" };
        /// <summary>
        /// Fetch the excel header for mapping
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public List<DataFieldHeader> FetchAllHeaderFromExcel(string fileName)
        {
            // Reset at the start. If the read fails partway, this field keeps the headers added so
            // far in sheet order, while the caller receives an empty list.
            lstExcelFields = new List<DataFieldHeader>();

            // A new Excel instance is started on every call, and the finally block shuts it down.
            Excel.Application xlApp = new Excel.Application();
            Excel.Workbook xlWorkbook = null;
            Excel.Worksheet xlWorksheet = null;

            try
            {

                // A path that cannot be opened throws here, and the catch block below handles it.
                xlWorkbook = xlApp.Workbooks.Open(fileName);

                // Sheets is 1-based, so only the first sheet is read.
                xlWorksheet = (Excel.Worksheet)xlWorkbook.Sheets[1];

                Excel.Range excelRng;

                // The scan runs from column 1 up to the UsedRange column count and reads only row
                // 1.
                int ColumnCount = xlWorksheet.UsedRange.Cells.Columns.Count;

                string colValue = "";

                for (int ii = 1; ii <= ColumnCount; ii++)
                {
                    // Each cell is read with its own COM call.
                    excelRng = (Excel.Range)xlWorksheet.Cells[1, ii];

                    if (excelRng.Value != null)
                    {
                        // Non-text headers are converted to text, so a numeric header 5 becomes
                        // "5".
                        colValue = Convert.ToString(excelRng.Value).Trim();
                       
                        if (!string.IsNullOrWhiteSpace(colValue))
                        {
                            // The column index is kept as a string, and FetchDataFromExcel
                            // converts it back with Convert.ToInt32. Columns with blank headers
                            // are never added, so their data is never read.
                            lstExcelFields.Add(new DataFieldHeader() { DataHeader =colValue, DataHeaderColAddress=Convert.ToString(ii) });
                            
                        }
                    }
                }

                // Sorting by header text changes only list order. Each entry keeps its own column
                // index, so cell lookups are not affected.
                lstExcelFields = lstExcelFields.OrderBy(s => s.DataHeader).ToList();
                return lstExcelFields;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                // Failures are logged, and callers get an empty list instead of an exception.
                return new List<DataFieldHeader>(); 
            }
            finally
            {
                // With alerts off, closing the workbooks discards them without a save prompt that
                // would block Close.
                xlApp.DisplayAlerts = false;
                xlApp.Workbooks.Close();
                xlApp.Quit();

                try
                {
                    // The out value from GetWindowThreadProcessId is the id of the process that
                    // owns Excel's main window, and it is passed straight to GetProcessById.
                    int hwnd = 0;
                    if (xlApp != null && xlApp.Workbooks != null)
                    {
                        NativeMethods.GetWindowThreadProcessId(new IntPtr(xlApp.Hwnd), out hwnd);
                        // Kill ends the Excel process outright after Quit. If the lookup or Kill
                        // throws, the ReleaseComObject calls below are skipped and the error is
                        // logged.
                        Process.GetProcessById(hwnd).Kill();
                       
                    }


                    if (xlWorksheet != null)
                    {
                        // COM references are released from the innermost object outward:
                        // worksheet, then workbook, then application.
                        Marshal.ReleaseComObject(xlWorksheet);
                    }

                    if (xlWorkbook != null)
                    {
                        Marshal.ReleaseComObject(xlWorkbook);
                    }

                    if (xlApp != null)
                    {
                        Marshal.ReleaseComObject(xlApp);
                    }
                }
                catch(Exception e)
                {
                    logger.Error(e);
                }

                // The locals are cleared and a collection is forced, so any remaining runtime
                // callable wrappers for the Excel objects can be collected.
                xlWorksheet = null;
                xlWorkbook = null;
                xlApp = null;
                GC.Collect();
                
            }
        }

        /// <summary>
        /// Fetch the excel data for importing
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public List<DataRow> FetchDataFromExcel(string fileName)
        {
            // Reset per call. If the read throws partway, this field keeps the rows added so far,
            // but the method returns an empty list.
            lstExcelData = new List<DataRow>();

            // The return value is ignored, and the method relies on lstExcelFields. This opens and
            // closes the workbook once before the second open below. If the header read fails, the
            // list is empty, no columns are created and no rows come back.
            FetchAllHeaderFromExcel(fileName);

            // A separate Excel instance from the one the header pass used.
            Excel.Application xlApp = new Excel.Application();


            // Every column is typed string, so all values are held as trimmed text whatever their
            // type in the sheet.
            DataTable rawDataExcel = new DataTable("dtExcelData");

            Excel.Workbook xlWorkbook = null;
            Excel.Worksheet xlWorksheet = null;

            try
            {

                xlWorkbook = xlApp.Workbooks.Open(fileName);

                xlWorksheet = (Excel.Worksheet)xlWorkbook.Sheets[1];
                Excel.Range excelRng;

                // Data rows are read from row 2 through the UsedRange row count. For example, a
                // count of 5 reads rows 2 to 5 and yields at most 4 DataRows.
                int RowCount = xlWorksheet.UsedRange.Cells.Rows.Count;

                string colValue = "";

                foreach (DataFieldHeader fields in lstExcelFields)
                {
                    // Columns are created in sorted header order. Two headers with the same text
                    // make Columns.Add throw DuplicateNameException, which the catch turns into an
                    // empty result.
                    rawDataExcel.Columns.Add(fields.DataHeader, typeof(string));
                }
                DataRow newRows;
                colValue = "";
                for (int ii = 2; ii <= RowCount; ii++)
                {
                    // Tracks whether any mapped cell in this sheet row had a non-null value. Rows
                    // with none are dropped.
                    bool isRowProcess = false;
                    newRows = rawDataExcel.NewRow();
                    foreach (DataFieldHeader fields in lstExcelFields)
                    {
                        // The stored header column index locates the cell, so sorting the headers
                        // does not change which cells are read.
                        excelRng = (Excel.Range)xlWorksheet.Cells[ii, Convert.ToInt32(fields.DataHeaderColAddress)];

                        if (excelRng.Value != null)
                        {
                            colValue = Convert.ToString(excelRng.Value);
                            colValue = colValue.Trim();
                            // This is set even when the trimmed text is empty, so a row whose only
                            // content is spaces is still kept.
                            isRowProcess = true;
                                
                            // Cells whose Value is null are never assigned and stay DBNull in the
                            // row.
                            newRows[fields.DataHeader] =colValue;

                        }

                    }
                    if (isRowProcess)
                    {
                        // Rows from NewRow are never added to rawDataExcel.Rows. The list holds
                        // detached rows that still carry the table's columns, so lookups by header
                        // name work on them.
                        lstExcelData.Add(newRows);
                       
                    }

                }
                return lstExcelData;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                // Errors are logged and an empty list is returned.
                return new List<DataRow>();
            }
            finally
            {
                // Same shutdown sequence as in FetchAllHeaderFromExcel: close without prompts,
                // quit, kill the process, release COM references, collect.
                xlApp.DisplayAlerts = false;
                xlApp.Workbooks.Close();
                xlApp.Quit();

                try
                {

                    int hwnd = 0;
                    if (xlApp != null && xlApp.Workbooks != null)
                    {
                       
                        NativeMethods.GetWindowThreadProcessId(new IntPtr(xlApp.Hwnd), out hwnd);
                        Process.GetProcessById(hwnd).Kill();
                    }


                    if (xlWorksheet != null)
                    {
                        Marshal.ReleaseComObject(xlWorksheet);
                    }

                    if (xlWorkbook != null)
                    {
                        Marshal.ReleaseComObject(xlWorkbook);
                    }

                    if (xlApp != null)
                    {
                        Marshal.ReleaseComObject(xlApp);
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e);
                }

                xlWorksheet = null;
                xlWorkbook = null;
                xlApp = null;
                GC.Collect();
               
               
              
            }
        }
      

        /// <summary>
        /// exports updated list
        /// </summary>
        public void ExportUpdateList()
        {
            
            // Reads the static list held by DBOperationDAL. When it is empty, no Excel instance is
            // started.
            List<ExportPropList> exportList = DBOperationDAL.exportPropList;
            if (exportList.Count > 0)
            {
                
                // The xlWBATWorksheet template creates a workbook with a single worksheet.
                Excel.Application application = new Excel.Application();
                application.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
                Excel.Sheets worksheets = null;
                try
                {
                    

                    worksheets = application.Sheets;
                    // The new sheet is inserted before the template sheet and becomes the active
                    // sheet, which is why the application.Cells writes below land on it.
                    var readingSheet = (Excel.Worksheet)worksheets.Add(worksheets[1], Type.Missing, Type.Missing, Type.Missing);
                    readingSheet.Name = "Updated_Parcel_List";
                    // Headers go in row 1 and data starts at row 2, so three list entries fill
                    // rows 2 to 4.
                    int row = 1;
                    application.Cells[row, 1] = "Status";
                    application.Cells[row, 2] = "Parcel ID";
                    application.Cells[row, 3] = "Property Name";
                    application.Cells[row, 4] = "Address";
                    application.Cells[row, 5] = "City";
                    application.Cells[row, 6] = "County";
                    application.Cells[row, 7] = "State";
                    row++;
                    // Each entry writes its seven columns with seven separate COM cell
                    // assignments.
                    for (int i = 0; i < exportList.Count; i++)
                    {
                        application.Cells[row, 1] = exportList[i].Status;
                        application.Cells[row, 2] = exportList[i].PID;
                        application.Cells[row, 3] = exportList[i].PropertyName;
                        application.Cells[row, 4] = exportList[i].Address;
                        application.Cells[row, 5] = exportList[i].City;
                        application.Cells[row, 6] = exportList[i].County;
                        application.Cells[row, 7] = exportList[i].State;
                        row++;
                       
                    }

                    // After autofitting, the last sheet is deleted. Because the new sheet was
                    // inserted first, the last sheet is the original blank template sheet.
                    application.Columns.AutoFit();
                    ((Excel.Worksheet)application.ActiveWorkbook.Sheets[application.ActiveWorkbook.Sheets.Count]).Delete();
                    // On success, Excel is made visible with the new workbook and left running.
                    // This method does not close or release it.
                    application.Visible = true;

                }
                catch (Exception e1)
                {
                    // The export list is attached to the exception's Data before logging, so the
                    // log shows the data being written.
                    e1.Data.Add("Exports", exportList);
                    logger.Error(e1);
                }

            }
        }

        /// <summary>
        /// Export Unmapped Custom Fields
        /// </summary>
        /// <param name="exportList"></param>
        public void ExportUnmappedExcelList(List<string> exportList)
        {
            
            // An empty list produces no workbook and starts no Excel instance.
            if (exportList.Count > 0)
            {

                // The workbook reference is kept so the error path below can release it.
                Excel.Application application = new Excel.Application();
                Excel.Workbook workbook = application.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
                Excel.Sheets worksheets = null;
                Excel.Worksheet readingSheet = null;
                try
                {

                    worksheets = application.Sheets;
                    // Same layout as ExportUpdateList: the new sheet goes before the template
                    // sheet and becomes active.
                    readingSheet = (Excel.Worksheet)worksheets.Add(worksheets[1], Type.Missing, Type.Missing, Type.Missing);
                    readingSheet.Name = "Unmapped_Excel_Fields";
                    int row = 1;
                    // A single column: the header in row 1, then one field name per row from row
                    // 2.
                    application.Cells[row, 1] = "Excel Field Name";
                    row++;

                    for (int i = 0; i < exportList.Count; i++)
                    {
                        application.Cells[row, 1] = exportList[i];
                        row++;
                       

                    }
                    // Removes the trailing template sheet, leaving only the named sheet.
                    application.Columns.AutoFit();
                    ((Excel.Worksheet)application.ActiveWorkbook.Sheets[application.ActiveWorkbook.Sheets.Count]).Delete();
                    // On success, Excel stays open and visible. Only the failure path below shuts
                    // it down.
                    application.Visible = true;
                }
                catch (Exception e)
                {
                    // After logging the failure, Excel is closed, killed and released. The nested
                    // try blocks make any error during this cleanup get logged rather than escape
                    // the method.
                    logger.Error(e);
                    try
                    {

                        // Alerts are turned off so closing the unsaved workbook does not wait on a
                        // prompt.
                        application.DisplayAlerts = false;
                        application.Workbooks.Close();
                        application.Quit();

                        try
                        {

                            int hwnd = 0;
                            if (application != null && application.Workbooks != null)
                            {

                                // Same process-id lookup and Kill as in the read methods. If it
                                // throws, the COM releases below are skipped.
                                NativeMethods.GetWindowThreadProcessId(new IntPtr(application.Hwnd), out hwnd);
                                Process.GetProcessById(hwnd).Kill();
                            }


                            if (readingSheet != null)
                            {
                                Marshal.ReleaseComObject(readingSheet);
                            }

                            if (workbook != null)
                            {
                                Marshal.ReleaseComObject(workbook);
                            }

                            if (application != null)
                            {
                                Marshal.ReleaseComObject(application);
                            }
                        }
                        catch (Exception e1)
                        {
                            logger.Error(e1);
                        }

                        readingSheet = null;
                        workbook = null;
                        application = null;
                        // The locals are cleared and a collection is forced to let the released
                        // wrappers be collected.
                        GC.Collect();
                    }
                    catch(Exception ex)
                    {
                        logger.Error(ex);
                    }

                }

            }
        }

        //check if the filepath is exist or not
        private bool Validate_FilePath(string DataValue)
        {
            
            // File.Exists returns false, without throwing, for missing, empty, malformed or
            // inaccessible paths. A relative path is checked against the current working
            // directory.
            return File.Exists(DataValue);
        }

        /// <summary>
        /// Validates the format type and Validate the data before adding to the db
        /// </summary>
        /// <param name="DataValue"></param>
        /// <param name="FieldType"></param>
        /// <returns></returns>
        private bool Validate_Data(string DataValue, string FieldType,string DBColName, int data_Length)
        {

            // Starts invalid. A type branch that matches nothing, such as a boolean value like
            // "yes", leaves it false.
            bool Valid = false;
            // Only the string and boolean types are compared case-insensitively. The decimal, date
            // and int branches need FieldType to equal the constant exactly, and any other value
            // falls to the final else.
            if (FieldType.ToLower() == DataTypeFormat.N1DataType.n1Str.ToLower())
            {
                //validate string
                if (data_Length>0 && DataValue.Length > data_Length)
                {
                    // A data_Length of zero or less means no limit. With a limit of 50, a
                    // 51-character value fails and a 50-character value passes.
                    Valid = false;
                }
                else
                {
                    Valid = true;
                }
              
            }
            else if (FieldType.ToLower() == DataTypeFormat.N1DataType.n1Bool.ToLower())
            {

                //validate boolean
                if (validated_DataValue.ToLower() == "true" || validated_DataValue.Trim() == "1")
                {
                    // The true/1 test reads validated_DataValue, which TestExceldataType set to
                    // the same cell text as DataValue. So "TRUE" normalizes to "1" and "False"
                    // normalizes to "0".
                    Valid = true;
                    validated_DataValue = "1";

                }
                else if (DataValue.ToLower() == "false" || DataValue == "0")
                {
                    Valid = true;
                    validated_DataValue = "0";

                }
            }
            else if (FieldType == DataTypeFormat.N1DataType.n1Decimal)
            {
                //validate as decimal
                Double Numeric_Val = 0.0;
                if (FieldType == DataTypeFormat.N1DataType.n1Decimal)
                {

                    // Column names containing longitude or latitude, in any case, go through
                    // BusinessFormula.ParseLatLonValue before parsing. The early return means the
                    // percent rule below never applies to them.
                    if (DBColName.ToLower().Contains("longitude") || DBColName.ToLower().Contains("latitude"))
                    {

                        Valid = Double.TryParse(BusinessFormula.ParseLatLonValue(DataValue), out Numeric_Val);


                        if (Valid == true)
                        {

                            // The parsed number is stored back in Convert.ToString form, and the
                            // caller writes that form into the row.
                            validated_DataValue = Convert.ToString(Numeric_Val);
                        }

                        return Valid;
                    }
                }
                if (FieldType == DataTypeFormat.N1DataType.n1Decimal && percentFields.Contains(DBColName))
                {
                    // Percent columns accept values up to 1, so "0.85" passes and "85" fails. A
                    // failed parse leaves Numeric_Val at 0 and returns false through Valid. This
                    // branch does not rewrite validated_DataValue, so the cell keeps its original
                    // text.
                    Valid = Double.TryParse(DataValue, out Numeric_Val);
                    if (Numeric_Val > 1) { return false; }
                }
                else
                {
                    // Double.TryParse(string) allows thousands separators for the current culture.
                    // Under an en-US culture, "1,234.50" parses to 1234.5 and is stored as
                    // "1234.5".
                    Valid = Double.TryParse(DataValue, out Numeric_Val);


                    if (Valid == true)
                    {

                        validated_DataValue = Convert.ToString(Numeric_Val);
                    }
                }
                
            }
            else if (FieldType == DataTypeFormat.N1DataType.n1Date)
            {

                //validate as Date time
            
                var Date_Val = DateTime.MinValue;

                // Dates must fall between 1753-01-01 and 9999-12-31 23:59:59 inclusive. Parsing
                // follows the current culture, and the original cell text is kept because
                // validated_DataValue is not rewritten.
                var min = new DateTime(1753, 1, 1);
                var max = new DateTime(9999, 12, 31,23,59,59);
                Valid = DateTime.TryParse(DataValue, out Date_Val);

                if (Valid == true)
                {
                    Valid = (Date_Val >= min && Date_Val <= max);
                }
         }
            else if (FieldType == DataTypeFormat.N1DataType.n1Int)
            {
                //validate as integer
                Valid = false;
                // Parsing as Decimal first accepts fractional and comma-grouped input. Under an
                // en-US culture, "1,200.7" parses to 1200.7 and formats with "#0" as "1201".
                Decimal decNum = 0;
                int intVal = 0;
                if (Decimal.TryParse(DataValue, out decNum))
                {
                    // int.TryParse then enforces the Int32 range, so "3000000000" passes the
                    // decimal parse but fails here.
                    Valid = int.TryParse(decNum.ToString("#0"), out intVal);
                    if (Valid == true)
                    {

                        validated_DataValue = Convert.ToString(intVal);
                    }
                }
            }
            else
            {
                // Any other field type is valid whenever the value is not blank.
                if (DataValue.Trim() == "")
                {
                    Valid = false;

                }
                else
                {
                    Valid = true;
                }

            }

           
            return Valid;
        }




        #region ***Prepare for  Data Validation/Test***

        /// <summary>
        /// Validate Excel Datas based on the database fields type description
        /// </summary>
        /// <param name="lstDataFields"></param>
        /// <param name="ExcelData"></param>
        /// <param name="pgbWorkProgress"></param>
        /// <returns></returns>
        public List<TestReportFields> Validate_ExcelData(List<DataFieldHeader> lstDataFields, List<DataRow> ExcelData, ProgressBar pgbWorkProgress)
        {
            // A single report list collects results from all fields. Only failing cells are added,
            // so an empty result means every checked value passed.
            List<TestReportFields> testReportList = new List<TestReportFields>();

            // Fields with no Excel header are unmapped and are skipped entirely.
            lstDataFields = lstDataFields.Where(s => s.DataHeader != null && s.DataHeader != "").ToList();

            // The bar advances by one per mapped field from its current Value. A bar starting at
            // zero ends exactly at Maximum.
            pgbWorkProgress.Maximum = lstDataFields.Count;
            string ExcelColName = "";
            string TableField = "";
            string FieldType = "";
            int data_Length = -1;
            for (int ii = 0; ii < lstDataFields.Count; ii++)
            {
                ExcelColName = lstDataFields[ii].DataHeader;
                FieldType = lstDataFields[ii].FieldType;
                string TableName = lstDataFields[ii].TableName;
                TableField = lstDataFields[ii].FieldColumn;
                data_Length = lstDataFields[ii].FieldLength;

                pgbWorkProgress.Value = pgbWorkProgress.Value + 1;
                // TestExceldataType rewrites ExcelData in place, so the path check below sees the
                // normalized values.
                testReportList = TestExceldataType(ExcelData, ExcelColName, TableField, FieldType, testReportList, data_Length);
               
                // Image path fields get an existence check in addition to the type check.
                if (lstDataFields[ii].FieldName == ImageWeb.FilePath.ToString())
                {
                    testReportList = TestDataFilePath(ExcelData, ExcelColName, TableField, FieldType, testReportList);
                }

            }

            return testReportList;
        }


        /// <summary>
        /// Checks one Excel column across all rows. Failures are appended to testReportList, and
        /// every row's cell is replaced with the validated or cleaned text.
        /// </summary>
        private List<TestReportFields> TestExceldataType(List<DataRow> ExcelData, string ExcelColName, string DBColName, string FieldType, List<TestReportFields> testReportList,int data_Length)
        {
            // Cleared before the loop. It is reassigned for each row below before Validate_Data
            // reads it.
            validated_DataValue = "";
            // Values bound for the "Created By" column are checked with FieldType set to the
            // literal "Int", whatever type the mapping declared.
            if (DBColName == "Created By")
            {
                FieldType = "Int";
            }

            for (int ii = 0; ii < ExcelData.Count; ii++)
            {
               
                // Convert.ToString turns a DBNull cell into an empty string, so blank sheet cells
                // end up in the skip case below.
                validated_DataValue = Convert.ToString(ExcelData[ii][ExcelColName]);

                // Empty cells are neither validated nor reported.
                if (validated_DataValue != string.Empty)
                {
                    // On success, validated_DataValue may now hold a normalized form, such as "1"
                    // for "true" or "1201" for "1200.7".
                    if (!Validate_Data(validated_DataValue, FieldType, DBColName, data_Length)) 
                        {
                        if (FieldType.ToLower() == DataTypeFormat.N1DataType.n1Str.ToLower())
                        {
                            // ExcelRow is ii + 2, mapping list index 0 to sheet row 2, the first
                            // row after the header.
                            testReportList.Add(new TestReportFields { DataHeader = ExcelColName, DataType = "String", ExcelValue = validated_DataValue, ExcelRow = ii + 2, TableField = DBColName, Valid = false, ReportMessage = "The Excel data length is exceeded than the DB field length. The DB field limit is " + data_Length + "." });

                        }

                       else if (FieldType.ToLower() == DataTypeFormat.N1DataType.n1Bool.ToLower())
                        {
                            
                            testReportList.Add(new TestReportFields { DataHeader = ExcelColName, DataType = "True or False", ExcelValue = validated_DataValue, ExcelRow = ii + 2, TableField = DBColName, Valid = false, ReportMessage = "The Excel data is not in a boolean format." });

                        }
                        else if (FieldType == DataTypeFormat.N1DataType.n1Decimal)
                        {
                           // Commas and percent signs are removed from the reported value, and the
                           // cleaned text is also what gets written back into the row.
                           validated_DataValue = validated_DataValue.Replace(",", "").Replace("%", "");
                            if (percentFields.Contains(DBColName))
                            {
                                // Failures in percent columns always get the divide-by-100
                                // message. Other decimal columns get the number-format message.
                                testReportList.Add(new TestReportFields { DataHeader = ExcelColName, DataType = FieldType, ExcelValue = validated_DataValue, ExcelRow = ii + 2, TableField = DBColName, Valid = false, ReportMessage = "The Excel data is targeting a percent field, and the value inserted was greater than 1. Try dividing the value by 100." });

                            }
                            else
                            {
                                testReportList.Add(new TestReportFields { DataHeader = ExcelColName, DataType = FieldType, ExcelValue = validated_DataValue, ExcelRow = ii + 2, TableField = DBColName, Valid = false, ReportMessage = "The Excel data is not in a number format." });

                            }

                        }
                        else if (FieldType == DataTypeFormat.N1DataType.n1Date)
                        {
                            
                            testReportList.Add(new TestReportFields { DataHeader = ExcelColName, DataType = FieldType, ExcelValue = validated_DataValue, ExcelRow = ii + 2, TableField = DBColName, Valid = false, ReportMessage = "The Excel data is not in a date format, or is outside the allowed date time range." });

                        }
                        else if (FieldType == DataTypeFormat.N1DataType.n1Int)
                        {
                            // Int failures are cleaned of commas and percent signs the same way as
                            // decimals before reporting.
                            validated_DataValue = validated_DataValue.Replace(",", "").Replace("%", "");
                            testReportList.Add(new TestReportFields { DataHeader = ExcelColName, DataType = FieldType, ExcelValue = validated_DataValue, ExcelRow = ii + 2, TableField = DBColName, Valid = false, ReportMessage = "The Excel data may exceed the numeric limit, or may not be in the correct format." });

                        }
                    }
                   
                }
                // The cell is overwritten whether or not it passed, so later readers of ExcelData
                // see normalized or cleaned text.
                ExcelData[ii][ExcelColName] = validated_DataValue;
            }

            return testReportList;
        }

        /// <summary>
        /// Appends dynamically numbered unit-lease and commercial-lease field definitions to the
        /// given list and returns that same list. How many sets it adds depends on the headers in
        /// lstExcelFields.
        /// </summary>
        public List<DataFieldHeader> AddLeaseFields(List<DataFieldHeader> lstCompsDBFields)
        {


            // Counts headers containing "no. of type" after lowercasing and trimming. For example,
            // headers "No. of Type 1" and "No. of Type 2" give 2.
            int unitType = lstExcelFields.Where(s => s.DataHeader.ToLower().Trim().Contains("no. of type")).Count();
            // A header counts as a lessee header only if it contains both "comm " and " lessee".
            // "Comm 1 Lessee" matches, and "Comm 1 Lessor" does not.
            int lessee = lstExcelFields.Where(s => s.DataHeader.ToLower().Trim().Contains("comm ") && s.DataHeader.ToLower().Trim().Contains(" lessee")).Count();



            // At least one set of each kind is always added, even when the sheet has no matching
            // headers.
            unitType = unitType == 0 ? 1 : unitType;
            lessee = lessee == 0 ? 1 : lessee;

            // Each unit-type index adds 16 definitions, so two unit types add 32. Each
            // definition's table name is the dynamicmfunitlease name with the index appended.
            for (int jj = 1; jj <= unitType; jj++)
            {

                // FieldColumn carries the numbered display name, such as "Unit Type 1".
                // Fill_DBDataRowValues_ToList matches database columns against this text.
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "UnitType" + jj, FieldColumn = "Unit Type " + jj, FieldType = DataTypeFormat.N1DataType.n1Str });
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "No.ofType" + jj, FieldColumn = "No. of Type " + jj, FieldType = DataTypeFormat.N1DataType.n1Int });
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "Type" + jj + "SF", FieldColumn = "Type " + jj + " SF", FieldType = DataTypeFormat.N1DataType.n1Decimal });
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "Type" + jj + "No.ofRooms", FieldColumn = "Type " + jj + " No. of Rooms", FieldType = DataTypeFormat.N1DataType.n1Int });
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "Type" + jj + "BR", FieldColumn = "Type " + jj + " BR", FieldType = DataTypeFormat.N1DataType.n1Int });
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "Type" + jj + "Baths", FieldColumn = "Type " + jj + " Baths", FieldType = DataTypeFormat.N1DataType.n1Decimal });
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "Type" + jj + "Rent/Mo.", FieldColumn = "Type " + jj + " Rent/Mo.", FieldType = DataTypeFormat.N1DataType.n1Decimal });
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "Type" + jj + "Rent/SF", FieldColumn = "Type " + jj + " Rent/SF", FieldType = DataTypeFormat.N1DataType.n1Decimal });
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "Type" + jj + "Rent/SF/Mo.", FieldColumn = "Type " + jj + " Rent/SF/Mo.", FieldType = DataTypeFormat.N1DataType.n1Decimal });
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "Type" + jj + "VacantUnits", FieldColumn = "Type " + jj + " Vacant Units", FieldType = DataTypeFormat.N1DataType.n1Int });
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "Type" + jj + "Floor", FieldColumn = "Type " + jj + " Floor", FieldType = DataTypeFormat.N1DataType.n1Str });
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "Type" + jj + "MF_MarketRentMo", FieldColumn = "Type " + jj + " Market Rent/Mo.", FieldType = DataTypeFormat.N1DataType.n1Decimal });
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "Type" + jj + "MF_MarketRentSF", FieldColumn = "Type " + jj + " Market Rent/SF.", FieldType = DataTypeFormat.N1DataType.n1Decimal });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "Type" + jj + "DailyRatePerUnit", FieldColumn = "Type " + jj + " Daily Rate/Unit", FieldType = DataTypeFormat.N1DataType.n1Decimal });
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "Type" + jj + "SizeM2", FieldColumn = "Type " + jj + " Size M2", FieldType = DataTypeFormat.N1DataType.n1Decimal });
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfunitlease.ToString() + jj, FieldVisible = true, FieldName = "Type" + jj + "RentPerM2", FieldColumn = "Type " + jj + " Rent/M2", FieldType = DataTypeFormat.N1DataType.n1Decimal });

            }

            // Each lessee index adds 28 definitions, with the dynamicmfcommlease name plus the
            // index as the table name.
            for (int jj = 1; jj <= lessee; jj++)
            {
                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "Lessee", FieldColumn = "Comm " + jj + " Lessee", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "LeaseDate", FieldColumn = "Comm " + jj + " Lease Date", FieldType = DataTypeFormat.N1DataType.n1Date });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "LeaseTerm", FieldColumn = "Comm " + jj + " Lease Term", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "LeaseType", FieldColumn = "Comm " + jj + " Lease Type", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "SF", FieldColumn = "Comm " + jj + " SF", FieldType = DataTypeFormat.N1DataType.n1Decimal });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "EffSF", FieldColumn = "Comm " + jj + " Effective Rent/SF", FieldType = DataTypeFormat.N1DataType.n1Decimal });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "Rent/Mo.", FieldColumn = "Comm " + jj + " Rent/Mo.", FieldType = DataTypeFormat.N1DataType.n1Decimal });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "EffSFMo", FieldColumn = "Comm " + jj + " Effective Rent/SF/Mo.", FieldType = DataTypeFormat.N1DataType.n1Decimal });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "Escalations", FieldColumn = "Comm " + jj + " Escalations", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "PercentRent", FieldColumn = "Comm " + jj + " Percent Rent", FieldType = DataTypeFormat.N1DataType.n1Decimal });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "Lessor", FieldColumn = "Comm " + jj + " Lessor", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "VerificationSource", FieldColumn = "Comm " + jj + " Verification Source", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "FloorLevel", FieldColumn = "Comm " + jj + " Floor Level", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "ExpReimbursements", FieldColumn = "Comm " + jj + " Exp Reimbursements", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "SpaceType", FieldColumn = "Comm " + jj + " Space Type", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "Suite", FieldColumn = "Comm " + jj + " Suite", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "ExpireDate", FieldColumn = "Comm " + jj + " Expire Date", FieldType = DataTypeFormat.N1DataType.n1Date });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "Options", FieldColumn = "Comm " + jj + " Options", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "Concessions", FieldColumn = "Comm " + jj + " Concessions", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "TenantImprovements", FieldColumn = "Comm " + jj + " Tenant Improvements", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "TenantCAM", FieldColumn = "Comm " + jj + " Tenant CAM", FieldType = DataTypeFormat.N1DataType.n1Int });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "ExpenseStop", FieldColumn = "Comm " + jj + " Expense Stop", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "VerificationDate", FieldColumn = "Comm " + jj + " Verification Date", FieldType = DataTypeFormat.N1DataType.n1Date });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "LeaseDetailComments", FieldColumn = "Comm " + jj + " Lease Detail Comments", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "CL_BaseSF", FieldColumn = "Comm " + jj + " Base Rent/SF", FieldType = DataTypeFormat.N1DataType.n1Decimal });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "CL_BaseSFMo", FieldColumn = "Comm " + jj + " Base Rent/SF/Mo", FieldType = DataTypeFormat.N1DataType.n1Decimal });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "CL_DataSource", FieldColumn = "Comm " + jj + " Data Source", FieldType = DataTypeFormat.N1DataType.n1Str });

                lstCompsDBFields.Add(new DataFieldHeader { TableName = TableProcedures.dynamicmfcommlease.ToString() + jj, FieldVisible = true, FieldName = "Comm" + jj + "LeaseStartDate", FieldColumn = "Comm " + jj + " Start Date", FieldType = DataTypeFormat.N1DataType.n1Date });
            }


            // The input list is changed in place, and the same list is returned.
            return lstCompsDBFields;
        }


        /// <summary>
        /// Reports each non-empty cell in the column whose path does not exist as a file. It reads
        /// the values after TestExceldataType has rewritten them.
        /// </summary>
        private List<TestReportFields> TestDataFilePath(List<DataRow> ExcelData, string ExcelColName, string DBColName, string FieldType, List<TestReportFields> testReportList)
        {
            string DataValue = "";


            for (int ii = 0; ii < ExcelData.Count; ii++)
            {
                // A DBNull cell gives an empty string here and is skipped.
                DataValue = ExcelData[ii][ExcelColName].ToString();

                if (DataValue != string.Empty)
                {
                    if (!Validate_FilePath(DataValue))
                    {
                        // ExcelRow uses the same ii + 2 mapping to sheet rows as the type check.
                        testReportList.Add(new TestReportFields { DataHeader = ExcelColName, DataType = "File Location", ExcelValue = DataValue, ExcelRow = ii + 2, TableField = DBColName, Valid = false, ReportMessage = "N1 could not find the image. Please check the image file path." });


                    }
                }
            }

            return testReportList;
        }

        /// <summary>
        /// Fill Database FIelds along with mapped value from db
        /// </summary>
        /// <param name="Mapped_Fields_AllRecords"></param>
        /// <param name="DBDataRow"></param>
        /// <returns></returns>
        public static List<DataFieldHeader> Fill_DBDataRowValues_ToList(List<DataFieldHeader> Mapped_Fields_AllRecords, DataRow DBDataRow)
        {




            // Each database column is matched to the first mapped field whose FieldColumn is equal
            // once spaces are removed and case is ignored. For example, column "CapRate" matches
            // FieldColumn "Cap Rate".
            for (int col = 0; col < DBDataRow.Table.Columns.Count; col++)
            {
                string colname = DBDataRow.Table.Columns[col].ColumnName;

                string comp_col=colname.Replace(" ", "").ToLower();

                foreach (DataFieldHeader DataHeader in Mapped_Fields_AllRecords)
                {
                    if (DataHeader.FieldColumn.Replace(" ","").ToLower() == comp_col)
                    {
                      
                        DataHeader.DBValue = DBDataRow[colname].ToString();
                        // The break stops after the first match, so when two fields normalize to
                        // the same name, only the earlier one gets the value.
                        break;
                    }
                }

            }
            // Second pass: DBValue and ExcelValue are converted to the same text format for each
            // field type so they can be compared as text.
            foreach (DataFieldHeader DataHeader in Mapped_Fields_AllRecords)
            {

                // The try is per field. A value that cannot be converted is logged, and that field
                // keeps whatever was converted before the failure, while the remaining fields are
                // still processed.
                try
                {
                    if (DataHeader.FieldType == DataTypeFormat.N1DataType.n1Decimal)
                    {
                        if (!string.IsNullOrEmpty(DataHeader.DBValue))
                        {
                            // This format adds group separators and keeps up to 12 decimal places
                            // without trailing zeros. Under an en-US culture, 1234.5 becomes
                            // "1,234.5" and 0.25 stays "0.25".
                            DataHeader.DBValue = Convert.ToDouble(DataHeader.DBValue).ToString("###,##0.############");
                        }
                        if (!string.IsNullOrEmpty(DataHeader.ExcelValue))
                        {
                            DataHeader.ExcelValue = Convert.ToDouble(DataHeader.ExcelValue).ToString("###,##0.############");
                        }
                    }
                    else if (DataHeader.FieldType == DataTypeFormat.N1DataType.n1Int)
                    {
                        // Int fields whose FieldName contains "TF" are treated as flags. "true" or
                        // "1" become "1", anything else becomes "0", and a missing value becomes
                        // "0" as well.
                        if (DataHeader.FieldName.Contains("TF"))
                        {
                            if (!string.IsNullOrEmpty(DataHeader.DBValue))
                            {
                                if (DataHeader.DBValue.ToLower() == "true" || DataHeader.DBValue.ToLower() == "1")
                                {
                                    DataHeader.DBValue = "1";
                                }
                                else
                                {
                                    DataHeader.DBValue = "0";
                                }
                            }
                            else
                            {

                                DataHeader.DBValue = "0";
                            }

                            if (!string.IsNullOrEmpty(DataHeader.ExcelValue))
                            {
                                if (DataHeader.ExcelValue.ToLower() == "true" || DataHeader.ExcelValue.ToLower() == "1")
                                {
                                    DataHeader.ExcelValue = "1";
                                }
                                else
                                {
                                    DataHeader.ExcelValue = "0";
                                }
                            }
                            else
                            {

                                DataHeader.ExcelValue = "0";
                            }

                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(DataHeader.DBValue))
                            {
                                // Other int fields are rounded to whole numbers, so "12.6" becomes
                                // "13".
                                DataHeader.DBValue = Convert.ToDouble(DataHeader.DBValue).ToString("0");
                            }
                            if (!string.IsNullOrEmpty(DataHeader.ExcelValue))
                            {
                                DataHeader.ExcelValue = Convert.ToDouble(DataHeader.ExcelValue).ToString("0");
                            }
                        }

                    }
                    else if (DataHeader.FieldType == DataTypeFormat.N1DataType.n1Date)
                    {
                        if (!string.IsNullOrEmpty(DataHeader.DBValue))
                        {
                            // Dates on both sides are reduced to month/day/year, so time parts do
                            // not affect comparison.
                            DataHeader.DBValue = Convert.ToDateTime(DataHeader.DBValue).ToString("MM/dd/yyyy");
                        }
                        if (!string.IsNullOrEmpty(DataHeader.ExcelValue))
                        {
                            DataHeader.ExcelValue = Convert.ToDateTime(DataHeader.ExcelValue).ToString("MM/dd/yyyy");
                        }
                    }
                   
                }
                catch(Exception ex)
                {
                    logger.Error(ex);
                }
            }



            return Mapped_Fields_AllRecords;
        }

        #endregion



        /// <summary>
        /// Fill Exel Fields along with mapped values
        /// </summary>
        /// <param name="MappedFieldsAllRecords"></param>
        /// <param name="ExcelRow"></param>
        /// <returns></returns>
        public static List<DataFieldHeader> FillExcelDataRowValuesToList(List<DataFieldHeader> MappedFieldsAllRecords, DataRow ExcelRow)
        {

            try
            {
                // Only fields with FieldAssignState set receive Excel values.
                var assignFields = MappedFieldsAllRecords.Where(s => s.FieldAssignState).ToList();
                foreach (DataFieldHeader DataHeader in assignFields)
                {
                    string excheader = DataHeader.DataHeader;


                    // Each assigned field takes the value from the first row column whose name
                    // equals its Excel header, ignoring case. A field with an empty header gets no
                    // value.
                    for (int col = 0; col < ExcelRow.Table.Columns.Count; col++)
                    {

                        string colname = ExcelRow.Table.Columns[col].ColumnName;

                        if (!string.IsNullOrEmpty(excheader))
                        {
                            if (colname.ToLower() == excheader.ToLower())
                            {
                                DataHeader.ExcelValue = ExcelRow[colname].ToString();
                                break;
                            }

                        }

                    }

                }
            }
            catch(Exception e)
            {
                // Any failure stops filling the remaining fields. The field count and list are
                // attached to the exception before logging, and the partly filled list is still
                // returned.
                e.Data.Add("Data Length", MappedFieldsAllRecords.Count);
                e.Data.Add("Fields", MappedFieldsAllRecords);
                logger.Error(e);
            }
            return MappedFieldsAllRecords;
        }



        #region Dispose Methods
        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {
            // Runs the disposing path once, then tells the garbage collector not to finalize this
            // object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeat calls do nothing. Only the disposing path releases the
        /// handle field.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                handle.Dispose();
            }

            disposed = true;
        }
        #endregion

    }
}
