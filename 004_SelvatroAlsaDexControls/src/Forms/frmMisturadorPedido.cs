/*
 * Form that asks a mixer to repeat its batch a chosen number of times. The constructor preloads
 * the count from the mixer, clamped to the 1 to 999 range of the spinner. Pedido turns the count
 * into an Integrador SEND that carries a CLPPosicao and the current user. The button sends the
 * request through SendToService and closes the form only when the send succeeds.
 */
using Selvatro.Desktop.Entidades;
using Selvatro.Entidades;
using Selvatro.SocketClient;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls.Forms
{
    /// <summary>
    /// Pedido de produção do misturador: quantas vezes o traço será repetido, escrito no register
    /// de repetições do misturador (MW{RegisterRepeticoes}).
    /// </summary>
    public class frmMisturadorPedido : SelvatroForm
    {
        readonly IMainForm _mainForm;
        readonly Misturador _misturador;

        private MyLabel lblTitulo;
        private MyLabel lblRepeticoes;
        private NumericUpDown numRepeticoes;
        private MyButton btnEnviar;

        public frmMisturadorPedido(ISocketClientService socketClient, IMainForm mainForm, Misturador misturador)
            : base(socketClient)
        {
            _mainForm = mainForm;
            _misturador = misturador;
            InitializeComponent();
            lblTitulo.Text = $"Pedido de produção: {misturador?.Descricao}";
            // Clamping avoids the exception NumericUpDown throws for out-of-range values; for
            // example, Repeticoes of 0 or null shows 1, and 1500 shows 999.
            numRepeticoes.Value = Math.Max(numRepeticoes.Minimum, Math.Min(numRepeticoes.Maximum, misturador?.Repeticoes ?? 1));
            TopMost = true;
        }

        /// <summary>
        /// Monta a escrita do número de repetições; null quando o misturador não tem o register.
        /// </summary>
        public Integrador? Pedido(int repeticoes)
        {
            if (_misturador?.RegisterRepeticoes == null) return null;
            // For example, RegisterRepeticoes 40 gives Variavel "MW40", carrying the chosen count.
            var comando = new CLPPosicao
            {
                Valor = repeticoes,
                Variavel = $"MW{_misturador.RegisterRepeticoes}"
            };
            var integrador = new Integrador
            {
                Action = Acao.SEND,
                Type = typeof(CLPPosicao).AssemblyQualifiedName,
                ObjetoUtf8 = comando.ToJsonUtf8(),
                Message = $"Comando para {_misturador.Descricao}: produzir {repeticoes} traço(s)"
            };
            // The main form's user takes precedence and the form's own User is the fallback; with
            // neither, the request goes out without UserName or IDUsuario.
            var usuario = _mainForm?.Usuario ?? User;
            if (usuario != null)
            {
                integrador.UserName = usuario.UserName;
                integrador.IDUsuario = usuario.Auto;
            }
            return integrador;
        }

        private async void btnEnviar_Click(object? sender, EventArgs e)
        {
            var integrador = Pedido((int)numRepeticoes.Value);
            if (integrador == null)
            {
                MyMessageBox.Show(this, $"{_misturador?.Descricao} não tem register de repetições configurado", "Pedido de produção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The button stays disabled while the send is awaited, so a second click can't queue
            // another request; it is re-enabled only when the send fails.
            btnEnviar.Enabled = false;
            if (await SendToService(integrador, true))
                Close();
            else
                btnEnviar.Enabled = true;
        }

        private void InitializeComponent()
        {
            lblTitulo = new MyLabel();
            lblRepeticoes = new MyLabel();
            numRepeticoes = new NumericUpDown();
            btnEnviar = new MyButton();
            SuspendLayout();

            lblTitulo.Location = new Point(10, 10);
            lblTitulo.Name = "lblTitulo";
            lblTitulo.Size = new Size(330, 34);
            lblTitulo.ForeColor = IMyControl.AzulBase;

            lblRepeticoes.Location = new Point(10, 60);
            lblRepeticoes.Name = "lblRepeticoes";
            lblRepeticoes.Size = new Size(200, 30);
            lblRepeticoes.Text = "Repetições (traços)";

            numRepeticoes.Location = new Point(220, 58);
            numRepeticoes.Name = "numRepeticoes";
            numRepeticoes.Size = new Size(100, 30);
            numRepeticoes.Minimum = 1;
            numRepeticoes.Maximum = 999;

            btnEnviar.Location = new Point(190, 110);
            btnEnviar.Name = "btnEnviar";
            btnEnviar.Size = new Size(150, 40);
            btnEnviar.Text = "Enviar";
            btnEnviar.Click += btnEnviar_Click;

            ClientSize = new Size(380, 165);
            Controls.Add(lblTitulo);
            Controls.Add(lblRepeticoes);
            Controls.Add(numRepeticoes);
            Controls.Add(btnEnviar);
            Name = "frmMisturadorPedido";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Pedido de produção";
            MouseDown += Form_MouseDown;
            MouseMove += Form_MouseMove;
            MouseUp += Form_MouseUp;
            ResumeLayout(false);
        }
    }
}
