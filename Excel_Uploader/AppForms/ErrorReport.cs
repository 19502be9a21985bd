/*
 * Shows a read-only grid of test errors with a count line above it. The grid is filled once in the
 * constructor from the list passed in, and Close is the only action.
 */
using CommonUtilities;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Excel_Uploader.Custom_Controls;

namespace Excel_Uploader.AppForms
{
    /// <summary>
    /// Lists the cells that failed Test, one row per TestReportFields entry.
    /// </summary>
    public partial class ErrorReport : Form
    {
        public ErrorReport(List<TestReportFields> lstTestErrors)
        {
            InitializeComponent();
            BackColor = ControlColors.Window_BackColor;
            panel1.BackColor = ControlColors.Panel_BackColor;
            dgViewErrors.BackColor = ControlColors.DataGridView_BackColor;
            // An empty list shows 0 error(s) and no rows.
            lblErrorCount.Text = lstTestErrors.Count + " error(s) found. Correct the Excel data or the mapping and test again.";
            foreach (TestReportFields testError in lstTestErrors)
            {
                // Rows.Add fills cells by position, so the argument order must match the
                // designer's column order.
                dgViewErrors.Rows.Add(testError.DataHeader, testError.ExcelRow, testError.ExcelValue, testError.DataType, testError.TableField, testError.ReportMessage);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
