/*
 * Downloads a list of flow meter files one after another, reporting progress and per-file
 * completion through callbacks supplied by the caller. Files and DestinationDir are expected to be
 * set before the loop step runs. SignalStop clears the inherited isRunning flag, and both the file
 * loop and the progress callback check that flag, so a batch can be abandoned partway through a
 * transfer. An exception ends the batch and is recorded in IsError rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dorvimex.ToolsLibrary;
using Dorvimex.FlowMeter.Business.Controller;
using Dorvimex.FlowMeter.DataLogging.Parser;
using FlowMeterTool.Business;

namespace FlowMeterTool.Download
{
    public class DownloadThread : ExThread
    {
        #region Events

            /// <summary>
            /// Called once per completed file with its zero-based index and isLast false, then once
            /// more with a null name, the file count and isLast true.
            /// </summary>
            public delegate void OnFinishDelegate(string fileName, int fileNumber, bool isLast);

        #endregion

        #region Members

            private FmToolApp fmToolApp;
            BaseExFlowMeterController.OnProgressDelegate onProgress;
            private List<File> files;
            private string destinationDir;
            OnFinishDelegate onFinish;
            bool isError;

        #endregion

        #region Properties

            public List<File> Files
            {
                get { return files; }
                set { files = value; }
            }

            public string DestinationDir
            {
                get { return destinationDir; }
                set { destinationDir = value; }
            }

            public bool IsError
            {
                get { return isError; }
                set { isError = value; }
            }

            public bool IsRunning { get { return isRunning; } }

        #endregion

        #region Public functions

            public void SignalStop()
            {
                isRunning = false;
            }

        #endregion

        #region Constructors

            public DownloadThread(FmToolApp fmToolApp, BaseExFlowMeterController.OnProgressDelegate onProgress, OnFinishDelegate onFinish)
                : base ("DownloadThread")
            {
                this.fmToolApp = fmToolApp;
                this.onProgress = onProgress;
                this.onFinish = onFinish;
            }

        #endregion

        #region Privates functions

        protected override void RunLoopStep()
        {
            try
            {
                FlowMeterController flowMeterCtrl = fmToolApp.Controler;

                int i = 0;
                foreach (File file in files)
                {
                    flowMeterCtrl.DownloadFile(file, destinationDir, OnDownloadProgress);

                    // Checking after each download means a stop during a transfer skips that
                    // file's finish callback.
                    if (!isRunning)
                        break;

                    if (onFinish != null) onFinish(file.FileName, i++, false);
                }

                // Reached both when every file is done and when a stop has broken the loop early.
                isError = false;
            }
            catch (Exception)
            {
                isError = true;
            }

            // A stopped batch gets no final notification, but after an exception isRunning can
            // still be true, so the final callback still fires.
            if (!isRunning)
                return;

            if(onFinish != null) onFinish(null, files.Count, true);
            isRunning = false;
        }

        /// <summary>
        /// onProgress overwrites the initial isBreak. A true answer from onProgress stops the
        /// thread, and a stop requested elsewhere forces isBreak back to true for the controller.
        /// </summary>
        void OnDownloadProgress(uint current, uint max, out bool isBreak)
        {
            isBreak = !isRunning ;
            if (onProgress != null)
                onProgress(current, max, out isBreak);

            if (isBreak)
                isRunning = false;

            if (!isRunning)
                isBreak = true;
        }

        #endregion
    }
}
