/*
 * Runs a tabbed settings dialog for an M2000 flow meter. The constructor builds the controls and
 * moves every Refresh and Modify button to shared positions taken from the base form. Initialize
 * then fills the Actual values page and builds one UIParameterGenerator per register tab, all
 * bound to fmToolApp.Device.RegisterValues. A register tab reads from the device the first time it
 * is selected, after which only its Refresh button re-reads it, and its Modify button calls
 * SaveAllChanged. The command buttons send CommandActionRequest values through WriteCommand inside
 * DoSomethingSecure, and LogSuccess and LogError show their outcome in the Command Status box.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Dorvimex.FlowMeter.Business.Controller;
using Dorvimex.Globalization.Languages;
using Entities;
using FlowMeterTool.UI;

namespace FlowMeterTool.Forms
{
    public class M2000SettingsForm : BaseSettingsForm
    {
        private IContainer components = null;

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
        private Button bCTpwoff;
        private Button bRBatch;
        private Button bCT3;
        private Button bCT2;
        private Button bCT1;
        private Button bCAllTot;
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
        private Button buttonClearDiagCounters;
        private TabPage tabPageErrors;
        private Button buttonClearErrors;
        private Button buttonErrorsRefresh;

        /// <summary>
        /// Each generator drives the parameter rows of one tab page and is assigned only in
        /// Initialize, so every handler that touches these fields needs Initialize to have run
        /// first, or it throws NullReferenceException.
        /// </summary>
        private UIParameterGenerator tableMeterSetup;
        private UIParameterGenerator tableMeasurements;
        private UIParameterGenerator tableInputsOutputs;
        private UIParameterGenerator tableLanguageSelect;
        private UIParameterGenerator tableCommunication;
        private UIParameterGenerator tableAdvanced;
        private UIParameterGenerator tableErrors;
        private UIParameterGenerator tableInfoHelp;

        /// <summary>
        /// Disposes the designer container only for an explicit Dispose call (disposing is true)
        /// and only when it exists, then always defers to the base form for the rest of the
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. The order of the tabControl1.Controls.Add calls sets the tab
        /// order on screen, so Actual values, added first, is the page shown at SelectedIndex 0;
        /// the pages' TabIndex values do not affect that order. Button locations set here are
        /// placeholders that the constructor overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(M2000SettingsForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageActualValues = new System.Windows.Forms.TabPage();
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
            this.bCTpwoff = new System.Windows.Forms.Button();
            this.bRBatch = new System.Windows.Forms.Button();
            this.bCT3 = new System.Windows.Forms.Button();
            this.bCT2 = new System.Windows.Forms.Button();
            this.bCT1 = new System.Windows.Forms.Button();
            this.bCAllTot = new System.Windows.Forms.Button();
            this.tabPageCommunications = new System.Windows.Forms.TabPage();
            this.buttonClearDiagCounters = new System.Windows.Forms.Button();
            this.buttonRefreshCommunication = new System.Windows.Forms.Button();
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.buttonSaveAdvanced = new System.Windows.Forms.Button();
            this.buttonRefreshAdvanced = new System.Windows.Forms.Button();
            this.tabPageInfoHelp = new System.Windows.Forms.TabPage();
            this.buttonSaveInfoHelp = new System.Windows.Forms.Button();
            this.buttonRefreshInfoHelp = new System.Windows.Forms.Button();
            this.tabPageErrors = new System.Windows.Forms.TabPage();
            this.buttonClearErrors = new System.Windows.Forms.Button();
            this.buttonErrorsRefresh = new System.Windows.Forms.Button();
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
            this.tabPageErrors.SuspendLayout();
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
            this.tabControl1.Controls.Add(this.tabPageErrors);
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
            // labelT3
            // 
            this.labelT3.AutoSize = true;
            this.labelT3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelT3.Location = new System.Drawing.Point(380, 190);
            this.labelT3.Name = "labelT3";
            this.labelT3.Size = new System.Drawing.Size(31, 19);
            this.labelT3.TabIndex = 31;
            this.labelT3.Text = "M3";
            // 
            // labelT2
            // 
            this.labelT2.AutoSize = true;
            this.labelT2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelT2.Location = new System.Drawing.Point(380, 142);
            this.labelT2.Name = "labelT2";
            this.labelT2.Size = new System.Drawing.Size(31, 19);
            this.labelT2.TabIndex = 30;
            this.labelT2.Text = "M3";
            // 
            // labelT1
            // 
            this.labelT1.AutoSize = true;
            this.labelT1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelT1.Location = new System.Drawing.Point(380, 92);
            this.labelT1.Name = "labelT1";
            this.labelT1.Size = new System.Drawing.Size(31, 19);
            this.labelT1.TabIndex = 29;
            this.labelT1.Text = "M3";
            // 
            // labelR
            // 
            this.labelR.AutoSize = true;
            this.labelR.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelR.Location = new System.Drawing.Point(380, 45);
            this.labelR.Name = "labelR";
            this.labelR.Size = new System.Drawing.Size(31, 19);
            this.labelR.TabIndex = 28;
            this.labelR.Text = "M3";
            // 
            // textBoxT3
            // 
            this.textBoxT3.Location = new System.Drawing.Point(111, 183);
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
            this.label4.Size = new System.Drawing.Size(36, 22);
            this.label4.TabIndex = 26;
            this.label4.Text = "TN";
            // 
            // textBoxT2
            // 
            this.textBoxT2.Location = new System.Drawing.Point(111, 136);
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
            this.label3.Size = new System.Drawing.Size(28, 22);
            this.label3.TabIndex = 24;
            this.label3.Text = "T-";
            // 
            // textBoxT1
            // 
            this.textBoxT1.Location = new System.Drawing.Point(111, 86);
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
            this.label2.Size = new System.Drawing.Size(34, 22);
            this.label2.TabIndex = 22;
            this.label2.Text = "T+";
            // 
            // textBoxR
            // 
            this.textBoxR.Location = new System.Drawing.Point(111, 39);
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
            this.tabPageClearTotals.Controls.Add(this.bCTpwoff);
            this.tabPageClearTotals.Controls.Add(this.bRBatch);
            this.tabPageClearTotals.Controls.Add(this.bCT3);
            this.tabPageClearTotals.Controls.Add(this.bCT2);
            this.tabPageClearTotals.Controls.Add(this.bCT1);
            this.tabPageClearTotals.Controls.Add(this.bCAllTot);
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
            // bCTpwoff
            // 
            this.bCTpwoff.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bCTpwoff.Location = new System.Drawing.Point(8, 256);
            this.bCTpwoff.Name = "bCTpwoff";
            this.bCTpwoff.Size = new System.Drawing.Size(110, 42);
            this.bCTpwoff.TabIndex = 20;
            this.bCTpwoff.Text = "Clear\r\nTpwoff";
            this.bCTpwoff.UseVisualStyleBackColor = true;
            this.bCTpwoff.Click += new System.EventHandler(this.bCTpwoff_Click);
            // 
            // bRBatch
            // 
            this.bRBatch.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bRBatch.Location = new System.Drawing.Point(8, 208);
            this.bRBatch.Name = "bRBatch";
            this.bRBatch.Size = new System.Drawing.Size(110, 42);
            this.bRBatch.TabIndex = 19;
            this.bRBatch.Text = "Reset\r\nBatch";
            this.bRBatch.UseVisualStyleBackColor = true;
            this.bRBatch.Click += new System.EventHandler(this.bRBatch_Click);
            // 
            // bCT3
            // 
            this.bCT3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bCT3.Location = new System.Drawing.Point(8, 160);
            this.bCT3.Name = "bCT3";
            this.bCT3.Size = new System.Drawing.Size(110, 42);
            this.bCT3.TabIndex = 18;
            this.bCT3.Text = "Clear\r\nT3 / Tn";
            this.bCT3.UseVisualStyleBackColor = true;
            this.bCT3.Click += new System.EventHandler(this.bCT3_Click);
            // 
            // bCT2
            // 
            this.bCT2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bCT2.Location = new System.Drawing.Point(8, 112);
            this.bCT2.Name = "bCT2";
            this.bCT2.Size = new System.Drawing.Size(110, 42);
            this.bCT2.TabIndex = 17;
            this.bCT2.Text = "Clear\r\nT2 / T-";
            this.bCT2.UseVisualStyleBackColor = true;
            this.bCT2.Click += new System.EventHandler(this.bCT2_Click);
            // 
            // bCT1
            // 
            this.bCT1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bCT1.Location = new System.Drawing.Point(8, 64);
            this.bCT1.Name = "bCT1";
            this.bCT1.Size = new System.Drawing.Size(110, 42);
            this.bCT1.TabIndex = 16;
            this.bCT1.Text = "Clear\r\nT1 / T+";
            this.bCT1.UseVisualStyleBackColor = true;
            this.bCT1.Click += new System.EventHandler(this.bCT1_Click);
            // 
            // bCAllTot
            // 
            this.bCAllTot.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.bCAllTot.Location = new System.Drawing.Point(8, 16);
            this.bCAllTot.Name = "bCAllTot";
            this.bCAllTot.Size = new System.Drawing.Size(110, 42);
            this.bCAllTot.TabIndex = 15;
            this.bCAllTot.Text = "Clear All  Totals";
            this.bCAllTot.UseVisualStyleBackColor = true;
            this.bCAllTot.Click += new System.EventHandler(this.bCAllTot_Click);
            // 
            // tabPageCommunications
            // 
            this.tabPageCommunications.Controls.Add(this.buttonClearDiagCounters);
            this.tabPageCommunications.Controls.Add(this.buttonRefreshCommunication);
            this.tabPageCommunications.Location = new System.Drawing.Point(4, 22);
            this.tabPageCommunications.Name = "tabPageCommunications";
            this.tabPageCommunications.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCommunications.Size = new System.Drawing.Size(792, 615);
            this.tabPageCommunications.TabIndex = 4;
            this.tabPageCommunications.Text = "Communications";
            this.tabPageCommunications.UseVisualStyleBackColor = true;
            // 
            // buttonClearDiagCounters
            // 
            this.buttonClearDiagCounters.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonClearDiagCounters.Location = new System.Drawing.Point(611, 175);
            this.buttonClearDiagCounters.Name = "buttonClearDiagCounters";
            this.buttonClearDiagCounters.Size = new System.Drawing.Size(110, 58);
            this.buttonClearDiagCounters.TabIndex = 26;
            this.buttonClearDiagCounters.Text = "Clear diagnostic counters";
            this.buttonClearDiagCounters.UseVisualStyleBackColor = true;
            this.buttonClearDiagCounters.Click += new System.EventHandler(this.button1_Click_1);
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
            this.tabPageAdvanced.Text = "Advanced";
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
            this.tabPageInfoHelp.Text = "Info/Help";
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
            // tabPageErrors
            // 
            this.tabPageErrors.Controls.Add(this.buttonClearErrors);
            this.tabPageErrors.Controls.Add(this.buttonErrorsRefresh);
            this.tabPageErrors.Location = new System.Drawing.Point(4, 22);
            this.tabPageErrors.Name = "tabPageErrors";
            this.tabPageErrors.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageErrors.Size = new System.Drawing.Size(792, 615);
            this.tabPageErrors.TabIndex = 9;
            this.tabPageErrors.Text = "Errors";
            this.tabPageErrors.UseVisualStyleBackColor = true;
            // 
            // buttonClearErrors
            // 
            this.buttonClearErrors.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonClearErrors.Location = new System.Drawing.Point(593, 135);
            this.buttonClearErrors.Name = "buttonClearErrors";
            this.buttonClearErrors.Size = new System.Drawing.Size(110, 65);
            this.buttonClearErrors.TabIndex = 25;
            this.buttonClearErrors.Text = "Clear";
            this.buttonClearErrors.UseVisualStyleBackColor = true;
            this.buttonClearErrors.Click += new System.EventHandler(this.buttonClearErrors_Click);
            // 
            // buttonErrorsRefresh
            // 
            this.buttonErrorsRefresh.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonErrorsRefresh.Location = new System.Drawing.Point(593, 35);
            this.buttonErrorsRefresh.Name = "buttonErrorsRefresh";
            this.buttonErrorsRefresh.Size = new System.Drawing.Size(110, 65);
            this.buttonErrorsRefresh.TabIndex = 24;
            this.buttonErrorsRefresh.Text = "Refresh";
            this.buttonErrorsRefresh.UseVisualStyleBackColor = true;
            this.buttonErrorsRefresh.Click += new System.EventHandler(this.buttonErrorsRefresh_Click);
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
            this.tabPageLanguageSelect.Text = "Language Select";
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
            // M2000SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 641);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "M2000SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "M2000";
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
            this.tabPageErrors.ResumeLayout(false);
            this.tabPageLanguageSelect.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Constructor

        /// <summary>
        /// Stores the application object, then builds the controls, then repositions them.
        /// InitializeComponent must run before the location assignments, because the button fields
        /// are null until it creates them.
        /// </summary>
        public M2000SettingsForm(FmToolApp fmToolApp)
            : base(fmToolApp)
        {
            this.fmToolApp = fmToolApp;
            InitializeComponent();
            buttonRefresh.Location = RefreshButtonLocation;
            buttonRefreshMeas.Location = RefreshButtonLocation;
            buttonRefreshIO.Location = RefreshButtonLocation;
            buttonRefreshLaguageSelect.Location = RefreshButtonLocation;
            buttonRefreshCommunication.Location = RefreshButtonLocation;
            // Only Left is copied here, so the clear-counters button keeps its designer Top of 175
            // and sits in the same column as the Communications Refresh button, below it.
            buttonClearDiagCounters.Left = RefreshButtonLocation.X;
            buttonRefreshAdvanced.Location = RefreshButtonLocation;
            buttonRefreshInfoHelp.Location = RefreshButtonLocation;
            buttonRefreshActualValues.Location = RefreshButtonLocation;
            buttonErrorsRefresh.Location = RefreshButtonLocation;
            buttonModify.Location = SaveButtonLocation;
            buttonSaveMeas.Location = SaveButtonLocation;
            buttonSaveIO.Location = SaveButtonLocation;
            buttonSaveLaguageSelect.Location = SaveButtonLocation;
            buttonSaveAdvanced.Location = SaveButtonLocation;
            buttonSaveInfoHelp.Location = SaveButtonLocation;
            buttonClearErrors.Location = SaveButtonLocation;
            // Refreshes the status label once all controls exist, before any device values have
            // been read.
            UpdateStatusLabel();
        }

        /// <summary>
        /// Runs the base initialization first, then localization, then the first device read for
        /// the Actual values page. It ends by building the register tables, each bound to one tab
        /// page and to the shared RegisterValues of fmToolApp.Device.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            SetLocalize(Language.Instance);
            UpdateActualValuesPage();

            // Generate receives the registers to show on the page. Each table is filled from the
            // device later, by tabControl1_SelectedIndexChanged or by its Refresh button.
            tableMeterSetup = new UIParameterGenerator(fmToolApp, tabPageMeterSetup, fmToolApp.Device.RegisterValues);

            tableMeterSetup.Generate(
                Registers.REG_SELF_INSPECTION,
                Registers.SerialNumber,
                Registers.REG_YEAR_OF_PRODUCTION,
                Registers.REG_FLOW_COEFF_EXP,
                Registers.REG_VOL_UNIT_CODE,
                Registers.REG_FLOW_TUBE_TYPE,
                Registers.DetectorDiameterEnum);

            tableMeasurements = new UIParameterGenerator(fmToolApp, tabPageMeasurements, fmToolApp.Device.RegisterValues);
            tableMeasurements.Generate(
                Registers.REG_FLOW_FORWARD_RATE,
                Registers.TotalizerUnit,
                Registers.FlowUnit,
                Registers.REG_FLOW_UNIT_SCALING_POWER,
                Registers.REG_FLOW_UNIT_CUSTOM_NAME,
                Registers.REG_FLOW_UNIT_CUSTOM_CONVERSION);

            tableInputsOutputs = new UIParameterGenerator(fmToolApp, tabPageInputsOutputs, fmToolApp.Device.RegisterValues);
            tableInputsOutputs.Generate(
                Registers.DigitalOutput1Function,
                Registers.TSPECIAL_1_FUNCTION_SELECTION,
                Registers.DigitalOutput2Function,
                Registers.DigitalOutput3Function,
                Registers.DigitalOutput4Function,
                Registers.REG_FREQ_TF_NTRF_SELECT,
                Registers.REG_FREQ_LIM,
                Registers.REG_FREQ_OF_COIL_1,
                Registers.REG_CREATE_MAGNETIC_FIELD_1,
                Registers.REG_FREQ_OF_COIL_2,
                Registers.REG_CREATE_MAGNETIC_FIELD_2,
                Registers.REG_IL_MAX,
                Registers.REG_INTERFERENCE_LEVEL,
                Registers.REG_IL_CURRENT_VALUE,
                Registers.REG_COIL_STATUS_1,
                Registers.REG_IL_MAX_2,
                Registers.REG_INTERFERENCE_LEVEL_2,
                Registers.REG_IL_CURRENT_VALUE_2,
                Registers.REG_TT_MIN
                );

            tableLanguageSelect = new UIParameterGenerator(fmToolApp, tabPageLanguageSelect, fmToolApp.Device.RegisterValues);
            tableLanguageSelect.Generate(
                Registers.Language
                );

            tableCommunication = new UIParameterGenerator(fmToolApp, tabPageCommunications, fmToolApp.Device.RegisterValues);
            tableCommunication.Generate(
                Registers.REG_NUM_REAL_RECONNECT_TX,
                Registers.REG_NUM_COMPLETE_RECONNECT_TX,
                Registers.REG_NUM_REAL_RECONNECT_RX,
                Registers.REG_NUM_COMPLETE_RECONNECT_RX,
                Registers.REG_FRAMES_TX,
                Registers.REG_FRAMES_RX,
                Registers.REG_FAIL_CARD_RX,
                Registers.REG_FRAMES_ERROR_TX,
                Registers.REG_FRAMES_ERROR_RX,
                Registers.REG_RS_TIMEOUT_RX,
                Registers.REG_RS_PARITY_ERROR_RX,
                Registers.REG_RS_FRAMING_ERROR_RX,
                Registers.REG_RS_UART_ERROR_RX,
                Registers.REG_RS_RFTOOLONG_ERROR_RX,
                Registers.REG_FRAME_OVERRUN_ERROR_RX,
                Registers.REG_REG_FRAME_ADDRERROR_RX,
                Registers.REG_MODBUSS_ADDRESS,
                Registers.REG_MODBUSS_SPEED,
                Registers.REG_PROTOCOLL_ID);
            

            tableAdvanced = new UIParameterGenerator(fmToolApp, tabPageAdvanced, fmToolApp.Device.RegisterValues);
            tableAdvanced.Generate(
                Registers.REG_ADAPTIVE_AGING,
                Registers.REG_COLLECTION_TIME,
                Registers.REG_MAX_REC_TIME,
                Registers.REG_NBR_REP_SINGLE,
                Registers.REG_BATCH_STOP,
                Registers.REG_BATCH_PRESET
                );

            // The Info/Help and Errors tables both list the same first ten registers, from
            // REG_DATE_TIME_FIRST_ERROR through REG_SOFTWARE_VERSION_COMM_FIX. Each table reads
            // them on its own, so the two tabs can show values from different moments.
            tableInfoHelp = new UIParameterGenerator(fmToolApp, tabPageInfoHelp, fmToolApp.Device.RegisterValues);
            tableInfoHelp.Generate(
                Registers.REG_DATE_TIME_FIRST_ERROR,
                Registers.REG_DATE_TIME_FIRST_WARNING,
                Registers.REG_NR_OF_CONTINUOUS_WARNINGS,
                Registers.REG_DATE_TIME_FIRST_INFO,
                Registers.REG_SIMULATION_MINUTES_DAYS,
                Registers.REG_HARDWARE_VERSION,
                Registers.REG_HARDWARE_REV,
                Registers.REG_SOFTWARE_VERSION,
                Registers.REG_SOFWARE_REV,
                Registers.REG_SOFTWARE_VERSION_COMM_FIX,
                Registers.REG_SOFTWARE_REV_COMM_FIX,
                Registers.REG_LAST_CHECKED_MONTH,
                Registers.REG_LAST_CHECKED_YEAR,
                Registers.REG_TOKEN,
                Registers.REG_OLD_VALUE,
                Registers.REG_ADDIONAL_INFO,
                Registers.REG_MTR_NOM_ID,
                Registers.REG_MBUS_INTERFACE_INFO,
                Registers.REG_CX_FACTORY_ID,
                Registers.REG_FLUID_NAME,
                Registers.REG_LOAD_DATE,
                Registers.REG_FW_VER
                );

            tableErrors = new UIParameterGenerator(fmToolApp, tabPageErrors, fmToolApp.Device.RegisterValues);
            tableErrors.Generate(
                Registers.REG_DATE_TIME_FIRST_ERROR,
                Registers.REG_DATE_TIME_FIRST_WARNING,
                Registers.REG_NR_OF_CONTINUOUS_WARNINGS,
                Registers.REG_DATE_TIME_FIRST_INFO,
                Registers.REG_SIMULATION_MINUTES_DAYS,
                Registers.REG_HARDWARE_VERSION,
                Registers.REG_HARDWARE_REV,
                Registers.REG_SOFTWARE_VERSION,
                Registers.REG_SOFWARE_REV,
                Registers.REG_SOFTWARE_VERSION_COMM_FIX,
                Registers.REG_NUM_REAL_RECONNECT_RX,
                Registers.REG_FRAMES_RX,
                Registers.REG_FAIL_CARD_RX,
                Registers.REG_FRAMES_ERROR_TX,
                Registers.REG_RS_FRAMING_ERROR_RX,
                Registers.REG_FRAME_OVERRUN_ERROR_RX,
                Registers.REG_REG_FRAME_ADDRERROR_RX,
                Registers.REG_MODBUSS_ADDRESS);
        }

        /// <summary>
        /// Reads the rate and the three totalizers into read-only boxes, then reads the unit labels
        /// from the device. It is called once from Initialize and again by the Actual values
        /// Refresh button, and never on a timer.
        /// </summary>
        private void UpdateActualValuesPage()
        {
            ReadRegisterValueToTextBox(textBoxR, Registers.ActualFlowUserUnits);
            ReadRegisterValueToTextBox(textBoxT1, Registers.T1TPlusUserUnits);
            ReadRegisterValueToTextBox(textBoxT2, Registers.T2TMinusUserUnits);
            ReadRegisterValueToTextBox(textBoxT3, Registers.T3TNUserUnits);

            // The rate label shows REG_FLOW_FORWARD_RATE, while the value box above shows
            // ActualFlowUserUnits, which is a different register.
            labelR.Text = fmToolApp.Controler.ReadRegisterValue(Registers.REG_FLOW_FORWARD_RATE);
            // A single read of TotalizerUnit is shared by all three total labels, so T+, T- and TN
            // always show the same unit and the device is queried once instead of three times.
            var totalsUnit = fmToolApp.Controler.ReadRegisterValue(Registers.TotalizerUnit);
            labelT1.Text = totalsUnit;
            labelT2.Text = totalsUnit;
            labelT3.Text = totalsUnit;

            UpdateStatusLabel();
        }

		/// <summary>
		/// Adds nothing of its own: localization is done entirely by the base form.
		/// </summary>
		public override void SetLocalize(ILanguage language)
		{
		    base.SetLocalize(language);
        }

        #endregion Constructor

        #region Event Handlers

        /// <summary>
        /// Refresh on the Meter Setup tab re-reads every generated control from the device, even
        /// when the table has already been loaded.
        /// </summary>
        private void buttonRefresh_Click(object sender, System.EventArgs e)
        {
            tableMeterSetup.ReadValuesForAllControls(false);
        }

        /// <summary>
        /// Modify on the Meter Setup tab writes back only the controls that the table marks as
        /// changed.
        /// </summary>
        void buttonModify_Click(object sender, System.EventArgs e)
        {
            tableMeterSetup.SaveAllChanged();
        }

        /// <summary>
        /// Despite its name, this is the Refresh handler of the Measurements tab, wired to
        /// buttonRefreshMeas.
        /// </summary>
        void button2_Click(object sender, System.EventArgs e)
        {
            tableMeasurements.ReadValuesForAllControls(false);
        }

        /// <summary>
        /// The Modify handler of the Measurements tab, wired to buttonSaveMeas.
        /// </summary>
        void button1_Click(object sender, System.EventArgs e)
        {
            tableMeasurements.SaveAllChanged();
        }

        /// <summary>
        /// The Refresh handler of the Inputs/Outputs tab, wired to buttonRefreshIO.
        /// </summary>
        void button4_Click(object sender, System.EventArgs e)
        {
            tableInputsOutputs.ReadValuesForAllControls(false);
        }

        /// <summary>
        /// The Modify handler of the Inputs/Outputs tab, wired to buttonSaveIO.
        /// </summary>
        void button3_Click(object sender, System.EventArgs e)
        {
            tableInputsOutputs.SaveAllChanged();
        }

        /// <summary>
        /// Loads a tab the first time it is shown. Once IsLoaded is true, returning to the tab
        /// keeps its last values until Refresh is pressed. The else-if chain matches at most one
        /// page per switch. Actual values and Clear Totals have no branch, so selecting them only
        /// updates the status label.
        /// </summary>
        void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPageMeterSetup && !tableMeterSetup.IsLoaded)
                tableMeterSetup.ReadValuesForAllControls(false);
            else if (tabControl1.SelectedTab == tabPageMeasurements && !tableMeasurements.IsLoaded)
                tableMeasurements.ReadValuesForAllControls(false);
            else if (tabControl1.SelectedTab == tabPageInputsOutputs && !tableInputsOutputs.IsLoaded)
                tableInputsOutputs.ReadValuesForAllControls(false);
            else if (tabControl1.SelectedTab == tabPageLanguageSelect && !tableLanguageSelect.IsLoaded)
                tableLanguageSelect.ReadValuesForAllControls(false);
            else if (tabControl1.SelectedTab == tabPageCommunications && !tableCommunication.IsLoaded)
                tableCommunication.ReadValuesForAllControls(false);
            else if (tabControl1.SelectedTab == tabPageAdvanced && !tableAdvanced.IsLoaded)
                tableAdvanced.ReadValuesForAllControls(false);
            else if (tabControl1.SelectedTab == tabPageInfoHelp && !tableInfoHelp.IsLoaded)
                tableInfoHelp.ReadValuesForAllControls(false);
            else if (tabControl1.SelectedTab == tabPageErrors && !tableErrors.IsLoaded)
                tableErrors.ReadValuesForAllControls(false);

            // Runs on every tab switch, whether a table was read or not.
            UpdateStatusLabel();
        }

        /// <summary>
        /// Re-reads the language register shown on the Language Select tab.
        /// </summary>
        void buttonRefreshLaguageSelect_Click(object sender, System.EventArgs e)
        {
            tableLanguageSelect.ReadValuesForAllControls(false);
        }

        /// <summary>
        /// Writes the language register back to the device, if it was changed.
        /// </summary>
        void buttonSaveLaguageSelect_Click(object sender, System.EventArgs e)
        {
            tableLanguageSelect.SaveAllChanged();
        }

        /// <summary>
        /// The Communications tab has no Modify button, so its counters and settings are only ever
        /// read here.
        /// </summary>
        void buttonRefreshCommunication_Click(object sender, System.EventArgs e)
        {
            tableCommunication.ReadValuesForAllControls(false);
        }

        /// <summary>
        /// Re-reads the Advanced tab, which includes the batch stop and preset registers.
        /// </summary>
        void buttonRefreshAdvanced_Click(object sender, System.EventArgs e)
        {
            tableAdvanced.ReadValuesForAllControls(false);
        }

        /// <summary>
        /// Writes back only the Advanced controls that have changed.
        /// </summary>
        void buttonSaveAdvanced_Click(object sender, System.EventArgs e)
        {
            tableAdvanced.SaveAllChanged();
        }

        #endregion Event Handlers

        /// <summary>
        /// Shows success text in the Command Status box on the Clear Totals tab in black. LogError
        /// sets the colour back to red, so the colour always matches the last outcome.
        /// </summary>
        protected override void LogSuccess(string message)
        {
            tErrors.ForeColor = System.Drawing.Color.Black;
            tErrors.Text = message;
        }

        /// <summary>
        /// Only the exception message is shown, not its type or stack trace.
        /// </summary>
        protected override void LogError(System.Exception ex)
        {
            tErrors.ForeColor = System.Drawing.Color.Red;
            tErrors.Text = ex.Message;
        }

        /// <summary>
        /// Clears every total. Because &amp;= does not short-circuit, all three commands are sent
        /// even when one fails. For example, if ClearAllTotalizers returns false, ResetTotals and
        /// ResetBatchAmount still go out, and a single exception is thrown after the third command.
        /// </summary>
        private void bCAllTot_Click(object sender, System.EventArgs e)
        {
            DoSomethingSecure(delegate
            {
                bool success = true;
                success &= WriteCommand(CommandActionRequest.ClearAllTotalizers);
                success &= WriteCommand(CommandActionRequest.ResetTotals);
                success &= WriteCommand(CommandActionRequest.ResetBatchAmount);

                if (!success) throw new System.Exception("Command failed.");
            });
        }

        /// <summary>
        /// Sends one clear command. A false result from WriteCommand is turned into an exception
        /// inside the delegate, so it reaches the same failure path in DoSomethingSecure as a
        /// thrown error. The T2, Tn, batch and power-off handlers below follow the same pattern.
        /// </summary>
        private void bCT1_Click(object sender, System.EventArgs e)
        {
            DoSomethingSecure(delegate
            {
                if (!WriteCommand(CommandActionRequest.ClearT1)) throw new System.Exception("Command failed.");
            });
        }

        private void bCT2_Click(object sender, System.EventArgs e)
        {
            DoSomethingSecure(delegate
            {
                if (!WriteCommand(CommandActionRequest.ClearT2)) throw new System.Exception("Command failed.");
            });
        }

        private void bCT3_Click(object sender, System.EventArgs e)
        {
            DoSomethingSecure(delegate
            {
                if (!WriteCommand(CommandActionRequest.ClearTn)) throw new System.Exception("Command failed.");
            });
        }

        private void bRBatch_Click(object sender, System.EventArgs e)
        {
            DoSomethingSecure(delegate
            {
                if (!WriteCommand(CommandActionRequest.ResetBatchAmount)) throw new System.Exception("Command failed.");
            });
        }

        private void bCTpwoff_Click(object sender, System.EventArgs e)
        {
            DoSomethingSecure(delegate
            {
                // ClearTpwrOff is the command sent by the Clear Tpwoff button.
                if (!WriteCommand(CommandActionRequest.ClearTpwrOff)) throw new System.Exception("Command failed.");
            });
        }

        private void buttonRefreshInfoHelp_Click(object sender, System.EventArgs e)
        {
            tableInfoHelp.ReadValuesForAllControls(false);
        }

        private void buttonSaveInfoHelp_Click(object sender, System.EventArgs e)
        {
            tableInfoHelp.SaveAllChanged();
        }

        /// <summary>
        /// Repeats the full Actual values read, including the unit labels.
        /// </summary>
        private void buttonRefreshActualValues_Click(object sender, System.EventArgs e)
        {
            UpdateActualValuesPage();
        }

        /// <summary>
        /// The Clear diagnostic counters button on the Communications tab. The two commands run in
        /// order, and a failure of the first throws before the second is sent. The message box
        /// appears only after both succeed. The Communications table is not re-read, so it keeps
        /// showing the old counts until Refresh is pressed.
        /// </summary>
        private void button1_Click_1(object sender, System.EventArgs e)
        {
            DoSomethingSecure(delegate
            {
                if (!WriteCommand(CommandActionRequest.ClearDiagnosticCounters)) throw new System.Exception("Command failed.");
                if (!WriteCommand(CommandActionRequest.ClearCommunicationCounters)) throw new System.Exception("Command failed.");
                MessageBox.Show("Diagnostic counters has been cleared.");
            });
        }

        /// <summary>
        /// Re-reads all registers on the Errors tab, even when they are already loaded.
        /// </summary>
        private void buttonErrorsRefresh_Click(object sender, System.EventArgs e)
        {
            tableErrors.ReadValuesForAllControls(false);
        }

        /// <summary>
        /// Sends ClearAllErrorCounts and confirms only on success. The Errors table is not re-read
        /// afterwards, so its values stay stale until Refresh is pressed.
        /// </summary>
        private void buttonClearErrors_Click(object sender, System.EventArgs e)
        {
            DoSomethingSecure(delegate
            {
                if (!WriteCommand(CommandActionRequest.ClearAllErrorCounts)) throw new System.Exception("Command failed.");
                MessageBox.Show("Error counters has been cleared.");
            });
        }
    }
}
