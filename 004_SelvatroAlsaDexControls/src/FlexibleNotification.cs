/*
 * A toast that closes itself. The constructor styles a borderless top-most window
 * (IMyControl.Laranja for errors, AzulBase otherwise), sizes it to a wrapping label, and wires
 * clicks and a timer to Close. Show places the window in a corner and starts the timer. Closing
 * disposes the timer and then the form, so each instance is shown once.
 */
namespace Selvatro.AlsaDex.Controls
{
    /// <summary>
    /// A toast: a small window at the bottom right of its owner (or of the screen) with a caption,
    /// an icon and a text, that closes by itself after the given time or on a click.
    /// </summary>
    public class FlexibleNotification : Form
    {
        private readonly System.Windows.Forms.Timer timer = new();

        private FlexibleNotification(int milisecondsToDisapear, string text, string caption, MessageBoxIcon icon)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            BackColor = icon == MessageBoxIcon.Error ? IMyControl.Laranja : IMyControl.AzulBase;
            ForeColor = Color.White;
            Padding = new Padding(8);
            // Half the width cap of the message box; a height of 0 in MaximumSize means no height
            // limit, so long text wraps and the window grows downward.
            var largura = (int)(Screen.PrimaryScreen.WorkingArea.Width * Notificacao.MAX_WIDTH_FACTOR / 2);
            var rotulo = new Label
            {
                Text = $"{caption}\n{text}",
                Font = Notificacao.FONT,
                AutoSize = true,
                MaximumSize = new Size(largura, 0),
                Location = new Point(8, 8),
            };
            Controls.Add(rotulo);
            ClientSize = new Size(rotulo.PreferredSize.Width + 16, rotulo.PreferredSize.Height + 16);
            rotulo.Click += (s, e) => Close();
            Click += (s, e) => Close();
            // Timer rejects an interval below 1, so Math.Max raises 0 or a negative value to 1,
            // which closes the toast on the first tick.
            timer.Interval = Math.Max(1, milisecondsToDisapear);
            timer.Tick += (s, e) => Close();
        }

        public static void Show(int milisecondsToDisapear, Form owner, string text, string caption, MessageBoxIcon icon)
        {
            var notificacao = new FlexibleNotification(milisecondsToDisapear, text, caption, icon);
            // owner.Bounds is in screen coordinates, so the toast sits 10 px in from the owner's
            // bottom-right corner; a null or disposed owner falls back to the primary screen's
            // working area.
            var area = owner is null || owner.IsDisposed ? Screen.PrimaryScreen.WorkingArea : owner.Bounds;
            notificacao.Location = new Point(area.Right - notificacao.Width - 10, area.Bottom - notificacao.Height - 10);
            notificacao.Show();
            // The timer starts only after Show, so the countdown runs from the moment the toast
            // appears.
            notificacao.timer.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timer.Dispose();
            base.OnFormClosed(e);
            Dispose();
        }
    }
}
