// Device stand-in for the flow meter, not the real device: register store, login, commands
// and the file system function. All byte orders are big-endian, as in Modbus.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Modbus.Message;

namespace MeterStandIn
{
    internal class MeterDevice
    {
        private const ushort ChallengeAddress = 0x012B;
        private const ushort LoginAddress = 0x012F;
        private const ushort CommandAddress = 0x0125;
        private const ushort ResetCommand = 0x17;
        /// <summary>
        /// Reads at or past this address are refused with "illegal data address" (code 2).
        /// </summary>
        private const int RegisterMapEnd = 0x1000;
        private const int MaxReadChunk = 243;

        /// <summary>
        /// Model name, product name (0x0001) and firmware name (0x0009) that the program's
        /// DetectDeviceType maps to that model.
        /// </summary>
        private static readonly string[][] Models =
        {
            new[] { "M1000", "M1000R", "M1000R_STM32 V1.0.20" },
            new[] { "M2000", "M2000", "M2000 V1.0.20" },
            new[] { "M5000", "M5000", "BP012_MSP430F449 V1.15" },
            new[] { "M5000v2", "M5000", "BP015_EFM32G890 V1.0.20" },
            new[] { "M5000v2RS485", "M5000", "BP015_EFM32G890_485 V1.0.20" },
            new[] { "WaterMeter", "Utility Meter", "V23_LCUBM V1.0.20" },
            new[] { "iSonic4000", "iSonic 4000", "iSonic_A_ V1.0.20" },
        };

        private readonly object sync = new object();
        private readonly Dictionary<ushort, ushort> registers = new Dictionary<ushort, ushort>();
        private readonly Random random = new Random();
        private readonly string folder;
        private readonly string password;
        private readonly string model;
        private string openName;

        public MeterDevice(string model, string folder, string password)
        {
            string[] identity = Models.FirstOrDefault(m => string.Equals(m[0], model, StringComparison.OrdinalIgnoreCase));
            if (identity == null)
                throw new ArgumentException("Unknown model " + model);
            this.model = identity[0];
            this.folder = Path.GetFullPath(folder);
            this.password = password;
            Directory.CreateDirectory(this.folder);

            SetString(0x0001, 8, identity[1]);
            SetString(0x0009, 16, identity[2]);
            SetString(0x0019, 10, "1.0.20");
            SetString(0x0043, 5, "12345678");
            DateTime now = DateTime.Now;
            // The clock, then the other date registers: calibration, first error, warning and
            // info, load date.
            foreach (ushort address in new ushort[] { 0x0226, 0x0190, 0x0A46, 0x0A4C, 0x0A54, 0x0A88 })
                SetWords(address, (ushort)now.Year, (ushort)now.Month, (ushort)now.Day, (ushort)now.Hour, (ushort)now.Minute, (ushort)now.Second);
            SetUInt64(0x025B, 4 * 1024 * 1024);
            SetUInt64(0x025F, 3 * 1024 * 1024);
            SetWords(0x011C, 0);
            // iSonic units of length, flow and volume as HART codes: m, m3/s, m3.
            if (this.model == "iSonic4000")
                SetWords(0x0301, 45, 28, 43);
        }

        public string Model
        {
            get { return model; }
        }

        /// <summary>
        /// Answers one request PDU with a reply PDU. reset is true after the reset command; the
        /// caller sends the reply first.
        /// </summary>
        public byte[] Handle(byte[] pdu, out bool reset)
        {
            reset = false;
            lock (sync)
            {
                byte function = pdu[0];
                switch (function)
                {
                    case 0x03:
                        return ReadRegisters(pdu);
                    case 0x06:
                        if (pdu.Length != 5)
                            return Error(function, 3);
                        return Write(pdu, (ushort)(pdu[1] << 8 | pdu[2]), new[] { (ushort)(pdu[3] << 8 | pdu[4]) }, pdu, out reset);
                    case 0x10:
                        return WriteMultiple(pdu, out reset);
                    case ModbusFunction.FilesystemAccess:
                        return FileSystem(pdu);
                    default:
                        return Error(function, 1);
                }
            }
        }

        /// <summary>
        /// After a reset the command register, the open file and the challenge are cleared.
        /// </summary>
        public void Reset()
        {
            lock (sync)
            {
                registers[CommandAddress] = 0;
                SetWords(ChallengeAddress, 0, 0);
                openName = null;
            }
        }

        private byte[] ReadRegisters(byte[] pdu)
        {
            if (pdu.Length != 5)
                return Error(pdu[0], 3);
            ushort address = (ushort)(pdu[1] << 8 | pdu[2]);
            int count = pdu[3] << 8 | pdu[4];
            if (count < 1 || count > 125)
                return Error(pdu[0], 3);
            if (address + count > RegisterMapEnd)
                return Error(pdu[0], 2);
            if (address == ChallengeAddress)
                SetWords(ChallengeAddress, (ushort)random.Next(0x10000), (ushort)random.Next(0x10000));

            List<byte> reply = new List<byte> { pdu[0], (byte)(2 * count) };
            for (int i = 0; i < count; i++)
            {
                ushort value;
                registers.TryGetValue((ushort)(address + i), out value);
                reply.Add((byte)(value >> 8));
                reply.Add((byte)value);
            }
            return reply.ToArray();
        }

        private byte[] WriteMultiple(byte[] pdu, out bool reset)
        {
            reset = false;
            if (pdu.Length < 6)
                return Error(pdu[0], 3);
            int count = pdu[3] << 8 | pdu[4];
            if (count < 1 || count > 123 || pdu[5] != 2 * count || pdu.Length != 6 + 2 * count)
                return Error(pdu[0], 3);
            ushort[] values = new ushort[count];
            for (int i = 0; i < count; i++)
                values[i] = (ushort)(pdu[6 + 2 * i] << 8 | pdu[7 + 2 * i]);
            return Write(pdu, (ushort)(pdu[1] << 8 | pdu[2]), values, pdu.Take(5).ToArray(), out reset);
        }

        /// <summary>
        /// Stores the words. A 2-word write at 0x012F is a login answer and is refused (code 4)
        /// unless it matches the password; 0x17 at 0x0125 asks for a reset.
        /// </summary>
        private byte[] Write(byte[] pdu, ushort address, ushort[] values, byte[] reply, out bool reset)
        {
            reset = false;
            if (address == LoginAddress && values.Length == 2)
            {
                uint answer = (uint)(values[0] << 16 | values[1]);
                if (password == null || answer != GetLoginAnswer())
                    return Error(pdu[0], 4);
            }
            for (int i = 0; i < values.Length; i++)
                registers[(ushort)(address + i)] = values[i];
            reset = address <= CommandAddress && CommandAddress < address + values.Length
                && registers[CommandAddress] == ResetCommand;
            return reply;
        }

        /// <summary>
        /// CRC32(LE bytes of CRC32(ASCII password) ++ LE bytes of the challenge).
        /// </summary>
        private uint GetLoginAnswer()
        {
            ushort high, low;
            registers.TryGetValue(ChallengeAddress, out high);
            registers.TryGetValue((ushort)(ChallengeAddress + 1), out low);
            uint challenge = (uint)(high << 16 | low);
            List<byte> data = new List<byte>(BitConverter.GetBytes(new DORVIMEX.FlowMeter.Devices.CRC.CrcEDB88320().Get(Encoding.ASCII.GetBytes(password))));
            data.AddRange(BitConverter.GetBytes(challenge));
            return new DORVIMEX.FlowMeter.Devices.CRC.CrcEDB88320().Get(data.ToArray());
        }

        /// <summary>
        /// Request PDU: 42 len(2) sub data, len = 1 + data length. Reply PDU: 42 len(2) sub data.
        /// </summary>
        private byte[] FileSystem(byte[] pdu)
        {
            if (pdu.Length < 4 || (pdu[1] << 8 | pdu[2]) != pdu.Length - 3)
                return Error(pdu[0], 3);
            byte sub = pdu[3];
            byte[] data = pdu.Skip(4).ToArray();
            try
            {
                switch (sub)
                {
                    case 0x00: return Dir(data);
                    case 0x01: return Open(data);
                    case 0x02: return ReadFile(data);
                    case 0x03: return WriteFile(data);
                    case 0x04: return Delete(data);
                    default: return Error(pdu[0], 1);
                }
            }
            catch (Exception ex)
            {
                if (!(ex is IOException || ex is UnauthorizedAccessException))
                    throw;
                return Error(pdu[0], 4);
            }
        }

        /// <summary>
        /// data: index. Reply: index + "attributes;date;name;length", or only the index past the
        /// last file.
        /// </summary>
        private byte[] Dir(byte[] data)
        {
            if (data.Length != 1)
                return Error(ModbusFunction.FilesystemAccess, 3);
            FileInfo[] files = new DirectoryInfo(folder).GetFiles().OrderBy(f => f.Name, StringComparer.Ordinal).Take(255).ToArray();
            List<byte> reply = new List<byte> { data[0] };
            if (data[0] < files.Length)
                reply.AddRange(Encoding.ASCII.GetBytes(GetEntry(files[data[0]])));
            return FsaReply(0x00, reply);
        }

        /// <summary>
        /// data: mode (0 read, 1 write) + name. Reply: mode + entry; only the mode when it fails.
        /// Open for write creates a missing file and keeps an existing one.
        /// </summary>
        private byte[] Open(byte[] data)
        {
            if (data.Length < 1)
                return Error(ModbusFunction.FilesystemAccess, 3);
            string name = Encoding.ASCII.GetString(data, 1, data.Length - 1);
            List<byte> reply = new List<byte> { data[0] };
            openName = null;
            if (IsValidName(name))
            {
                string path = Path.Combine(folder, name);
                if (data[0] == 1 && !File.Exists(path))
                    File.WriteAllBytes(path, new byte[0]);
                if (File.Exists(path))
                {
                    openName = name;
                    reply.AddRange(Encoding.ASCII.GetBytes(GetEntry(new FileInfo(path))));
                }
            }
            return FsaReply(0x01, reply);
        }

        /// <summary>
        /// data: offset(4) length(2). Reply: offset(4) count(2) bytes; count is 0 at the end.
        /// </summary>
        private byte[] ReadFile(byte[] data)
        {
            if (data.Length != 6)
                return Error(ModbusFunction.FilesystemAccess, 3);
            if (openName == null)
                return Error(ModbusFunction.FilesystemAccess, 4);
            long offset = (uint)(data[0] << 24 | data[1] << 16 | data[2] << 8 | data[3]);
            int length = Math.Min(data[4] << 8 | data[5], MaxReadChunk);
            byte[] bytes;
            using (FileStream file = File.OpenRead(Path.Combine(folder, openName)))
            {
                int count = (int)Math.Max(0, Math.Min(length, file.Length - offset));
                bytes = new byte[count];
                if (count > 0)
                {
                    file.Seek(offset, SeekOrigin.Begin);
                    count = file.Read(bytes, 0, count);
                    Array.Resize(ref bytes, count);
                }
            }
            List<byte> reply = new List<byte>(data.Take(4));
            reply.Add((byte)(bytes.Length >> 8));
            reply.Add((byte)bytes.Length);
            reply.AddRange(bytes);
            return FsaReply(0x02, reply);
        }

        /// <summary>
        /// data: offset(4) count(2) bytes, written into the last opened file. Reply: offset(4)
        /// written(2).
        /// </summary>
        private byte[] WriteFile(byte[] data)
        {
            if (data.Length < 6 || (data[4] << 8 | data[5]) != data.Length - 6)
                return Error(ModbusFunction.FilesystemAccess, 3);
            if (openName == null)
                return Error(ModbusFunction.FilesystemAccess, 4);
            long offset = (uint)(data[0] << 24 | data[1] << 16 | data[2] << 8 | data[3]);
            using (FileStream file = new FileStream(Path.Combine(folder, openName), FileMode.OpenOrCreate, FileAccess.Write))
            {
                file.Seek(offset, SeekOrigin.Begin);
                file.Write(data, 6, data.Length - 6);
            }
            return FsaReply(0x03, data.Take(6));
        }

        /// <summary>
        /// data: name. Reply: no data. A missing file gives exception code 4.
        /// </summary>
        private byte[] Delete(byte[] data)
        {
            string name = Encoding.ASCII.GetString(data);
            string path = Path.Combine(folder, name);
            if (!IsValidName(name) || !File.Exists(path))
                return Error(ModbusFunction.FilesystemAccess, 4);
            File.Delete(path);
            return FsaReply(0x04, new byte[0]);
        }

        private static string GetEntry(FileInfo file)
        {
            return string.Format("a;{0};{1};{2}", file.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                file.Name, file.Length);
        }

        private static bool IsValidName(string name)
        {
            return name.Length > 0 && name != "." && name != ".." && name.IndexOfAny(new[] { '/', '\\', '\0', ':' }) < 0;
        }

        private static byte[] FsaReply(byte sub, IEnumerable<byte> data)
        {
            byte[] bytes = data.ToArray();
            List<byte> reply = new List<byte> { ModbusFunction.FilesystemAccess, (byte)((bytes.Length + 1) >> 8), (byte)(bytes.Length + 1), sub };
            reply.AddRange(bytes);
            return reply.ToArray();
        }

        private static byte[] Error(byte function, byte code)
        {
            return new[] { (byte)(function | 0x80), code };
        }

        private void SetWords(ushort address, params ushort[] values)
        {
            for (int i = 0; i < values.Length; i++)
                registers[(ushort)(address + i)] = values[i];
        }

        /// <summary>
        /// Two characters per register, high byte first, padded with NUL.
        /// </summary>
        private void SetString(ushort address, int count, string text)
        {
            byte[] bytes = new byte[2 * count];
            Encoding.ASCII.GetBytes(text, 0, Math.Min(text.Length, bytes.Length), bytes, 0);
            for (int i = 0; i < count; i++)
                registers[(ushort)(address + i)] = (ushort)(bytes[2 * i] << 8 | bytes[2 * i + 1]);
        }

        /// <summary>
        /// Four registers, most significant first.
        /// </summary>
        private void SetUInt64(ushort address, ulong value)
        {
            SetWords(address, (ushort)(value >> 48), (ushort)(value >> 32), (ushort)(value >> 16), (ushort)value);
        }
    }
}
