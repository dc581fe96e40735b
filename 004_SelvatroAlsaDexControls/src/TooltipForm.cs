/*
 * Builds a borderless, topmost white window with a 25-pixel close button in its top-right corner,
 * and lets the window be dragged by its background. OnShown places the button once the final
 * client width is known. The three mouse handlers share mouseDown and lastLocation to move the
 * window while the mouse button is held.
 */
using System.ComponentModel;

namespace Selvatro.AlsaDex.Controls
{
    /// <summary>
    /// Janela pequena, sem borda e sempre à frente, como uma dica: botão de fechar no canto e arrastável pelo fundo.
    /// </summary>
    public class TooltipForm : Form
    {
        /// <summary>
        /// Its Click runs the virtual btnClose_Click, so an override in a subclass replaces the
        /// plain Close.
        /// </summary>
        protected internal ButtonIcon btnClose;

        private bool mouseDown;
        private Point lastLocation;

        public TooltipForm()
        {
            btnClose = new ButtonIcon();
            SuspendLayout();
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClose.BackColor = Color.Transparent;
            btnClose.BackgroundImageLayout = ImageLayout.Zoom;
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Margin = new Padding(0);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(25, 25);
            btnClose.TabIndex = 1000;
            btnClose.Click += (s, e) => btnClose_Click(s, e);

            // With no automatic scaling, the fixed 25×25 button keeps its size.
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Font = IMyControl.Font;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            Controls.Add(btnClose);
            ResumeLayout(false);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The button is placed from the actual width, so a client width of 300 puts it at x
            // 275, and the Right anchor keeps it there on later resizes.
            btnClose.Location = new Point(ClientSize.Width - btnClose.Width, 0);
            btnClose.BringToFront();
        }

        /// <summary>
        /// Fecha a janela
        /// </summary>
        protected internal virtual void btnClose_Click(object? sender, EventArgs e) => Close();

        /// <summary>
        /// Define a dica de <paramref name="control"/> (a mesma dica compartilhada dos formulários Selvatro).
        /// </summary>
        public static void SetToolTip(Control control, string texto) => SelvatroForm.SetToolTip(control, texto);

        protected internal virtual void Form_MouseDown(object? sender, MouseEventArgs e)
        {
            mouseDown = true;
            lastLocation = e.Location;
        }

        protected internal virtual void Form_MouseMove(object? sender, MouseEventArgs e)
        {
            if (!mouseDown) return;
            // The window moves by the cursor's drift from lastLocation. If the window is at
            // (100,100), the button went down at (10,5) and the cursor is now at (15,8), the
            // window goes to (105,103), so the grabbed point stays under the cursor.
            Location = new Point(Location.X - lastLocation.X + e.X, Location.Y - lastLocation.Y + e.Y);
            Update();
        }

        protected internal virtual void Form_MouseUp(object? sender, MouseEventArgs e) => mouseDown = false;
    }
}
