/*
 * Shows a duplicate record's mapped fields side by side, the stored value next to the incoming
 * Excel value, along with both images. It turns the user's choice into public fields that the
 * caller reads after the form closes. The constructor takes the field list and the stored image,
 * then LoadRecordsInGrid fills the grid and loads the Excel image. On OK, ValidUserSelection maps
 * the checked radio button to userSelectedOption. btnOK_Click then builds a new field list whose
 * SelectedToOverwrite flags follow the ticked rows, sets the image and skip flags, and closes the
 * form. Cancel closes with every public field left as it was.
 */
using CommonUtilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Excel_Uploader.Custom_Controls;
using static CommonUtilities.DuplicateCheckUserOptions;

namespace Excel_Uploader.AppForms
{
    public partial class DuplicateCheckForm : Form
    {
        /// <summary>
        /// Holds the caller's list until OK is pressed, when it is replaced by a newly built list
        /// of new DataFieldHeader objects, so the caller should read this field rather than its own
        /// list.
        /// </summary>
        public List<DataFieldHeader> lstMappingFieldsAndValues = new List<DataFieldHeader>();
        /// <summary>
        /// These defaults stay in place when the form is closed without OK: overwrite all fields,
        /// skip current record true, no image overwrite, create list of duplicates true.
        /// </summary>
        public DuplicateCheckUserOptions.DuplicateSelectedOption userSelectedOption = DuplicateSelectedOption.OverwriteAllField;
        public bool boolSkipCurrentRecord = true;
        public bool boolImageOverwrite = false;
        public bool boolCreateListofDuplicate = true;
        /// <summary>
        /// Static, so one logger is shared by every instance of the form.
        /// </summary>
        public static Logger logger = new Logger();

        /// <summary>
        /// The list is kept by reference, not copied, the image is shown as the stored picture, and
        /// the grid is filled before the form is shown.
        /// </summary>
        public DuplicateCheckForm(List<DataFieldHeader> lstMappingFields_with_Records, System.Drawing.Image image)
        {
            InitializeComponent();
            BackColor = ControlColors.Window_BackColor;
            panel1.BackColor = ControlColors.Panel_BackColor;
            panel2.BackColor = ControlColors.Panel_BackColor;
            grpDuplicateCheck.BackColor = ControlColors.Panel_BackColor;
            panel4.BackColor = ControlColors.Panel_BackColor;
            dgViewFieldMap.BackColor = ControlColors.DataGridView_BackColor;
            lstMappingFieldsAndValues = lstMappingFields_with_Records;
            picDBPic.Image = image;
            LoadRecordsInGrid();
        }
        private void LoadRecordsInGrid()
        {
            dgViewFieldMap.Rows.Clear();
            string FieldColumn = "";
            string DBValue = "";
            string ExcelValue = "";
            // Only assigned fields are listed, and any whose TableName contains Comp_ID or
            // CompEmploymentStatus is left out of the row loop.
            List<DataFieldHeader> lst_FilteredAssigned_Fields = lstMappingFieldsAndValues.Where(s => s.FieldAssignState == true).ToList();
            lst_FilteredAssigned_Fields = lst_FilteredAssigned_Fields.Where(s => !s.TableName.Contains("Comp_ID")).ToList();
            lst_FilteredAssigned_Fields = lst_FilteredAssigned_Fields.Where(s => !s.TableName.Contains("CompEmploymentStatus")).ToList();
            // The ParcelID lookup runs over the whole list, not the filtered one, lower-casing and
            // dropping spaces, so a column named "Parcel ID" also matches.
            var parcelIdFields = lstMappingFieldsAndValues.Where(s => s.FieldColumn.ToLower().Replace(" ", "") == "ParcelID".ToLower()).ToList();

            for (int i = 0; i < lst_FilteredAssigned_Fields.Count; i++)
            {
                // With AllowUserToAddRows off the grid has no placeholder row, so the row just
                // added is at index i.
                dgViewFieldMap.Rows.Add();
                FieldColumn = lst_FilteredAssigned_Fields[i].FieldColumn;
                DBValue = lst_FilteredAssigned_Fields[i].DBValue;
                DBValue = DBValue == null ? "" : DBValue;
                ExcelValue = lst_FilteredAssigned_Fields[i].ExcelValue;
                ExcelValue = ExcelValue == null ? "" : ExcelValue;

                dgViewFieldMap.Rows[i].Cells["FieldColumn"].Value = FieldColumn;
                dgViewFieldMap.Rows[i].Cells["DB_Value"].Value = DBValue;
                dgViewFieldMap.Rows[i].Cells["Excel_Value"].Value = ExcelValue;

                // The comparison ignores case and outer spaces: " Smith" against "SMITH" stays
                // black, while "Smith" against "Smyth" turns the row red.
                if (DBValue.ToLower().Trim() != ExcelValue.ToLower().Trim())
                {
                    dgViewFieldMap.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                }
            }
            // The row is inserted after the loop so the indexes used there stay valid; it shifts
            // every other row down by one.
            if (parcelIdFields.Count > 0)
            {
                dgViewFieldMap.Rows.Insert(0);
                FieldColumn = parcelIdFields[0].FieldColumn;
                DBValue = parcelIdFields[0].DBValue == null ? "" : parcelIdFields[0].DBValue;
                ExcelValue = parcelIdFields[0].ExcelValue == null ? "" : parcelIdFields[0].ExcelValue;
                // The label shown is Comps ID, while the Tag keeps the real column name for
                // btnOK_Click to match on; this row is always red, whatever its values.
                dgViewFieldMap.Rows[0].Cells["FieldColumn"].Value = "Comps ID";
                dgViewFieldMap.Rows[0].Cells["FieldColumn"].Tag = FieldColumn;
                dgViewFieldMap.Rows[0].Cells["DB_Value"].Value = DBValue;
                dgViewFieldMap.Rows[0].Cells["Excel_Value"].Value = ExcelValue;
                dgViewFieldMap.Rows[0].DefaultCellStyle.ForeColor = Color.Red;
            }
            // The Excel photo comes from the entry whose FieldName matches FilePath, ignoring
            // case; only the first match is used.
            var ImagePath = lstMappingFieldsAndValues.Where(s => s.FieldName.ToLower() == ImageWeb.FilePath.ToString().ToLower()).Select(s => s.ExcelValue).FirstOrDefault();
            // No Excel image is loaded when no entry matches or its value is empty.
            if (ImagePath != null && ImagePath != string.Empty)
            {
                try
                {
                    PicExcelPic.Load(ImagePath.Trim());
                }
                catch (System.Exception ex)
                {
                    // The path is attached to the exception before logging; on failure the Excel
                    // picture stays blank and the form still opens.
                    ex.Data.Add("File Path", ImagePath);
                    logger.Error(ex);
                    MessageCatalog.ShowErrorMessage(ex.Message, "File Not Supported");
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing here leaves all public result fields at their current values.
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // ValidUserSelection must run first, since it sets userSelectedOption, which the
            // branches below read.
            if (ValidUserSelection())
            {
                boolCreateListofDuplicate = chkListofDuplicates.Checked;

                // Both overwrite-all options force image overwrite; for OverwriteSelectedFields it
                // comes from the checkbox below, and every other option leaves the flag as it was.
                if (rdoOverwriteAll.Checked || rdoOverwriteAllDuplicates.Checked)
                {
                    boolImageOverwrite = true;
                }

                // Rebuilds every entry as a new object with SelectedToOverwrite cleared, so
                // earlier marks do not carry over and the caller's objects are not changed.
                lstMappingFieldsAndValues = lstMappingFieldsAndValues.Select(s => new DataFieldHeader
                {
                    DataHeader = s.DataHeader,
                    FieldType = s.FieldType,
                    DataMapNameExist = s.DataMapNameExist,
                    DBValue = s.DBValue,
                    ExcelValue = s.ExcelValue,
                    FieldAssignState = s.FieldAssignState,
                    MapName = s.MapName,
                    SelectedToOverwrite = false,
                    FieldName = s.FieldName,
                    FieldColumn = s.FieldColumn,
                    DuplicateCheck = s.DuplicateCheck,
                    TableName = s.TableName,
                    UploadableValue = s.UploadableValue,
                    UdfFieldIndex = s.UdfFieldIndex,
                    UdfRowIndex = s.UdfRowIndex,
                    UdfColumnIndex = s.UdfColumnIndex,
                    FieldVisible = s.FieldVisible,
                    FieldLength = s.FieldLength
                }).ToList();

                if (userSelectedOption == DuplicateSelectedOption.OverwriteSelectedFields)
                {
                    string fieldColumn = "";
                    if (chkImageOverwrite.Checked)
                    {
                        boolImageOverwrite = true;
                    }
                    // The loop starts at row 0; a ticked "Comps ID" row is matched by the ParcelID
                    // column name it keeps in its Tag, the other rows by their label.
                    for (int i = 0; i < dgViewFieldMap.Rows.Count; i++)
                    {
                        // Unticked cells hold null, which Convert.ToBoolean turns into false.
                        if (Convert.ToBoolean(dgViewFieldMap.Rows[i].Cells["Select"].Value))
                        {
                            fieldColumn = Convert.ToString(dgViewFieldMap.Rows[i].Cells["FieldColumn"].Tag ?? dgViewFieldMap.Rows[i].Cells["FieldColumn"].Value);
                            // Each ticked row rebuilds the list again; the OR with the old flag
                            // keeps marks from earlier rows, so ticking Price then Area leaves
                            // both true. Every entry with that FieldColumn is marked, including
                            // ones filtered out of the grid.
                            lstMappingFieldsAndValues = lstMappingFieldsAndValues.Select(s => new DataFieldHeader
                            {
                                DataHeader = s.DataHeader,
                                FieldType = s.FieldType,
                                DataMapNameExist = s.DataMapNameExist,
                                DBValue = s.DBValue,
                                ExcelValue = s.ExcelValue,
                                FieldAssignState = s.FieldAssignState,
                                MapName = s.MapName,
                                SelectedToOverwrite = s.FieldColumn == fieldColumn || s.SelectedToOverwrite, //Selected fields are overwriting
                                FieldName = s.FieldName,
                                FieldColumn = s.FieldColumn,
                                DuplicateCheck = s.DuplicateCheck,
                                TableName = s.TableName,
                                UploadableValue = s.UploadableValue,
                                UdfFieldIndex = s.UdfFieldIndex,
                                UdfRowIndex = s.UdfRowIndex,
                                UdfColumnIndex = s.UdfColumnIndex,
                                FieldVisible = s.FieldVisible,
                                FieldLength = s.FieldLength
                            }).ToList();
                        }
                    }
                }
                // Skip current record is true only for SkipCurrentUpload; every other option,
                // including skip all duplicates, sets it false.
                if (userSelectedOption == DuplicateSelectedOption.SkipCurrentUpload)
                {
                    boolSkipCurrentRecord = true;
                }
                else
                {
                    boolSkipCurrentRecord = false;
                }

                Close(); //Close the form after all Operations
            }
        }

        /// <summary>
        /// Radio buttons are tested in a fixed order and the first checked one wins; the warning
        /// path, which keeps the form open, is reached only when none is checked.
        /// </summary>
        private bool ValidUserSelection()
        {
            bool boolValidated = true;
            if (rdoOverwriteAll.Checked) //OverwriteAll_Radio_Button
            {
                userSelectedOption = DuplicateSelectedOption.OverwriteAllField;
            }
            else if (rdoOverwriteSelected.Checked) //OverwriteSelected_Radio_Button
            {
                userSelectedOption = DuplicateSelectedOption.OverwriteSelectedFields;
            }
            else if (rdoOverwriteAllDuplicates.Checked) //OverwriteAllDuplicates_Radio_Button
            {
                userSelectedOption = DuplicateSelectedOption.OverwriteAllDuplicates;
            }
            else if (rdoUploadUnique.Checked) //UploadUnique_Radio_Button
            {
                userSelectedOption = DuplicateSelectedOption.UploadAsUnique;
            }
            else if (rdoSkipCurrentUpload.Checked) //SkipCurrentUpload_Radio_Button
            {
                userSelectedOption = DuplicateSelectedOption.SkipCurrentUpload;
            }
            else if (rdoSkipCurrent_RemainingUploads.Checked) //SkipCurrent_RemainingUloads_Radio_Button
            {
                userSelectedOption = DuplicateSelectedOption.SkipCurrentandRemainingUploads;
            }
            else if (rdoSkipAllDuplicates.Checked) //SkipAllDuplicates_Radio_Button
            {
                userSelectedOption = DuplicateSelectedOption.SkipAllDuplicates;
            }
            else
            {
                boolValidated = false;
                MessageCatalog.ShowWarningMessage("Please select the option to upload the duplicate record.", "Select Option");
            }
            return boolValidated;
        }
    }
}
