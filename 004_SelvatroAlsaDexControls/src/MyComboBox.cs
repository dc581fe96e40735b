/*
 * Provides a drop-down-list combo box that paints its own closed face and its list items: a
 * focus-dependent background, the selected item's text, a filled arrow button and a border. On
 * Windows, after the list opens, it replaces the list window's procedure through SetWindowLongPtr
 * so the mouse wheel scrolls by one item. It saves the old procedure in oldListWndProc and puts it
 * back when the list closes or is destroyed. A non-zero oldListWndProc means the list is hooked,
 * and DropDown skips hooking again until a restore clears it. Changes in focus and selection queue
 * Select(0, 0) so the shown text is never left selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace Selvatro.AlsaDex.Controls
{
    public class MyComboBox : ComboBox
    {
        /// <summary>
        /// Win32 entry points for finding the list window, sending it list box messages and
        /// swapping its window procedure.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string className, string windowTitle);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr CallWindowProc(IntPtr lpPrevWndFunc, IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage", SetLastError = true)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage", SetLastError = true)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref RECT lParam);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool GetComboBoxInfo(IntPtr hWnd, ref COMBOBOXINFO pcbi);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong", SetLastError = true)]
        static extern IntPtr SetWindowLong32(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr", SetLastError = true)]
        static extern IntPtr SetWindowLongPtr64(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        /// <summary>
        /// Win32 message, scroll and index values; GWL_WNDPROC selects the window procedure slot
        /// changed by SetWindowLongPtr.
        /// </summary>
        private const int WM_MOUSEWHEEL = 0x020A;
        private const int WHEEL_DELTA = 120;
        private const int WM_VSCROLL = 0x0115;
        private const int SB_LINEUP = 0;
        private const int SB_LINEDOWN = 1;
        private const int GWL_WNDPROC = -4;
        private const int WM_DESTROY = 0x0002;

        /// <summary>
        /// List box messages sent to the drop-down list window; GETTOPINDEX and SETTOPINDEX move
        /// the first visible item.
        /// </summary>
        private const int LB_GETTOPINDEX = 0x018E;
        private const int LB_GETCOUNT = 0x018B;
        private const int LB_GETITEMHEIGHT = 0x01A1;
        private const int LB_GETITEMRECT = 0x0198;
        private const int LB_SETTOPINDEX = 0x0197;

        /// <summary>
        /// Set by the focus handlers and read by OnPaint to pick the face and border colours.
        /// </summary>
        private bool hasFocus = false;
        private bool listando = false;
        /// <summary>
        /// OnSelectedIndexChanged raises its event only while both this flag and listando are
        /// false.
        /// </summary>
        private bool suppressSelectedIndexChanged = false;
        private System.Timers.Timer? searchTimer;
        private string? searchString;
        /// <summary>
        /// Shared by the closed face and the list items: left-aligned, vertically centred and
        /// word-wrapped like a text box.
        /// </summary>
        private TextFormatFlags flags = TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak | TextFormatFlags.Left | TextFormatFlags.VerticalCenter;
        private WndProcDelegate? newWndProc;
        /// <summary>
        /// The delegate is kept in a field so it is not garbage collected while the native list
        /// window still holds its function pointer.
        /// </summary>
        private WndProcDelegate? newListWndProc;
        /// <summary>
        /// Zero means the list is not hooked; any other value is the list's previous window
        /// procedure.
        /// </summary>
        private IntPtr oldListWndProc = IntPtr.Zero;
#pragma warning disable CS8618
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool VisibleEx
        {
            get
            {
                return this.Visible;
            }
            set
            {
                // Calls from another thread are marshalled to the UI thread with Invoke, which
                // blocks until SetVisibleCore has run there.
                if (this.InvokeRequired)
                {
                    base.Invoke(new Action(delegate
                    {
                        this.SetVisibleCore(value);
                    }));
                    return;
                }
                this.SetVisibleCore(value);
            }
        }

#pragma warning restore CS8618
        public MyComboBox()
        {
            // Owner-draw variable makes OnMeasureItem and OnDrawItem run per item, and UserPaint
            // routes the closed face through OnPaint.
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.FlatStyle = FlatStyle.Flat;
            this.IntegralHeight = true;
            this.FormattingEnabled = true;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.DropDown += MyComboBox_DropDown;
            this.DropDownClosed += MyComboBox_DropDownClosed;
        }

        private void MyComboBox_DropDownClosed(object? sender, EventArgs e)
        {
            (this as ComboBox)?.BeginInvoke(() => (this as ComboBox)?.Select(0, 0));
            // Restaura o WndProc original da ListBox quando o ComboBox fecha
            if (oldListWndProc != IntPtr.Zero)
            {
                // Looks up the list window that belongs to this control.
                IntPtr listHandle = GetListHandle();
                if (listHandle != IntPtr.Zero)
                {
                    SetWindowLongPtr(listHandle, GWL_WNDPROC, oldListWndProc);
                    oldListWndProc = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// The handler is async so the 100 ms delay lets the list window appear without blocking
        /// the UI thread.
        /// </summary>
        private async void MyComboBox_DropDown(object? sender, EventArgs e)
        {
            // The list's window procedure is swapped through user32, which only Windows has.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            await Task.Delay(100);
            // Gives up if the list closed during the delay or is already hooked, so the saved
            // original procedure is never overwritten with the custom one.
            if (!DroppedDown || oldListWndProc != IntPtr.Zero) return;
            IntPtr listHandle = GetListHandle();

            if (listHandle != IntPtr.Zero)
            {
                newListWndProc = CustomListWndProc;
                // SetWindowLongPtr returns the previous procedure, which is stored so other
                // messages can be forwarded to it and it can be restored later.
                oldListWndProc = SetWindowLongPtr(listHandle, GWL_WNDPROC, Marshal.GetFunctionPointerForDelegate(newListWndProc!));
                if (oldListWndProc == IntPtr.Zero)
                {
                    int error = Marshal.GetLastWin32Error();
                }

                int fontHeight = this.Font.Height + 2;
                int itemCount = Items.Count > 10 ? 10 : Items.Count;
                int difference = 5;
                // The height is the font height plus 2, times the item count capped at 10 with a
                // floor of 5. Example: Font.Height 15 gives 17; 3 items give 17 * 5 = 85, and 20
                // items give 17 * 10 = 170.
                DropDownHeight = fontHeight * Math.Max(itemCount, difference);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Both handlers post Select(0, 0) to run after the current message, and only while the
            // handle is live and the control is not disposed.
            this.SelectedValueChanged += (s, e) =>
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    BeginInvoke(new Action(() => Select(0, 0)));
                }
            };

            this.SelectedIndexChanged += (s, e) =>
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    BeginInvoke(new Action(() => Select(0, 0)));
                }
            };
        }


        private void CustomComboBox_HandleDestroyed(object? sender, EventArgs e)
        {
            // Restaura o WndProc original da ListBox quando o handle do ComboBox for destruído
            if (oldListWndProc != IntPtr.Zero)
            {
                // This searches top-level windows for the first one of class ComboLBox rather than
                // using GetListHandle, and it leaves oldListWndProc unchanged.
                IntPtr listHandle = FindWindowEx(IntPtr.Zero, IntPtr.Zero, "ComboLBox", null);
                if (listHandle != IntPtr.Zero)
                {
                    SetWindowLongPtr(listHandle, GWL_WNDPROC, oldListWndProc);
                }
            }
        }

        /// <summary>
        /// Wheel messages move the list's top index by one item per message, whatever the wheel
        /// delta. Returning zero keeps the list's own wheel handling from running, and other
        /// messages go to the saved procedure.
        /// </summary>
        private IntPtr CustomListWndProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (msg == WM_MOUSEWHEEL)
            {
                // Lida com a roda do mouse
                long delta = HIWORD(wParam) > 0 ? -1 : 1;
                IntPtr listHandle = GetListHandle();
                if (listHandle != IntPtr.Zero)
                {
                    long currentTopIndex = SendMessage(listHandle, LB_GETTOPINDEX, IntPtr.Zero, IntPtr.Zero).ToInt32();
                    long newTopIndex = currentTopIndex + delta;

                    // Limita os valores dentro dos índices válidos
                    if (newTopIndex < 0)
                        newTopIndex = 0;
                    // The new index is clamped to 0 through Items.Count - 1.
                    if (newTopIndex >= Items.Count)
                        newTopIndex = Items.Count - 1;

                    SendMessage(listHandle, LB_SETTOPINDEX, (IntPtr)newTopIndex, IntPtr.Zero);
                    return IntPtr.Zero;
                }
            }
            else
            {
                // Verifica se o ComboBox foi destruído
                if (msg == WM_DESTROY)
                {
                    // Restaura o WndProc original da ListBox quando o handle do ComboBox estiver sendo destruído
                    if (oldListWndProc != IntPtr.Zero)
                    {
                        IntPtr originalProc = oldListWndProc;
                        // On WM_DESTROY the original procedure is put back and the field is
                        // cleared before the message is forwarded.
                        SetWindowLongPtr(hWnd, GWL_WNDPROC, originalProc);
                        // The original procedure is kept locally so WM_DESTROY still reaches it.
                        oldListWndProc = IntPtr.Zero; // Reseta o ponteiro da WndProc original
                        return CallWindowProc(originalProc, hWnd, msg, wParam, lParam);
                    }
                }
            }

            // Chama o WndProc original para mensagens não tratadas ou se o Combo for destruído
            return CallWindowProc(oldListWndProc, hWnd, msg, wParam, lParam);
        }



        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // A negative index means no item is drawn, as for an empty edit part.
            if (e.Index < 0) return;

            e.DrawBackground();
            bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

            // Selected items get the base blue with white text; all others use the colours from
            // the event arguments.
            Color backColor = isSelected ? IMyControl.AzulBase : e.BackColor;
            Color itemFontColor = isSelected ? Color.White : e.ForeColor;

            using (SolidBrush backgroundColor = new SolidBrush(backColor))
            {
                e.Graphics.FillRectangle(backgroundColor, e.Bounds);
            }

            string text = GetItemText(Items[e.Index]);

            TextRenderer.DrawText(e.Graphics, text, e.Font, e.Bounds, itemFontColor, flags);

            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Returns the event arguments unchanged unless the state is selected or matches the exact
        /// disabled edit-field combination. In those cases it returns new arguments with that one
        /// bit toggled off and fixed colours.
        /// </summary>
        private static DrawItemEventArgs ChangeArgsForDrawItem(DrawItemEventArgs e)
        {
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State ^ DrawItemState.Selected,
                                                  Color.White, IMyControl.AzulBase);
            }
            else if (e.State == (DrawItemState.Disabled | DrawItemState.Default | DrawItemState.NoAccelerator | DrawItemState.NoFocusRect | DrawItemState.ComboBoxEdit))
            {
                e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State ^ DrawItemState.Disabled,
                                                Color.Black, IMyControl.Disabled);
            }

            return e;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // Nothing is measured when the control is sited, as in a designer, or for a negative
            // index, so the default height stays.
            if (Site != null || e.Index < 0) return;

            string text = GetItemText(Items[e.Index]);
            // The measurement is limited to the control width, so wrapped text reports the height
            // of all its lines.
            SizeF size = e.Graphics.MeasureString(text, Font, Width);

            int margin = Margin.Vertical;
            // Example: text wrapping to a height of 30 with a 3-pixel top and bottom margin gives
            // an item height of 36.
            e.ItemHeight = (int)size.Height + margin;

            e.ItemWidth = Width;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The face is the system control colour when disabled, the base blue when focused, and
            // BackColor otherwise.
            var backColor = !Enabled
            ? SystemColors.Control
            : hasFocus
            ? IMyControl.AzulBase
            : this.BackColor;

            // The text is black unless the control is enabled and focused, when it turns white to
            // contrast with the blue face.
            var fontColor = !Enabled || !hasFocus
               ? Color.Black
               : hasFocus
               ? Color.White
               : this.ForeColor;

            int arrowButtonWidth = SystemInformation.HorizontalScrollBarArrowWidth;
            // Example: Width 120, Height 24 and a 17-pixel arrow width give a face of (2, 2, 99,
            // 20) and an arrow button of (102, 2, 17, 21).
            Rectangle mainComponentBorder = new Rectangle(ClientRectangle.X + 2, ClientRectangle.Y + 2, // Adicionando 2 pixels de distância para esquerda e para cima
                                                           Width - arrowButtonWidth - 4, Height - 4); // Reduzindo a largura e altura em 4 pixels (2 de cada lado)

            Rectangle arrowButtonBorder = new Rectangle(mainComponentBorder.Right + 1,
                                                        mainComponentBorder.Y,
                                                        arrowButtonWidth,
                                                        mainComponentBorder.Height + 1);
            if (RightToLeft == RightToLeft.Yes)
            {
                // With the sample numbers above, right-to-left mirroring moves the face to x = 19
                // and the button to x = 1, and widens the button to 18.
                mainComponentBorder.X = ClientRectangle.Width - mainComponentBorder.Right;
                arrowButtonBorder.X = ClientRectangle.Width - arrowButtonBorder.Right;
                arrowButtonBorder.Width += 1;
            }


            using (SolidBrush buttonBrush = new SolidBrush(backColor))
            {
                e.Graphics.FillRectangle(buttonBrush, mainComponentBorder);
            }
            // A negative SelectedIndex leaves the face blank.
            if (SelectedIndex > -1)
            {
                string displayText = GetItemText(Items[SelectedIndex]);
                // Text is drawn into the main component area, left of the arrow button.
                TextRenderer.DrawText(e.Graphics, displayText, this.Font, mainComponentBorder, fontColor, flags);
            }

            PaintArrowButton(e.Graphics, arrowButtonBorder);

            // Desenhar borda personalizada
            if (hasFocus)
            {
                using (Pen borderPen = new Pen(IMyControl.AzulBase, 2)) // Cor da borda e espessura
                {
                    e.Graphics.DrawRectangle(borderPen, 0, 0, this.Width, this.Height);
                }
            }
            else
            {
                // Cor da borda quando o controle não está em foco
                using (Pen borderPen = new Pen(SystemColors.ActiveBorder, 2)) // Cor da borda e espessura
                {
                    e.Graphics.DrawRectangle(borderPen, 0, 0, this.Width, this.Height);
                }
            }
        }


        /// <summary>
        /// Fills the button area with the base blue, then draws a small white triangle pointing
        /// down around the area's centre.
        /// </summary>
        private void PaintArrowButton(Graphics g, Rectangle area)

        {
            var borderColor = !Enabled
               ? SystemColors.Control
               : IMyControl.AzulBase;

            // With centre (cx, cy), the triangle points are (cx-3, cy-2), (cx+4, cy-2) and (cx,
            // cy+2).
            Point triangle = new Point(area.Left + area.Width / 2, area.Top + area.Height / 2);
            Point[] p = new Point[3]
            {
                new Point(triangle.X-3,triangle.Y-2),
                new Point(triangle.X+4,triangle.Y-2),
                new Point(triangle.X,triangle.Y+2)
            };

            using (SolidBrush arrowButtonColor = new SolidBrush(IMyControl.AzulBase))
            {
                g.FillRectangle(arrowButtonColor, area);
            }

            using (SolidBrush buttonBrush = new SolidBrush(Color.White))
            {
                g.FillPolygon(buttonBrush, p);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Invalidating makes OnPaint redraw with the new focus colours. The posted Select(0,
            // 0) runs after the base focus handling, so any selection it makes is cleared.
            hasFocus = true;
            Invalidate();
            BeginInvoke(new Action(() => Select(0, 0)));
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            hasFocus = false;
            Invalidate();
            BeginInvoke(new Action(() => Select(0, 0)));
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!listando && !suppressSelectedIndexChanged)
            {
                base.OnSelectedIndexChanged(e);
            }
        }
        private static IntPtr SetWindowLongPtr(IntPtr hWnd, int nIndex, IntPtr dwNewLong)
        {
            // IntPtr.Size 8 means a 64-bit process, where user32 exports SetWindowLongPtr; a
            // 32-bit process uses SetWindowLong.
            if (IntPtr.Size == 8)
                return SetWindowLongPtr64(hWnd, nIndex, dwNewLong);
            return SetWindowLong32(hWnd, nIndex, dwNewLong);
        }
        private IntPtr GetListHandle()
        {
            COMBOBOXINFO info = new COMBOBOXINFO();
            // GetComboBoxInfo needs cbSize set before the call; if the call fails, zero is
            // returned and callers skip hooking or restoring.
            info.cbSize = Marshal.SizeOf(info);
            return GetComboBoxInfo(this.Handle, ref info) ? info.hwndList : IntPtr.Zero;
        }
        // Função auxiliar para obter a parte superior do wParam
        private static long HIWORD(IntPtr ptr)
        {
            // Shifts away the low word and casts to short, so the sign is kept. Example:
            // 0x00780000 gives 120 and 0xFF880000 gives -120.
            return (short)(ptr.ToInt64() >> 16);
        }

        #region Structs e Delegates
        /// <summary>
        /// Sequential layout matches the Win32 RECT and COMBOBOXINFO structures that
        /// GetComboBoxInfo fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct COMBOBOXINFO
        {
            public int cbSize;
            public RECT rcItem;
            public RECT rcButton;
            public int stateButton;
            public IntPtr hwndCombo;
            public IntPtr hwndItem;
            public IntPtr hwndList;
        }

        // Define o delegate do WndProc
        private delegate IntPtr WndProcDelegate(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        #endregion
    }
}
