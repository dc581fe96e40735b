/*
 * Shows one cement silo load on a scale as a small panel with a silo picture, pending and loaded
 * weights, a load timer, the scale weight and side buttons for pause, settings and the blower.
 * Assigning Descarga picks the single silo box, moves to the UI thread and runs OnCargaChanged.
 * That method hides the panel when there is nothing to show; otherwise it refreshes each
 * indicator, the direction layout, the blower image, the silo-choice menu item and the timer.
 * Images are loaded once in RefineComponent and chosen by index, so the indexes used by the
 * refresh methods must match that insertion order. Clicks on the pause, blower and settings
 * controls either write a controller coil through SelvatroForm or open the load menu form.
 */
namespace Selvatro.AlsaDex.Controls.Controls;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Selvatro.Desktop.Entidades;
using Selvatro.Entidades;
using Seldabex.Controls;

/// <summary>
/// Informações da carga do cimento no silo por gravidade, com direit e com rosca para esquerda
/// </summary>
public class CargaCimentoDecremento : SelvatroUserControl, IDescargaControl, ISiloEscolhido
{
    #region Attributes

    /// <summary>
    /// Last load time in seconds shown by lblTempo. AtualizaTimer compares against it and skips
    /// rewriting the label when the reported value has not changed.
    /// </summary>
    private double? _timerRaw;
    /// <summary>
    /// Orange strip drawn beside the material name while a silo is chosen. RefineComponent loads it
    /// and InvokeSiloEscolhido shows or clears it.
    /// </summary>
    private Image faixaLaranja;

    private System.ComponentModel.IContainer? components = null;
    private Label lblMaterial;
    private MyLabel lblTeorico;
    private MyLabel lblEfetivo;
    private MyLabel lblTempo;
    private MyPictureBox imgBase;
    private Panel pnlLateral;
    private MyPictureBox imgSimbolo;
    private MyPictureBox imgStatus;
    private MyPictureBox imgSet;
    private MyPictureBox imgPause;
    private MyPictureBox imgInsuflador;
    /// <summary>
    /// Nullable because VerifyChoiceCement disposes and clears this item when silo choice is not
    /// allowed, and builds a new one when choice becomes allowed again.
    /// </summary>
    private ToolStripMenuItem? meEscolherSilo;
    private Panel pnlBalanca;
    private MyPictureBox imgBalanca;
    private MyLabel lblPeso;

    #endregion
    #region Properties

    /// <summary>
    /// Gets or sets os dados mostrados
    /// </summary>
    public BalancaExtensao? Descarga
    {
        get => descarga;
        // carga is set only when the Descarga has exactly one silo box. Zero boxes, several boxes
        // or a null list leave carga null, and OnCargaChanged then hides the control. The refresh
        // goes through Invoke when the value is assigned from a non-UI thread.
        set
        {
            descarga = value;
            if (descarga?.CaixasSilos?.Count == 1)
            {
                carga = descarga.CaixasSilos[0].CaixaSilo;
            }
            else
            {
                carga = null;
            }

            if (InvokeRequired)
            {
                Invoke(() => OnCargaChanged());
            }
            else
            {
                OnCargaChanged();
            }
        }
    }

    private ICarga? carga;
    private Selvatro.Desktop.Entidades.BalancaExtensao? descarga;
    /// <summary>
    /// Load menu form, created lazily by imgSet_Click and kept between clicks. OnCargaChanged
    /// pushes new load data into it only while it is shown.
    /// </summary>
    private frmCargaMenu? MenuForm;

    /// <summary>
    /// Tipo do material
    /// </summary>
    public TipoMaterial? MaterialTipo
    {
        get
        {
            return tipoMaterial;
        }

        set
        {
            tipoMaterial = value;
            // Every assignment redraws imgSimbolo for the new material through
            // DefineSimboloMaterial.
            this.DefineSimboloMaterial(imgSimbolo);
        }
    }

    /// <summary>
    /// Gets o nome do material em uso
    /// </summary>
    public string Material => lblMaterial.Text;

    /// <summary>
    /// Gets or sets a descrição da carga
    /// </summary>
    [BrowsableAttribute(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string ControlName
    {
        get
        {
            // Falls back to the control's own Name until a Descarga is assigned.
            if (Descarga is not null)
            {
                return Descarga.ControlName;
            }

            return Name;
        }
    }

    private TipoMaterial? tipoMaterial;

    /// <summary>
    /// Necessário para o desenho com o <see cref="SelvatroUserControl"/>
    /// </summary>
    [BrowsableAttribute(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override bool HabilitaDimensionar
    {
        // Always reports false and forces the base value to false, whatever is assigned.
        get => false;
        set
        {
            base.HabilitaDimensionar = false;
        }
    }

    /// <summary>
    /// Ocorre quando o cimento é escolhido
    /// </summary>
    public event EventHandler? CimentoEscolhido;

    /// <summary>
    /// gets or sets a direção do cimento
    /// </summary>
    public CimentoDirecao CimentoDirecao
    {
        get
        {
            return direcao;
        }

        set
        {
            // The error flag is part of the compared state, so the same direction is applied again
            // when carga enters or leaves error. For example, Gravidade without error uses silo
            // image 0 and moves to image 3 once EmErro becomes true.
            bool emErro = carga is not null && carga.EmErro;
            if (value == direcao && emErro == direcaoEmErro)
            {
                return;
            }

            direcao = value;
            direcaoEmErro = emErro;
            OnDirecaoChange();
        }
    }

    /// <summary>
    /// Gets or sets se pode escolher qual é o silo
    /// </summary>
    [Category("Comportamento")]
    public bool PermiteEscolherSilo { get; set; }

    /// <summary>
    /// Gets or sets silo escolhido
    /// </summary>
    public bool SiloEscolhido
    {
        get => siloEscolhido;
        set
        {
            // Every assignment, even one with an unchanged value, refreshes the orange strip and
            // the menu check mark.
            siloEscolhido = value;
            InvokeSiloEscolhido();
        }
    }

    private CimentoDirecao direcao;
    /// <summary>
    /// Error state that was paired with direcao the last time OnDirecaoChange ran.
    /// </summary>
    private bool direcaoEmErro;
    private bool siloEscolhido;

    /// <summary>
    /// se pode ser visível ou não
    /// </summary>
    private bool temCarga;

    #endregion
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CargaCimentoDecremento"/> class.
    /// </summary>
    public CargaCimentoDecremento()
    {
        InitializeComponent();
        RefineComponent();
        // Starts hidden. Nothing in this class sets Visible to true; OnCargaChanged only ever
        // hides the control.
        Visible = false;
        HabilitaArrastar = true;
    }

    #endregion
    #region Methods

    private void RefineComponent()
    {
        // Insertion order fixes the indexes used later. Silo images 0 to 2 are the gravity, right
        // and left pictures, and 3 to 5 are their error versions. Blower images 0 to 5 are normal,
        // error, left, left error and the two running animations. imgSet 0 is active and 1
        // inactive, imgStatus 0 is running and 1 stopped, and imgPause 0 is play and 1 is pause.
        Image img = Image.FromFile(@"Imagens\Carga Cimento\silo_cimento_gravidade.png");
        imgBase.ImageInsert(0, img, "Cimento por gravidade");
        img = Image.FromFile(@"Imagens\Carga Cimento\silo_cimento_direita.png");
        imgBase.ImageInsert(1, img, "Cimento por rosca");
        img = Image.FromFile(@"Imagens\Carga Cimento\silo_cimento_esquerda.png");
        imgBase.ImageInsert(2, img, "Cimento por rosca");
        img = Image.FromFile(@"Imagens\Carga Cimento\silo_cimento_gravidade_erro.png");
        imgBase.ImageInsert(3, img, "Cimento em erro");
        img = Image.FromFile(@"Imagens\Carga Cimento\silo_cimento_direita_erro.png");
        imgBase.ImageInsert(4, img, "Cimento em erro");
        img = Image.FromFile(@"Imagens\Carga Cimento\silo_cimento_esquerda_erro.png");
        imgBase.ImageInsert(5, img, "Cimento em erro");

        img = Image.FromFile(@"Imagens\Insuflador\insuflador.png");
        imgInsuflador.ImageInsert(0, img, "Insuflador");
        img = Image.FromFile(@"Imagens\Insuflador\insuflador_erro.png");
        imgInsuflador.ImageInsert(1, img, "Insuflador em erro");
        img = Image.FromFile(@"Imagens\Insuflador\InsufladorEsquerdo.png");
        imgInsuflador.ImageInsert(2, img, "Insuflador");
        img = Image.FromFile(@"Imagens\Insuflador\InsufladorEsquerdoErro.png");
        imgInsuflador.ImageInsert(3, img, "Insuflador em erro");
        img = Image.FromFile(@"Imagens\Insuflador\InsufladorEsquerdoBolha.gif");
        imgInsuflador.ImageInsert(4, img, "Insuflador em funcionamento");
        img = Image.FromFile(@"Imagens\Insuflador\InsufladorDireitoBolha.gif");
        imgInsuflador.ImageInsert(5, img, "Insuflador em funcionamento");

        img = Image.FromFile(@"Imagens\Botoes\config.png");
        imgSet.ImageInsert(0, img);
        img = Image.FromFile(@"Imagens\Botoes\config_inativo.png");
        imgSet.ImageInsert(1, img);

        img = Image.FromFile(@"Imagens\Ícones de funcionamento animados\funcionamento_nominal_pequeno.gif");
        imgStatus.ImageInsert(0, img, "Em operação");
        img = Image.FromFile(@"Imagens\Ícones de funcionamento estáticos\funcionamento_nominal_estatico_pequeno.png");
        imgStatus.ImageInsert(1, img, "Parado");

        img = Image.FromFile(@"Imagens\Botoes\play.png");
        imgPause.ImageInsert(0, img, "Liberar carga");
        img = Image.FromFile(@"Imagens\Botoes\pause.png");
        imgPause.ImageInsert(1, img, "Pausar carga");

        // With imgBase as their parent, the blower image and the labels are positioned relative to
        // the silo picture, which is what OnDirecaoChange relies on when it moves them
        // horizontally. Their transparent backgrounds also show the silo picture behind them.
        imgInsuflador.Parent = imgBase;
        imgInsuflador.BringToFront();
        lblEfetivo.Parent = imgBase;
        lblTeorico.Parent = imgBase;
        lblTempo.Parent = imgBase;

        faixaLaranja = Image.FromFile(@"Imagens\Faixa Vertical Laranja.png");

        lblMaterial.ImageAlign = ContentAlignment.MiddleLeft;

        // Sets the field directly, bypassing the MaterialTipo setter, and then loads the symbol
        // with CarregaSimboloMaterial.
        tipoMaterial = TipoMaterial.Cimento;
        this.CarregaSimboloMaterial(imgSimbolo);

        // Sharing the control's context menu lets a right click on the material name offer the
        // same items, including the silo choice item.
        lblMaterial.ContextMenuStrip = ContextMenuStrip;
        // Double-clicking any overlay toggles pause in the same way as double-clicking imgBase,
        // because the overlays sit on top of it and would otherwise catch the click.
        lblEfetivo.MouseDoubleClick += Base_MouseDoubleClick;
        lblTempo.MouseDoubleClick += Base_MouseDoubleClick;
        lblTeorico.MouseDoubleClick += Base_MouseDoubleClick;
        imgInsuflador.MouseDoubleClick += Base_MouseDoubleClick;
        // Necessário para carregar os dados de forma correta
        InvalidateInternal();
        // Tooltips are registered on Load instead of in the constructor. The handler removes
        // itself, so they are added only once.
        Load += OnMyLoad;
    }

    private void OnMyLoad(object? sender, EventArgs e)
    {
        Load -= OnMyLoad;
        SelvatroForm.SetToolTip(lblTempo, "Tempo de produção");
        SelvatroForm.SetToolTip(lblEfetivo, "Efetivo");
        SelvatroForm.SetToolTip(lblTeorico, "Teórico");
    }
    /// <summary>
    /// Necessário para a programação assíncrona
    /// </summary>
    public void InvalidateInternal()
    {
        // Invalidates the control and each overlay separately, because overlays parented to
        // imgBase repaint on their own.
        Invalidate();
        imgBase.Invalidate();
        lblTempo.Invalidate();
        lblEfetivo.Invalidate();
        lblTeorico.Invalidate();
        imgInsuflador.Invalidate();
    }

    /// <summary>
    /// Atualiza os dados da carga para exibição
    /// </summary>
    private void OnCargaChanged()
    {
        // Without a scale or a single silo box there is nothing to show, so the control is hidden
        // and the rest of the method is skipped.
        if (Descarga?.Balanca is null || carga is null)
        {
            if (Visible)
            {
                Visible = false;
            }

            return;
        }

        // EmUso on carga is nullable. Only an explicit true counts as in use; null or false hides
        // the control.
        EmUso = true.Equals(carga.EmUso);
        if (!EmUso && Visible)
        {
            Visible = false;
        }

        // Runs before the visibility check, so an open menu form keeps receiving the load even
        // while this panel is hidden.
        if (MenuForm != null && MenuForm.IsHandleCreated && MenuForm.Visible)
        {
            MenuForm.Carga = carga;
        }

        // A hidden control skips all remaining drawing work.
        if (!Visible)
        {
            return;
        }

        // Estado da válvula / funcionamento
        if (carga.Valvula)
        {
            imgStatus.ImageIndex = 0;
        }
        else
        {
            imgStatus.ImageIndex = 1;
        }

        // Estado da pausa
        if (carga.Pausa)
        {
            imgPause.ImageIndex = 0;
        }
        else
        {
            imgPause.ImageIndex = 1;
        }

        // Material
        if (carga.Produto != null)
        {
            AtualizaMaterial(carga.Produto.Descricao);
        }

        // Peso que falta para realizar a carga
        if (carga.ProdutoFazer != null)
        {
            lblTeorico.TruncaNumero(carga.ProdutoFazer.QuantidadeProduzir);
            // temCarga is true only while the quantity to produce is above zero. While it is true,
            // VerifyChoiceCement removes the silo-choice item.
            temCarga = carga.ProdutoFazer.QuantidadeProduzir > 0;
        }
        else
        {
            lblTeorico.Text = "0";
            temCarga = false;
        }

        // Peso já carregado
        lblEfetivo.TruncaNumero(carga.EfetivoTotal);

        lblPeso.TruncaNumero(Descarga.Peso, 0);

        // Direção do cimento
        CimentoDirecao = (CimentoDirecao)carga.CimentoDirecao.GetValueOrDefault();

        // Runs after the direction setter, which has already set imgInsuflador.ImageIndex.
        // Insuflador replaces that index with one that also reflects whether the blower is
        // running.
        Insuflador();

        // Permite escolher cimento
        VerifyChoiceCement();

        // Menu enabled
        if (true.Equals(SelvatroForm.User?.PermiteMenuAcionamentos))
        {
            // imgSet index 1 blocks imgSet_Click. Each refresh overrides whatever PermiteMenu set
            // last.
            imgSet.ImageIndex = 0;
        }
        else
        {
            imgSet.ImageIndex = 1;
        }

        AtualizaTimer();
    }

    private void AtualizaMaterial(string produto)
    {
        // Compares first, so unchanged text causes no Invoke and no repaint.
        if (!string.Equals(lblMaterial.Text, produto))
        {
            if (lblMaterial.InvokeRequired)
            {
                lblMaterial.Invoke(() => lblMaterial.Text = produto);
            }
            else
            {
                lblMaterial.Text = produto;
            }
        }
    }

    /// <summary>
    /// When not in use, dims the silo picture and the symbol to AlphaForDisabled and disables the
    /// name label. When in use, 255 restores full opacity.
    /// </summary>
    private void AlphaForImages()
    {
        if (!EmUso)
        {
            imgBase.Alpha = AlphaForDisabled;
            imgSimbolo.Alpha = AlphaForDisabled;
            lblMaterial.Enabled = false;
        }
        else
        {
            imgBase.Alpha = 255;
            imgSimbolo.Alpha = 255;
            lblMaterial.Enabled = true;
        }
    }

    private void AtualizaTimer()
    {
        // Keeps the last shown time when the load is not in use or reports no time.
        if (!EmUso || carga?.EmCargaTempo is null)
        {
            return;
        }

        if (_timerRaw == carga.EmCargaTempo)
        {
            return;
        }

        _timerRaw = carga.EmCargaTempo.Value;
        // Zero clears the label instead of showing 00:00.
        if (_timerRaw == 0)
        {
            if (!string.IsNullOrEmpty(lblTempo.Text))
            {
                lblTempo.Text = string.Empty;
            }

            return;
        }

        // The mm\:ss format shows only the minutes and seconds components. 83 seconds gives
        // "01:23", and 3723 seconds gives "02:03" because the hour component is not printed.
        lblTempo.Text = TimeSpan.FromSeconds(_timerRaw.Value).ToString(@"mm\:ss");
    }

    /// <summary>
    /// Determina as ações do menu de acionamentos
    /// </summary>
    /// <param name="usuario">Usuário que está logado no sistema</param>
    /// <param name="permite">O nível do usuário permite</param>
    public void PermiteMenu(Usuario? usuario, bool permite)
    {
        // Checks run in order. Not in use, no user or level All disables the menu. Any level above
        // Operador enables it regardless of permite. Operador and lower levels follow permite.
        if (!EmUso || usuario is null || usuario.Nivel == UsuarioNivel.All)
        {
            HabilitaMenu(false);
            return;
        }

        if (usuario.Nivel > UsuarioNivel.Operador)
        {
            HabilitaMenu(true);
            return;
        }

        if (permite)
        {
            HabilitaMenu(true);
            return;
        }

        HabilitaMenu(false);
    }

    private void HabilitaMenu(bool habilita)
    {
        // Index 0 is the active settings image and index 1 the inactive one. imgSet_Click treats
        // index 1 as disabled.
        imgSet.ImageIndex = habilita ? 0 : 1;
    }

    private void VerifyChoiceCement()
    {
        // The item is removed and disposed when there is no context menu, when a load is still
        // pending or when choice is not allowed. The read-only check keeps a read-only item
        // collection untouched.
        if (ContextMenuStrip is null || temCarga || !PermiteEscolherSilo)
        {
            if (meEscolherSilo is not null)
            {
                if (false.Equals(ContextMenuStrip?.Items.IsReadOnly) && ContextMenuStrip.Items.Contains(meEscolherSilo))
                {
                    ContextMenuStrip.Items.Remove(meEscolherSilo);
                }

                meEscolherSilo.Click -= meEscolherSilo_Click;
                meEscolherSilo.Dispose();
                meEscolherSilo = null;
            }
        }
        else
        {
            // A new item is built only when none exists. Removing the handler before adding it
            // keeps exactly one Click subscription.
            if (meEscolherSilo is null)
            {
                meEscolherSilo = new ToolStripMenuItem
                {
                    CheckOnClick = true,
                    Name = nameof(meEscolherSilo),
                    Text = "Escolher silo",
                    Font = IMyControl.Font,
                    ForeColor = IMyControl.AzulBase,
                };
                meEscolherSilo.Click -= meEscolherSilo_Click;
                meEscolherSilo.Click += meEscolherSilo_Click;
            }

            // The Contains check prevents adding the same item twice across repeated refreshes.
            if (false.Equals(ContextMenuStrip?.Items.IsReadOnly) && !ContextMenuStrip.Items.Contains(meEscolherSilo))
            {
                ContextMenuStrip.Items.Add(meEscolherSilo);
            }
        }
    }

    private void OnDirecaoChange()
    {
        // Posições para troca de imagens
        int xL = 0;
        // xL is the x of the three labels and xInsuflador the x of the blower image, both inside
        // imgBase. home and homeInsuflador are image indexes.
        int xInsuflador = 0;
        int home = 0;
        int homeInsuflador = 0;

        // Cimento por gravidade
        if (direcao == CimentoDirecao.Gravidade)
        {
            // Gravity puts the labels at x 33 and the blower at 18. In error it uses silo image 3
            // and blower image 3; otherwise silo image 0 and blower image 2.
            xL = 33;
            xInsuflador = 18;

            if (carga is not null && carga.EmErro)
            {
                home = 3;
                homeInsuflador = 3;
            }
            else
            {
                home = 0;
                homeInsuflador = 2;
            }

            pnlLateral.Dock = DockStyle.Left;
        }
        else if (direcao == CimentoDirecao.Direita)
        {
            // Right puts the labels at x 57 and the blower at 41, and docks the side buttons to
            // the right. In error it uses silo image 5 and blower image 3; otherwise images 2 and
            // 2.
            xL = 57;
            xInsuflador = 41;

            if (carga is not null && carga.EmErro)
            {
                home = 5;
                homeInsuflador = 3;
            }
            else
            {
                home = 2;
                homeInsuflador = 2;
            }

            pnlLateral.Dock = DockStyle.Right;
        }
        else
        {
            // Any other direction puts the labels at x 10 and the blower at 3. In error it uses
            // silo image 4 and blower image 1; otherwise images 1 and 0.
            xL = 10;
            xInsuflador = 3;

            if (carga is not null && carga.EmErro)
            {
                home = 4;
                homeInsuflador = 1;
            }
            else
            {
                home = 1;
                homeInsuflador = 0;
            }

            pnlLateral.Dock = DockStyle.Left;
        }

        imgBase.ImageIndex = home;
        imgInsuflador.ImageIndex = homeInsuflador;

        // Only the Location changes are marshalled; the ImageIndex assignments above run on the
        // caller's thread.
        if (InvokeRequired)
        {
            Invoke(() =>
            {
                lblTeorico.Location = new Point(xL, lblTeorico.Location.Y);
                lblEfetivo.Location = new Point(xL, lblEfetivo.Location.Y);
                lblTempo.Location = new Point(xL, lblTempo.Location.Y);
                imgInsuflador.Location = new Point(xInsuflador, imgInsuflador.Location.Y);
            });
        }
        else
        {
            lblTeorico.Location = new Point(xL, lblTeorico.Location.Y);
            lblEfetivo.Location = new Point(xL, lblEfetivo.Location.Y);
            lblTempo.Location = new Point(xL, lblTempo.Location.Y);
            imgInsuflador.Location = new Point(xInsuflador, imgInsuflador.Location.Y);
        }

        InvalidateInternal();
    }

    private void Insuflador()
    {
        if (carga is null)
        {
            return;
        }

        // Error takes priority over the running state: Esquerda uses blower image 1 and any other
        // direction uses 3.
        if (carga.EmErro)
        {
            if (direcao == CimentoDirecao.Esquerda)
            {
                imgInsuflador.ImageIndex = 1;
            }
            else
            {
                imgInsuflador.ImageIndex = 3;
            }

            return;
        }

        // Only an explicit true counts as running; null and false show the idle picture, index 0
        // for Esquerda and 2 otherwise.
        if (!true.Equals(carga.VibradorInsuflador))
        {
            if (direcao == CimentoDirecao.Esquerda)
            {
                imgInsuflador.ImageIndex = 0;
            }
            else
            {
                imgInsuflador.ImageIndex = 2;
            }

            return;
        }

        // Running picks the animated image, index 5 for Esquerda and 4 for the other directions.
        if (direcao == CimentoDirecao.Esquerda)
        {
            imgInsuflador.ImageIndex = 5;
        }
        else
        {
            imgInsuflador.ImageIndex = 4;
        }
    }

    private void InvokeSiloEscolhido()
    {
        Image? img;
        // The strip shows only when a silo is chosen and choice is allowed; otherwise the image is
        // cleared.
        if (siloEscolhido && PermiteEscolherSilo)
        {
            img = faixaLaranja;
        }
        else
        {
            img = null;
        }

        if (lblMaterial.InvokeRequired)
        {
            _ = lblMaterial.Invoke(() => lblMaterial.Image = img);
        }
        else
        {
            lblMaterial.Image = img;
        }

        // Keeps the menu check mark in step with siloEscolhido.
        if (meEscolherSilo is not null)
        {
            meEscolherSilo.Checked = siloEscolhido;
        }
    }
    private async void imgPause_Click(object sender, EventArgs e)
    {
        await SendPause();
    }

    private async Task SendPause()
    {
        // Nothing is sent when the load is not in use, has no pause coil, or there is no form to
        // send through.
        if (!EmUso || carga?.CoilPausa == null || SelvatroForm is null)
        {
            return;
        }

        // Se estiver em erro, a válvula será forçada a fechar na parte do Software
        // e o interligado do fechamento vai colocar a caixa inválida na produção. Solução: desabilitar o envio
        if (carga.EmErro)
        {
            // Skips sending only when the load is in error and an alarm list exists; an error with
            // a null alarm list still sends.
            if (carga.AlarmesEmCurso != null)
            {
                return;
            }
        }

        int value = 1;

        // Toggles the state: writes 0 when paused and 1 when running, to the variable formed from
        // "M" and the coil number. Coil 12, for example, gives "M12".
        CLPPosicao posicao = new()
        {
            Valor = carga.Pausa ? 0 : 1,
            Variavel = $"M{carga.CoilPausa}",
        };

        var integrador = new Integrador
        {
            Action = Acao.Escrever,
            Type = typeof(CLPPosicao).AssemblyQualifiedName!,
            ObjetoUtf8 = Seldabex.Tools.Conversores.ToJsonUtf8(posicao),
            Message = $"Comando para {carga.Descricao}: {(posicao.Valor == value ? "pausar" : "continuar")}",
        };

        // A false result from SendToService records a warning event instead of throwing.
        if (!await SelvatroForm.SendToService(integrador, false))
        {
            SelvatroForm.RegistraEvento("Comando de pausa não foi enviado", nameof(SendPause), MessageBoxIcon.Warning, 5 * 1000);
        }
    }

    private async void Base_MouseDoubleClick(object? sender, MouseEventArgs e)
    {
        await SendPause();
    }

    private void imgSet_Click(object sender, MouseEventArgs e)
    {
        // Ignores right clicks, clicks while not in use and clicks while the settings image shows
        // index 1.
        if (!EmUso || e.Button == MouseButtons.Right || imgSet.ImageIndex == 1)
        {
            return;
        }

        // Builds a new form when none exists, when its handle was never created or when it has
        // been disposed.
        if (MenuForm is null || !MenuForm.IsHandleCreated || MenuForm.IsDisposed)
        {
            MenuForm = new frmCargaMenu(SelvatroForm?.SocketClientService);
        }

        if (carga is not null)
            MenuForm.Carga = carga;

        // Opens the form at the mouse position.
        MenuForm.SetDesktopLocation(Cursor.Position.X, Cursor.Position.Y);
        MenuForm.Show();
    }

    private async void imgInsufladorPlay_Click(object sender, EventArgs e)
    {
        // Same checks as SendPause, but for the blower coil.
        if (!EmUso || carga?.CoilVibradorUI == null || SelvatroForm is null)
        {
            return;
        }

        if (carga.EmErro)
        {
            if (carga.AlarmesEmCurso != null)
            {
                return;
            }
        }

        int value = 1;

        // Writes 0 when the blower flag is on and 1 when it is off. The message says "acionar"
        // when 1 is written.
        CLPPosicao posicao = new()
        {
            Valor = carga.VibradorInsufladorUI ? 0 : 1,
            Variavel = $"M{carga.CoilVibradorUI}",
        };

        var integrador = new Integrador
        {
            Action = Acao.Escrever,
            Type = typeof(CLPPosicao).AssemblyQualifiedName!,
            ObjetoUtf8 = Seldabex.Tools.Conversores.ToJsonUtf8(posicao),
            Message = $"Comando de insuflador para {carga.Descricao}: {(posicao.Valor == value ? "acionar" : "desligar")}",
        };

        if (!await SelvatroForm.SendToService(integrador, false))
        {
            SelvatroForm.RegistraEvento("Comando de insuflador não foi enviado", nameof(imgInsufladorPlay_Click), MessageBoxIcon.Warning, 5 * 1000);
        }
    }

    private void meEscolherSilo_Click(object? sender, EventArgs e)
    {
        // Only raises CimentoEscolhido; the control changes no state of its own, and the handler
        // decides what a choice means.
        CimentoEscolhido?.Invoke(this, e);
    }

    private void lblMaterial_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        // A double click on the material name raises the same event as the menu item.
        CimentoEscolhido?.Invoke(this, e);
    }

    #endregion
    #region Designer

    /// <summary>
    /// Libera os recursos usados
    /// </summary>
    /// <param name="disposing">true se os recursos gerenciados devem ser liberados</param>
    protected override void Dispose(bool disposing)
    {
        // When disposing, disposes the components container before the base control.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the child controls. meEscolherSilo is created here with its Click handler already
    /// attached, and VerifyChoiceCement may later remove it and build a new one.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(CargaCimentoDecremento));
        lblMaterial = new Label();
        lblTempo = new MyLabel();
        lblEfetivo = new MyLabel();
        lblTeorico = new MyLabel();
        imgBase = new MyPictureBox();
        imgInsuflador = new MyPictureBox();
        pnlLateral = new Panel();
        imgPause = new MyPictureBox();
        imgSet = new MyPictureBox();
        imgSimbolo = new MyPictureBox();
        imgStatus = new MyPictureBox();
        meEscolherSilo = new ToolStripMenuItem();
        pnlBalanca = new Panel();
        imgBalanca = new MyPictureBox();
        lblPeso = new MyLabel();
        ((ISupportInitialize)imgBase).BeginInit();
        imgBase.SuspendLayout();
        ((ISupportInitialize)imgInsuflador).BeginInit();
        pnlLateral.SuspendLayout();
        ((ISupportInitialize)imgPause).BeginInit();
        ((ISupportInitialize)imgSet).BeginInit();
        ((ISupportInitialize)imgSimbolo).BeginInit();
        ((ISupportInitialize)imgStatus).BeginInit();
        pnlBalanca.SuspendLayout();
        ((ISupportInitialize)imgBalanca).BeginInit();
        imgBalanca.SuspendLayout();
        SuspendLayout();
        //
        // lblMaterial
        //
        lblMaterial.BackColor = Color.Transparent;
        lblMaterial.Dock = DockStyle.Top;
        lblMaterial.FlatStyle = FlatStyle.Flat;
        lblMaterial.Font = new Font("Roboto", 10F, FontStyle.Bold, GraphicsUnit.Point);
        lblMaterial.ForeColor = Color.FromArgb(0, 41, 81);
        lblMaterial.Location = new Point(3, 3);
        lblMaterial.MinimumSize = new Size(20, 10);
        lblMaterial.Name = "lblMaterial";
        lblMaterial.Size = new Size(149, 27);
        lblMaterial.TabIndex = 2;
        lblMaterial.Text = "CIMENTO SEM USO";
        lblMaterial.TextAlign = ContentAlignment.BottomCenter;
        lblMaterial.MouseDoubleClick += lblMaterial_MouseDoubleClick;
        //
        // lblTempo
        //
        lblTempo.AlphaForDisabled = 50;
        lblTempo.BackColor = Color.Transparent;
        lblTempo.BorderEdges = RectangleEdgeFilter.All;
        lblTempo.BorderRadius = 0;
        lblTempo.FlatStyle = FlatStyle.Flat;
        lblTempo.Font = new Font("Roboto", 13F, FontStyle.Regular, GraphicsUnit.Point);
        lblTempo.ForeColor = Color.White;
        lblTempo.HabilitaArrastar = false;
        lblTempo.HabilitaCalcularFonte = true;
        lblTempo.HabilitaDimensionar = false;
        lblTempo.Location = new Point(33, 49);
        lblTempo.MaximumFontSize = 72;
        lblTempo.MinimumFontSize = 4;
        lblTempo.MinimumSize = new Size(20, 10);
        lblTempo.Name = "lblTempo";
        lblTempo.Opacity = 100;
        lblTempo.Padding = new Padding(1);
        lblTempo.Size = new Size(40, 17);
        lblTempo.TabIndex = 9;
        lblTempo.Text = "01:23";
        lblTempo.TextAlign = ContentAlignment.MiddleCenter;
        //
        // lblEfetivo
        //
        lblEfetivo.AlphaForDisabled = 50;
        lblEfetivo.BackColor = Color.Transparent;
        lblEfetivo.BorderEdges = RectangleEdgeFilter.All;
        lblEfetivo.BorderRadius = 0;
        lblEfetivo.FlatStyle = FlatStyle.Flat;
        lblEfetivo.Font = new Font("Roboto", 13F, FontStyle.Bold, GraphicsUnit.Point);
        lblEfetivo.ForeColor = Color.White;
        lblEfetivo.HabilitaArrastar = false;
        lblEfetivo.HabilitaCalcularFonte = true;
        lblEfetivo.HabilitaDimensionar = false;
        lblEfetivo.Location = new Point(33, 30);
        lblEfetivo.MaximumFontSize = 72;
        lblEfetivo.MinimumFontSize = 4;
        lblEfetivo.MinimumSize = new Size(20, 10);
        lblEfetivo.Name = "lblEfetivo";
        lblEfetivo.Opacity = 100;
        lblEfetivo.Size = new Size(40, 16);
        lblEfetivo.TabIndex = 7;
        lblEfetivo.Text = "1234";
        lblEfetivo.TextAlign = ContentAlignment.MiddleCenter;
        //
        // lblTeorico
        //
        lblTeorico.AlphaForDisabled = 50;
        lblTeorico.BackColor = Color.Transparent;
        lblTeorico.BorderEdges = RectangleEdgeFilter.All;
        lblTeorico.BorderRadius = 0;
        lblTeorico.FlatStyle = FlatStyle.Flat;
        lblTeorico.Font = new Font("Roboto", 13F, FontStyle.Bold, GraphicsUnit.Point);
        lblTeorico.ForeColor = Color.White;
        lblTeorico.HabilitaArrastar = false;
        lblTeorico.HabilitaCalcularFonte = true;
        lblTeorico.HabilitaDimensionar = false;
        lblTeorico.Location = new Point(33, 13);
        lblTeorico.MaximumFontSize = 72;
        lblTeorico.MinimumFontSize = 4;
        lblTeorico.MinimumSize = new Size(20, 10);
        lblTeorico.Name = "lblTeorico";
        lblTeorico.Opacity = 100;
        lblTeorico.Padding = new Padding(1);
        lblTeorico.Size = new Size(40, 16);
        lblTeorico.TabIndex = 6;
        lblTeorico.Text = "1234";
        lblTeorico.TextAlign = ContentAlignment.MiddleCenter;
        //
        // imgBase
        //
        imgBase.AlphaForDisabled = 50;
        imgBase.BackColor = Color.Transparent;
        imgBase.BackgroundImage = (Image)resources.GetObject("imgBase.BackgroundImage");
        imgBase.BackgroundImageLayout = ImageLayout.Zoom;
        imgBase.BorderEdges = RectangleEdgeFilter.All;
        imgBase.BorderRadius = 0;
        imgBase.BorderWidth = 0;
        imgBase.Controls.Add(lblTempo);
        imgBase.Controls.Add(lblEfetivo);
        imgBase.Controls.Add(lblTeorico);
        imgBase.Controls.Add(imgInsuflador);
        imgBase.Font = new Font("Roboto", 19F, FontStyle.Regular, GraphicsUnit.Point);
        imgBase.HabilitaArrastar = false;
        imgBase.HabilitaDimensionar = false;
        imgBase.Image = (Image)resources.GetObject("imgBase.Image");
        imgBase.ImageIndex = null;
        imgBase.Imagens = null;
        imgBase.Location = new Point(41, 31);
        imgBase.Margin = new Padding(0);
        imgBase.MaximumFontSize = 72;
        imgBase.MinimumFontSize = 4;
        imgBase.Name = "imgBase";
        imgBase.Opacity = 100;
        imgBase.Padding = new Padding(3);
        imgBase.Size = new Size(104, 123);
        imgBase.SizeMode = PictureBoxSizeMode.Zoom;
        imgBase.TabIndex = 10;
        imgBase.TabStop = false;
        imgBase.TextLocation = new Point(0, 0);
        imgBase.TextShow = false;
        imgBase.MouseDoubleClick += Base_MouseDoubleClick;
        //
        // imgInsuflador
        //
        imgInsuflador.AlphaForDisabled = 50;
        imgInsuflador.BackColor = Color.Transparent;
        imgInsuflador.BackgroundImage = (Image)resources.GetObject("imgInsuflador.BackgroundImage");
        imgInsuflador.BackgroundImageLayout = ImageLayout.Zoom;
        imgInsuflador.BorderEdges = RectangleEdgeFilter.All;
        imgInsuflador.BorderRadius = 0;
        imgInsuflador.BorderWidth = 0;
        imgInsuflador.HabilitaArrastar = false;
        imgInsuflador.HabilitaDimensionar = false;
        imgInsuflador.Image = (Image)resources.GetObject("imgInsuflador.Image");
        imgInsuflador.ImageIndex = null;
        imgInsuflador.Imagens = null;
        imgInsuflador.Location = new Point(18, 69);
        imgInsuflador.MaximumFontSize = 72;
        imgInsuflador.MinimumFontSize = 4;
        imgInsuflador.Name = "imgInsuflador";
        imgInsuflador.Opacity = 100;
        imgInsuflador.Padding = new Padding(3);
        imgInsuflador.Size = new Size(64, 21);
        imgInsuflador.SizeMode = PictureBoxSizeMode.Zoom;
        imgInsuflador.TabIndex = 18;
        imgInsuflador.TabStop = false;
        imgInsuflador.TextLocation = new Point(0, 0);
        imgInsuflador.TextShow = false;
        imgInsuflador.Click += imgInsufladorPlay_Click;
        //
        // pnlLateral
        //
        pnlLateral.Controls.Add(imgPause);
        pnlLateral.Controls.Add(imgSet);
        pnlLateral.Controls.Add(imgSimbolo);
        pnlLateral.Controls.Add(imgStatus);
        pnlLateral.Dock = DockStyle.Left;
        pnlLateral.Location = new Point(3, 30);
        pnlLateral.Name = "pnlLateral";
        pnlLateral.Size = new Size(32, 180);
        pnlLateral.TabIndex = 13;
        //
        // imgPause
        //
        imgPause.AlphaForDisabled = 50;
        imgPause.BackColor = Color.Transparent;
        imgPause.BackgroundImage = (Image)resources.GetObject("imgPause.BackgroundImage");
        imgPause.BackgroundImageLayout = ImageLayout.Zoom;
        imgPause.BorderEdges = RectangleEdgeFilter.All;
        imgPause.BorderRadius = 0;
        imgPause.BorderWidth = 0;
        imgPause.HabilitaArrastar = false;
        imgPause.HabilitaDimensionar = false;
        imgPause.Image = (Image)resources.GetObject("imgPause.Image");
        imgPause.ImageIndex = null;
        imgPause.Imagens = null;
        imgPause.Location = new Point(3, 96);
        imgPause.MaximumFontSize = 72;
        imgPause.MinimumFontSize = 4;
        imgPause.Name = "imgPause";
        imgPause.Opacity = 100;
        imgPause.Padding = new Padding(3);
        imgPause.Size = new Size(28, 28);
        imgPause.SizeMode = PictureBoxSizeMode.Zoom;
        imgPause.TabIndex = 16;
        imgPause.TabStop = false;
        imgPause.TextLocation = new Point(0, 0);
        imgPause.TextShow = false;
        imgPause.Click += imgPause_Click;
        //
        // imgSet
        //
        imgSet.AlphaForDisabled = 50;
        imgSet.BackColor = Color.Transparent;
        imgSet.BackgroundImage = (Image)resources.GetObject("imgSet.BackgroundImage");
        imgSet.BackgroundImageLayout = ImageLayout.Zoom;
        imgSet.BorderEdges = RectangleEdgeFilter.All;
        imgSet.BorderRadius = 0;
        imgSet.BorderWidth = 0;
        imgSet.HabilitaArrastar = false;
        imgSet.HabilitaDimensionar = false;
        imgSet.Image = (Image)resources.GetObject("imgSet.Image");
        imgSet.ImageIndex = null;
        imgSet.Imagens = null;
        imgSet.Location = new Point(3, 65);
        imgSet.MaximumFontSize = 72;
        imgSet.MinimumFontSize = 4;
        imgSet.Name = "imgSet";
        imgSet.Opacity = 100;
        imgSet.Padding = new Padding(3);
        imgSet.Size = new Size(28, 28);
        imgSet.SizeMode = PictureBoxSizeMode.Zoom;
        imgSet.TabIndex = 15;
        imgSet.TabStop = false;
        imgSet.TextLocation = new Point(0, 0);
        imgSet.TextShow = false;
        imgSet.MouseClick += imgSet_Click;
        //
        // imgSimbolo
        //
        imgSimbolo.AlphaForDisabled = 50;
        imgSimbolo.BackColor = Color.Transparent;
        imgSimbolo.BackgroundImage = (Image)resources.GetObject("imgSimbolo.BackgroundImage");
        imgSimbolo.BackgroundImageLayout = ImageLayout.Zoom;
        imgSimbolo.BorderEdges = RectangleEdgeFilter.All;
        imgSimbolo.BorderRadius = 0;
        imgSimbolo.BorderWidth = 0;
        imgSimbolo.HabilitaArrastar = false;
        imgSimbolo.HabilitaDimensionar = false;
        imgSimbolo.Image = (Image)resources.GetObject("imgSimbolo.Image");
        imgSimbolo.ImageIndex = null;
        imgSimbolo.Imagens = null;
        imgSimbolo.Location = new Point(3, 3);
        imgSimbolo.MaximumFontSize = 72;
        imgSimbolo.MinimumFontSize = 4;
        imgSimbolo.Name = "imgSimbolo";
        imgSimbolo.Opacity = 100;
        imgSimbolo.Padding = new Padding(3);
        imgSimbolo.Size = new Size(28, 28);
        imgSimbolo.SizeMode = PictureBoxSizeMode.Zoom;
        imgSimbolo.TabIndex = 14;
        imgSimbolo.TabStop = false;
        imgSimbolo.TextLocation = new Point(0, 0);
        imgSimbolo.TextShow = false;
        //
        // imgStatus
        //
        imgStatus.AlphaForDisabled = 50;
        imgStatus.BackColor = Color.Transparent;
        imgStatus.BackgroundImage = (Image)resources.GetObject("imgStatus.BackgroundImage");
        imgStatus.BackgroundImageLayout = ImageLayout.Zoom;
        imgStatus.BorderEdges = RectangleEdgeFilter.All;
        imgStatus.BorderRadius = 0;
        imgStatus.BorderWidth = 0;
        imgStatus.HabilitaArrastar = false;
        imgStatus.HabilitaDimensionar = false;
        imgStatus.Image = (Image)resources.GetObject("imgStatus.Image");
        imgStatus.ImageIndex = null;
        imgStatus.Imagens = null;
        imgStatus.Location = new Point(3, 34);
        imgStatus.MaximumFontSize = 72;
        imgStatus.MinimumFontSize = 4;
        imgStatus.Name = "imgStatus";
        imgStatus.Opacity = 100;
        imgStatus.Padding = new Padding(3);
        imgStatus.Size = new Size(28, 28);
        imgStatus.SizeMode = PictureBoxSizeMode.Zoom;
        imgStatus.TabIndex = 13;
        imgStatus.TabStop = false;
        imgStatus.TextLocation = new Point(0, 0);
        imgStatus.TextShow = false;
        //
        // meEscolherSilo
        //
        meEscolherSilo.Font = new Font("Roboto", 13F, FontStyle.Bold, GraphicsUnit.Point);
        meEscolherSilo.ForeColor = Color.FromArgb(0, 41, 81);
        meEscolherSilo.Name = "meEscolherSilo";
        meEscolherSilo.Size = new Size(218, 22);
        meEscolherSilo.Text = "Escolher silo";
        meEscolherSilo.Click += meEscolherSilo_Click;
        //
        // pnlBalanca
        //
        pnlBalanca.Controls.Add(imgBalanca);
        pnlBalanca.Dock = DockStyle.Bottom;
        pnlBalanca.Location = new Point(35, 154);
        pnlBalanca.Name = "pnlBalanca";
        pnlBalanca.Size = new Size(117, 56);
        pnlBalanca.TabIndex = 15;
        //
        // imgBalanca
        //
        imgBalanca.AlphaForDisabled = 50;
        imgBalanca.BackColor = Color.Transparent;
        imgBalanca.BackgroundImage = (Image)resources.GetObject("imgBalanca.BackgroundImage");
        imgBalanca.BackgroundImageLayout = ImageLayout.Stretch;
        imgBalanca.BorderEdges = RectangleEdgeFilter.All;
        imgBalanca.BorderRadius = 0;
        imgBalanca.BorderWidth = 0;
        imgBalanca.Controls.Add(lblPeso);
        imgBalanca.Dock = DockStyle.Fill;
        imgBalanca.HabilitaArrastar = false;
        imgBalanca.HabilitaDimensionar = false;
        imgBalanca.Image = (Image)resources.GetObject("imgBalanca.Image");
        imgBalanca.ImageIndex = null;
        imgBalanca.Imagens = null;
        imgBalanca.Location = new Point(0, 0);
        imgBalanca.MaximumFontSize = 72;
        imgBalanca.MinimumFontSize = 4;
        imgBalanca.Name = "imgBalanca";
        imgBalanca.Opacity = 100;
        imgBalanca.Padding = new Padding(3);
        imgBalanca.Size = new Size(117, 56);
        imgBalanca.SizeMode = PictureBoxSizeMode.StretchImage;
        imgBalanca.TabIndex = 0;
        imgBalanca.TabStop = false;
        imgBalanca.TextLocation = new Point(0, 0);
        imgBalanca.TextShow = false;
        //
        // lblPeso
        //
        lblPeso.AlphaForDisabled = 50;
        lblPeso.BackColor = Color.Transparent;
        lblPeso.BorderEdges = RectangleEdgeFilter.All;
        lblPeso.BorderRadius = 0;
        lblPeso.FlatStyle = FlatStyle.Flat;
        lblPeso.Font = new Font("Roboto", 16F, FontStyle.Bold, GraphicsUnit.Point);
        lblPeso.ForeColor = Color.White;
        lblPeso.HabilitaArrastar = false;
        lblPeso.HabilitaCalcularFonte = false;
        lblPeso.HabilitaDimensionar = false;
        lblPeso.Location = new Point(28, 12);
        lblPeso.MaximumFontSize = 72;
        lblPeso.MinimumFontSize = 4;
        lblPeso.MinimumSize = new Size(20, 10);
        lblPeso.Name = "lblPeso";
        lblPeso.Opacity = 100;
        lblPeso.Padding = new Padding(1);
        lblPeso.Size = new Size(60, 20);
        lblPeso.TabIndex = 7;
        lblPeso.Text = "1234";
        lblPeso.TextAlign = ContentAlignment.MiddleCenter;
        //
        // CargaCimentoDecremento
        //
        AutoScaleMode = AutoScaleMode.None;
        Controls.Add(imgBase);
        Controls.Add(pnlBalanca);
        Controls.Add(pnlLateral);
        Controls.Add(lblMaterial);
        Font = new Font("Roboto", 17F, FontStyle.Regular, GraphicsUnit.Point);
        Name = "CargaCimentoDecremento";
        Size = new Size(155, 213);
        ((ISupportInitialize)imgBase).EndInit();
        imgBase.ResumeLayout(false);
        ((ISupportInitialize)imgInsuflador).EndInit();
        pnlLateral.ResumeLayout(false);
        ((ISupportInitialize)imgPause).EndInit();
        ((ISupportInitialize)imgSet).EndInit();
        ((ISupportInitialize)imgSimbolo).EndInit();
        ((ISupportInitialize)imgStatus).EndInit();
        pnlBalanca.ResumeLayout(false);
        ((ISupportInitialize)imgBalanca).EndInit();
        imgBalanca.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion
}
