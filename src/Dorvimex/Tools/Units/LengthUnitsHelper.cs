/*
 * Converts lengths between five units and metres and gives each unit a short label.
 * ConvertUser2Meter and ConvertMeter2User apply the same per-unit factors in opposite directions,
 * so a round trip returns the value up to floating-point rounding. Enum values are explicit and
 * not consecutive, so they cannot serve as array indices.
 */
using System;

namespace Dorvimex.Tools.Units
{
    public enum LengthUnits : int
    {
        Feet = 44,        // ft
        Meter = 45,       // m
        Inch = 47,        // inch
        Centimeter = 48,  // cm
        Millimeter = 49   // mm
    }

    public static class LengthUnitsHelper
    {
        /// <summary>
        /// Multiplies or divides by the per-unit factor, so 12 inches give 0.3048 m and 250 mm give
        /// 0.25 m; a value outside the five members throws NotImplementedException.
        /// </summary>
        public static double ConvertUser2Meter(double value, LengthUnits unit)
        {
            switch (unit)
            {
                case LengthUnits.Feet: //: 0.3048; 
                    return value * 0.3048;
                case LengthUnits.Meter: //: 1;
                    return value;
                case LengthUnits.Inch: //: 0.0254; 
                    return value * 0.0254;
                case LengthUnits.Centimeter: //: 0.01;
                    return value / 100;
                case LengthUnits.Millimeter: //: 0.001
                    return value / 1000;
                default:
                    throw new NotImplementedException("LengthUnitsHelper, unknown LengthUnit" + unit.ToString()); // NOXLATE
            }
        }
        /// <summary>
        /// Applies the inverse operation of ConvertUser2Meter for each unit, so 0.3048 m gives 1 ft
        /// and 0.25 m gives 250 mm.
        /// </summary>
        public static double ConvertMeter2User(double value, LengthUnits destUnit)
        {
            switch (destUnit)
            {
                case LengthUnits.Feet: //0.3048; 
                    return value / 0.3048;
                case LengthUnits.Meter:  //1.0;
                    return value;
                case LengthUnits.Inch: //0.0254; 
                    return value / 0.0254;
                case LengthUnits.Centimeter: //0.01;
                    return value * 100;
                case LengthUnits.Millimeter: //0.001;
                    return value * 1000;
                default:
                    throw new NotImplementedException("ConvertMeter2User, unknown LengthUnit" + destUnit.ToString()); // NOXLATE
            }
        }

        /// <summary>
        /// Every declared member has a case, so the fallback after the switch is reached only for
        /// cast values outside the enum, where ToString yields the number itself, for example "46".
        /// </summary>
        public static string GetCode(LengthUnits lengthUnits)
        {
            switch (lengthUnits) 
            {
                case LengthUnits.Centimeter: return "cm";
                case LengthUnits.Feet: return "Ft";
                case LengthUnits.Inch: return "inch";
                case LengthUnits.Meter: return "m";
                case LengthUnits.Millimeter: return "mm";
            }
            return lengthUnits.ToString();
        }

     }
}
