/*
 * Turns a dotted version string into one integer, so versions can be compared with plain integer
 * operators. Set keeps the raw text and stores its encoding. ConvertToInt strips every character
 * except digits and dots, then gives each dotted part four decimal digits, so "1.2.3" becomes
 * 100020003. The comparison methods encode their argument the same way before comparing. AsString
 * splits the integer back into its parts.
 */
using System;
using System.Diagnostics;

namespace Dorvimex.FlowMeter.Business.Controller
{
    public class AppVersion
    {
        /// <summary>
        /// Each part occupies four decimal digits of the integer, so a part of 10000 or more runs
        /// into the part before it; for example, "1.10000" encodes the same as "2.0".
        /// </summary>
        private const int baseShift = 10000;
        private string originalString;
        private int versionAsInt;

        public string AsOriginalString
        {
            get { return this.originalString; }
        }

        public int AsInt
        {
            get { return this.versionAsInt; }
        }

        public string AsString
        {
            get
            {
                // Three-part values are recovered by integer division: 100020003 gives major 1,
                // minor 2 and supplier 3.
                int major = versionAsInt / 100000000;
                int minor = (versionAsInt - major * 100000000) / baseShift;
                int supplier = versionAsInt - major * 100000000 - minor * baseShift;
                // Values under 100000000 are shown as two parts. A three-part version with major 0
                // also lands here and shows as two.
                if (versionAsInt < 100000000)
                    return string.Format("{0}.{1}", minor, supplier);
                else
                    return string.Format("{0}.{1}.{2}", major, minor, supplier);
            }
        }

        /// <summary>
        /// Leaves the text null and the integer 0 until Set runs, so AsString gives "0.0".
        /// </summary>
        public AppVersion()
        {
        }

        public AppVersion(string versionAsString)
        {
            this.Set(versionAsString);
        }

        public void Set(string versionAsString)
        {
            this.originalString = versionAsString;
            this.versionAsInt = this.ConvertToInt(versionAsString);
        }

        /// <summary>
        /// Parts are folded left to right, multiplying by 10000 before each addition, so the number
        /// of parts sets the scale: "1.2" is 10002 while "1.2.0" is 100020000. Letters are dropped
        /// before splitting, so "v1.2b3" reads as "1.23". An empty part, as in "1..2", makes
        /// Convert.ToInt32 throw FormatException. Input with no digits gives 0 and trips the assert
        /// in debug builds.
        /// </summary>
        public int ConvertToInt(string v)
        {
            v = RemoveNonDigitChars(v, true);
            int r = 0;
            while (!string.IsNullOrEmpty(v))
            {
                int pos = v.IndexOf('.');
                r *= baseShift;
                string s;
                if (pos < 0)
                {
                    s = v;
                    v = null;
                }
                else
                {
                    s = v.Substring(0, pos);
                    v = v.Remove(0, pos + 1);
                }
                r += Convert.ToInt32(s);
            }
            Debug.Assert(r > 0);
            return r;
        }

        /// <summary>
        /// The argument is encoded with ConvertToInt, so it needs the same number of parts as the
        /// stored version for the result to follow part-by-part order.
        /// </summary>
        public bool IsGreaterThan(string v)
        {
            return this.versionAsInt > this.ConvertToInt(v);
        }

        public bool IsEqualTo(string v)
        {
            return this.versionAsInt == this.ConvertToInt(v);
        }

        public bool IsEqualOrGreaterThan(string v)
        {
            return this.versionAsInt >= this.ConvertToInt(v);
        }

        public bool IsLowerThan(string v)
        {
            return this.versionAsInt < this.ConvertToInt(v);
        }

        public bool IsLowerOrEqualTo(string v)
        {
            return this.versionAsInt <= this.ConvertToInt(v);
        }

        /// <summary>
        /// Returns the digits after the last dot once the string is stripped, which is the last
        /// part: "1.2.3" gives 3. With no dot, pos is -1 and the whole stripped string is parsed.
        /// </summary>
        private int GetMinorVersion(string version)
        {
            version = RemoveNonDigitChars(version, true);
            int pos = version.LastIndexOf('.');
            return Convert.ToInt32(version.Substring(pos + 1));
        }

        private string RemoveNonDigitChars(string s, bool isExceptDot)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in s)
            {
                if (Char.IsDigit(c) || (isExceptDot && c == '.'))
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reads the stored original text, so Set must have run first.
        /// </summary>
        public int GetMinorVersion()
        {
            return this.GetMinorVersion(this.originalString);
        }
    }
}
