/*
 * Type names that RegisterValue matches after lower-casing Type, so the mixed-case UInt64 value
 * still selects its uint64 case.
 */
using System;

namespace Entities
{
    public static class RegisterType
    {
        public const string UInt16 = "uint16";
        public const string SInt16 = "sint16";
        public const string UInt32 = "uint32";
        public const string Float32 = "float32";
        public const string DateTime = "datetime";
        public const string String = "string";
        public const string UInt64 = "UInt64";
        public const string Hex = "hex";
        public const string Float32Float32 = "float32,float32";
    }
}
