// Stand-in for the maker's library Seldabex.Controls (not to be had): rounded rectangles on Graphics.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Seldabex.Controls
{
    public static class GraphicsExtensions
    {
        /// <summary>
        /// Contorno de <paramref name="bounds"/> com cantos de raio <paramref name="radius"/> (0 = retângulo).
        /// </summary>
        public static GraphicsPath RoundedRectangle(Rectangle bounds, int radius)
        {
            var path = new GraphicsPath();
            int d = Math.Min(radius * 2, Math.Min(bounds.Width, bounds.Height));
            if (d <= 0)
            {
                path.AddRectangle(bounds);
                return path;
            }
            path.AddArc(bounds.X, bounds.Y, d, d, 180, 90);
            path.AddArc(bounds.Right - d, bounds.Y, d, d, 270, 90);
            path.AddArc(bounds.Right - d, bounds.Bottom - d, d, d, 0, 90);
            path.AddArc(bounds.X, bounds.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        public static void FillRoundedRectangle(this Graphics graphics, Brush brush, Rectangle bounds, int radius)
        {
            using var path = RoundedRectangle(bounds, radius);
            graphics.FillPath(brush, path);
        }

        public static void DrawRoundedRectangle(this Graphics graphics, Pen pen, Rectangle bounds, int radius)
        {
            using var path = RoundedRectangle(bounds, radius);
            graphics.DrawPath(pen, path);
        }
    }
}
