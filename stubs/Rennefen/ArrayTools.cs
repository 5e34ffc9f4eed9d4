// Stand-in for the outside library Rennefen.Zenlebex.Common.Tools, which no registry serves:
// only the members this program calls, written from its callers.
using System;
using System.Text;

namespace Rennefen.Zenlebex.Common.Tools
{
    public static class ArrayTools
    {
        /// <summary>
        /// Index of the first occurrence of the ASCII text at or after startIndex, or -1.
        /// </summary>
        public static int FindString(byte[] data, string text, int startIndex)
        {
            byte[] pattern = Encoding.ASCII.GetBytes(text);
            for (int i = startIndex; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Swaps the two 4-byte halves of an 8-byte value in place.
        /// </summary>
        public static void Swap4BytesInDouble(byte[] data)
        {
            for (int i = 0; i < 4; i++)
            {
                byte b = data[i];
                data[i] = data[i + 4];
                data[i + 4] = b;
            }
        }
    }
}
