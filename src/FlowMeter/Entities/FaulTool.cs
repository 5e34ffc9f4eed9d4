/*
 * Turns a device fault word into localized fault messages and holds per-device unit settings.
 * Parse stores the received bytes reversed in a BitArray. A device-specific subclass maps each bit
 * number to a language key through GetText, and ToString collects the keys of the set bits among
 * the first 16 and translates them. iSonicFormulaTypeTool sorts formula types into weir, manhole
 * and flume families. iSonicUserUnits caches a unit and its display code each time the unit is
 * set, and converts between metric values and the chosen user units.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;

namespace FlowMeter.Entities
{
    public abstract class BaseFaulTool
    {
        /// <summary>
        /// Bit n counts from the least significant bit of bytes[0], which is how BitArray orders
        /// the reversed bytes.
        /// </summary>
        protected BitArray b;
        protected byte[] bytes;

        public abstract string GetText(int i);

        public BaseFaulTool()
        {
        }

        /// <summary>
        /// Must run before Get, IsWithoutError or ToString. The caller's array is reversed in place
        /// and kept. For a two-byte big-endian word, [0x01, 0x80] becomes [0x80, 0x01], so bits 7
        /// and 8 are set, matching bits 7 and 8 of 0x0180.
        /// </summary>
        public void Parse(byte[] a)
        {
            this.bytes = a;
            Array.Reverse(this.bytes);
            this.b = new BitArray(this.bytes);
        }

        public bool Get(int bitNumber)
        {
            return this.b.Get(bitNumber);
        }

        /// <summary>
        /// Checks the first two bytes after reversal, so it needs at least two bytes and covers
        /// bits 0 to 15.
        /// </summary>
        public bool IsWithoutError
        {
            get
            {
                return this.bytes[0] == 0 && this.bytes[1] == 0;
            }
        }

        /// <summary>
        /// Tests bits 0 to 15, so fewer than two bytes makes Get throw. Bits whose GetText is null
        /// are skipped, so a word with only unmapped bits set still gives the no-error text. Each
        /// key found is translated through Language.Instance and put on its own line.
        /// </summary>
        public override string ToString()
        {
            var r = new StringBuilder();
            for (int i = 0; i < 0x10; i++)
            {
                if (Get(i))
                {
                    var s = GetText(i);
                    if (s != null)
                        r.AppendLine(Dorvimex.Globalization.Languages.Language.Instance.Get(s));
                }
            }
            if (r.Length == 0)
                return Dorvimex.Globalization.Languages.Language.Instance.Get("Fault.NoError");
            return r.ToString();
        }
    }

    public class iSonicFaulTool : BaseFaulTool
    {
        /// <summary>
        /// Maps bits 0 to 2 and 6 to 11. Bits 3 to 5 and 12 to 15 return null and are left out of
        /// ToString.
        /// </summary>
        public override string GetText(int i)
        {
            switch (i)
            {
                case 0:
                    return "Fault.LowBattery";
                case 1:
                    return "Fault.MeasureTimeout";
                case 2:
                    return "Fault.TableError";

                case 6:
                    return "Fault.FlowOverloadWarning";
                case 7:
                    return "Fault.DiskError";
                case 8:
                    return "Fault.ConfigurationError";
                case 9:
                    return "Fault.PulseOverloadWarning";
                case 10:
                    return "Fault.SensorDisconnectedError";
                case 11:
                    return "Fault.SensorShortedError";
                default:
                    return null;
            }
        }
    }

    public static class iSonicFormulaTypeTool
    {
        /// <summary>
        /// True only for the four V-notch angles listed.
        /// </summary>
        public static bool IsVNotchWeir(iSonicFormulaType type)
        {
            return type == iSonicFormulaType.VNotchWeir30 ||
                type == iSonicFormulaType.VNotchWeir45 ||
                type == iSonicFormulaType.VNotchWeir60 ||
                type == iSonicFormulaType.VNotchWeir90;
        }

        public static bool IsManhole(iSonicFormulaType type)
        {
            return type == iSonicFormulaType.ManholeFlume4 ||
                type == iSonicFormulaType.ManholeFlume6 ||
                type == iSonicFormulaType.ManholeFlume8 ||
                type == iSonicFormulaType.ManholeFlume10 ||
                type == iSonicFormulaType.ManholeFlume12;
        }

        public static bool IsParschall(iSonicFormulaType type)
        {
            return type == iSonicFormulaType.ParshallFlume1 ||
                type == iSonicFormulaType.ParshallFlume2 ||
                type == iSonicFormulaType.ParshallFlume3 ||
                type == iSonicFormulaType.ParshallFlume6 ||
                type == iSonicFormulaType.ParshallFlume9 ||
                type == iSonicFormulaType.ParshallFlume12 ||
                type == iSonicFormulaType.ParshallFlume18 ||
                type == iSonicFormulaType.ParshallFlume24 ||
                type == iSonicFormulaType.ParshallFlume36 ||
                type == iSonicFormulaType.ParshallFlume48 ||
                type == iSonicFormulaType.ParshallFlume60;
        }
    }

    public class iSonicUserUnits
    {
        /// <summary>
        /// The code is recomputed only in the VolumeUnit setter, using the language active at that
        /// time, and stays null until the unit is first set.
        /// </summary>
        private Dorvimex.FlowMeter.Business.Controller.VolumeUnits volumeUnit;
        private string volumeUnitCode;
        public Dorvimex.FlowMeter.Business.Controller.VolumeUnits VolumeUnit
        {
            get
            {
                return volumeUnit;
            }
            set
            {
                volumeUnit = value;
                volumeUnitCode = Dorvimex.FlowMeter.Business.Controller.VolumeUnitsHelper.ToString(
                    volumeUnit, Dorvimex.Globalization.Languages.Language.Instance);
            }
        }

        /// <summary>
        /// Converts the Hart unit value and goes through the setter, so the cached code is
        /// refreshed.
        /// </summary>
        public void SetVolumeUnit(Dorvimex.FlowMeter.Business.Controller.HartUnits h)
        {
            VolumeUnit = Dorvimex.FlowMeter.Business.Controller.VolumeUnitsHelper.Hart2Units(h);
        }

        public string VolumeUnitCode
        {
            get
            {
                return volumeUnitCode;
            }
        }

        private Dorvimex.FlowMeter.Business.Controller.FlowUnits flowRateUnits;
        private string flowRateUnitCode;
        public Dorvimex.FlowMeter.Business.Controller.FlowUnits FlowRateUnits
        {
            get
            {
                return flowRateUnits;
            }
            set
            {
                flowRateUnits = value;
                flowRateUnitCode = Dorvimex.FlowMeter.Business.Controller.FlowUnitsHelper.ToString(
                    flowRateUnits, Dorvimex.Globalization.Languages.Language.Instance);
            }
        }

        public void SetFlowUnits(Dorvimex.FlowMeter.Business.Controller.HartFlowUnits hFlowUnits)
        {
            FlowRateUnits = Dorvimex.FlowMeter.Business.Controller.FlowUnitsHelper.Hart2FlowUnits(hFlowUnits);
        }

        public string FlowRateUnitCode
        {
            get
            {
                return flowRateUnitCode;
            }
        }

        /// <summary>
        /// Cached in the same way as the volume unit, but the code comes from LengthUnitsHelper
        /// without a language.
        /// </summary>
        private Dorvimex.Tools.Units.LengthUnits lengthUnits;
        private string lengthUnitsCode;
        public Dorvimex.Tools.Units.LengthUnits LengthUnits
        {
            get
            {
                return lengthUnits;
            }
            set
            {
                lengthUnits = value;
                lengthUnitsCode = Dorvimex.Tools.Units.LengthUnitsHelper.GetCode(lengthUnits);
            }
        }

        public string LengthUnitsCode
        {
            get
            {
                return lengthUnitsCode;
            }
        }

        public float LengthMToUser(float v)
        {
            return (float)Dorvimex.Tools.Units.LengthUnitsHelper.ConvertMeter2User(v, lengthUnits);
        }

        /// <summary>
        /// Uses the flowRateUnits field as it stands, which holds the enum's default value until
        /// FlowRateUnits or SetFlowUnits sets it.
        /// </summary>
        public float FlowRateM3sToUser(float v)
        {
            // v = m3/s
            double tmp = Dorvimex.FlowMeter.Business.Controller.FlowUnitsHelper.ConvertRateM3sToM3h(v); // v = m3/h
            return (float)Dorvimex.FlowMeter.Business.Controller.FlowUnitsHelper.ConvertFlowRateM3H2Dest(tmp, this.flowRateUnits);
        }

        /// <summary>
        /// Converts metric cubic metres to the selected volume unit; VolumeUserToM3 does the
        /// opposite.
        /// </summary>
        public float VolumeM3ToUser(float v)
        {
            return (float)Dorvimex.FlowMeter.Business.Controller.VolumeUnitsHelper.MetricVolume2UserUnits(v, this.volumeUnit);
        }

        // user, here is local user units

        public float LengthUserToM(float v)
        {
            return (float)Dorvimex.Tools.Units.LengthUnitsHelper.ConvertUser2Meter(v, lengthUnits);
        }

        /// <summary>
        /// Converts in a single step, whereas FlowRateM3sToUser goes through m3/h.
        /// </summary>
        public float FlowRateUserToM3s(float v)
        {
            // v = user
            return (float)Dorvimex.FlowMeter.Business.Controller.FlowUnitsHelper.FlowRate2M3s(v, this.flowRateUnits); // v = m3/s
        }

        public float VolumeUserToM3(float v)
        {
            return (float)Dorvimex.FlowMeter.Business.Controller.VolumeUnitsHelper.VolumeUserUnits2Metric(v, this.volumeUnit);
        }

    }

    public class UtilityMeterFaulTool : BaseFaulTool
    {
        /// <summary>
        /// Maps bits 0 to 12. Bits 0, 1 and 6 to 11 share keys with iSonicFaulTool, bits 2 to 5 and
        /// 12 belong to this meter only, and bits 13 to 15 return null.
        /// </summary>
        public override string GetText(int i)
        {
            switch (i)
            {
                case 0:
                    return "Fault.LowBattery";
                case 1:
                    return "Fault.MeasureTimeout";
                case 2:
                    return "Fault.EmptyPipeWarning";
                case 3:
                    return "Fault.CommonModeVoltageOverload";
                case 4:
                    return "Fault.SdadcOverrange";
                case 5:
                    return "Fault.CoilCurrentError";
                case 6:
                    return "Fault.FlowOverloadWarning";
                case 7:
                    return "Fault.DiskError";
                case 8:
                    return "Fault.ConfigurationError";
                case 9:
                    return "Fault.PulseOverloadWarning";
                case 10:
                    return "Fault.SensorDisconnectedError";
                case 11:
                    return "Fault.SensorShortedError";
                case 12:
                    return "Fault.ExcitationFrequencyError";
                default:
                    return null;
            }
        }
    }
}
