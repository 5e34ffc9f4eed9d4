/*
 * Runs one firmware update as a single step of a named ExThread. The step first frees space on the
 * device, then uploads the file as "update.bin". It then resets the device and waits until it
 * talks again, and reports the outcome through the onFinish callback and IsError. The onReset
 * callback runs between upload and reset and may set CancelReset to skip the reset. The inherited
 * isRunning flag is checked after the upload and after the reset command, so a stopped thread
 * skips the rest and never calls onFinish.
 */
using System;
using Dorvimex.ToolsLibrary;

namespace FlowMeterTool.FWUpdate
{
    public class FWUpdateThread : ExThread
    {
        FmToolApp fmToolApp;
        Dorvimex.FlowMeter.Business.Controller.BaseExFlowMeterController.OnProgressDelegate onProgress;
        string sourceFile;
        ExThread.OnFinishDelegate onFinish;
        ExThread.OnFinishDelegate onReset;
        bool isError;
        public bool IsError
        {
            get { return isError; }
            set { isError = value; }
        }

        public bool CancelReset
        {
            get { return cancelReset; }
            set { cancelReset = value; }
        }
        public bool IsRunning
        {
            get { return isRunning; }
        }

        bool cancelReset = false;

        /// <summary>
        /// Size of the firmware file in bytes, compared with the device's free disk space before
        /// uploading.
        /// </summary>
        private ulong fileSize;

        public FWUpdateThread(FmToolApp fmToolApp, string sourceFile, Dorvimex.FlowMeter.Business.Controller.BaseExFlowMeterController.OnProgressDelegate onProgress,
            ExThread.OnFinishDelegate onFinish, ExThread.OnFinishDelegate reset,ulong fwFileSize):base("FWUpdateThread")
        {
            this.fmToolApp = fmToolApp;
            this.onProgress = onProgress;
            this.sourceFile = sourceFile;
            this.onFinish = onFinish;
            this.onReset = reset;
            fileSize = fwFileSize;
        }

        protected override void RunLoopStep()
        {
            try
            {
                FlowMeterTool.Business.FlowMeterController fmController = fmToolApp.Controler;
                if (fmController.IsM5000)
                {
                    fmController.DeleteAllLogFiles();
                }
                else
                {
                    // A failed free-space read counts as zero, so the CBH300 logs are deleted
                    // whenever the space cannot be confirmed to hold the file.
                    ulong freeDiskSpace = 0;
                    try
                    {
                        freeDiskSpace = fmController.ReadInternalDiskFreeSpace();
                    }
                    catch (Exception)
                    {
                        freeDiskSpace = 0;
                    }
                    if (freeDiskSpace < fileSize)
                    {
                         fmController.WriteSystemActionCommand(Dorvimex.FlowMeter.Business.Controller.CommandActionRequest.DeleteCBH300Logs,false);
                    }
                }

                string appVersion = fmController.ReadAppVersion();
                int minorVersion = this.GetMinorVersion(appVersion);
                // The version text must contain "1.0." after its first character and have a minor
                // part above 11, e.g. "V1.0.12" gives index 1 and minor 12, so the daily energy
                // summary log is deleted.
                if (appVersion.IndexOf("1.0.")>0 && minorVersion > 11)
                    fmController.WriteSystemActionCommand(Dorvimex.FlowMeter.Business.Controller.CommandActionRequest.DeleteDailyEnergySummaryLog,true);

                fmController.UploadFile(sourceFile, "update.bin",
                    onProgress);

                if (!isRunning) return;
                // Cleared before the callback, so only a cancel set during onReset itself skips
                // the reset.
                cancelReset = false;

                if (onReset != null) onReset();

                if (!cancelReset)
                {
                    fmController.WriteResetCommand();
                    if (!isRunning) return;
                    fmController.WaitUntilCommunicate(null);
                }

                // Stays false only when every step ran without an exception; any exception above
                // sets it to true and still reaches onFinish.
                isError = false;
            }
            catch (Exception)
            {
                isError = true;
            }

            if (!isRunning) return;
            if (onFinish != null) onFinish();
            // Cleared after onFinish has run, so a caller can still read IsError during the
            // callback.
            isRunning = false;
        }

        /// <summary>
        /// Takes the text after the last dot and keeps only its digits, e.g. "V1.0.12b" gives
        /// "12b", then "12", then 12. Without a dot, LastIndexOf gives -1 and the whole string is
        /// used.
        /// </summary>
        private int GetMinorVersion(string version)
        {
            int t = version.LastIndexOf('.');
            string m = version.Substring(t + 1);
            m=StringTool.RemoveNonDigitChars(m);
            return Convert.ToInt32(m);
        }
    }
}
