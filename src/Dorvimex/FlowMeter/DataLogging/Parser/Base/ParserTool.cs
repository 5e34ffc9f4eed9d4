/*
 * Helpers that turn raw logger bytes into values: 4-byte integers and floats in either byte order,
 * NUL-terminated ASCII, and a six-byte clock stamp as text. They work on byte arrays at a given
 * offset.
 */
using System;
using System.Text;
using Dorvimex.ToolsLibrary;

namespace Dorvimex.Flowmeter.DataLogging.Parser.Base
{
	public static class ParserTool
	{
		public static int ReadInt32(byte[] data, int index, bool isBigEndian)
		{
			// Copying first keeps the caller's buffer unchanged; big-endian bytes 00 00 00 01 are
			// reversed so BitConverter, on a little-endian host, returns 1.
			byte[] newValue = new byte[4];
			Array.Copy(data, index, newValue, 0, 4);
			if (isBigEndian)
			{
				Array.Reverse(newValue);
			}

			return BitConverter.ToInt32(newValue, 0);
		}
		public static float ReadFloat(byte[] data, int index, bool isBigEndian)
		{
			byte[] newValue = new byte[4];
			Array.Copy(data, index, newValue, 0, 4);
			if (isBigEndian)
			{
				Array.Reverse(newValue);
			}

			return BitConverter.ToSingle(newValue, 0);
		}
		/// <summary>
		/// Returns the text only up to the first NUL, so a NUL at index 0 gives an empty string.
		/// </summary>
		public static string ReadAsciiZ(byte[] data, int index, int len)
		{
			string newvalue = Encoding.ASCII.GetString(data, index, len);
			int zindex = newvalue.IndexOf('\0');
			if (zindex >= 0)
				newvalue = newvalue.Substring(0, zindex);
			return newvalue;
		}

		/// <summary>
		/// Bytes are years past 2000, month, day, hour, minute and second, printed without zero
		/// padding.
		/// </summary>
		public static string ReadsRTC(byte[] data, int index)
		{
			return string.Format("{0}-{1}-{2} {3}:{4}:{5}", data[index] + 2000, data[index + 1],
							data[index + 2], data[index + 3], data[index + 4], data[index + 5]);
		}

	}
}
