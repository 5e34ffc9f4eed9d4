namespace FlowMeterTool.Forms.Settings
{
    partial class iSonic4000ExportTableForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.tFileName = new System.Windows.Forms.TextBox();
            this.locLabel1 = new LocalizationControls.Controls.LocLabel();
            this.bSelectFile = new System.Windows.Forms.Button();
            this.bExport = new LocalizationControls.Controls.LocButton();
            this.locLabel2 = new LocalizationControls.Controls.LocLabel();
            this.tDelimiter = new System.Windows.Forms.TextBox();
            this.tDecimalSeparator = new System.Windows.Forms.TextBox();
            this.locLabel3 = new LocalizationControls.Controls.LocLabel();
            this.chUseUserUnits = new LocalizationControls.Controls.LocRadioButton();
            this.locRadioButton2 = new LocalizationControls.Controls.LocRadioButton();
            this.chAddColHeaders = new LocalizationControls.Controls.LocCheckBox();
            this.SuspendLayout();
            // 
            // tFileName
            // 
            this.tFileName.Location = new System.Drawing.Point(147, 29);
            this.tFileName.Name = "tFileName";
            this.tFileName.Size = new System.Drawing.Size(254, 20);
            this.tFileName.TabIndex = 0;
            this.tFileName.TextChanged += new System.EventHandler(this.tFileName_TextChanged);
            // 
            // locLabel1
            // 
            this.locLabel1.AutoSize = true;
            this.locLabel1.LanguageKey = "iSonic.ImportTable.SelectFile";
            this.locLabel1.Location = new System.Drawing.Point(28, 32);
            this.locLabel1.Name = "locLabel1";
            this.locLabel1.Size = new System.Drawing.Size(53, 13);
            this.locLabel1.TabIndex = 1;
            this.locLabel1.Text = "SelectFile";
            // 
            // bSelectFile
            // 
            this.bSelectFile.Location = new System.Drawing.Point(407, 27);
            this.bSelectFile.Name = "bSelectFile";
            this.bSelectFile.Size = new System.Drawing.Size(25, 23);
            this.bSelectFile.TabIndex = 2;
            this.bSelectFile.Text = "...";
            this.bSelectFile.UseVisualStyleBackColor = true;
            this.bSelectFile.Click += new System.EventHandler(this.bSelectFile_Click);
            // 
            // bExport
            // 
            this.bExport.LanguageKey = "iSonic.ExportTable.ExportButton";
            this.bExport.Location = new System.Drawing.Point(147, 150);
            this.bExport.Name = "bExport";
            this.bExport.Size = new System.Drawing.Size(254, 33);
            this.bExport.TabIndex = 3;
            this.bExport.Text = "ExportButton";
            this.bExport.UseVisualStyleBackColor = true;
            this.bExport.Click += new System.EventHandler(this.bExport_Click);
            // 
            // locLabel2
            // 
            this.locLabel2.AutoSize = true;
            this.locLabel2.LanguageKey = "iSonic.ExportTable.ListDelimiter";
            this.locLabel2.Location = new System.Drawing.Point(28, 71);
            this.locLabel2.Name = "locLabel2";
            this.locLabel2.Size = new System.Drawing.Size(63, 13);
            this.locLabel2.TabIndex = 4;
            this.locLabel2.Text = "ListDelimiter";
            // 
            // tDelimiter
            // 
            this.tDelimiter.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tDelimiter.Location = new System.Drawing.Point(147, 66);
            this.tDelimiter.Name = "tDelimiter";
            this.tDelimiter.Size = new System.Drawing.Size(35, 23);
            this.tDelimiter.TabIndex = 5;
            // 
            // tDecimalSeparator
            // 
            this.tDecimalSeparator.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tDecimalSeparator.Location = new System.Drawing.Point(147, 98);
            this.tDecimalSeparator.Name = "tDecimalSeparator";
            this.tDecimalSeparator.Size = new System.Drawing.Size(35, 23);
            this.tDecimalSeparator.TabIndex = 7;
            // 
            // locLabel3
            // 
            this.locLabel3.AutoSize = true;
            this.locLabel3.LanguageKey = "iSonic.ExportTable.DecimalSeparator";
            this.locLabel3.Location = new System.Drawing.Point(28, 103);
            this.locLabel3.Name = "locLabel3";
            this.locLabel3.Size = new System.Drawing.Size(91, 13);
            this.locLabel3.TabIndex = 6;
            this.locLabel3.Text = "DecimalSeparator";
            // 
            // chUseUserUnits
            // 
            this.chUseUserUnits.AutoSize = true;
            this.chUseUserUnits.Checked = true;
            this.chUseUserUnits.LanguageKey = "iSonic.ImportTable.UseUserUnits";
            this.chUseUserUnits.Location = new System.Drawing.Point(232, 72);
            this.chUseUserUnits.Name = "chUseUserUnits";
            this.chUseUserUnits.Size = new System.Drawing.Size(90, 17);
            this.chUseUserUnits.TabIndex = 10;
            this.chUseUserUnits.TabStop = true;
            this.chUseUserUnits.Text = "UseUserUnits";
            this.chUseUserUnits.UseVisualStyleBackColor = true;
            // 
            // locRadioButton2
            // 
            this.locRadioButton2.AutoSize = true;
            this.locRadioButton2.LanguageKey = "iSonic.ImportTable.DontUseUserUnits";
            this.locRadioButton2.Location = new System.Drawing.Point(232, 95);
            this.locRadioButton2.Name = "locRadioButton2";
            this.locRadioButton2.Size = new System.Drawing.Size(113, 17);
            this.locRadioButton2.TabIndex = 11;
            this.locRadioButton2.Text = "DontUseUserUnits";
            this.locRadioButton2.UseVisualStyleBackColor = true;
            // 
            // chAddColHeaders
            // 
            this.chAddColHeaders.AutoSize = true;
            this.chAddColHeaders.Checked = true;
            this.chAddColHeaders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chAddColHeaders.LanguageKey = "iSonic.ExportTable.AddColumnHeaders";
            this.chAddColHeaders.Location = new System.Drawing.Point(232, 118);
            this.chAddColHeaders.Name = "chAddColHeaders";
            this.chAddColHeaders.Size = new System.Drawing.Size(113, 17);
            this.chAddColHeaders.TabIndex = 12;
            this.chAddColHeaders.Text = "AddColumnHeaders";
            this.chAddColHeaders.UseVisualStyleBackColor = true;
            // 
            // iSonic4000ExportTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(475, 195);
            this.Controls.Add(this.chAddColHeaders);
            this.Controls.Add(this.locRadioButton2);
            this.Controls.Add(this.chUseUserUnits);
            this.Controls.Add(this.tDecimalSeparator);
            this.Controls.Add(this.locLabel3);
            this.Controls.Add(this.tDelimiter);
            this.Controls.Add(this.locLabel2);
            this.Controls.Add(this.bExport);
            this.Controls.Add(this.bSelectFile);
            this.Controls.Add(this.locLabel1);
            this.Controls.Add(this.tFileName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "iSonic4000ExportTableForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "iSonic4000ExportTable";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tFileName;
        private LocalizationControls.Controls.LocLabel locLabel1;
        private System.Windows.Forms.Button bSelectFile;
        private LocalizationControls.Controls.LocButton bExport;
        private LocalizationControls.Controls.LocLabel locLabel2;
        private System.Windows.Forms.TextBox tDelimiter;
        private System.Windows.Forms.TextBox tDecimalSeparator;
        private LocalizationControls.Controls.LocLabel locLabel3;
        private LocalizationControls.Controls.LocRadioButton chUseUserUnits;
        private LocalizationControls.Controls.LocRadioButton locRadioButton2;
        private LocalizationControls.Controls.LocCheckBox chAddColHeaders;
    }
}
