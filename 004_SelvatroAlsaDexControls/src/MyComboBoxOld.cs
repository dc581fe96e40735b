/*
 * Draws a ComboBox with its own colors and frame: list items are owner-drawn with wrapped text and
 * per-item heights, and WM_PAINT is intercepted so the base control paints only an inner area
 * before the border, drop-down frame, button and arrow are drawn over it. Focus changes set
 * innerBorderColor, enabled changes set outerBorderColor and switch DropDownStyle, and each calls
 * Invalidate so WndProc repaints with the new colors. The listando flag and the index field let a
 * re-enabled control get back its last selection without reporting the temporary -1. Focus,
 * drop-down close and selection events queue Select(0, 0) through BeginInvoke.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Selvatro.AlsaDex.Controls
{
    public class MyComboBoxOld : ComboBox
    {
        //LISTANDO
        private bool listando = false;

        //PAINTSTRUCT
        [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr BeginPaint(IntPtr hWnd, [In, Out] ref PAINTSTRUCT lpPaint);
        [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT lpPaint);
        [DllImport("gdi32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int SelectClipRgn(IntPtr hDC, IntPtr hRgn);
        [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int GetUpdateRgn(IntPtr hwnd, IntPtr hrgn, bool fErase);
        [DllImport("gdi32.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern bool DeleteObject(IntPtr hObject);
        [DllImport("Gdi32.dll", CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr CreateRectRgn(
                                                       int x1,
                                                       int y1,
                                                       int x2,
                                                       int y2
                                                   );
        #region Importacoes

        [DllImport("Gdi32.dll")]
        static extern IntPtr CreateRoundRectRgn(
                                                       int x1,
                                                       int y1,
                                                       int x2,
                                                       int y2,
                                                       int w,
                                                       int h
                                                   );

        /// <summary>
        /// Laid out field by field in the order of the Win32 PAINTSTRUCT: the DC, the erase flag,
        /// the paint rectangle as four ints, two flags, then 32 reserved bytes as eight ints; each
        /// bool marshals as a 4-byte BOOL.
        /// </summary>
        public struct PAINTSTRUCT
        {
            public IntPtr hdc;
            public bool fErase;
            public int rcPaint_left;
            public int rcPaint_top;
            public int rcPaint_right;
            public int rcPaint_bottom;
            public bool fRestore;
            public bool fIncUpdate;
            public int reserved1;
            public int reserved2;
            public int reserved3;
            public int reserved4;
            public int reserved5;
            public int reserved6;
            public int reserved7;
            public int reserved8;
        }

        const int WM_PAINT = 0x000F;

        #endregion

        //FLAGS
        TextFormatFlags flags = TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak |
            TextFormatFlags.VerticalCenter;
        //INDEX
        int index = -1;
        //BORDERSIZE
        int border = 15;
        //cores
        private System.Drawing.Color innerBorderColor = System.Drawing.SystemColors.Control;
        /// <summary>
        /// Used both for the outer frame and as the fill of the drop-down arrow in WndProc.
        /// </summary>
        private System.Drawing.Color outerBorderColor = System.Drawing.SystemColors.ActiveBorder;
        private System.Drawing.Color buttonColor = IMyControl.AzulBase;

        public MyComboBoxOld()
        {
            DefaultBorderColor = this.BackColor;
            FocusedBorderColor = IMyControl.AzulBase;
            EnabledBorderColor = IMyControl.AzulTexto;
            DisabledBorderColor = IMyControl.AzulTexto;
            // OwnerDrawVariable is what makes the control call OnMeasureItem for each item's
            // height and OnDrawItem to paint it.
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.FlatStyle = FlatStyle.Flat;
            this.IntegralHeight = true;
            // Room for roughly five lines of the control's font in the open list.
            this.DropDownHeight = Font.Height * 5;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            if (Enabled)
            {
                innerBorderColor = FocusedBorderColor;
            }
            else
            {
                innerBorderColor = BackColor;
            }
            Invalidate();
            // Queued rather than called directly so the zero-length selection at the start is
            // applied after focus handling has finished.
            BeginInvoke(new Action(() => Select(0, 0)));
            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            innerBorderColor = BackColor;
            Invalidate();
            base.OnLostFocus(e);
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (this.Enabled)
            {
                // The index is cleared and the style changed while listando is set, so the stored
                // index survives; listando is reset before the restore so that setting it raises
                // the normal change event.
                listando = true;
                this.SelectedIndex = -1;
                outerBorderColor = EnabledBorderColor;
                this.DropDownStyle = ComboBoxStyle.DropDownList;
                listando = false;
                this.SelectedIndex = index;
            }
            else
            {
                outerBorderColor = DisabledBorderColor;
                // Disabled controls use the DropDown style, enabled ones DropDownList, which also
                // decides whether OnDrawItem sees the edit-portion state it recolors.
                this.DropDownStyle = ComboBoxStyle.DropDown;
            }
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // The handlers are attached after the base call because BeginInvoke needs the window
            // handle to exist.
            base.OnHandleCreated(e);
            //REMOVE O FOCO QUANDO SAI DO DROPDOWN
            this.DropDownClosed += new System.EventHandler(
            (s, d) => BeginInvoke(new Action(() => Select(0, 0))));
            this.SelectedValueChanged += new System.EventHandler(
            (s, g) => BeginInvoke(new Action(() => Select(0, 0))));
            this.SelectedIndexChanged += new System.EventHandler(
            (s, h) => BeginInvoke(new Action(() => Select(0, 0))));
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Skips both the bookkeeping and the base event while OnEnabledChanged is clearing the
            // selection.
            if (!listando)
            {
                index = SelectedIndex;
                base.OnSelectedIndexChanged(e);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // A negative index means there is no item to paint, so nothing is drawn.
            if (e.Index < 0) { return; }
            string text = GetItemText(Items[e.Index]);
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // The Selected bit is known to be set here, so the XOR clears it and the item is
                // drawn with white text on IMyControl.AzulBase instead of the system highlight.
                e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State ^ DrawItemState.Selected, System.Drawing.Color.White, IMyControl.AzulBase);
            }
            else if (e.State == (DrawItemState.Disabled | DrawItemState.NoAccelerator | DrawItemState.NoFocusRect | DrawItemState.ComboBoxEdit))
            {
                // Matches only that exact flag set, the edit portion of a disabled control; the
                // Disabled bit is cleared and the text is drawn black on IMyControl.Disabled.
                e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State ^ DrawItemState.Disabled, System.Drawing.Color.Black, IMyControl.Disabled);
            }
            //PINTA OS ITENS
            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, text, e.Font, e.Bounds, e.ForeColor, flags);
            // Draws a focus rectangle only when the state carries Focus without NoFocusRect.
            e.DrawFocusRectangle();
        }
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // When the control is sited, as on a designer surface, no height is set and the
            // default item height stays.
            if (Site != null) { return; }
            if (e.Index < 0) { return; }
            string text = GetItemText(Items[e.Index]);
            SizeF size = e.Graphics.MeasureString(text, this.Font, Width);
            int margin = this.Margin.Vertical;
            // The height is the wrapped text height truncated plus the vertical margin: text
            // measuring 15.7 px with Margin.Vertical 6 gives 15 + 6 = 21.
            e.ItemHeight = (int)(size.Height) + margin;
            e.ItemWidth = this.Width;
        }

        protected override void WndProc(ref Message m)
        {
            //COR DO BORDER BOX E NO BOTAO
            switch (m.Msg)
            {
                case WM_PAINT:
                    if (DropDownStyle != ComboBoxStyle.Simple)
                    {
                        // With a 121x21 client and a 17 px arrow width: borderBox 0,0,120x20;
                        // dropDownBox 1,1,101x18; innerBorder 2,2,99x16; buttonBox 103,1,17x19.
                        Rectangle r = ClientRectangle;
                        int buttonWidth = SystemInformation.HorizontalScrollBarArrowWidth;

                        Rectangle borderBox = new Rectangle(r.Location, new Size(r.Width - 1, r.Height - 1));
                        Rectangle dropDownBox = new Rectangle(1 + borderBox.X, 1 + borderBox.Y, borderBox.Width - buttonWidth - 2, borderBox.Height - 2);
                        Rectangle innerBorder = new Rectangle(1 + dropDownBox.X, 1 + dropDownBox.Y, dropDownBox.Width - 2, dropDownBox.Height - 2);
                        Rectangle buttonBox = new Rectangle(dropDownBox.Right + 1, dropDownBox.Y, buttonWidth, dropDownBox.Height + 1);

                        // Mirrors the X positions for right-to-left layout: with the numbers
                        // above, dropDownBox.X becomes 121 - 102 = 19 and buttonBox.X becomes 121
                        // - 120 = 1 with width 18.
                        if (RightToLeft == RightToLeft.Yes)
                        {
                            dropDownBox.X = r.Width - dropDownBox.Right;
                            innerBorder.X = r.Width - innerBorder.Right;
                            buttonBox.X = r.Width - buttonBox.Right;
                            buttonBox.Width += 1;
                        }

                        // Despite its name this is the button background; the arrow itself is
                        // filled with outerBorderColor.
                        var arrowColor = Enabled ? ButtonColor : System.Drawing.SystemColors.Control;

                        Point arrowSpot = new Point(buttonBox.Left + (buttonBox.Width / 2), buttonBox.Top + (buttonBox.Height / 2));
                        // A downward triangle 7 px wide and 4 px tall around the button center.
                        Point[] arrow = new Point[] { new Point(arrowSpot.X - 3, arrowSpot.Y - 2), new Point(arrowSpot.X + 4, arrowSpot.Y - 2), new Point(arrowSpot.X, arrowSpot.Y + 2) };

                        PAINTSTRUCT ps = new PAINTSTRUCT();
                        bool shouldDispose = false;
                        IntPtr hdc;

                        // When the message carries no DC, BeginPaint supplies one and it is
                        // written into WParam so the base painting below uses the same DC;
                        // EndPaint is then owed at the end.
                        if (m.WParam == IntPtr.Zero)
                        {
                            hdc = BeginPaint(this.Handle, ref ps);
                            m.WParam = hdc;
                            shouldDispose = true;
                        }
                        else
                        {
                            hdc = m.WParam;
                        }

                        IntPtr hrgn = CreateRectRgn(innerBorder.Left, innerBorder.Top, innerBorder.Right, innerBorder.Bottom);
                        // Clipping to innerBorder first limits the base control's own painting to
                        // that area, leaving the frame and button to the code below.
                        SelectClipRgn(hdc, hrgn);
                        base.WndProc(ref m);



                        // A new Graphics is made after each SelectClipRgn and disposed before the
                        // next, so every drawing step sees the current clip.
                        using (Graphics g = Graphics.FromHdc(hdc))
                        {

                            //INNER BORDER
                            if (this.Enabled)
                            {
                                // Enabled controls get an outline in the focus-dependent color;
                                // disabled ones have the whole inner area filled with it.
                                using (Pen p = new Pen(this.innerBorderColor))
                                    g.DrawRectangle(p, innerBorder);
                            }
                            else
                            {
                                using (SolidBrush p = new SolidBrush(this.innerBorderColor))
                                    g.FillRectangle(p, innerBorder);
                            }

                        }

                        //REMOVE REGIAO ANTERIOR
                        DeleteObject(hrgn);
                        // SelectClipRgn keeps its own copy of the region, so each previous handle
                        // can be deleted before a new one is created and selected.
                        hrgn = CreateRectRgn(dropDownBox.Left, dropDownBox.Top, dropDownBox.Right, dropDownBox.Bottom);
                        SelectClipRgn(hdc, hrgn);

                        using (Graphics g = Graphics.FromHdc(hdc))
                        {
                            using (Pen p = new Pen(this.innerBorderColor))
                                g.DrawRectangle(p, dropDownBox);
                        }

                        DeleteObject(hrgn);
                        hrgn = CreateRectRgn(buttonBox.Left, buttonBox.Top, buttonBox.Right, buttonBox.Bottom);
                        SelectClipRgn(hdc, hrgn);

                        using (Graphics g = Graphics.FromHdc(hdc))
                        {
                            //BUTTON
                            using (SolidBrush p = new SolidBrush(arrowColor))
                                g.FillRectangle(p, buttonBox);

                            using (SolidBrush p = new SolidBrush(this.outerBorderColor))
                                g.FillPolygon(p, arrow);
                        }

                        DeleteObject(hrgn);
                        // This region reaches well below the client area, so the outer frame is
                        // drawn without being cut off.
                        hrgn = CreateRectRgn(r.Left, r.Top, r.Right, r.Bottom * 5);
                        SelectClipRgn(hdc, hrgn);

                        using (Graphics g = Graphics.FromHdc(hdc))
                        {
                            using (Pen p = new Pen(this.outerBorderColor))
                                g.DrawRectangle(p, borderBox);
                        }

                        if (shouldDispose)
                        {
                            // Ends only the paint cycle begun above; a DC that arrived in WParam
                            // is left to its owner.
                            EndPaint(this.Handle, ref ps);
                        }

                        // The last region is deleted after the DC is released, as the ones before
                        // it were.
                        DeleteObject(hrgn);

                    }
                    else
                    {
                        base.WndProc(ref m);
                    }
                    break;

                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        public System.Drawing.Color ButtonColor
        {
            get
            {
                return buttonColor;
            }
            set
            {
                // Repaints only when the color really changes; the border color properties below
                // have no setter logic and take effect on the next repaint.
                if (buttonColor != value)
                {
                    buttonColor = value;
                    Invalidate();
                }
            }
        }
        public System.Drawing.Color DefaultBorderColor { get; set; }
        public System.Drawing.Color FocusedBorderColor { get; set; }
        public System.Drawing.Color DisabledBorderColor { get; set; }
        public System.Drawing.Color EnabledBorderColor { get; set; }
    }

}
