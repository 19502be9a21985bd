namespace Excel_Uploader.AppForms
{
    partial class DuplicateCheckForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private Custom_Controls.buttonControl btnCancel;
        private Custom_Controls.buttonControl btnOK;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dgViewFieldMap;
        private System.Windows.Forms.GroupBox grpDuplicateCheck;        
        private Custom_Controls.radioButtonControl rdoSkipAllDuplicates;
        private Custom_Controls.radioButtonControl rdoSkipCurrent_RemainingUploads;
        private Custom_Controls.radioButtonControl rdoUploadUnique;
        private Custom_Controls.radioButtonControl rdoOverwriteAllDuplicates;
        private Custom_Controls.radioButtonControl rdoOverwriteSelected;
        private Custom_Controls.radioButtonControl rdoOverwriteAll;
        private System.Windows.Forms.PictureBox PicExcelPic;
        private System.Windows.Forms.CheckBox chkImageOverwrite;
        private System.Windows.Forms.PictureBox picDBPic;
        private System.Windows.Forms.CheckBox chkListofDuplicates;
        private Custom_Controls.radioButtonControl rdoSkipCurrentUpload;
        private System.Windows.Forms.DataGridViewCheckBoxColumn SelectedItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn FieldColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DB_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Excel_Value;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DuplicateCheckForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgViewFieldMap = new System.Windows.Forms.DataGridView();
            this.SelectedItem = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.FieldColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DB_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Excel_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.PicExcelPic = new System.Windows.Forms.PictureBox();
            this.chkImageOverwrite = new System.Windows.Forms.CheckBox();
            this.picDBPic = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.grpDuplicateCheck = new System.Windows.Forms.GroupBox();
            this.chkListofDuplicates = new System.Windows.Forms.CheckBox();
            this.btnCancel = new Excel_Uploader.Custom_Controls.buttonControl();
            this.btnOK = new Excel_Uploader.Custom_Controls.buttonControl();
            this.rdoSkipCurrentUpload = new Excel_Uploader.Custom_Controls.radioButtonControl();
            this.rdoSkipAllDuplicates = new Excel_Uploader.Custom_Controls.radioButtonControl();
            this.rdoSkipCurrent_RemainingUploads = new Excel_Uploader.Custom_Controls.radioButtonControl();
            this.rdoUploadUnique = new Excel_Uploader.Custom_Controls.radioButtonControl();
            this.rdoOverwriteAllDuplicates = new Excel_Uploader.Custom_Controls.radioButtonControl();
            this.rdoOverwriteSelected = new Excel_Uploader.Custom_Controls.radioButtonControl();
            this.rdoOverwriteAll = new Excel_Uploader.Custom_Controls.radioButtonControl();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgViewFieldMap)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicExcelPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDBPic)).BeginInit();
            this.panel2.SuspendLayout();
            this.grpDuplicateCheck.SuspendLayout();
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
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 170, 0, 150);
            this.panel1.Size = new System.Drawing.Size(654, 681);
            this.panel1.TabIndex = 0;
            // 
            // dgViewFieldMap
            // 
            this.dgViewFieldMap.AllowUserToAddRows = false;
            this.dgViewFieldMap.AllowUserToDeleteRows = false;
            this.dgViewFieldMap.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            this.dgViewFieldMap.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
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
            this.SelectedItem,
            this.FieldColumn,
            this.DB_Value,
            this.Excel_Value});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgViewFieldMap.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgViewFieldMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgViewFieldMap.Location = new System.Drawing.Point(0, 170);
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
            this.dgViewFieldMap.Size = new System.Drawing.Size(654, 361);
            this.dgViewFieldMap.TabIndex = 0;
            // 
            // SelectedItem
            // 
            this.SelectedItem.HeaderText = "Select";
            this.SelectedItem.Name = "Select";
            this.SelectedItem.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SelectedItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SelectedItem.Width = 50;
            // 
            // FieldColumn
            // 
            this.FieldColumn.HeaderText = "Field Name";
            this.FieldColumn.Name = "FieldColumn";
            this.FieldColumn.ReadOnly = true;
            this.FieldColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.FieldColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FieldColumn.ToolTipText = "Fields from Excel File";
            this.FieldColumn.Width = 200;
            // 
            // DB_Value
            // 
            this.DB_Value.HeaderText = "DB Value";
            this.DB_Value.Name = "DB_Value";
            this.DB_Value.ReadOnly = true;
            this.DB_Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DB_Value.ToolTipText = "Fields From Lorlanex Databases";
            this.DB_Value.Width = 220;
            // 
            // Excel_Value
            // 
            this.Excel_Value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Excel_Value.HeaderText = "Excel Value";
            this.Excel_Value.Name = "Excel_Value";
            this.Excel_Value.ReadOnly = true;
            this.Excel_Value.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Excel_Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Excel_Value.ToolTipText = "Tick to Check Duplicate Data";
            // 
            // panel4
            // 
            this.panel4.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.panel4.Controls.Add(this.PicExcelPic);
            this.panel4.Controls.Add(this.chkImageOverwrite);
            this.panel4.Controls.Add(this.picDBPic);
            this.panel4.Controls.Add(this.btnCancel);
            this.panel4.Controls.Add(this.btnOK);
            this.panel4.Location = new System.Drawing.Point(8, 534);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(639, 144);
            this.panel4.TabIndex = 12;
            // 
            // PicExcelPic
            // 
            this.PicExcelPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PicExcelPic.Location = new System.Drawing.Point(244, 9);
            this.PicExcelPic.Name = "PicExcelPic";
            this.PicExcelPic.Size = new System.Drawing.Size(120, 126);
            this.PicExcelPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicExcelPic.TabIndex = 8;
            this.PicExcelPic.TabStop = false;
            // 
            // chkImageOverwrite
            // 
            this.chkImageOverwrite.AutoSize = true;
            this.chkImageOverwrite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkImageOverwrite.Location = new System.Drawing.Point(18, 7);
            this.chkImageOverwrite.Name = "chkImageOverwrite";
            this.chkImageOverwrite.Size = new System.Drawing.Size(80, 17);
            this.chkImageOverwrite.TabIndex = 0;
            this.chkImageOverwrite.Text = "Overwrite";
            this.chkImageOverwrite.UseVisualStyleBackColor = true;
            // 
            // picDBPic
            // 
            this.picDBPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picDBPic.Location = new System.Drawing.Point(104, 9);
            this.picDBPic.Name = "picDBPic";
            this.picDBPic.Size = new System.Drawing.Size(123, 126);
            this.picDBPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDBPic.TabIndex = 4;
            this.picDBPic.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel2.Controls.Add(this.grpDuplicateCheck);
            this.panel2.Location = new System.Drawing.Point(8, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(639, 148);
            this.panel2.TabIndex = 11;
            // 
            // grpDuplicateCheck
            // 
            this.grpDuplicateCheck.Controls.Add(this.rdoSkipCurrentUpload);
            this.grpDuplicateCheck.Controls.Add(this.chkListofDuplicates);
            this.grpDuplicateCheck.Controls.Add(this.rdoSkipAllDuplicates);
            this.grpDuplicateCheck.Controls.Add(this.rdoSkipCurrent_RemainingUploads);
            this.grpDuplicateCheck.Controls.Add(this.rdoUploadUnique);
            this.grpDuplicateCheck.Controls.Add(this.rdoOverwriteAllDuplicates);
            this.grpDuplicateCheck.Controls.Add(this.rdoOverwriteSelected);
            this.grpDuplicateCheck.Controls.Add(this.rdoOverwriteAll);
            this.grpDuplicateCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpDuplicateCheck.ForeColor = System.Drawing.Color.Black;
            this.grpDuplicateCheck.Location = new System.Drawing.Point(3, 11);
            this.grpDuplicateCheck.Name = "grpDuplicateCheck";
            this.grpDuplicateCheck.Size = new System.Drawing.Size(570, 133);
            this.grpDuplicateCheck.TabIndex = 0;
            this.grpDuplicateCheck.TabStop = false;
            this.grpDuplicateCheck.Text = "Check for duplicates of user-selected fields";
            // 
            // chkListofDuplicates
            // 
            this.chkListofDuplicates.AutoSize = true;
            this.chkListofDuplicates.Checked = true;
            this.chkListofDuplicates.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkListofDuplicates.Location = new System.Drawing.Point(314, 101);
            this.chkListofDuplicates.Name = "chkListofDuplicates";
            this.chkListofDuplicates.Size = new System.Drawing.Size(166, 17);
            this.chkListofDuplicates.TabIndex = 7;
            this.chkListofDuplicates.Text = "Create List of Duplicates";
            this.chkListofDuplicates.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Location = new System.Drawing.Point(526, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.Location = new System.Drawing.Point(436, 96);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // rdoSkipCurrentUpload
            // 
            this.rdoSkipCurrentUpload.AutoSize = true;
            this.rdoSkipCurrentUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoSkipCurrentUpload.Location = new System.Drawing.Point(314, 27);
            this.rdoSkipCurrentUpload.Name = "rdoSkipCurrentUpload";
            this.rdoSkipCurrentUpload.Size = new System.Drawing.Size(136, 17);
            this.rdoSkipCurrentUpload.TabIndex = 4;
            this.rdoSkipCurrentUpload.Text = "Skip current upload";
            this.rdoSkipCurrentUpload.UseVisualStyleBackColor = true;
            // 
            // rdoSkipAllDuplicates
            // 
            this.rdoSkipAllDuplicates.AutoSize = true;
            this.rdoSkipAllDuplicates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoSkipAllDuplicates.Location = new System.Drawing.Point(314, 75);
            this.rdoSkipAllDuplicates.Name = "rdoSkipAllDuplicates";
            this.rdoSkipAllDuplicates.Size = new System.Drawing.Size(129, 17);
            this.rdoSkipAllDuplicates.TabIndex = 6;
            this.rdoSkipAllDuplicates.Text = "Skip all duplicates";
            this.rdoSkipAllDuplicates.UseVisualStyleBackColor = true;
            // 
            // rdoSkipCurrent_RemainingUploads
            // 
            this.rdoSkipCurrent_RemainingUploads.AutoSize = true;
            this.rdoSkipCurrent_RemainingUploads.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoSkipCurrent_RemainingUploads.Location = new System.Drawing.Point(314, 51);
            this.rdoSkipCurrent_RemainingUploads.Name = "rdoSkipCurrent_RemainingUploads";
            this.rdoSkipCurrent_RemainingUploads.Size = new System.Drawing.Size(225, 17);
            this.rdoSkipCurrent_RemainingUploads.TabIndex = 5;
            this.rdoSkipCurrent_RemainingUploads.Text = "Skip current and remaining uploads";
            this.rdoSkipCurrent_RemainingUploads.UseVisualStyleBackColor = true;
            // 
            // rdoUploadUnique
            // 
            this.rdoUploadUnique.AutoSize = true;
            this.rdoUploadUnique.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoUploadUnique.Location = new System.Drawing.Point(32, 99);
            this.rdoUploadUnique.Name = "rdoUploadUnique";
            this.rdoUploadUnique.Size = new System.Drawing.Size(124, 17);
            this.rdoUploadUnique.TabIndex = 3;
            this.rdoUploadUnique.Text = "Upload as unique";
            this.rdoUploadUnique.UseVisualStyleBackColor = true;
            // 
            // rdoOverwriteAllDuplicates
            // 
            this.rdoOverwriteAllDuplicates.AutoSize = true;
            this.rdoOverwriteAllDuplicates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoOverwriteAllDuplicates.Location = new System.Drawing.Point(32, 74);
            this.rdoOverwriteAllDuplicates.Name = "rdoOverwriteAllDuplicates";
            this.rdoOverwriteAllDuplicates.Size = new System.Drawing.Size(158, 17);
            this.rdoOverwriteAllDuplicates.TabIndex = 2;
            this.rdoOverwriteAllDuplicates.Text = "Overwrite all duplicates";
            this.rdoOverwriteAllDuplicates.UseVisualStyleBackColor = true;
            // 
            // rdoOverwriteSelected
            // 
            this.rdoOverwriteSelected.AutoSize = true;
            this.rdoOverwriteSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoOverwriteSelected.Location = new System.Drawing.Point(32, 51);
            this.rdoOverwriteSelected.Name = "rdoOverwriteSelected";
            this.rdoOverwriteSelected.Size = new System.Drawing.Size(227, 17);
            this.rdoOverwriteSelected.TabIndex = 1;
            this.rdoOverwriteSelected.Text = "Overwrite selected fields and image";
            this.rdoOverwriteSelected.UseVisualStyleBackColor = true;
            // 
            // rdoOverwriteAll
            // 
            this.rdoOverwriteAll.AutoSize = true;
            this.rdoOverwriteAll.Checked = true;
            this.rdoOverwriteAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoOverwriteAll.Location = new System.Drawing.Point(32, 28);
            this.rdoOverwriteAll.Name = "rdoOverwriteAll";
            this.rdoOverwriteAll.Size = new System.Drawing.Size(192, 17);
            this.rdoOverwriteAll.TabIndex = 0;
            this.rdoOverwriteAll.TabStop = true;
            this.rdoOverwriteAll.Text = "Overwrite all fields and image";
            this.rdoOverwriteAll.UseVisualStyleBackColor = true;
            // 
            // DuplicateCheckForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(654, 681);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Duplicate_Check_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Duplicate Record";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgViewFieldMap)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicExcelPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDBPic)).EndInit();
            this.panel2.ResumeLayout(false);
            this.grpDuplicateCheck.ResumeLayout(false);
            this.grpDuplicateCheck.PerformLayout();
            this.ResumeLayout(false);
        }      
        #endregion
    }
}
