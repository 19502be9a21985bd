/*
 * Lets a user pick an Excel workbook, map its column headers onto database fields listed in a
 * grid, save or reload named maps, check the data, and upload the rows into the comps table,
 * asking how to handle duplicates. Load fetches the database fields and saved map names. Choosing
 * a file reads its headers, rebuilds the grid from lstCompsDBFields and fills it by auto-matching
 * names or from the selected saved map. Test must pass before Upload is enabled, because only Test
 * reads the rows into excelData. Any later edit to an Excel-field cell disables Upload again.
 */
using BusinessLogicLayer;
using CommonUtilities;
using Excel_Uploader.Custom_Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Deployment.Application;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Excel_Uploader.AppForms
{
    public partial class UploadExcelData : Form
    {
        #region Fields
        /// <summary>
        /// Static, so every instance of the form shares one logger; the handlers catch exceptions
        /// and only log them here, so a failing action simply ends with the cursor restored.
        /// </summary>
        public static Logger logger = new Logger();
        /// <summary>
        /// Shown only by the Ctrl+Alt+V handler; it is separate from the title string used for the
        /// window caption.
        /// </summary>
        private string Version = "v28";
        /// <summary>
        /// Set by SetMappedFieldStatus: true once any grid row has a non-blank Excel field. Callers
        /// read it right after that call, so it always reflects the current grid.
        /// </summary>
        private bool boolFieldsMapped;
        /// <summary>
        /// Copied into each UploadRecordEntity's CreateDuplicateList, which is the flag
        /// ExportDuplicateRecords filters on.
        /// </summary>
        private bool canAddToDuplicateList;//this is for creating a list of duplicates from the dulicate lists.
        /// <summary>
        /// Reset to Empty at the start of every FillRecordsToUpload run; while it is Empty, the
        /// next duplicate found opens the duplicate dialog.
        /// </summary>
        private DuplicateCheckUserOptions.DuplicateSelectedOption UserSelectedOption;
        #endregion

        #region Objects
        /// <summary>
        /// Rebuilt by AddDataToListForSaveMapping with one DataCollection per grid row, then passed
        /// to SaveMapping.
        /// </summary>
        private List<DataCollection> lstDataCollections = new List<DataCollection>();
        /// <summary>
        /// Master list of comps fields. Grid rows are built from its visible entries in order, and
        /// its DataHeader, FieldAssignState and DuplicateCheck carry the mapping into validation
        /// and upload. Several methods replace it with a rebuilt list instead of changing its
        /// items.
        /// </summary>
        private List<DataFieldHeader> lstCompsDBFields = new List<DataFieldHeader>();
        private List<DataFieldHeader> lstContactsDBFields = new List<DataFieldHeader>();
        /// <summary>
        /// Headers of the selected workbook. SetMappedFieldStatus rebuilds it with only DataHeader
        /// and FieldAssignState, marking which headers are mapped, and the unmapped-field forms
        /// read that flag.
        /// </summary>
        private List<DataFieldHeader> lstExcelFields = new List<DataFieldHeader>();
        /// <summary>
        /// Supplies the field lists, saved maps, duplicate lookups and the final save.
        /// </summary>
        private DBOperationsBLL dbOperationBLL = new DBOperationsBLL();
        /// <summary>
        /// Reads and validates the workbook; it is disposed when the form closes.
        /// </summary>
        private ExcelOperationsBLL excelManipulate = new ExcelOperationsBLL();
        /// <summary>
        /// Rows of the saved map last fetched by GetMappingandMatch. It keeps them after the combo
        /// is changed, so a later file selection can apply them.
        /// </summary>
        private List<DataFieldHeader> lstSavedMappingFields = new List<DataFieldHeader>();
        /// <summary>
        /// The saved map joined to the current field list, so its entries carry today's FieldColumn
        /// text, which is what the grid rows show.
        /// </summary>
        private List<DataFieldHeader> lstTempMappingFields = new List<DataFieldHeader>();
        /// <summary>
        /// Rebuilt on each upload; it also holds duplicates kept only for the export list, with
        /// canUpload false.
        /// </summary>
        private List<UploadRecordEntity> uploadableRecords = new List<UploadRecordEntity>();
        /// <summary>
        /// Last database result; the upload catch block reads its TargetTable when logging.
        /// </summary>
        private DataBaseResults dbResult = new DataBaseResults();
        /// <summary>
        /// Reused to pass the map_name parameter when a map is removed or loaded.
        /// </summary>
        DataCollection dataCollection = new DataCollection();
        #endregion

        #region Class Variables
        /// <summary>
        /// Put into the window caption on load, replacing the caption set by the designer.
        /// </summary>
        public readonly string currentApplicationVersion = GetApplicationTitle();
        #endregion

        /// <summary>
        /// Filled only by TestExcelData. The Upload button starts disabled and is enabled only
        /// after a passing Test, so an upload works on the rows read by that Test.
        /// </summary>
        private List<DataRow> excelData = new List<DataRow>();

        #region Constructor
        public UploadExcelData()
        {
            // Must run first: it creates the panels and grid that are recoloured on the next
            // lines.
            InitializeComponent();
            BackColor = ControlColors.Window_BackColor;
            panel1.BackColor = ControlColors.Panel_BackColor;
            panel2.BackColor = ControlColors.Panel_BackColor;
            panel4.BackColor = ControlColors.Panel_BackColor;
            dgViewFieldMap.BackColor = ControlColors.DataGridView_BackColor;
        }

        #endregion

        #region Events

        private void UploadExcelDataLoad(object sender, EventArgs e)
        {
            // The update check runs before any database call.
            SyncWithServerToCheckUpdate();

            Text = currentApplicationVersion;

            // Fills dbOperationBLL.LstCompsDBFields, which is read two lines below; both calls run
            // before that read.
            dbOperationBLL.GetDBTableFieldsAndType();
            dbOperationBLL.GetDynamicSPParam();
            //get fields from DB server
            lstCompsDBFields = dbOperationBLL.LstCompsDBFields;
            // Map names are loaded only when a field list is non-empty; otherwise the combo gets
            // no items at all, not even the blank entry.
            if (lstCompsDBFields.Count > 0 || lstContactsDBFields.Count > 0)
            {
                LoadMappingNames();
            }
            // The labels show the connection and user name reported by the BLL.
            lblConn.Text = dbOperationBLL.GetPrivateDBName();
            lblUserName.Text = dbOperationBLL.GetPrivateUserName();


        }

        /// <summary>
        /// Static because it is called from a field initializer, and instance field initializers
        /// cannot call instance members.
        /// </summary>
        private static string GetApplicationTitle()
        {
            return ("DRARAVAN-Web Upload Excel  v 45.66 (1.17.0)-");
        } 

        /// <summary>
        /// Called once on load; calling it again would add a second blank entry and repeat every
        /// name.
        /// </summary>
        private void LoadMappingNames()
        {
            List<DataFieldHeader> lstDataMapNames = dbOperationBLL.GetDataMapNames();
            // The blank first item lets the selection be cleared. A blank selection is ignored by
            // the combo handler, and the next file selection then auto-maps.
            cboFieldMapNames.Items.Add("");
            foreach (DataFieldHeader data in lstDataMapNames)
            {
                cboFieldMapNames.Items.Add(data.MapName);
            }

        }

        private void BtnFileUpload_Click(object sender, EventArgs e)
        {

            // Any new file needs a new Test before it can be uploaded.
            btnUploadData.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                OpenFileDialog ofd = new OpenFileDialog { Filter = "Excel Files (*.xls; *.xlsx; *.xlsm)|*.xls;*.xlsx;*.xlsm" };
                // The dialog result is not checked; a cancelled dialog leaves FileName empty, so
                // the block below is skipped and the form keeps its current state.
                ofd.ShowDialog();
                if (ofd.FileName != "")
                {

                    //make all the grid cell = Ampty
                    for (int i = 0; i < dgViewFieldMap.Rows.Count; i++)
                    {
                        // Values are blanked before the combo column's items are cleared, so no
                        // cell is left holding a header that is no longer an item.
                        dgViewFieldMap.Rows[i].Cells["dgColData_header"].Value = "";
                    }

                    dgColData_header.Items.Clear();
                    txtFileLocation.Text = ofd.FileName;
                    // The first row of the workbook provides the header list used for the
                    // duplicate check and the dropdown items.
                    lstExcelFields = excelManipulate.FetchAllHeaderFromExcel(txtFileLocation.Text);
                    //add lease fields in to the db fields to assign in the dropdown lists
                    lstCompsDBFields = excelManipulate.AddLeaseFields(lstCompsDBFields);
                    // At least three headers are needed; a sheet with one or two columns falls
                    // through to the format warning.
                    if (lstExcelFields.Count > 2)
                    {
                        //Check Duplicte Header in Excel File
                        var ExcelCountAll = lstExcelFields.Count;
                        // Groups on exact, case-sensitive header text. For example "Name", "Name",
                        // "City" gives 3 headers but 2 groups, so the file is rejected, while
                        // "Name" and "name" count as distinct.
                        List<IGrouping<string, DataFieldHeader>> lstDups = lstExcelFields.GroupBy(s => s.DataHeader).ToList();

                        var ExcelCountDistinct = lstDups.Count();

                        if (ExcelCountAll != ExcelCountDistinct)
                        {
                            // Clearing the path makes FormValidation stop saving and testing until
                            // another file is chosen.
                            txtFileLocation.Text = "";

                            MessageCatalog.ShowWarningMessage("The selected Excel file has duplicate headers." + "\n\n" +
                                "Please check and remove the duplicate headers before uploading.", "Invalid Input File");
                            return;
                        }
                        //--------------------------------
                        dgColData_header.Items.Add("");//place an empty value in the first element of the list; need to unmap and trash a field
                        // Headers are added in workbook order after the blank item, so index 0
                        // always stands for "unmapped".
                        foreach (DataFieldHeader header in lstExcelFields)
                        {
                            dgColData_header.Items.Add(header.DataHeader);
                        }
                        // Rebuilding the grid drops all cell values. Because the path is now set,
                        // this call already maps the rows, and the next call repeats that same
                        // mapping.
                        FillDBFieldsInGridView();
                        MappingDBFieldsWithExcelFields();
                    }
                    else
                    {
                        MessageCatalog.ShowWarningMessage("The selected Excel file does not have information properly formatted for upload." +
                        "\n\n" +
                        "The first row must contain column headings with data field names." + "\n\n" +
                        "Each row must contain data records." + "\n\n" +
                        "Finally, the data table must be on the first worksheet.", "Invalid Input File");
                    }
                }
            }
            catch (Exception ex)
            {
                // Read errors are only logged; the finally block still restores the cursor.
                logger.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }


        }

        /// <summary>
        /// Add Field stays disabled until the first file has been loaded and the grid filled here.
        /// </summary>
        private void FillDBFieldsInGridView()
        {
            btnAddField.Enabled = true;
            AssignDBFieldsToGrid(lstCompsDBFields);
            //check if selected a Field map before fill the new file data in it
            if (txtFileLocation.Text.Trim() != "")
            {
                MappingDBFieldsWithExcelFields();
            }
        }

        /// <summary>
        /// Clears every row, so any manual mapping in the grid is lost; callers remap afterwards.
        /// The row index counts only visible fields: for A (visible), B (hidden), C (visible), row
        /// 0 is A and row 1 is C.
        /// </summary>
        private void AssignDBFieldsToGrid(List<DataFieldHeader> lstDBFields)
        {
            dgViewFieldMap.Rows.Clear();
            int iterator = 0;
            foreach (DataFieldHeader data in lstDBFields)
            {
                if (data.FieldVisible)
                {
                    dgViewFieldMap.Rows.Add();
                    dgViewFieldMap.Rows[iterator].Cells["dgColFieldColumn"].Value = data.FieldColumn;
                    dgViewFieldMap.Rows[iterator].Cells["dgColDBTableName"].Value = data.TableName;

                    //--duplicate check disable in table line items
                    if (data.TableName == "LIT" || data.TableName.Contains(TableProcedures.imageweb.ToString()) || data.TableName.Contains("xBroker"))
                    {
                        dgViewFieldMap.Rows[iterator].Cells["dgColDuplicate_check"].ReadOnly = true;
                    }
                    //--
                    iterator += 1;
                }
            }
        }

        /// <summary>
        /// Picks the mode from the combo text; the saved path uses lstSavedMappingFields from the
        /// last GetMappingandMatch call.
        /// </summary>
        private void MappingDBFieldsWithExcelFields()
        {
            if (cboFieldMapNames.Text.Trim() == string.Empty)//No Saved Mapping Chosen
            {
                MappingAutoExcelFieldToDBField();
                //field mapping occurs only on excel file selection. 
                // Further mapping happens when saved map is selected
            }
            else//Saved Mapping Chosen
            {
                // Joins on FieldName. Saved entries whose field is no longer in the list drop out,
                // and the rest take the current FieldColumn, so a saved field still lands on its
                // row even if its display column text changed.
                lstTempMappingFields = (from s in lstSavedMappingFields
                                        join t in lstCompsDBFields on s.FieldName equals t.FieldName
                                        select new DataFieldHeader
                                        {
                                            MapName = s.MapName,
                                            TableName = s.TableName,
                                            FieldName = s.FieldName,
                                            FieldColumn = t.FieldColumn,  //only Database column name is changed for the all other attributes are saved as it is.
                                            DataHeader = s.DataHeader,
                                            DuplicateCheck = s.DuplicateCheck
                                        }
                                    ).ToList();

                // Falls back to auto-mapping when the join leaves nothing or the rows belong to
                // another map.
                MapSavedExcelFieldToDBField();
            }
        }

        /// <summary>
        /// The first entry's MapName must equal the combo text, which proves the joined rows belong
        /// to the map now selected.
        /// </summary>
        private void MapSavedExcelFieldToDBField()
        {
            //Excel has fit to Saved Map

            if (lstTempMappingFields != null
                && lstTempMappingFields.Count > 0
                && lstTempMappingFields[0].MapName.Trim() == cboFieldMapNames.Text.Trim())
            {
                string DataGridDBFieldName;
                List<DataFieldHeader> DataMapFieldTemp = new List<DataFieldHeader>();
                List<DataFieldHeader> ExcelTemp = new List<DataFieldHeader>();
                // Every row is rewritten: rows without a saved entry are blanked, so a saved map
                // replaces the whole grid rather than adding to it.
                for (int i = 0; i < dgViewFieldMap.Rows.Count; i++)
                {
                    DataGridDBFieldName = Convert.ToString(dgViewFieldMap.Rows[i].Cells["dgColFieldColumn"].Value);

                    // Matched by display column text; if several saved entries share it, the first
                    // one is used.
                    DataMapFieldTemp = lstTempMappingFields.Where(s => s.FieldColumn == DataGridDBFieldName).ToList();
                    if (DataMapFieldTemp != null && DataMapFieldTemp.Count > 0)
                    {
                        // The saved header must exist in the current workbook with exactly the
                        // same text; otherwise the row is left unmapped and its duplicate check is
                        // cleared.
                        ExcelTemp = lstExcelFields.Where(s => s.DataHeader == DataMapFieldTemp[0].DataHeader).ToList();
                        if (ExcelTemp != null && ExcelTemp.Count > 0)
                        {
                            dgViewFieldMap.Rows[i].Cells["dgColData_header"].Value = ExcelTemp[0].DataHeader;
                            dgViewFieldMap.Rows[i].Cells["dgColDuplicate_check"].Value = DataMapFieldTemp[0].DuplicateCheck;
                        }
                        else
                        {
                            dgViewFieldMap.Rows[i].Cells["dgColData_header"].Value = ""; //No matching field
                            dgViewFieldMap.Rows[i].Cells["dgColDuplicate_check"].Value = false;
                        }
                    }
                    else
                    {
                        dgViewFieldMap.Rows[i].Cells["dgColData_header"].Value = ""; //No matching field
                        dgViewFieldMap.Rows[i].Cells["dgColDuplicate_check"].Value = false;
                    }
                }
            }
            else  //Saved Mapping Chosen, Excel has No fit to Saved Map
            {
                MappingAutoExcelFieldToDBField();
            }
        }

        /// <summary>
        /// Compares names after removing spaces and underscores and lowercasing. For example, DB
        /// column "Sale Price" becomes "saleprice" and matches an Excel header "SALE_PRICE". The
        /// first matching combo item wins.
        /// </summary>
        private void MappingAutoExcelFieldToDBField()
        {
            //Field mapped to Auto Map, Smart Excel Fields
            int i;
            string DBColumnName;
            for (i = 0; i < dgViewFieldMap.Rows.Count; i++)
            {
                // Each row is blanked first so no mapping from an earlier file or map survives
                // when nothing matches.
                dgViewFieldMap.Rows[i].Cells["dgColData_header"].Value = "";
                DBColumnName = Convert.ToString(dgViewFieldMap.Rows[i].Cells["dgColFieldColumn"].Value).Replace(" ", "").Replace("_", "").ToLower();
                for (int iterator = 0; iterator < dgColData_header.Items.Count; iterator++)
                {
                    if (DBColumnName.Trim() == dgColData_header.Items[iterator].ToString().Replace(" ", "").Replace("_", "").Trim().ToLower())
                    {
                        dgViewFieldMap.Rows[i].Cells["dgColData_header"].Value = dgColData_header.Items[iterator].ToString();
                        break;
                    }
                }

                //if PropertyType is not found in Excel the try for PropertyMajorType if exist
                if (DBColumnName == "propertytype" && Convert.ToString(dgViewFieldMap.Rows[i].Cells["dgColData_header"].Value) == string.Empty)
                {
                    for (int iterator = 0; iterator < dgColData_header.Items.Count; iterator++)
                    {
                        if ("propertymajortype" == dgColData_header.Items[iterator].ToString().Replace(" ", "").Replace("_", "").Trim().ToLower())
                        {
                            dgViewFieldMap.Rows[i].Cells["dgColData_header"].Value = dgColData_header.Items[iterator].ToString();
                            break;
                        }
                    }
                }
            }
        }

        private void BtnSaveMap_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Validation, the name dialog and the save all run inside the try block, so any
                // failure is only logged.
                SaveCurrentFieldMapping();

            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }

        }

        /// <summary>
        /// Validation resets and rebuilds the mapping state and may show the unmapped-fields
        /// dialog, and the user can cancel there. The MappingName dialog receives the combo so it
        /// can tell whether the name already exists (DataMapNameExist). A blank name or a failed
        /// save ends quietly with no message.
        /// </summary>
        private void SaveCurrentFieldMapping()
        {
            if (ValidateFieldMapping())
            {
                using (MappingName mapName = new MappingName(cboFieldMapNames))
                {
                    mapName.ShowDialog();
                    if (mapName.boolContinueState)
                    {
                        mapName.dataMapInfo.TableName = TableProcedures.Comps_Table.ToString();//this is used to comps table . contact table name will added when functionality added.
                        if (mapName.dataMapInfo.MapName != "")
                        {
                            lstDataCollections = AddDataToListForSaveMapping();
                            dbResult = dbOperationBLL.SaveMapping(lstDataCollections, mapName.dataMapInfo);
                            if (dbResult.IsSuccess)
                            {
                                if (mapName.dataMapInfo.DataMapNameExist)
                                {
                                    MessageCatalog.ShowSuccessMessage("Data map updated successfully.", "Success");
                                }
                                else
                                {
                                    // A new name is added and then selected. Setting Text on this
                                    // drop-down list combo selects the matching item, which raises
                                    // SelectedIndexChanged and reloads the just-saved map into the
                                    // grid.
                                    cboFieldMapNames.Items.Add(mapName.dataMapInfo.MapName);
                                    cboFieldMapNames.Text = mapName.dataMapInfo.MapName;
                                    MessageCatalog.ShowSuccessMessage("Data map saved successfully.", "Success");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one entry per grid row, unmapped rows included with an empty data_header.
        /// table_field is the FieldName whose FieldColumn equals the row's text, or null if none
        /// matches. A null checkbox value converts to false.
        /// </summary>
        private List<DataCollection> AddDataToListForSaveMapping()
        {
            lstDataCollections = new List<DataCollection>();
            for (int iterator = 0; iterator < dgViewFieldMap.Rows.Count; iterator++)
            {
                lstDataCollections.Add(new DataCollection());
                lstDataCollections[iterator].Add("data_header", Convert.ToString(dgViewFieldMap.Rows[iterator].Cells["dgColData_header"].Value));
                lstDataCollections[iterator].Add("table_field", lstCompsDBFields.Where(s => s.FieldColumn == Convert.ToString(dgViewFieldMap.Rows[iterator].Cells["dgColFieldColumn"].Value)).Select(s => s.FieldName).FirstOrDefault());
                lstDataCollections[iterator].Add("duplicate_check", Convert.ToBoolean(dgViewFieldMap.Rows[iterator].Cells["dgColDuplicate_check"].Value));

            }
            return lstDataCollections;
        }

        /// <summary>
        /// Order matters: the field list is reset before the file check, then the mapped state is
        /// rebuilt from the grid. This leaves DuplicateCheck false on every field until
        /// GetFieldsToCheckDuplicate runs in the upload path.
        /// </summary>
        private bool ValidateFieldMapping()
        {
            //Set the status of the current field list to unassigned
            SetListIntoDefaultStatus();
            bool state = true;
            if (!FormValidation())
            {
                state = false;
            }
            else
            {
                state = ShowUnmappedFields();
            }
            return state;
        }

        /// <summary>
        /// Only checks that a file path is present; it warns the user and returns false when it is
        /// blank.
        /// </summary>
        private bool FormValidation()
        {
            bool valid = true;
            if (txtFileLocation.Text.Trim() == string.Empty)
            {
                valid = false;
                MessageCatalog.ShowWarningMessage("Please select an Excel file.", "Select File");
            }
            return valid;
        }

        /// <summary>
        /// Runs even when the file check then fails. It clears DataHeader, ExcelValue, DBValue,
        /// FieldAssignState, DuplicateCheck and SelectedToOverwrite, and keeps every other
        /// property.
        /// </summary>
        private void SetListIntoDefaultStatus()
        {
            lstCompsDBFields = lstCompsDBFields.Select(s => new DataFieldHeader()
            {
                //--assigning the records that recieved from the backend

                FieldName = s.FieldName,
                FieldColumn = s.FieldColumn,
                //--additional attributes
                DataHeader = null,
                FieldType = s.FieldType,
                DuplicateCheck = false,
                DataMapNameExist = s.DataMapNameExist,
                DBValue = null,
                ExcelValue = null,
                FieldAssignState = false,
                MapName = s.MapName,
                SelectedToOverwrite = false,
                TableName = s.TableName,
                UdfFieldIndex = s.UdfFieldIndex,
                UdfRowIndex = s.UdfRowIndex,
                UdfColumnIndex = s.UdfColumnIndex,
                FieldVisible = s.FieldVisible,
                FieldLength = s.FieldLength
            }).ToList();
        }

        /// <summary>
        /// Returns false when nothing is mapped. When fields are mapped, it returns true unless the
        /// UnMappedExcelFields dialog reports unmapped headers, in which case the user's choice in
        /// that dialog (continue_Process) decides.
        /// </summary>
        private bool ShowUnmappedFields()
        {
            bool state = true;
            SetMappedFieldStatus();
            if (!boolFieldsMapped)//boolFieldsMapped(shows an error if no fields mapped to db)
            {
                state = false;
                MessageCatalog.ShowWarningMessage("There are no Excel fields mapped to the database." + "\n\n" +
                    "Please select fields to map form the dropdown list, or create new fields were necessary.", "No Fields Mapped");
            }
            else if (boolFieldsMapped)
            {
                using (UnMappedExcelFields umeForm = new UnMappedExcelFields(lstExcelFields))
                {
                    if (umeForm.countUnMappedFlds > 0)
                    {
                        umeForm.ShowDialog();
                        state = umeForm.continue_Process;
                    }
                }
            }
            return state;
        }

        /// <summary>
        /// Flags only ever move from unset to set, so without a prior SetListIntoDefaultStatus the
        /// database fields keep assignments from earlier runs. Each lambda reads ExcelFieldTemp and
        /// DBFieldTemp while ToList runs at once, so it sees the current row's values. For example,
        /// a row "Sale Price" mapped to "PRICE" marks the header "PRICE" as assigned and gives the
        /// "Sale Price" field the DataHeader "PRICE".
        /// </summary>
        private void SetMappedFieldStatus()
        {
            string ExcelFieldTemp = "";
            string DBFieldTemp = "";
            boolFieldsMapped = false;
            //set excel fields to false
            lstExcelFields = lstExcelFields.Select(s => new DataFieldHeader()
            {
                DataHeader = s.DataHeader,
                FieldAssignState = false // make it false
            }).ToList();

            for (int i = 0; i < dgViewFieldMap.Rows.Count; i++)
            {
                ExcelFieldTemp = Convert.ToString(dgViewFieldMap.Rows[i].Cells["dgColData_header"].Value);
                DBFieldTemp = Convert.ToString(dgViewFieldMap.Rows[i].Cells["dgColFieldColumn"].Value);

                if (ExcelFieldTemp.Trim() != string.Empty)
                {
                    //set excel fields as true
                    lstExcelFields = lstExcelFields.Select(s => new DataFieldHeader()
                    {
                        DataHeader = s.DataHeader,
                        FieldAssignState = s.DataHeader == ExcelFieldTemp || s.FieldAssignState

                    }).ToList();

                    // DuplicateCheck is not copied here, so it returns to its default; in the
                    // upload path GetFieldsToCheckDuplicate sets it afterwards.
                    lstCompsDBFields = lstCompsDBFields.Select(s => new DataFieldHeader()
                    {
                        //--assigning the records that recieved from the backend
                        FieldName = s.FieldName,
                        FieldColumn = s.FieldColumn,
                        //--additional attributes
                        DataHeader = s.FieldColumn == DBFieldTemp ? ExcelFieldTemp : s.DataHeader,
                        FieldType = s.FieldType,
                        DataMapNameExist = s.DataMapNameExist,
                        DBValue = s.DBValue,
                        ExcelValue = s.ExcelValue,
                        FieldAssignState = s.FieldColumn == DBFieldTemp || s.FieldAssignState,
                        MapName = s.MapName,
                        SelectedToOverwrite = s.SelectedToOverwrite,
                        TableName = s.TableName,
                        UdfFieldIndex = s.UdfFieldIndex,
                        UdfRowIndex = s.UdfRowIndex,
                        UdfColumnIndex = s.UdfColumnIndex,
                        FieldVisible = s.FieldVisible,
                        FieldLength = s.FieldLength
                    }).ToList();
                    boolFieldsMapped = true;//set fields mapped flag
                }
            }
        }

        private void BtnAddField_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The dialog gets the current field list, presumably so it can check a new field
                // against the ones already there.
                using (AddField addField = new AddField(lstCompsDBFields))
                {
                    addField.ShowDialog();
                    if (addField.bool_Field_Added)
                    {
                        // After a field is added, the list is fetched again and the lease fields
                        // are added again. The grid is then rebuilt and remapped, so manual
                        // changes in the grid are lost.
                        dbOperationBLL.GetDBTableFieldsAndType();
                        lstCompsDBFields = dbOperationBLL.LstCompsDBFields;
                        lstCompsDBFields = excelManipulate.AddLeaseFields(lstCompsDBFields);//add lease fields in to the db fields to assign in the dropdown lists
                        FillDBFieldsInGridView();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        private void BtnRemoveMap_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A blank selection warns; otherwise the user must confirm before the map is
                // deleted by name.
                if (cboFieldMapNames.Text.Trim() == string.Empty)
                {
                    MessageCatalog.ShowWarningMessage("Please select a data map to remove.", "No Map Selected");
                }
                else if (DialogResult.Yes == MessageCatalog.ShowYesNoMessage("The selected data map will be removed permanently." + "\n\n" +
                    "Do you want to continue?", "Are you sure?"))
                {
                    dataCollection = new DataCollection();
                    dataCollection.Add("map_name", cboFieldMapNames.Text);
                    if (dbOperationBLL.DeleteExistingMapping(dataCollection).IsSuccess)
                    {
                        MessageCatalog.ShowInfoMessage("The selected data map removed successfully.", "Success");
                        RemoveMapNameFromCboMapName(cboFieldMapNames.Text);
                        // Selecting the blank item raises SelectedIndexChanged, which ignores
                        // blank text, so the grid keeps its current mapping.
                        cboFieldMapNames.SelectedItem = "";
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }


        /// <summary>
        /// Removes every item whose text equals the name and clears the combo text.
        /// </summary>
        private void RemoveMapNameFromCboMapName(string MapName)
        {
            for (int i = 0; i < cboFieldMapNames.Items.Count; i++)
            {
                if (cboFieldMapNames.Items[i].ToString() == MapName)
                {
                    cboFieldMapNames.Items.RemoveAt(i);
                    cboFieldMapNames.Text = "";
                }
            }
        }

        /// <summary>
        /// Before any file is chosen the grid has no rows, so this only stores
        /// lstSavedMappingFields, which are applied on the next file selection.
        /// </summary>
        private void GetMappingandMatch()
        {
            if (cboFieldMapNames.Text.Trim() != string.Empty)
            {
                dataCollection = new DataCollection();
                dataCollection.Add("map_name", cboFieldMapNames.Text);
                lstSavedMappingFields = dbOperationBLL.GetDataMappingByName(dataCollection);
            }
            MappingDBFieldsWithExcelFields();
        }

        private void BtnUploadData_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Disables the whole form for the run; the finally block always turns it back on.
                Enabled = false;

                // Validation runs again here and resets DuplicateCheck, so the ticked boxes are
                // read afresh by GetFieldsToCheckDuplicate. The prompt appears only when no mapped
                // field is ticked, and declining uploads nothing.
                if (ValidateFieldMapping())
                {
                    if (GetFieldsToCheckDuplicate() || DialogResult.Yes == MessageCatalog.ShowYesNoMessage("No fields selected for duplicate check." + "\n\n" +
                        "Do you want to continue?"))
                    {
                        // Set_pgbLoadingVisibleStatus toggles the bar, so each call flips it from
                        // its current state.
                        Set_pgbLoadingVisibleStatus();

                        Cursor.Current = Cursors.WaitCursor;
                        // Works on the rows read by the last Test, not by reading the file again.
                        FillRecordsToUpload(excelData);

                        // Only records marked canUpload are sent; the full list is kept for the
                        // duplicate export.
                        List<UploadRecordEntity> uploadRecords = uploadableRecords.Where(s => s.canUpload == true).ToList();

                        AddPropertyImage(uploadRecords);
                        // The progress bar is passed so the BLL can report progress while it
                        // saves.
                        dbResult = dbOperationBLL.SaveOrUpdateExcelDataToDB(uploadRecords, TableProcedures.Comps_Table.ToString(), pgbLoading);

                        if (dbResult.IsSuccess)
                        {
                            Set_pgbLoadingVisibleStatus();
                            MessageCatalog.ShowSuccessMessage(dbResult.RowsAffected + " row(s) updated.");
                        }

                        // On success the bar is hidden at 1003, shown here for the exports, and
                        // hidden again at 1010. Whatever the toggle count, the finally block
                        // leaves the bar hidden and the form enabled.
                        Set_pgbLoadingVisibleStatus();
                        ExportUpdateRecords();
                        ExportDuplicateRecords(uploadableRecords);
                        Set_pgbLoadingVisibleStatus();
                    }
                }
            }
            catch (Exception ex)
            {
                // Adds the target table from the last database result to the exception before it
                // is logged.
                ex.Data.Add("Target Table", dbResult.TargetTable);
                logger.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
                Enabled = true;
                pgbLoading.Visible = false;
            }
        }

        /// <summary>
        /// Sets the form's own Cursor property rather than Cursor.Current, so the form keeps the
        /// Hand cursor afterwards.
        /// </summary>
        private void ExportUpdateRecords()
        {
            Cursor = Cursors.WaitCursor;

            //export the updated records list to excel
            excelManipulate.ExportUpdateList();

            // Leaves the bar at 0, so the duplicate export that follows counts up from zero to
            // exactly its Maximum.
            pgbLoading.Value = 0;
            Cursor = Cursors.Hand;
        }
        private void ExportDuplicateRecords(List<UploadRecordEntity> ExportRecordList)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Reads the field uploadableRecords, which includes duplicates that were skipped but
            // kept for the list; the prompt title shows the count, e.g. "3 Duplicate Record".
            List<UploadRecordEntity> lstDuplicates = uploadableRecords.Where(s => s.CreateDuplicateList == true).ToList();
            if (lstDuplicates.Count > 0 && DialogResult.Yes == MessageCatalog.ShowYesNoMessage("Do you want to export the duplicate list to excel?",lstDuplicates.Count+" Duplicate Record"))
            {
                try
                {
                    // Starts Excel and adds a one-sheet workbook. The new "Duplicate_List" sheet
                    // is inserted before sheet 1 and becomes the active sheet, so xlApp.Cells
                    // writes to it, and the original sheet, now last, is deleted at the end.
                    Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.Application();
                    xlApp.Workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);
                    Microsoft.Office.Interop.Excel.Sheets excelSheets = xlApp.Sheets;
                    ((Microsoft.Office.Interop.Excel.Worksheet)excelSheets.Add(excelSheets[1], Type.Missing, Type.Missing, Type.Missing)).Name = "Duplicate_List"; //Name of excel worksheet
                    // Layout: row 1 holds headers with "Data source" in column A; each duplicate
                    // takes three rows. With two duplicates, rows 2–3 hold the first, row 4 is
                    // blank, rows 5–6 hold the second and row 7 is blank.
                    int rowIndex = 1; //Arrangement in the excel worksheet

                    //Retrieving List of fields
                    List<DataFieldHeader> ExportFields = lstDuplicates[0].MappedFieldValues.Where(s => s.FieldAssignState == true).ToList();

                    //Assigning headers of the mapped fields
                    xlApp.Cells[rowIndex, 1] = "Data source";
                    for (int colIndex = 0; colIndex < ExportFields.Count; colIndex++)
                    {
                        xlApp.Cells[rowIndex, colIndex + 2] = ExportFields[colIndex].DataHeader;
                    }

                    // Two steps per duplicate, one for its Excel row and one for its database row.
                    pgbLoading.Maximum = lstDuplicates.Count * 2;
                    //Looping through various records
                    for (int iterator = 0; iterator < lstDuplicates.Count; iterator++)
                    {
                        //Excel data
                        rowIndex += 1;
                        pgbLoading.Value += 1;
                        ExportFields = lstDuplicates[iterator].MappedFieldValues.Where(s => s.FieldAssignState == true).ToList();
                        xlApp.Cells[rowIndex, 1] = "Excel data";
                        for (int colIndex = 0; colIndex < ExportFields.Count; colIndex++)
                        {
                            xlApp.Cells[rowIndex, colIndex + 2] = ExportFields[colIndex].ExcelValue;
                        }

                        //Database data
                        rowIndex += 1;
                        pgbLoading.Value += 1;
                        xlApp.Cells[rowIndex, 1] = "Database data";
                        for (int colIndex = 0; colIndex < ExportFields.Count; colIndex++)
                        {
                            xlApp.Cells[rowIndex, colIndex + 2] = ExportFields[colIndex].DBValue;
                        }
                        rowIndex += 1;
                    }

                    xlApp.Columns.AutoFit();
                    //Delete the last sheet
                    ((Microsoft.Office.Interop.Excel.Worksheet)xlApp.ActiveWorkbook.Sheets[xlApp.ActiveWorkbook.Sheets.Count]).Delete();
                    // The workbook is shown unsaved, and the user decides whether to keep it.
                    xlApp.Visible = true;
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
                finally
                {
                    pgbLoading.Value = 0;
                    Cursor = Cursors.Hand;
                }
            }
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Only records that overwrite the image or are inserted as new (which includes
        /// UploadAsUnique) get a path. It comes from the field named "FilePath" (case-insensitive),
        /// trimmed; a blank value leaves it null.
        /// </summary>
        private void AddPropertyImage(List<UploadRecordEntity> UploadableRecords)
        {
            foreach (UploadRecordEntity dataRecord in UploadableRecords)
            {
                dataRecord.PropertyImageLocation = null;
                if (dataRecord.OverWriteImage || dataRecord.uploadType == DuplicateCheckUserOptions.UploadOption.InsertNewRecord)//if overwrite image data will inserted in to the comps
                {
                    string getImagePath = dataRecord.MappedFieldValues.Where(s => s.FieldName.ToLower() == "FilePath".ToLower()).Select(s => s.ExcelValue).FirstOrDefault();

                    if (!string.IsNullOrWhiteSpace(getImagePath))
                        dataRecord.PropertyImageLocation = getImagePath.Trim();

                }
            }

        }
        /// <summary>
        /// This method the main entry to upload a record to the Database.
        /// </summary>
        /// <param name="ExcelData">Records to upload to the database</param>
        private void FillRecordsToUpload(List<DataRow> ExcelData)
        {
            // Each row gets its own copy of the field list. A row that throws is logged and
            // skipped while the loop goes on.
            uploadableRecords = new List<UploadRecordEntity>();
            // Assigned only inside the duplicate-check branch; with no ticked fields it stays
            // empty, so every row is treated as new.
            List<DataRow> DBDuplicateRecords = new List<DataRow>();
            // Relies on GetFieldsToCheckDuplicate having set DuplicateCheck just before this call.
            List<DataFieldHeader> lstFieldsToCheckDuplicates = lstCompsDBFields.Where(s => s.DuplicateCheck == true).ToList();
            UserSelectedOption = DuplicateCheckUserOptions.DuplicateSelectedOption.Empty;
            for (int iterator = 0; iterator < ExcelData.Count; iterator++)
            {
                try
                {
                    // Each row gets its own copy so values from one row cannot leak into another;
                    // the copied list is then filled with that row's Excel values.
                    List<DataFieldHeader> MappedFieldsAllRecords = GetNewObject(lstCompsDBFields);
                    MappedFieldsAllRecords = ExcelOperationsBLL.FillExcelDataRowValuesToList(MappedFieldsAllRecords, ExcelData[iterator]);

                    //Look up for Duplicate check only when user specify a matching field
                    if (lstFieldsToCheckDuplicates.Count() > 0)
                    {
                        //Calculation is made on business formula method call
                        MappedFieldsAllRecords = new BusinessLogicLayer.BusinessFormula().CalculateAllFields(MappedFieldsAllRecords,BusinessLogicLayer.BusinessFormula.ValueFrom.ExcelValue);
                        DBDuplicateRecords = dbOperationBLL.CheckForDuplicateRecords(MappedFieldsAllRecords, TableProcedures.Comps_Table.ToString());
                    }

                    if (DBDuplicateRecords.Count > 0)
                    {
                        // When several database rows match, only the first one supplies the DB
                        // values and, later, the ID to update.
                        MappedFieldsAllRecords = ExcelOperationsBLL.Fill_DBDataRowValues_ToList(MappedFieldsAllRecords, DBDuplicateRecords[0]);
                    }
                    AddDataListToUpdateInDB(DBDuplicateRecords, MappedFieldsAllRecords);
                    // SkipCurrentandRemainingUploads stops the loop outright. The records after
                    // this one are never read, so they are neither uploaded nor added to the
                    // duplicate list.
                    if (UserSelectedOption == DuplicateCheckUserOptions.DuplicateSelectedOption.SkipCurrentandRemainingUploads)
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Copies each field without its DBValue and ExcelValue, so a fresh copy starts with both
        /// at their defaults.
        /// </summary>
        private List<DataFieldHeader> GetNewObject(List<DataFieldHeader> lstCompsDBFields)
        {
            return lstCompsDBFields.Select(s => new DataFieldHeader()
            {
                //--assigning the records that recieved from the backend
                DataHeader = s.DataHeader,
                FieldType = s.FieldType,
                DataMapNameExist = s.DataMapNameExist,
                FieldAssignState = s.FieldAssignState,
                MapName = s.MapName,
                SelectedToOverwrite = s.SelectedToOverwrite,
                //--assigning more assigned attributes
                FieldName = s.FieldName,
                FieldColumn = s.FieldColumn,
                DuplicateCheck = s.DuplicateCheck,
                TableName = s.TableName,
                UdfFieldIndex = s.UdfFieldIndex,
                UdfRowIndex = s.UdfRowIndex,
                UdfColumnIndex = s.UdfColumnIndex,
                FieldVisible = s.FieldVisible,
                FieldLength = s.FieldLength
            }).ToList();
        }

        /// <summary>
        /// The DB row list is null or empty means no duplicate, and the record is queued as a new
        /// insert. Otherwise the first matching row gives the ID and image, and UserSelectedOption
        /// decides whether the dialog opens or a sticky choice applies.
        /// </summary>
        private void AddDataListToUpdateInDB(List<DataRow> DBDuplicateRecord, List<DataFieldHeader> MappedFieldsAllRecords)
        {
            if (DBDuplicateRecord != null && DBDuplicateRecord.Count > 0)
            {
                if (UserSelectedOption == DuplicateCheckUserOptions.DuplicateSelectedOption.Empty)
                {
                    // The first matching row's "Image" column is shown in the dialog next to the
                    // incoming values.
                    Image image = GetImagefromBytes(DBDuplicateRecord[0]["Image"]);

                    using (DuplicateCheckForm duplicateRecordForm = new DuplicateCheckForm(MappedFieldsAllRecords, image))
                    {
                        duplicateRecordForm.ShowDialog();
                        // This flag is kept in a field, so under OverwriteAllDuplicates or
                        // SkipAllDuplicates the last answer from the dialog applies to every later
                        // duplicate.
                        canAddToDuplicateList = duplicateRecordForm.boolCreateListofDuplicate;
                        // When the user skips only this record, UserSelectedOption stays Empty, so
                        // the next duplicate still opens the dialog.
                        if (!duplicateRecordForm.boolSkipCurrentRecord)
                        {
                            UserSelectedOption = duplicateRecordForm.userSelectedOption;
                            if (UserSelectedOption == DuplicateCheckUserOptions.DuplicateSelectedOption.SkipCurrentandRemainingUploads)
                            {
                                //nothing to add, the remaining records are skipped
                            }
                            else
                            {
                                // The dialog returns the list it edited, e.g. with the fields
                                // chosen for a selective overwrite, and that list is what gets
                                // queued.
                                MappedFieldsAllRecords = duplicateRecordForm.lstMappingFieldsAndValues;
                                if (UserSelectedOption != DuplicateCheckUserOptions.DuplicateSelectedOption.SkipAllDuplicates)
                                {
                                    // The matching row's ID marks which existing row the upload
                                    // updates.
                                    uploadableRecords.Add(new UploadRecordEntity()
                                    {
                                        MappedFieldValues = MappedFieldsAllRecords,
                                        CreateDuplicateList = canAddToDuplicateList,
                                        OverWriteImage = duplicateRecordForm.boolImageOverwrite,
                                        ID = DBDuplicateRecord[0]["ID"].ToString(),
                                        uploadType = GetUploadOption(UserSelectedOption),
                                        canUpload = true
                                    });
                                }
                                else
                                {
                                    // Under SkipAllDuplicates a record is kept only when it is wanted
                                    // for the duplicate list, and then with canUpload false so it
                                    // is never written.
                                    if (canAddToDuplicateList)
                                    {
                                        uploadableRecords.Add(new UploadRecordEntity()
                                        {
                                            MappedFieldValues = MappedFieldsAllRecords,
                                            CreateDuplicateList = canAddToDuplicateList,
                                            OverWriteImage = duplicateRecordForm.boolImageOverwrite,
                                            ID = DBDuplicateRecord[0]["ID"].ToString(),
                                            uploadType = GetUploadOption(UserSelectedOption),
                                            canUpload = false //Data to only add to the list don't update it.
                                        });
                                    }
                                }
                            }
                        }
                        else //Skip this record
                        {
                            if (canAddToDuplicateList)
                            {
                                uploadableRecords.Add(new UploadRecordEntity()
                                {
                                    MappedFieldValues = MappedFieldsAllRecords,
                                    CreateDuplicateList = canAddToDuplicateList,
                                    OverWriteImage = true,

                                    ID = DBDuplicateRecord[0]["ID"].ToString(),
                                    uploadType = GetUploadOption(UserSelectedOption),
                                    canUpload = false //Data to only add to the list don't update it.
                                });
                            }
                        }
                    }
                    // OverwriteAllField, OverwriteSelectedFields, SkipCurrentUpload and
                    // UploadAsUnique apply to one record only, so the choice is reset to Empty and
                    // the next duplicate opens the dialog again. OverwriteAllDuplicates,
                    // SkipAllDuplicates and SkipCurrentandRemainingUploads are kept, so later
                    // duplicates take the else branch below and are never prompted.
                    if (UserSelectedOption == DuplicateCheckUserOptions.DuplicateSelectedOption.OverwriteAllField ||
                        UserSelectedOption == DuplicateCheckUserOptions.DuplicateSelectedOption.OverwriteSelectedFields ||
                        UserSelectedOption == DuplicateCheckUserOptions.DuplicateSelectedOption.SkipCurrentUpload ||
                        UserSelectedOption == DuplicateCheckUserOptions.DuplicateSelectedOption.UploadAsUnique)
                    {
                        UserSelectedOption = DuplicateCheckUserOptions.DuplicateSelectedOption.Empty;
                    }
                }
                else
                {
                    // Only the sticky choices reach this branch. SkipCurrentandRemainingUploads
                    // cannot, because the caller's loop has already stopped.
                    if (UserSelectedOption == DuplicateCheckUserOptions.DuplicateSelectedOption.OverwriteAllDuplicates)
                    {
                        uploadableRecords.Add(new UploadRecordEntity()
                        {
                            MappedFieldValues = MappedFieldsAllRecords,
                            CreateDuplicateList = canAddToDuplicateList,
                            OverWriteImage = true,
                            ID = DBDuplicateRecord[0]["ID"].ToString(),
                            uploadType = GetUploadOption(UserSelectedOption),
                            canUpload = true
                        });
                    }
                    else if (UserSelectedOption == DuplicateCheckUserOptions.DuplicateSelectedOption.SkipAllDuplicates && canAddToDuplicateList)
                    {
                        uploadableRecords.Add(new UploadRecordEntity()
                        {
                            MappedFieldValues = MappedFieldsAllRecords,
                            CreateDuplicateList = canAddToDuplicateList,
                            OverWriteImage = true,
                            ID = DBDuplicateRecord[0]["ID"].ToString(),
                            uploadType = GetUploadOption(UserSelectedOption),
                            canUpload = false //data to add only to the list don't update the existing data.
                        });
                    }
                }

            }
            else
            {
                // ID "0" with InsertNewRecord; CreateDuplicateList false keeps the record out of
                // the export.
                uploadableRecords.Add(new UploadRecordEntity()
                {
                    MappedFieldValues = MappedFieldsAllRecords,
                    CreateDuplicateList = false,//has no duplicate so duplicate list has no updates
                    OverWriteImage = false,
                    ID = "0",
                    uploadType = DuplicateCheckUserOptions.UploadOption.InsertNewRecord,
                    canUpload = true
                });
            }
        }

        /// <summary>
        /// Only byte arrays are read; any other value, such as a database null, gives no image.
        /// Arrays of 100 bytes or fewer are also treated as having no image, e.g. a 50-byte array
        /// returns null.
        /// </summary>
        private Image GetImagefromBytes(object imageBytes)
        {
            Image image = null;
            if (imageBytes.GetType() == typeof(byte[]))
            {
                // The stream is left open because an Image loaded with Image.FromStream needs its
                // stream for as long as the image is used.
                var stream = new MemoryStream((byte[])imageBytes);
                if (stream.Length > 100)
                {
                    image = Image.FromStream(stream);
                }
            }

            return image;
        }

        /// <summary>
        /// This method returns the Upload option based the Data user Selceted. 
        /// <para>Duplicate check form has multiple options and it returns an option that is more generalized.
        /// This method is called within loop of inserting data into the database.</para> 
        /// </summary>
        /// <param name="duplicateSelectedOption"></param>
        private DuplicateCheckUserOptions.UploadOption GetUploadOption(DuplicateCheckUserOptions.DuplicateSelectedOption duplicateSelectedOption)
        {
            // Choices with no case here (SkipAllDuplicates, SkipCurrentandRemainingUploads, Empty)
            // map to DontUpload. Only UploadAsUnique maps to InsertNewRecord.
            DuplicateCheckUserOptions.UploadOption opUploadOption = DuplicateCheckUserOptions.UploadOption.DontUpload; //set default value
            switch (duplicateSelectedOption)
            {
                case DuplicateCheckUserOptions.DuplicateSelectedOption.OverwriteAllField:
                    opUploadOption = DuplicateCheckUserOptions.UploadOption.OverwriteAll;
                    break;
                case DuplicateCheckUserOptions.DuplicateSelectedOption.OverwriteSelectedFields:
                    opUploadOption = DuplicateCheckUserOptions.UploadOption.OverwriteSelected;
                    break;
                case DuplicateCheckUserOptions.DuplicateSelectedOption.SkipCurrentUpload:
                    opUploadOption = DuplicateCheckUserOptions.UploadOption.OnlyAddToDuplicateList;
                    break;
                // Applying one overwrite to all duplicates leads to the same database action as a
                // single full overwrite.
                case DuplicateCheckUserOptions.DuplicateSelectedOption.OverwriteAllDuplicates:
                    opUploadOption = DuplicateCheckUserOptions.UploadOption.OverwriteAll;
                    break;
                case DuplicateCheckUserOptions.DuplicateSelectedOption.UploadAsUnique:
                    opUploadOption = DuplicateCheckUserOptions.UploadOption.InsertNewRecord;
                    break;

            }
            return opUploadOption;
        }

        /// <summary>
        /// A row counts only if it is ticked and also mapped; a ticked row with a blank Excel field
        /// is ignored. Flags build up through the OR, so two ticked mapped rows mark both fields,
        /// and the lambda sees DBFieldHeader from the current row because ToList runs at once.
        /// </summary>
        private bool GetFieldsToCheckDuplicate()
        {
            bool boolChecked = false;
            string DBFieldHeader = "";
            for (int iterator = 0; iterator < dgViewFieldMap.Rows.Count; iterator++)
            {
                if (Convert.ToBoolean(dgViewFieldMap.Rows[iterator].Cells["dgColDuplicate_check"].Value) && Convert.ToString(dgViewFieldMap.Rows[iterator].Cells["dgColData_header"].Value) != "")
                {
                    boolChecked = true;
                    DBFieldHeader = Convert.ToString(dgViewFieldMap.Rows[iterator].Cells["dgColFieldColumn"].Value);
                    lstCompsDBFields = lstCompsDBFields.Select(s => new DataFieldHeader()
                    {
                        //--assigning the records that recieved from the backend

                        FieldName = s.FieldName,
                        FieldColumn = s.FieldColumn,
                        DataHeader = s.DataHeader,
                        DuplicateCheck = s.FieldColumn == DBFieldHeader || s.DuplicateCheck == true,
                        //--additional attributes
                        FieldType = s.FieldType,
                        DataMapNameExist = s.DataMapNameExist,
                        DBValue = s.DBValue,
                        ExcelValue = s.ExcelValue,
                        FieldAssignState = s.FieldAssignState,
                        MapName = s.MapName,
                        SelectedToOverwrite = s.SelectedToOverwrite,
                        TableName = s.TableName,
                        UdfFieldIndex = s.UdfFieldIndex,
                        UdfRowIndex = s.UdfRowIndex,
                        UdfColumnIndex = s.UdfColumnIndex,
                        FieldVisible = s.FieldVisible,
                        FieldLength = s.FieldLength
                    }).ToList();
                }
            }
            return boolChecked;
        }

        private void BtnTestData_Click(object sender, EventArgs e)
        {
            try
            {
                // Short-circuit: the workbook is read only when the mapping is valid.
                if (ValidateFieldMapping() && TestExcelData)
                {
                    // Upload stays enabled until a new file is chosen, a Test fails, or an
                    // Excel-field cell changes.
                    btnUploadData.Enabled = true;
                    MessageCatalog.ShowInfoMessage("The excel fields are validated for upload.", "Validation");
                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;
                    btnUploadData.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// A property with side effects: it reads the whole workbook into excelData, toggles the
        /// progress bar around validation, and shows the error report when there are errors.
        /// </summary>
        private bool TestExcelData
        {
            get
            {
                Cursor.Current = Cursors.WaitCursor;

                excelData = excelManipulate.FetchDataFromExcel(txtFileLocation.Text);
                Set_pgbLoadingVisibleStatus();
                // Validates against lstCompsDBFields as ValidateFieldMapping just left it, with
                // DataHeader and FieldAssignState taken from the grid.
                List<TestReportFields> lstTestErrors = excelManipulate.Validate_ExcelData(lstCompsDBFields, excelData, pgbLoading);
                Set_pgbLoadingVisibleStatus();


                if (lstTestErrors != null && lstTestErrors.Count > 0)
                {
                    using (ErrorReport errorForm = new ErrorReport(lstTestErrors))
                    {
                        // Returns false only after the user closes the report.
                        errorForm.ShowDialog();
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }

        }

        /// <summary>
        /// Showing the bar also disables the form and hiding it enables the form again, so calls
        /// must come in pairs; the Value is reset to 0 either way.
        /// </summary>
        private void Set_pgbLoadingVisibleStatus()
        {
            if (pgbLoading.Visible)
            {
                pgbLoading.Visible = false;
                pgbLoading.Value = 0;
                Enabled = true;
            }
            else
            {
                pgbLoading.Value = 0;
                Enabled = false;
                pgbLoading.Visible = true;
            }
        }

        private void CboFieldMapNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                //call method to mapp selected mapName feilds
                if (cboFieldMapNames.Text.Trim() != "")
                {
                    GetMappingandMatch();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }

        }

        private void SyncWithServerToCheckUpdate()
        {
            /*
             * http://msdn.microsoft.com/en-us/library/ms364040(v=vs.80).aspx
             * http://msdn.microsoft.com/en-us/library/ms165356(v=vs.80).aspx
             */

            //Deployment infomation object
            UpdateCheckInfo info = null;

            //go & check if application deployment is activated?
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                //get the deployed version
                ApplicationDeployment applicationDeployment = ApplicationDeployment.CurrentDeployment;

                try
                {
                    //Check for the update in server if found store it in info object
                    info = applicationDeployment.CheckForDetailedUpdate();
                }
                catch (DeploymentDownloadException dde)
                {
                    MessageBox.Show
                        ("The new version of the application cannot be downloaded at this time. \n\nPlease check your network connection, or try again later. Error: " + dde.Message);
                    return;
                }
                catch (InvalidDeploymentException ide)
                {
                    MessageBox.Show
                        ("Cannot check for a new version of the application. The ClickOnce deployment is corrupt. Please redeploy the application and try again. Error: " + ide.Message);
                    return;
                }
                catch (InvalidOperationException ioe)
                {
                    MessageBox.Show
                        ("This application cannot be updated. It is likely not a ClickOnce application. Error: " + ioe.Message);
                    return;
                }

                //ask user if there is any available update found
                if (info.UpdateAvailable)
                {
                    bool updateThis = true;

                    //show information message to indicat an available update and ask the user if he wanted to update or not only if the update is not mandotry
                    if (!info.IsUpdateRequired)
                    {
                        DialogResult dr = MessageBox.Show("An update is available. Would you like to update the application now?", "Update Available", MessageBoxButtons.OKCancel);
                        // Any answer other than OK declines the update.
                        if (!(DialogResult.OK == dr))
                        {
                            updateThis = false;
                        }
                    }
                    else // show information message to indicat an available mandatory update
                    {
                        MessageBox.Show("This application has detected a mandatory update from your current " + "version to version " + info.MinimumRequiredVersion.ToString()
                            + ". The application will now install the update and restart.",
                            "Update Available", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    try
                    {
                        //update if user accepted
                        if (updateThis)
                        {
                            // After a successful update the application restarts to run the new
                            // version.
                            applicationDeployment.Update();
                            MessageBox.Show("The application has been upgraded, and will now restart.");
                            Application.Restart();
                        }
                    }
                    catch (DeploymentDownloadException dde)
                    {
                        MessageBox.Show("Cannot install the latest version of the application. \n\nPlease check your network connection, or try again later. Error: " + dde);
                        return;
                    }
                }
            }
        }

        private void DgViewFieldMap_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // CellValueChanged also fires when code sets a value, so remapping disables Upload as
            // well. Changes to the duplicate-check column do not require a new Test.
            if (dgViewFieldMap.Columns[e.ColumnIndex].Name == "dgColData_header")
                btnUploadData.Enabled = false;
        }

        private void Upload_Excel_Data_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this shortcut works whichever control has focus.
            if (e.Alt && e.Control && e.KeyCode == Keys.V)
            {
                MessageBox.Show("The current version of this application is " + Version, "DRARAVAN-Uploader Version");
            }
        }

        private void BtnShowUnMappedFields_Click(object sender, EventArgs e)
        {
            // Unlike ShowUnmappedFields, this does not reset the field list first, and it opens a
            // non-modal, topmost window instead of a dialog.
            if (!FormValidation())
            {
                return;
            }

            SetMappedFieldStatus();

            // Counts the headers left unassigned after SetMappedFieldStatus has marked the ones
            // used in the grid.
            int unMappedExcelFields = lstExcelFields.Where(s => s.FieldAssignState == false).Count();

            if (!boolFieldsMapped)//boolFieldsMapped(shows an error if no fields mapped to db)
            {
                MessageCatalog.ShowWarningMessage("There are no Excel fields mapped to the database." + "\n\n" +
                    "Please select fields to map form the dropdown list, or create new fields were necessary.", "No Fields Mapped");
            }
            else if (boolFieldsMapped)//check if we need unmapped fields
            {
                //call the form if unmapped data exists
                if (unMappedExcelFields > 0)
                {
                    ShowUnMappedExcelFields showUnMappedExcelFields = new ShowUnMappedExcelFields(lstExcelFields);
                    showUnMappedExcelFields.Show();
                    showUnMappedExcelFields.TopMost = true;
                }
                else //return meseage if all the fields were mapped
                {
                    MessageCatalog.ShowInfoMessage("All the fields from excel has mapped with database fields");
                }
            }
        }

        /// <summary>
        /// Closing this form ends the whole application: the Excel helper and the form are
        /// disposed, a collection is forced, and Application.Exit runs.
        /// </summary>
        private void UploadExcelDataFormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                excelManipulate.Dispose();
                Dispose();
                GC.Collect();
                Application.Exit();
            }
            catch (Exception err)
            {
                logger.Error(err);
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// The components container owns the tooltip; managed resources are released only when
        /// disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                excelManipulate.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
