/*
 * Background workers built on ExThread for the tool's long tasks. DiagnosticPackageThread builds
 * one diagnostic package and stops. ReadRegistersThread reads its register list through a
 * FlowMeterController in each loop step and reports each register through callbacks. It stops
 * after one pass or, in repeat mode, keeps reading until it is stopped, cancelled or halted by the
 * error callback. ReadAllSync starts one run and blocks until the thread ends, without calling the
 * finished callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DORVIMEX.FlowMeter.Entities;
using FlowmeterTool.Business;
using Dorvimex.ToolsLibrary;
using log4net;


namespace FlowMeterTool.Business
{
    public class DiagnosticPackageThread:ExThread
    {        
        private DiagnosticPackage.OnErrorDelegate onError;
        private DiagnosticPackage.OnFinishedDelegate onFinished;
        private DiagnosticPackage.OnProgressDelegate onProgress;
        private FmToolApp fmToolApp;
        private DiagnosticPackage dp;
        public DiagnosticPackage Dp
        {
            get { return dp; }
            set { dp = value; }
        }


        public DiagnosticPackageThread(FmToolApp fmToolApp,DiagnosticPackage.OnFinishedDelegate onFinished, DiagnosticPackage.OnProgressDelegate onProgress, DiagnosticPackage.OnErrorDelegate onError)
            : base("DiagnosticPackageThread")
        {
            this.fmToolApp = fmToolApp;
            this.onFinished = onFinished;
            this.onProgress = onProgress;
            this.onError = onError;
        }

        /// <summary>
        /// One step only: clearing isRunning after Create ends the thread; each run replaces dp,
        /// which Dp then exposes.
        /// </summary>
        protected override void RunLoopStep()
        {
            dp = new DiagnosticPackage(fmToolApp, onFinished, onProgress, onError);
            dp.Create(true);
            isRunning = false;
        }
    }



    public class ReadRegistersThread : ExThread
    {
        public delegate void OnProgressDelegate(int number, int count, RegisterValue r, out bool isCancel);
		public delegate void OnFinishedDelegate();
		public delegate Boolean OnErrorDelegate();

		protected bool isRepeatMode = false;
        protected bool isSyncReadAll = false;
        private OnErrorDelegate onError;
        protected OnFinishedDelegate onFinished;
        private OnProgressDelegate onProgress;
        protected FlowMeterController c;
        protected bool isManufacturingTool;
        /// <summary>
        /// RunLoopStep iterates this list with foreach, so changing it through SetRegisters or
        /// AddRegisters during a step makes the loop throw InvalidOperationException.
        /// </summary>
        private List<RegisterValue> registers;

        private bool _isRefresh;
        public bool IsRefresh
        {
          get { return _isRefresh; }
          set { _isRefresh = value; }
        }
		public bool IsRepeatMode
		{
			set { isRepeatMode = value; }
			get { return isRepeatMode; }
		}

        public void SetRegisters(List<RegisterValue> registers)
        {            
            // Passing this thread's own list leaves it empty, because it is cleared before
            // AddRange copies from it.
            this.registers.Clear();
            AddRegisters(registers);
        }

        public void AddRegisters(List<RegisterValue> registers)
        {          
                this.registers.AddRange(registers);
        }

        public ReadRegistersThread(FlowMeterController c, bool isManufacturingTool, OnFinishedDelegate onFinished, OnProgressDelegate onProgress, OnErrorDelegate onError) : base("ReadRegistersThread")
        {

            this.c = c;
            this.isManufacturingTool = isManufacturingTool;
            this.onFinished = onFinished;
            this.onProgress = onProgress;
            this.onError = onError;
            registers = new List<RegisterValue>();
        }


		protected override void RunLoopStep()
		{
            int i = 0;
            bool isEnd = false;
            
            foreach (RegisterValue r in registers)
            {
                if (!isRunning)
                {
                    break;
                }
                // VisibilityMode 0 or below is always read, 1 only in the manufacturing tool, and
                // 2 or more never; skipped registers still go to the progress callback.
                if (r.VisibilityMode <= 0 || (r.VisibilityMode == 1 && isManufacturingTool))
                {
                    try
                    {
                        c.ReadRegister(r);
                        // Checking the stop flag right after the read keeps an interrupted value
                        // from being backed up.
                        if (!isRunning)
                        {
                            break;
                        }
                        r.Backup();
                    }
                    catch (Exception e)
                    {
                        // The error text goes into Value so the progress callback shows it; when
                        // onError returns true, the pass and repeat mode both end.
                        r.Value = "Error: " + e.Message;
                        if (onError != null && onError())
                        {
                            isEnd = true;
                            break;
                        }
                    }
                }
                if (!isRunning)
                {
                    break;
                }

                bool isCancel = false;
                // Called for every register, read or skipped, with a zero-based index and the full
                // list count, so the first call passes 0 and the count.
                if (onProgress != null)
                    onProgress(i, registers.Count, r, out isCancel);

                i++;
                if (isCancel)
                {
                    isEnd = true;
                    break;
                }
            }
            // onFinished is skipped when the thread was stopped from outside or runs under
            // ReadAllSync.
            if (onFinished != null && isRunning&&!isSyncReadAll)
                onFinished();

            // An error stop or a cancel ends repeat mode too.
            if (!isRepeatMode || isEnd)
            {
                isRunning = false;
            }                                                
		}


         public void ReadAllSync()
        {
            try
            {
                // The flag suppresses onFinished for this run, and the finally block resets it
                // even if starting or waiting throws.
                isSyncReadAll = true;
                StartThread();                
                WaitUntilEnd();
            }
            finally
            {
                isSyncReadAll = false;
            }        
        }



	}
}
