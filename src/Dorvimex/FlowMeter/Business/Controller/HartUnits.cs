namespace Dorvimex.FlowMeter.Business.Controller
{
    /// <summary>
    /// The values are the codes sent over HART, so they must not be renumbered.
    /// </summary>
    public enum HartUnits : int
     {
        Gallons = 40,//gal
        Liters = 41,//l
        ImperialGallons = 42,//Imp gal
        CubicMeters = 43,//m3
        Barrels = 46,//barrels
        CubicFeet = 112,//ft3
        Hectoliters = 236,//hl
        MegaGallons = 240,//MGal
        AcreeFeet = 241,//af
    }
}
