namespace FlowMeter.UI.Common
{
partial class SelectDeviceForm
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
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonOk = new LocalizationControls.Controls.LocButton();
			this.buttonCancel = new LocalizationControls.Controls.LocButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.locLabel5 = new LocalizationControls.Controls.LocLabel();
			this.upMBusAddress = new System.Windows.Forms.NumericUpDown();
			this.checkBoxMeterBus = new System.Windows.Forms.CheckBox();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.labelPass = new LocalizationControls.Controls.LocLabel();
			this.upModbusAddress = new System.Windows.Forms.NumericUpDown();
			this.label10 = new LocalizationControls.Controls.LocLabel();
			this.cbDeviceType = new System.Windows.Forms.ComboBox();
			this.label7 = new LocalizationControls.Controls.LocLabel();
			this.tabPageTcpIp = new System.Windows.Forms.TabPage();
			this.bPortToDefault = new LocalizationControls.Controls.LocButton();
			this.chComOverTcp = new System.Windows.Forms.CheckBox();
			this.locLabel1 = new LocalizationControls.Controls.LocLabel();
			this.upTcpPort = new System.Windows.Forms.NumericUpDown();
			this.label9 = new LocalizationControls.Controls.LocLabel();
			this.textBoxTcpAddress = new System.Windows.Forms.TextBox();
			this.label8 = new LocalizationControls.Controls.LocLabel();
			this.locLabel2 = new LocalizationControls.Controls.LocLabel();
			this.chGSM = new System.Windows.Forms.CheckBox();
			this.tabPageIrda = new System.Windows.Forms.TabPage();
			this.upRetriesCount = new System.Windows.Forms.NumericUpDown();
			this.locLabel6 = new LocalizationControls.Controls.LocLabel();
			this.buttonRefresh = new LocalizationControls.Controls.LocButton();
			this.label1 = new LocalizationControls.Controls.LocLabel();
			this.comboBoxDevices = new System.Windows.Forms.ComboBox();
			this.tabPageCOM = new System.Windows.Forms.TabPage();
			this.bResetToDefault = new LocalizationControls.Controls.LocButton();
			this.buttonComRefresh = new LocalizationControls.Controls.LocButton();
			this.cbStopBits = new System.Windows.Forms.ComboBox();
			this.label6 = new LocalizationControls.Controls.LocLabel();
			this.cbParity = new System.Windows.Forms.ComboBox();
			this.label5 = new LocalizationControls.Controls.LocLabel();
			this.cbDataBits = new System.Windows.Forms.ComboBox();
			this.label4 = new LocalizationControls.Controls.LocLabel();
			this.cbBaudRate = new System.Windows.Forms.ComboBox();
			this.label3 = new LocalizationControls.Controls.LocLabel();
			this.label2 = new LocalizationControls.Controls.LocLabel();
			this.cbCOM = new System.Windows.Forms.ComboBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.locLabel3 = new LocalizationControls.Controls.LocLabel();
			this.tPhoneNumber = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.locLabel4 = new LocalizationControls.Controls.LocLabel();
			this.chDial = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.upMBusAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.upModbusAddress)).BeginInit();
			this.tabPageTcpIp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.upTcpPort)).BeginInit();
			this.tabPageIrda.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.upRetriesCount)).BeginInit();
			this.tabPageCOM.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonOk);
			this.panel1.Controls.Add(this.buttonCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 382);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(590, 40);
			this.panel1.TabIndex = 1;
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.LanguageKey = "CommunicationPropForm.OkButton";
			this.buttonOk.Location = new System.Drawing.Point(422, 5);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Text = "OkButton";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.LanguageKey = "CommunicationPropForm.CancelButton";
			this.buttonCancel.Location = new System.Drawing.Point(503, 5);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 0;
			this.buttonCancel.Text = "CancelButton";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.groupBox2);
			this.panel2.Controls.Add(this.textBoxPassword);
			this.panel2.Controls.Add(this.labelPass);
			this.panel2.Controls.Add(this.upModbusAddress);
			this.panel2.Controls.Add(this.label10);
			this.panel2.Controls.Add(this.cbDeviceType);
			this.panel2.Controls.Add(this.label7);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(590, 108);
			this.panel2.TabIndex = 2;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.locLabel5);
			this.groupBox2.Controls.Add(this.upMBusAddress);
			this.groupBox2.Controls.Add(this.checkBoxMeterBus);
			this.groupBox2.Location = new System.Drawing.Point(324, 38);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(254, 64);
			this.groupBox2.TabIndex = 13;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Meter Bus";
			// 
			// locLabel5
			// 
			this.locLabel5.AutoSize = true;
			this.locLabel5.LanguageKey = "CommunicationPropForm.MeterBusAddressLabel";
			this.locLabel5.Location = new System.Drawing.Point(15, 42);
			this.locLabel5.Name = "locLabel5";
			this.locLabel5.Size = new System.Drawing.Size(116, 13);
			this.locLabel5.TabIndex = 10;
			this.locLabel5.Text = "MeterBusAddressLabel";
			// 
			// upMBusAddress
			// 
			this.upMBusAddress.Hexadecimal = true;
			this.upMBusAddress.Location = new System.Drawing.Point(104, 39);
			this.upMBusAddress.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.upMBusAddress.Name = "upMBusAddress";
			this.upMBusAddress.Size = new System.Drawing.Size(70, 20);
			this.upMBusAddress.TabIndex = 9;
			this.upMBusAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// checkBoxMeterBus
			// 
			this.checkBoxMeterBus.AutoSize = true;
			this.checkBoxMeterBus.Location = new System.Drawing.Point(18, 19);
			this.checkBoxMeterBus.Name = "checkBoxMeterBus";
			this.checkBoxMeterBus.Size = new System.Drawing.Size(155, 17);
			this.checkBoxMeterBus.TabIndex = 8;
			this.checkBoxMeterBus.Text = "Communicate via MeterBus";
			this.checkBoxMeterBus.UseVisualStyleBackColor = true;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(138, 77);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.Size = new System.Drawing.Size(147, 20);
			this.textBoxPassword.TabIndex = 12;
			this.textBoxPassword.UseSystemPasswordChar = true;
			// 
			// labelPass
			// 
			this.labelPass.AutoSize = true;
			this.labelPass.LanguageKey = "CommunicationPropForm.PasswordLabel";
			this.labelPass.Location = new System.Drawing.Point(3, 80);
			this.labelPass.Name = "labelPass";
			this.labelPass.Size = new System.Drawing.Size(79, 13);
			this.labelPass.TabIndex = 11;
			this.labelPass.Text = "PasswordLabel";
			// 
			// upModbusAddress
			// 
			this.upModbusAddress.Location = new System.Drawing.Point(138, 51);
			this.upModbusAddress.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.upModbusAddress.Name = "upModbusAddress";
			this.upModbusAddress.Size = new System.Drawing.Size(70, 20);
			this.upModbusAddress.TabIndex = 7;
			this.upModbusAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.LanguageKey = "CommunicationPropForm.ModbusAddressLabel";
			this.label10.Location = new System.Drawing.Point(3, 53);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(109, 13);
			this.label10.TabIndex = 6;
			this.label10.Text = "ModbusAddressLabel";
			// 
			// cbDeviceType
			// 
			this.cbDeviceType.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDeviceType.FormattingEnabled = true;
			this.cbDeviceType.Location = new System.Drawing.Point(138, 12);
			this.cbDeviceType.Name = "cbDeviceType";
			this.cbDeviceType.Size = new System.Drawing.Size(440, 21);
			this.cbDeviceType.TabIndex = 5;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.LanguageKey = "CommunicationPropForm.DeviceTypeLabel";
			this.label7.Location = new System.Drawing.Point(3, 15);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(91, 13);
			this.label7.TabIndex = 4;
			this.label7.Text = "DeviceTypeLabel";
			// 
			// tabPageTcpIp
			// 
			this.tabPageTcpIp.Controls.Add(this.bPortToDefault);
			this.tabPageTcpIp.Controls.Add(this.chComOverTcp);
			this.tabPageTcpIp.Controls.Add(this.locLabel1);
			this.tabPageTcpIp.Controls.Add(this.upTcpPort);
			this.tabPageTcpIp.Controls.Add(this.label9);
			this.tabPageTcpIp.Controls.Add(this.textBoxTcpAddress);
			this.tabPageTcpIp.Controls.Add(this.label8);
			this.tabPageTcpIp.Location = new System.Drawing.Point(4, 22);
			this.tabPageTcpIp.Name = "tabPageTcpIp";
			this.tabPageTcpIp.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageTcpIp.Size = new System.Drawing.Size(582, 202);
			this.tabPageTcpIp.TabIndex = 2;
			this.tabPageTcpIp.Text = "Tcp/Ip";
			this.tabPageTcpIp.UseVisualStyleBackColor = true;
			// 
			// bPortToDefault
			// 
			this.bPortToDefault.LanguageKey = "CommunicationPropForm.Com.ResetToDefaultButton";
			this.bPortToDefault.Location = new System.Drawing.Point(345, 47);
			this.bPortToDefault.Name = "bPortToDefault";
			this.bPortToDefault.Size = new System.Drawing.Size(120, 23);
			this.bPortToDefault.TabIndex = 15;
			this.bPortToDefault.Text = "ResetToDefaultButton";
			this.bPortToDefault.UseVisualStyleBackColor = true;
			this.bPortToDefault.Click += new System.EventHandler(this.bPortToDefault_Click);
			// 
			// chComOverTcp
			// 
			this.chComOverTcp.AutoSize = true;
			this.chComOverTcp.Location = new System.Drawing.Point(220, 87);
			this.chComOverTcp.Name = "chComOverTcp";
			this.chComOverTcp.Size = new System.Drawing.Size(15, 14);
			this.chComOverTcp.TabIndex = 5;
			this.chComOverTcp.UseVisualStyleBackColor = true;
			// 
			// locLabel1
			// 
			this.locLabel1.AutoSize = true;
			this.locLabel1.LanguageKey = "CommunicationPropForm.TcpIp.IsComOverTcp";
			this.locLabel1.Location = new System.Drawing.Point(8, 87);
			this.locLabel1.Name = "locLabel1";
			this.locLabel1.Size = new System.Drawing.Size(78, 13);
			this.locLabel1.TabIndex = 4;
			this.locLabel1.Text = "IsComOverTcp";
			// 
			// upTcpPort
			// 
			this.upTcpPort.Location = new System.Drawing.Point(219, 49);
			this.upTcpPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.upTcpPort.Name = "upTcpPort";
			this.upTcpPort.Size = new System.Drawing.Size(120, 20);
			this.upTcpPort.TabIndex = 3;
			this.upTcpPort.Value = new decimal(new int[] {
            502,
            0,
            0,
            0});
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.LanguageKey = "CommunicationPropForm.TcpIp.PortLabel";
			this.label9.Location = new System.Drawing.Point(8, 51);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(52, 13);
			this.label9.TabIndex = 2;
			this.label9.Text = "PortLabel";
			// 
			// textBoxTcpAddress
			// 
			this.textBoxTcpAddress.Location = new System.Drawing.Point(220, 12);
			this.textBoxTcpAddress.Name = "textBoxTcpAddress";
			this.textBoxTcpAddress.Size = new System.Drawing.Size(307, 20);
			this.textBoxTcpAddress.TabIndex = 1;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.LanguageKey = "CommunicationPropForm.TcpIp.AddressLabel";
			this.label8.Location = new System.Drawing.Point(8, 15);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(71, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "AddressLabel";
			// 
			// locLabel2
			// 
			this.locLabel2.AutoSize = true;
			this.locLabel2.LanguageKey = "CommunicationPropForm.GSM.IsEnabled";
			this.locLabel2.Location = new System.Drawing.Point(12, 18);
			this.locLabel2.Name = "locLabel2";
			this.locLabel2.Size = new System.Drawing.Size(54, 13);
			this.locLabel2.TabIndex = 6;
			this.locLabel2.Text = "IsEnabled";
			// 
			// chGSM
			// 
			this.chGSM.AutoSize = true;
			this.chGSM.Location = new System.Drawing.Point(154, 18);
			this.chGSM.Name = "chGSM";
			this.chGSM.Size = new System.Drawing.Size(15, 14);
			this.chGSM.TabIndex = 7;
			this.chGSM.UseVisualStyleBackColor = true;
			// 
			// tabPageIrda
			// 
			this.tabPageIrda.Controls.Add(this.upRetriesCount);
			this.tabPageIrda.Controls.Add(this.locLabel6);
			this.tabPageIrda.Controls.Add(this.buttonRefresh);
			this.tabPageIrda.Controls.Add(this.label1);
			this.tabPageIrda.Controls.Add(this.comboBoxDevices);
			this.tabPageIrda.Location = new System.Drawing.Point(4, 22);
			this.tabPageIrda.Name = "tabPageIrda";
			this.tabPageIrda.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageIrda.Size = new System.Drawing.Size(582, 202);
			this.tabPageIrda.TabIndex = 0;
			this.tabPageIrda.Text = "IrDA";
			this.tabPageIrda.UseVisualStyleBackColor = true;
			// 
			// upRetriesCount
			// 
			this.upRetriesCount.Location = new System.Drawing.Point(157, 77);
			this.upRetriesCount.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.upRetriesCount.Name = "upRetriesCount";
			this.upRetriesCount.Size = new System.Drawing.Size(70, 20);
			this.upRetriesCount.TabIndex = 8;
			this.upRetriesCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// locLabel6
			// 
			this.locLabel6.AutoSize = true;
			this.locLabel6.LanguageKey = "CommunicationPropForm.IrDA.RetriesCount";
			this.locLabel6.Location = new System.Drawing.Point(8, 79);
			this.locLabel6.Name = "locLabel6";
			this.locLabel6.Size = new System.Drawing.Size(68, 13);
			this.locLabel6.TabIndex = 3;
			this.locLabel6.Text = "RetriesCount";
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRefresh.LanguageKey = "CommunicationPropForm.IrDA.RefreshButton";
			this.buttonRefresh.Location = new System.Drawing.Point(342, 41);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(75, 23);
			this.buttonRefresh.TabIndex = 2;
			this.buttonRefresh.Text = "RefreshButton";
			this.buttonRefresh.UseVisualStyleBackColor = true;
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.LanguageKey = "CommunicationPropForm.IrDA.SelectDeviceLabel";
			this.label1.Location = new System.Drawing.Point(8, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(97, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "SelectDeviceLabel";
			// 
			// comboBoxDevices
			// 
			this.comboBoxDevices.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDevices.FormattingEnabled = true;
			this.comboBoxDevices.Location = new System.Drawing.Point(157, 14);
			this.comboBoxDevices.Name = "comboBoxDevices";
			this.comboBoxDevices.Size = new System.Drawing.Size(260, 21);
			this.comboBoxDevices.TabIndex = 0;
			// 
			// tabPageCOM
			// 
			this.tabPageCOM.Controls.Add(this.bResetToDefault);
			this.tabPageCOM.Controls.Add(this.buttonComRefresh);
			this.tabPageCOM.Controls.Add(this.cbStopBits);
			this.tabPageCOM.Controls.Add(this.label6);
			this.tabPageCOM.Controls.Add(this.cbParity);
			this.tabPageCOM.Controls.Add(this.label5);
			this.tabPageCOM.Controls.Add(this.cbDataBits);
			this.tabPageCOM.Controls.Add(this.label4);
			this.tabPageCOM.Controls.Add(this.cbBaudRate);
			this.tabPageCOM.Controls.Add(this.label3);
			this.tabPageCOM.Controls.Add(this.label2);
			this.tabPageCOM.Controls.Add(this.cbCOM);
			this.tabPageCOM.Location = new System.Drawing.Point(4, 22);
			this.tabPageCOM.Name = "tabPageCOM";
			this.tabPageCOM.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageCOM.Size = new System.Drawing.Size(582, 202);
			this.tabPageCOM.TabIndex = 1;
			this.tabPageCOM.Text = "COM";
			this.tabPageCOM.UseVisualStyleBackColor = true;
			// 
			// bResetToDefault
			// 
			this.bResetToDefault.LanguageKey = "CommunicationPropForm.Com.ResetToDefaultButton";
			this.bResetToDefault.Location = new System.Drawing.Point(182, 175);
			this.bResetToDefault.Name = "bResetToDefault";
			this.bResetToDefault.Size = new System.Drawing.Size(120, 23);
			this.bResetToDefault.TabIndex = 14;
			this.bResetToDefault.Text = "ResetToDefaultButton";
			this.bResetToDefault.UseVisualStyleBackColor = true;
			this.bResetToDefault.Click += new System.EventHandler(this.bResetToDefault_Click);
			// 
			// buttonComRefresh
			// 
			this.buttonComRefresh.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonComRefresh.LanguageKey = "CommunicationPropForm.Com.RefreshButton";
			this.buttonComRefresh.Location = new System.Drawing.Point(499, 47);
			this.buttonComRefresh.Name = "buttonComRefresh";
			this.buttonComRefresh.Size = new System.Drawing.Size(75, 23);
			this.buttonComRefresh.TabIndex = 13;
			this.buttonComRefresh.Text = "RefreshButton";
			this.buttonComRefresh.UseVisualStyleBackColor = true;
			this.buttonComRefresh.Click += new System.EventHandler(this.buttonComRefresh_Click);
			// 
			// cbStopBits
			// 
			this.cbStopBits.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStopBits.FormattingEnabled = true;
			this.cbStopBits.Location = new System.Drawing.Point(182, 130);
			this.cbStopBits.Name = "cbStopBits";
			this.cbStopBits.Size = new System.Drawing.Size(300, 21);
			this.cbStopBits.TabIndex = 12;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.LanguageKey = "CommunicationPropForm.StopBitsLabel";
			this.label6.Location = new System.Drawing.Point(8, 133);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 13);
			this.label6.TabIndex = 11;
			this.label6.Text = "StopBitsLabel";
			// 
			// cbParity
			// 
			this.cbParity.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbParity.FormattingEnabled = true;
			this.cbParity.Location = new System.Drawing.Point(182, 103);
			this.cbParity.Name = "cbParity";
			this.cbParity.Size = new System.Drawing.Size(300, 21);
			this.cbParity.TabIndex = 10;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.LanguageKey = "CommunicationPropForm.ParityLabel";
			this.label5.Location = new System.Drawing.Point(8, 106);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(59, 13);
			this.label5.TabIndex = 9;
			this.label5.Text = "ParityLabel";
			// 
			// cbDataBits
			// 
			this.cbDataBits.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbDataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDataBits.FormattingEnabled = true;
			this.cbDataBits.Location = new System.Drawing.Point(182, 75);
			this.cbDataBits.Name = "cbDataBits";
			this.cbDataBits.Size = new System.Drawing.Size(300, 21);
			this.cbDataBits.TabIndex = 8;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.LanguageKey = "CommunicationPropForm.DataBitsLabel";
			this.label4.Location = new System.Drawing.Point(8, 78);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(73, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "DataBitsLabel";
			// 
			// cbBaudRate
			// 
			this.cbBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBaudRate.FormattingEnabled = true;
			this.cbBaudRate.Location = new System.Drawing.Point(182, 49);
			this.cbBaudRate.Name = "cbBaudRate";
			this.cbBaudRate.Size = new System.Drawing.Size(300, 21);
			this.cbBaudRate.TabIndex = 6;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.LanguageKey = "CommunicationPropForm.BaudRateLabel";
			this.label3.Location = new System.Drawing.Point(8, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "BaudRateLabel";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.LanguageKey = "CommunicationPropForm.SelectPortLabel";
			this.label2.Location = new System.Drawing.Point(8, 18);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(82, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "SelectPortLabel";
			// 
			// cbCOM
			// 
			this.cbCOM.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbCOM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCOM.FormattingEnabled = true;
			this.cbCOM.Location = new System.Drawing.Point(182, 15);
			this.cbCOM.Name = "cbCOM";
			this.cbCOM.Size = new System.Drawing.Size(392, 21);
			this.cbCOM.TabIndex = 2;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageCOM);
			this.tabControl1.Controls.Add(this.tabPageIrda);
			this.tabControl1.Controls.Add(this.tabPageTcpIp);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.HotTrack = true;
			this.tabControl1.Location = new System.Drawing.Point(0, 108);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(590, 228);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
			// 
			// locLabel3
			// 
			this.locLabel3.AutoSize = true;
			this.locLabel3.LanguageKey = "CommunicationPropForm.GSM.Phone";
			this.locLabel3.Location = new System.Drawing.Point(321, 19);
			this.locLabel3.Name = "locLabel3";
			this.locLabel3.Size = new System.Drawing.Size(38, 13);
			this.locLabel3.TabIndex = 8;
			this.locLabel3.Text = "Phone";
			// 
			// tPhoneNumber
			// 
			this.tPhoneNumber.Location = new System.Drawing.Point(428, 15);
			this.tPhoneNumber.Name = "tPhoneNumber";
			this.tPhoneNumber.Size = new System.Drawing.Size(150, 20);
			this.tPhoneNumber.TabIndex = 9;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.locLabel4);
			this.groupBox1.Controls.Add(this.chDial);
			this.groupBox1.Controls.Add(this.tPhoneNumber);
			this.groupBox1.Controls.Add(this.chGSM);
			this.groupBox1.Controls.Add(this.locLabel3);
			this.groupBox1.Controls.Add(this.locLabel2);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 336);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(590, 46);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Modem";
			// 
			// locLabel4
			// 
			this.locLabel4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.locLabel4.LanguageKey = "CommunicationPropForm.GSM.IsDialEnabled";
			this.locLabel4.Location = new System.Drawing.Point(186, 19);
			this.locLabel4.Name = "locLabel4";
			this.locLabel4.Size = new System.Drawing.Size(99, 13);
			this.locLabel4.TabIndex = 11;
			this.locLabel4.Text = "IsDialEnabled";
			this.locLabel4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// chDial
			// 
			this.chDial.AutoSize = true;
			this.chDial.Location = new System.Drawing.Point(291, 18);
			this.chDial.Name = "chDial";
			this.chDial.Size = new System.Drawing.Size(15, 14);
			this.chDial.TabIndex = 10;
			this.chDial.UseVisualStyleBackColor = true;
			// 
			// SelectDeviceForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(590, 422);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Name = "SelectDeviceForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Communication properties";
			this.Load += new System.EventHandler(this.SelectDeviceForm_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.upMBusAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.upModbusAddress)).EndInit();
			this.tabPageTcpIp.ResumeLayout(false);
			this.tabPageTcpIp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.upTcpPort)).EndInit();
			this.tabPageIrda.ResumeLayout(false);
			this.tabPageIrda.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.upRetriesCount)).EndInit();
			this.tabPageCOM.ResumeLayout(false);
			this.tabPageCOM.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		
		#endregion
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ComboBox cbDeviceType;
		private LocalizationControls.Controls.LocLabel label7;
		private System.Windows.Forms.NumericUpDown upModbusAddress;
		private LocalizationControls.Controls.LocLabel label10;
		private LocalizationControls.Controls.LocButton buttonOk;
		private LocalizationControls.Controls.LocButton buttonCancel;
		private System.Windows.Forms.CheckBox checkBoxMeterBus;
		private System.Windows.Forms.TextBox tPhoneNumber;
		private LocalizationControls.Controls.LocLabel locLabel3;
		private System.Windows.Forms.CheckBox chGSM;
		private LocalizationControls.Controls.LocLabel locLabel2;
		private System.Windows.Forms.TabPage tabPageTcpIp;
		private System.Windows.Forms.CheckBox chComOverTcp;
		private LocalizationControls.Controls.LocLabel locLabel1;
		private System.Windows.Forms.NumericUpDown upTcpPort;
		private LocalizationControls.Controls.LocLabel label9;
		private System.Windows.Forms.TextBox textBoxTcpAddress;
		private LocalizationControls.Controls.LocLabel label8;
		private System.Windows.Forms.TabPage tabPageIrda;
		private LocalizationControls.Controls.LocButton buttonRefresh;
		private LocalizationControls.Controls.LocLabel label1;
		private System.Windows.Forms.ComboBox comboBoxDevices;
		private System.Windows.Forms.TabPage tabPageCOM;
		private LocalizationControls.Controls.LocButton buttonComRefresh;
		private System.Windows.Forms.ComboBox cbStopBits;
		private LocalizationControls.Controls.LocLabel label6;
		private System.Windows.Forms.ComboBox cbParity;
		private LocalizationControls.Controls.LocLabel label5;
		private System.Windows.Forms.ComboBox cbDataBits;
		private LocalizationControls.Controls.LocLabel label4;
		private System.Windows.Forms.ComboBox cbBaudRate;
		private LocalizationControls.Controls.LocLabel label3;
		private LocalizationControls.Controls.LocLabel label2;
		private System.Windows.Forms.ComboBox cbCOM;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.GroupBox groupBox1;
		private LocalizationControls.Controls.LocLabel locLabel4;
		private System.Windows.Forms.CheckBox chDial;
		private LocalizationControls.Controls.LocLabel locLabel5;
		private System.Windows.Forms.NumericUpDown upMBusAddress;
		private LocalizationControls.Controls.LocButton bResetToDefault;
		private LocalizationControls.Controls.LocButton bPortToDefault;
		private System.Windows.Forms.NumericUpDown upRetriesCount;
		private LocalizationControls.Controls.LocLabel locLabel6;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox textBoxPassword;
		private LocalizationControls.Controls.LocLabel labelPass;
}
}
