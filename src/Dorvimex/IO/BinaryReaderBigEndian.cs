using System.IO;
using System.Net;
using System.Text;
using System.Security.Permissions;
using System;

/// Library of additional Input/Output utilities
namespace Dorvimex.IO
{
    /// <summary>
    /// Same as .NET BinaryReader but with BigEndian numbers convertions.
    /// </summary>
    public class BinaryReaderBigEndian : BinaryReader
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="System.IO.BinaryReader"/> class based on the specified stream and using UTF-8 encoding.
        /// </summary>
        /// <param name="input">The input stream.</param>
        /// <exception cref="System.ArgumentException">The stream does not support reading, the stream is null, or the stream is already closed.</exception>
        public BinaryReaderBigEndian(Stream input)
            : base(input)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="System.IO.BinaryReader"/> class based on the specified stream and character encoding.
        /// </summary>
        /// <param name="input">The input stream.</param>
        /// <param name="encoding">The character encoding to use.</param>
        /// <exception cref="System.ArgumentException">The stream does not support reading, the stream is null, or the stream is already closed.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="encoding"/> is null.</exception>
        public BinaryReaderBigEndian(Stream input, System.Text.Encoding encoding)
            : base(input, encoding)
        {
        }

        /// <summary>
        /// Reads a 2-byte signed integer from the current stream and advances the current position of the stream by two bytes.
        /// </summary>
        /// <returns>
        /// A 2-byte signed integer read from the current stream.
        /// </returns>
        /// <exception cref="T:System.IO.EndOfStreamException">The end of the stream is reached. </exception>
        /// <exception cref="T:System.IO.IOException">An I/O error occurs. </exception>
        /// <exception cref="T:System.ObjectDisposedException">The stream is closed. </exception>
        public override short ReadInt16()
        {
            // Swaps bytes so that big-endian data gives the right value on a little-endian host.
            short value = base.ReadInt16();
            return IPAddress.NetworkToHostOrder(value);
        }

        /// <summary>
        /// Reads a 4-byte signed integer from the current stream using little-endian encoding and advances the position of the stream by four bytes. 
        /// </summary>
        /// <returns>
        /// A 4-byte signed integer read from the current stream.
        /// </returns>
        /// <exception cref="T:System.IO.EndOfStreamException">The end of the stream is reached. </exception>
        /// <exception cref="T:System.IO.IOException">An I/O error occurs. </exception>
        /// <exception cref="T:System.ObjectDisposedException">The stream is closed. </exception>
        public override int ReadInt32()
        {
            int value = base.ReadInt32();
            return IPAddress.NetworkToHostOrder(value);
        }

        /// <summary>
        /// Reads a 4-byte floating point value from the current stream and advances the current position of the stream by four bytes.
        /// </summary>
        /// <returns>
        /// A 4-byte floating point value read from the current stream.
        /// </returns>
        /// <exception cref="T:System.IO.EndOfStreamException">The end of the stream is reached. </exception>
        /// <exception cref="T:System.IO.IOException">An I/O error occurs. </exception>
        /// <exception cref="T:System.ObjectDisposedException">The stream is closed. </exception>
        public unsafe override float ReadSingle()
        {
            // Reinterprets the swapped int bits as a float; converting the number would give the
            // wrong value.
            int value = IPAddress.NetworkToHostOrder(base.ReadInt32());
            float* pvalue = (float*)&value;
            float fvalue = *pvalue;
            return fvalue;
        }

        /// <summary>
        /// Reads a 2-byte unsigned integer from the current stream using little-endian encoding and advances the position of the stream by two bytes.
        /// </summary>
        /// <returns>
        /// A 2-byte unsigned integer read from this stream.
        /// </returns>
        /// <exception cref="T:System.IO.EndOfStreamException">The end of the stream is reached. </exception>
        /// <exception cref="T:System.IO.IOException">An I/O error occurs. </exception>
        /// <exception cref="T:System.ObjectDisposedException">The stream is closed. </exception>
        public override ushort ReadUInt16()
        {
            ushort value = base.ReadUInt16();
            // Cast to short and back without overflow checks, so values above 32767 come back
            // unchanged.
            return (ushort)IPAddress.NetworkToHostOrder((short)value);
        }

        /// <summary>
        /// Reads a 4-byte unsigned integer from the current stream using little-endian encoding and advances the position of the stream by four bytes.
        /// </summary>
        /// <returns>
        /// A 4-byte unsigned integer read from this stream.
        /// </returns>
        /// <exception cref="T:System.IO.EndOfStreamException">The end of the stream is reached. </exception>
        /// <exception cref="T:System.IO.IOException">An I/O error occurs. </exception>
        /// <exception cref="T:System.ObjectDisposedException">The stream is closed. </exception>
        public override uint ReadUInt32()
        {
            uint value = base.ReadUInt32();
            // The int casts keep the bits as they are; for example 0xFFFFFFFF stays 0xFFFFFFFF
            // after the swap.
            return (uint)IPAddress.NetworkToHostOrder((int)value);
        }

        /// <summary>
        /// Reads an 8-byte unsigned integer from the current stream using little-endian encoding and advances the position of the stream by eight bytes.
        /// </summary>
        /// <returns>
        /// An 8-byte unsigned integer read from this stream.
        /// </returns>
        /// <exception cref="T:System.IO.EndOfStreamException">The end of the stream is reached. </exception>
        /// <exception cref="T:System.IO.IOException">An I/O error occurs. </exception>
        /// <exception cref="T:System.ObjectDisposedException">The stream is closed. </exception>
        public override ulong ReadUInt64()
        {
            ulong value = base.ReadUInt64();
            // The same swap through long, so every 64-bit pattern is kept.
            return (ulong)IPAddress.NetworkToHostOrder((long)value);
        }

    }
}
