// Stand-in for the drawing helpers of Seldabex.Controls (the maker's library, not to be had):
// rounded rectangles and the enums the controls use for corners and lines.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Seldabex.Controls
{
    /// <summary>Corners that a control rounds.</summary>
    [Flags]
    public enum RectangleEdgeFilter
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        All = TopLeft | TopRight | BottomLeft | BottomRight,
        AllEdges = All,
    }

    public enum LineOrientation { Horizontal, Vertical }

    /// <summary>Linear: a still line. Horizontal/Vertical: a segment running along the line.</summary>
    public enum AnimationType { Linear, Horizontal, Vertical }

    public static class GraphicsExtensions
    {
        /// <summary>Path of <paramref name="r"/> with the chosen corners rounded by <paramref name="radius"/>.</summary>
        public static GraphicsPath RoundedPath(Rectangle r, int radius, RectangleEdgeFilter cantos = RectangleEdgeFilter.All)
        {
            var path = new GraphicsPath();
            int d = Math.Min(radius * 2, Math.Min(r.Width, r.Height));
            if (d <= 0)
            {
                path.AddRectangle(r);
                return path;
            }
            void Canto(RectangleEdgeFilter canto, int x, int y, Point ponta, float inicio)
            {
                if (cantos.HasFlag(canto)) path.AddArc(x, y, d, d, inicio, 90);
                else path.AddLine(ponta, ponta);
            }
            Canto(RectangleEdgeFilter.TopLeft, r.Left, r.Top, new Point(r.Left, r.Top), 180);
            Canto(RectangleEdgeFilter.TopRight, r.Right - d, r.Top, new Point(r.Right, r.Top), 270);
            Canto(RectangleEdgeFilter.BottomRight, r.Right - d, r.Bottom - d, new Point(r.Right, r.Bottom), 0);
            Canto(RectangleEdgeFilter.BottomLeft, r.Left, r.Bottom - d, new Point(r.Left, r.Bottom), 90);
            path.CloseFigure();
            return path;
        }

        public static void FillRoundedRectangle(this Graphics g, Brush brush, Rectangle r, int radius)
        {
            using var path = RoundedPath(r, radius);
            g.FillPath(brush, path);
        }

        public static void DrawRoundedRectangle(this Graphics g, Pen pen, Rectangle r, int radius)
        {
            using var path = RoundedPath(r, radius);
            g.DrawPath(pen, path);
        }
    }
}
