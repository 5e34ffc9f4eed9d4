/*
 * Writes logged iSonic4000 records as delimited text rows of date, water level, volume and,
 * outside tank mode, flow rate. StartExport lets the base class prepare the writer, then adds a
 * header labeled with the device's units when not appending. Export then writes one row per
 * record.
 */
using System;

namespace Export
{
    public class CsvExportIsonicTotal : CsvExportIsonicBase<Dorvimex.FlowMeter.DataLogging.Parser.iSonic4000Record>
    {
        public CsvExportIsonicTotal(FlowMeterTool.FmToolApp fmToolApp)
            : base(fmToolApp)
        {}

        protected override void StartExport(string fileName)
        {
            base.StartExport(fileName);
            // The header is written only for a new file, so appended data does not repeat it.
            if (!isAppend)
            {
                DORVIMEX.FlowMeter.Devices.iSonic4000 device = fmToolApp.Device as DORVIMEX.FlowMeter.Devices.iSonic4000;
                if(IsTank)
                    sw.WriteLine("Date" + delimeter + "WaterLevel[{0}]" + delimeter + "Volume[{1}]", device.Units.LengthUnitsCode, device.Units.VolumeUnitCode);
                else
                    sw.WriteLine("Date" + delimeter + "WaterLevel[{0}]" + delimeter + "Volume[{1}]" + delimeter + "Flow Rate[{2}]", device.Units.LengthUnitsCode, device.Units.VolumeUnitCode, device.Units.FlowRateUnitCode);
                sw.WriteLine();
            }
        }

        protected override void Export(Dorvimex.FlowMeter.DataLogging.Parser.iSonic4000Record r)
        {
            // In tank mode the flow field is an empty string, but the row still ends with a
            // delimiter before it.
            string FlowRateStr = IsTank ? string.Empty : FormatDouble(r.CurrentFlowRate);
            // Placeholder 3 is the delimiter, so the fields come out as date, level, volume, flow.
            sw.WriteLine("{0}{3}{1}{3}{2}{3}{4}",
                                FormatDateTimeISO(r.DateTime), FormatDouble(r.WaterLevel), FormatDouble(r.Volume), delimeter, FlowRateStr);
        }
    }
}
