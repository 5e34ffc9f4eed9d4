/*
 * Converts flow rates between the FlowUnits enum, HART flow-unit codes and cubic metres per
 * second, and derives flow rates from weighed, measured or pulse-counted quantities. Every unit
 * conversion passes through a private per-unit factor giving the m3/s of one unit: multiplying by
 * it converts into m3/s and dividing converts out, so a unit-to-unit conversion is FlowRate2M3s
 * followed by FlowRateM3s2Dest. Weight-based methods turn kilograms into volume through a
 * temperature-dependent water density and then scale by AirPressureCorrection. Velocity helpers
 * relate m3/s to m/s through a pipe diameter in metres, and all methods are static.
 */
using System;

namespace Dorvimex.FlowMeter.Business.Controller
{
    public static class FlowUnitsHelper
    {
      //  This value is used as correction factor of the actual density due to the current air pressure.
        public const double AirPressureCorrection = 1.0010499954223633;
        /// <summary>
        /// Extension cast to the underlying number, 0 to 17 for the declared members, so FT3_MIN
        /// gives 7.
        /// </summary>
        public static ushort ToInt(this FlowUnits unit)
        {
            return (ushort)unit;
        }
        /// <summary>
        /// Not an override of object.ToString, so it must be called as
        /// FlowUnitsHelper.ToString(unit, l); the lookup key is "FlowUnit." plus the member name,
        /// for example "FlowUnit.L_MIN", and a null language returns just the member name.
        /// </summary>
        public static string ToString(FlowUnits unit, Dorvimex.Globalization.Languages.ILanguage l)
        {
            if (l != null)
                return l.Get("FlowUnit." + unit.ToString()); // NOXLATE
            else
                return unit.ToString(); //NOXLATE
        }

        /// <summary>
        /// Maps each HART flow code to the matching member; HART has no code here for fl.oz./min,
        /// so FLOZ_MIN is never returned, and an integer cast outside the listed codes throws
        /// NotImplementedException.
        /// </summary>
        public static FlowUnits Hart2FlowUnits(HartFlowUnits hartUnit)
        {
            switch (hartUnit)
            {
                case HartFlowUnits.CubicFeetPerMinute:
                    return FlowUnits.FT3_MIN;
                case HartFlowUnits.GallonsPerMinute:
                    return FlowUnits.GAL_MIN;
                case HartFlowUnits.LitersPerMinute:
                    return FlowUnits.L_MIN;
                case HartFlowUnits.ImperialGallonsPerMinute:
                    return FlowUnits.IG_MIN;
                case HartFlowUnits.CubicMeterPerHour:
                    return FlowUnits.M3_H;
                case HartFlowUnits.GallonsPerSecond:
                    return FlowUnits.GAL_S;
                case HartFlowUnits.MillionGallonsPerDay:
                    return FlowUnits.MG_D;
                case HartFlowUnits.LitersPerSecond:
                    return FlowUnits.L_S;
                case HartFlowUnits.CubicFeetPerSecond:
                    return FlowUnits.FT3_S;
                case HartFlowUnits.CubicMetersPerSecond:
                    return FlowUnits.M3_S;
                case HartFlowUnits.ImperialGallonsPerHour:
                    return FlowUnits.IG_H;
                case HartFlowUnits.CubicFeetPerHour:
                    return FlowUnits.FT3_H;
                case HartFlowUnits.CubicMetersPerMinute:
                    return FlowUnits.M3_MIN;
                case HartFlowUnits.BarrelsPerMinute:
                    return FlowUnits.BBL_MIN;
                case HartFlowUnits.GallonsPerHour:
                    return FlowUnits.GAL_H;
                case HartFlowUnits.ImperialGallonsPerSecond:
                    return FlowUnits.IG_S;
                case HartFlowUnits.LitersPerHour:
                    return FlowUnits.L_H;
                default:
                    throw new System.NotImplementedException("Hart2FlowUnits, unknown HartFlowUnit" + hartUnit.ToString()); // NOXLATE
            }
        }

        /// <summary>
        /// Inverse of Hart2FlowUnits; FLOZ_MIN has no case, so it falls to the default and throws
        /// like any undefined value.
        /// </summary>
        public static HartFlowUnits FlowUnits2Hart(FlowUnits flowUnit)
        {
            switch (flowUnit)
            {
                case FlowUnits.L_S: return HartFlowUnits.LitersPerSecond;
                case FlowUnits.L_MIN: return HartFlowUnits.LitersPerMinute;
                case FlowUnits.L_H: return HartFlowUnits.LitersPerHour;
                case FlowUnits.M3_S: return HartFlowUnits.CubicMetersPerSecond;
                case FlowUnits.M3_MIN: return HartFlowUnits.CubicMetersPerMinute;
                case FlowUnits.M3_H: return HartFlowUnits.CubicMeterPerHour;
                case FlowUnits.FT3_S: return HartFlowUnits.CubicFeetPerSecond;
                case FlowUnits.FT3_MIN: return HartFlowUnits.CubicFeetPerMinute;
                case FlowUnits.FT3_H: return HartFlowUnits.CubicFeetPerHour;
                case FlowUnits.GAL_S: return HartFlowUnits.GallonsPerSecond;
                case FlowUnits.GAL_MIN: return HartFlowUnits.GallonsPerMinute;
                case FlowUnits.GAL_H: return HartFlowUnits.GallonsPerHour;
                case FlowUnits.MG_D: return HartFlowUnits.MillionGallonsPerDay;
                case FlowUnits.IG_S: return HartFlowUnits.ImperialGallonsPerSecond;
                case FlowUnits.IG_MIN: return HartFlowUnits.ImperialGallonsPerMinute;
                case FlowUnits.IG_H: return HartFlowUnits.ImperialGallonsPerHour;
                case FlowUnits.BBL_MIN: return HartFlowUnits.BarrelsPerMinute;
                default: throw new System.NotImplementedException("FlowUnits2Hart, unknown FlowUnit" + flowUnit.ToString()); // NOXLATE
            }
        }
 
        /// <summary>
        /// Returns how many m3/s one unit of the given rate equals, for example GAL_MIN is the US
        /// gallon 0.003785411784 m3 divided by 60, about 6.309E-05; every member has a case and
        /// only undefined values throw.
        /// </summary>
        static double ConversionFlowRateRatioToM3s(FlowUnits sourceFlowrateUnits)
        {
            double result; ;
            switch (sourceFlowrateUnits)
            {
                case FlowUnits.L_S: result = 0.001; break;                  // liter/s
                case FlowUnits.L_MIN: result = 1.6666666666666667E-05; break;  //  liter/min
                case FlowUnits.L_H: result = 2.7777777777777776E-07; break;    //  liter/h
                case FlowUnits.M3_S: result = 1; break;                     //  m3/s
                case FlowUnits.M3_MIN: result = 0.016666666666666666; break;  //  m3/min
                case FlowUnits.M3_H: result = 0.0002777777777777778; break;   //  m3/hr
                case FlowUnits.FT3_S: result = 0.028316846592; break;                         //  ft3/s
                case FlowUnits.FT3_MIN: result = 0.0004719474432; break;     //  0.000471947443200 ft3/min
                case FlowUnits.FT3_H: result = 7.86579072E-06; break;        //  ft3/h
                case FlowUnits.GAL_S: result = 0.003785411784; break;        //  0.003785411784 gal/s
                case FlowUnits.GAL_MIN: result = 6.30901964E-05; break;      //  gal/min
                case FlowUnits.GAL_H: result = 1.0515032733333334E-06; break;  //   0.000001051503273 gal/h
                case FlowUnits.MG_D: result = 0.04381263638888889; break;   //   0.043812636388889 MGd
                case FlowUnits.IG_S: result = 0.00454609; break;            //  Imp gal/s
                case FlowUnits.IG_MIN: result = 7.576816666666667E-05; break;  //  0.0000757681666666667 Imp gal/min
                case FlowUnits.IG_H: result = 1.2628027777777779E-06; break;    //  0.00000126280277777778 Imp gal/h
                case FlowUnits.BBL_MIN: result = 0.0026497882488000003; break;   //  barrels/min
                case FlowUnits.FLOZ_MIN:result = 4.92892159375E-07; break;  //  fl.oz./min

                default: throw new System.NotImplementedException("ConversionFlowRate"); // NOXLATE
            }

            // return base value
            return result;
        }

        /// <summary>
        /// Multiplies by the per-unit factor, so 120 L/min times 1.6667E-05 gives 0.002 m3/s.
        /// </summary>
        public static double FlowRate2M3s(double FlowRate, FlowUnits sourceFlowrateUnits)
        {
            return FlowRate * (ConversionFlowRateRatioToM3s(sourceFlowrateUnits));
        }
        /// <summary>
        /// Divides by the factor of the target unit, the reverse of FlowRate2M3s, so 0.002 m3/s
        /// becomes 120 L/min.
        /// </summary>
        public static double FlowRateM3s2Dest(double flowRateM3s, FlowUnits destFlowrateUnits)
        {
            return flowRateM3s / (ConversionFlowRateRatioToM3s(destFlowrateUnits));
        }

        /// <summary>
        /// Turns the target factor from m3/s per unit into m3/h per unit before dividing: for L_MIN
        /// that is 1.6667E-05 times 3600, 0.06 m3/h, so 6 m3/h gives 100 L/min.
        /// </summary>
        public static double ConvertFlowRateM3H2Dest (double flowRateM3H, FlowUnits destFlowrateUnits)
        {
            return flowRateM3H / ConvertRateM3sToM3h(ConversionFlowRateRatioToM3s(destFlowrateUnits)); 
        }


        /// <summary>
        /// https://www.usbr.gov/pmts/hydraulics_lab/twahl/cfs/density.pdf
        /// approach=1
        /// </summary>
        /// <param name="temperature">[°C]</param>
        /// <returns>[kg/m3]</returns>
        public static double GetWaterDensityTanaka(double temperature)
        {
            // Evaluates a closed-form density curve; the squared term vanishes at 3.983035 °C,
            // where the result is exactly the leading 999.972 kg/m3 and is largest, and density
            // falls off on either side.
            double value;
            double T = temperature; 
                value = 999.972 * (1 - (((Math.Pow(T - 3.983035, 2)) * (T + 301.797)) / (522528.9 * (T + 69.34881))));
           
            return value;
        }

        /// <summary>
        /// https://www.usbr.gov/pmts/hydraulics_lab/twahl/cfs/density.pdf
        /// approach=1
        /// https://emtoolbox.nist.gov/Wavelength/Documentation.asp
        /// </summary>
        /// <param name="temperature">[°C]</param>
        /// <returns>[kg/m3]</returns>
        public static double GetWaterDensityTanakaSMOW(double temperature)
        {
            // Same curve as GetWaterDensityTanaka with a leading constant of 999.97495, so every
            // result differs from that method by the fixed ratio of the two constants.
            double value;
            double T = temperature;
            value = 999.97495 * (1 - (((Math.Pow(T - 3.983035, 2)) * (T + 301.797)) / (522528.9 * (T + 69.34881))));
            return value;
        }
        /// <summary>
        /// raise meter flow rate by weight
        /// </summary>
        /// <param name="time">[s]</param>
        /// <param name="weight">[kg]</param>
        /// <param name="temperature">[°C]</param>
        /// <returns>[m3/s]</returns>
        public static double WeightTimeTemp2FlowM3s_(double time, double weight, double temperature)
        {
            // Kilograms divided by kg/m3 give cubic metres, and dividing further by seconds gives
            // m3/s; at 3.983035 °C, 100 kg in 50 s is about 0.002 m3/s before the correction
            // factor.
            double densityWt = FlowUnitsHelper.GetWaterDensityTanaka(temperature);
            return (weight / (densityWt * time))*AirPressureCorrection;
        }
        /// <summary>
        /// Same formula with a density supplied by the caller instead of the temperature curve;
        /// since these are doubles, a time or density of zero yields infinity, or NaN when weight
        /// is also zero, rather than an exception.
        /// </summary>
        public static double WeightTimeDensity2FlowM3s(double time, double weight, double density)
        {
            return (weight / (density * time)) * AirPressureCorrection;
        }

        /// <summary>
        /// raise meter flow rate by volume
        /// </summary>
        /// <param name="time_s">[s]</param>
        /// <param name="litres">[l]</param>
        /// <returns>[m3/s]</returns>
        public static double LitresTime2FlowM3s(double time_s, double litres)
        {
            // Dividing by 1000 turns litres into cubic metres, so 120 l in 60 s gives 0.002 m3/s;
            // unlike the weight methods, no air pressure correction is applied.
            return (litres /(time_s * 1000)) ;
        }
        public static double ConvertWeight2Litres(double weight, double temperature)
        {
            double densityWt = FlowUnitsHelper.GetWaterDensityTanaka(temperature);
            // Evaluated left to right: weight over density gives m3, the correction is applied,
            // and the factor 1000 turns m3 into litres.
            return weight / densityWt * AirPressureCorrection * 1000;

        }

        /// <summary>
        /// pulseRatio must be pulses per cubic metre for the result to be m3/s; 500 pulses at 1000
        /// per m3 over 250 s give 0.002 m3/s.
        /// </summary>
        public static double TimePulses2FlowM3s(double time, double pulses, double pulseRatio)
        {
            return pulses / (pulseRatio * time);
        }

        /// <summary>
        /// Divides by the circular cross-section area computed from the diameter, so m3/s over m2
        /// yields m/s; the diameter must already be in metres.
        /// </summary>
        public  static double FlowRateM3sToVelocityMs(double valueInM3s, double diameterMeters)
        {
            return valueInM3s / (diameterMeters * diameterMeters * 0.7853981633974483);
        }

        /// <summary>
        /// Inverse of FlowRateM3sToVelocityMs, multiplying velocity by the same cross-section area.
        /// </summary>
        public static double FlowVelocityMsToRateM3s(double valueInMs, double diameterMeters)
        {
            return valueInMs * (diameterMeters * diameterMeters * 0.7853981633974483);
        }

        public static double MMToMeter(double mm)
        {
            return mm / 1000;
        }

        /// <summary>
        /// Chains the unit conversion and the mm-to-m step before the velocity formula; 0.002 m3/s
        /// in a 50 mm pipe gives 0.002 / (0.05 squared times the constant), about 1.02 m/s.
        /// </summary>
        public static double FlowRateToFlowVelocityMs(double flowVolume, double diameterMM, FlowUnits sourceFlowrateUnits)
        {
            var qvM3s = FlowRate2M3s(flowVolume, sourceFlowrateUnits);
            return FlowRateM3sToVelocityMs(qvM3s, MMToMeter(diameterMM));
        }


        /// <summary>
        /// The input is a rate in m3/s and the output the same rate in m3/h.
        /// </summary>
        public static double ConvertRateM3sToM3h(double m3sRate)
        {
            return m3sRate * 60 * 60;
        }

        public static double ConvertRateM3hToM3s(double m3hRate)
        {
            // Inverse of ConvertRateM3sToM3h, so 7.2 m3/h becomes 0.002 m3/s.
            return m3hRate / 3600;

        }
    }
}
