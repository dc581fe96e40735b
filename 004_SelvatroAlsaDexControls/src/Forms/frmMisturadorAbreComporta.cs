/*
 * Asks an operator whether to open a mixer's gate once its batch is ready, and sends the resulting
 * command to a service through the socket client. TrataMisturador receives each Misturador update
 * and decides among three outcomes: hide the form and re-enable the main form's buttons, show the
 * prompt with those buttons disabled, or call Atua directly when the main form's config allows
 * production. The Sim and Não buttons both go through Escolha_Click, which routes to Atua or
 * HideMe. UI changes check InvokeRequired, so updates may arrive on threads other than the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Selvatro.Desktop.Entidades;
using Selvatro.Entidades;
using Selvatro.SocketClient;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls.Forms
{
    public partial class frmMisturadorAbreComporta : SelvatroForm
    {

        readonly IMainForm _mainForm;
        readonly ISocketClientService _socket;
        private Misturador? _misturador;
        private const string massaProntaPrompt =
            "Massa no misturador está pronta.\r\nAbrir comporta?";
        private const string pulmaoCheioPrompt =
            "Pulmão está cheio e a massa está pronta.\r\nAbrir a comporta mesmo assim?";
        public bool LiberaComporta { get; set; } = false;
        public frmMisturadorAbreComporta(ISocketClientService socketClient, IMainForm mainForm) :
            base(socketClient)
        {
            InitializeComponent();
            this.TopMost = true;
            _mainForm = mainForm;
            _socket = socketClient;
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Places the close button at the panel's top-right corner: the panel's right edge,
            // minus the button's width, the panel's right margin and the form's right padding.
            int newX = pnlForm.Location.X + pnlForm.Size.Width - btnClose.Width - pnlForm.Margin.Right - Padding.Right;
            int newY = pnlForm.Location.Y + pnlForm.Margin.Top + Padding.Top;
            btnClose.Location = new Point(newX, newY);
            btnClose.BringToFront();
        }

        public void TrataMisturador(Misturador? obj)
        {
            _misturador = obj;
            // Both coil numbers are needed to build the command, so without them there is nothing
            // to act on.
            if (_misturador?.CoilAbrirComporta == null || _misturador?.CoilMassaPronta == null)
            {
                Esconde_E_HabilitaBotoesMain();
                return;
            }
            // Equals(true, ...) treats both null and false as not ready.
            if (!Equals(true, _misturador.MassaPronta))
            {
                Esconde_E_HabilitaBotoesMain();
                return;
            }
            // Conferir se no nosso caso em que o pulmão está cheio e habilitado
            if (Visible)
                return;
            // true.Equals on a nullable yields true only for an exact true, so null counts as
            // false.
            bool pulmão_cheio = true.Equals(_misturador?.NivelPulmaoBloqueiaAbreComporta) && true.Equals(_misturador?.PulmaoCheio);
            string prompt = pulmão_cheio ? pulmaoCheioPrompt : massaProntaPrompt;
            if (lblMsg.InvokeRequired)
                lblMsg.Invoke(() => (lblMsg.Text = prompt));
            else
                lblMsg.Text = prompt;
            // These cases wait for the operator, and the main form's buttons stay disabled until
            // Esconde_E_HabilitaBotoesMain re-enables them.
            if (pulmão_cheio || true.Equals(_misturador?.UsuarioAbreComporta))
            {
                _mainForm?.EnableButtons(false);
                if (!Visible)
                {
                    if (InvokeRequired)
                        Invoke(() => Show());
                    else
                        Show();
                }
                return;
            }
            // With no confirmation needed, the gate is opened automatically, but only if
            // production is enabled.
            if (true.Equals(_mainForm?.LocalConfig.HabilitaProduzir))
            {
                Atua();
            }
        }

        private void Escolha_Click(object? sender, EventArgs e)
        {
            if (sender is not MyButton btn)
                return;
            if (_misturador?.CoilAbrirComporta == null || _misturador.CoilMassaPronta == null)
                return;
            if (btn.Name.Equals(btnSim.Name))
                Atua();
            else if (btn.Name.Equals(btnNao.Name))
                HideMe();
        }
        private void Atua() // Abre comporta de fato
        {
            // The value written to the gate coil, while the mass-ready coil is written 0 in the
            // same request.
            int valorComando = (int)(1);
            {
                if (_misturador == null ||
                    _misturador.CoilAbrirComporta == null || 
                    _misturador.CoilMassaPronta == null || 
                    _socket == null)
                        return;
                // The variable name is "M" followed by the coil number; for example, coil 12
                // becomes "M12".
                CLPSetup comportaOuC1 = new()
                {
                    Variavel = $"M{_misturador!.CoilAbrirComporta!.Value}",
                    Valor = valorComando
                };
                CLPSetup massaProntaOuC4 = new()
                {
                    Variavel = $"M{_misturador.CoilMassaPronta!.Value}",
                    Valor = 0
                };
                string msg;
                if (true.Equals(_misturador.NivelPulmaoBloqueiaAbreComporta) &&
                    true.Equals(_misturador.PulmaoCheio))
                    msg = $"Massa pronta mas pulmão cheio. Usuário liberou.";
                else
                    msg = $"Massa pronta. Usuário liberou.";
                // The type is sent as the assembly-qualified name of IEnumerable<CLPPosicao>, and
                // the CLPSetup items are stored in a List<CLPPosicao>, so CLPSetup must be
                // assignable to CLPPosicao.
                Integrador integrador = new Integrador()
                {
                    Action = Acao.Configurar,
                    Type = typeof(IEnumerable<CLPPosicao>).AssemblyQualifiedName!,
                    ObjetoUtf8 = new List<CLPPosicao> { comportaOuC1, massaProntaOuC4 }.ToJsonUtf8(),
                    Message = "Comando para " + _misturador!.Descricao + ": " + msg
                };
                if (User != null)
                {
                    integrador.UserName = User.UserName;
                    integrador.IDUsuario = User.Auto;
                }

                // Fire-and-forget: Atua returns before the send finishes, and the form is not
                // hidden here. A failed send is only reported through the event log and a message
                // box.
                _ = Task.Run(async () =>
                {
                    if (!await SendToService(integrador, false))
                    {
                        string txt = "Pedido para configurar NÃO foi enviado ao serviço";
                        RegistraEvento(txt, icon: MessageBoxIcon.Information);
                        MyMessageBox.Show(txt,
                            "ERRO",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
                );
            }
        }
        private void Status(string msg,
            [CallerMemberName] String origem = "",
            [CallerLineNumber] Int32 line = 0

            )
        {
            // Avoids touching the label before its handle exists or after it is disposed, which
            // Invoke would not allow.
            if (!lblEvento.IsHandleCreated || lblEvento.IsDisposed)
                return;
            if (lblEvento.InvokeRequired)
                lblEvento.Invoke(() => (lblEvento.Text = msg));
            else
                lblEvento.Text = msg;
            Message(msg, origem, line);
        }

        private void HideMe()
        {
            if (InvokeRequired)
                Invoke(() => Hide());
            else
                Hide();
        }
        /// <summary>
        /// Undoes the EnableButtons(false) applied when the prompt was shown.
        /// </summary>
        private void Esconde_E_HabilitaBotoesMain()
        {
            _mainForm?.EnableButtons(true);
            if (Visible)
                HideMe();
        }
    }
}
