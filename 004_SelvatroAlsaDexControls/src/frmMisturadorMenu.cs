/*
 * A small always-on-top menu that shows and drives two toggles for one mixer: pausing automatic
 * gate opening, and opening the gate by hand. Assigning the Misturador property copies its
 * description, Pausa and ComportaAbertaUI values into the title and toggles. Clicking a toggle
 * turns its checked state into a write of 1 or 0 to the mixer's coil, addressed as "M" plus the
 * coil number. That write is sent as JSON inside an Integrador request through the socket service.
 * Every send is logged, a failed one also shows an error box, and closing only hides the form.
 */
using Selvatro.Entidades;
using Selvatro.SocketClient;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls
{
    public class frmMisturadorMenu : SelvatroForm
    {
        /// <summary>
        /// This is only set by the service constructor; with the parameterless one it stays null
        /// and the toggle clicks send nothing.
        /// </summary>
        private readonly ISocketClientService? socketClientService;
        private Misturador? _mix;

        private System.Windows.Forms.Label lblAbertura;
        private System.Windows.Forms.Label lblPausa;
        private System.Windows.Forms.Label lblTop;
        public SelvatroCheckBox tglComporta;
        public SelvatroCheckBox tglPausa;
        private System.ComponentModel.IContainer? components = null;
        private MyPanel pnlForm;

        /// <summary>
        /// Every assignment, including null, refreshes the title and both toggles; null leaves both
        /// unchecked.
        /// </summary>
        public Misturador? Misturador
        {
            set
            {
                _mix = value;
                SetControls();
            }
            get => _mix;
        }

        #region "Construtores"
        public frmMisturadorMenu()
        {
            InitializeComponent();
        }

        public frmMisturadorMenu(ISocketClientService socketClientService) : base(socketClientService)
        {
            InitializeComponent();
            this.socketClientService = socketClientService;
        }

        #endregion
        #region "Form"

        /// <summary>
        /// This places the close button in the panel's top-right corner. For example, a panel at X
        /// 4 with width 310 puts the button at 314 minus its width, the panel's right margin and
        /// the form's right padding.
        /// </summary>
        public override void MyForm_Shown(object? sender, EventArgs e)
        {
            btnClose.BackgroundImage = Properties.Resources.X;
            SetToolTip(btnClose, "Fechar menu de controle de misturador");
            int x = pnlForm.Location.X + pnlForm.Size.Width - btnClose.Width - pnlForm.Margin.Right - Padding.Right;
            int y = pnlForm.Location.Y + pnlForm.Margin.Top + Padding.Top;
            btnClose.Location = new Point(x, y);
            btnClose.BringToFront();
        }

        #endregion

        #region "UI"

        private void SetTitle()
        {
            string s = _mix?.Descricao;
            // The title controls are only rewritten when the description differs from the current
            // form text.
            if (!string.Equals(s, Text))
            {
                // Tentando acessar elemento da interface gráfica a partir de uma thread que não é a principal => Chama o método novamente na thread correta
                if (InvokeRequired) Invoke(() => SetTitleControls(s));
                else SetTitleControls(s);
            }
        }

        private void SetTitleControls(string text)
        {
            Text = text;
            lblTop.Text = text;
            SetToolTip(btnClose, "Fechar " + text);
        }

        private void SetControls()
        {
            SetTitle();
            if (_mix == null)
            {
                tglPausa.Checked = false;
                tglComporta.Checked = false;
            }
            else
            {
                // A null Pausa or ComportaAbertaUI is shown as unchecked.
                tglPausa.Checked = _mix.Pausa.GetValueOrDefault();
                tglComporta.Checked = _mix.ComportaAbertaUI.GetValueOrDefault();
            }
        }

        #endregion

        #region "Comandos"
        /// <summary>
        /// Checked is read as the state being requested, so the command mirrors the toggle.
        /// </summary>
        private async void tglPausa_Click(object? sender, EventArgs e)
        {
            // Nothing is sent when there is no mixer, no coil number or no service.
            if (_mix?.CoilPausa != null && socketClientService != null)
              await EnviaComando(tglPausa.Checked, _mix.CoilPausa.Value, "pausa").ConfigureAwait(false);
        }

        private async void tglComporta_Click(object? sender, EventArgs e)
        {
            if (_mix?.CoilAberturaUI != null && socketClientService != null)
            await EnviaComando(tglComporta.Checked, _mix.CoilAberturaUI.Value, "comporta").ConfigureAwait(false);
        }

        /// <summary>
        /// With valor true, coil 12 and "pausa", this builds Valor 1 and Variavel "M12", with the
        /// message "Comando de acionar pausa em" followed by the mixer description.
        /// </summary>
        private async Task EnviaComando(bool valor, int coil, string mecanismo)
        {
            const int ligar = 1;
            CLPPosicao posicao = new() {Valor =  valor ? ligar : 0, Variavel = "M" + coil }; 
            string txt = $"Comando de {(posicao.Valor == ligar ? "acionar" : "desligar")} {mecanismo} em {_mix.Descricao}";
            Integrador request = new()
            {
                Action = Acao.Write,
                Type = typeof(CLPPosicao).AssemblyQualifiedName,
                ObjetoUtf8 = Conversores.ToJsonUtf8(posicao),
                Message = txt,
            };
            // The returned bool only chooses the message suffix and whether the error dialog
            // appears; both outcomes are logged.
            if (!await SendToService(request, false))
            {
                txt += " NÃO enviado ao Serviço";
                RegistraEvento(txt, nameof(EnviaComando), MessageBoxIcon.Information);
                MyMessageBox.Show(txt, "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                txt += " enviado ao Serviço";
                RegistraEvento(txt, nameof(EnviaComando), MessageBoxIcon.Information);
            }
        }
        #endregion
        #region "Botoes fixos"
        /// <summary>
        /// Hiding instead of closing keeps the form and its assigned mixer alive for the next time
        /// it is shown.
        /// </summary>
        protected internal override void btnClose_Click(object? sender, EventArgs e)
        {
            Hide();
        }
        #endregion

        #region "Designer"
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Two label-and-toggle rows and a title label sit inside a bordered panel that fills the
        /// form; the title label and the form share the inherited mouse handlers.
        /// </summary>
        private void InitializeComponent()
        {
            lblAbertura = new System.Windows.Forms.Label();
            tglComporta = new SelvatroCheckBox();
            lblPausa = new System.Windows.Forms.Label();
            tglPausa = new SelvatroCheckBox();
            lblTop = new System.Windows.Forms.Label();
            pnlForm = new MyPanel();
            pnlForm.SuspendLayout();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 64, 0);
            btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(140, 160, 177);
            btnClose.Location = new System.Drawing.Point(293, 0);
            // 
            // lblAbertura
            // 
            lblAbertura.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblAbertura.Location = new System.Drawing.Point(17, 43);
            lblAbertura.Name = "lblAbertura";
            lblAbertura.Size = new System.Drawing.Size(236, 53);
            lblAbertura.TabIndex = 3;
            lblAbertura.Text = "Abrir comporta manualmente";
            // 
            // tglComporta
            // 
            tglComporta.BackColor = System.Drawing.Color.Transparent;
            tglComporta.Location = new System.Drawing.Point(259, 46);
            tglComporta.Name = "tglComporta";
            tglComporta.Size = new System.Drawing.Size(34, 20);
            tglComporta.TabIndex = 2;
            tglComporta.Click += tglComporta_Click;
            // 
            // lblPausa
            // 
            lblPausa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblPausa.Location = new System.Drawing.Point(17, 103);
            lblPausa.Name = "lblPausa";
            lblPausa.Size = new System.Drawing.Size(236, 53);
            lblPausa.TabIndex = 5;
            lblPausa.Text = "Impedir de abrir comporta automaticamente";
            // 
            // tglPausa
            // 
            tglPausa.BackColor = System.Drawing.Color.Transparent;
            tglPausa.Location = new System.Drawing.Point(259, 101);
            tglPausa.Name = "tglPausa";
            tglPausa.Size = new System.Drawing.Size(34, 20);
            tglPausa.TabIndex = 4;
            tglPausa.Click += tglPausa_Click;
            // 
            // lblTop
            // 
            lblTop.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblTop.Location = new System.Drawing.Point(3, 4);
            lblTop.Name = "lblTop";
            lblTop.Size = new System.Drawing.Size(302, 25);
            lblTop.TabIndex = 9;
            lblTop.Text = "Misturador";
            lblTop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTop.MouseDown += Form_MouseDown;
            lblTop.MouseMove += Form_MouseMove;
            lblTop.MouseUp += Form_MouseUp;
            // 
            // pnlForm
            // 
            pnlForm.BorderColor = System.Drawing.Color.FromArgb(0, 41, 81);
            pnlForm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlForm.Controls.Add(lblTop);
            pnlForm.Controls.Add(lblPausa);
            pnlForm.Controls.Add(tglPausa);
            pnlForm.Controls.Add(tglComporta);
            pnlForm.Controls.Add(lblAbertura);
            pnlForm.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlForm.EnableResize = false;
            pnlForm.Font = new System.Drawing.Font("Roboto", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            pnlForm.BorderSize = 1;
            pnlForm.Location = new System.Drawing.Point(4, 4);
            pnlForm.Name = "pnlForm";
            pnlForm.Size = new System.Drawing.Size(310, 170);
            pnlForm.TabIndex = 1001;
            // 
            // frmMisturadorMenu
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(318, 178);
            Controls.Add(pnlForm);
            Font = new System.Drawing.Font("Roboto", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Name = "frmMisturadorMenu";
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "frmCargaMenu";
            TopMost = true;
            MouseDown += Form_MouseDown;
            MouseMove += Form_MouseMove;
            MouseUp += Form_MouseUp;
            Controls.SetChildIndex(btnClose, 0);
            Controls.SetChildIndex(pnlForm, 0);
            pnlForm.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
