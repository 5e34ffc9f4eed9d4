/*
 * Builds a diagnostic zip for the connected flow meter on the caller's thread. It can first
 * re-read all registers on a background thread and block until that thread reports completion. It
 * then writes the current parameters to a CSV, adds the main log, downloads each device file into
 * the data directory and compresses those that exist into a Diagnostic folder. Progress is
 * reported on a 0–100 scale: registers take up to 10, file downloads the next 80 by byte count,
 * and zipping reports 90 and then 100.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Threading;
using DORVIMEX.FlowMeter.Entities;
using Dorvimex.FlowMeter.DataLogging.Parser;
using Dorvimex.FlowMeter.DAL.Registers;
using FlowMeterTool.Business;
using FlowMeterTool;
using Dorvimex.Configs;
using ICSharpCode.SharpZipLib.Zip;
using Dorvimex.FlowMeter.Business.Controller;


namespace FlowmeterTool.Business
{
	public class DiagnosticPackage
	{
		public delegate void OnFinishedDelegate();
		public delegate void OnProgressDelegate(int allValue, int allCount, int currentValue, int currentCount, string note);
		public delegate bool OnErrorDelegate();

		private const int registersPercentage =10; 
		private const int filesPercentage = 80;


		/// <summary>
		/// Created for each re-read; ReadRegistersFinished sets it, which releases the WaitOne in
		/// Create.
		/// </summary>
		private AutoResetEvent ev;
		private string outZipFileName;

		private OnErrorDelegate onError;
		private OnFinishedDelegate onFinished;
		private OnProgressDelegate onProgress;
	
		private FmToolApp fmToolApp;
		
		/// <summary>
		/// Shared between Create and OnFilesDownloadProgress: the total length of all device files
		/// and the summed length of files already finished, so one file's progress can be placed
		/// within the whole download.
		/// </summary>
		private int bytesToDownload = 0;
		private int currentBytesDownloaded = 0;
		private Dorvimex.FlowMeter.DataLogging.Parser.File currentFile;

		/// <summary>
		/// Any callback may be null; each call site checks before invoking.
		/// </summary>
		public DiagnosticPackage(FmToolApp fmToolApp, OnFinishedDelegate onFinished, OnProgressDelegate onProgress, OnErrorDelegate onError)
		{
			this.fmToolApp = fmToolApp;
			this.onFinished = onFinished;
			this.onProgress = onProgress;
			this.onError    = onError;
		}

		public void Create(bool isReReadRegisters)
		{
			// Counters are reset so a repeated Create starts its download progress from zero.
			currentBytesDownloaded = 0;
			bytesToDownload = 0;	
			string  pcFilePath = @Config.Instance.DataDirectory + @"\all_registers.csv";
			
			if (isReReadRegisters)
			{			
				ev = new AutoResetEvent(false);


				
				ReadAllRegistersThread readRegistersThread = new ReadAllRegistersThread(fmToolApp.Controler, fmToolApp.IsManufacturingTool,
																						new ReadRegistersThread.OnFinishedDelegate(ReadRegistersFinished),
																						new ReadRegistersThread.OnProgressDelegate(OnRegistersProgress), null);
				
				readRegistersThread.StartThread();
				// Has no timeout, so Create continues only after the register thread invokes
				// ReadRegistersFinished.
				ev.WaitOne();
			}

			if (onProgress != null)
				onProgress(registersPercentage, 100, fmToolApp.Device.RegisterValues.Count, fmToolApp.Device.RegisterValues.Count, "Read Registers Finished");

			FlowMeterController flowMeterController = fmToolApp.Controler;

			string containt = flowMeterController.FormatCurrentParametersFile(fmToolApp.GetWindowDeviceDescription());

			System.IO.File.WriteAllText(pcFilePath, containt);
			
			List<string> filesForZip = new List<string>();

			if(System.IO.File.Exists(pcFilePath)) filesForZip.Add(pcFilePath); 


			string logFile = Path.Combine(@Config.Instance.DataDirectory, @"..\Logs\Mainlog.log");

			if(System.IO.File.Exists(logFile)) filesForZip.Add(logFile); 

			fmToolApp.RefreshFiles();

			foreach (Dorvimex.FlowMeter.DataLogging.Parser.File f in fmToolApp.Files)
			{
				// The total is summed before any download so the progress fraction has a fixed
				// denominator.
				bytesToDownload += f.Length;
			}

			foreach(Dorvimex.FlowMeter.DataLogging.Parser.File pcFile in fmToolApp.Files)
			{
				currentFile = pcFile;
				fmToolApp.Controler.DownloadFile(pcFile, @Config.Instance.DataDirectory, new BaseExFlowMeterController.OnProgressDelegate(OnFilesDownloadProgress));
				string pcFilePathLog = String.Format(@"{0}\{1}", Config.Instance.DataDirectory, pcFile.FileName);
				// Only files present on disk after the download are packaged.
				if(System.IO.File.Exists(pcFilePathLog)) filesForZip.Add(pcFilePathLog); 
				// The full length is added after each file, so progress for the next file starts
				// from this base.
				currentBytesDownloaded += pcFile.Length;
			}

			string diagDir = SetAndCreateDiagnosticDir();			
						
			// The serial number makes the name per device; File.Create in Zip overwrites an
			// earlier package with the same name.
			outZipFileName = string.Format(@"{0}\DiagnosticPackage {1}.zip", diagDir, fmToolApp.ElectronicsSN);


			if (onProgress != null)
				onProgress(90, 100, fmToolApp.Device.RegisterValues.Count, fmToolApp.Device.RegisterValues.Count, "Zip files");

			Zip(filesForZip.ToArray());

			if (onProgress != null)
				onProgress(100, 100, fmToolApp.Device.RegisterValues.Count, fmToolApp.Device.RegisterValues.Count, "Finished. Package name: " + Path.GetFileName(outZipFileName));

			if (onFinished != null)
				onFinished();
		}

		private void OnRegistersProgress(int number, int count, RegisterValue r, out bool isCancel)
		{
			// Example: register 50 of 200 gives 0.25, and 10 × 0.25 = 2.5, which Convert.ToInt32
			// rounds to the even value 2.
			double progress = number/(double)fmToolApp.Device.RegisterValues.Count;

			isCancel = false;

			if (onProgress != null)
				onProgress(Convert.ToInt32(registersPercentage*progress), 100, number, fmToolApp.Device.RegisterValues.Count, "Read Registers");
		}

		private void OnFilesDownloadProgress(uint current, uint max, out bool isBreak)
		{						
			isBreak = false;

			// Example: 1000 bytes from earlier files, 500 of the current one and 3000 in total
			// gives 0.5, and 10 + 0.5 × 80 reports 50.
			int fullCurrentBytesDownloaded = currentBytesDownloaded+(int)current;
			double progress = fullCurrentBytesDownloaded/(double)bytesToDownload;			
			
			if (onProgress != null)
				onProgress(Convert.ToInt32(registersPercentage+progress*filesPercentage), 100, (int)current, (int)max, "Download Flow Meter File: "+currentFile.FileName);
		}

		public static void ShowFilesFolderWindow()
		{
			string diagDir = SetAndCreateDiagnosticDir();
			// Shell execution opens the folder in the system file browser.
			Process.Start(new ProcessStartInfo { FileName = diagDir, UseShellExecute = true, Verb = "open" });
		}

		private static string SetAndCreateDiagnosticDir()
		{
			// Used by both Create and ShowFilesFolderWindow; the folder is created when missing.
			string diagDir = @Config.Instance.DataDirectory + @"\Diagnostic";
			if (!Directory.Exists(diagDir))			
				Directory.CreateDirectory(diagDir);			

			return diagDir;
		}

		private void Zip(string[] filenames) 
		{
			using (ZipOutputStream zipOutputStream = new ZipOutputStream(System.IO.File.Create(outZipFileName)))
			{
				zipOutputStream.SetLevel(9);//Maximum compression level

				byte[] buffer = new byte[4096];

				foreach (string file in filenames)
				{
					ZipEntry entry = new ZipEntry(Path.GetFileName(file));
					entry.DateTime = DateTime.Now;

					zipOutputStream.PutNextEntry(entry);

					// FileShare.Write lets the package open files, such as the log, that another
					// writer still holds open.
					using (FileStream fs = System.IO.File.Open(file, FileMode.Open, FileAccess.Read, FileShare.Write))
					{
						int sourceBytes;

						// Copies in 4096-byte chunks until Read returns 0; the last Write of zero
						// bytes adds nothing.
						do
						{
							sourceBytes = fs.Read(buffer, 0, buffer.Length);
							zipOutputStream.Write(buffer, 0, sourceBytes);

						} while (sourceBytes > 0);
					}

				}

				// Finish writes the zip's central directory, without which the archive cannot be
				// read.
				zipOutputStream.Finish();
				zipOutputStream.Close();
			}
		}

		private void ReadRegistersFinished()
		{
			ev.Set();
		}
	}
}
