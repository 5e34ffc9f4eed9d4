using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using FlowMeter.Entities;
using FlowMeterTool;

namespace Export
{
    /// <summary>
    /// Reads a conversion table written by CsvExportIsonicTable: one point per line, water level and
    /// value separated by Delimeter. Header lines and lines that are not two numbers are skipped.
    /// </summary>
    public class CsvImportIsonicTable : CsvExportIsonicBase<iSonicConversionTablePoint>
    {
        public CsvImportIsonicTable(FmToolApp fmToolApp)
            : base(fmToolApp)
        {
        }

        protected override void Export(iSonicConversionTablePoint s)
        {
        }

        /// <summary>
        /// Points are numbered from 1 in file order; with IsUseUserUnits the numbers are taken as
        /// user units, otherwise as m and m3 or m3/s.
        /// </summary>
        public List<iSonicConversionTablePoint> ImportFromFile(string fileName)
        {
            var points = new List<iSonicConversionTablePoint>();
            foreach (string line in File.ReadAllLines(fileName))
            {
                string[] cols = line.Split(new string[] { delimeter }, StringSplitOptions.None);
                float waterLevel;
                float value;
                if (cols.Length < 2 || !ParseFloat(cols[0], out waterLevel) || !ParseFloat(cols[1], out value))
                    continue;
                var p = new iSonicConversionTablePoint(IsTank, userUnits, points.Count + 1, 0, 0);
                if (IsUseUserUnits)
                {
                    p.WaterLevelUser = waterLevel;
                    p.ValueUser = value;
                }
                else
                {
                    p.WaterLevel = waterLevel;
                    p.Value = value;
                }
                points.Add(p);
            }
            return points;
        }

        /// <summary>
        /// The reverse of FormatDouble: the decimal separator becomes "." before parsing.
        /// </summary>
        private bool ParseFloat(string text, out float value)
        {
            return float.TryParse(text.Trim().Replace(decimalSeparator, "."), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
