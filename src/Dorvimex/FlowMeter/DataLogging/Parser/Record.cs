/*
 * Reads one logged record from a stream. It has a length byte, an ID byte, date and time bytes,
 * then a run of error counters and a run of totalizers. Each run ends at a 0xFF byte or at the end
 * of the stream. The code reads the type byte and seeks back one so each entry parser starts at
 * its own first byte; this needs a seekable stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public abstract class BaseRecord
    {
        public DateTime DateTime;
        public abstract void Parse(System.IO.Stream stream);
    }
    public class Record : BaseRecord
    {
        public byte RecordLen;
        public byte RecordId;
        protected byte[] Date;
        protected byte[] Time;

        private List<ErrorCounter> errorCounters = new List<ErrorCounter>();
        private List<Totalizer> totalizers = new List<Totalizer>();

        public List<ErrorCounter> ErrorCounters
        {
            get { return errorCounters; }
            set { errorCounters = value; }
        }
        public List<Totalizer> Totalizers
        {
            get { return totalizers; }
            set { totalizers = value; }
        }
      
        public Record()
        {
            Date = new byte[3];
            Time = new byte[3];
        }

        public override string ToString()
        {
            return string.Format("Date {0}/{1}/{2}, Time {3}/{4}/{5}", Date[0], Date[1], Date[2], Time[0], Time[1], Time[2]);
        }

        /// <summary>
        /// Date holds years past 2000, month and day; Time holds hour, minute and second.
        /// Out-of-range values make the DateTime constructor throw, and Parse does not catch it.
        /// </summary>
        protected DateTime GetDateTime()
        {
            return new DateTime(2000 + Date[0], Date[1], Date[2], Time[0], Time[1], Time[2]);
        }
        public override void Parse(Stream stream)
        {
            RecordLen = (byte)stream.ReadByte();
            RecordId = (byte)stream.ReadByte();
            stream.Read(Date, 0, 3);
            stream.Read(Time, 0, 3);
            DateTime = GetDateTime();
            // Clearing the lists means a reused Record holds only the entries of the record it
            // read last.
            errorCounters.Clear();
            totalizers.Clear();
            byte typeOfData;
            while (stream.Position < stream.Length)
            {
                typeOfData = (byte)stream.ReadByte();
                if (typeOfData != 0xFF)
                {
                    stream.Seek(-1, SeekOrigin.Current);
                    ErrorCounter err = new ErrorCounter();
                    err.Parse(stream);
                    errorCounters.Add(err);
                }
                else
                    break;
            }
            while (stream.Position < stream.Length)
            {
                typeOfData = (byte)stream.ReadByte();
                if (typeOfData != 0xFF)
                {
                    stream.Seek(-1, SeekOrigin.Current);
                    Totalizer tot = new Totalizer();
                    tot.Parse(stream);
                    totalizers.Add(tot);
                }
                else
                    return;
            }

        }
    }
}
