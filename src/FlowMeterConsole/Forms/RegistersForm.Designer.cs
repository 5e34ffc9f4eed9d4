namespace FlowMeterConsole.Forms
{
    partial class RegistersForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistersForm));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelTool = new System.Windows.Forms.Panel();
            this.locButton1 = new LocalizationControls.Controls.LocButton();
            this.bHistoryStore = new LocalizationControls.Controls.LocButton();
            this.buttonRefresh = new LocalizationControls.Controls.LocButton();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonRestore = new LocalizationControls.Controls.LocButton();
            this.buttonWriteAll = new LocalizationControls.Controls.LocButton();
            this.panelReading = new System.Windows.Forms.Panel();
            this.labelReading = new LocalizationControls.Controls.LocLabel();
            this.tFilter = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.bCreateDiagnosticPackage = new System.Windows.Forms.Button();
            this.chAutoRefresh = new System.Windows.Forms.CheckBox();
            this.buttonCommandExec = new System.Windows.Forms.Button();
            this.cbCommands = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxCommitChangesToEEPROM = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new LocalizationControls.Controls.LocButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.gwValues = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RefreshColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.panelHistory = new System.Windows.Forms.Panel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.panelHistoryTop = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.tHistoryFilter = new System.Windows.Forms.TextBox();
            this.locLabel1 = new LocalizationControls.Controls.LocLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.saveFileDialogAll = new System.Windows.Forms.SaveFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.panel1.SuspendLayout();
            this.panelTool.SuspendLayout();
            this.panelReading.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gwValues)).BeginInit();
            this.panelHistory.SuspendLayout();
            this.panelHistoryTop.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(113, 8);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(736, 17);
            this.progressBar1.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.panelTool);
            this.panel1.Controls.Add(this.panelReading);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(863, 68);
            this.panel1.TabIndex = 5;
            // 
            // panelTool
            // 
            this.panelTool.Controls.Add(this.locButton1);
            this.panelTool.Controls.Add(this.bHistoryStore);
            this.panelTool.Controls.Add(this.buttonRefresh);
            this.panelTool.Controls.Add(this.label1);
            this.panelTool.Controls.Add(this.buttonRestore);
            this.panelTool.Controls.Add(this.buttonWriteAll);
            this.panelTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTool.Location = new System.Drawing.Point(0, 34);
            this.panelTool.Name = "panelTool";
            this.panelTool.Size = new System.Drawing.Size(863, 34);
            this.panelTool.TabIndex = 11;
            // 
            // locButton1
            // 
            this.locButton1.Image = global::FlowMeterTool.Properties.Resources.Export_all;
            this.locButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.locButton1.LanguageKey = "RegistersForm.ExportAll";
            this.locButton1.Location = new System.Drawing.Point(455, 4);
            this.locButton1.Name = "locButton1";
            this.locButton1.Size = new System.Drawing.Size(125, 23);
            this.locButton1.TabIndex = 12;
            this.locButton1.Text = "ExportAll";
            this.locButton1.UseVisualStyleBackColor = true;
            this.locButton1.Click += new System.EventHandler(this.locButton1_Click);
            // 
            // bHistoryStore
            // 
            this.bHistoryStore.Image = global::FlowMeterTool.Properties.Resources.db;
            this.bHistoryStore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bHistoryStore.LanguageKey = "RegistersForm.History.Store";
            this.bHistoryStore.Location = new System.Drawing.Point(722, 4);
            this.bHistoryStore.Name = "bHistoryStore";
            this.bHistoryStore.Size = new System.Drawing.Size(127, 23);
            this.bHistoryStore.TabIndex = 11;
            this.bHistoryStore.Text = "Store";
            this.bHistoryStore.UseVisualStyleBackColor = true;
            this.bHistoryStore.Click += new System.EventHandler(this.bHistoryStore_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Image = global::FlowMeterTool.Properties.Resources.Refresh;
            this.buttonRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRefresh.LanguageKey = "RegistersForm.RefreshButton";
            this.buttonRefresh.Location = new System.Drawing.Point(3, 4);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(120, 23);
            this.buttonRefresh.TabIndex = 6;
            this.buttonRefresh.Text = "RefreshButton";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(278, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Settings";
            // 
            // buttonRestore
            // 
            this.buttonRestore.Image = global::FlowMeterTool.Properties.Resources.OpenFile;
            this.buttonRestore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRestore.LanguageKey = "RegistersForm.Restore";
            this.buttonRestore.Location = new System.Drawing.Point(329, 4);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(125, 23);
            this.buttonRestore.TabIndex = 9;
            this.buttonRestore.Text = "Restore";
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // buttonWriteAll
            // 
            this.buttonWriteAll.Image = global::FlowMeterTool.Properties.Resources.save;
            this.buttonWriteAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonWriteAll.LanguageKey = "RegistersForm.WriteAllButton";
            this.buttonWriteAll.Location = new System.Drawing.Point(129, 4);
            this.buttonWriteAll.Name = "buttonWriteAll";
            this.buttonWriteAll.Size = new System.Drawing.Size(118, 23);
            this.buttonWriteAll.TabIndex = 7;
            this.buttonWriteAll.Text = "WriteAllButton";
            this.buttonWriteAll.UseVisualStyleBackColor = true;
            this.buttonWriteAll.Click += new System.EventHandler(this.buttonWriteAll_Click);
            // 
            // panelReading
            // 
            this.panelReading.Controls.Add(this.labelReading);
            this.panelReading.Controls.Add(this.progressBar1);
            this.panelReading.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelReading.Location = new System.Drawing.Point(0, 0);
            this.panelReading.Name = "panelReading";
            this.panelReading.Size = new System.Drawing.Size(863, 34);
            this.panelReading.TabIndex = 5;
            // 
            // labelReading
            // 
            this.labelReading.AutoSize = true;
            this.labelReading.LanguageKey = "RegistersForm.ReadingLabel";
            this.labelReading.Location = new System.Drawing.Point(9, 12);
            this.labelReading.Name = "labelReading";
            this.labelReading.Size = new System.Drawing.Size(73, 13);
            this.labelReading.TabIndex = 5;
            this.labelReading.Text = "ReadingLabel";
            // 
            // tFilter
            // 
            this.tFilter.Location = new System.Drawing.Point(66, 6);
            this.tFilter.Name = "tFilter";
            this.tFilter.Size = new System.Drawing.Size(206, 20);
            this.tFilter.TabIndex = 14;
            this.tFilter.TextChanged += new System.EventHandler(this.tFilter_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(34, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Filter";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.bCreateDiagnosticPackage);
            this.panel3.Controls.Add(this.chAutoRefresh);
            this.panel3.Controls.Add(this.buttonCommandExec);
            this.panel3.Controls.Add(this.cbCommands);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.checkBoxCommitChangesToEEPROM);
            this.panel3.Controls.Add(this.buttonCancel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 542);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(863, 36);
            this.panel3.TabIndex = 6;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(722, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(46, 23);
            this.button1.TabIndex = 14;
            this.button1.Text = "Test";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // bCreateDiagnosticPackage
            // 
            this.bCreateDiagnosticPackage.Location = new System.Drawing.Point(417, 6);
            this.bCreateDiagnosticPackage.Name = "bCreateDiagnosticPackage";
            this.bCreateDiagnosticPackage.Size = new System.Drawing.Size(163, 23);
            this.bCreateDiagnosticPackage.TabIndex = 13;
            this.bCreateDiagnosticPackage.Text = "Create Diagnostic Package";
            this.bCreateDiagnosticPackage.UseVisualStyleBackColor = true;
            this.bCreateDiagnosticPackage.Click += new System.EventHandler(this.bCreateDiagnosticPackage_Click);
            // 
            // chAutoRefresh
            // 
            this.chAutoRefresh.AutoSize = true;
            this.chAutoRefresh.Location = new System.Drawing.Point(598, 9);
            this.chAutoRefresh.Name = "chAutoRefresh";
            this.chAutoRefresh.Size = new System.Drawing.Size(128, 17);
            this.chAutoRefresh.TabIndex = 12;
            this.chAutoRefresh.Text = "Continuous refreshing";
            this.chAutoRefresh.UseVisualStyleBackColor = true;
            this.chAutoRefresh.CheckedChanged += new System.EventHandler(this.chAutoRefresh_CheckedChanged);
            // 
            // buttonCommandExec
            // 
            this.buttonCommandExec.Location = new System.Drawing.Point(272, 6);
            this.buttonCommandExec.Name = "buttonCommandExec";
            this.buttonCommandExec.Size = new System.Drawing.Size(75, 23);
            this.buttonCommandExec.TabIndex = 7;
            this.buttonCommandExec.Text = "Execute";
            this.buttonCommandExec.UseVisualStyleBackColor = true;
            this.buttonCommandExec.Visible = false;
            this.buttonCommandExec.Click += new System.EventHandler(this.buttonCommandExec_Click);
            // 
            // cbCommands
            // 
            this.cbCommands.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCommands.FormattingEnabled = true;
            this.cbCommands.Location = new System.Drawing.Point(65, 7);
            this.cbCommands.Name = "cbCommands";
            this.cbCommands.Size = new System.Drawing.Size(201, 21);
            this.cbCommands.TabIndex = 6;
            this.cbCommands.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Command";
            this.label2.Visible = false;
            // 
            // checkBoxCommitChangesToEEPROM
            // 
            this.checkBoxCommitChangesToEEPROM.AutoSize = true;
            this.checkBoxCommitChangesToEEPROM.Checked = true;
            this.checkBoxCommitChangesToEEPROM.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCommitChangesToEEPROM.Location = new System.Drawing.Point(353, 13);
            this.checkBoxCommitChangesToEEPROM.Name = "checkBoxCommitChangesToEEPROM";
            this.checkBoxCommitChangesToEEPROM.Size = new System.Drawing.Size(165, 17);
            this.checkBoxCommitChangesToEEPROM.TabIndex = 4;
            this.checkBoxCommitChangesToEEPROM.Text = "Commit changes to EEPROM";
            this.checkBoxCommitChangesToEEPROM.UseVisualStyleBackColor = true;
            this.checkBoxCommitChangesToEEPROM.Visible = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.LanguageKey = "RegistersForm.CancelButton";
            this.buttonCancel.Location = new System.Drawing.Point(774, 6);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "CancelButton";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "CSV Settings files|*.csv|All files|*.*";
            // 
            // gwValues
            // 
            this.gwValues.AllowUserToAddRows = false;
            this.gwValues.AllowUserToDeleteRows = false;
            this.gwValues.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gwValues.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gwValues.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gwValues.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gwValues.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gwValues.ColumnHeadersHeight = 20;
            this.gwValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnValue,
            this.RefreshColumn});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gwValues.DefaultCellStyle = dataGridViewCellStyle3;
            this.gwValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gwValues.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gwValues.Location = new System.Drawing.Point(0, 33);
            this.gwValues.Name = "gwValues";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gwValues.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.gwValues.RowTemplate.Height = 20;
            this.gwValues.Size = new System.Drawing.Size(629, 441);
            this.gwValues.TabIndex = 7;
            this.gwValues.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gwValues_CellBeginEdit);
            this.gwValues.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gwValues_CellClick);
            this.gwValues.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gwValues_CellValueChanged);
            this.gwValues.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gwValues_DataError);
            // 
            // ColumnName
            // 
            this.ColumnName.DataPropertyName = "Name";
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnName.Width = 300;
            // 
            // ColumnValue
            // 
            this.ColumnValue.DataPropertyName = "Value";
            this.ColumnValue.HeaderText = "Value";
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnValue.Width = 200;
            // 
            // RefreshColumn
            // 
            this.RefreshColumn.HeaderText = "Refresh";
            this.RefreshColumn.Image = global::FlowMeterTool.Properties.Resources.Refresh;
            this.RefreshColumn.Name = "RefreshColumn";
            this.RefreshColumn.ReadOnly = true;
            this.RefreshColumn.Width = 50;
            // 
            // panelHistory
            // 
            this.panelHistory.Controls.Add(this.listView1);
            this.panelHistory.Controls.Add(this.panelHistoryTop);
            this.panelHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHistory.Location = new System.Drawing.Point(0, 0);
            this.panelHistory.Name = "panelHistory";
            this.panelHistory.Size = new System.Drawing.Size(230, 474);
            this.panelHistory.TabIndex = 8;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 35);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(230, 439);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Date";
            this.columnHeader1.Width = 144;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Electronics SN";
            // 
            // panelHistoryTop
            // 
            this.panelHistoryTop.Controls.Add(this.label4);
            this.panelHistoryTop.Controls.Add(this.tHistoryFilter);
            this.panelHistoryTop.Controls.Add(this.locLabel1);
            this.panelHistoryTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHistoryTop.Location = new System.Drawing.Point(0, 0);
            this.panelHistoryTop.Name = "panelHistoryTop";
            this.panelHistoryTop.Size = new System.Drawing.Size(230, 35);
            this.panelHistoryTop.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(83, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Filter";
            // 
            // tHistoryFilter
            // 
            this.tHistoryFilter.Location = new System.Drawing.Point(118, 6);
            this.tHistoryFilter.Name = "tHistoryFilter";
            this.tHistoryFilter.Size = new System.Drawing.Size(111, 20);
            this.tHistoryFilter.TabIndex = 15;
            this.tHistoryFilter.TextChanged += new System.EventHandler(this.tHistoryFilter_TextChanged);
            // 
            // locLabel1
            // 
            this.locLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.locLabel1.LanguageKey = "RegistersForm.HistoryLabel";
            this.locLabel1.Location = new System.Drawing.Point(4, 10);
            this.locLabel1.Name = "locLabel1";
            this.locLabel1.Size = new System.Drawing.Size(79, 18);
            this.locLabel1.TabIndex = 0;
            this.locLabel1.Text = "HistoryLabel";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.checkBox1);
            this.panel2.Controls.Add(this.tFilter);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(629, 33);
            this.panel2.TabIndex = 9;
            // 
            // checkBox1
            // 
            this.checkBox1.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBox1.Image = global::FlowMeterTool.Properties.Resources.Settings_161;
            this.checkBox1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBox1.Location = new System.Drawing.Point(3, 4);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(25, 24);
            this.checkBox1.TabIndex = 15;
            this.checkBox1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 68);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelHistory);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gwValues);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Size = new System.Drawing.Size(863, 474);
            this.splitContainer1.SplitterDistance = 230;
            this.splitContainer1.TabIndex = 10;
            // 
            // saveFileDialogAll
            // 
            this.saveFileDialogAll.Filter = "CSV files|*.csv|All files|*.*";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 578);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(863, 22);
            this.statusStrip1.TabIndex = 11;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "Refresh";
            this.dataGridViewImageColumn1.Image = global::FlowMeterTool.Properties.Resources.Refresh;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Width = 50;
            // 
            // RegistersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(863, 600);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RegistersForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Flow Meter Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RegistersForm_FormClosing);
            this.Shown += new System.EventHandler(this.RegistersForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panelTool.ResumeLayout(false);
            this.panelTool.PerformLayout();
            this.panelReading.ResumeLayout(false);
            this.panelReading.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gwValues)).EndInit();
            this.panelHistory.ResumeLayout(false);
            this.panelHistoryTop.ResumeLayout(false);
            this.panelHistoryTop.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelReading;
        private System.Windows.Forms.Panel panel3;
        private LocalizationControls.Controls.LocButton buttonCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private LocalizationControls.Controls.LocButton buttonRefresh;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridView gwValues;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValue;
        private System.Windows.Forms.DataGridViewImageColumn RefreshColumn;
        private LocalizationControls.Controls.LocButton buttonWriteAll;
        private System.Windows.Forms.CheckBox checkBoxCommitChangesToEEPROM;
        private LocalizationControls.Controls.LocLabel labelReading;
        private LocalizationControls.Controls.LocButton buttonRestore;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelTool;
        private System.Windows.Forms.Button buttonCommandExec;
        private System.Windows.Forms.ComboBox cbCommands;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chAutoRefresh;
        private System.Windows.Forms.TextBox tFilter;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelHistory;
        private LocalizationControls.Controls.LocLabel locLabel1;
        public System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.CheckBox checkBox1;
        private LocalizationControls.Controls.LocButton bHistoryStore;
        private System.Windows.Forms.Panel panelHistoryTop;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tHistoryFilter;
        private LocalizationControls.Controls.LocButton locButton1;
        private System.Windows.Forms.SaveFileDialog saveFileDialogAll;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Button bCreateDiagnosticPackage;
        private System.Windows.Forms.Button button1;
    }
}
