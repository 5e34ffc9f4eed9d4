using System;

namespace Entities
{
    /// <summary>
    /// Type names matched by RegisterValue.SetValue and GetValue after ToLower, so the mixed case
    /// of "UInt64" still matches "uint64".
    /// </summary>
    public static class RegisterType
    {
        public static string UInt16 = "uint16";
        public static string Float32 = "float32";
        public static string DateTime = "datetime";
        public static string String = "string";
        public static string UInt64 = "UInt64";
        public static string Hex = "hex";
        public static string Float32Float32 = "float32,float32";
    }
}
