/*
 * Writes lists of records to CSV files, appending when the file already exists. ExportToFile runs
 * a fixed sequence: StartExport opens a UTF-8 StreamWriter and, by default, writes an info header
 * of label and value rows; each item then goes through the subclass's Export, and EndExport writes
 * a last empty line and closes the writer. Subclasses extend StartExport to add a column header
 * only for a new file. Numbers go through FormatDouble, so the decimal separator and the column
 * delimiter both follow settings that start from the current culture. Three exporters cover
 * totalizer and error counter records, conversion table points and configuration events.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Dorvimex.FlowMeter.DataLogging.Parser;
using System.IO;

using DORVIMEX.FlowMeter.Devices;
using FlowMeterTool;
using Dorvimex.ToolsLibrary;

namespace Export
{
	public abstract class CsvExportBase<T>
	{
		protected string delimeter = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
		public string Delimeter
		{
			get { return delimeter; }
			set { delimeter = value; }
		}

		protected string decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
		public string DecimalSeparator
		{
			get { return decimalSeparator; }
			set { decimalSeparator = value; }
		}

		/// <summary>
		/// Set by StartExport to whether the file already existed. Subclasses skip their column
		/// header when it is true, but the base info header is still written whenever insertHeader
		/// is true.
		/// </summary>
		protected bool isAppend;

		protected FmToolApp fmToolApp;
		/// <summary>
		/// Open only between StartExport and EndExport; Export and InsertInfoHeader write through
		/// it and expect it to be open.
		/// </summary>
		protected StreamWriter sw;

		public CsvExportBase(FmToolApp fmToolApp)
		{
			this.fmToolApp = fmToolApp;
		}

		protected abstract void Export(T s);

		protected virtual void InsertInfoHeader()
		{
            // {4} is the delimiter between each label and its value, so every header line reads as
            // a two-column row; lines end in CRLF and an empty line separates the header from the
            // data.
            sw.Write("Date{4}{3}\r\nFlow Meter Type{4}{0}\r\nElectronics SN{4}{1}\r\nFlow Meter Tool Version{4}{2}\r\n\r\n", fmToolApp.ProductName, fmToolApp.ElectronicsSN,
                fmToolApp.AppVersion4, DateTime.Now.ToString(), this.delimeter);
		}
		
		protected virtual void StartExport(string fileName)
		{
			StartExport(fileName, true);
		}

		protected virtual void StartExport(string fileName, bool insertHeader)
		{
			isAppend = System.IO.File.Exists(fileName);
			// The second argument makes the writer append when the file exists and create it
			// otherwise.
			sw = new StreamWriter(fileName, isAppend, System.Text.Encoding.UTF8);
			if (insertHeader)
				InsertInfoHeader();
		}

		public static String FormatDateTimeISO(DateTime date)
		{
			// Zero-padded fields with a 24-hour clock, so event log rows sort as text in time
			// order.
			return date.ToString("yyyy-MM-dd HH:mm:ss");
		}

		protected virtual void EndExport()
		{
			sw.WriteLine();
			sw.Flush();
			sw.Close();
		}
	
		public void ExportToFile(string fileName, List<T> items)
		{
			StartExport(fileName);
			foreach (T item in items)
			{
				this.Export(item);
			}

			EndExport();
		}

		protected string FormatDouble(double v)
		{
			// Invariant formatting makes "." the only decimal mark, which is then swapped for the
			// configured one: 1.5 with "," gives "1,5". A value printed in exponent form such as
			// "1E-05" has no "." and passes through unchanged.
			string s=v.ToString(System.Globalization.CultureInfo.InvariantCulture);
			return s.Replace(".", decimalSeparator);
		}
	}

	/// <summary>
	/// Each row holds a record's timestamp, then one column per entry of the totalizer text list,
	/// then one per entry of the error text list, in list order.
	/// </summary>
	public class CsvExportTotalErr : CsvExportBase<Dorvimex.FlowMeter.DataLogging.Parser.Record>
	{
		private TotalizerTextList totalizerTextList = new TotalizerTextList();
		private ErrorTextList errorTextList = new ErrorTextList();

        private Dorvimex.FlowMeter.Business.Controller.VolumeUnits totalizerUnit;

        public CsvExportTotalErr(FmToolApp fmToolApp, Dorvimex.FlowMeter.Business.Controller.VolumeUnits totalizerUnit)
            : base(fmToolApp)
		{
            this.totalizerUnit = totalizerUnit;
			totalizerTextList.Load();
			// Error texts are loaded for the controller's device type, so the error columns depend
			// on which device is connected.
			errorTextList.Load((int)fmToolApp.Controler.DeviceType);
		}

		protected override void InsertInfoHeader()
		{
            sw.Write("Date{4}{3}\r\nFlow Meter Type{4}{0}\r\nElectronics SN{4}{1}\r\nFlow Meter Tool Version{4}{2}\r\nTotalizer Unit{4}{5}\r\n\r\n", fmToolApp.ProductName, fmToolApp.ElectronicsSN,
                fmToolApp.AppVersion4, DateTime.Now.ToString(), this.delimeter, totalizerUnit.ToString());
		}
		
		protected override void StartExport(string fileName)
		{
			// The base call writes the info header first. Each column name is followed by the
			// delimiter, so the header ends with a trailing delimiter, as the data rows do.
			base.StartExport(fileName);			
			StringBuilder sb = new StringBuilder();
			if (!isAppend)
			{
                sb.AppendFormat("Date{0}", delimeter);
				foreach (TotalizerTextInfo item in totalizerTextList.Items)
				{
					sb.Append(item.Description);
					sb.Append(this.delimeter);
				}

				foreach (ErrorTextInfo item in errorTextList.Items)
				{
					sb.Append(item.Description);
					sb.Append(this.delimeter);
				}

				sw.WriteLine(sb.ToString());
				sw.WriteLine();
			}
		}

		protected override void Export(Record r)
		{
			StringBuilder sb = new StringBuilder();
			
			// DateTime.ToString() uses the current culture's format, unlike the event log, which
			// uses FormatDateTimeISO.
			sb.AppendFormat("{0}{1}", r.DateTime.ToString(), delimeter);
			bool foundIt;
			// Each column takes the first totalizer with a matching id; when none matches, only
			// the delimiter is written so later columns stay aligned. With ids 1, 2, 3 and a
			// record holding 1 and 3, the cells read "v1;;v3;".
			foreach (TotalizerTextInfo item in totalizerTextList.Items)
			{
				foundIt = false;
				foreach (Totalizer dst in r.Totalizers)
				{
					if (item.TextId == dst.TotalizerId)
					{
						sb.AppendFormat("{0}{1}", FormatDouble(dst.Value), delimeter);
                        foundIt = true;
                        break;
					}
				}
                if (!foundIt)
                {
                    sb.Append(delimeter);
                }								
			}

			foreach (ErrorTextInfo item in errorTextList.Items)
			{
				foundIt = false;
                foreach (ErrorCounter dst in r.ErrorCounters)
				{
					if (item.TextId == dst.ErrorId)
					{
						// The "#####" format turns a count of zero into an empty string, so a zero
						// count and a missing counter give the same empty cell.
						sb.AppendFormat("{0}{1}", dst.Value.ToString("#####"), delimeter);
                        foundIt = true;
                        break;
					}
				}
                if (!foundIt)
                    sb.Append(delimeter);
			}

			sw.WriteLine(sb.ToString());
		}
	}

	/// <summary>
	/// Settings read by the conversion table export; callers set them before ExportToFile.
	/// </summary>
	public abstract class CsvExportIsonicBase<T> : CsvExportBase<T>
	{
		protected FlowMeter.Entities.iSonicUserUnits userUnits;
		public FlowMeter.Entities.iSonicUserUnits UserUnits
		{
			get { return userUnits; }
			set { userUnits = value; }
		}

		protected bool isUseUserUnits = false;
		public bool IsUseUserUnits
		{
			get { return isUseUserUnits; }
			set { isUseUserUnits = value; }
		}

		protected bool isAddColumnHeader;
		public bool IsAddColumnHeader
		{
			get { return isAddColumnHeader; }
			set { isAddColumnHeader = value; }
		}

		private bool isTank;
		public bool IsTank
		{
			get { return isTank; }
			set { isTank = value; }
		}

		public CsvExportIsonicBase(FmToolApp fmToolApp): base(fmToolApp)
		{ 
		}

		
	}

	public class CsvExportIsonicTable : CsvExportIsonicBase<FlowMeter.Entities.iSonicConversionTablePoint>
	{
		public CsvExportIsonicTable(FmToolApp fmToolApp)
			: base(fmToolApp)
		{
		}

		protected override void StartExport(string fileName)
		{
			// Passing false leaves out the info header, so a table file holds only the optional
			// column header and value pairs.
			base.StartExport(fileName, false);			

			if (!isAppend && this.IsAddColumnHeader)
			{
				FlowMeter.Entities.iSonicUserUnits us = userUnits;
				// Tank tables carry volume, other tables flow rate, and the header names the
				// column and its unit code to match.
				string flowRate = IsTank ? us.VolumeUnitCode : us.FlowRateUnitCode;
				string fType = IsTank ? "Volume" : "FlowRate";
                sw.WriteLine("WaterLevel[{1}]{0}{3}[{2}]", delimeter, us.LengthUnitsCode, flowRate, fType);
			}		
		}

		protected override void Export(FlowMeter.Entities.iSonicConversionTablePoint t)
		{
			float waterLevel;
			float flowRate;
			// Both columns come from the same unit set, user or device, so they always match the
			// header chosen in StartExport.
			if (IsUseUserUnits)
			{
				waterLevel = t.WaterLevelUser;
				flowRate = t.ValueUser;
			}
			else
			{
				waterLevel = t.WaterLevel;
				flowRate = t.Value;
			}

			sw.WriteLine("{1}{0}{2}", delimeter, FormatDouble(waterLevel), FormatDouble(flowRate));
		}
	}

	public class CsvExportEventLog : CsvExportBase<Dorvimex.FlowMeter.DataLogging.Parser.ConfigEventRecord>
	{
		public CsvExportEventLog(FmToolApp fmToolApp)
			: base(fmToolApp)
		{
		}

		protected override void StartExport(string fileName)
		{
			base.StartExport(fileName);

			if (!isAppend)
			{
                sw.WriteLine("Date{0}Name{0}Changed to", delimeter);
				sw.WriteLine();
			}
		}

		protected override void Export(ConfigEventRecord item)
		{
			// Columns are the ISO timestamp, the parameter name and its new value.
			sw.WriteLine("{0}{3}{1}{3}{2}", FormatDateTimeISO(item.CreateTime), item.Name, item.Value, delimeter);
		}
	}
}
