/*
 * Draws a cement load as a silo picture with an insuflador overlay, and lets the operator mark the
 * silo as the chosen cement. RefineComponent loads the silo and insuflador image lists. After
 * that, load changes and direction changes pick image indices and label positions by the silo's
 * output direction and error state. VerifyChoiceCement adds the "Escolher silo" context-menu item
 * only while choosing is allowed and no load is present. Choosing raises CimentoEscolhido through
 * the menu item or a double click on the material label. The owner then sets SiloEscolhido, which
 * draws the orange stripe and the menu check mark.
 */
using Selvatro.Desktop.Entidades;
using System.ComponentModel;
using System.Windows.Forms;
using Selvatro.Entidades;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls.Controls
{
    /// <summary>
    /// Controle gráfico da carga do Cimento
    /// </summary>
    public class CargaCimento : CargaBase, ISiloEscolhido
    {

        #region Variaveis

        /// <summary>
        /// Orange stripe image, loaded once in RefineComponent and shown as lblMaterial's image
        /// only while SiloEscolhido and PermiteEscolherSilo are both true.
        /// </summary>
        private Image faixaLaranja;

        /// <summary>
        /// The context-menu item exists only while choosing a silo is allowed. Otherwise
        /// VerifyChoiceCement removes it, disposes it and sets it to null, so any use must check
        /// for null first.
        /// </summary>
        private ToolStripMenuItem meEscolherSilo;

        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Overlay picture placed inside imgBase. Indices 0 to 5 are filled in RefineComponent, and
        /// its click sends the insuflador on/off command.
        /// </summary>
        private MyPictureBox imgInsuflador;

        /// <summary>
        /// Eventos que indica que o cimento para o qual o controle
        /// representa foi escolhido pelo operador
        /// </summary>
        public event EventHandler CimentoEscolhido;

        #endregion

        #region Propriedades

        /// <summary>
        /// Backing field. OnCargaChanged writes it directly, which skips the setter's equality
        /// check so the drawing is always refreshed.
        /// </summary>
        private CimentoDirecao direcao;


        /// <summary>
        /// Direção do silo da carga do tipo Cimento
        /// </summary>
        public CimentoDirecao CimentoDirecao
        {
            get => direcao;
            set
            {
                // The early return means setting the same direction twice does not move the labels
                // or reselect images again.
                if (value == direcao) 
                    return;

                direcao = value;
                OnDirecaoChange();
            }
        }


        /// <summary>
        /// Permite do operador escolher este silo, como um silo padrão
        /// Caso true é obrigatório o tratamento na carga.
        /// </summary>
        [Category("Comportamento")]
        public bool PermiteEscolherSilo { get; set; }

        /// <summary>
        /// Backing field for SiloEscolhido. Only the property setter refreshes the stripe and the
        /// check mark.
        /// </summary>
        private bool siloEscolhido;

        /// <summary>
        /// Indica de o controle representa o cimento
        /// atualmente escolhido pelo operador.
        /// </summary>
        public bool SiloEscolhido
        {
            get => siloEscolhido;
            set
            {
                // There is no equality check, so every assignment redraws the stripe and the menu
                // check state, even when the value is unchanged.
                siloEscolhido = value;
                InvokeSiloEscolhido();
            }
        }

        #endregion

        #region Construtor

        public CargaCimento()
        {
            // InitializeComponent must run first, because RefineComponent inserts images into
            // imgBase and imgInsuflador, which are created there.
            InitializeComponent();
            RefineComponent();
            // Esconde o controle ao iniciar o programa (sem carga pendente)
            VisibleEx = false;

            // Habilita por padrão o arrastar flats
            HabilitaArrastar = true;
        }

        #endregion

        #region Métodos

        protected override void RefineComponent()
        {
            // Each image is inserted at a fixed index. OnDirecaoChange and Insuflador select
            // images by these same numbers, so changing an index here means changing those methods
            // too.
            Image img;

            // Cimento Gravidade (imagens em imgBase)
            img = Image.FromFile("Imagens\\Carga Cimento\\silo_cimento_gravidade.png");
            this.imgBase.ImageInsert(0, img, "Cimento por gravidade");
            img = Image.FromFile("Imagens\\Carga Cimento\\silo_cimento_direita.png");
            this.imgBase.ImageInsert(1, img, "Cimento por rosca");
            img = Image.FromFile("Imagens\\Carga Cimento\\silo_cimento_esquerda.png");
            this.imgBase.ImageInsert(2, img, "Cimento por rosca");
            // Cimento com Erro (imagens em imgBase)
            img = Image.FromFile("Imagens\\Carga Cimento\\silo_cimento_gravidade_erro.png");
            this.imgBase.ImageInsert(3, img, "Cimento em erro");
            img = Image.FromFile("Imagens\\Carga Cimento\\silo_cimento_direita_erro.png");
            this.imgBase.ImageInsert(4, img, "Cimento em erro");
            img = Image.FromFile("Imagens\\Carga Cimento\\silo_cimento_esquerda_erro.png");
            this.imgBase.ImageInsert(5, img, "Cimento em erro");

            // Insuflador no cimento direito (imagens em imgInsuflador)
            img = Image.FromFile("Imagens\\Insuflador\\insuflador.png");
            this.imgInsuflador.ImageInsert(0, img, "Insuflador");
            img = Image.FromFile("Imagens\\Insuflador\\insuflador_erro.png");
            this.imgInsuflador.ImageInsert(1, img, "Insuflador em erro");

            // Insuflador no cimento esquerdo (imagens em imgInsuflador)
            img = Image.FromFile("Imagens\\Insuflador\\InsufladorEsquerdo.png");
            this.imgInsuflador.ImageInsert(2, img, "Insuflador");
            img = Image.FromFile("Imagens\\Insuflador\\InsufladorEsquerdoErro.png");
            this.imgInsuflador.ImageInsert(3, img, "Insuflador em erro");
            img = Image.FromFile("Imagens\\Insuflador\\InsufladorEsquerdoBolha.gif");
            this.imgInsuflador.ImageInsert(4, img, "Insuflador em funcionamento");

            // Insuflador no cimento direito (imagens em imgInsuflador)
            img = Image.FromFile("Imagens\\Insuflador\\InsufladorDireitoBolha.gif");
            this.imgInsuflador.ImageInsert(5, img, "Insuflador em funcionamento");

            // Making imgBase the parent means imgInsuflador's Location is measured from the silo
            // picture, which is how OnDirecaoChange's x offsets are read.
            imgInsuflador.Parent = imgBase;
            imgInsuflador.BringToFront();

            this.faixaLaranja = Image.FromFile("Imagens\\Faixa Vertical Laranja.png");

            // The material type is set before base.RefineComponent runs.
            this.tipoMaterial = Entidades.TipoMaterial.Cimento;

            base.RefineComponent();

            // Têm que estar depois do base.RefineComponent()
            imgInsuflador.MouseDoubleClick += Base_MouseDoubleClick;

            // The first repaint here shows the images just loaded.
            InvalidateInternal();
        }

        /// <summary>
        /// Keeps the menu item in step with current state. It is removed and disposed when there is
        /// no context menu, a load is present, or choosing is not allowed. Otherwise it is created
        /// if needed and added once.
        /// </summary>
        private void VerifyChoiceCement()
        {
            if (this.ContextMenuStrip is null
                || this.temCarga
                || !PermiteEscolherSilo)
            {
                if (this.meEscolherSilo is not null)
                {
                    // The null-conditional expression yields null when ContextMenuStrip is null,
                    // and null compared with true is false. So removal happens only on an
                    // existing, writable menu that holds the item.
                    if (!this.ContextMenuStrip?.Items.IsReadOnly.Equals(true)
                        == true && this.ContextMenuStrip.Items.Contains(meEscolherSilo))
                        this.ContextMenuStrip.Items.Remove(meEscolherSilo);

                    // Tem que ser aqui, antes de zerar o objeto            
                    this.meEscolherSilo.Click -= meEscolherSilo_Click;

                    // Como vai "sumir", dispose para garantir.
                    this.meEscolherSilo.Dispose();
                    // Setting the field to null makes the next allowed call build a fresh item
                    // instead of reusing the disposed one.
                    this.meEscolherSilo = null;
                }
            }
            else
            {
                // Se não temos o item de menu criamos um
                if (this.meEscolherSilo is null)
                {
                    this.meEscolherSilo = new()
                    {
                        CheckOnClick = true,
                        Name = nameof(this.meEscolherSilo),
                        Text = "Escolher silo",
                        Font = IMyControl.Font,
                        ForeColor = IMyControl.AzulBase
                    };

                    // Caso tenhamos algum evento, desassinar
                    this.meEscolherSilo.Click -= meEscolherSilo_Click;

                    // Removing the handler just before adding it keeps exactly one Click
                    // subscription on the new item.
                    this.meEscolherSilo.Click += meEscolherSilo_Click;
                }

                // The Contains check stops the item from being added twice when this runs again,
                // for example on every load change.
                if (!this.ContextMenuStrip?.Items.IsReadOnly.Equals(true) == true 
                    && !this.ContextMenuStrip.Items.Contains(meEscolherSilo))
                    this.ContextMenuStrip.Items.Add(meEscolherSilo);
            }
        }

        protected override void OnMyLoad(object sender, EventArgs e)
        {
            base.OnMyLoad(sender, e);

            // Runs after the base load so the context menu from the base class can be used to add
            // or remove the item.
            VerifyChoiceCement();
        }

        /// <summary>
        /// Invalida o controle e os seus componentes internos
        /// </summary>
        public void InvalidateInternal()
        {
            this.Invalidate();
            imgBase.Invalidate();
            lblTempo.Invalidate();
            lblEfetivo.Invalidate();
            lblTeorico.Invalidate();
            imgInsuflador.Invalidate();
        }

        /// <summary>
        /// The direction comes from the load's silo box rather than the CimentoDirecao property.
        /// </summary>
        protected override void OnCargaChanged()
        {
            base.OnCargaChanged();

            // When the control is hidden or has no load, the direction, images and menu item keep
            // their previous state.
            if (!VisibleEx || carga is null)
                return;

            // A null direction on the silo box becomes the enum's zero value through
            // GetValueOrDefault.
            direcao = (CimentoDirecao)carga.CaixaSilo.CimentoDirecao.GetValueOrDefault();
            OnDirecaoChange();

            // Insuflador runs after OnDirecaoChange and replaces the overlay index chosen there,
            // so the running (bubble) image can win when the vibrator is on.
            Insuflador();

            VerifyChoiceCement();
        }

        /// <summary>
        /// Completa a visualização deste controle
        /// com o controle de insuflador ou a imagem de erro
        /// </summary>
        private void Insuflador()
        {
            // Chooses the overlay image by priority: an error first, then the vibrator flag, then
            // the idle image. Right uses 1, 5 or 0, and any other direction uses 3, 4 or 2.
            if (carga?.CaixaSilo is null)
                return;

            if (carga.CaixaSilo.EmErro)
            {
                if (this.direcao is CimentoDirecao.Right)
                    this.imgInsuflador.ImageIndex = 1;
                else
                    this.imgInsuflador.ImageIndex = 3;
            }
            else if (carga.CaixaSilo.VibradorInsuflador.Equals(true))
            {
                if (direcao is CimentoDirecao.Right)
                    imgInsuflador.ImageIndex = 5;
                else
                    imgInsuflador.ImageIndex = 4;
            }
            else
            {
                if (this.direcao is CimentoDirecao.Right)
                    this.imgInsuflador.ImageIndex = 0;
                else
                    imgInsuflador.ImageIndex = 2;
            }
        }

        /// <summary>
        /// Atualiza a faixa indicando cimento selecionado
        /// com base no valor atual do controle.
        /// </summary>
        private void InvokeSiloEscolhido()
        {
            Image silo;

            // The stripe needs both flags. With PermiteEscolherSilo false, the stripe is cleared
            // even if SiloEscolhido is true.
            if (siloEscolhido && PermiteEscolherSilo)
                silo = faixaLaranja;
            else
                silo = null;

            // Caso chamado de outra thread
            if (lblMaterial.InvokeRequired)
            {
                // Marshals the image assignment onto the label's UI thread.
                lblMaterial.Invoke((Func<Image>)(() => lblMaterial.Image = silo));
            }
            else
            {
                lblMaterial.Image = silo;
            }

            // Mirrors the state on the menu item when it exists. When it is absent, only the
            // stripe changes.
            if (this.meEscolherSilo is not null)
                this.meEscolherSilo.Checked = siloEscolhido;
        }

        /// <summary>
        /// Atualiza o desenho conforme direcão de saída do cimento
        /// </summary>
        private void OnDirecaoChange()
        {
            // xL is the x of the three value labels and xInsuflador the overlay's x, both inside
            // imgBase. For example, Left gives labels at 57 and the overlay at 41, with the side
            // panel docked right.
            int xL, xInsuflador, indexBase, indexInsuflador;

            if (direcao == CimentoDirecao.Gravidade)
            {
                xL = 33;
                xInsuflador = 18;

                // In error, each direction switches imgBase to its error image: 3 for gravity, 5
                // for left, 4 for right.
                if (this.carga?.CaixaSilo is not null 
                    && this.carga.CaixaSilo.EmErro == true)
                {
                    indexBase = 3;
                    indexInsuflador = 3;
                }
                else
                {
                    indexBase = 0;
                    indexInsuflador = 2;
                }

                pnlLateral.Dock = DockStyle.Left;
            }
            else if (direcao == CimentoDirecao.Left)
            {
                xL = 57;
                xInsuflador = 41;

                if (this.carga?.CaixaSilo is not null
                    && this.carga.CaixaSilo.EmErro == true)
                {
                    indexBase = 5;
                    indexInsuflador = 3;
                }
                else
                {
                    indexBase = 2;
                    indexInsuflador = 2;
                }

                pnlLateral.Dock = DockStyle.Right;
            }
            else //Direita
            {
                xL = 10;
                xInsuflador = 3;

                if (this.carga?.CaixaSilo is not null 
                    && this.carga.CaixaSilo.EmErro == true)
                {
                    indexBase = 4;
                    indexInsuflador = 1;
                }
                else
                {
                    indexBase = 1;
                    indexInsuflador = 0;
                }

                pnlLateral.Dock = DockStyle.Left;
            }

            // The image indices are set before the thread check, while the positions below are
            // marshalled when needed.
            imgBase.ImageIndex = indexBase;
            imgInsuflador.ImageIndex = indexInsuflador;

            if (InvokeRequired)
            {
                Invoke(() =>
                {
                    this.lblTeorico.Location = new System.Drawing.Point(xL, this.lblTeorico.Location.Y);
                    this.lblEfetivo.Location = new System.Drawing.Point(xL, this.lblEfetivo.Location.Y);
                    this.lblTempo.Location = new System.Drawing.Point(xL, this.lblTempo.Location.Y);
                    this.imgInsuflador.Location = new System.Drawing.Point(xInsuflador, this.imgInsuflador.Location.Y);
                });
            }
            else
            {
                this.lblTeorico.Location = new System.Drawing.Point(xL, this.lblTeorico.Location.Y);
                this.lblEfetivo.Location = new System.Drawing.Point(xL, this.lblEfetivo.Location.Y);
                this.lblTempo.Location = new System.Drawing.Point(xL, this.lblTempo.Location.Y);
                this.imgInsuflador.Location = new System.Drawing.Point(xInsuflador, this.imgInsuflador.Location.Y);
            }
            // Repaints the control and each child so the new positions and images show at once.
            InvalidateInternal();
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Sends a toggle to the controller: Valor is 0 when VibradorInsufladorUI is already on and
        /// 1 when it is off, and the target is "M" followed by the silo's CoilVibradorUI.
        /// </summary>
        private async void imgInsufladorPlay_Click(object sender, EventArgs e)
        {
            const int Ligar = 1;

            // Does nothing unless the control is in use, the silo has a coil, and a form is
            // available to send through.
            if (!(EmUso && carga?.CaixaSilo?.CoilVibradorUI is not null && this.SelvatroForm is not null))
                return;

            // A silo in error still accepts the command when it has no alarms in progress.
            if (!carga.CaixaSilo.EmErro || this.carga.CaixaSilo.AlarmesEmCurso is null)
            {
                CLPPosicao clpPosicao = new()
                {
                    Valor = carga.CaixaSilo.VibradorInsufladorUI ? 0 : 1,
                    Variavel = $"M{((ICLPCarga)carga.CaixaSilo).CoilVibradorUI}"
                };

                Integrador integrador = new()
                {
                    Action = Acao.EnviarComando,
                    Type = clpPosicao.GetType().AssemblyQualifiedName,
                    ObjetoUtf8 = Conversores.ToJsonUtf8(clpPosicao),
                    Message = $"Comando de insuflador para {carga.CaixaSilo.Descricao}: {(clpPosicao.Valor == Ligar ? "acionar" : "desligar")}"
                };

                // The second argument is passed as false. A false result only logs a warning
                // event, and the control's images are not changed here.
                if (!await this.SelvatroForm.SendToService(integrador, false))
                    this.SelvatroForm.RegistraEvento("Comando de insuflador não foi enviado", nameof(imgInsufladorPlay_Click), MessageBoxIcon.Warning, 5000);
            }
        }

        /// <summary>
        /// Dispara o evento de cimento escolhido
        /// </summary>
        private void meEscolherSilo_Click(object sender, EventArgs e)
        {
            // Only raises the event. SiloEscolhido is not changed here, so the check mark changes
            // through CheckOnClick and the later setter call.
            CimentoEscolhido?.Invoke(this, e);
        }

        /// <summary>
        /// Dispara o evento de cimento escolhido
        /// </summary>
        private void lblMaterial_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A second way to choose: double-clicking the material label raises the same event as
            // the menu item.
            CimentoEscolhido?.Invoke(this, e);
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the container of components, then lets the base class dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls. The three value labels and imgInsuflador sit inside imgBase.
        /// The side panel holds the pause, set, symbol and status icons. Click handlers for info,
        /// pause, set, the insuflador and choosing are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CargaCimento));
            lblMaterial = new MyLabel();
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
            ((System.ComponentModel.ISupportInitialize)imgBase).BeginInit();
            imgBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imgInsuflador).BeginInit();
            pnlLateral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imgPause).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgSet).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgSimbolo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgStatus).BeginInit();
            SuspendLayout();
            // 
            // lblMaterial
            // 
            lblMaterial.AlphaForDisabled = 50;
            lblMaterial.BackColor = Color.Transparent;
            lblMaterial.Dock = DockStyle.Top;
            lblMaterial.FlatStyle = FlatStyle.Flat;
            lblMaterial.Font = new Font("Roboto", 10F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblMaterial.ForeColor = Color.FromArgb(0, 41, 81);
            lblMaterial.HabilitaCalcularFonte = false;
            lblMaterial.HabilitaDimensionar = false;
            lblMaterial.Location = new Point(3, 3);
            lblMaterial.MaximumFontSize = 72;
            lblMaterial.MinimumFontSize = 4;
            lblMaterial.MinimumSize = new Size(20, 10);
            lblMaterial.Name = "lblMaterial";
            lblMaterial.Size = new Size(128, 27);
            lblMaterial.TabIndex = 2;
            lblMaterial.Text = "CIMENTO SEM USO";
            lblMaterial.TextAlign = ContentAlignment.BottomCenter;
            lblMaterial.Click += Info_Click;
            lblMaterial.MouseDoubleClick += lblMaterial_MouseDoubleClick;
            // 
            // lblTempo
            // 
            lblTempo.AlphaForDisabled = 50;
            lblTempo.BackColor = Color.Transparent;
            lblTempo.FlatStyle = FlatStyle.Flat;
            lblTempo.Font = new Font("Roboto", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblTempo.ForeColor = Color.White;
            lblTempo.HabilitaDimensionar = false;
            lblTempo.Location = new Point(32, 49);
            lblTempo.MaximumFontSize = 72;
            lblTempo.MinimumFontSize = 4;
            lblTempo.MinimumSize = new Size(20, 10);
            lblTempo.Name = "lblTempo";
            lblTempo.Size = new Size(40, 17);
            lblTempo.TabIndex = 9;
            lblTempo.Text = "01:23";
            lblTempo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblEfetivo
            // 
            lblEfetivo.AlphaForDisabled = 50;
            lblEfetivo.BackColor = Color.Transparent;
            lblEfetivo.FlatStyle = FlatStyle.Flat;
            lblEfetivo.Font = new Font("Roboto", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblEfetivo.ForeColor = Color.White;
            lblEfetivo.HabilitaDimensionar = false;
            lblEfetivo.Location = new Point(32, 30);
            lblEfetivo.MaximumFontSize = 72;
            lblEfetivo.MinimumFontSize = 4;
            lblEfetivo.MinimumSize = new Size(20, 10);
            lblEfetivo.Name = "lblEfetivo";
            lblEfetivo.Size = new Size(40, 16);
            lblEfetivo.TabIndex = 7;
            lblEfetivo.Text = "1234";
            lblEfetivo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblTeorico
            // 
            lblTeorico.AlphaForDisabled = 50;
            lblTeorico.BackColor = Color.Transparent;
            lblTeorico.FlatStyle = FlatStyle.Flat;
            lblTeorico.Font = new Font("Roboto", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblTeorico.ForeColor = Color.White;
            lblTeorico.HabilitaDimensionar = false;
            lblTeorico.Location = new Point(32, 13);
            lblTeorico.MaximumFontSize = 72;
            lblTeorico.MinimumFontSize = 4;
            lblTeorico.MinimumSize = new Size(20, 10);
            lblTeorico.Name = "lblTeorico";
            lblTeorico.Size = new Size(40, 16);
            lblTeorico.TabIndex = 6;
            lblTeorico.Text = "1234";
            lblTeorico.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // imgBase
            // 
            imgBase.Alpha = 255;
            imgBase.BackColor = Color.Transparent;
            imgBase.BackgroundImage = (Image)resources.GetObject("imgBase.BackgroundImage");
            imgBase.BackgroundImageLayout = ImageLayout.Zoom;
            imgBase.Controls.Add(lblTempo);
            imgBase.Controls.Add(lblEfetivo);
            imgBase.Controls.Add(lblTeorico);
            imgBase.Controls.Add(imgInsuflador);
            imgBase.Dock = DockStyle.Fill;
            imgBase.Font = new Font("Roboto", 19F, FontStyle.Regular, GraphicsUnit.Pixel);
            imgBase.HabilitaDimensionar = false;
            imgBase.Image = (Image)resources.GetObject("imgBase.Image");
            imgBase.ImageIndex = null;
            imgBase.Imagens = null;
            imgBase.Location = new Point(34, 30);
            imgBase.MaximumFontSize = 72;
            imgBase.MinimumFontSize = 4;
            imgBase.Name = "imgBase";
            imgBase.Size = new Size(97, 124);
            imgBase.SizeMode = PictureBoxSizeMode.Zoom;
            imgBase.TabIndex = 10;
            imgBase.TabStop = false;
            imgBase.TextLocation = new Point(0, 0);
            imgBase.TextShow = false;
            imgBase.VisibleEx = true;
            imgBase.MouseDoubleClick += Base_MouseDoubleClick;
            // 
            // imgInsuflador
            // 
            imgInsuflador.Alpha = 255;
            imgInsuflador.BackColor = Color.Transparent;
            imgInsuflador.BackgroundImage = (Image)resources.GetObject("imgInsuflador.BackgroundImage");
            imgInsuflador.BackgroundImageLayout = ImageLayout.Zoom;
            imgInsuflador.HabilitaDimensionar = false;
            imgInsuflador.Image = (Image)resources.GetObject("imgInsuflador.Image");
            imgInsuflador.ImageIndex = null;
            imgInsuflador.Imagens = null;
            imgInsuflador.Location = new Point(18, 69);
            imgInsuflador.MaximumFontSize = 72;
            imgInsuflador.MinimumFontSize = 4;
            imgInsuflador.Name = "imgInsuflador";
            imgInsuflador.Size = new Size(64, 21);
            imgInsuflador.SizeMode = PictureBoxSizeMode.Zoom;
            imgInsuflador.TabIndex = 18;
            imgInsuflador.TabStop = false;
            imgInsuflador.TextLocation = new Point(0, 0);
            imgInsuflador.TextShow = false;
            imgInsuflador.VisibleEx = true;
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
            pnlLateral.Size = new Size(31, 124);
            pnlLateral.TabIndex = 13;
            // 
            // imgPause
            // 
            imgPause.Alpha = 255;
            imgPause.BackColor = Color.Transparent;
            imgPause.BackgroundImage = (Image)resources.GetObject("imgPause.BackgroundImage");
            imgPause.BackgroundImageLayout = ImageLayout.Zoom;
            imgPause.HabilitaDimensionar = false;
            imgPause.Image = (Image)resources.GetObject("imgPause.Image");
            imgPause.ImageIndex = null;
            imgPause.Imagens = null;
            imgPause.Location = new Point(3, 93);
            imgPause.MaximumFontSize = 72;
            imgPause.MinimumFontSize = 4;
            imgPause.Name = "imgPause";
            imgPause.Size = new Size(26, 26);
            imgPause.SizeMode = PictureBoxSizeMode.Zoom;
            imgPause.TabIndex = 16;
            imgPause.TabStop = false;
            imgPause.TextLocation = new Point(0, 0);
            imgPause.TextShow = false;
            imgPause.VisibleEx = true;
            imgPause.Click += imgPause_Click;
            // 
            // imgSet
            // 
            imgSet.Alpha = 255;
            imgSet.BackColor = Color.Transparent;
            imgSet.BackgroundImage = (Image)resources.GetObject("imgSet.BackgroundImage");
            imgSet.BackgroundImageLayout = ImageLayout.Zoom;
            imgSet.HabilitaDimensionar = false;
            imgSet.Image = (Image)resources.GetObject("imgSet.Image");
            imgSet.ImageIndex = null;
            imgSet.Imagens = null;
            imgSet.Location = new Point(3, 63);
            imgSet.MaximumFontSize = 72;
            imgSet.MinimumFontSize = 4;
            imgSet.Name = "imgSet";
            imgSet.Size = new Size(26, 26);
            imgSet.SizeMode = PictureBoxSizeMode.Zoom;
            imgSet.TabIndex = 15;
            imgSet.TabStop = false;
            imgSet.TextLocation = new Point(0, 0);
            imgSet.TextShow = false;
            imgSet.VisibleEx = true;
            imgSet.MouseClick += imgSet_Click;
            // 
            // imgSimbolo
            // 
            imgSimbolo.Alpha = 255;
            imgSimbolo.BackColor = Color.Transparent;
            imgSimbolo.BackgroundImage = (Image)resources.GetObject("imgSimbolo.BackgroundImage");
            imgSimbolo.BackgroundImageLayout = ImageLayout.Zoom;
            imgSimbolo.HabilitaDimensionar = false;
            imgSimbolo.Image = (Image)resources.GetObject("imgSimbolo.Image");
            imgSimbolo.ImageIndex = null;
            imgSimbolo.Imagens = null;
            imgSimbolo.Location = new Point(3, 3);
            imgSimbolo.MaximumFontSize = 72;
            imgSimbolo.MinimumFontSize = 4;
            imgSimbolo.Name = "imgSimbolo";
            imgSimbolo.Size = new Size(26, 26);
            imgSimbolo.SizeMode = PictureBoxSizeMode.Zoom;
            imgSimbolo.TabIndex = 14;
            imgSimbolo.TabStop = false;
            imgSimbolo.TextLocation = new Point(0, 0);
            imgSimbolo.TextShow = false;
            imgSimbolo.VisibleEx = true;
            // 
            // imgStatus
            // 
            imgStatus.Alpha = 255;
            imgStatus.BackColor = Color.Transparent;
            imgStatus.BackgroundImage = (Image)resources.GetObject("imgStatus.BackgroundImage");
            imgStatus.BackgroundImageLayout = ImageLayout.Zoom;
            imgStatus.HabilitaDimensionar = false;
            imgStatus.Image = (Image)resources.GetObject("imgStatus.Image");
            imgStatus.ImageIndex = null;
            imgStatus.Imagens = null;
            imgStatus.Location = new Point(3, 33);
            imgStatus.MaximumFontSize = 72;
            imgStatus.MinimumFontSize = 4;
            imgStatus.Name = "imgStatus";
            imgStatus.Size = new Size(26, 26);
            imgStatus.SizeMode = PictureBoxSizeMode.Zoom;
            imgStatus.TabIndex = 13;
            imgStatus.TabStop = false;
            imgStatus.TextLocation = new Point(0, 0);
            imgStatus.TextShow = false;
            imgStatus.VisibleEx = true;
            // 
            // CargaCimento
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(imgBase);
            Controls.Add(pnlLateral);
            Controls.Add(lblMaterial);
            Font = new Font("Roboto", 17F, FontStyle.Regular, GraphicsUnit.Pixel);
            Name = "CargaCimento";
            Size = new Size(134, 157);
            DoubleClick += Info_Click;
            ((System.ComponentModel.ISupportInitialize)imgBase).EndInit();
            imgBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)imgInsuflador).EndInit();
            pnlLateral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)imgPause).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgSet).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgSimbolo).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgStatus).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }

}
