namespace Excel_Uploader.AppForms
{
    partial class ErrorReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private Custom_Controls.labelControl lblErrorCount;
        private System.Windows.Forms.DataGridView dgViewErrors;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExcelRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExcelValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataType;
        private System.Windows.Forms.DataGridViewTextBoxColumn TableField;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReportMessage;
        private Custom_Controls.buttonControl btnClose;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblErrorCount = new Excel_Uploader.Custom_Controls.labelControl();
            this.dgViewErrors = new System.Windows.Forms.DataGridView();
            this.DataHeader = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExcelRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExcelValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TableField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReportMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new Excel_Uploader.Custom_Controls.buttonControl();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgViewErrors)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblErrorCount);
            this.panel1.Controls.Add(this.dgViewErrors);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(884, 461);
            this.panel1.TabIndex = 0;
            // 
            // lblErrorCount
            // 
            this.lblErrorCount.AutoSize = true;
            this.lblErrorCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorCount.ForeColor = System.Drawing.Color.Navy;
            this.lblErrorCount.Location = new System.Drawing.Point(12, 12);
            this.lblErrorCount.Name = "lblErrorCount";
            this.lblErrorCount.Size = new System.Drawing.Size(0, 13);
            this.lblErrorCount.TabIndex = 0;
            // 
            // dgViewErrors
            // 
            this.dgViewErrors.AllowUserToAddRows = false;
            this.dgViewErrors.AllowUserToDeleteRows = false;
            this.dgViewErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgViewErrors.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            this.dgViewErrors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgViewErrors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DataHeader,
            this.ExcelRow,
            this.ExcelValue,
            this.DataType,
            this.TableField,
            this.ReportMessage});
            this.dgViewErrors.Location = new System.Drawing.Point(12, 34);
            this.dgViewErrors.Name = "dgViewErrors";
            this.dgViewErrors.ReadOnly = true;
            this.dgViewErrors.RowHeadersWidth = 5;
            this.dgViewErrors.Size = new System.Drawing.Size(860, 380);
            this.dgViewErrors.TabIndex = 1;
            // 
            // DataHeader
            // 
            this.DataHeader.HeaderText = "Excel Header";
            this.DataHeader.Name = "DataHeader";
            this.DataHeader.ReadOnly = true;
            this.DataHeader.Width = 130;
            // 
            // ExcelRow
            // 
            this.ExcelRow.HeaderText = "Excel Row";
            this.ExcelRow.Name = "ExcelRow";
            this.ExcelRow.ReadOnly = true;
            this.ExcelRow.Width = 70;
            // 
            // ExcelValue
            // 
            this.ExcelValue.HeaderText = "Excel Value";
            this.ExcelValue.Name = "ExcelValue";
            this.ExcelValue.ReadOnly = true;
            this.ExcelValue.Width = 130;
            // 
            // DataType
            // 
            this.DataType.HeaderText = "Expected Type";
            this.DataType.Name = "DataType";
            this.DataType.ReadOnly = true;
            this.DataType.Width = 90;
            // 
            // TableField
            // 
            this.TableField.HeaderText = "Database Field";
            this.TableField.Name = "TableField";
            this.TableField.ReadOnly = true;
            this.TableField.Width = 130;
            // 
            // ReportMessage
            // 
            this.ReportMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ReportMessage.HeaderText = "Message";
            this.ReportMessage.Name = "ReportMessage";
            this.ReportMessage.ReadOnly = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(797, 426);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ErrorReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(884, 461);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "ErrorReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Error Report";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgViewErrors)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
