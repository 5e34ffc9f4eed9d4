namespace Dorvimex.FlowMeter.Business.Controller
{
    /// <summary>
    /// Values are stored as ushort by ToInt and used as localisation keys by name, so renumbering
    /// or renaming a member changes both. FLOZ_MIN has no HART code.
    /// </summary>
    public enum FlowUnits : int
    {
        L_S = 0,        // liter/s
        L_MIN = 1,      // liter/min
        L_H = 2,        // liter/h
        M3_S = 3,       // m3/s
        M3_MIN = 4,     // m3/min
        M3_H = 5,       // m3/h
        FT3_S = 6,      // ft3/s
        FT3_MIN = 7,    // ft3/min
        FT3_H = 8,      // ft3/h
        GAL_S = 9,      // gal/s
        GAL_MIN = 10,   // gal/min
        GAL_H = 11,     // gal/h
        MG_D = 12,      // Mgal/day
        IG_S = 13,      // Imp gal/s
        IG_MIN = 14,    // Imp gal/min
        IG_H = 15,      // Imp gal/h
        BBL_MIN = 16,   // barrels/min
        FLOZ_MIN = 17   // fl.oz./min
    }
}
