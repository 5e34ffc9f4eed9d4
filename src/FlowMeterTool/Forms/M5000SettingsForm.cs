/*
 * Provides a tabbed settings window for an M5000 flow meter that reads and writes device registers
 * and mirrors the meter's screen. Most tabs are register tables built in Initialize and loaded the
 * first time their tab is selected; their Refresh and Modify buttons then re-read all values or
 * write back the changed ones. The Actual values tab fills fixed text boxes straight from
 * registers, and the Clear Totals tab sends commands whose outcome is shown in tErrors through the
 * LogSuccess and LogError overrides. The Display tab polls the display register on a timer,
 * renders each frame into the picture box and keeps a copy under rwLock for the clipboard button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dorvimex.FlowMeter.Business.Controller;
using Dorvimex.Globalization.Languages;
using FlowMeterTool.UI;
using Entities;
using System.Security.Permissions;
using M5000Display;

namespace FlowMeterTool.Forms
{
	public partial class M5000SettingsForm : BaseSettingsForm
	{
        /// <summary>
        /// Fast display poll period in milliseconds, used while frames are being read; the tick
        /// handler drops to 5000 ms when no frame comes back and restores this value on the next
        /// good read.
        /// </summary>
        private const int displayTimerInterval = 100;
		private IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				// Disposes the designer's component container before the base form releases its
				// own resources.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(M5000SettingsForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageActualValues = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxPercent = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.labelT6 = new System.Windows.Forms.Label();
            this.labelT5 = new System.Windows.Forms.Label();
            this.labelT4 = new System.Windows.Forms.Label();
            this.textBoxT6 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxT5 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxT4 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.labelT3 = new System.Windows.Forms.Label();
            this.labelT2 = new System.Windows.Forms.Label();
            this.labelT1 = new System.Windows.Forms.Label();
            this.labelR = new System.Windows.Forms.Label();
            this.textBoxT3 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxT2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxT1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxR = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonRefreshActualValues = new System.Windows.Forms.Button();
            this.tabPageMeterSetup = new System.Windows.Forms.TabPage();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.tabPageMeasurements = new System.Windows.Forms.TabPage();
            this.buttonSaveMeas = new System.Windows.Forms.Button();
            this.buttonRefreshMeas = new System.Windows.Forms.Button();
            this.tabPageInputsOutputs = new System.Windows.Forms.TabPage();
            this.buttonSaveIO = new System.Windows.Forms.Button();
            this.buttonRefreshIO = new System.Windows.Forms.Button();
            this.tabPageClearTotals = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tErrors = new System.Windows.Forms.TextBox();
            this.bCT1 = new System.Windows.Forms.Button();
            this.tabPageCommunications = new System.Windows.Forms.TabPage();
            this.buttonRefreshCommunication = new System.Windows.Forms.Button();
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.buttonSaveAdvanced = new System.Windows.Forms.Button();
            this.buttonRefreshAdvanced = new System.Windows.Forms.Button();
            this.tabPageInfoHelp = new System.Windows.Forms.TabPage();
            this.buttonSaveInfoHelp = new System.Windows.Forms.Button();
            this.buttonRefreshInfoHelp = new System.Windows.Forms.Button();
            this.tabPageLanguageSelect = new System.Windows.Forms.TabPage();
            this.buttonSaveLaguageSelect = new System.Windows.Forms.Button();
            this.buttonRefreshLaguageSelect = new System.Windows.Forms.Button();
            this.tabPageDisplay = new System.Windows.Forms.TabPage();
            this.buttonExitSave = new System.Windows.Forms.Button();
            this.buttonLeft = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDisplayRefresh = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabControl1.SuspendLayout();
            this.tabPageActualValues.SuspendLayout();
            this.tabPageMeterSetup.SuspendLayout();
            this.tabPageMeasurements.SuspendLayout();
            this.tabPageInputsOutputs.SuspendLayout();
            this.tabPageClearTotals.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabPageCommunications.SuspendLayout();
            this.tabPageAdvanced.SuspendLayout();
            this.tabPageInfoHelp.SuspendLayout();
            this.tabPageLanguageSelect.SuspendLayout();
            this.tabPageDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageActualValues);
            this.tabControl1.Controls.Add(this.tabPageMeterSetup);
            this.tabControl1.Controls.Add(this.tabPageMeasurements);
            this.tabControl1.Controls.Add(this.tabPageInputsOutputs);
            this.tabControl1.Controls.Add(this.tabPageClearTotals);
            this.tabControl1.Controls.Add(this.tabPageCommunications);
            this.tabControl1.Controls.Add(this.tabPageAdvanced);
            this.tabControl1.Controls.Add(this.tabPageInfoHelp);
            this.tabControl1.Controls.Add(this.tabPageLanguageSelect);
            this.tabControl1.Controls.Add(this.tabPageDisplay);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(800, 641);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageActualValues
            // 
            this.tabPageActualValues.Controls.Add(this.label6);
            this.tabPageActualValues.Controls.Add(this.textBoxPercent);
            this.tabPageActualValues.Controls.Add(this.label5);
            this.tabPageActualValues.Controls.Add(this.labelT6);
            this.tabPageActualValues.Controls.Add(this.labelT5);
            this.tabPageActualValues.Controls.Add(this.labelT4);
            this.tabPageActualValues.Controls.Add(this.textBoxT6);
            this.tabPageActualValues.Controls.Add(this.label8);
            this.tabPageActualValues.Controls.Add(this.textBoxT5);
            this.tabPageActualValues.Controls.Add(this.label9);
            this.tabPageActualValues.Controls.Add(this.textBoxT4);
            this.tabPageActualValues.Controls.Add(this.label10);
            this.tabPageActualValues.Controls.Add(this.labelT3);
            this.tabPageActualValues.Controls.Add(this.labelT2);
            this.tabPageActualValues.Controls.Add(this.labelT1);
            this.tabPageActualValues.Controls.Add(this.labelR);
            this.tabPageActualValues.Controls.Add(this.textBoxT3);
            this.tabPageActualValues.Controls.Add(this.label4);
            this.tabPageActualValues.Controls.Add(this.textBoxT2);
            this.tabPageActualValues.Controls.Add(this.label3);
            this.tabPageActualValues.Controls.Add(this.textBoxT1);
            this.tabPageActualValues.Controls.Add(this.label2);
            this.tabPageActualValues.Controls.Add(this.textBoxR);
            this.tabPageActualValues.Controls.Add(this.label1);
            this.tabPageActualValues.Controls.Add(this.buttonRefreshActualValues);
            this.tabPageActualValues.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tabPageActualValues.Location = new System.Drawing.Point(4, 22);
            this.tabPageActualValues.Name = "tabPageActualValues";
            this.tabPageActualValues.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageActualValues.Size = new System.Drawing.Size(792, 615);
            this.tabPageActualValues.TabIndex = 8;
            this.tabPageActualValues.Text = "Actual values";
            this.tabPageActualValues.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(423, 377);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 19);
            this.label6.TabIndex = 43;
            this.label6.Text = "%";
            this.label6.Visible = false;
            // 
            // textBoxPercent
            // 
            this.textBoxPercent.Location = new System.Drawing.Point(154, 373);
            this.textBoxPercent.Name = "textBoxPercent";
            this.textBoxPercent.ReadOnly = true;
            this.textBoxPercent.Size = new System.Drawing.Size(263, 29);
            this.textBoxPercent.TabIndex = 42;
            this.textBoxPercent.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(31, 376);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 22);
            this.label5.TabIndex = 41;
            this.label5.Text = "Percent";
            this.label5.Visible = false;
            // 
            // labelT6
            // 
            this.labelT6.AutoSize = true;
            this.labelT6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelT6.Location = new System.Drawing.Point(423, 336);
            this.labelT6.Name = "labelT6";
            this.labelT6.Size = new System.Drawing.Size(31, 19);
            this.labelT6.TabIndex = 40;
            this.labelT6.Text = "M3";
            // 
            // labelT5
            // 
            this.labelT5.AutoSize = true;
            this.labelT5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelT5.Location = new System.Drawing.Point(423, 288);
            this.labelT5.Name = "labelT5";
            this.labelT5.Size = new System.Drawing.Size(31, 19);
            this.labelT5.TabIndex = 39;
            this.labelT5.Text = "M3";
            // 
            // labelT4
            // 
            this.labelT4.AutoSize = true;
            this.labelT4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelT4.Location = new System.Drawing.Point(423, 238);
            this.labelT4.Name = "labelT4";
            this.labelT4.Size = new System.Drawing.Size(31, 19);
            this.labelT4.TabIndex = 38;
            this.labelT4.Text = "M3";
            // 
            // textBoxT6
            // 
            this.textBoxT6.Location = new System.Drawing.Point(154, 329);
            this.textBoxT6.Name = "textBoxT6";
            this.textBoxT6.ReadOnly = true;
            this.textBoxT6.Size = new System.Drawing.Size(263, 29);
            this.textBoxT6.TabIndex = 37;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(31, 332);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 22);
            this.label8.TabIndex = 36;
            this.label8.Text = "T2N";
            // 
            // textBoxT5
            // 
            this.textBoxT5.Location = new System.Drawing.Point(154, 282);
            this.textBoxT5.Name = "textBoxT5";
            this.textBoxT5.ReadOnly = true;
            this.textBoxT5.Size = new System.Drawing.Size(263, 29);
            this.textBoxT5.TabIndex = 35;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(31, 285);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 22);
            this.label9.TabIndex = 34;
            this.label9.Text = "T2-";
            // 
            // textBoxT4
            // 
            this.textBoxT4.Location = new System.Drawing.Point(154, 232);
            this.textBoxT4.Name = "textBoxT4";
            this.textBoxT4.ReadOnly = true;
            this.textBoxT4.Size = new System.Drawing.Size(263, 29);
            this.textBoxT4.TabIndex = 33;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(31, 235);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 22);
            this.label10.TabIndex = 32;
            this.label10.Text = "T2+";
            // 
            // labelT3
            // 
            this.labelT3.AutoSize = true;
            this.labelT3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelT3.Location = new System.Drawing.Point(423, 191);
            this.labelT3.Name = "labelT3";
            this.labelT3.Size = new System.Drawing.Size(31, 19);
            this.labelT3.TabIndex = 31;
            this.labelT3.Text = "M3";
            // 
            // labelT2
            // 
            this.labelT2.AutoSize = true;
            this.labelT2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelT2.Location = new System.Drawing.Point(423, 143);
            this.labelT2.Name = "labelT2";
            this.labelT2.Size = new System.Drawing.Size(31, 19);
            this.labelT2.TabIndex = 30;
            this.labelT2.Text = "M3";
            // 
            // labelT1
            // 
            this.labelT1.AutoSize = true;
            this.labelT1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelT1.Location = new System.Drawing.Point(423, 93);
            this.labelT1.Name = "labelT1";
            this.labelT1.Size = new System.Drawing.Size(31, 19);
            this.labelT1.TabIndex = 29;
            this.labelT1.Text = "M3";
            // 
            // labelR
            // 
            this.labelR.AutoSize = true;
            this.labelR.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelR.Location = new System.Drawing.Point(423, 46);
            this.labelR.Name = "labelR";
            this.labelR.Size = new System.Drawing.Size(31, 19);
            this.labelR.TabIndex = 28;
            this.labelR.Text = "M3";
            // 
            // textBoxT3
            // 
            this.textBoxT3.Location = new System.Drawing.Point(154, 184);
            this.textBoxT3.Name = "textBoxT3";
            this.textBoxT3.ReadOnly = true;
            this.textBoxT3.Size = new System.Drawing.Size(263, 29);
            this.textBoxT3.TabIndex = 27;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(31, 187);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 22);
            this.label4.TabIndex = 26;
            this.label4.Text = "T1N";
            // 
            // textBoxT2
            // 
            this.textBoxT2.Location = new System.Drawing.Point(154, 137);
            this.textBoxT2.Name = "textBoxT2";
            this.textBoxT2.ReadOnly = true;
            this.textBoxT2.Size = new System.Drawing.Size(263, 29);
            this.textBoxT2.TabIndex = 25;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(31, 140);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 22);
            this.label3.TabIndex = 24;
            this.label3.Text = "T1-";
            // 
            // textBoxT1
            // 
            this.textBoxT1.Location = new System.Drawing.Point(154, 87);
            this.textBoxT1.Name = "textBoxT1";
            this.textBoxT1.ReadOnly = true;
            this.textBoxT1.Size = new System.Drawing.Size(263, 29);
            this.textBoxT1.TabIndex = 23;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 22);
            this.label2.TabIndex = 22;
            this.label2.Text = "T1+";
            // 
            // textBoxR
            // 
            this.textBoxR.Location = new System.Drawing.Point(154, 40);
            this.textBoxR.Name = "textBoxR";
            this.textBoxR.ReadOnly = true;
            this.textBoxR.Size = new System.Drawing.Size(263, 29);
            this.textBoxR.TabIndex = 21;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(31, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 22);
            this.label1.TabIndex = 20;
            this.label1.Text = "R=";
            // 
            // buttonRefreshActualValues
            // 
            this.buttonRefreshActualValues.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonRefreshActualValues.Location = new System.Drawing.Point(660, 23);
            this.buttonRefreshActualValues.Name = "buttonRefreshActualValues";
            this.buttonRefreshActualValues.Size = new System.Drawing.Size(110, 65);
            this.buttonRefreshActualValues.TabIndex = 19;
            this.buttonRefreshActualValues.Text = "Refresh";
            this.buttonRefreshActualValues.UseVisualStyleBackColor = true;
            this.buttonRefreshActualValues.Click += new System.EventHandler(this.buttonRefreshActualValues_Click);
            // 
            // tabPageMeterSetup
            // 
            this.tabPageMeterSetup.Controls.Add(this.buttonModify);
            this.tabPageMeterSetup.Controls.Add(this.buttonRefresh);
            this.tabPageMeterSetup.Location = new System.Drawing.Point(4, 22);
            this.tabPageMeterSetup.Name = "tabPageMeterSetup";
            this.tabPageMeterSetup.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMeterSetup.Size = new System.Drawing.Size(792, 615);
            this.tabPageMeterSetup.TabIndex = 0;
            this.tabPageMeterSetup.Text = "Meter Setup";
            this.tabPageMeterSetup.UseVisualStyleBackColor = true;
            // 
            // buttonModify
            // 
            this.buttonModify.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonModify.Location = new System.Drawing.Point(560, 130);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(110, 65);
            this.buttonModify.TabIndex = 19;
            this.buttonModify.Text = "Modify";
            this.buttonModify.UseVisualStyleBackColor = true;
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonRefresh.Location = new System.Drawing.Point(656, 31);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(110, 65);
            this.buttonRefresh.TabIndex = 18;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // tabPageMeasurements
            // 
            this.tabPageMeasurements.Controls.Add(this.buttonSaveMeas);
            this.tabPageMeasurements.Controls.Add(this.buttonRefreshMeas);
            this.tabPageMeasurements.Location = new System.Drawing.Point(4, 22);
            this.tabPageMeasurements.Name = "tabPageMeasurements";
            this.tabPageMeasurements.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMeasurements.Size = new System.Drawing.Size(792, 615);
            this.tabPageMeasurements.TabIndex = 1;
            this.tabPageMeasurements.Text = "Measurements";
            this.tabPageMeasurements.UseVisualStyleBackColor = true;
            // 
            // buttonSaveMeas
            // 
            this.buttonSaveMeas.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonSaveMeas.Location = new System.Drawing.Point(560, 130);
            this.buttonSaveMeas.Name = "buttonSaveMeas";
            this.buttonSaveMeas.Size = new System.Drawing.Size(110, 65);
            this.buttonSaveMeas.TabIndex = 21;
            this.buttonSaveMeas.Text = "Modify";
            this.buttonSaveMeas.UseVisualStyleBackColor = true;
            this.buttonSaveMeas.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonRefreshMeas
            // 
            this.buttonRefreshMeas.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonRefreshMeas.Location = new System.Drawing.Point(560, 30);
            this.buttonRefreshMeas.Name = "buttonRefreshMeas";
            this.buttonRefreshMeas.Size = new System.Drawing.Size(110, 65);
            this.buttonRefreshMeas.TabIndex = 20;
            this.buttonRefreshMeas.Text = "Refresh";
            this.buttonRefreshMeas.UseVisualStyleBackColor = true;
            this.buttonRefreshMeas.Click += new System.EventHandler(this.button2_Click);
            // 
            // tabPageInputsOutputs
            // 
            this.tabPageInputsOutputs.AutoScroll = true;
            this.tabPageInputsOutputs.Controls.Add(this.buttonSaveIO);
            this.tabPageInputsOutputs.Controls.Add(this.buttonRefreshIO);
            this.tabPageInputsOutputs.Location = new System.Drawing.Point(4, 22);
            this.tabPageInputsOutputs.Name = "tabPageInputsOutputs";
            this.tabPageInputsOutputs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInputsOutputs.Size = new System.Drawing.Size(792, 615);
            this.tabPageInputsOutputs.TabIndex = 2;
            this.tabPageInputsOutputs.Text = "Inputs/Outputs";
            this.tabPageInputsOutputs.UseVisualStyleBackColor = true;
            // 
            // buttonSaveIO
            // 
            this.buttonSaveIO.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonSaveIO.Location = new System.Drawing.Point(560, 130);
            this.buttonSaveIO.Name = "buttonSaveIO";
            this.buttonSaveIO.Size = new System.Drawing.Size(110, 65);
            this.buttonSaveIO.TabIndex = 23;
            this.buttonSaveIO.Text = "Modify";
            this.buttonSaveIO.UseVisualStyleBackColor = true;
            this.buttonSaveIO.Click += new System.EventHandler(this.button3_Click);
            // 
            // buttonRefreshIO
            // 
            this.buttonRefreshIO.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonRefreshIO.Location = new System.Drawing.Point(560, 30);
            this.buttonRefreshIO.Name = "buttonRefreshIO";
            this.buttonRefreshIO.Size = new System.Drawing.Size(110, 65);
            this.buttonRefreshIO.TabIndex = 22;
            this.buttonRefreshIO.Text = "Refresh";
            this.buttonRefreshIO.UseVisualStyleBackColor = true;
            this.buttonRefreshIO.Click += new System.EventHandler(this.button4_Click);
            // 
            // tabPageClearTotals
            // 
            this.tabPageClearTotals.Controls.Add(this.groupBox5);
            this.tabPageClearTotals.Controls.Add(this.bCT1);
            this.tabPageClearTotals.Location = new System.Drawing.Point(4, 22);
            this.tabPageClearTotals.Name = "tabPageClearTotals";
            this.tabPageClearTotals.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageClearTotals.Size = new System.Drawing.Size(792, 615);
            this.tabPageClearTotals.TabIndex = 3;
            this.tabPageClearTotals.Text = "Clear Totals";
            this.tabPageClearTotals.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tErrors);
            this.groupBox5.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBox5.Location = new System.Drawing.Point(6, 339);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(404, 114);
            this.groupBox5.TabIndex = 21;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Command Status";
            // 
            // tErrors
            // 
            this.tErrors.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tErrors.ForeColor = System.Drawing.Color.Red;
            this.tErrors.Location = new System.Drawing.Point(13, 26);
            this.tErrors.Multiline = true;
            this.tErrors.Name = "tErrors";
            this.tErrors.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tErrors.Size = new System.Drawing.Size(381, 77);
            this.tErrors.TabIndex = 15;
            this.tErrors.Tag = "0xCF";
            // 
            // bCT1
            // 
            this.bCT1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bCT1.Location = new System.Drawing.Point(6, 6);
            this.bCT1.Name = "bCT1";
            this.bCT1.Size = new System.Drawing.Size(110, 42);
            this.bCT1.TabIndex = 16;
            this.bCT1.Text = "Clear\r\nT1";
            this.bCT1.UseVisualStyleBackColor = true;
            this.bCT1.Click += new System.EventHandler(this.bCT1_Click);
            // 
            // tabPageCommunications
            // 
            this.tabPageCommunications.Controls.Add(this.buttonRefreshCommunication);
            this.tabPageCommunications.Location = new System.Drawing.Point(4, 22);
            this.tabPageCommunications.Name = "tabPageCommunications";
            this.tabPageCommunications.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCommunications.Size = new System.Drawing.Size(792, 615);
            this.tabPageCommunications.TabIndex = 4;
            this.tabPageCommunications.Text = "Communications";
            this.tabPageCommunications.UseVisualStyleBackColor = true;
            // 
            // buttonRefreshCommunication
            // 
            this.buttonRefreshCommunication.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonRefreshCommunication.Location = new System.Drawing.Point(611, 30);
            this.buttonRefreshCommunication.Name = "buttonRefreshCommunication";
            this.buttonRefreshCommunication.Size = new System.Drawing.Size(110, 65);
            this.buttonRefreshCommunication.TabIndex = 25;
            this.buttonRefreshCommunication.Text = "Refresh";
            this.buttonRefreshCommunication.UseVisualStyleBackColor = true;
            this.buttonRefreshCommunication.Click += new System.EventHandler(this.buttonRefreshCommunication_Click);
            // 
            // tabPageAdvanced
            // 
            this.tabPageAdvanced.Controls.Add(this.buttonSaveAdvanced);
            this.tabPageAdvanced.Controls.Add(this.buttonRefreshAdvanced);
            this.tabPageAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAdvanced.Size = new System.Drawing.Size(792, 615);
            this.tabPageAdvanced.TabIndex = 5;
            this.tabPageAdvanced.Text = "Misc";
            this.tabPageAdvanced.UseVisualStyleBackColor = true;
            // 
            // buttonSaveAdvanced
            // 
            this.buttonSaveAdvanced.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonSaveAdvanced.Location = new System.Drawing.Point(638, 120);
            this.buttonSaveAdvanced.Name = "buttonSaveAdvanced";
            this.buttonSaveAdvanced.Size = new System.Drawing.Size(110, 65);
            this.buttonSaveAdvanced.TabIndex = 25;
            this.buttonSaveAdvanced.Text = "Modify";
            this.buttonSaveAdvanced.UseVisualStyleBackColor = true;
            this.buttonSaveAdvanced.Click += new System.EventHandler(this.buttonSaveAdvanced_Click);
            // 
            // buttonRefreshAdvanced
            // 
            this.buttonRefreshAdvanced.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonRefreshAdvanced.Location = new System.Drawing.Point(638, 20);
            this.buttonRefreshAdvanced.Name = "buttonRefreshAdvanced";
            this.buttonRefreshAdvanced.Size = new System.Drawing.Size(110, 65);
            this.buttonRefreshAdvanced.TabIndex = 24;
            this.buttonRefreshAdvanced.Text = "Refresh";
            this.buttonRefreshAdvanced.UseVisualStyleBackColor = true;
            this.buttonRefreshAdvanced.Click += new System.EventHandler(this.buttonRefreshAdvanced_Click);
            // 
            // tabPageInfoHelp
            // 
            this.tabPageInfoHelp.AutoScroll = true;
            this.tabPageInfoHelp.Controls.Add(this.buttonSaveInfoHelp);
            this.tabPageInfoHelp.Controls.Add(this.buttonRefreshInfoHelp);
            this.tabPageInfoHelp.Location = new System.Drawing.Point(4, 22);
            this.tabPageInfoHelp.Name = "tabPageInfoHelp";
            this.tabPageInfoHelp.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInfoHelp.Size = new System.Drawing.Size(792, 615);
            this.tabPageInfoHelp.TabIndex = 6;
            this.tabPageInfoHelp.Text = "Info";
            this.tabPageInfoHelp.UseVisualStyleBackColor = true;
            // 
            // buttonSaveInfoHelp
            // 
            this.buttonSaveInfoHelp.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonSaveInfoHelp.Location = new System.Drawing.Point(639, 107);
            this.buttonSaveInfoHelp.Name = "buttonSaveInfoHelp";
            this.buttonSaveInfoHelp.Size = new System.Drawing.Size(110, 65);
            this.buttonSaveInfoHelp.TabIndex = 27;
            this.buttonSaveInfoHelp.Text = "Modify";
            this.buttonSaveInfoHelp.UseVisualStyleBackColor = true;
            this.buttonSaveInfoHelp.Click += new System.EventHandler(this.buttonSaveInfoHelp_Click);
            // 
            // buttonRefreshInfoHelp
            // 
            this.buttonRefreshInfoHelp.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonRefreshInfoHelp.Location = new System.Drawing.Point(639, 21);
            this.buttonRefreshInfoHelp.Name = "buttonRefreshInfoHelp";
            this.buttonRefreshInfoHelp.Size = new System.Drawing.Size(110, 65);
            this.buttonRefreshInfoHelp.TabIndex = 26;
            this.buttonRefreshInfoHelp.Text = "Refresh";
            this.buttonRefreshInfoHelp.UseVisualStyleBackColor = true;
            this.buttonRefreshInfoHelp.Click += new System.EventHandler(this.buttonRefreshInfoHelp_Click);
            // 
            // tabPageLanguageSelect
            // 
            this.tabPageLanguageSelect.Controls.Add(this.buttonSaveLaguageSelect);
            this.tabPageLanguageSelect.Controls.Add(this.buttonRefreshLaguageSelect);
            this.tabPageLanguageSelect.Location = new System.Drawing.Point(4, 22);
            this.tabPageLanguageSelect.Name = "tabPageLanguageSelect";
            this.tabPageLanguageSelect.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLanguageSelect.Size = new System.Drawing.Size(792, 615);
            this.tabPageLanguageSelect.TabIndex = 7;
            this.tabPageLanguageSelect.Text = "Errors";
            this.tabPageLanguageSelect.UseVisualStyleBackColor = true;
            // 
            // buttonSaveLaguageSelect
            // 
            this.buttonSaveLaguageSelect.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonSaveLaguageSelect.Location = new System.Drawing.Point(593, 135);
            this.buttonSaveLaguageSelect.Name = "buttonSaveLaguageSelect";
            this.buttonSaveLaguageSelect.Size = new System.Drawing.Size(110, 65);
            this.buttonSaveLaguageSelect.TabIndex = 25;
            this.buttonSaveLaguageSelect.Text = "Modify";
            this.buttonSaveLaguageSelect.UseVisualStyleBackColor = true;
            this.buttonSaveLaguageSelect.Click += new System.EventHandler(this.buttonSaveLaguageSelect_Click);
            // 
            // buttonRefreshLaguageSelect
            // 
            this.buttonRefreshLaguageSelect.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonRefreshLaguageSelect.Location = new System.Drawing.Point(593, 35);
            this.buttonRefreshLaguageSelect.Name = "buttonRefreshLaguageSelect";
            this.buttonRefreshLaguageSelect.Size = new System.Drawing.Size(110, 65);
            this.buttonRefreshLaguageSelect.TabIndex = 24;
            this.buttonRefreshLaguageSelect.Text = "Refresh";
            this.buttonRefreshLaguageSelect.UseVisualStyleBackColor = true;
            this.buttonRefreshLaguageSelect.Click += new System.EventHandler(this.buttonRefreshLaguageSelect_Click);
            // 
            // tabPageDisplay
            // 
            this.tabPageDisplay.Controls.Add(this.buttonExitSave);
            this.tabPageDisplay.Controls.Add(this.buttonLeft);
            this.tabPageDisplay.Controls.Add(this.buttonUp);
            this.tabPageDisplay.Controls.Add(this.buttonDisplayRefresh);
            this.tabPageDisplay.Controls.Add(this.pictureBox1);
            this.tabPageDisplay.Location = new System.Drawing.Point(4, 22);
            this.tabPageDisplay.Name = "tabPageDisplay";
            this.tabPageDisplay.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDisplay.Size = new System.Drawing.Size(792, 615);
            this.tabPageDisplay.TabIndex = 9;
            this.tabPageDisplay.Text = "Display";
            this.tabPageDisplay.UseVisualStyleBackColor = true;
            // 
            // buttonExitSave
            // 
            this.buttonExitSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonExitSave.Image = global::FlowMeterTool.Properties.Resources.M5000ButtonExitSave;
            this.buttonExitSave.Location = new System.Drawing.Point(318, 214);
            this.buttonExitSave.Margin = new System.Windows.Forms.Padding(0);
            this.buttonExitSave.Name = "buttonExitSave";
            this.buttonExitSave.Size = new System.Drawing.Size(58, 58);
            this.buttonExitSave.TabIndex = 28;
            this.buttonExitSave.UseVisualStyleBackColor = false;
            this.buttonExitSave.Click += new System.EventHandler(this.buttonExitSave_Click);
            // 
            // buttonLeft
            // 
            this.buttonLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLeft.Image = global::FlowMeterTool.Properties.Resources.M5000ButtonLeft;
            this.buttonLeft.Location = new System.Drawing.Point(230, 214);
            this.buttonLeft.Margin = new System.Windows.Forms.Padding(0);
            this.buttonLeft.Name = "buttonLeft";
            this.buttonLeft.Size = new System.Drawing.Size(58, 58);
            this.buttonLeft.TabIndex = 27;
            this.buttonLeft.UseVisualStyleBackColor = false;
            this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonUp.Image = global::FlowMeterTool.Properties.Resources.M5000ButtonUp;
            this.buttonUp.Location = new System.Drawing.Point(142, 214);
            this.buttonUp.Margin = new System.Windows.Forms.Padding(0);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(58, 58);
            this.buttonUp.TabIndex = 26;
            this.buttonUp.UseVisualStyleBackColor = false;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDisplayRefresh
            // 
            this.buttonDisplayRefresh.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonDisplayRefresh.Location = new System.Drawing.Point(602, 35);
            this.buttonDisplayRefresh.Name = "buttonDisplayRefresh";
            this.buttonDisplayRefresh.Size = new System.Drawing.Size(110, 65);
            this.buttonDisplayRefresh.TabIndex = 25;
            this.buttonDisplayRefresh.Text = "Copy to clipboard";
            this.buttonDisplayRefresh.UseVisualStyleBackColor = true;
            this.buttonDisplayRefresh.Click += new System.EventHandler(this.buttonDisplayRefresh_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(18, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(491, 173);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // M5000SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 641);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "M5000SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "M5000";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.M5000SettingsForm_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPageActualValues.ResumeLayout(false);
            this.tabPageActualValues.PerformLayout();
            this.tabPageMeterSetup.ResumeLayout(false);
            this.tabPageMeasurements.ResumeLayout(false);
            this.tabPageInputsOutputs.ResumeLayout(false);
            this.tabPageClearTotals.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabPageCommunications.ResumeLayout(false);
            this.tabPageAdvanced.ResumeLayout(false);
            this.tabPageInfoHelp.ResumeLayout(false);
            this.tabPageLanguageSelect.ResumeLayout(false);
            this.tabPageDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Designer-created controls; the constructor later moves every Refresh and Modify button
		/// to the base form's shared positions, so the locations set in InitializeComponent do not
		/// survive.
		/// </summary>
		private TabControl tabControl1;
		private TabPage tabPageMeterSetup;
		private Button buttonRefresh;
		private TabPage tabPageMeasurements;
		private TabPage tabPageInputsOutputs;
		private TabPage tabPageClearTotals;
		private TabPage tabPageCommunications;
		private TabPage tabPageAdvanced;
		private TabPage tabPageInfoHelp;
		private TabPage tabPageLanguageSelect;
		private Button buttonModify;
        private Button buttonRefreshLaguageSelect;
        private Button buttonSaveLaguageSelect;
        private Button buttonRefreshMeas;
        private Button buttonSaveMeas;
        private Button buttonSaveIO;
        private Button buttonRefreshIO;
        private Button bCT1;
        private GroupBox groupBox5;
        private TextBox tErrors;
        private Button buttonRefreshCommunication;
		private Button buttonSaveAdvanced;
		private Button buttonRefreshAdvanced;
		private Button buttonRefreshInfoHelp;
		private Button buttonSaveInfoHelp;
        private TabPage tabPageActualValues;
        private Button buttonRefreshActualValues;
        private TextBox textBoxR;
        private Label label1;
        private TextBox textBoxT3;
        private Label label4;
        private TextBox textBoxT2;
        private Label label3;
        private TextBox textBoxT1;
        private Label label2;
        private Label labelT3;
        private Label labelT2;
        private Label labelT1;
        private Label labelR;
        private Label labelT6;
        private Label labelT5;
        private Label labelT4;
        private TextBox textBoxT6;
        private Label label8;
        private TextBox textBoxT5;
        private Label label9;
        private TextBox textBoxT4;
        private Label label10;
        private Label label6;
        private TextBox textBoxPercent;
        private Label label5;
        private TabPage tabPageDisplay;
        private Button buttonDisplayRefresh;
        private PictureBox pictureBox1;
        private Button buttonUp;
        private Button buttonExitSave;
        private Button buttonLeft;
        
        /// <summary>
        /// One register table per tab, each bound to fmToolApp.Device.RegisterValues and filled in
        /// Initialize; tab selection loads a table only while its IsLoaded flag is false.
        /// </summary>
        UIParameterGenerator tableMeterSetup;
        UIParameterGenerator tableMeasurements;
        UIParameterGenerator tableInputsOutputs;
        UIParameterGenerator tableAdvanced;
        UIParameterGenerator tableInfoHelp;

        /// <summary>
        /// Turns raw display bytes into a bitmap, using the background image and map loaded in the
        /// constructor.
        /// </summary>
        RemoteDisplay m5000Display;
        private System.Windows.Forms.Timer displayTimer;
        /// <summary>
        /// Private copy of the last rendered frame for the clipboard; RenderDisplay replaces it
        /// under the writer lock and the copy button reads it under the reader lock.
        /// </summary>
        private Bitmap lastDisplay;

        System.Threading.ReaderWriterLock rwLock = new System.Threading.ReaderWriterLock();

		#region Constructor

		public M5000SettingsForm(FmToolApp fmToolApp) : base(fmToolApp)
		{
			this.fmToolApp = fmToolApp;
			InitializeComponent();
            // Every page's Refresh button shares one base-form position and every Modify button
            // another, so all tabs look alike whatever the designer placed.
            buttonRefresh.Location = base.RefreshButtonLocation;
            buttonRefreshMeas.Location = base.RefreshButtonLocation;
            buttonRefreshIO.Location = base.RefreshButtonLocation;
            buttonRefreshLaguageSelect.Location = base.RefreshButtonLocation;
            buttonRefreshCommunication.Location = base.RefreshButtonLocation;
            buttonRefreshAdvanced.Location = base.RefreshButtonLocation;
            buttonRefreshInfoHelp.Location = base.RefreshButtonLocation;
            buttonRefreshActualValues.Location = base.RefreshButtonLocation;

            buttonModify.Location = base.SaveButtonLocation;
            buttonSaveMeas.Location = base.SaveButtonLocation;
            buttonSaveIO.Location = base.SaveButtonLocation;
            buttonSaveLaguageSelect.Location = base.SaveButtonLocation;
            buttonSaveAdvanced.Location = base.SaveButtonLocation;
            buttonSaveInfoHelp.Location = base.SaveButtonLocation;

            // The picture box shows the display image at half size, e.g. a 982 by 346 pixel bitmap
            // gives a 491 by 173 box, and the copy button sits 50 px to its right.
            pictureBox1.Width = Resource1.M5000_display2.Width / 2;
            pictureBox1.Height = Resource1.M5000_display2.Height / 2;
            buttonDisplayRefresh.Left = pictureBox1.Right + 50;

            m5000Display = new RemoteDisplay(Resource1.M5000_display2, Color.Black);
            m5000Display.LoadFromResource(Resource1.M5000_DisplayMap);
            // The timer is created stopped; only selecting the Display tab starts it, and changing
            // tabs or closing the form stops it.
            displayTimer = new Timer();
            displayTimer.Interval = displayTimerInterval;
            displayTimer.Tick += new EventHandler(displayTimer_Tick);

            UIPermission clip = new UIPermission(PermissionState.None);
            clip.Clipboard = UIPermissionClipboard.AllClipboard;
		}
        #endregion

        private void displayTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first and restarting at the end makes each interval count from when this
            // tick's work finished, so a slow register read cannot cause ticks to pile up.
            displayTimer.Stop();
            // Ticks that arrive while another tab is shown skip the device read but still restart
            // the timer and refresh the status label.
            if (tabControl1.SelectedTab == tabPageDisplay)
            {
                byte[] data = null;
                if (fmToolApp.Controler.GetIsConnected())
                {
                    data = ReadDisplay();
                }
                if (data != null)
                {
                    RenderDisplay(data);

                    // The image is reassigned only when coming back from the slow 5000 ms mode,
                    // because that branch set it to null; in normal 100 ms polling RenderDisplay
                    // has already set it.
                    if (displayTimer.Interval != displayTimerInterval)
                    {
                        displayTimer.Interval = displayTimerInterval;
                        pictureBox1.Image = m5000Display.GetBitmap();
                    }
                }
                else
                {
                    if (displayTimer.Interval != 5000)
                        displayTimer.Interval = (5000);
                    // Clearing the image shows that no frame is available while the meter is
                    // disconnected or returns no display data.
                    pictureBox1.Image = null;
                }
            }

            displayTimer.Start();

            UpdateStatusLabel();
        }

        protected override void Initialize()
		{
			base.Initialize();
            SetLocalize(Language.Instance);

            // Only the M5000 v2 family gets the Display tab; for other models it is removed before
            // any table is built, so its timer can never be started by tab selection.
            if (!fmToolApp.IsM5000v2Family)
            {
                tabControl1.TabPages.Remove(tabPageDisplay);
            }

            // The Actual values tab is the first one shown, so it is filled here instead of
            // waiting for a tab change.
            UpdateActualValuesPage();

            tableMeterSetup = new UIParameterGenerator(fmToolApp, tabPageMeterSetup, fmToolApp.Device.RegisterValues);
            tableMeterSetup.Generate(
                new RowItem(Registers.DetectorDiameterEnum),
                new RowItem(Registers.DetectorFactor),
                new RowItem(Registers.DetectorZero),
                new RowItem(Registers.AmplifierFactor),
                new RowItem(Registers.CoilCurrent),
                new RowItem(Registers.PowerLineFrequency),
                new RowItem(Registers.Units_of_Volume),
                new RowItem(Registers.Units_of_Mass),
                new RowItem(Registers.Totals_Status_Word_Set),
                new RowItem(Registers.Auto_Sensor_Type_EEPROM_Enable));

            tableMeasurements = new UIParameterGenerator(fmToolApp, tabPageMeasurements, fmToolApp.Device.RegisterValues);
            tableMeasurements.Generate(
                new RowItem(Registers.R_FLOW_ACT_CNT_Meas),
                new RowItem(Registers.K_FACTOR_Cnt_Volume_per_Pulse),
                new RowItem(Registers.C_Cnt_per_FLOW_ACT_CNT),
                new RowItem(Registers.T1_PERIOD_CNT),
                new RowItem(Registers.T2_PERIOD_CNT));
            tableInputsOutputs = new UIParameterGenerator(fmToolApp, tabPageInputsOutputs, fmToolApp.Device.RegisterValues);
            tableInputsOutputs.Generate(
                new RowItem(Registers.F0_RATE_Raw_Counts),
                new RowItem(Registers.Meter_Total_Power_Consumption),
                new RowItem(Registers.Force_PID_Control),
                new RowItem(Registers.PID_Force_Pulse_Width),
                new RowItem(Registers.Pulse_Driver_Pulse_Width),
                new RowItem(Registers.PID_Force_PWM_Duty_Cycle),
                new RowItem(Registers.PWM_Driver_Duty_Cycle),
                new RowItem(Registers.Force_Driver),
                new RowItem(Registers.Force_PWM),
                new RowItem(Registers.Force_PID),
                new RowItem(Registers.Pulse_Mode));
            // The Errors and Communications pages are removed for every model, so their handlers
            // cannot be reached from the UI.
            tabControl1.TabPages.Remove(tabPageLanguageSelect);
            tabControl1.TabPages.Remove(tabPageCommunications);
            tableAdvanced = new UIParameterGenerator(fmToolApp, tabPageAdvanced, fmToolApp.Device.RegisterValues);
            List<RowItem> rowItems = new List<RowItem>();
            rowItems.Add(Registers.FwName);
            rowItems.Add(Registers.Cold_Start);
            // Power_Up_Delay is listed only for the v2 family; the list is built step by step so
            // this one row can be left out.
            if(fmToolApp.IsM5000v2Family)
                rowItems.Add(Registers.Power_Up_Delay);
            rowItems.Add(Registers.BatteryVoltage);
            rowItems.Add(Registers.Batch_Preset_Cnt);

            tableAdvanced.Generate(rowItems.ToArray());

            tableInfoHelp = new UIParameterGenerator(fmToolApp, tabPageInfoHelp, fmToolApp.Device.RegisterValues);
            tableInfoHelp.Generate(
                new RowItem(Registers.SerialNumber),
                new RowItem(Registers.Firmware_Version_font_for_ReadFirmWareMain),
                new RowItem(Registers.AppVersion),
                new RowItem(Registers.Auto_Configure_Type),
                new RowItem(Registers.Task_Counter),
                new RowItem(Registers.Errors_for_Envelope_flowmeter_error_bits),
                new RowItem(Registers.Meter_CRC));
        }

        /// <summary>
        /// Reads seven registers into the read-only boxes: boxes T1 to T3 take T1's LFC,
        /// accumulated and HFC times and boxes T4 to T6 take the same three for T2, matching the
        /// T1+, T1-, T1N and T2+, T2-, T2N captions.
        /// </summary>
        private void UpdateActualValuesPage()
        {
            ReadRegisterValueToTextBox(textBoxR, Registers.R_FLOW_ACT_CNT_Actual);
            ReadRegisterValueToTextBox(textBoxT1, Registers.T1_LFC_Time);
            ReadRegisterValueToTextBox(textBoxT2, Registers.T1_Accumulated_Time);
            ReadRegisterValueToTextBox(textBoxT3, Registers.T1_HFC_Time);
            ReadRegisterValueToTextBox(textBoxT4, Registers.T2_LFC_Time);
            ReadRegisterValueToTextBox(textBoxT5, Registers.T2_Accumulated_Time);
            ReadRegisterValueToTextBox(textBoxT6, Registers.T2_HFC_Time);

            // labelR, beside the R box, shows the measured value of R_FLOW_ACT_CNT rather than a
            // unit.
            ReadRegisterValueToTextBox(labelR, Registers.R_FLOW_ACT_CNT_Meas);
            // One unit string read from the device replaces the designer's "M3" caption on all six
            // T labels.
            string unit = fmToolApp.Controler.ReadRegisterValue(Registers.Actual_Measured_Value);

            labelT1.Text = unit;
            labelT2.Text = unit;
            labelT3.Text = unit;
            labelT4.Text = unit;
            labelT5.Text = unit;
            labelT6.Text = unit;
            UpdateStatusLabel();
        }

		public override void SetLocalize(ILanguage language)
		{
			base.SetLocalize(language);
		}


		#region Event handlers for each refresh and save click button
		private void buttonRefresh_Click(object sender, EventArgs e)
		{
			// Passing false to ReadValuesForAllControls is the same call tab selection uses for
			// the first load, so a manual refresh re-reads the table in the same way.
			tableMeterSetup.ReadValuesForAllControls(false);
		}

		private void buttonModify_Click(object sender, EventArgs e)
		{
			tableMeterSetup.SaveAllChanged();
		}

		/// <summary>
		/// Despite its name this handler is wired to the Measurements Refresh button, and
		/// button1_Click below to its Modify button; button4 and button3 do the same for
		/// Inputs/Outputs.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			tableMeasurements.ReadValuesForAllControls(false);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			tableMeasurements.SaveAllChanged();
		}

		private void button4_Click(object sender, EventArgs e)
		{
			tableInputsOutputs.ReadValuesForAllControls(false);
		}

		private void button3_Click(object sender, EventArgs e)
		{
			tableInputsOutputs.SaveAllChanged();
		}
		#endregion

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
            // The display timer runs only while the Display tab is showing; each tab change stops
            // it and only the Display branch starts it again.
            displayTimer.Stop();

			if (tabControl1.SelectedTab == tabPageMeterSetup)
			{
				if (!tableMeterSetup.IsLoaded)
					tableMeterSetup.ReadValuesForAllControls(false);
			}
			else if (tabControl1.SelectedTab == tabPageMeasurements)
			{
				if (!tableMeasurements.IsLoaded)
					tableMeasurements.ReadValuesForAllControls(false);
			}
			else if (tabControl1.SelectedTab == tabPageInputsOutputs)
			{
				if (!tableInputsOutputs.IsLoaded)
					tableInputsOutputs.ReadValuesForAllControls(false);
			}
			else if (tabControl1.SelectedTab == tabPageAdvanced)
			{
				if (!tableAdvanced.IsLoaded)
					tableAdvanced.ReadValuesForAllControls(false);
			}
			else if (tabControl1.SelectedTab == tabPageInfoHelp)
			{
				if (!tableInfoHelp.IsLoaded)
					tableInfoHelp.ReadValuesForAllControls(false);
			}
            else if (tabControl1.SelectedTab == tabPageDisplay)
            {
                // Entering the Display tab reads and renders one frame at once, so the screen
                // shows without waiting for the first 100 ms tick.
                byte[] data = ReadDisplay();
                if (data != null)
                {
                    RenderDisplay(data);
                }
                displayTimer.Start();
            }
            UpdateStatusLabel(); 
		}

		private void buttonRefreshLaguageSelect_Click(object sender, EventArgs e)
		{
		}

		private void buttonSaveLaguageSelect_Click(object sender, EventArgs e)
		{
		}

		private void buttonRefreshCommunication_Click(object sender, EventArgs e)
		{
		}

		private void buttonRefreshAdvanced_Click(object sender, EventArgs e)
		{
			tableAdvanced.ReadValuesForAllControls(false);
		}

		private void buttonSaveAdvanced_Click(object sender, EventArgs e)
		{
			tableAdvanced.SaveAllChanged();
		}

        /// <summary>
        /// Successful command results are shown in black, and LogError below shows failures in red,
        /// both in the Clear Totals status box.
        /// </summary>
        protected override void LogSuccess(string message)
        {
            tErrors.ForeColor = Color.Black;
            tErrors.Text = message;
        }

        protected override void LogError(Exception ex)
        {
            tErrors.ForeColor = Color.Red;
            tErrors.Text = ex.Message;
        }

        private void bCAllTot_Click(object sender, EventArgs e)
        {
            // Sends three clear commands in a fixed order, EN, then T2, then all totalizers,
            // without checking any of their return values.
            DoSomethingSecure(
                delegate()
                {
                    WriteCommand(CommandActionRequest.ClearEN);
                    WriteCommand(CommandActionRequest.ClearT2);
                    WriteCommand(CommandActionRequest.ClearAllTotalizers);
                });
        }

        private void bCT1_Click(object sender, EventArgs e)
        {
            DoSomethingSecure(
                delegate()
                {
                    // A false result from WriteCommand is turned into an exception with the
                    // message "Command failed.", so the failure reaches the surrounding
                    // DoSomethingSecure call instead of being dropped.
                    if (!WriteCommand(CommandActionRequest.ClearT1))
                        throw new Exception("Command failed.");
                });
        }

		private void buttonRefreshInfoHelp_Click(object sender, EventArgs e)
		{
			tableInfoHelp.ReadValuesForAllControls(false);
		}

		private void buttonSaveInfoHelp_Click(object sender, EventArgs e)
		{
			tableInfoHelp.SaveAllChanged();
		}

        private void buttonRefreshActualValues_Click(object sender, EventArgs e)
        {
            UpdateActualValuesPage();
        }

        private void buttonDisplayRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Waits up to 5000 ms for the reader lock; a timeout throws, which the empty catch
                // swallows, so the copy is silently skipped.
                rwLock.AcquireReaderLock(5000);
                // Before the first frame is rendered there is no image, and the clipboard is kept.
                if (rwLock.IsReaderLockHeld && lastDisplay != null)
                {
                    Clipboard.Clear();
                    // The clone in lastDisplay is copied rather than the picture box image, so the
                    // clipboard gets the newest frame even while the timer keeps replacing the
                    // displayed bitmap.
                    Clipboard.SetImage(lastDisplay);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                rwLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Reads the M5000Display register and returns its hex value as bytes. A null
        /// result makes the timer switch to the slow 5000 ms poll.
        /// </summary>
        private byte[] ReadDisplay()
        {
            DORVIMEX.FlowMeter.Entities.RegisterValue display = fmToolApp.GetRegisterValueByAddress(Registers.M5000Display);

            // Converts the register's hex text into the raw byte frame that RenderDisplay passes
            // to the remote display.
            return display.GetHexValueAsByteArray();
        }

        private void RenderDisplay(byte[] displayData)
        {
            m5000Display.Render(displayData);
            // The bitmap goes straight to the picture box, and a separate clone is kept for the
            // clipboard so the copy stays independent of the image the control is showing.
            Bitmap bitmap = m5000Display.GetBitmap();
            pictureBox1.Image = bitmap;
            // The writer lock keeps the clipboard handler from reading lastDisplay while the old
            // copy is disposed and replaced.
            rwLock.AcquireWriterLock(5000);
            if (lastDisplay != null)
                lastDisplay.Dispose();
            lastDisplay = (Bitmap)bitmap.Clone();
            rwLock.ReleaseWriterLock();
        }

        private void M5000SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer on close means no further tick reads the device or sets an image
            // on the closing form.
            displayTimer.Stop();
        }

        /// <summary>
        /// The on-screen buttons send single keypress commands to the meter. buttonExitSave sends
        /// M5000ButtonExitSave.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            WriteCommand(CommandActionRequest.M5000ButtonUp);
        }

        private void buttonLeft_Click(object sender, EventArgs e)
        {
            // Like the other keypress handlers, the WriteCommand result is not checked, and the
            // Display tab only shows the effect on a later poll.
            WriteCommand(CommandActionRequest.M5000ButtonLeft);
        }

        private void buttonExitSave_Click(object sender, EventArgs e)
        {
            WriteCommand(CommandActionRequest.M5000ButtonExitSave);
        }
	}
}
