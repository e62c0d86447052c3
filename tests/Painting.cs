using System.Drawing;
using System.Windows.Forms;

namespace SkinControl.Tests
{
    /// <summary>
    /// Paints controls into bitmaps and makes mouse events, so tests see what a user would see.
    /// </summary>
    internal static class Painting
    {
        public static Bitmap Draw(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        /// <summary>The colour at one point of the painted control, as 0xRRGGBB.</summary>
        public static int Rgb(Control control, int x, int y)
        {
            using (Bitmap bitmap = Draw(control))
            {
                return bitmap.GetPixel(x, y).ToArgb() & 0xFFFFFF;
            }
        }

        public static MouseEventArgs Left(int x, int y)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        public static Bitmap Picture(int width, int height, Color color)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(color);
            }
            return bitmap;
        }
    }
}
