/*
 * Runs a DiagnosticPackageThread from the first showing of the window until it closes. The worker
 * reports progress and the finish through callbacks. The callbacks hand their updates to the UI
 * thread with BeginInvoke, so the worker never waits for the UI thread. On closing, StopThread
 * clears the run flag and waits at most 2 s. Because the worker does not block on the UI thread,
 * that wait cannot deadlock.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorvimex.Globalization.Languages;
using FlowMeterTool;
using FlowMeterTool.Business;
using FlowmeterTool.Business;
using LocalizationControls.Controls;

namespace Dorvimex.Flowmeter.UI
{
    /// <summary>
    /// Builds the diagnostic package of the connected meter on a worker thread and shows its
    /// progress; the finished package lies in the diagnostic folder.
    /// </summary>
    public class DiagnosticForm : LocForm
    {
        private readonly DiagnosticPackageThread thread;
        private readonly ProgressBar pbAll = new ProgressBar { Dock = DockStyle.Top };
        private readonly ProgressBar pbCurrent = new ProgressBar { Dock = DockStyle.Top };
        private readonly Label lNote = new Label { Dock = DockStyle.Top, Height = 40 };
        private readonly LocButton bOpenFolder = new LocButton { Dock = DockStyle.Bottom, LanguageKey = "MainForm.Diagnostic.OpenFolder" };

        public DiagnosticForm(FmToolApp fmToolApp)
        {
            Size = new Size(480, 180);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // Copies the icon of the first open form. At least one form must already be open, or
            // the index throws.
            Icon = Application.OpenForms[0].Icon;
            Text = Language.Instance.Get("MainForm.Diagnostic.Title");
            bOpenFolder.Click += (s, e) => DiagnosticPackage.ShowFilesFolderWindow();
            Controls.Add(lNote);
            Controls.Add(pbCurrent);
            Controls.Add(pbAll);
            Controls.Add(bOpenFolder);
            SetLocalize(Language.Instance);
            // The thread is only created here and is started in OnShown. By then the window handle
            // exists, which the callbacks' BeginInvoke needs.
            thread = new DiagnosticPackageThread(fmToolApp, OnFinished, OnProgress, null);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            thread.StartThread();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            thread.StopThread();
            base.OnFormClosing(e);
        }

        private void OnProgress(int allValue, int allCount, int currentValue, int currentCount, string note)
        {
            BeginInvoke((Action)(() =>
            {
                SetProgress(pbAll, allValue, allCount);
                SetProgress(pbCurrent, currentValue, currentCount);
                lNote.Text = note;
            }));
        }

        private static void SetProgress(ProgressBar bar, int value, int count)
        {
            // Maximum is set before Value, so the clamp uses the new Maximum. For example, a count
            // of 0 gives a Maximum of 1. A value of 5 with a count of 3 shows 3, and a value of -2
            // shows 0.
            bar.Maximum = Math.Max(count, 1);
            bar.Value = Math.Max(0, Math.Min(value, bar.Maximum));
        }

        private void OnFinished()
        {
            BeginInvoke((Action)(() =>
            {
                // Only the overall bar is filled here. The bar for the current step keeps its last
                // value.
                pbAll.Value = pbAll.Maximum;
                lNote.Text = Language.Instance.Get("MainForm.Diagnostic.Done");
            }));
        }
    }
}
