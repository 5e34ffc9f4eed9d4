using System;
using System.Text;

namespace Dorvimex.ToolsLibrary
{
    public static class StringTool
    {
        /// <summary>
        /// Upper-case two-digit hex of data[start..end), joined by separator; end -1 means to the
        /// end of the array.
        /// </summary>
        public static string ByteArrayToHexText(byte[] data, int start, int end, string separator)
        {
            if (end < 0 || end > data.Length)
                end = data.Length;
            StringBuilder sb = new StringBuilder();
            for (int i = start; i < end; i++)
            {
                if (i > start)
                    sb.Append(separator);
                sb.Append(data[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// HART packed ASCII: four 6-bit characters in every three bytes; codes below 0x20 map
        /// to 0x40 and above.
        /// </summary>
        public static string UnpackAscii(byte[] data, int start, int length)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = start; i + 2 < start + length && i + 2 < data.Length; i += 3)
            {
                int bits = (data[i] << 16) | (data[i + 1] << 8) | data[i + 2];
                for (int shift = 18; shift >= 0; shift -= 6)
                {
                    int code = (bits >> shift) & 0x3F;
                    sb.Append((char)(code < 0x20 ? code + 0x40 : code));
                }
            }
            return sb.ToString();
        }

        public static string RemoveNonDigitChars(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                if (char.IsDigit(c))
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
