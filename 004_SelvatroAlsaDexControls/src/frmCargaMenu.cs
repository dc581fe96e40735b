/*
 * A small topmost form shows the state of one load (ICarga) and lets the operator switch its PLC
 * flags through a socket service. Assigning Carga refreshes the title, toggles, status icons and
 * the manual-limit controls. Clicks build CLPPosicao values, wrap them in an Integrador command
 * and pass it to SendToService, then log the outcome and show an error box if it was not sent.
 * When the manual-limit label is shown or hidden, the form's height and the interrupt button's
 * position change with it, measured from a size and location captured after the handles exist.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Selvatro.Entidades;
using Selvatro.SocketClient;
using Seldabex.Controls;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls
{
    public class frmCargaMenu : SelvatroFormRounded
{
    /// <summary>
    /// Form size captured in OnHandleCreated. lblLimiteCargaManual_VisibleChanged shrinks from it
    /// or restores to it.
    /// </summary>
    private Size? original;
    /// <summary>
    /// Interrupt button location captured once the manual-limit label is created or moves. It is
    /// the baseline that the button is moved up from.
    /// </summary>
    private Point? originalBtnInterrupt;
    /// <summary>
    /// Stays null when the parameterless constructor is used. Every command handler then returns
    /// without sending.
    /// </summary>
    private readonly ISocketClientService socketClientService;
    private ICarga? _carga;
    private Label lblVib;
    private Label lblAbertura;
    private Label lblPausa;
    private Label lblMaterial;
    public SelvatroCheckBox tglVib;
    public SelvatroCheckBox tglComporta;
    public SelvatroCheckBox tglPausa;
    public MyButton btnInterrompe;
    private IContainer components;
    private MyPictureBox statusVibrador;
    private MyPictureBox statusAbertura;

    private SelvatroTextBox txtLimiteCLP;
    private SelvatroTextBox txtLimiteEnviar;

    private MyLabel lblLimiteCargaManual;
    public SelvatroCheckBox chkLimiteCargaManual;

    /// <summary>
    /// Every assignment, even of the same object, re-runs SetCarga and repaints all controls from
    /// the load.
    /// </summary>
    public ICarga? Carga
    {
        get => _carga;
        set
        {
            _carga = value;

            SetCarga();
        }
    }

    public frmCargaMenu()
    {
        InitializeComponent();
        RefineComponents();
    }
    public frmCargaMenu(ISocketClientService socketClientService) : base(socketClientService)
    {
        InitializeComponent();
        this.socketClientService = socketClientService;
        RefineComponents();
    }
    /// <summary>
    /// Chains to the service constructor first, so the controls and status images exist before the
    /// Carga setter touches them.
    /// </summary>
    public frmCargaMenu(ISocketClientService socketClientService, ICarga carga) : this(socketClientService)
    {
        RefineComponents();

        Carga = carga;
    }
    /// <summary>
    /// Image index 0 is the animated "running" icon and index 1 is the static "stopped" icon.
    /// SetCarga picks between them through ImageIndex. The paths are relative to the working
    /// directory, and Image.FromFile throws if a file is missing.
    /// </summary>
    private void RefineComponents()
    {
        Image gif = Image.FromFile("Imagens\\Ícones de funcionamento animados\\funcionamento_nominal_pequeno.gif");
        statusAbertura.ImageInsert(0, gif, "Em operação");
        statusVibrador.ImageInsert(0, gif, "Em operação");

        Image stat = Image.FromFile("Imagens\\Ícones de funcionamento estáticos\\funcionamento_nominal_estatico_pequeno.png");
        statusAbertura.ImageInsert(1, stat, "Parado");
        statusVibrador.ImageInsert(1, stat, "Parado");
    }
    /// <summary>
    /// The form size is taken only once a handle exists. The label events are subscribed so the
    /// button position can be captured after layout.
    /// </summary>
    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);

        lblLimiteCargaManual.HandleCreated += LblLimiteCargaManualCreated;
        lblLimiteCargaManual.LocationChanged += LblLimiteCargaManualLocationChanged;
        original = Size;
    }

    private void LblLimiteCargaManualLocationChanged(object? sender, EventArgs e)
    {
        // A location of (0,0) is treated as not yet laid out, so it is captured again.
        if (!originalBtnInterrupt.HasValue || originalBtnInterrupt.Value is { X: 0, Y: 0 })
        {
            originalBtnInterrupt = btnInterrompe.Location;
        }

        // The previous block always leaves a value, so this handler unsubscribes itself on its
        // first call.
        if (originalBtnInterrupt.HasValue)
        {
            lblLimiteCargaManual.LocationChanged -= LblLimiteCargaManualLocationChanged;
        }
    }

    private void LblLimiteCargaManualCreated(object? sender, EventArgs e)
    {
        // Same capture as the location handler. Whichever label event fires first records the
        // button position, and each handler detaches after running once.
        if (!originalBtnInterrupt.HasValue || originalBtnInterrupt.Value is { X: 0, Y: 0 })
        {
            originalBtnInterrupt = btnInterrompe.Location;
        }

        if (originalBtnInterrupt.HasValue)
        {
            lblLimiteCargaManual.HandleCreated -= LblLimiteCargaManualCreated;
        }
    }

    private void SetTitle()
    {
        // Fallback order is product description, then load description, then "Sem cadastro". For
        // example, Produto null and Descricao "areia" gives "AREIA".
        var desc = _carga?.Produto?.Descricao ?? _carga?.Descricao ?? "Sem cadastro";

        desc = desc.ToUpper();

        // Ordinal, case-sensitive comparison with the current caption avoids redundant
        // cross-thread updates.
        if (!string.Equals(desc, Text))
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    SetTitleControls(desc);
                }));
                
                return;
            }
            
            SetTitleControls(desc);
        }
    }

    /// <summary>
    /// Keeps the caption, the visible title label and the close button's tooltip in step.
    /// </summary>
    private void SetTitleControls(string text)
    {
        Text = text;
        lblMaterial.Text = text;
        SetToolTip(btnClose, "Fechar " + text);
    }

    /// <summary>
    /// With a null load, every toggle is turned off, both icons show "stopped" and the manual-limit
    /// controls are hidden.
    /// </summary>
    private void SetCarga()
    {
        SetTitle();

        HabilitaInterrupcao();

        if (_carga == null)
        {
            tglPausa.Checked = false;
            tglVib.Checked = false;
            tglComporta.Checked = false;
            statusVibrador.ImageIndex = 1;
            statusAbertura.ImageIndex = 1;
            lblLimiteCargaManual.VisibleEx = false;
            chkLimiteCargaManual.VisibleEx = false;
            lblLimiteCargaManual.VisibleEx = false;
            chkLimiteCargaManual.VisibleEx = false;
            txtLimiteCLP.VisibleEx = false;
            txtLimiteEnviar.VisibleEx = false;

            return;
        }

        tglPausa.Checked = _carga.Pausa;
        tglVib.Checked = _carga.VibradorInsufladorUI;
        tglComporta.Checked = _carga.AberturaUI;
        // The icons reflect the machine state (VibradorInsuflador, Valvula), while the toggles
        // above reflect the UI command flags.
        statusVibrador.ImageIndex = _carga.VibradorInsuflador ? 0 : 1;
        statusAbertura.ImageIndex = _carga.Valvula ? 0 : 1;
        // true.Equals treats both null and false as disabled, which hides the limit controls.
        if (!true.Equals(_carga.HabilitaLimiteCargaManual))
        {
            lblLimiteCargaManual.VisibleEx = false;
            chkLimiteCargaManual.VisibleEx = false;
            lblLimiteCargaManual.VisibleEx = false;
            chkLimiteCargaManual.VisibleEx = false;
            txtLimiteCLP.VisibleEx = false;
            txtLimiteEnviar.VisibleEx = false;

            return;
        }

        // false.Equals(null) is false, so this runs only when the entry exists and has no
        // registration error. The checkbox is checked only when Valor is exactly 1.
        if (false.Equals(_carga.LimiteCargaManualAcionamento?.ErroCadastro))
        {
            lblLimiteCargaManual.VisibleEx = true;
            chkLimiteCargaManual.VisibleEx = true;
            chkLimiteCargaManual.Checked = decimal.One.Equals(_carga.LimiteCargaManualAcionamento.Valor);
        }

        // The editable txtLimiteEnviar becomes visible for a new limit. The read-only txtLimiteCLP
        // receives the value currently in the PLC.
        if (false.Equals(_carga.LimiteCargaManualValor?.ErroCadastro))
        {
            lblLimiteCargaManual.VisibleEx = true;
            txtLimiteEnviar.VisibleEx = true;
            txtLimiteCLP.Text = _carga.LimiteCargaManualValor.Valor?.ToString();
        }
    }

    /// <summary>
    /// Interrupt is enabled only while Carregando is true. A null load or a null flag disables it.
    /// The early return skips the cross-thread Invoke when nothing changes.
    /// </summary>
    private void HabilitaInterrupcao()
    {
        bool habilita = true.Equals(_carga?.Carregando);

        if (btnInterrompe.Enabled == habilita)
        {
            return;
        }

        if (btnInterrompe.InvokeRequired)
        {
            btnInterrompe.Invoke(() => btnInterrompe.Enabled = habilita);

            return;
        }

        btnInterrompe.Enabled = habilita;
    }

    /// <summary>
    /// Interrupt always sends 1 to its coil; it never sends a release.
    /// </summary>
    private async void btnInterrompe_Click(object sender, EventArgs e)
    {
        if (_carga?.CoilInterrupcao == null || socketClientService == null)
        {
            return;
        }

        await EnviaComando(true, _carga.CoilInterrupcao.Value, "interromper");
    }

    /// <summary>
    /// The pause, gate and vibrator handlers send the toggle's Checked state as read at click time.
    /// </summary>
    private async void tglPausa_Click(object sender, EventArgs e)
    {
        if (_carga?.CoilPausa == null || socketClientService == null)
        {
            return;
        }

        await EnviaComando(tglPausa.Checked, _carga.CoilPausa.Value, "pausa");
    }

    private async void tglComporta_Click(object sender, EventArgs e)
    {
        if (_carga?.CoilAberturaUI == null || socketClientService == null)
        {
            return;
        }

        await EnviaComando(tglComporta.Checked, _carga.CoilAberturaUI.Value, "comporta");
    }

    private async void tglVib_Click(object sender, EventArgs e)
    {
        if (_carga?.CoilVibradorUI == null || socketClientService == null)
        {
            return;
        }

        await EnviaComando(tglVib.Checked, _carga.CoilVibradorUI.Value, "vibrador ou insuflador");
    }

    /// <summary>
    /// Builds a single memory-bit write. For example, coil 12 with valor true gives Variavel "M12",
    /// Valor 1 and the text "Comando de acionar pausa em &lt;load&gt;". On failure it logs and
    /// shows an error box; on success it only logs.
    /// </summary>
    private async Task EnviaComando(bool valor, int coil, string mecanismo)
    {
        const int HABILITA = 1;

        var posicao = new CLPPosicao
        {
            Valor = valor ? HABILITA : 0,
            Variavel = $"M{coil}"
        };

        var s = $"Comando de " + (posicao.Valor == HABILITA ? "acionar" : "desligar") + $" {mecanismo} em {_carga?.Descricao}";

        var message = new Integrador
        {
            Action = Acao.Command,
            Type = typeof(CLPPosicao).AssemblyQualifiedName!,
            ObjetoUtf8 = posicao.ToJsonUtf8(),
            Message = s
        };

        var ret = await SendToService(message);

        if (!ret)
        {
            s += " NÃO enviado ao Serviço";
            RegistraEvento(s, nameof(this.EnviaComando),
                MessageBoxIcon.Information);
            MyMessageBox.Show(s, "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else
        {
            s += " enviado ao Serviço";
            RegistraEvento(s, nameof(this.EnviaComando),
                MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// Same send-and-report flow for a position the caller already built, using the caller's
    /// message text.
    /// </summary>
    private async Task EnviaComando(CLPPosicao posicao, string s)
    {
    
        var message = new Integrador
        {
            Action = Acao.Command,
            Type = typeof(CLPPosicao).AssemblyQualifiedName!,
            ObjetoUtf8 = posicao.ToJsonUtf8(),
            Message = s
        };

        var ret = await SendToService(message);

        if (!ret)
        {
            s += " NÃO enviado ao Serviço";
            RegistraEvento(s, nameof(this.EnviaComando),
                MessageBoxIcon.Information);
            MyMessageBox.Show(s, "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else
        {
            s += " enviado ao Serviço";
            RegistraEvento(s, nameof(this.EnviaComando),
                MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// Type carries the assembly-qualified name of IEnumerable&lt;CLPPosicao&gt;, so the receiver
    /// sees a collection. All positions travel in one message.
    /// </summary>
    private async Task EnviaComando(IEnumerable<CLPPosicao> posicao, string s)
    {
        var message = new Integrador
        {
            Action = Acao.Command,
            Type = typeof(IEnumerable<CLPPosicao>).AssemblyQualifiedName!,
            ObjetoUtf8 = posicao.ToJsonUtf8(),
            Message = s
        };

        var ret = await SendToService(message);

        if (!ret)
        {
            s += " NÃO enviado ao Serviço";
            RegistraEvento(s, nameof(this.EnviaComando),
                MessageBoxIcon.Information);
            MyMessageBox.Show(s, "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else
        {
            s += " enviado ao Serviço";
            RegistraEvento(s, nameof(this.EnviaComando),
                MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// Only hides the form, keeping it and its handle so it can be shown again for another load.
    /// </summary>
    protected internal override void btnClose_Click(object sender, EventArgs e)
    {
        Hide();
    }

    /// <summary>
    /// Unchecking sends only the activation bit as 0. Checking sends the activation bit as 1 and
    /// the limit value together in one message. Nothing is sent if the load is missing, the feature
    /// is disabled or a registration error is flagged.
    /// </summary>
    private async void chkLimiteCargaManual_Click(object sender, EventArgs e)
    {
        if (_carga == null)
        {
            return;
        }

        if (_carga.LimiteCargaManualAcionamento?.ErroCadastro is false)
        {
            if (_carga.HabilitaLimiteCargaManual is not true)
            {
                return;
            }

            var posicao = new CLPPosicao
            {
                Valor = chkLimiteCargaManual.Checked ? 1 : 0,
                Variavel = _carga.LimiteCargaManualAcionamento.Variavel
            };

            var s = "Comando de " + (posicao.Valor == decimal.One ? "acionar" : "desligar") + $" carga manual com limite em {_carga.Descricao}";

            if (!chkLimiteCargaManual.Checked)
            {
                await EnviaComando(posicao, s);

                return;
            }

            if (_carga.LimiteCargaManualValor?.ErroCadastro is not false)
            {
                return;
            }

            // With both boxes empty nothing is sent, although the checkbox has already changed.
            if (String.IsNullOrEmpty(txtLimiteEnviar.Text) && String.IsNullOrEmpty(txtLimiteCLP.Text))
            {
                return;
            }

            // A typed value wins over the PLC value. For example, Enviar "" and CLP "250" resends
            // 250.
            var interrupcaoAutomatica = new CLPPosicao
            {
                Valor = (String.IsNullOrEmpty(txtLimiteEnviar.Text) ? txtLimiteCLP.Text : txtLimiteEnviar.Text).ToInt(),
                Variavel = _carga.LimiteCargaManualValor.Variavel
            };

            await EnviaComando([posicao, interrupcaoAutomatica], s);
        }
    }

    /// <summary>
    /// Ignored until both baselines are captured. For example, if original is 231×225 and the label
    /// is 44 high, hiding it gives 231×181 and moves the button from (17,186) to (17,142).
    /// </summary>
    private void lblLimiteCargaManual_VisibleChanged(object? sender, EventArgs e)
    {
        if (!original.HasValue || !originalBtnInterrupt.HasValue)
        {
            return;
        }

        if (!lblLimiteCargaManual.Visible)
        {
            Size = new Size(original.Value.Width, original.Value.Height - lblLimiteCargaManual.Height);
            btnInterrompe.Location = new Point(originalBtnInterrupt.Value.X, originalBtnInterrupt.Value.Y - lblLimiteCargaManual.Height);
        }
        else
        {
            Size = original.Value;
            btnInterrompe.Location = originalBtnInterrupt.Value;
        }

        Refresh();
    }

    /// <summary>
    /// Releases designer components before the base form disposes.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// The MemberNotNull attributes tell nullable analysis that every constructor calling this
    /// method assigns these fields.
    /// </summary>
    [MemberNotNull(nameof(tglVib))]
    [MemberNotNull(nameof(lblVib))]
    [MemberNotNull(nameof(lblAbertura))]
    [MemberNotNull(nameof(tglComporta))]
    [MemberNotNull(nameof(lblPausa))]
    [MemberNotNull(nameof(tglPausa))]
    [MemberNotNull(nameof(btnInterrompe))]
    [MemberNotNull(nameof(lblMaterial))]
    [MemberNotNull(nameof(statusVibrador))]
    [MemberNotNull(nameof(statusAbertura))]
    [MemberNotNull(nameof(txtLimiteCLP))]
    [MemberNotNull(nameof(txtLimiteEnviar))]
    [MemberNotNull(nameof(lblLimiteCargaManual))]
    [MemberNotNull(nameof(chkLimiteCargaManual))]
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new(typeof(frmCargaMenu));
        tglVib = new SelvatroCheckBox();
        lblVib = new Label();
        lblAbertura = new Label();
        tglComporta = new SelvatroCheckBox();
        lblPausa = new Label();
        tglPausa = new SelvatroCheckBox();
        btnInterrompe = new MyButton();
        lblMaterial = new Label();
        statusVibrador = new MyPictureBox();
        statusAbertura = new MyPictureBox();
        txtLimiteCLP = new SelvatroTextBox();
        txtLimiteEnviar = new SelvatroTextBox();
        lblLimiteCargaManual = new MyLabel();
        chkLimiteCargaManual = new SelvatroCheckBox();
        ((System.ComponentModel.ISupportInitialize)statusVibrador).BeginInit();
        ((System.ComponentModel.ISupportInitialize)statusAbertura).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtLimiteCLP).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtLimiteEnviar).BeginInit();
        SuspendLayout();
        btnClose.BackgroundImage = Properties.Resources.X;
        btnClose.FlatAppearance.BorderSize = 0;
        btnClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 64, 0);
        btnClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(140, 160, 177);
        btnClose.Location = new Point(201, 5);
        tglVib.BackColor = Color.Transparent;
        tglVib.Location = new Point(152, 40);
        tglVib.MinimumSize = new Size(34, 20);
        tglVib.Name = "tglVib";
        tglVib.OffToggleColor = Color.White;
        tglVib.OnToggleColor = Color.FromArgb(0, 41, 81);
        tglVib.Size = new Size(34, 20);
        tglVib.SliderColor = Color.FromArgb(225, 212, 249);
        tglVib.TabIndex = 0;
        tglVib.UseVisualStyleBackColor = false;
        tglVib.Click += tglVib_Click;
        lblVib.AutoSize = true;
        lblVib.FlatStyle = FlatStyle.Flat;
        lblVib.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
        lblVib.Location = new Point(8, 45);
        lblVib.Name = "lblVib";
        lblVib.Size = new Size(132, 17);
        lblVib.TabIndex = 1;
        lblVib.Text = "Vibrador/Insuflador";
        lblAbertura.AutoSize = true;
        lblAbertura.FlatStyle = FlatStyle.Flat;
        lblAbertura.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
        lblAbertura.Location = new Point(8, 74);
        lblAbertura.Name = "lblAbertura";
        lblAbertura.Size = new Size(71, 17);
        lblAbertura.TabIndex = 3;
        lblAbertura.Text = "Comporta";
        tglComporta.BackColor = Color.Transparent;
        tglComporta.Location = new Point(152, 69);
        tglComporta.MinimumSize = new Size(34, 20);
        tglComporta.Name = "tglComporta";
        tglComporta.OffToggleColor = Color.White;
        tglComporta.OnToggleColor = Color.FromArgb(0, 41, 81);
        tglComporta.Size = new Size(34, 20);
        tglComporta.SliderColor = Color.FromArgb(225, 212, 249);
        tglComporta.TabIndex = 2;
        tglComporta.UseVisualStyleBackColor = false;
        tglComporta.Click += tglComporta_Click;
        lblPausa.AutoSize = true;
        lblPausa.FlatStyle = FlatStyle.Flat;
        lblPausa.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
        lblPausa.Location = new Point(8, 102);
        lblPausa.Name = "lblPausa";
        lblPausa.Size = new Size(48, 17);
        lblPausa.TabIndex = 5;
        lblPausa.Text = "Pausa";
        tglPausa.BackColor = Color.Transparent;
        tglPausa.Location = new Point(152, 97);
        tglPausa.MinimumSize = new Size(34, 20);
        tglPausa.Name = "tglPausa";
        tglPausa.OffToggleColor = Color.White;
        tglPausa.OnToggleColor = Color.FromArgb(0, 41, 81);
        tglPausa.Size = new Size(34, 20);
        tglPausa.SliderColor = Color.FromArgb(225, 212, 249);
        tglPausa.TabIndex = 4;
        tglPausa.UseVisualStyleBackColor = false;
        tglPausa.Click += tglPausa_Click;
        btnInterrompe.BackColor = Color.FromArgb(0, 41, 81);
        btnInterrompe.BorderStyle = System.Windows.Forms.BorderStyle.None;
        btnInterrompe.BorderWidth = 0;
        btnInterrompe.FlatStyle = FlatStyle.Flat;
        btnInterrompe.ForeColor = Color.White;
        btnInterrompe.Location = new Point(17, 186);
        btnInterrompe.MinimumSize = new Size(30, 30);
        btnInterrompe.Name = "btnInterrompe";
        btnInterrompe.Size = new Size(169, 30);
        btnInterrompe.TabIndex = 6;
        btnInterrompe.Text = "INTERROMPER";
        btnInterrompe.UseVisualStyleBackColor = false;
        btnInterrompe.Click += btnInterrompe_Click;
        lblMaterial.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblMaterial.FlatStyle = FlatStyle.Flat;
        lblMaterial.Font = new Font("Roboto", 19F, FontStyle.Regular, GraphicsUnit.Pixel);
        lblMaterial.Location = new Point(8, 9);
        lblMaterial.Name = "lblMaterial";
        lblMaterial.Size = new Size(177, 25);
        lblMaterial.TabIndex = 9;
        lblMaterial.Text = "Nome da carga";
        lblMaterial.TextAlign = ContentAlignment.MiddleLeft;
        lblMaterial.MouseDown += Form_MouseDown;
        lblMaterial.MouseMove += Form_MouseMove;
        lblMaterial.MouseUp += Form_MouseUp;
        statusVibrador.AlphaForDisabled = 50;
        statusVibrador.BackColor = Color.Transparent;
        statusVibrador.BackgroundImage = (Image)resources.GetObject("statusVibrador.BackgroundImage");
        statusVibrador.BackgroundImageLayout = ImageLayout.Zoom;
        statusVibrador.BorderEdges = RectangleEdgeFilter.All;
        statusVibrador.BorderRadius = 0;
        statusVibrador.BorderWidth = 0;
        statusVibrador.HabilitaArrastar = false;
        statusVibrador.HabilitaDimensionar = false;
        statusVibrador.Image = (Image)resources.GetObject("statusVibrador.Image");
        statusVibrador.ImageIndex = null;
        statusVibrador.Imagens = null;
        statusVibrador.Location = new Point(192, 40);
        statusVibrador.MaximumFontSize = 72;
        statusVibrador.MinimumFontSize = 4;
        statusVibrador.Name = "statusVibrador";
        statusVibrador.Opacity = 100;
        statusVibrador.Padding = new Padding(3);
        statusVibrador.Size = new Size(20, 20);
        statusVibrador.SizeMode = PictureBoxSizeMode.Zoom;
        statusVibrador.TabIndex = 1008;
        statusVibrador.TabStop = false;
        statusVibrador.TextLocation = new Point(0, 0);
        statusVibrador.TextShow = false;
        statusAbertura.AlphaForDisabled = 50;
        statusAbertura.BackColor = Color.Transparent;
        statusAbertura.BackgroundImage = (Image)resources.GetObject("statusAbertura.BackgroundImage");
        statusAbertura.BackgroundImageLayout = ImageLayout.Zoom;
        statusAbertura.BorderEdges = RectangleEdgeFilter.All;
        statusAbertura.BorderRadius = 0;
        statusAbertura.BorderWidth = 0;
        statusAbertura.HabilitaArrastar = false;
        statusAbertura.HabilitaDimensionar = false;
        statusAbertura.Image = (Image)resources.GetObject("statusAbertura.Image");
        statusAbertura.ImageIndex = null;
        statusAbertura.Imagens = null;
        statusAbertura.Location = new Point(192, 71);
        statusAbertura.MaximumFontSize = 72;
        statusAbertura.MinimumFontSize = 4;
        statusAbertura.Name = "statusAbertura";
        statusAbertura.Opacity = 100;
        statusAbertura.Padding = new Padding(3);
        statusAbertura.Size = new Size(20, 20);
        statusAbertura.SizeMode = PictureBoxSizeMode.Zoom;
        statusAbertura.TabIndex = 1007;
        statusAbertura.TabStop = false;
        statusAbertura.TextLocation = new Point(0, 0);
        statusAbertura.TextShow = false;
        txtLimiteCLP.BorderColor = Color.FromArgb(0, 41, 81);
        txtLimiteCLP.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
        txtLimiteCLP.Location = new Point(112, 128);
        txtLimiteCLP.Margin = new Padding(2);
        txtLimiteCLP.Name = "txtLimiteCLP";
        txtLimiteCLP.Padding = new Padding(2);
        txtLimiteCLP.ReadOnly = true;
        txtLimiteCLP.Size = new Size(52, 20);
        txtLimiteCLP.TabIndex = 1018;
        txtLimiteCLP.Tag = "LimiteCargaManualValor.Valor";
        txtLimiteCLP.TextAlign = HorizontalAlignment.Center;
        txtLimiteEnviar.BorderColor = Color.FromArgb(0, 41, 81);
        txtLimiteEnviar.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
        txtLimiteEnviar.Location = new Point(112, 152);
        txtLimiteEnviar.Margin = new Padding(2);
        txtLimiteEnviar.Name = "txtLimiteEnviar";
        txtLimiteEnviar.Padding = new Padding(2);
        txtLimiteEnviar.Size = new Size(52, 20);
        txtLimiteEnviar.TabIndex = 1017;
        txtLimiteEnviar.Tag = "";
        txtLimiteEnviar.TextAlign = HorizontalAlignment.Center;
        lblLimiteCargaManual.AlphaForDisabled = 50;
        lblLimiteCargaManual.BackColor = Color.Transparent;
        lblLimiteCargaManual.BorderEdges = RectangleEdgeFilter.All;
        lblLimiteCargaManual.BorderRadius = 0;
        lblLimiteCargaManual.FlatStyle = FlatStyle.Flat;
        lblLimiteCargaManual.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
        lblLimiteCargaManual.HabilitaArrastar = false;
        lblLimiteCargaManual.HabilitaCalcularFonte = false;
        lblLimiteCargaManual.HabilitaDimensionar = false;
        lblLimiteCargaManual.Location = new Point(8, 128);
        lblLimiteCargaManual.MaximumFontSize = 72;
        lblLimiteCargaManual.MinimumFontSize = 4;
        lblLimiteCargaManual.MinimumSize = new Size(20, 10);
        lblLimiteCargaManual.Name = "lblLimiteCargaManual";
        lblLimiteCargaManual.Opacity = 100;
        lblLimiteCargaManual.Padding = new Padding(3);
        lblLimiteCargaManual.Size = new Size(99, 44);
        lblLimiteCargaManual.TabIndex = 1016;
        lblLimiteCargaManual.Text = "Carga manual com limitador";
        lblLimiteCargaManual.TextAlign = ContentAlignment.MiddleLeft;
        lblLimiteCargaManual.VisibleChanged += lblLimiteCargaManual_VisibleChanged;
        chkLimiteCargaManual.BackColor = Color.Transparent;
        chkLimiteCargaManual.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
        chkLimiteCargaManual.Location = new Point(169, 152);
        chkLimiteCargaManual.MinimumSize = new Size(34, 20);
        chkLimiteCargaManual.Name = "chkLimiteCargaManual";
        chkLimiteCargaManual.OffToggleColor = Color.White;
        chkLimiteCargaManual.OnToggleColor = Color.FromArgb(0, 41, 81);
        chkLimiteCargaManual.Size = new Size(34, 20);
        chkLimiteCargaManual.SliderColor = Color.FromArgb(225, 212, 249);
        chkLimiteCargaManual.TabIndex = 1015;
        chkLimiteCargaManual.Tag = "LimiteCargaManualPermissao.Valor";
        chkLimiteCargaManual.UseVisualStyleBackColor = false;
        chkLimiteCargaManual.Click += chkLimiteCargaManual_Click;
        AutoScaleMode = AutoScaleMode.None;
        ClientSize = new Size(231, 225);
        Controls.Add(txtLimiteCLP);
        Controls.Add(txtLimiteEnviar);
        Controls.Add(lblLimiteCargaManual);
        Controls.Add(chkLimiteCargaManual);
        Controls.Add(statusVibrador);
        Controls.Add(statusAbertura);
        Controls.Add(lblMaterial);
        Controls.Add(lblPausa);
        Controls.Add(btnInterrompe);
        Controls.Add(tglPausa);
        Controls.Add(lblVib);
        Controls.Add(lblAbertura);
        Controls.Add(tglVib);
        Controls.Add(tglComporta);
        Font = new Font("Roboto", 19F, FontStyle.Regular, GraphicsUnit.Pixel);
        Name = "frmCargaMenu";
        Padding = new Padding(6);
        StartPosition = FormStartPosition.Manual;
        Text = "frmCargaMenu";
        TopMost = true;
        MouseDown += Form_MouseDown;
        MouseMove += Form_MouseMove;
        MouseUp += Form_MouseUp;
        Controls.SetChildIndex(tglComporta, 0);
        Controls.SetChildIndex(tglVib, 0);
        Controls.SetChildIndex(lblAbertura, 0);
        Controls.SetChildIndex(lblVib, 0);
        Controls.SetChildIndex(tglPausa, 0);
        Controls.SetChildIndex(btnInterrompe, 0);
        Controls.SetChildIndex(lblPausa, 0);
        Controls.SetChildIndex(lblMaterial, 0);
        Controls.SetChildIndex(btnClose, 0);
        Controls.SetChildIndex(statusAbertura, 0);
        Controls.SetChildIndex(statusVibrador, 0);
        Controls.SetChildIndex(chkLimiteCargaManual, 0);
        Controls.SetChildIndex(lblLimiteCargaManual, 0);
        Controls.SetChildIndex(txtLimiteEnviar, 0);
        Controls.SetChildIndex(txtLimiteCLP, 0);
        ((System.ComponentModel.ISupportInitialize)statusVibrador).EndInit();
        ((System.ComponentModel.ISupportInitialize)statusAbertura).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtLimiteCLP).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtLimiteEnviar).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion
}
}
