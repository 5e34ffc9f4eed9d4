/*
 * Collects the target file and the CSV settings of a conversion table export without writing
 * anything itself. The caller calls Init, shows the form modally, and after an OK result reads the
 * file name, delimiter, decimal separator and the two check boxes through the getters. OK comes
 * only from the export button, and that button is enabled only while the file name box holds text.
 */
using Dorvimex.Globalization.Languages;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace FlowMeterTool.Forms.Settings
{
    /// <summary>
    /// Asks for the file and the CSV format of a conversion table export; the counterpart of
    /// iSonic4000ImportTableForm.
    /// </summary>
    public partial class iSonic4000ExportTableForm : LocalizationControls.Controls.LocForm
    {
        FmToolApp fmToolApp;
        public iSonic4000ExportTableForm()
        {
            InitializeComponent();
            // The same defaults as the import form, so an exported table imports unchanged.
            tDelimiter.Text = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            tDecimalSeparator.Text = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Applies the same rule as tFileName_TextChanged, so the button matches whatever file
            // name the form opens with.
            bExport.Enabled = tFileName.Text.Length > 0;
        }
        public void Init(FmToolApp fmToolApp)
        {
            // Stored for the form's lifetime; nothing in this form reads it.
            this.fmToolApp = fmToolApp;
            this.Text = Language.Instance.Get("iSonic.Calculation.ExportTable.Caption");
            // Runs after the caption is set, so the caption and the control texts come from the
            // same Language instance.
            this.SetLocalize(Language.Instance);
        }

        public string GetDelimiter()
        {
            return tDelimiter.Text;
        }

        public bool GetIsUseUserUnits()
        {
            return chUseUserUnits.Checked;
        }

        public bool GetIsAddColHeaders()
        {
            return chAddColHeaders.Checked;
        }

        public string GetDecimalSeparator()
        {
            return tDecimalSeparator.Text;
        }

        public string GetFileName()
        {
            return tFileName.Text;
        }
        private void bSelectFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "csv";
            saveFileDialog.AddExtension = true;
            // Each pair is label|pattern, giving two choices: CSV files and all files. With
            // AddExtension and DefaultExt, a typed name without an extension gets .csv appended.
            saveFileDialog.Filter = "*.csv|*.csv|*.*|*.*";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Setting the text raises TextChanged, which enables the export button; a
                // cancelled dialog leaves the previous name in place.
                tFileName.Text = saveFileDialog.FileName;
            }
        }

        private void tFileName_TextChanged(object sender, EventArgs e)
        {
            bExport.Enabled = tFileName.Text.Length > 0;
        }

        private void bExport_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it and makes ShowDialog
            // return OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
