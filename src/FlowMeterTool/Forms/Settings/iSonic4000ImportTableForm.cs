/*
 * Gathers the settings for importing a table from a delimited file: the file path, list delimiter,
 * decimal separator and whether user units apply. The constructor prefills both separators from
 * the current culture. The import button only sets DialogResult to OK, so the caller reads the
 * choices afterwards through the Get methods.
 */
using Dorvimex.Globalization.Languages;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace FlowMeterTool.Forms.Settings
{
    public partial class iSonic4000ImportTableForm : LocalizationControls.Controls.LocForm
    {
        FmToolApp fmToolApp;
        public iSonic4000ImportTableForm()
        {
            InitializeComponent();
            tDelimiter.Text = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            tDecimalSeparator.Text = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // The file box starts empty, so the import button stays disabled until a path is typed
            // or picked.
            bExport.Enabled = tFileName.Text.Length > 0;
        }
        public void Init(FmToolApp fmToolApp)
        {
            this.fmToolApp = fmToolApp;
            // The caption and control texts are localized here rather than in the constructor, so
            // Init should run before the form is shown.
            this.Text = Language.Instance.Get("iSonic.Calculation.ImportTable.Caption");
            this.SetLocalize(Language.Instance);
        }

        public string GetDelimiter()
        {
            return tDelimiter.Text;
        }

        public bool GetIsUseUserUnits()
        {
            // This starts out true because chUseUserUnits is checked by default, and
            // locRadioButton2 is its only alternative.
            return chUseUserUnits.Checked;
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
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.DefaultExt = "csv";
                openFileDialog.AddExtension = true;
                openFileDialog.Filter = "*.csv|*.csv|*.*|*.*";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Assigning the path raises tFileName_TextChanged, which enables the import
                    // button.
                    tFileName.Text = openFileDialog.FileName;
                }
            }
        }

        private void tFileName_TextChanged(object sender, EventArgs e)
        {
            bExport.Enabled= tFileName.Text.Length>0;
        }

        private void bExport_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modally shown form and returns OK to the caller; no
            // file is read here.
            this.DialogResult= DialogResult.OK;
        }
    }
}
