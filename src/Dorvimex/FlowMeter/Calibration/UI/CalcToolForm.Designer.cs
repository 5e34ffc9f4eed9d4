namespace Dorvimex.FlowMeter.Calibration.UI
{
    partial class CalcToolForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.label3 = new System.Windows.Forms.Label();
            this.upLitres = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.upKg = new System.Windows.Forms.NumericUpDown();
            this.bRefresh = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.upMS = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.upM3s = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.upMS2 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.upM3h = new System.Windows.Forms.NumericUpDown();
            this.labelInfo = new System.Windows.Forms.Label();
            this.tLog = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.upLitres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upKg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upMS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upM3s)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upMS2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upM3h)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(230, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 33;
            this.label3.Text = "litres";
            // 
            // upLitres
            // 
            this.upLitres.DecimalPlaces = 5;
            this.upLitres.Location = new System.Drawing.Point(146, 71);
            this.upLitres.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.upLitres.Maximum = new decimal(new int[] {
            5000000,
            0,
            0,
            0});
            this.upLitres.Name = "upLitres";
            this.upLitres.ReadOnly = true;
            this.upLitres.Size = new System.Drawing.Size(78, 20);
            this.upLitres.TabIndex = 32;
            this.upLitres.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(96, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 14);
            this.label2.TabIndex = 31;
            this.label2.Text = "Kg →";
            // 
            // upKg
            // 
            this.upKg.DecimalPlaces = 5;
            this.upKg.Location = new System.Drawing.Point(12, 71);
            this.upKg.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.upKg.Maximum = new decimal(new int[] {
            5000000,
            0,
            0,
            0});
            this.upKg.Name = "upKg";
            this.upKg.Size = new System.Drawing.Size(78, 20);
            this.upKg.TabIndex = 30;
            this.upKg.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upKg.ValueChanged += new System.EventHandler(this.upKg_ValueChanged);
            // 
            // bRefresh
            // 
            this.bRefresh.Location = new System.Drawing.Point(12, 31);
            this.bRefresh.Name = "bRefresh";
            this.bRefresh.Size = new System.Drawing.Size(160, 23);
            this.bRefresh.TabIndex = 34;
            this.bRefresh.Text = "Recalc All";
            this.bRefresh.UseVisualStyleBackColor = true;
            this.bRefresh.Click += new System.EventHandler(this.bRefresh_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(230, 101);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 13);
            this.label1.TabIndex = 38;
            this.label1.Text = "m/s";
            // 
            // upMS
            // 
            this.upMS.DecimalPlaces = 5;
            this.upMS.Location = new System.Drawing.Point(146, 99);
            this.upMS.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.upMS.Maximum = new decimal(new int[] {
            5000000,
            0,
            0,
            0});
            this.upMS.Name = "upMS";
            this.upMS.ReadOnly = true;
            this.upMS.Size = new System.Drawing.Size(78, 20);
            this.upMS.TabIndex = 37;
            this.upMS.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(96, 101);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 14);
            this.label4.TabIndex = 36;
            this.label4.Text = "M3/s →";
            // 
            // upM3s
            // 
            this.upM3s.DecimalPlaces = 5;
            this.upM3s.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.upM3s.Location = new System.Drawing.Point(12, 99);
            this.upM3s.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.upM3s.Maximum = new decimal(new int[] {
            5000000,
            0,
            0,
            0});
            this.upM3s.Name = "upM3s";
            this.upM3s.Size = new System.Drawing.Size(78, 20);
            this.upM3s.TabIndex = 35;
            this.upM3s.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upM3s.ValueChanged += new System.EventHandler(this.upM3s_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(230, 129);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 13);
            this.label5.TabIndex = 42;
            this.label5.Text = "m/s";
            // 
            // upMS2
            // 
            this.upMS2.DecimalPlaces = 5;
            this.upMS2.Location = new System.Drawing.Point(146, 127);
            this.upMS2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.upMS2.Maximum = new decimal(new int[] {
            5000000,
            0,
            0,
            0});
            this.upMS2.Name = "upMS2";
            this.upMS2.ReadOnly = true;
            this.upMS2.Size = new System.Drawing.Size(78, 20);
            this.upMS2.TabIndex = 41;
            this.upMS2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(96, 129);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 14);
            this.label6.TabIndex = 40;
            this.label6.Text = "M3/h →";
            // 
            // upM3h
            // 
            this.upM3h.DecimalPlaces = 5;
            this.upM3h.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.upM3h.Location = new System.Drawing.Point(12, 127);
            this.upM3h.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.upM3h.Maximum = new decimal(new int[] {
            5000000,
            0,
            0,
            0});
            this.upM3h.Name = "upM3h";
            this.upM3h.Size = new System.Drawing.Size(78, 20);
            this.upM3h.TabIndex = 39;
            this.upM3h.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upM3h.ValueChanged += new System.EventHandler(this.upM3h_ValueChanged);
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelInfo.Location = new System.Drawing.Point(0, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(47, 13);
            this.labelInfo.TabIndex = 43;
            this.labelInfo.Text = "labelInfo";
            // 
            // tLog
            // 
            this.tLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tLog.Location = new System.Drawing.Point(0, 164);
            this.tLog.Multiline = true;
            this.tLog.Name = "tLog";
            this.tLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tLog.Size = new System.Drawing.Size(799, 369);
            this.tLog.TabIndex = 44;
            this.tLog.WordWrap = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelInfo);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.upMS2);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.upM3h);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.upMS);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.upM3s);
            this.panel1.Controls.Add(this.bRefresh);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.upLitres);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.upKg);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(799, 164);
            this.panel1.TabIndex = 45;
            // 
            // CalcToolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(799, 533);
            this.Controls.Add(this.tLog);
            this.Controls.Add(this.panel1);
            this.Name = "CalcToolForm";
            this.ShowIcon = false;
            this.Text = "CalcToolForm";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CalcToolForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.upLitres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upKg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upMS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upM3s)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upMS2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upM3h)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown upLitres;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown upKg;
        private System.Windows.Forms.Button bRefresh;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown upMS;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown upM3s;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown upMS2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown upM3h;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.TextBox tLog;
        private System.Windows.Forms.Panel panel1;
    }
}
