/*
 * Builds a modal message box in code. The constructor lays out an optional icon, a wrapping label
 * and a right-to-left row of buttons taken from the MessageBoxButtons value. It sizes the window
 * to the wider of the text and the buttons and centres it horizontally at the height
 * MyMessageBox.NextTopWindow returns. Show creates the box, shows it modally and disposes it. From
 * OnHandleCreated until OnFormClosed the form is registered in MyMessageBox.Boxes.
 */
namespace Selvatro.AlsaDex.Controls.FlexibleMbox
{
    /// <summary>
    /// The styled message box behind MyMessageBox: text in MyMessageBox.FONT, the icon and buttons
    /// of a MessageBox, sized to its text (up to 70% of the screen wide) and placed below the boxes
    /// already open (MyMessageBox.Boxes, keyed by Handle).
    /// </summary>
    public class FlexibleMessageForm : Form
    {
        private FlexibleMessageForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.White;
            Font = MyMessageBox.FONT;
            Padding = new Padding(3);
            Text = caption ?? string.Empty;
            StartPosition = FormStartPosition.Manual;

            var tela = Screen.PrimaryScreen.WorkingArea;
            // This cap applies twice: the label may be at most 100 px narrower than it, and the
            // window never grows wider than it.
            int larguraMaxima = (int)(tela.Width * Notificacao.MAX_WIDTH_FACTOR);
            var imagem = Icone(icon);
            // With an icon, the text starts at x 64 to clear the 32 px picture at x 16; without
            // one, it starts at x 16.
            var texto = new Label
            {
                Text = text ?? string.Empty,
                AutoSize = true,
                MaximumSize = new Size(larguraMaxima - 100, (int)(tela.Height * Notificacao.MAX_HEIGHT_FACTOR) - 120),
                ForeColor = IMyControl.AzulBase,
                Location = new Point(imagem is null ? 16 : 64, 16),
            };
            Controls.Add(texto);
            if (imagem != null)
                Controls.Add(new PictureBox { Image = imagem.ToBitmap(), SizeMode = PictureBoxSizeMode.Zoom, Size = new Size(32, 32), Location = new Point(16, 16) });

            var painel = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 50, Padding = new Padding(6) };
            var resultados = Resultados(buttons);
            var botoes = new MyButton[resultados.Length];
            // Buttons are added last to first into a right-to-left panel, so resultados[0] ends up
            // leftmost; for example, YesNo reads Sim, then Não.
            for (int i = resultados.Length - 1; i >= 0; i--)
            {
                botoes[i] = new MyButton { Text = Rotulo(resultados[i]), DialogResult = resultados[i], Size = new Size(100, 36) };
                painel.Controls.Add(botoes[i]);
            }
            Controls.Add(painel);
            // MessageBoxDefaultButton values are 0, 0x100, 0x200 and 0x300, so shifting by 8 gives
            // an index from 0 to 3, and Math.Min keeps it inside the array. For example, Button3
            // on OKCancel gives min(1, 2) = 1, which is Cancel.
            var padrao = botoes[Math.Min(botoes.Length - 1, (int)defaultButton >> 8)];
            AcceptButton = padrao;
            // Escape answers Cancel, or the only button there is.
            CancelButton = botoes.Length == 1 ? botoes[0] : Array.Find(botoes, m => m.DialogResult == DialogResult.Cancel);

            // Example: a 300 px label at x 64 needs 388, and two buttons need 2*106+24 = 236. The
            // larger value, raised to at least 280 and held to at most larguraMaxima, becomes the
            // client width.
            int larguraTexto = texto.PreferredSize.Width + texto.Left + 24;
            int larguraBotoes = resultados.Length * 106 + 24;
            // The height is the label height (at least the icon's 32), plus 32 for margins, plus
            // the 50 px button panel.
            ClientSize = new Size(Math.Min(larguraMaxima, Math.Max(280, Math.Max(larguraTexto, larguraBotoes))),
                Math.Max(texto.PreferredSize.Height, 32) + 32 + painel.Height);
            // Width is the outer width after ClientSize has been set, so the centring includes the
            // border.
            Location = new Point(tela.Left + (tela.Width - Width) / 2, tela.Top + MyMessageBox.NextTopWindow());
            ActiveControl = padrao;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The key is the Handle, which exists only from this point; OnFormClosed removes the
            // same key.
            MyMessageBox.Boxes[Handle] = this;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // TryRemove returns false instead of throwing when the key is already gone.
            MyMessageBox.Boxes.TryRemove(Handle, out _);
            base.OnFormClosed(e);
        }

        public static DialogResult Show(IWin32Window? owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // using disposes the form once ShowDialog returns, because closing a modal form hides
            // it but does not dispose it.
            using var box = new FlexibleMessageForm(text, caption, buttons, icon, defaultButton);
            // Without an owner, ShowDialog takes the active window as its owner.
            return owner is null ? box.ShowDialog() : box.ShowDialog(owner);
        }

        /// <summary>
        /// Any value not listed, OK included, yields a single OK button.
        /// </summary>
        private static DialogResult[] Resultados(MessageBoxButtons buttons) => buttons switch
        {
            MessageBoxButtons.OKCancel => [DialogResult.OK, DialogResult.Cancel],
            MessageBoxButtons.AbortRetryIgnore => [DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore],
            MessageBoxButtons.YesNoCancel => [DialogResult.Yes, DialogResult.No, DialogResult.Cancel],
            MessageBoxButtons.YesNo => [DialogResult.Yes, DialogResult.No],
            MessageBoxButtons.RetryCancel => [DialogResult.Retry, DialogResult.Cancel],
            _ => [DialogResult.OK],
        };

        /// <summary>
        /// OK and any result not listed get the label OK.
        /// </summary>
        private static string Rotulo(DialogResult resultado) => resultado switch
        {
            DialogResult.Cancel => "Cancelar",
            DialogResult.Abort => "Abortar",
            DialogResult.Retry => "Repetir",
            DialogResult.Ignore => "Ignorar",
            DialogResult.Yes => "Sim",
            DialogResult.No => "Não",
            _ => "OK",
        };

        /// <summary>
        /// Other icons, None included, give null, which leaves out the picture and moves the text
        /// left.
        /// </summary>
        private static Icon? Icone(MessageBoxIcon icon) => icon switch
        {
            MessageBoxIcon.Error => SystemIcons.Error,
            MessageBoxIcon.Question => SystemIcons.Question,
            MessageBoxIcon.Warning => SystemIcons.Warning,
            MessageBoxIcon.Information => SystemIcons.Information,
            _ => null,
        };
    }
}
