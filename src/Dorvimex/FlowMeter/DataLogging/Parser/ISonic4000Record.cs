/*
 * Decodes one 16-byte log sample: a 32-bit Unix timestamp followed by three floats for water
 * level, volume and current flow rate, all read little-endian by BinaryReader.
 */
using System;
using System.IO;

namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public class iSonic4000Record : BaseRecord
    {
        public float WaterLevel;
        public float Volume;
        public float CurrentFlowRate;

        public iSonic4000Record()
        {
        }

        public override string ToString()
        {
            return String.Format("DateTime:{0}, WaterLevel:{1}, Volume:{2}, CurrentFlowRate:{3}",
                this.DateTime,
                this.WaterLevel,
                this.Volume,
                this.CurrentFlowRate);
        }

        /// <summary>
        /// Counts the timestamp as seconds from the start of 1970.
        /// </summary>
        public DateTime GetDateTime(uint unixTimeStamp)
        {
            DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, DateTimeKind.Local);
            dtDateTime = dtDateTime.AddSeconds(unixTimeStamp).ToLocalTime();
            return dtDateTime;
        }

        public override void Parse(Stream stream)
        {
            try
            {
                // Sentinels are set first because exceptions are swallowed below; a stream that
                // ends early leaves MaxValue or NaN in the fields not reached, and that is the
                // only sign of failure the caller gets.
                this.DateTime = DateTime.MaxValue;
                this.WaterLevel = float.NaN;
                this.Volume = float.NaN;

                BinaryReader reader = new BinaryReader(stream);
                uint timeStamp = reader.ReadUInt32();
                this.DateTime = GetDateTime(timeStamp);
                this.WaterLevel = reader.ReadSingle();
                this.Volume = reader.ReadSingle();
                this.CurrentFlowRate = reader.ReadSingle();
            }
            catch (Exception)
            {
            }
        }
    }
}
