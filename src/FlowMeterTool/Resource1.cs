using System.Drawing;

namespace FlowMeterTool
{
    /// <summary>
    /// Pictures of the M5000 remote display, made in code: a plain grey background with the glass
    /// of the display, and the map of the display's pixels on it.
    /// </summary>
    internal class Resource1
    {
        private static Bitmap display2;

        /// <summary>
        /// Background of the display, 982x346.
        /// </summary>
        internal static Bitmap M5000_display2
        {
            get
            {
                if (display2 == null)
                {
                    display2 = new Bitmap(982, 346);
                    using (Graphics g = Graphics.FromImage(display2))
                    {
                        g.Clear(Color.Gray);
                        g.FillRectangle(Brushes.Gainsboro, 27, 45, 928, 256);
                    }
                }
                return display2;
            }
        }

        /// <summary>
        /// A 32x8 pixel display, the 32 bytes of the M5000Display register, each pixel a
        /// 28 pixel square inside the glass of M5000_display2.
        /// </summary>
        internal static string M5000_DisplayMap
        {
            get { return "width=32\nheight=8\nx=43\ny=61\nscale=28"; }
        }
    }
}
