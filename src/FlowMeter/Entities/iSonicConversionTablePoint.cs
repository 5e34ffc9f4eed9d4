/*
 * Stores one conversion table point as a water level and a value, and converts both to and from
 * user units through the given iSonicUserUnits object on every get and set. The isTank flag is
 * fixed at construction and decides whether Value converts as a volume or as a flow rate.
 */
using Dorvimex.Tools.Units;
namespace FlowMeter.Entities
{
  public class iSonicConversionTablePoint
  {
    iSonicUserUnits u;
    private bool isTank;

    public int Number { get; set; }
    public float WaterLevel { get; set; }
    public float Value { get; set; }

    public iSonicConversionTablePoint(bool isTank, iSonicUserUnits units, 
         int number, float waterLevel, float value)
    {
      u = units;
      this.isTank = isTank;
      this.Number = number;
      this.WaterLevel = waterLevel;
      this.Value = value;
    }

    public float WaterLevelUser
    {
      get { return u.LengthMToUser(WaterLevel); }
      set { WaterLevel = u.LengthUserToM(value); }
    }

    public float ValueUser
    {
      get 
      {
        if (isTank)
          return u.VolumeM3ToUser(Value);
        else
          return u.FlowRateM3sToUser(Value);
      } 
      // Setting ValueUser overwrites the stored Value, so the two properties always describe the
      // same point.
      set 
      {
        if (isTank)
          Value = u.VolumeUserToM3(value);
        else
          Value = u.FlowRateUserToM3s(value);
      }
    }
  }
}
