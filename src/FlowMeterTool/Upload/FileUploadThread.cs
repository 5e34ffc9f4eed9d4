/*
 * Uploads one file through the app's flow meter controller as an ExThread subclass, recording in
 * IsError whether the upload threw. RunLoopStep does the upload, calls the finish callback, then
 * clears the base isRunning flag. SignalStop clears that same flag, which makes the step skip the
 * callback.
 */
using System;
using FlowMeterTool.Business;

namespace FlowMeterTool.Upload
{
    public class FileUploadThread : Dorvimex.ToolsLibrary.ExThread
    {
        private bool isError = false;

        FmToolApp fmToolApp;
        Dorvimex.FlowMeter.Business.Controller.BaseExFlowMeterController.OnProgressDelegate onProgress;
        string sourceFile;
        string destFile;
        Dorvimex.ToolsLibrary.ExThread.OnFinishDelegate onFinish;

        public bool IsError
        {
            get { return isError; }
            set { this.isError = value; }
        }

        public FileUploadThread(FmToolApp fmToolApp, string sourceFile, string destFile,
            Dorvimex.FlowMeter.Business.Controller.BaseExFlowMeterController.OnProgressDelegate onProgress,
            Dorvimex.ToolsLibrary.ExThread.OnFinishDelegate onFinish)
            : base("FileUploadThread")
        {
            this.fmToolApp = fmToolApp;
            this.onProgress = onProgress;
            this.sourceFile = sourceFile;
            this.destFile = destFile;
            this.onFinish = onFinish;
        }

        public bool IsRunning
        {
            get { return base.isRunning; }
        }

        /// <summary>
        /// Only clears the flag and does not interrupt an upload in progress; RunLoopStep checks
        /// the flag after UploadFile returns.
        /// </summary>
        public void SignalStop()
        {
            base.isRunning = false;
        }

        protected override void RunLoopStep()
        {
            try
            {
                FlowMeterController fmController = fmToolApp.Controler;
                fmController.UploadFile(sourceFile, destFile, onProgress);
                // A stop during the upload returns here, leaving isError at its previous value and
                // skipping onFinish.
                if (!isRunning)
                    return;
                isError = false;
            }
            catch (Exception)
            {
                // Failure still reaches onFinish unless stopped.
                isError = true;
            }
            if (!isRunning)
                return;
            // Runs after success and failure alike, so callers read IsError to tell them apart.
            if (onFinish != null)
                onFinish();
            isRunning = false;
        }
    }
}
