/*
 * Every image property builds and returns a new, empty 16x16 bitmap on each read, so two reads
 * never share one object and no picture is ever shown.
 */
using System.Drawing;

namespace FlowMeterTool.Properties
{
    /// <summary>
    /// Button images of the windows; blank placeholders of the toolbar size.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            // Nothing here caches or disposes these bitmaps; whoever reads a property owns the
            // result.
            return new Bitmap(16, 16);
        }

        internal static Bitmap Export_all { get { return Blank(); } }
        internal static Bitmap db { get { return Blank(); } }
        internal static Bitmap Refresh { get { return Blank(); } }
        internal static Bitmap OpenFile { get { return Blank(); } }
        internal static Bitmap save { get { return Blank(); } }
        internal static Bitmap Settings_161 { get { return Blank(); } }
        internal static Bitmap M5000ButtonExitSave { get { return Blank(); } }
        internal static Bitmap M5000ButtonLeft { get { return Blank(); } }
        internal static Bitmap M5000ButtonUp { get { return Blank(); } }
    }
}
