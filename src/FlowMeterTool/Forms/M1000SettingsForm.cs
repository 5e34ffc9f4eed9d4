/*
 * Provides a tabbed settings window for a flow meter that reads device registers through fmToolApp
 * and writes them back. The constructor builds the designer layout and moves every Refresh and
 * Modify button to the positions the base class supplies. Initialize fills the Actual values page
 * straight from the controller, then builds one UIParameterGenerator per settings tab to create
 * the register controls on that page. A tab's values are read the first time it is selected, and
 * its Refresh and Modify buttons re-read or save them. The Clear T1 command runs through the base
 * DoSomethingSecure wrapper, and the base LogSuccess and LogError hooks show their results in the
 * Command Status box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using FlowMeterTool.UI;
using Entities;
using Dorvimex.FlowMeter.Business.Controller;
using Dorvimex.Globalization.Languages;

namespace FlowMeterTool.Forms
{
    /// <summary>
    /// Derives from BaseSettingsForm, which supplies fmToolApp, Initialize, the button positions,
    /// WriteCommand, DoSomethingSecure and the logging hooks that this form overrides.
    /// </summary>
    public class M1000SettingsForm : BaseSettingsForm
    {
        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose (disposing is true), not
        /// from a finalizer, and then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private ReaderWriterLock rwLock = new ReaderWriterLock();

        private TabControl tabControl1;
        private TabPage tabPageMeterSetup;
        private TabPage tabPageMeasurements;
        private TabPage tabPageInputsOutputs;
        private TabPage tabPageClearTotals;
        private TabPage tabPageCommunications;
        private TabPage tabPageAdvanced;
        private TabPage tabPageInfoHelp;
        private TabPage tabPageLanguageSelect;
        private Button buttonModify;
        private Button buttonRefresh;

        private Button buttonSaveMeas;
        private Button buttonRefreshMeas;

        private Button buttonSaveIO;
        private Button buttonRefreshIO;

        private Button buttonSaveLaguageSelect;
        private Button buttonRefreshLaguageSelect;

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

        /// <summary>
        /// Each generator belongs to one tab page and is null until Initialize creates it, so the
        /// click and tab-change handlers below depend on Initialize having run first.
        /// </summary>
        private UIParameterGenerator tableMeterSetup;
        private UIParameterGenerator tableMeasurements;
        private UIParameterGenerator tableInputsOutputs;
        private UIParameterGenerator tableAdvanced;
        private UIParameterGenerator tableInfoHelp;

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout: it wires every button Click and the tab change to the handlers below,
        /// and it creates the Percent row on the Actual values page hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(M1000SettingsForm));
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
            // M1000SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 641);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "M1000SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "M1000";
            this.Controls.SetChildIndex(this.tabControl1, 0);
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
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// The app is stored before InitializeComponent so the reference is already set when the
        /// controls are built.
        /// </summary>
        public M1000SettingsForm(FmToolApp fmToolApp)
            : base(fmToolApp)
        {
            this.fmToolApp = fmToolApp;

            InitializeComponent();

            // These assignments replace the designer coordinates with the shared base-class
            // positions, so every tab shows Refresh and Modify in the same place whatever the
            // designer says.
            buttonRefresh.Location = RefreshButtonLocation;
            buttonRefreshMeas.Location = RefreshButtonLocation;
            buttonRefreshIO.Location = RefreshButtonLocation;
            buttonRefreshLaguageSelect.Location = RefreshButtonLocation;
            buttonRefreshCommunication.Location = RefreshButtonLocation;
            buttonRefreshAdvanced.Location = RefreshButtonLocation;
            buttonRefreshInfoHelp.Location = RefreshButtonLocation;
            buttonRefreshActualValues.Location = RefreshButtonLocation;

            buttonModify.Location = SaveButtonLocation;
            buttonSaveMeas.Location = SaveButtonLocation;
            buttonSaveIO.Location = SaveButtonLocation;
            buttonSaveLaguageSelect.Location = SaveButtonLocation;
            buttonSaveAdvanced.Location = SaveButtonLocation;
            buttonSaveInfoHelp.Location = SaveButtonLocation;

            // TextBox Copy allowed.
            System.Security.Permissions.UIPermission clipboardPermission = new System.Security.Permissions.UIPermission(System.Security.Permissions.PermissionState.None);
            clipboardPermission.Clipboard = System.Security.Permissions.UIPermissionClipboard.AllClipboard;

        }
        /// <summary>
        /// Order matters here: the base setup runs first, then localization, then a direct read of
        /// the actual values, and only then the per-tab generators that add controls to their
        /// pages.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            SetLocalize(Language.Instance);

            UpdateActualValuesPage();

            // Each generator receives the app, the page it populates and the device's
            // RegisterValues collection, then Generate adds one control per listed register.
            tableMeterSetup = new UIParameterGenerator(fmToolApp, tabPageMeterSetup, fmToolApp.Device.RegisterValues);
            tableMeterSetup.Generate(Registers.BatchQSamples,
                                   Registers.FreeIntegerSamples,
                                   Registers.SGTimeConstant,
                                   Registers.BoardTemperature,
                                   Registers.BoardHumidity,
                                   Registers.Lot,
                                   Registers.TotalEndlessResetCount,
                                   Registers.TotalFlashCount,
                                   Registers.SGFrequencyRestart,
                                   Registers.TD2MeasureRange,
                                   Registers.AtmPressure
                );

            tableMeasurements = new UIParameterGenerator(fmToolApp, tabPageMeasurements, fmToolApp.Device.RegisterValues);

            tableMeasurements.Generate(Registers.FlowUnit,
                                    Registers.TotalizerUnit,
                                    Registers.DampingFactor,
                                    Registers.MeterSize,
                                    Registers.MaximumFlow300
               );


            tableInputsOutputs = new UIParameterGenerator(fmToolApp, tabPageInputsOutputs, fmToolApp.Device.RegisterValues);
            tableInputsOutputs.Generate(Registers.FlowWarning,
                                    Registers.DigitalFunctions,
                                    Registers.PulseOutputValue,
                                    Registers.FrequencyOutputValue,
                                    Registers.FrequencyOutputsPulse,
                                    Registers.AnalogExternalCorrection,
                                    Registers.AnalogInputValue,
                                    Registers.AnalogInputZero
               );


            // The Errors and Communications pages stay constructed but are taken out of the tab
            // strip before any generator exists for them, so neither can be selected.
            tabControl1.TabPages.Remove(tabPageLanguageSelect);
            tabControl1.TabPages.Remove(tabPageCommunications);

            tableAdvanced = new UIParameterGenerator(fmToolApp, tabPageAdvanced, fmToolApp.Device.RegisterValues);
            tableAdvanced.Generate(Registers.MeasurementFallbackTime,
                                    Registers.NadaViabilityAge);


            tableInfoHelp = new UIParameterGenerator(fmToolApp, tabPageInfoHelp, fmToolApp.Device.RegisterValues);
            tableInfoHelp.Generate(Registers.AppVersion,
                                    Registers.SerialNumber,
                                    Registers.CalibrationDate,
                                    Registers.OSVersion,
                                    Registers.TransducerPlatinumSetTemperature,
                                    Registers.TransducerPlatinumCableTemperature,
                                    Registers.DORVIMEXMeterId);

        }

        /// <summary>
        /// Fills the read-only boxes for R and T1 to T6 one register at a time, then sets the unit
        /// labels beside them.
        /// </summary>
        private void UpdateActualValuesPage()
        {
            ReadRegisterValueToTextBox(textBoxR, Registers.TotalFlow);

            ReadRegisterValueToTextBox(textBoxT1, Registers.UserDefTotal1);
            ReadRegisterValueToTextBox(textBoxT2, Registers.UserDefTotal2);
            ReadRegisterValueToTextBox(textBoxT3, Registers.UserDefTotal3);
            ReadRegisterValueToTextBox(textBoxT4, Registers.UserDefTotal4);
            ReadRegisterValueToTextBox(textBoxT5, Registers.UserDefTotal5);
            ReadRegisterValueToTextBox(textBoxT6, Registers.UserDefTotal6);

            // R is shown with the flow unit, while the six totals below use the totalizer unit.
            ReadRegisterValueToTextBox(labelR, Registers.FlowUnit);

            // The totalizer unit is read from the device once and copied to all six labels,
            // instead of being read six times.
            string unitNameTemp = fmToolApp.Controler.ReadRegisterValue(Registers.TotalizerUnit);
            labelT1.Text = unitNameTemp;
            labelT2.Text = unitNameTemp;
            labelT3.Text = unitNameTemp;
            labelT4.Text = unitNameTemp;
            labelT5.Text = unitNameTemp;
            labelT6.Text = unitNameTemp;

        }

        #region Language
        /// <summary>
        /// Adds nothing of its own: localization is done entirely by the base class.
        /// </summary>
        public override void SetLocalize(ILanguage language)
        {
            base.SetLocalize(language);
        }
        #endregion

        /// <summary>
        /// The Meter Setup tab re-reads all of its generated controls from the device.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            tableMeterSetup.ReadValuesForAllControls(false);
        }

        /// <summary>
        /// Passes the save for the Meter Setup tab to its generator's SaveAllChanged.
        /// </summary>
        private void buttonModify_Click(object sender, EventArgs e)
        {
            tableMeterSetup.SaveAllChanged();
        }

        /// <summary>
        /// The designer wires button2 to Refresh on the Measurements tab.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            tableMeasurements.ReadValuesForAllControls(false);
        }

        /// <summary>
        /// The designer wires button1 to Modify on the Measurements tab.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            tableMeasurements.SaveAllChanged();
        }



        /// <summary>
        /// The designer wires button4 to Refresh on the Inputs/Outputs tab.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            tableInputsOutputs.ReadValuesForAllControls(false);
        }

        /// <summary>
        /// The designer wires button3 to Modify on the Inputs/Outputs tab.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            tableInputsOutputs.SaveAllChanged();
        }

        /// <summary>
        /// Loads a settings tab lazily: the generator reads its values only while its IsLoaded is
        /// false, so leaving a tab and coming back does not hit the device again. The Actual values
        /// page is not handled here; it is read in Initialize and by its Refresh button.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(Object sender, EventArgs e)
        {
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

        /// <summary>
        /// The Misc tab re-reads its two registers.
        /// </summary>
        private void buttonRefreshAdvanced_Click(object sender, EventArgs e)
        {
            tableAdvanced.ReadValuesForAllControls(false);
        }

        /// <summary>
        /// Passes the save for the Misc tab to its generator's SaveAllChanged.
        /// </summary>
        private void buttonSaveAdvanced_Click(object sender, EventArgs e)
        {
            tableAdvanced.SaveAllChanged();
        }

        #region logs
        /// <summary>
        /// Shows a success message in black in the Command Status box, replacing whatever was
        /// there.
        /// </summary>
        protected override void LogSuccess(string message)
        {
            tErrors.ForeColor = Color.Black;
            tErrors.Text = message;
        }

        /// <summary>
        /// Shows only the exception's Message, in red, in the same box, so the stack trace and
        /// inner exceptions are not displayed.
        /// </summary>
        protected override void LogError(Exception ex)
        {
            tErrors.ForeColor = Color.Red;
            tErrors.Text = ex.Message;
        }
        #endregion

        private void bCAllTot_Click(object sender, EventArgs e)
        {
            DoSomethingSecure(new DoSomethingSecureDelegate(() =>
            {
                WriteCommand(CommandActionRequest.ClearAllTotalizers);
                WriteCommand(CommandActionRequest.ClearOverTotal);
                WriteCommand(CommandActionRequest.ClearMassTotal);
            }));
        }

        /// <summary>
        /// WriteCommand reports failure by returning false, so this handler throws to make that
        /// failure an exception inside the DoSomethingSecure delegate instead of letting it pass
        /// unnoticed.
        /// </summary>
        private void bCT1_Click(object sender, EventArgs e)
        {
            DoSomethingSecure(new DoSomethingSecureDelegate(() =>
            {
                if (WriteCommand(CommandActionRequest.ClearT1) == false)
                    throw new Exception("Command failed.");
            }));
        }

        /// <summary>
        /// The Info tab re-reads its version, serial and calibration registers.
        /// </summary>
        private void buttonRefreshInfoHelp_Click(object sender, EventArgs e)
        {
            tableInfoHelp.ReadValuesForAllControls(false);
        }

        /// <summary>
        /// Passes the save for the Info tab to its generator's SaveAllChanged.
        /// </summary>
        private void buttonSaveInfoHelp_Click(object sender, EventArgs e)
        {
            tableInfoHelp.SaveAllChanged();
        }

        /// <summary>
        /// Re-reads all seven totals and their units from the device; the Actual values page has no
        /// IsLoaded check, so each click queries the device again.
        /// </summary>
        private void buttonRefreshActualValues_Click(object sender, EventArgs e)
        {
            UpdateActualValuesPage();
        }
    }
}
