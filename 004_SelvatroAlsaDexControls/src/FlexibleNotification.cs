namespace Selvatro.AlsaDex.Controls
{
    /// <summary>
    /// Aviso que some sozinho (toast): janela sem borda no canto inferior direito da tela do dono,
    /// empilhada acima das que ainda estão abertas.
    /// </summary>
    public class FlexibleNotification : Form
    {
        static readonly List<FlexibleNotification> abertas = new List<FlexibleNotification>();

        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public Label Caption { get; } = new Label();
        public Label Texto { get; } = new Label();

        FlexibleNotification(int milisecondsToDisapear, string text, string caption, MessageBoxIcon icon)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            BackColor = IMyControl.AzulBase;
            ForeColor = Color.White;
            Padding = new Padding(8);
            Font = Notificacao.FONT;

            int largura = (int)(Screen.PrimaryScreen.WorkingArea.Width * Notificacao.MAX_WIDTH_FACTOR / 2);
            Texto.Text = text;
            Texto.Dock = DockStyle.Fill;
            Texto.TextAlign = ContentAlignment.MiddleLeft;
            Caption.Text = caption;
            Caption.Dock = DockStyle.Top;
            Caption.Font = new Font(Notificacao.FONT, FontStyle.Bold);
            Caption.Height = Caption.Font.Height + 4;
            Controls.Add(Texto);
            Controls.Add(Caption);

            var icone = Icone(icon);
            if (icone is not null)
                Controls.Add(new PictureBox { Image = icone.ToBitmap(), Dock = DockStyle.Left, Width = 40, SizeMode = PictureBoxSizeMode.CenterImage });

            Size medida = TextRenderer.MeasureText(text ?? string.Empty, Font, new Size(largura - 60, 0), TextFormatFlags.WordBreak);
            int altura = Math.Min(medida.Height + Caption.Height + Padding.Vertical + 8,
                (int)(Screen.PrimaryScreen.WorkingArea.Height * Notificacao.MAX_HEIGHT_FACTOR));
            Size = new Size(largura, Math.Max(altura, 60));

            timer.Interval = Math.Max(1, milisecondsToDisapear);
            timer.Tick += (s, e) => Close();
            Click += (s, e) => Close();
            Texto.Click += (s, e) => Close();
        }

        static Icon? Icone(MessageBoxIcon icon) => icon switch
        {
            MessageBoxIcon.Error => SystemIcons.Error,
            MessageBoxIcon.Warning => SystemIcons.Warning,
            MessageBoxIcon.Information => SystemIcons.Information,
            MessageBoxIcon.Question => SystemIcons.Question,
            _ => null
        };

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            timer.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timer.Stop();
            timer.Dispose();
            lock (abertas) abertas.Remove(this);
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Mostra <paramref name="text"/> por <paramref name="milisecondsToDisapear"/> ms na tela de <paramref name="owner"/>.
        /// </summary>
        public static FlexibleNotification? Show(int milisecondsToDisapear, Form owner, string text, string caption, MessageBoxIcon icon)
        {
            if (owner is not null && (owner.IsDisposed || owner.Disposing)) owner = null;
            if (owner is not null && owner.InvokeRequired)
                return (FlexibleNotification?)owner.Invoke(new Func<FlexibleNotification?>(() => Show(milisecondsToDisapear, owner, text, caption, icon)));

            var n = new FlexibleNotification(milisecondsToDisapear, text, caption, icon);
            var tela = owner is not null ? Screen.FromControl(owner).WorkingArea : Screen.PrimaryScreen.WorkingArea;
            int bottom = tela.Bottom - 10;
            lock (abertas)
            {
                foreach (var aberta in abertas) bottom -= aberta.Height + 5;
                abertas.Add(n);
            }
            n.Location = new Point(tela.Right - n.Width - 10, Math.Max(tela.Top, bottom - n.Height));
            n.Show();
            return n;
        }
    }
}
