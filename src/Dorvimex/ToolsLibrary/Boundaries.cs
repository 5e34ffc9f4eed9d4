using System;

namespace Dorvimex.ToolsLibrary
{
    public static class Boundaries
    {
        /// <summary>
        /// True when the two values differ by no more than the absolute tolerance.
        /// </summary>
        public static bool GetIsInBoundaries(double value1, double value2, double tolerance)
        {
            return Math.Abs(value1 - value2) <= tolerance;
        }
    }
}
