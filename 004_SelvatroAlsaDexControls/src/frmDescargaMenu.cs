/*
 * Shows the state of one discharge unit (an IBalanca) and sends its commands to a PLC through the
 * socket service. Assigning Descarga refreshes toggles, status icons, the title and which optional
 * controls are visible; each click handler turns a toggle state into a CLPPosicao, wraps it in an
 * Integrador message and sends it with SendToService, then logs the outcome and shows an error box
 * on failure. The form size and the interrupt button position are captured once after handles
 * exist, and hiding the limit label shrinks the form and moves the button up by the label's
 * height.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Seldabex.Tools;
using Selvatro.Entidades;
using Selvatro.SocketClient;
using System.Threading.Tasks;

namespace Selvatro.AlsaDex.Controls
{
    public partial class frmDescargaMenu : SelvatroFormRounded
    {
        /// <summary>
        /// Form size captured in OnHandleCreated; while null, lblLimiteCargaManual_VisibleChanged
        /// does nothing.
        /// </summary>
        private Size? original;
        /// <summary>
        /// Interrupt button location, captured once by the label's HandleCreated or LocationChanged
        /// handler; a value of (0,0) is treated as not yet captured and is overwritten.
        /// </summary>
        private Point? originalBtnInterrupt;

        /// <summary>
        /// ServiceClient para comunicar com serviço
        /// </summary>
        private readonly ISocketClientService socketClientService;
        
        private IBalanca _descarga;
        /// <summary>
        /// Every assignment, including the same object again or null, runs SetDescarga, so
        /// assigning is how callers refresh the whole UI.
        /// </summary>
        public IBalanca Descarga 
        { 
            get => _descarga; 
            set
            {
                _descarga = value;
                SetDescarga();
            }
        }
        /// <summary>
        /// With this constructor socketClientService stays null, so every click handler returns
        /// before sending anything.
        /// </summary>
        public frmDescargaMenu()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// The service is passed to the base form and also kept here, where the click handlers
        /// require it to be non-null.
        /// </summary>
        public frmDescargaMenu(ISocketClientService socketClientService) : base(socketClientService)
        {
            InitializeComponent();

            this.socketClientService = socketClientService;
            Initialize();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            lblLimiteCargaManual.HandleCreated += LblLimiteCargaManualCreated;
            lblLimiteCargaManual.LocationChanged += LblLimiteCargaManualLocationChanged;
            // Taken here, after the handle exists, as the full-height size that
            // lblLimiteCargaManual_VisibleChanged restores or shrinks from.
            original = Size;
        }

        /// <summary>
        /// Records the button position the first time the label moves; after the assignment the
        /// value always has a value, so the handler detaches after its first run.
        /// </summary>
        private void LblLimiteCargaManualLocationChanged(object sender, EventArgs e)
        {
            if (!originalBtnInterrupt.HasValue || (originalBtnInterrupt.Value.X == 0 && originalBtnInterrupt.Value.Y == 0))
            {
                originalBtnInterrupt = btnInterrompe.Location;
            }
            if (originalBtnInterrupt.HasValue)
            {
                lblLimiteCargaManual.LocationChanged -= LblLimiteCargaManualLocationChanged;
            }
        }

        /// <summary>
        /// Same capture as the LocationChanged handler; whichever runs second keeps the stored
        /// position unless it is (0,0), and this one also detaches after one run.
        /// </summary>
        private void LblLimiteCargaManualCreated(object sender, EventArgs e)
        {
            if (!originalBtnInterrupt.HasValue || (originalBtnInterrupt.Value.X == 0 && originalBtnInterrupt.Value.Y == 0))
            {
                originalBtnInterrupt = btnInterrompe.Location;
            }
            if (originalBtnInterrupt.HasValue)
            {
                lblLimiteCargaManual.HandleCreated -= LblLimiteCargaManualCreated;
            }
        }

        /// <summary>
        /// Loads both icons from paths relative to the working directory; index 0 is the animated
        /// running icon and index 1 the static stopped icon, the indices SetDescarga chooses
        /// between, and one Image instance is shared by all three boxes.
        /// </summary>
        private void Initialize()
        {
            SetToolTip(btnClose, "Fechar descarga");
            var iNominal_p = Image.FromFile(@"Imagens\Ícones de funcionamento animados\funcionamento_nominal_pequeno.gif");
            statusAbertura.ImageInsert(0, iNominal_p, "Em operação");
            statusInsuflador.ImageInsert(0, iNominal_p, "Em operação");
            statusVibrador.ImageInsert(0, iNominal_p, "Em operação");
            var iInativo_p = Image.FromFile(@"Imagens\Ícones de funcionamento estáticos\funcionamento_nominal_estatico_pequeno.png");
            statusAbertura.ImageInsert(1, iInativo_p, "Parado");
            statusInsuflador.ImageInsert(1, iInativo_p, "Parado");
            statusVibrador.ImageInsert(1, iInativo_p, "Parado");

            SetToolTip(txtLimiteCLP, "Valor atual para limite de carga manual");
            SetToolTip(txtLimiteEnviar, "Defina valor para limite de carga manual");
            SetToolTip(chkLimiteCargaManual, "Comando para carga manual com limite");
        }

        /// <summary>
        /// Nullable flags are tested with true.Equals or false.Equals, so a null flag counts as not
        /// set.
        /// </summary>
        private void SetDescarga()
        {
            HabilitaInterrupcao();

            // With no unit the limit controls are left as they were, because this branch returns
            // before the limit section.
            if (_descarga == null)
            {
                lblTop.Text = "DESCARGA";
                tglPausa.Checked = false;
                tglComporta.Checked = false;
                statusAbertura.ImageIndex = 1;
                tglVib.VisibleEx = false;
                lblVib.VisibleEx = false;
                statusVibrador.VisibleEx = false;
                tglIns.VisibleEx = false;
                lblIns.VisibleEx = false;
                statusInsuflador.VisibleEx = false;
                return;
            }
            lblTop.Text = _descarga.Descricao?.ToUpper();
            tglPausa.Checked = _descarga.Pausa ?? false;
            tglComporta.Checked = _descarga.Valvula;
            // Open valve shows the running icon (index 0), closed shows the stopped one (index 1).
            statusAbertura.ImageIndex = _descarga.Valvula ? 0 : 1;

            if (true.Equals(_descarga.UsaVibrador))
            {
                tglVib.VisibleEx = true;
                lblVib.VisibleEx = true;
                tglVib.Checked = _descarga.VibradorUI;
                statusVibrador.VisibleEx = true;
                statusVibrador.ImageIndex = _descarga.Vibrador ? 0 : 1;
            }
            else
            {
                tglVib.VisibleEx = false;
                lblVib.VisibleEx = false;
                statusVibrador.VisibleEx = false;
            }

            if (true.Equals(_descarga.UsaInsuflador))
            {
                tglIns.VisibleEx = true;
                lblIns.VisibleEx = true;
                tglIns.Checked = _descarga.InsufladorUI;
                statusInsuflador.VisibleEx = true;
                statusInsuflador.ImageIndex = _descarga.Insuflador ? 0 : 1;
            }
            else
            {
                tglIns.VisibleEx = false;
                lblIns.VisibleEx = false;
                statusInsuflador.VisibleEx = false;
            }

            // Unless the limit feature is enabled, every limit control is hidden and the rest of
            // the method is skipped.
            if (!true.Equals(_descarga.HabilitaLimiteCargaManual))
            {
                lblLimiteCargaManual.VisibleEx = false;
                chkLimiteCargaManual.VisibleEx = false;
                lblLimiteCargaManual.VisibleEx = false;
                chkLimiteCargaManual.VisibleEx = false;
                txtLimiteCLP.VisibleEx = false;
                txtLimiteEnviar.VisibleEx = false;
                return;
            }

            // Passes only when the activation register object exists and its ErroCadastro is
            // false; the checkbox is checked only when its Valor equals exactly 1.
            if (false.Equals(_descarga.LimiteDescargaManualAcionamento?.ErroCadastro))
            {
                lblLimiteCargaManual.VisibleEx = true;
                chkLimiteCargaManual.VisibleEx = true;
                chkLimiteCargaManual.Checked = decimal.One.Equals(_descarga.LimiteDescargaManualAcionamento.Valor);
            }
            else
            {
                lblLimiteCargaManual.VisibleEx = false;
                chkLimiteCargaManual.VisibleEx = false;
            }

            // Runs after the activation block and can undo it: with a valid value register but a
            // bad activation register the label and text boxes show while the checkbox stays
            // hidden, and with a bad value register everything is hidden even if activation was
            // valid.
            if (false.Equals(_descarga.LimiteDescargaManualValor?.ErroCadastro))
            {
                lblLimiteCargaManual.VisibleEx = true;
                txtLimiteEnviar.VisibleEx = true;
                txtLimiteCLP.VisibleEx = true;
                txtLimiteCLP.Text = _descarga.LimiteDescargaManualValor.Valor?.ToString();
            }
            else
            {
                lblLimiteCargaManual.VisibleEx = false;
                chkLimiteCargaManual.VisibleEx = false;
                txtLimiteCLP.VisibleEx = false;
                txtLimiteEnviar.VisibleEx = false;
            }
        }

        /// <summary>
        /// Enables the button only while Descarregando is true and disables it otherwise; when the
        /// wanted state already matches, it returns without touching the control.
        /// </summary>
        private void HabilitaInterrupcao()
        {
            bool habilita;

            if (this._descarga == null)
            {
                this.btnInterrompe.Enabled = false;
                habilita = false;
            }
            else if (true.Equals(this._descarga.Descarregando))
            {
                if (this.btnInterrompe.Enabled == false)
                    habilita = true;
                else
                    return;
            }
            else if (this.btnInterrompe.Enabled == true)
                habilita = false;
            else
                return;

            // Invoke moves the change to the UI thread when SetDescarga is reached from another
            // thread.
            if (this.btnInterrompe.InvokeRequired)
                this.btnInterrompe.Invoke(new Func<bool>(() => this.btnInterrompe.Enabled = habilita));
            else
                this.btnInterrompe.Enabled = habilita;
        }

        /// <summary>
        /// Always sends true to the interrupt coil; this form never sends the matching false.
        /// </summary>
        private async void btnInterrompe_Click(object sender, EventArgs e)
        {
            if (_descarga == null || _descarga.CoilInterrupcao == null || socketClientService == null)
                return;
            await EnviaComando(valor: true, coil: _descarga.CoilInterrupcao.Value, mecanismo: "interromper");
        }

        private async void tglPausa_Click(object sender, EventArgs e)
        {
            if (_descarga == null || _descarga.CoilPausa == null || socketClientService == null)
                return;
            // Checked already holds the state after the click, so that new state is what gets
            // sent.
            await EnviaComando(valor: tglPausa.Checked, coil: _descarga.CoilPausa.Value, mecanismo: "pausa");
        }

        private async void tglComporta_Click(object sender, EventArgs e)
        {
            if (_descarga == null || _descarga.CoilAberturaUI == null || socketClientService == null)
                return;
            await EnviaComando(valor: tglComporta.Checked, coil: _descarga.CoilAberturaUI.Value, mecanismo: "comporta");
        }

        private async void tglVib_Click(object sender, EventArgs e)
        {
            if (_descarga == null || _descarga.CoilVibradorUI == null || socketClientService == null)
                return;
            await EnviaComando(valor: tglVib.Checked, coil: _descarga.CoilVibradorUI.Value, mecanismo: "vibrador");
        }

        private async void tglInsuflador_Click(object sender, EventArgs e)
        {
            if (_descarga == null || _descarga.CoilInsufladorUI == null || socketClientService == null)
                return;
            await EnviaComando(valor: tglIns.Checked, coil: _descarga.CoilInsufladorUI.Value, mecanismo: "insuflador");
        }

        /// <summary>
        /// Maps a coil number to a PLC memory variable, e.g. coil 12 with valor true gives Valor 1,
        /// Variavel "M12" and the text "Comando de acionar pausa em ..." followed by the unit
        /// description.
        /// </summary>
        private async Task EnviaComando(bool valor, int coil, string mecanismo)
        {
            const int COMANDO_ACIONAMENTO = 1;
            var posicao = new CLPPosicao()
            {
                Valor = valor ? COMANDO_ACIONAMENTO : 0,
                Variavel = $"M{coil}"
            };

            string s = $"Comando de {(posicao.Valor == COMANDO_ACIONAMENTO ? "acionar" : "desligar")} {mecanismo} em {_descarga?.Descricao}";

            await EnviaComando(posicao, s);
        }

        /// <summary>
        /// The message carries the assembly-qualified type name of a single CLPPosicao and its
        /// UTF-8 JSON; the outcome is appended to the text, logged, and on failure also shown in an
        /// error box.
        /// </summary>
        private async Task EnviaComando(CLPPosicao posicao, string s)
        {
            var msg = new Integrador
            {
                Action = Acao.ENVIAR_COMANDO,
                Type = typeof(CLPPosicao).AssemblyQualifiedName,
                ObjetoUtf8 = Conversores.ToJsonUtf8(posicao),
                Message = s
            };

            if (!await SendToService(msg))
            {
                s += " NÃO enviado ao Serviço";
                RegistraEvento(s, nameof(EnviaComando), MessageBoxIcon.Information);
                MyMessageBox.Show(s, "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                s += " enviado ao Serviço";
                RegistraEvento(s, nameof(EnviaComando), MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Same as the single-position overload, but the type name is that of
        /// IEnumerable&lt;CLPPosicao&gt;, so several positions travel in one message.
        /// </summary>
        private async Task EnviaComando(IEnumerable<CLPPosicao> posicao, string s)
        {
            var msg = new Integrador
            {
                Action = Acao.ENVIAR_COMANDO,
                Type = typeof(IEnumerable<CLPPosicao>).AssemblyQualifiedName,
                ObjetoUtf8 = Conversores.ToJsonUtf8(posicao),
                Message = s
            };

            if (!await SendToService(msg))
            {
                s += " NÃO enviado ao Serviço";
                RegistraEvento(s, nameof(EnviaComando), MessageBoxIcon.Information);
                MyMessageBox.Show(s, "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                s += " enviado ao Serviço";
                RegistraEvento(s, nameof(EnviaComando), MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Hides instead of closing, so the same instance keeps its state and can be shown again.
        /// </summary>
        protected internal override void btnClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private async void chkLimiteCargaManual_Click(object sender, EventArgs e)
        {
            if (this._descarga == null)
                return;

            // Acts only when the activation register is valid and the limit feature is enabled;
            // otherwise the click changes the checkbox without sending anything.
            if (false.Equals(this._descarga.LimiteDescargaManualAcionamento?.ErroCadastro) && true.Equals(this._descarga.HabilitaLimiteCargaManual))
            {
                var posicao = new CLPPosicao()
                {
                    Valor = this.chkLimiteCargaManual.Checked ? 1 : 0,
                    Variavel = this._descarga.LimiteDescargaManualAcionamento.Variavel
                };

                string s = $"Comando de {(posicao.Valor == Decimal.One ? "acionar" : "desligar")} carga manual com limite em {this._descarga.Descricao}";

                // Turning off sends only the activation position with value 0.
                if (!this.chkLimiteCargaManual.Checked)
                    await EnviaComando(posicao, s);
                else if (false.Equals(this._descarga.LimiteDescargaManualValor?.ErroCadastro))
                {
                    // When both text boxes are empty nothing is sent, leaving the checkbox
                    // checked.
                    if (String.IsNullOrEmpty(this.txtLimiteEnviar.Text) && String.IsNullOrEmpty(this.txtLimiteCLP.Text))
                        return;

                    // The typed value wins over the current PLC value, e.g. an empty
                    // txtLimiteEnviar and txtLimiteCLP "250" send 250.
                    var posicao1 = new CLPPosicao()
                    {
                        Valor = Conversores.ToInt(String.IsNullOrEmpty(this.txtLimiteEnviar.Text) ? this.txtLimiteCLP.Text : this.txtLimiteEnviar.Text),
                        Variavel = this._descarga.LimiteDescargaManualValor.Variavel
                    };

                    // Activation and limit value go together in one message, activation first.
                    await EnviaComando(new[] { posicao, posicao1 }, s);
                }
            }
        }

        /// <summary>
        /// With the designer's button at Y 187 and a label 48 high, hiding the label moves the
        /// button to Y 139 and shortens the form by 48; showing it restores both stored values.
        /// </summary>
        private void lblLimiteCargaManual_VisibleChanged(object sender, EventArgs e)
        {
            if(!original.HasValue || !originalBtnInterrupt.HasValue)
            {
                return;
            }

            if (!lblLimiteCargaManual.Visible)
            {
                Size = new(original.Value.Width, original.Value.Height - lblLimiteCargaManual.Height);
                btnInterrompe.Location = new(originalBtnInterrupt.Value.X, originalBtnInterrupt.Value.Y - lblLimiteCargaManual.Height);
            }
            else
            {
                Size = original.Value;
                btnInterrompe.Location = originalBtnInterrupt.Value;
            }

            this.Refresh();
        }
    }
}
