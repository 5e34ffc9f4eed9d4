namespace Dorvimex.FlowMeter.Business.Controller
{
    /// <summary>
    /// The numbers are the codes sent over HART, so they must not be renumbered.
    /// </summary>
    public enum HartFlowUnits : int
    {
        CubicFeetPerMinute = 15,//ft3/min
        GallonsPerMinute = 16,//gal/min
        LitersPerMinute = 17,//l/min
        ImperialGallonsPerMinute = 18,//Imp gal/min
        CubicMeterPerHour = 19,//m3/h
        GallonsPerSecond = 22,//gal/s
        MillionGallonsPerDay = 23,//Mgal/day
        LitersPerSecond = 24,//l/s
        CubicFeetPerSecond = 26,//ft3/s
        CubicMetersPerSecond = 28,//m3/s
        ImperialGallonsPerHour = 30,//Imp gal/hr
        CubicFeetPerHour = 130,//ft3/hr
        CubicMetersPerMinute = 131,//m3/min
        BarrelsPerMinute = 133,//barrels/min
        GallonsPerHour = 136,//gal/hr
        ImperialGallonsPerSecond = 137,//Imp gal/s
        LitersPerHour = 138//l/hr
    }
}
