/*
 * Packs three letters into 16 bits, five bits each, with the first letter in the highest bits, and
 * unpacks them again; each letter is stored as its char code minus 64. For example, "ABC" gives
 * 1*1024 + 2*32 + 3 = 1091.
 */
using System;
using System.Linq;
using System.Text;
using Entities;

namespace FlowMeterTool.Entities
{
  public static class MBUSTools
  {
    public static string GetMBUSManufacturer(UInt16 value)
    {
      // Bit 15 is never read, so values that differ only in that bit decode to the same letters.
      int s1 = value & 0x1F;
      int s2 = (value >> 5) & 0x1F;
      int s3 = (value >> 10) & 0x1F;

      StringBuilder sb = new StringBuilder();

      sb.Append((char)(s3 + 64));
      sb.Append((char)(s2 + 64));
      sb.Append((char)(s1 + 64));

      return sb.ToString();
    }

    
    public static UInt16 GetValueFromManufacturer(string manufacturer)
    {
      int result = 0;
      int s1 = manufacturer[0]-64;
      int s2 = manufacturer[1]-64;
      int s3 = manufacturer[2]-64;

      result = (s1*32*32) + (s2*32) + s3;

      return (UInt16)result;
    }
  }
}
