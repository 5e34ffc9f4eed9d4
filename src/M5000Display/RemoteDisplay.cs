using System;
using System.Drawing;
using System.Globalization;

namespace M5000Display
{
    /// <summary>
    /// Picture of the meter's display: the frame buffer read from the meter drawn as pixels over a
    /// background picture.
    /// </summary>
    public class RemoteDisplay
    {
        private readonly Bitmap background;
        private readonly Color pixelColor;
        private Bitmap bitmap;
        private int width;
        private int height;
        private int x;
        private int y;
        private int scale = 1;

        public RemoteDisplay(Bitmap background, Color pixelColor)
        {
            this.background = background;
            this.pixelColor = pixelColor;
            bitmap = new Bitmap(background);
        }

        /// <summary>
        /// Reads the display geometry from "name=value" lines: width and height in display pixels,
        /// x and y of the top left pixel on the background, and scale in background pixels per
        /// display pixel.
        /// </summary>
        public void LoadFromResource(string map)
        {
            foreach (string line in map.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = line.Split('=');
                int value = int.Parse(pair[1].Trim(), CultureInfo.InvariantCulture);
                switch (pair[0].Trim())
                {
                    case "width": width = value; break;
                    case "height": height = value; break;
                    case "x": x = value; break;
                    case "y": y = value; break;
                    case "scale": scale = value; break;
                }
            }
        }

        /// <summary>
        /// The frame buffer holds the display rows from the top, one bit per pixel, the leftmost
        /// pixel in the highest bit, each row starting on a new byte. A set bit is a dark pixel.
        /// </summary>
        public void Render(byte[] frameBuffer)
        {
            Bitmap b = new Bitmap(background);
            int stride = (width + 7) / 8;
            using (Graphics g = Graphics.FromImage(b))
            using (Brush brush = new SolidBrush(pixelColor))
            {
                for (int row = 0; row < height; row++)
                {
                    for (int col = 0; col < width; col++)
                    {
                        int i = row * stride + col / 8;
                        if (i < frameBuffer.Length && (frameBuffer[i] & (0x80 >> (col % 8))) != 0)
                            g.FillRectangle(brush, x + col * scale, y + row * scale, scale - 1, scale - 1);
                    }
                }
            }
            bitmap = b;
        }

        /// <summary>
        /// The last rendered picture, or the background before the first frame.
        /// </summary>
        public Bitmap GetBitmap()
        {
            return bitmap;
        }
    }
}
