using Dorvimex.Globalization.Languages;

namespace Dorvimex.FlowMeter.Electronic
{
  /// <summary>
  /// The numbers are device codes, not an ordered sequence, and they are not contiguous.
  /// </summary>
  public enum ElectronicsType
  {
    /// <summary>
    /// Unknown and None are separate values, -1 and 9.
    /// </summary>
    Unknown = -1,
    M2000 = 0,
    M4000 = 17,
    M5000 = 1,
    Primo = 3,
    
    M1000R = 19,
    
    M5000v2MBUS = 20,

    WaterUtilityMeter = 21,
    M5000v2RS485 = 22,
    M3000 = 14,

    /// <summary>
    /// None is a real code, 9, not the default value of the enum.
    /// </summary>
    None = 9,

    //iSonic 3000 and 4000
    iSonic4000 = 23,

    /// <summary>
    /// Not device codes: auto detection, the controller before detection, an unknown device.
    /// </summary>
    Auto = -2,
    FLOW = -3,
    UnknownOccurType = -4
  }
}
