// Stand-in for the move/resize plumbing of Seldabex.Controls (the maker's library, not to be had):
// a control that implements IControlXYHL can be moved and resized by the user at run time through
// its context menu ("Mover", "Dimensionar") and reports its new place as an XYHL.
using System.ComponentModel;
using System.Drawing;

namespace Seldabex.Controls
{
    /// <summary>Place and size of a control: X, Y, H (height) and L (width).</summary>
    public class XYHL
    {
        public decimal X { get; set; }
        public decimal Y { get; set; }
        public decimal H { get; set; }
        public decimal L { get; set; }
        public Point Location => new Point((int)X, (int)Y);
    }

    public delegate void XYHLDelegate(XYHL xyhl);
    public delegate void MouseEvents(object sender, MouseEventArgs e);

    /// <summary>Edge of the control under the mouse while resizing.</summary>
    public enum EdgeEnum { NaoDefinido, Esquerda, Direita, Topo, Base }

    public interface IControlXYHL
    {
        bool HabilitaDimensionar { get; set; }
        bool HabilitaArrastar { get; set; }
        bool Moving { get; set; }
        bool Resizing { get; set; }
        bool IsRuntime { get; }
        EdgeEnum Edge { get; set; }
        int MargemMouse { get; }
        int BorderWidth { get; set; }
        Rectangle AreaPath { get; set; }
        IContainer Components { get; set; }
        ToolStripMenuItem meDimensionar { get; set; }
        ToolStripMenuItem meMove { get; set; }
        void XYHLChangedInvoke(XYHL p);
    }

    public static class ControleXYHLExtensions
    {
        /// <summary>Gives the control the "Mover"/"Dimensionar" menu while either is enabled, and removes it otherwise.</summary>
        public static void ContextMenuVerifyEx(this IControlXYHL c)
        {
            if (c is not Control ctl) return;
            if (!c.HabilitaArrastar && !c.HabilitaDimensionar)
            {
                c.Moving = c.Resizing = false;
                ctl.ContextMenuStrip = null;
                return;
            }
            if (ctl.ContextMenuStrip is null)
            {
                c.Components ??= new Container();
                ctl.ContextMenuStrip = new ContextMenuStrip(c.Components)
                {
                    BackColor = CurrentContextMenuTheme.BackColor,
                    ForeColor = CurrentContextMenuTheme.ForeColor,
                    Font = CurrentContextMenuTheme.Font,
                };
                c.meMove = new ToolStripMenuItem("Mover", null, (s, e) => c.MenuMoveClick());
                c.meDimensionar = new ToolStripMenuItem("Dimensionar", null, (s, e) => c.MenuDimensionarClick());
                ctl.ContextMenuStrip.Items.AddRange(new ToolStripItem[] { c.meMove, c.meDimensionar });
            }
            c.meMove.Visible = c.HabilitaArrastar;
            c.meDimensionar.Visible = c.HabilitaDimensionar;
        }

        public static void MenuMoveClick(this IControlXYHL c)
        {
            c.Moving = !c.Moving;
            if (c.Moving) c.Resizing = false;
            Marca(c);
        }

        public static void MenuDimensionarClick(this IControlXYHL c)
        {
            c.Resizing = !c.Resizing;
            if (c.Resizing) c.Moving = false;
            Marca(c);
        }

        static void Marca(IControlXYHL c)
        {
            if (c.meMove != null) c.meMove.Checked = c.Moving;
            if (c.meDimensionar != null) c.meDimensionar.Checked = c.Resizing;
            if (c is not Control ctl) return;
            if (c.IsRuntime) ctl.Focus();
            else c.SetLocation();
            ctl.Invalidate();
        }

        /// <summary>Reports the control's current place through XYHLChangedInvoke.</summary>
        public static void SetLocation(this IControlXYHL c)
        {
            if (c is not Control ctl) return;
            c.XYHLChangedInvoke(new XYHL { X = ctl.Left, Y = ctl.Top, H = ctl.Height, L = ctl.Width });
        }

        /// <summary>The drawing area: the client rectangle less the border width on each side.</summary>
        public static void CalculateAreaPath(this IControlXYHL c)
        {
            if (c is not Control ctl) return;
            var r = ctl.ClientRectangle;
            r.Inflate(-c.BorderWidth, -c.BorderWidth);
            c.AreaPath = r;
        }

        /// <summary>While resizing, finds the edge under the mouse and shows the matching cursor.</summary>
        public static void DefinirCursorEx(this IControlXYHL c, MouseEventArgs e)
        {
            if (c is not Control ctl) return;
            if (!c.IsRuntime)
            {
                ctl.Cursor = Cursors.Default;
                return;
            }
            if (c.Moving)
            {
                ctl.Cursor = Cursors.SizeAll;
                return;
            }
            if (ctl.Capture) return;
            int m = c.MargemMouse;
            c.Edge = e.X <= m ? EdgeEnum.Esquerda
                : e.X >= ctl.Width - m ? EdgeEnum.Direita
                : e.Y <= m ? EdgeEnum.Topo
                : e.Y >= ctl.Height - m ? EdgeEnum.Base
                : EdgeEnum.NaoDefinido;
            ctl.Cursor = c.Edge switch
            {
                EdgeEnum.Esquerda or EdgeEnum.Direita => Cursors.SizeWE,
                EdgeEnum.Topo or EdgeEnum.Base => Cursors.SizeNS,
                _ => Cursors.Default,
            };
        }

        /// <summary>Moves the edge found by DefinirCursorEx to the mouse.</summary>
        public static void RedimensionarControleEx(this IControlXYHL c, MouseEventArgs e)
        {
            if (c is not Control ctl) return;
            switch (c.Edge)
            {
                case EdgeEnum.Esquerda:
                    ctl.SetBounds(ctl.Left + e.X, ctl.Top, ctl.Width - e.X, ctl.Height);
                    break;
                case EdgeEnum.Direita:
                    ctl.Width = e.X;
                    break;
                case EdgeEnum.Topo:
                    ctl.SetBounds(ctl.Left, ctl.Top + e.Y, ctl.Width, ctl.Height - e.Y);
                    break;
                case EdgeEnum.Base:
                    ctl.Height = e.Y;
                    break;
            }
            c.SetLocation();
        }
    }
}
