/*
 * Reads a log of device start events. An optional header ends with "DATA:", and after it come
 * fixed eight-byte entries: length, date, time and reason. Each entry becomes a Startup, and
 * ToString lists each one's time and reason as text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public class Startup
    {
        public byte Length;
        public byte[] Date;
        public byte[] Time;
        public byte Reason;

        public Startup()
        {
            Date = new byte[3];
            Time = new byte[3];
        }

        public override string ToString()
        {
            try
            {
                return string.Format("Date {0}/{1}/{2}, Time {3}/{4}/{5}", Date[0], Date[1], Date[2], Time[0], Time[1], Time[2]);
            }
            catch (Exception)
            {
                return "Invalid date";
            }
        }
        /// <summary>
        /// Returns DateTime.MaxValue when any date byte is zero or the bytes do not make a valid
        /// date and time, so this method does not throw.
        /// </summary>
        public DateTime GetDateTime()
        {
            try
            {
                if (Date[0] == 0 || Date[1] == 0 || Date[2] == 0)
                    return DateTime.MaxValue;

                return new DateTime(2000 + Date[0], Date[1], Date[2], Time[0], Time[1], Time[2]);
            }
            catch (Exception)
            {
                return DateTime.MaxValue;
            }
        }
        public void Parse(Stream stream)
        {
            // Always reads eight bytes. Length is stored but not used to skip, so each entry is
            // taken to be exactly that size.
            Length = (byte)stream.ReadByte();
            stream.Read(Date, 0, 3);
            stream.Read(Time, 0, 3);
            Reason = (byte)stream.ReadByte();
        }

        public string GetReasonAsText()
        {
            switch (Reason)
            {
                case 0:
                    return "Power ON";
                case 1:
                    return "Power OFF";
                case 2:
                    return "Soft Reset";
                default:
                    return "Unknown";
            }
        }
    }
    public class StartupParser : BaseParser
    {
        #region Properties

        private List<Startup> startups = new List<Startup>();

        public List<Startup> Startups
        {
            get { return startups; }
        }
        #endregion

        #region Methods

        #endregion
        #region IParser Members

        public void Parse(Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
            string info = GetInfoText(stream);
            // With no header, GetInfoText leaves the stream after its 500-byte probe, so it is
            // rewound and the whole file is read as entries.
            if (info == null)
                stream.Seek(0, SeekOrigin.Begin);

            startups.Clear();
            while (stream.Position < stream.Length)
            {
                Startup startup = new Startup();
                startup.Parse(stream);
                startups.Add(startup);
            }

        }
        #endregion

        /// <summary>
        /// One line per entry; entries whose dates cannot be used print DateTime.MaxValue.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Startup startup in startups)
            {
                sb.AppendFormat("{0} {1}\t", startup.GetDateTime().ToString(), startup.GetReasonAsText());
                sb.AppendLine();
            }

            return sb.ToString();
        }
    }
}
