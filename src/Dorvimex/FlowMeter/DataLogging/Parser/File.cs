/*
 * Describes one entry of a file listing, with attribute text, name, date text, parsed date and
 * length. Entries order by Date through IComparable, so sorting a list of them puts the oldest
 * first; DateAsString plays no part in ordering.
 */
using System;
using System.Linq;

namespace Dorvimex.FlowMeter.DataLogging.Parser
{
    public class File : IComparable
    {
        private string attributes;
        private string fileName;
        private string dateString;
        private DateTime date;
        private int length;

        public string Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }

        /// <summary>
        /// True when the attribute text contains 'd' anywhere; throws if Attributes was never set.
        /// </summary>
        public bool IsDirectory
        {
            get { return this.attributes.Contains('d'); }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string DateAsString
        {
            get { return dateString; }
            set { dateString = value; }
        }

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        /// <summary>
        /// Casts without a type check, so a non-File argument throws InvalidCastException and null
        /// throws NullReferenceException.
        /// </summary>
        public int CompareTo(object obj)
        {
            File f = (File)obj;
            return this.date.CompareTo(f.date);
        }

        public override string ToString()
        {
            return fileName;
        }
    }
}
