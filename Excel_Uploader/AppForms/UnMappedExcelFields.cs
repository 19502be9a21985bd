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
    /// Lists the Excel headers that are not mapped to a database field (FieldAssignState false)
    /// before a map is saved or the data is tested, and asks whether to go on. The list can be
    /// exported to Excel.
    /// </summary>
    public partial class UnMappedExcelFields : Form
    {
        /// <summary>
        /// How many Excel headers are unmapped; the caller opens the dialog only when there are
        /// any.
        /// </summary>
        public int countUnMappedFlds;
        /// <summary>
        /// True only when the dialog was closed with Continue.
        /// </summary>
        public bool continue_Process = false;
        private List<string> lstUnMappedNames = new List<string>();
        public static Logger logger = new Logger();

        public UnMappedExcelFields(List<DataFieldHeader> lstExcelFields) : this(lstExcelFields, true)
        {
        }

        /// <summary>
        /// Without askToContinue the list is only shown: Continue is hidden and Cancel reads Close.
        /// </summary>
        protected UnMappedExcelFields(List<DataFieldHeader> lstExcelFields, bool askToContinue)
        {
            InitializeComponent();
            BackColor = ControlColors.Window_BackColor;
            panel1.BackColor = ControlColors.Panel_BackColor;
            lstUnMappedNames = lstExcelFields.Where(s => s.FieldAssignState == false).Select(s => s.DataHeader).ToList();
            countUnMappedFlds = lstUnMappedNames.Count;
            lstUnMappedFields.Items.AddRange(lstUnMappedNames.ToArray());
            if (!askToContinue)
            {
                lblMessage.Text = "These Excel fields are not mapped to the database.";
                btnContinue.Visible = false;
                btnCancel.Text = "Close";
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                using (ExcelOperationsBLL excelOperations = new ExcelOperationsBLL())
                {
                    excelOperations.ExportUnmappedExcelList(lstUnMappedNames);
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

        private void btnContinue_Click(object sender, EventArgs e)
        {
            continue_Process = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
