/*
 * Holds one device register's settings and value, decoding raw 16-bit words into display text plus
 * a typed object and encoding the text back into words. SetValue picks a decoder by the
 * lower-cased Type and fills Value, the string shown and edited, and _objvalue, the typed value
 * read by the GetValueAs methods. GetValue later turns Value back into words, or for float pairs
 * turns _objvalue, using the same Type, DecimalPoint, EnumTextId and Quantity. The static EnumText
 * is shared by every instance and must be assigned before any enum type is decoded or encoded.
 * Backup and Restore save and bring back both representations together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using DORVIMEX.FlowMeter.Devices;
using System.Net;
using FlowMeterTool.Entities;

namespace DORVIMEX.FlowMeter.Entities
{
    public class RegisterValue : IComparable
    {
        #region properties
        /// <summary>
        /// Shared by all instances; the enum and 2bytesenum cases use it in both directions.
        /// </summary>
        public static EnumTextList EnumText;
        public string _value;
        object _objvalue;
        /// <summary>
        /// Filled only by Backup, so calling Restore before Backup sets both Value and the typed
        /// value to null.
        /// </summary>
        object _backupObjvalue;
        public int RowIndex;
        public bool IsChanged;
        bool isAutoRepeatOnError = true;
        public bool IsAutoRepeatOnError { get { return isAutoRepeatOnError; } set { isAutoRepeatOnError = value; } }

        public bool IsError { get; set; }
        public ushort Address { get; set; }
        public string AddressHex { get { return Address.ToString("X2"); } }
        public string AddressHex4Spaces { get { return Address.ToString("X4"); } }

        public string BackupValue { get; set; }
        /// <summary>
        /// Takes a snapshot of the text and the typed value together, so that Restore can undo an
        /// edit as a pair.
        /// </summary>
        public void Backup()
        {
            BackupValue = this.Value;
            _backupObjvalue = _objvalue;
        }

        public void SetObjvalue(object value)
        {
            _objvalue = value;
        }

        public void Restore()
        {
            this.Value = BackupValue;
            _objvalue = _backupObjvalue;
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        public string Name { get; set; }
        public ushort Quantity { get; set; }
        public string Type { get; set; }
        public int DecimalPoint { get; set; }
        public int EnumTextId { get; set; }
        public byte Function { get; set; }
        public byte Instruction { get; set; }
        public byte CommandType { get; set; }
        public bool IsToCopy { get; set; }
        public bool IsReadOnly { get; set; }
        public int DecimalPlaces { get; set; }
        public int VisibilityMode { get; set; }
        public string UnitType { get; set; }
        #endregion

        /// <summary>
        /// -1 means no fixed number of decimals, so float32 text is written in the invariant
        /// culture instead of with a "0.##" pattern.
        /// </summary>
        public RegisterValue()
        {
            DecimalPlaces = -1;
        }

        #region Get
        /// <summary>
        /// This is an unboxing cast, so _objvalue must hold a boxed float, as the numeric cases
        /// store. A ushort from enum or a UInt64 from uint64 throws InvalidCastException here.
        /// </summary>
        public float GetValueAsFloat()
        {
            if (_objvalue == null)
                return 0;
            return (float)_objvalue;
        }

        /// <summary>
        /// Sentinel returned by GetValueAsDateTime when no typed value is set.
        /// </summary>
        DateTime nullDateTime = new DateTime(1900, 1, 1);
        public DateTime GetValueAsDateTime()
        {
            if (_objvalue == null)
                return nullDateTime;
            return (DateTime)_objvalue;
        }

        public bool GetValueAsBool()
        {
            if (_objvalue == null)
                return false;
            return Convert.ToBoolean(_objvalue);
        }

        /// <summary>
        /// Convert accepts any numeric box, so a float 12.6 gives 13 and an enum ushort passes
        /// through unchanged; -1 marks a missing value.
        /// </summary>
        public int GetValueAsInt32()
        {
            if (_objvalue == null)
                return -1;
            return Convert.ToInt32(_objvalue);
        }

        public byte[] GetHexValueAsByteArray()
        {
            if (_objvalue == null)
                return null;
            return (byte[])_objvalue;
        }
        #endregion

        #region Set
        /// <summary>
        /// Must be called after RegisterValue of is set
        /// </summary>
        public void SetValue(ushort[] registers)
        {
            // A failed read replaces only the text; _objvalue keeps the last decoded value.
            if (registers == null)
            {
                this.Value = "-- Error reading register --";
            }
            else
            {
                // The text is cleared before decoding. Cases such as 2bytes and uint16min1 store
                // no typed value, so _objvalue keeps whatever it held before.
                this.Value = string.Empty;
                float floatvalue;
                // Type is matched without regard to case through ToLower, so "UInt64" and "uint64"
                // reach the same case. Types that span several words need exactly the expected
                // word count, or they fall to default.
                switch (this.Type.ToLower())
                {
                    case "mbusman":
                        this.Value = MBUSTools.GetMBUSManufacturer(registers[0]);
                        _objvalue = Value;
                        break;
                    case "uint16":
                        // DecimalPoint is a power-of-ten exponent: word 5 with DecimalPoint 1
                        // shows 50, and GetValue divides it back to 5.
                        floatvalue = registers[0];
                        if (this.DecimalPoint != 0)
                            floatvalue *= (float)Math.Pow(10, this.DecimalPoint);
                        _objvalue = floatvalue;
                        this.Value = floatvalue.ToString();
                        break;
                    case "sint16":
                        // ConvertToByteArray leaves the word in the device's big-endian byte
                        // order, so the value BitConverter reads is turned back to host order.
                        byte[] data = ConvertToByteArray(registers);
                        // Example: word 0xFFFE gives -2.
                        Int16 value = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(data, 0));
                        floatvalue = value;
                        if (this.DecimalPoint != 0)
                            floatvalue *= (float)Math.Pow(10, this.DecimalPoint);
                        _objvalue = floatvalue;
                        this.Value = floatvalue.ToString();
                        break;
                    case "uint64":
                        // The four words form the value high word first: 0x0000, 0x0000, 0x0001,
                        // 0x0002 gives 65538. No DecimalPoint scaling is applied, and _objvalue
                        // holds a boxed UInt64.
                        if (registers.Length == 4)
                        {
                            System.UInt64 v = registers[0];
                            v <<= 16;
                            v |= registers[1];
                            v <<= 16;
                            v |= registers[2];
                            v <<= 16;
                            v |= registers[3];
                            _objvalue = v;
                            this.Value = v.ToString();
                        }
                        else
                        {
                            goto default;
                        }
                        break;
                    case "uint32":
                        // High word first: 0x0001, 0x0002 gives 65538. The result passes through
                        // float, which holds integers exactly only up to 16777216.
                        if (registers.Length == 2)
                        {
                            UInt32 Longvalue = registers[0];
                            Longvalue <<= 16;
                            Longvalue |= registers[1];
                            floatvalue = Longvalue;
                            if (this.DecimalPoint != 0)
                                floatvalue *= (float)Math.Pow(10, this.DecimalPoint);
                            _objvalue = floatvalue;
                            this.Value = floatvalue.ToString();
                        }
                        else
                        {
                            goto default;
                        }
                        break;
                    case "int32":
                        if (registers.Length == 2)
                        {
                            // The shift runs in unchecked int arithmetic, so 0xFFFF, 0xFFFE
                            // becomes 0xFFFFFFFE, which reads as -2.
                            Int32 Longvalue = registers[0];
                            Longvalue <<= 16;
                            Longvalue |= registers[1];
                            floatvalue = Longvalue;
                            if (this.DecimalPoint != 0)
                                floatvalue *= (float)Math.Pow(10, this.DecimalPoint);
                            _objvalue = floatvalue;
                            this.Value = floatvalue.ToString();
                        }
                        else
                        {
                            goto default;
                        }
                        break;

                    case "float32,float32":
                        // Each float takes two words, high word first. No DecimalPoint scaling is
                        // applied, and the text joins both numbers with a comma in the invariant
                        // culture.
                        if (registers.Length == 4)
                        {
                            var f0 = ConvertRegs2Float(registers, 0);
                            var f1 = ConvertRegs2Float(registers, 2);
                            Value = string.Format("{0},{1}", f0.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                f1.ToString(System.Globalization.CultureInfo.InvariantCulture));
                            _objvalue = new float[] { f0, f1 };
                        }
                        else
                        {
                            goto default;
                        }
                        break;

                    case "float32":
                        if (registers.Length == 2)
                        {
                            // Words 0x3F80, 0x0000 decode to 1.0; a NaN reading is shown as 0.
                            floatvalue = ConvertRegs2Float(registers);
                            if (float.IsNaN(floatvalue))
                                floatvalue = 0;

                            if (this.DecimalPoint != 0)
                                floatvalue *= (float)Math.Pow(10, this.DecimalPoint);
                            // The pattern uses '#' so trailing zeros are dropped: DecimalPlaces 2
                            // gives "0.##", which shows 1.5 as "1.5". This branch formats in the
                            // current culture, which may write a comma; GetValue turns commas into
                            // dots before parsing.
                            if (this.DecimalPlaces >= 0)
                            {
                                var sb = new StringBuilder();
                                for (int i = 0; i < this.DecimalPlaces; i++)
                                    sb.Append('#');
                                this.Value = floatvalue.ToString(string.Format("0.{0}", sb.ToString()));
                            }
                            else
                                this.Value = floatvalue.ToString(System.Globalization.CultureInfo.InvariantCulture);

                            _objvalue = floatvalue;
                        }
                        else
                        {
                            goto default;
                        }
                        break;
                    case "enum":
                        Debug.Assert(EnumText != null);
                        // The raw word is the key into the shared text table.
                        this.Value = EnumText.GetText(EnumTextId, registers[0]);
                        _objvalue = registers[0];
                        break;

                    case "2bytes":
                        // The low byte comes first in the text: word 0x0201 shows "1, 2", and
                        // Parse2Bytes reads that back to 0x0201.
                        byte b1 = (byte)(registers[0] & 0xff);
                        byte b2 = (byte)((registers[0] & 0xff00) >> 8);
                        this.Value = string.Format("{0}, {1}", b1, b2);
                        break;

                    case "2bytesenum":
                        b1 = (byte)(registers[0] & 0xff);
                        b2 = (byte)((registers[0] & 0xff00) >> 8);
                        // Passes 0 for the low byte and 1 for the high byte to the lookup.
                        var s1 = EnumText.GetText(EnumTextId, b1, 0);
                        var s2 = EnumText.GetText(EnumTextId, b2, 1);
                        this.Value = string.Format("{0}, {1}", s1, s2);
                        break;

                    case "uint16min1":
                        // The word is shown less one, and a word of 1 shows "Not Active". For
                        // example, word 5 shows 4, and GetValue adds the 1 back. A word of 0 gives
                        // -1.
                        floatvalue = registers[0] - 1;
                        if (floatvalue == 0)
                            this.Value = "Not Active";
                        else
                        {
                            if (this.DecimalPoint != 0)
                                floatvalue *= (float)Math.Pow(10, this.DecimalPoint);
                            this.Value = floatvalue.ToString();
                        }
                        break;

                    case "string":
                        {
                            // Each word gives its high byte and then its low byte. The bytes are
                            // decoded as UTF-8 and cut at the first NUL, so zero padding words
                            // disappear from the text.
                            byte[] data2 = ConvertToByteArray(registers);
                            this.Value = Encoding.UTF8.GetString(data2);
                            int x = this.Value.IndexOf('\0');
                            if (x >= 0)
                                this.Value = this.Value.Substring(0, x);
                            _objvalue = Value;
                            break;
                        }
                    case "ustring":
                        Value = string.Empty;
                        // Each word is taken as one UTF-16 code unit.
                        foreach (var w in registers)
                        {
                            Value = Value + (char)w;
                        }
                        _objvalue = Value;
                        break;

                    case "datetime":
                        // The six words are year, month, day, hour, minute and second in that
                        // order; out-of-range values make the DateTime constructor throw
                        // ArgumentOutOfRangeException. The text uses current-culture formats,
                        // which GetValue parses back with Convert.ToDateTime.
                        var dt = new DateTime(registers[0], registers[1], registers[2], registers[3], registers[4], registers[5]);
                        _objvalue = dt;
                        this.Value = dt.ToShortDateString() + " " + dt.ToLongTimeString();
                        break;
                    case "hex":
                        // Bytes appear high byte first, each as two hex digits followed by a
                        // space, so word 0x1234 shows "12 34 ". The byte array becomes the typed
                        // value returned by GetHexValueAsByteArray.
                        byte[] data3 = ConvertToByteArray(registers);

                        var bb = new StringBuilder();
                        foreach (var b in data3)
                        {
                            bb.Append(b.ToString("X2"));
                            bb.Append(' ');
                        }
                        this.Value = bb.ToString();
                        _objvalue = data3;
                        break;

                    default:
                        // Reached for unknown types and for word counts that do not fit their
                        // type. It lists each word as four hex digits and leaves _objvalue
                        // unchanged.
                        this.Value = "Unsupported data format: ";
                        foreach (var w in registers)
                        {
                            this.Value = this.Value + " " + w.ToString("X4");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Takes the two words at startIndex. ConvertToByteArrayF puts the first word in the high
        /// half that BitConverter.ToSingle reads.
        /// </summary>
        float ConvertRegs2Float(ushort[] registers, int startIndex = 0)
        {
            byte[] data3 = ConvertToByteArrayF(registers.Skip(startIndex).Take(2).ToArray());
            return BitConverter.ToSingle(data3, 0);
        }

        /// <summary>
        /// Each word's bytes are put in front of those already collected, so words A, B give B low,
        /// B high, A low, A high: the word order is reversed.
        /// </summary>
        byte[] ConvertToByteArrayF(ushort[] values)
        {

            var data = new List<byte>();
            foreach (ushort v in values)
            {
                byte[] b = BitConverter.GetBytes(v);
                data.InsertRange(0, b);
            }
            return data.ToArray();
        }

        /// <summary>
        /// Swapping each word to network order before GetBytes puts the high byte first, so word
        /// 0x1234 becomes 0x12, 0x34.
        /// </summary>
        byte[] ConvertToByteArray(ushort[] values)
        {
            var data = new List<byte>();
            foreach (ushort v in values)
            {
                ushort b = (ushort)IPAddress.NetworkToHostOrder((short)v);
                data.AddRange(BitConverter.GetBytes(b));
            }
            return data.ToArray();
        }
        #endregion
        public override string ToString()
        {
            return string.Format("Name={0}, Address={1}, Value={2}", Name, this.AddressHex, this.Value);
        }

        #region GetValue
        /// <summary>
        /// Reverses SetValue: it parses Value, or the typed float array for float32,float32, into
        /// words for writing. Scaling divides by 10^DecimalPoint. The integer types parse Value as
        /// an integer before scaling, so their text must hold no fractional part. Types with no
        /// case here, such as uint64 and hex, throw NotSupportedException.
        /// </summary>
        public UInt16[] GetValue()
        {
            double v;
            switch (this.Type.ToLower())
            {
                case "mbusman":
                    return new UInt16[] { MBUSTools.GetValueFromManufacturer(Value) };
                case "uint16":
                    UInt16 int16value = Convert.ToUInt16(this.Value);
                    if (this.DecimalPoint != 0)
                    {
                        v = int16value * Math.Pow(10, -this.DecimalPoint);
                    }
                    else
                        v = int16value;
                    return new UInt16[] { Convert.ToUInt16(v) };

                case "sint16":
                    Int16 sintvalue = Convert.ToInt16(this.Value);
                    if (this.DecimalPoint != 0)
                    {
                        v = sintvalue * Math.Pow(10, -this.DecimalPoint);
                    }
                    else
                        v = sintvalue;
                    // The scaled signed value is sent as its two's-complement bits.
                    UInt16 u = (UInt16)Convert.ToInt16(v);
                    v = u;
                    return new UInt16[] { Convert.ToUInt16(v) };

                case "uint32":
                    UInt32 Longvalue = Convert.ToUInt32(this.Value);
                    if (this.DecimalPoint != 0)
                    {
                        v = Longvalue * Math.Pow(10, -this.DecimalPoint);
                    }
                    else
                        v = Longvalue;
                    return Convert.ToUInt32(v).ToRegisters();

                case "int32":
                    Int32 Longvalue2 = Convert.ToInt32(this.Value);
                    if (this.DecimalPoint != 0)
                    {
                        v = Longvalue2 * Math.Pow(10, -this.DecimalPoint);
                    }
                    else
                        v = Longvalue2;
                    // The int32 value is sent as integer words, high word first, as SetValue reads
                    // it.
                    return ((UInt32)Convert.ToInt32(v)).ToRegisters();

                case "float32":
                    // Commas become dots so that text SetValue wrote in a comma-decimal culture
                    // still parses in the invariant culture; for example, "2,5" with DecimalPoint
                    // 1 gives 0.25.
                    var floatvalue = this.Value.Replace(',', '.');
                    var f = Convert.ToSingle(floatvalue, System.Globalization.CultureInfo.InvariantCulture);
                    if (this.DecimalPoint != 0)
                    {
                        v = f * Math.Pow(10, -this.DecimalPoint);
                    }
                    else
                        v = f;

                    return Convert.ToSingle(v, System.Globalization.CultureInfo.InvariantCulture).ToRegisters();

                case "float32,float32":
                    // Encodes the stored float array, so for this type edits made to the Value
                    // text are not written.
                    var fs = (float[])_objvalue;
                    return Convertor.ToRegisters(fs);

                case "enum":
                    UInt16 intvalue = (UInt16)EnumText.GetValue(this.EnumTextId, this.Value);
                    return new UInt16[] { intvalue };

                case "2bytes":
                    byte b1, b2;
                    Parse2Bytes(Value, out b1, out b2);
                    // The low byte comes from the first number: "1, 2" gives 1 + 512 = 0x0201.
                    intvalue = (UInt16)(b1 + (b2 << 8));
                    return new UInt16[] { intvalue };

                case "2bytesenum":
                    var strs = Value.Split(',');
                    if (strs.Length >= 2)
                    {
                        strs[0] = strs[0].Trim();
                        strs[1] = strs[1].Trim();
                        b1 = (byte)EnumText.GetValue(EnumTextId, strs[0]);
                        b2 = (byte)EnumText.GetValue(EnumTextId, strs[1]);
                        intvalue = (UInt16)(b1 + (b2 << 8));
                        return new UInt16[] { intvalue };
                    }
                    throw new FormatException("GetValue: Unsupported data format for 2bytesenum: " + Type.ToLower());

                case "uint16min1":
                    // Adds back the one that SetValue took away, so "4" becomes word 5.
                    return new UInt16[] { (UInt16)(Convert.ToUInt16(Value) + 1) };

                case "string":
                    string s;
                    // Quantity counts words, so the string may use Quantity * 2 bytes. Shorter
                    // text gets a placeholder "x" whose byte is then overwritten by 0 as a
                    // terminator. Text at least that long gets no terminator and is not cut.
                    if (Value.Length >= Quantity * 2)
                    {
                        s = this.Value;
                    }
                    else
                    {
                        s = this.Value + "x";
                    }
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(s);

                    if (this.Value.Length < this.Quantity * 2)
                        data[data.Length - 1] = 0; // mark end of string

                    var registers = new List<UInt16>();
                    // Bytes are packed high byte first, matching SetValue, and an odd last byte
                    // sits alone in the high half. For example, "AB" with Quantity 3 gives bytes
                    // A, B, 0, which make two words, followed by one zero word of padding.
                    for (int i = 0; i < data.Length; i++)
                    {
                        UInt16 b = (UInt16)(data[i] << 8);
                        i++;
                        if (i < data.Length)
                            b += data[i];
                        registers.Add(b);
                    }
                    for (int i = registers.Count; i < Quantity; i++)
                    {
                        registers.Add(0);
                    }
                    return registers.ToArray();

                case "ustring":
                    registers = new List<UInt16>();
                    foreach (char c in Value)
                    {
                        registers.Add((UInt16)c);
                    }
                    return registers.ToArray();

                case "datetime":
                    var dt = Convert.ToDateTime(this.Value);

                    // Uses the same six-word layout that SetValue reads.
                    UInt16[] t = new UInt16[6];
                    t[0] = (UInt16)dt.Year;
                    t[1] = (UInt16)dt.Month;
                    t[2] = (UInt16)dt.Day;
                    t[3] = (UInt16)dt.Hour;
                    t[4] = (UInt16)dt.Minute;
                    t[5] = (UInt16)dt.Second;
                    return t;

                default:
                    throw new NotSupportedException("GetValue: Unsupported data format: " + Type.ToLower());
            }
        }

        /// <summary>
        /// Splits on commas or dots, and Convert.ToByte accepts the leading space in " 2". With
        /// fewer than two parts, both bytes are 0.
        /// </summary>
        void Parse2Bytes(string Value, out byte b1, out byte b2)
        {
            char[] trim = { ',', '.' };
            string[] v = Value.Split(trim);
            if (v.Length >= 2)
            {
                b1 = Convert.ToByte(v[0]);
                b2 = Convert.ToByte(v[1]);
                return;
            }
            else
            {
                b1 = 0;
                b2 = 0;
            }
        }
        #endregion

        #region compare
        /// <summary>
        /// Orders by Name with culture-sensitive string comparison; obj must be a RegisterValue, or
        /// the cast throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            RegisterValue r = (RegisterValue)obj;
            return this.Name.CompareTo(r.Name);
        }
        #endregion
        public string GetToolTip()
        {
            return string.Format("Address: {0}(0x{1}), Type: {2}, Quantity: {3}",
                Address, this.AddressHex, this.Type, this.Quantity);
        }

        /// <summary>
        /// Returns whatever the last decode stored, or null if nothing has been decoded.
        /// </summary>
        public object GetValueAsObject()
        {
            return this._objvalue;
        }
    }
}
