namespace Excel_Uploader.AppForms
{
    partial class UploadExcelData
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadExcelData));
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgViewFieldMap = new System.Windows.Forms.DataGridView();
            this.dgColData_header = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgColFieldColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgColDuplicate_check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgColDBTableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnShowUnMappedFields = new Excel_Uploader.Custom_Controls.buttonControl();
            this.pgbLoading = new System.Windows.Forms.ProgressBar();
            this.btnTestData = new Excel_Uploader.Custom_Controls.buttonControl();
            this.btnUploadData = new Excel_Uploader.Custom_Controls.buttonControl();
            this.btnSaveMap = new Excel_Uploader.Custom_Controls.buttonControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblUserName = new Excel_Uploader.Custom_Controls.labelControl();
            this.labelControl6 = new Excel_Uploader.Custom_Controls.labelControl();
            this.lblConn = new Excel_Uploader.Custom_Controls.labelControl();
            this.labelControl4 = new Excel_Uploader.Custom_Controls.labelControl();
            this.labelControl3 = new Excel_Uploader.Custom_Controls.labelControl();
            this.btnFileUpload = new Excel_Uploader.Custom_Controls.buttonControl();
            this.btnAddField = new Excel_Uploader.Custom_Controls.buttonControl();
            this.txtFileLocation = new System.Windows.Forms.TextBox();
            this.labelControl1 = new Excel_Uploader.Custom_Controls.labelControl();
            this.cboFieldMapNames = new System.Windows.Forms.ComboBox();
            this.btnRemoveMap = new Excel_Uploader.Custom_Controls.buttonControl();
            this.toolTiphelp = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgViewFieldMap)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgViewFieldMap);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 175, 0, 55);
            this.panel1.Size = new System.Drawing.Size(674, 698);
            this.panel1.TabIndex = 0;
            // 
            // dgViewFieldMap
            // 
            this.dgViewFieldMap.AllowUserToAddRows = false;
            this.dgViewFieldMap.AllowUserToDeleteRows = false;
            this.dgViewFieldMap.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            this.dgViewFieldMap.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgViewFieldMap.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgViewFieldMap.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgViewFieldMap.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgColData_header,
            this.dgColFieldColumn,
            this.dgColDuplicate_check,
            this.dgColDBTableName});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgViewFieldMap.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgViewFieldMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgViewFieldMap.Location = new System.Drawing.Point(0, 175);
            this.dgViewFieldMap.Name = "dgViewFieldMap";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgViewFieldMap.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgViewFieldMap.RowHeadersWidth = 5;
            this.dgViewFieldMap.Size = new System.Drawing.Size(674, 468);
            this.dgViewFieldMap.TabIndex = 13;
            this.dgViewFieldMap.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgViewFieldMap_CellValueChanged);
            // 
            // dgColData_header
            // 
            this.dgColData_header.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgColData_header.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.dgColData_header.DisplayStyleForCurrentCellOnly = true;
            this.dgColData_header.HeaderText = "Excel Fields";
            this.dgColData_header.Name = "dgColData_header";
            this.dgColData_header.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgColData_header.ToolTipText = "Fields from Excel File";
            // 
            // dgColFieldColumn
            // 
            this.dgColFieldColumn.HeaderText = "Database Fields";
            this.dgColFieldColumn.Name = "dgColFieldColumn";
            this.dgColFieldColumn.ReadOnly = true;
            this.dgColFieldColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgColFieldColumn.ToolTipText = "Fields From Lorlanex Databases";
            this.dgColFieldColumn.Width = 300;
            // 
            // dgColDuplicate_check
            // 
            this.dgColDuplicate_check.HeaderText = "Duplicate Check";
            this.dgColDuplicate_check.Name = "dgColDuplicate_check";
            this.dgColDuplicate_check.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgColDuplicate_check.Width = 80;
            // 
            // dgColDBTableName
            // 
            this.dgColDBTableName.HeaderText = "Table Name";
            this.dgColDBTableName.Name = "dgColDBTableName";
            this.dgColDBTableName.ReadOnly = true;
            this.dgColDBTableName.Visible = false;
            // 
            // panel4
            // 
            this.panel4.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.panel4.Controls.Add(this.btnShowUnMappedFields);
            this.panel4.Controls.Add(this.pgbLoading);
            this.panel4.Controls.Add(this.btnTestData);
            this.panel4.Controls.Add(this.btnUploadData);
            this.panel4.Controls.Add(this.btnSaveMap);
            this.panel4.Location = new System.Drawing.Point(37, 648);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(600, 50);
            this.panel4.TabIndex = 12;
            // 
            // btnShowUnMappedFields
            // 
            this.btnShowUnMappedFields.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnShowUnMappedFields.Location = new System.Drawing.Point(9, 3);
            this.btnShowUnMappedFields.Name = "btnShowUnMappedFields";
            this.btnShowUnMappedFields.Size = new System.Drawing.Size(133, 23);
            this.btnShowUnMappedFields.TabIndex = 14;
            this.btnShowUnMappedFields.Text = "Un-mapped Fields";
            this.btnShowUnMappedFields.UseVisualStyleBackColor = true;
            this.btnShowUnMappedFields.Click += new System.EventHandler(this.BtnShowUnMappedFields_Click);
            // 
            // pgbLoading
            // 
            this.pgbLoading.Location = new System.Drawing.Point(9, 31);
            this.pgbLoading.Name = "pgbLoading";
            this.pgbLoading.Size = new System.Drawing.Size(578, 14);
            this.pgbLoading.TabIndex = 13;
            this.pgbLoading.Visible = false;
            // 
            // btnTestData
            // 
            this.btnTestData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTestData.Location = new System.Drawing.Point(305, 3);
            this.btnTestData.Name = "btnTestData";
            this.btnTestData.Size = new System.Drawing.Size(133, 23);
            this.btnTestData.TabIndex = 3;
            this.btnTestData.Text = "Test";
            this.toolTiphelp.SetToolTip(this.btnTestData, "Click to Validate Upload Data");
            this.btnTestData.UseVisualStyleBackColor = true;
            this.btnTestData.Click += new System.EventHandler(this.BtnTestData_Click);
            // 
            // btnUploadData
            // 
            this.btnUploadData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUploadData.Enabled = false;
            this.btnUploadData.Location = new System.Drawing.Point(453, 3);
            this.btnUploadData.Name = "btnUploadData";
            this.btnUploadData.Size = new System.Drawing.Size(133, 23);
            this.btnUploadData.TabIndex = 2;
            this.btnUploadData.Text = "Upload";
            this.btnUploadData.UseVisualStyleBackColor = true;
            this.btnUploadData.Click += new System.EventHandler(this.BtnUploadData_Click);
            // 
            // btnSaveMap
            // 
            this.btnSaveMap.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveMap.Location = new System.Drawing.Point(157, 3);
            this.btnSaveMap.Name = "btnSaveMap";
            this.btnSaveMap.Size = new System.Drawing.Size(133, 23);
            this.btnSaveMap.TabIndex = 1;
            this.btnSaveMap.Text = "Save This Map";
            this.btnSaveMap.UseVisualStyleBackColor = true;
            this.btnSaveMap.Click += new System.EventHandler(this.BtnSaveMap_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel2.Controls.Add(this.lblUserName);
            this.panel2.Controls.Add(this.labelControl6);
            this.panel2.Controls.Add(this.lblConn);
            this.panel2.Controls.Add(this.labelControl4);
            this.panel2.Controls.Add(this.labelControl3);
            this.panel2.Controls.Add(this.btnFileUpload);
            this.panel2.Controls.Add(this.btnAddField);
            this.panel2.Controls.Add(this.txtFileLocation);
            this.panel2.Controls.Add(this.labelControl1);
            this.panel2.Controls.Add(this.cboFieldMapNames);
            this.panel2.Controls.Add(this.btnRemoveMap);
            this.panel2.Location = new System.Drawing.Point(38, 6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(624, 159);
            this.panel2.TabIndex = 11;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserName.ForeColor = System.Drawing.Color.Navy;
            this.lblUserName.Location = new System.Drawing.Point(449, 21);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(69, 13);
            this.lblUserName.TabIndex = 17;
            this.lblUserName.Text = "User Name";
            // 
            // labelControl6
            // 
            this.labelControl6.AutoSize = true;
            this.labelControl6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.ForeColor = System.Drawing.Color.Navy;
            this.labelControl6.Location = new System.Drawing.Point(369, 20);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(77, 13);
            this.labelControl6.TabIndex = 16;
            this.labelControl6.Text = "User Name :";
            // 
            // lblConn
            // 
            this.lblConn.AutoSize = true;
            this.lblConn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConn.ForeColor = System.Drawing.Color.Navy;
            this.lblConn.Location = new System.Drawing.Point(144, 21);
            this.lblConn.Name = "lblConn";
            this.lblConn.Size = new System.Drawing.Size(36, 13);
            this.lblConn.TabIndex = 15;
            this.lblConn.Text = "Conn";
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSize = true;
            this.labelControl4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.ForeColor = System.Drawing.Color.Navy;
            this.labelControl4.Location = new System.Drawing.Point(19, 20);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(79, 13);
            this.labelControl4.TabIndex = 14;
            this.labelControl4.Text = "Connection :";
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSize = true;
            this.labelControl3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(20, 56);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(100, 13);
            this.labelControl3.TabIndex = 13;
            this.labelControl3.Text = "Excel File Path :";
            // 
            // btnFileUpload
            // 
            this.btnFileUpload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFileUpload.Location = new System.Drawing.Point(452, 54);
            this.btnFileUpload.Name = "btnFileUpload";
            this.btnFileUpload.Size = new System.Drawing.Size(128, 23);
            this.btnFileUpload.TabIndex = 0;
            this.btnFileUpload.Text = "Select File to Upload";
            this.btnFileUpload.UseVisualStyleBackColor = true;
            this.btnFileUpload.Click += new System.EventHandler(this.BtnFileUpload_Click);
            // 
            // btnAddField
            // 
            this.btnAddField.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddField.Enabled = false;
            this.btnAddField.Location = new System.Drawing.Point(452, 127);
            this.btnAddField.Name = "btnAddField";
            this.btnAddField.Size = new System.Drawing.Size(128, 23);
            this.btnAddField.TabIndex = 10;
            this.btnAddField.Text = "Add Field";
            this.btnAddField.UseVisualStyleBackColor = true;
            this.btnAddField.Click += new System.EventHandler(this.BtnAddField_Click);
            // 
            // txtFileLocation
            // 
            this.txtFileLocation.BackColor = System.Drawing.Color.White;
            this.txtFileLocation.Location = new System.Drawing.Point(147, 55);
            this.txtFileLocation.Name = "txtFileLocation";
            this.txtFileLocation.ReadOnly = true;
            this.txtFileLocation.Size = new System.Drawing.Size(299, 20);
            this.txtFileLocation.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSize = true;
            this.labelControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(20, 93);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(116, 13);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Saved Data Maps :";
            // 
            // cboFieldMapNames
            // 
            this.cboFieldMapNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFieldMapNames.FormattingEnabled = true;
            this.cboFieldMapNames.Location = new System.Drawing.Point(147, 89);
            this.cboFieldMapNames.Name = "cboFieldMapNames";
            this.cboFieldMapNames.Size = new System.Drawing.Size(299, 21);
            this.cboFieldMapNames.TabIndex = 3;
            this.cboFieldMapNames.SelectedIndexChanged += new System.EventHandler(this.CboFieldMapNames_SelectedIndexChanged);
            // 
            // btnRemoveMap
            // 
            this.btnRemoveMap.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemoveMap.Location = new System.Drawing.Point(452, 89);
            this.btnRemoveMap.Name = "btnRemoveMap";
            this.btnRemoveMap.Size = new System.Drawing.Size(128, 23);
            this.btnRemoveMap.TabIndex = 5;
            this.btnRemoveMap.Text = "Remove Selected Map";
            this.btnRemoveMap.UseVisualStyleBackColor = true;
            this.btnRemoveMap.Click += new System.EventHandler(this.BtnRemoveMap_Click);
            // 
            // UploadExcelData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(674, 698);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(682, 688);
            this.Name = "UploadExcelData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DRARAVAN-Web Upload Excel";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UploadExcelDataFormClosed);
            this.Load += new System.EventHandler(this.UploadExcelDataLoad);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Upload_Excel_Data_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgViewFieldMap)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtFileLocation;
        private Excel_Uploader.Custom_Controls.buttonControl btnFileUpload;
        private Excel_Uploader.Custom_Controls.labelControl labelControl1;
        private Excel_Uploader.Custom_Controls.buttonControl btnRemoveMap;
        private System.Windows.Forms.ComboBox cboFieldMapNames;
        private Excel_Uploader.Custom_Controls.buttonControl btnAddField;
        private System.Windows.Forms.Panel panel4;
        private Excel_Uploader.Custom_Controls.buttonControl btnTestData;
        private Excel_Uploader.Custom_Controls.buttonControl btnUploadData;
        private Excel_Uploader.Custom_Controls.buttonControl btnSaveMap;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dgViewFieldMap;
        private System.Windows.Forms.ProgressBar pgbLoading;
        private System.Windows.Forms.ToolTip toolTiphelp;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgColData_header;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgColFieldColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgColDuplicate_check;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgColDBTableName;
        private Excel_Uploader.Custom_Controls.buttonControl btnShowUnMappedFields;
        private Excel_Uploader.Custom_Controls.labelControl lblUserName;
        private Excel_Uploader.Custom_Controls.labelControl labelControl6;
        private Excel_Uploader.Custom_Controls.labelControl lblConn;
        private Excel_Uploader.Custom_Controls.labelControl labelControl4;
        private Excel_Uploader.Custom_Controls.labelControl labelControl3;
    }
}
