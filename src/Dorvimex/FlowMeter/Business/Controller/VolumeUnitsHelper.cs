/*
 * Defines volume units and converts volumes between them, HART volume codes and cubic metres. A
 * private factor gives the m3 of one unit; VolumeUserUnits2Metric multiplies by it and
 * MetricVolume2UserUnits divides by it, so converting between two user units is one call in each
 * direction. The HART mapping covers nine of the eleven members, and Units2Hart throws for Pounds
 * and Ounces, which have no HART code.
 */
using System;

namespace Dorvimex.FlowMeter.Business.Controller
{
    /// <summary>
    /// Members take implicit values 0 to 10 in declaration order, so reordering them changes what
    /// ToInt returns and what stored numbers mean.
    /// </summary>
    public enum VolumeUnits : int
    {
     
        Liters,
        Hectoliters,
        Cubic_Meters,
        Cubic_Feet,
        Us_Gallons,
        Mega_Gallons,
        Uk_Gallons,
        Pounds,
        Ounces,
        Acre_Feet,
        Barrels
    }

    // convert helper static class
    public static class VolumeUnitsHelper
    {
        /// <summary>
        /// Maps each listed HART volume code to its member; since no HART code maps to them, Pounds
        /// and Ounces are never returned, and undefined codes throw NotImplementedException.
        /// </summary>
        public static VolumeUnits Hart2Units(HartUnits hartUnits)
        {
            switch (hartUnits)
            {
                case HartUnits.Gallons:
                    return VolumeUnits.Us_Gallons;
                case HartUnits.Liters:
                    return VolumeUnits.Liters;
                case HartUnits.ImperialGallons:
                    return VolumeUnits.Uk_Gallons;
                case HartUnits.CubicMeters:
                    return VolumeUnits.Cubic_Meters;
                case HartUnits.Barrels:
                    return VolumeUnits.Barrels;
                case HartUnits.CubicFeet:
                    return VolumeUnits.Cubic_Feet;
                case HartUnits.Hectoliters:
                    return VolumeUnits.Hectoliters;
                case HartUnits.MegaGallons:
                    return VolumeUnits.Mega_Gallons;
                case HartUnits.AcreeFeet:
                    return VolumeUnits.Acre_Feet;
                default:
                    throw new System.NotImplementedException("Units2Hart, unknown hartUnits" + hartUnits.ToString()); // NOXLATE
            }
        }

        /// <summary>
        /// Inverse of Hart2Units; Pounds, Ounces and undefined values reach the default and throw.
        /// </summary>
        public static  HartUnits Units2Hart(VolumeUnits units)
        {
            switch (units)
            {
                case VolumeUnits.Liters:
                    return HartUnits.Liters;
                case VolumeUnits.Hectoliters:
                    return HartUnits.Hectoliters;
                case VolumeUnits.Cubic_Meters:
                    return HartUnits.CubicMeters;
                case VolumeUnits.Cubic_Feet:
                    return HartUnits.CubicFeet;
                case VolumeUnits.Us_Gallons:
                    return HartUnits.Gallons;
                case VolumeUnits.Mega_Gallons:
                    return HartUnits.MegaGallons;
                case VolumeUnits.Acre_Feet:
                    return HartUnits.AcreeFeet;
                    case VolumeUnits.Uk_Gallons:
                    return HartUnits.ImperialGallons;
                case VolumeUnits.Barrels:
                    return HartUnits.Barrels;
                default:
                    throw new System.NotImplementedException("Units2Hart, unknown units" + units.ToString()); // NOXLATE
            }
        }
        /// <summary>
        /// Returns the m3 of one unit; Mega_Gallons is one million times the US gallon factor,
        /// 3785.411784 m3.
        /// </summary>
        static double ConversionOneVolumeToM3(VolumeUnits sourceUnit)
        {

            double retvalue = 0;
            switch (sourceUnit)
            {
                case VolumeUnits.Liters:
                    retvalue = 0.001;  //(0.001 m3)
                    break;
                case VolumeUnits.Hectoliters:
                    retvalue = 0.1;  //(0.1 m3) 
                    break;
                case VolumeUnits.Cubic_Meters:
                    retvalue = 1;   // Cubic_Meters (1 m3) 
                    break;
                case VolumeUnits.Cubic_Feet:
                    retvalue = 0.028316846592; // Cubic_Feet  (0.028316846592 m3) 
                           break;
                case VolumeUnits.Us_Gallons:
                    retvalue = 0.003785411784; //  Us_Gallons (0.003785411784 m3)
                    break;
                case VolumeUnits.Mega_Gallons:
                    retvalue = 3785.411784;    // Mega_Gallons (3785.411784 m3) 
                    break;
                case VolumeUnits.Uk_Gallons:
                    retvalue = 0.00454609;    // Uk_Gallons (0.00454609 m3)
                    break;
                case VolumeUnits.Barrels:
                    retvalue = 0.158987294928;     // Barrels (0.158987294928 m3) 
                        break;
                case VolumeUnits.Ounces:
                    retvalue = 0.0000295735295625;   // Ounces (0.0000295735295625 m3)
                    break;
                case VolumeUnits.Acre_Feet:
                    retvalue = 1233.48183754752;    // Acre_Feet (1233.48183754752 m3)
                    break;
            }
            return retvalue;
        }

        /// <summary>
        /// Multiplies by the unit factor, so 10 US gallons become 0.03785411784 m3.
        /// </summary>
        public static double VolumeUserUnits2Metric(double volume, VolumeUnits sourceUnit)
        {
            return volume * ConversionOneVolumeToM3(sourceUnit);
        }

        /// <summary>
        /// Extension cast to the implicit enum number, so Cubic_Meters gives 2.
        /// </summary>
        public static ushort ToInt(this VolumeUnits unit)
        {
            return (ushort)unit;
        }
        /// <summary>
        /// Lookup key is "VolumeUnit." plus the member name, for example "VolumeUnit.Liters"; a
        /// null language returns the bare name.
        /// </summary>
        public static string ToString(VolumeUnits unit, Dorvimex.Globalization.Languages.ILanguage l)
        {
            if (l != null)
                return l.Get("VolumeUnit." + unit.ToString()); // NOXLATE
            else
                return unit.ToString(); //NOXLATE
        }

        /// <summary>
        /// Divides by the target unit factor, so 1 m3 becomes 1000 litres.
        /// </summary>
        public static double MetricVolume2UserUnits(double volume, VolumeUnits destUnit)
        {
            return volume / ConversionOneVolumeToM3(destUnit);
        }


        /// <summary>
        /// Dividing pulses by pulses per cubic metre gives m3, so 500 pulses at 1000 per m3 are 0.5
        /// m3; this matches the convention of TimePulses2FlowM3s.
        /// </summary>
        public static double Pulses2VolumeM3(double pulses, double pulseRatioM3)
        {
            return pulses / pulseRatioM3;
        }
    }
}
