using BusinessLogicLayer;
using CommonUtilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Excel_Uploader.Custom_Controls;

namespace Excel_Uploader.AppForms
{
    /// <summary>
    /// Adds a user field to the field dictionary (udfdictionary) through
    /// DBOperationsBLL.SaveNewField.
    /// </summary>
    public partial class AddField : Form
    {
        /// <summary>
        /// True once a field was saved; the caller then reloads the database fields.
        /// </summary>
        public bool bool_Field_Added = false;
        private List<DataFieldHeader> lstDBFields = new List<DataFieldHeader>();
        private DBOperationsBLL dbOperationBLL = new DBOperationsBLL();
        public static Logger logger = new Logger();

        /// <summary>
        /// The types offered, each with the column type stored as the field's FieldType, which
        /// DataTypeFormat.GetCommonDataType reads back like any other column type.
        /// </summary>
        private static readonly Dictionary<string, string> fieldTypes = new Dictionary<string, string>
        {
            { "Text", "varchar" },
            { "Number", "int" },
            { "Decimal", "decimal" },
            { "Date", "datetime" },
            { "Yes/No", "bit" }
        };

        /// <summary>
        /// lstFields is the current field list; a label already among its FieldColumn names is
        /// refused.
        /// </summary>
        public AddField(List<DataFieldHeader> lstFields)
        {
            InitializeComponent();
            BackColor = ControlColors.Window_BackColor;
            panel1.BackColor = ControlColors.Panel_BackColor;
            lstDBFields = lstFields;
            cboFieldType.Items.AddRange(fieldTypes.Keys.ToArray());
            cboFieldType.SelectedIndex = 0;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string fieldLabel = txtFieldLabel.Text.Trim();
            if (fieldLabel == string.Empty)
            {
                MessageCatalog.ShowWarningMessage("Please enter a field label.", "Add Field");
                return;
            }
            if (lstDBFields.Any(s => string.Equals(Convert.ToString(s.FieldColumn).Trim(), fieldLabel, StringComparison.OrdinalIgnoreCase)))
            {
                MessageCatalog.ShowWarningMessage("The entered field label already exists, please change the field label.", "Add Field");
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DataBaseResults dbResult = dbOperationBLL.SaveNewField(fieldLabel, fieldTypes[cboFieldType.Text], txtFieldFormat.Text.Trim(), txtDescription.Text.Trim());
                if (dbResult.IsSuccess)
                {
                    bool_Field_Added = true;
                    MessageCatalog.ShowSuccessMessage("The field was added successfully.", "Success");
                    Close();
                }
                else
                {
                    MessageCatalog.ShowErrorMessage(dbResult.ErrorMessage, "Add Field");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                MessageCatalog.ShowErrorMessage(ex.Message, "Add Field");
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
