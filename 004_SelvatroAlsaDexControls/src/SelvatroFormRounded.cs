using Selvatro.SocketClient;
using Seldabex.Controls;

namespace Selvatro.AlsaDex.Controls
{
    /// <summary>
    /// SelvatroForm (borderless) with rounded corners: the window's Region follows a rounded
    /// rectangle of BorderRadius, rebuilt on every resize, and a thin AzulBase border is drawn
    /// along it.
    /// </summary>
    public class SelvatroFormRounded : SelvatroForm
    {
        private int borderRadius = 20;

        public SelvatroFormRounded()
        {
            Padding = new Padding(2);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public SelvatroFormRounded(ISocketClientService socketClient) : base(socketClient)
        {
            Padding = new Padding(2);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        [System.ComponentModel.Category("Customs")]
        public int BorderRadius
        {
            get => borderRadius;
            set { borderRadius = Math.Max(0, value); Arredonda(); }
        }

        private void Arredonda()
        {
            if (Width <= 0 || Height <= 0) return;
            using var path = GraphicsExtensions.RoundedPath(new Rectangle(0, 0, Width, Height), borderRadius);
            Region = new Region(path);
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Arredonda();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using var pen = new Pen(IMyControl.AzulBase, 2);
            e.Graphics.DrawRoundedRectangle(pen, new Rectangle(1, 1, Width - 3, Height - 3), borderRadius);
        }
    }
}
