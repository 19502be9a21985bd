namespace Excel_Uploader.AppForms
{
    partial class AddField
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private Custom_Controls.labelControl lblFieldLabel;
        private Custom_Controls.labelControl lblFieldType;
        private Custom_Controls.labelControl lblFieldFormat;
        private Custom_Controls.labelControl lblDescription;
        private System.Windows.Forms.TextBox txtFieldLabel;
        private System.Windows.Forms.ComboBox cboFieldType;
        private System.Windows.Forms.TextBox txtFieldFormat;
        private System.Windows.Forms.TextBox txtDescription;
        private Custom_Controls.buttonControl btnSave;
        private Custom_Controls.buttonControl btnCancel;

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
            this.lblFieldLabel = new Excel_Uploader.Custom_Controls.labelControl();
            this.lblFieldType = new Excel_Uploader.Custom_Controls.labelControl();
            this.lblFieldFormat = new Excel_Uploader.Custom_Controls.labelControl();
            this.lblDescription = new Excel_Uploader.Custom_Controls.labelControl();
            this.txtFieldLabel = new System.Windows.Forms.TextBox();
            this.cboFieldType = new System.Windows.Forms.ComboBox();
            this.txtFieldFormat = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.btnSave = new Excel_Uploader.Custom_Controls.buttonControl();
            this.btnCancel = new Excel_Uploader.Custom_Controls.buttonControl();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblFieldLabel);
            this.panel1.Controls.Add(this.txtFieldLabel);
            this.panel1.Controls.Add(this.lblFieldType);
            this.panel1.Controls.Add(this.cboFieldType);
            this.panel1.Controls.Add(this.lblFieldFormat);
            this.panel1.Controls.Add(this.txtFieldFormat);
            this.panel1.Controls.Add(this.lblDescription);
            this.panel1.Controls.Add(this.txtDescription);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(384, 231);
            this.panel1.TabIndex = 0;
            // 
            // lblFieldLabel
            // 
            this.lblFieldLabel.AutoSize = true;
            this.lblFieldLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFieldLabel.Location = new System.Drawing.Point(12, 19);
            this.lblFieldLabel.Name = "lblFieldLabel";
            this.lblFieldLabel.Size = new System.Drawing.Size(80, 13);
            this.lblFieldLabel.TabIndex = 0;
            this.lblFieldLabel.Text = "Field Label :";
            // 
            // txtFieldLabel
            // 
            this.txtFieldLabel.Location = new System.Drawing.Point(110, 16);
            this.txtFieldLabel.Name = "txtFieldLabel";
            this.txtFieldLabel.Size = new System.Drawing.Size(258, 20);
            this.txtFieldLabel.TabIndex = 1;
            // 
            // lblFieldType
            // 
            this.lblFieldType.AutoSize = true;
            this.lblFieldType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFieldType.Location = new System.Drawing.Point(12, 49);
            this.lblFieldType.Name = "lblFieldType";
            this.lblFieldType.Size = new System.Drawing.Size(77, 13);
            this.lblFieldType.TabIndex = 2;
            this.lblFieldType.Text = "Field Type :";
            // 
            // cboFieldType
            // 
            this.cboFieldType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFieldType.FormattingEnabled = true;
            this.cboFieldType.Location = new System.Drawing.Point(110, 46);
            this.cboFieldType.Name = "cboFieldType";
            this.cboFieldType.Size = new System.Drawing.Size(150, 21);
            this.cboFieldType.TabIndex = 3;
            // 
            // lblFieldFormat
            // 
            this.lblFieldFormat.AutoSize = true;
            this.lblFieldFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFieldFormat.Location = new System.Drawing.Point(12, 79);
            this.lblFieldFormat.Name = "lblFieldFormat";
            this.lblFieldFormat.Size = new System.Drawing.Size(56, 13);
            this.lblFieldFormat.TabIndex = 4;
            this.lblFieldFormat.Text = "Format :";
            // 
            // txtFieldFormat
            // 
            this.txtFieldFormat.Location = new System.Drawing.Point(110, 76);
            this.txtFieldFormat.Name = "txtFieldFormat";
            this.txtFieldFormat.Size = new System.Drawing.Size(150, 20);
            this.txtFieldFormat.TabIndex = 5;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(12, 109);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(83, 13);
            this.lblDescription.TabIndex = 6;
            this.lblDescription.Text = "Description :";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(110, 106);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(258, 70);
            this.txtDescription.TabIndex = 7;
            // 
            // btnSave
            // 
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.Location = new System.Drawing.Point(212, 192);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Location = new System.Drawing.Point(293, 192);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 231);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddField";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Field";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
