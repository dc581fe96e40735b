/*
 * A WinForms panel that shows one carga of a descarga together with its Balanca, and sends pause
 * and vibrator commands for them through SelvatroForm. Setting Descarga picks the lone CaixaSilo
 * as carga and runs OnDescargaChanged on the UI thread. OnDescargaChanged hides the panel unless a
 * Balanca and an in-use carga exist; otherwise it refreshes labels, image indices, the timer and
 * the dimming. The click handlers each build a CLPPosicao that writes the opposite of the current
 * state to an "M" variable. They wrap it as JSON in an Integrador, send it, and log a warning when
 * sending fails. RefineComponents must run after InitializeComponent, because OnDescargaChanged
 * relies on the image indices it loads.
 */
using Selvatro.Desktop.Entidades;
using Selvatro.Entidades;
using Selvatro.SocketClient;
using Seldabex.Controls;
using Seldabex.Tools;
namespace Selvatro.AlsaDex.Controls.Controls
{
    public class GCargaDescarga : DescargaAgregadosBase
    {
        /// <summary>
        /// Last EmCargaTempo shown, in seconds. It stays null until the first value arrives, and
        /// AtualizaTimer compares against it so lblTempo is rewritten only when the value changes.
        /// </summary>
        private double? _timerRaw;
        /// <summary>
        /// Menu window opened by imgSet_Click. It is reused while it still has a handle and is not
        /// disposed, and OnDescargaChanged pushes the current carga into it while it is visible.
        /// </summary>
        private frmCargaMenu? MenuForm;

        /// <summary>
        /// Descarga que este painel vai apresentar. 
        /// A descarga deve ter somente um silo.
        /// </summary>
        public override BalancaExtensao? Descarga
        {
            get { return descarga; }
            set
            {
                descarga = value;
                // carga is taken only when CaixasSilos holds exactly one entry. An empty list or
                // two entries leave carga null, and OnDescargaChanged then hides the panel.
                if (descarga?.CaixasSilos != null && descarga.CaixasSilos.Count == 1)
                    carga = descarga.CaixasSilos[0].CaixaSilo;
                else
                    carga = null;
                // Invoke runs OnDescargaChanged synchronously on the thread that owns the control,
                // so child controls are touched only there whatever thread sets Descarga.
                if (InvokeRequired)
                {
                    Invoke(new Action(() =>
                    {
                        OnDescargaChanged();
                    }));
                }
                else
                {
                    OnDescargaChanged();
                }
            }
        }
        /// <summary>
        /// True only when ProdutoFazer exists with QuantidadeProduzir above zero. AlphaForImages
        /// reads it to decide whether to dim the panel.
        /// </summary>
        bool temCarga = false;

        public string Material => lblMaterial.Text;

        /// <summary>
        /// The single CaixaSilo chosen by the Descarga setter. OnDescargaChanged, SendPause,
        /// imgVibrador_Click and imgSet_Click all read it.
        /// </summary>
        ICarga? carga;
        public GCargaDescarga() : base()
        {
            InitializeComponent();
            // RefineComponents reparents controls and fills image lists created by
            // InitializeComponent, so this order is required.
            RefineComponents();
            // Starts hidden; only OnDescargaChanged makes the panel visible, once an in-use carga
            // is present.
            Visible = false;
            /// Habilita moviemento do painel com o mouse
            this.HabilitaArrastar = true;
        }

        protected override void RefineComponents()
        {
            // With transparent BackColor, a label paints its parent's background. Parenting these
            // labels to imgBase draws them over the picture rather than over the panel.
            var parentImage = imgBase;
            lblTempo.Parent = parentImage;
            lblUmidade.Parent = parentImage;
            lblEfetivo.Parent = parentImage;
            lblTeorico.Parent = parentImage;
            imgVibrador.Parent = parentImage;

            /// Balança
            lblPeso.Parent = imgBalanca;

            // lblMaterial and imgBase share the panel's context menu, so a right-click shows the
            // same menu anywhere on the drawing.
            lblMaterial.ContextMenuStrip = this.ContextMenuStrip;

            /// Força a passagem do mouse pelo controle PictureBox
            imgBase.MouseHover += (s, e) => OnMouseHover(e);
            imgBase.MouseDown += (s, e) => OnMouseDown(e);
            imgBase.MouseLeave += (s, e) => OnMouseLeave(e);
            imgBase.MouseMove += (s, e) => OnMouseMove(e);
            imgBase.MouseUp += (s, e) => OnMouseUp(e);
            imgBase.ContextMenuStrip = this.ContextMenuStrip;

            // Insertion order sets the indices that OnDescargaChanged chooses, 0 for normal and 1
            // for error. If carga_agregado.png is absent, the method returns at once, and none of
            // the image lists below are loaded.
            Image? imagem;
            
            /// Carga : índice 0
            if (FileTools.ArquivoExiste(@"Imagens\Carga Agregado\carga_agregado.png"))
            {
                imagem = Image.FromFile(@"Imagens\Carga Agregado\carga_agregado.png");
                imgBase.ImageInsert(0, imagem, "Agregado");
            }
            else return;

            /// Carga erro : índice 1
            imagem = Image.FromFile(@"Imagens\Carga Agregado\carga_agregado_erro.png");
            // Only the normal image is checked for existence first. Image.FromFile throws
            // FileNotFoundException if this file is absent.
            imgBase.ImageInsert(1, imagem, "Agregado em erro");

            /// Balança
            if (FileTools.ArquivoExiste(@"Imagens\Descargas\balanca_pequena.png"))
            {
                imagem = Image.FromFile(@"Imagens\Descargas\balanca_pequena.png");
                imgBalanca.ImageInsert(0, imagem);
            }
            else return;

            /// Balança erro : índice 1
            imagem = Image.FromFile(@"Imagens\Descargas\balança_pequena_erro.png");
            imgBalanca.ImageInsert(1, imagem);


            this.CarregaSimboloMaterial(imgSimbolo);


            /// Configurações de desenho de Set : índice 0
            imagem = Image.FromFile(@"Imagens\Botoes\config.png");
            imgSet.ImageInsert(0, imagem);

            /// Configurações de desenho de Set inativa: índice 1
            imagem = Image.FromFile(@"Imagens\Botoes\config_inativo.png");
            imgSet.ImageInsert(1, imagem);

            /// Ícone de descarga em uso. índice 0
            imagem = Image.FromFile(@"Imagens\Ícones de funcionamento animados\funcionamento_nominal_pequeno.gif");
            imgStatus.ImageInsert(0, imagem, "Em operação");

            /// Ícone de descarga parada. índice 1
            imagem = Image.FromFile(@"Imagens\Ícones de funcionamento estáticos\funcionamento_nominal_estatico_pequeno.png");
            imgStatus.ImageInsert(1, imagem, "Parado");

            /// Válvula aberta. índice 0
            imagem = Image.FromFile(@"Imagens\Botoes\play.png");
            // Index 0 shows the play image and is chosen when carga.Pausa is true, so the button
            // offers resuming. Index 1 shows pause while the carga runs.
            imgPause.ImageInsert(0, imagem, "Liberar carga");
            /// Válvula fechada. índice 1
            imagem = Image.FromFile(@"Imagens\Botoes\pause.png");
            imgPause.ImageInsert(1, imagem, "Pausar carga");

            /// Vibrador desligado. índice 0
            imagem = Image.FromFile(@"Imagens\Vibrador\vibrador_curto_esquerda.png");
            imgVibrador.ImageInsert(0, imagem, "Vibrador desligado");
            /// Vibrador ligado. índice 1
            imagem = Image.FromFile(@"Imagens\Vibrador\VibradorEsquerda.gif");
            imgVibrador.ImageInsert(1, imagem, "Vibrador em funcionamento");
        }

        /// <summary>
        /// Define as dicas dos rótulos quando o controle fica visível
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // The tooltips are set again each time the panel becomes visible, not only once.
            if (Visible)
            {
                SelvatroForm.SetToolTip(lblTempo, "Tempo de produção");
                SelvatroForm.SetToolTip(lblEfetivo, "Efetivo");
                SelvatroForm.SetToolTip(lblTeorico, "Teórico");
                SelvatroForm.SetToolTip(lblUmidade, "Umidade");
            }

        }


        /// <summary>
        /// Evento disparado quando a descarga é alterada.
        /// </summary>
        protected override void OnDescargaChanged()
        {
            // Hides the panel without touching any label, for example when the descarga has two
            // CaixasSilos and carga is therefore null.
            if (descarga?.Balanca == null || carga == null)
            {
                if (Visible)
                    Visible = false;
                return;
            }

            // true.Equals makes a null EmUso count as not in use.
            EmUso = true.Equals(carga.EmUso);
            if (EmUso != Visible)
                Visible = EmUso;

            /// Atualiza o formulário de menu, se estiver aberto
            if (MenuForm != null && MenuForm.IsHandleCreated && MenuForm.Visible)
                MenuForm.Carga = carga;

            // The menu is synced before this check, but labels and images refresh only while the
            // panel is shown.
            if (!Visible)
                return;

            // The Produto description is preferred; the carga's own Descricao is the fallback when
            // it has no Produto.
            lblMaterial.Text = carga.Produto != null ? carga.Produto.Descricao : carga.Descricao;

            lblEfetivo.TruncaNumero(carga.EfetivoTotal, 5);
            lblPeso.TruncaNumero(descarga.Peso);

            // Without ProdutoFazer, Teorico shows "0" and Umidade comes from Produto. With
            // ProdutoFazer, its Produto's Umidade is used, falling back to carga.Produto's. With
            // neither, the label reads "0%".
            if (carga.ProdutoFazer == null)
            {
                lblTeorico.Text = "0";
                lblUmidade.Text = $"{carga.Produto?.Umidade?.Umidade ?? 0m}%";
                temCarga = false;
            }
            else
            {
                lblTeorico.TruncaNumero(carga.ProdutoFazer.QuantidadeProduzir, 5);

                var umidadeProduto = carga.ProdutoFazer.Produto?.Umidade ??
                    carga.Produto?.Umidade;
                lblUmidade.Text = $"{umidadeProduto?.Umidade ?? 0m}%";
                // A ProdutoFazer with QuantidadeProduzir 0 still leaves temCarga false, so the
                // panel is dimmed.
                temCarga = carga.ProdutoFazer.QuantidadeProduzir > 0;
            }

            if(descarga.Balanca.EmErro)
                imgBalanca.ImageIndex = 1;
            else
                imgBalanca.ImageIndex = 0;

            if (carga.Produto != null)
            {
                // Maps TipoMaterial value n to image index n-1, so value 1 selects index 0.
                imgSimbolo.ImageIndex = (int)carga.Produto.TipoMaterial - 1;
            }
            else
            {
                this.DefineSimboloMaterial(imgSimbolo);
            }

            if (carga.EmErro)
                imgBase.ImageIndex = 1;
            else
                imgBase.ImageIndex = 0;

            // An open Valvula selects index 0, the animated "Em operação" icon.
            if (carga.Valvula)
                imgStatus.ImageIndex = 0;
            else
                imgStatus.ImageIndex = 1;

            if (carga.Pausa)
                imgPause.ImageIndex = 0;
            else
                imgPause.ImageIndex = 1;

            // The order is reversed here: VibradorInsuflador true selects index 1, the animated
            // vibrator.
            if (carga.VibradorInsuflador)
                imgVibrador.ImageIndex = 1;
            else
                imgVibrador.ImageIndex = 0;

            // A null User or a missing permission selects index 1. imgSet_Click ignores clicks at
            // index 1, so this index also gates the menu.
            if (true.Equals(SelvatroForm.User?.PermiteMenuAcionamentos))
            {
                imgSet.ImageIndex = 0;
            }
            else
            {
                imgSet.ImageIndex = 1;
            }

            // AtualizaTimer re-reads descarga itself and checks the single-silo rule again.
            AtualizaTimer();

            AlphaForImages();
        }

        /// <summary>
        /// Below full opacity (255), imgBase and imgSimbolo are drawn with AlphaForDisabled, and
        /// lblMaterial is disabled when no positive quantity is set.
        /// </summary>
        private void AlphaForImages()
        {
            if (!temCarga)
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

        /// <summary>
        /// Sets Visible on every child control, then sets the panel's own visibility through
        /// SetVisibleCore.
        /// </summary>
        private void AllVisible(bool visible)
        {
            foreach (var item in this.Controls)
            {
                ((Control)item).Visible = visible;
            }
            this.SetVisibleCore(visible);
        }

        /// <summary>
        /// Uses a local carga that hides the field, derived by the same one-silo rule. It returns
        /// when nothing is in use, no time is set, or the time is unchanged.
        /// </summary>
        private void AtualizaTimer()
        {
            if (descarga?.Balanca == null || descarga.CaixasSilos == null ||
                 descarga.CaixasSilos.Count != 1)
                return;

            var carga = descarga.CaixasSilos[0].CaixaSilo;

            if (!EmUso || carga == null || carga.EmCargaTempo == null)
                return;

            if (carga.EmCargaTempo == _timerRaw)
                return;

            _timerRaw = carga.EmCargaTempo;

            /// No caso de ser zero, apaga o timer e sai
            if(_timerRaw == 0D)
            {
                if(!String.IsNullOrEmpty(lblTempo.Text))
                    lblTempo.Text = String.Empty;
                return;
            }

            // _timerRaw cannot be null here. For example, 83 seconds shows "01:23". The mm format
            // keeps only the minutes part, so 3725 seconds shows "02:05" with the hour dropped.
            lblTempo.Text = TimeSpan.FromSeconds(_timerRaw!.Value).ToString(@"mm\:ss");
        }

        /// <summary>
        /// ligar is the value that means "continuar" in the notification text.
        /// </summary>
        private async Task SendPause()
        {
            var ligar = 1;

            if (!EmUso || carga?.CoilPausa == null || SelvatroForm == null)
                return;

            /// Ignora o ofensor se o motivo do erro foi o acesso
            if (carga.EmErro && carga.AlarmesEmCurso != null)
                return;

            /// Envia o comando
            var clp = new CLPPosicao()
            {
                Valor = carga.Pausa ? 0 : 1,
                Variavel = $"M{carga.CoilPausa}"
            };

            // Type carries CLPPosicao's assembly-qualified name next to its JSON in ObjetoUtf8.
            var integrador = new Integrador
            {
                Action = Acao.Atualizar,
                Type = typeof(CLPPosicao).AssemblyQualifiedName!,
                ObjetoUtf8 = Conversores.ToJsonUtf8(clp)
            };

            /// Envia o comando e exibe a notificação.
            integrador.Message = $"Comando de carga para {carga.Descricao}: {
                (clp.Valor == ligar ? "continuar" : "pausar")}";

            /// Envia a integração e trata se é realizada com sucesso
            var result = await SelvatroForm.SendToService(integrador);
            // SendToService returns false when the integration was not delivered. Only then is a
            // warning event recorded.
            if (!result)
                SelvatroForm.RegistraEvento("Comando de pausa de carga não foi enviado", "SendPause", MessageBoxIcon.Warning, 5000);
        }

        /// <summary>
        /// Evento de clicar no play==pause da carga.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected async override void imgPlay_Click(object? sender, EventArgs e)
        {
            await SendPause();
        }
        private async void imgBase_MouseDoubleClick(object? sender, MouseEventArgs e)
        {
            await SendPause();
        }

        /// <summary>
        /// Unlike the image, which follows VibradorInsuflador, the command value inverts
        /// VibradorInsufladorUI. The message names the Balanca's Descricao rather than the carga's.
        /// </summary>
        protected override async void imgVibrador_Click(object? sender, EventArgs e)
        {
            if (!EmUso || carga?.CoilVibradorUI == null || SelvatroForm == null)
                return;

            /// Ignora o ofensor se o motivo do erro foi o acesso
            if (carga.EmErro && carga.AlarmesEmCurso != null)
                return;

            var ligar = 1;
            /// Envia o comando
            var clp = new CLPPosicao()
            {
                Valor = carga.VibradorInsufladorUI ? 0 : 1,
                Variavel = $"M{carga.CoilVibradorUI}"
            };

            var integrador = new Integrador
            {
                Action = Acao.Atualizar,
                Type = typeof(CLPPosicao).AssemblyQualifiedName!,
                ObjetoUtf8 = Conversores.ToJsonUtf8(clp)
            };

            /// Envia o comando e exibe a notificação.
            integrador.Message = $"Comando de vibrador para {descarga?.Balanca.Descricao}: {
                (clp.Valor == ligar ? "acionar" : "desligar")}";

            /// Envia a integração e trata se é realizada com sucesso
            var result = await SelvatroForm.SendToService(integrador);
            if (!result)
                SelvatroForm.RegistraEvento("Comando de vibração não foi enviado", nameof(imgVibrador_Click), MessageBoxIcon.Warning, 5000);
        }

        private void imgSet_Click(object? sender, MouseEventArgs e)
        {
            // Right clicks are left to the context menu, and index 1 means the user may not open
            // the menu.
            if (!EmUso || e.Button == MouseButtons.Right || imgSet.ImageIndex == 1)
                return;

            // A new menu is built with the socket service and the current carga only when none is
            // usable. Otherwise the existing one receives carga, unless carga is null.
            if (MenuForm == null || !MenuForm.IsHandleCreated || MenuForm.IsDisposed)
                MenuForm = new frmCargaMenu(SelvatroForm?.SocketClientService, carga);
            else if (carga != null)
                MenuForm.Carga = carga;

            // The menu opens at the mouse position in screen coordinates.
            MenuForm.SetDesktopLocation(Cursor.Position.X, Cursor.Position.Y);
            MenuForm.Show();
        }


        private async void imgPauseDescarga_Click(object? sender, EventArgs e)
        {
            await SendPauseDescarga();
        }
        /// <summary>
        /// Double-clicking the Balanca image and clicking imgPauseDescarga both toggle the
        /// Balanca's CoilPausa.
        /// </summary>
        private async void imgBalanca_DoubleClick(object? sender, EventArgs e)
        {
            await SendPauseDescarga();
        }

        private async Task SendPauseDescarga()
        {
            var ligar = 1;

            if (!EmUso||
                descarga?.Balanca?.CoilPausa == null || SelvatroForm == null)
                return;

            /// Ignora o ofensor se o motivo do erro foi o acesso
            if (descarga.Balanca.EmErro && descarga.Balanca.AlarmesEmCurso != null)
                return;

            /// Envia o comando
            var clp = new CLPPosicao()
            {
                Valor = descarga.Balanca.Pausa == true ? 0 : 1,
                Variavel = $"M{descarga.Balanca.CoilPausa}"
            };

            var integrador = new Integrador
            {
                Action = Acao.Atualizar,
                Type = typeof(CLPPosicao).AssemblyQualifiedName!,
                ObjetoUtf8 = Conversores.ToJsonUtf8(clp)
            };

            /// Envia o comando e exibe a notificação.
            integrador.Message = $"Comando de descarga para {descarga.Balanca.Descricao}: {
                (clp.Valor == ligar ? "continuar" : "pausar")}";

            /// Envia a integração e trata se é realizada com sucesso
            var result = await SelvatroForm.SendToService(integrador);
            if (!result)
                SelvatroForm.RegistraEvento("Comando de pausa da descarga de agregado não foi enviado", nameof(SendPauseDescarga), MessageBoxIcon.Warning, 5000);
        }

        /// <summary>
        /// Container for designer components, released by Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer? components;
        private MyLabel lblMaterial;
        private MyLabel lblTeorico;
        private MyLabel lblEfetivo;
        private MyLabel lblTempo;
        private MyPictureBox imgPause;
        private MyLabel lblUmidade;
        private Panel pnlLateral;
        private MyPictureBox imgBalanca;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every child control and wires the click handlers used above. Texts
        /// such as "01:23" and "1234" are replaced by OnDescargaChanged once a carga is shown.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GCargaDescarga));
            lblMaterial = new MyLabel();
            lblTempo = new MyLabel();
            lblEfetivo = new MyLabel();
            lblTeorico = new MyLabel();
            imgBase = new MyPictureBox();
            imgVibrador = new MyPictureBox();
            lblUmidade = new MyLabel();
            imgPause = new MyPictureBox();
            imgSet = new MyPictureBox();
            pnlLateral = new Panel();
            imgSimbolo = new MyPictureBox();
            imgStatus = new MyPictureBox();
            imgBalanca = new MyPictureBox();
            lblPeso = new MyLabel();
            ((System.ComponentModel.ISupportInitialize)imgBase).BeginInit();
            imgBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imgVibrador).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgPause).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgSet).BeginInit();
            pnlLateral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imgSimbolo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgBalanca).BeginInit();
            imgBalanca.SuspendLayout();
            SuspendLayout();
            // 
            // lblMaterial
            // 
            lblMaterial.AlphaForDisabled = 50;
            lblMaterial.BackColor = Color.Transparent;
            lblMaterial.Dock = DockStyle.Top;
            lblMaterial.FlatStyle = FlatStyle.Flat;
            lblMaterial.Font = new Font("Roboto", 10F, FontStyle.Bold, GraphicsUnit.Point);
            lblMaterial.ForeColor = Color.FromArgb(0, 41, 81);
            lblMaterial.HabilitaCalcularFonte = false;
            lblMaterial.HabilitaDimensionar = false;
            lblMaterial.Location = new Point(3, 3);
            lblMaterial.Margin = new Padding(0);
            lblMaterial.MaximumFontSize = 72;
            lblMaterial.MinimumFontSize = 4;
            lblMaterial.MinimumSize = new Size(20, 10);
            lblMaterial.Name = "lblMaterial";
            lblMaterial.Size = new Size(186, 27);
            lblMaterial.TabIndex = 2;
            lblMaterial.Text = "AGREGADO SEM USO";
            lblMaterial.TextAlign = ContentAlignment.BottomCenter;
            // 
            // lblTempo
            // 
            lblTempo.AlphaForDisabled = 50;
            lblTempo.BackColor = Color.Transparent;
            lblTempo.FlatStyle = FlatStyle.Flat;
            lblTempo.Font = new Font("Roboto", 12F, FontStyle.Bold, GraphicsUnit.Point);
            lblTempo.ForeColor = Color.White;
            lblTempo.HabilitaCalcularFonte = false;
            lblTempo.HabilitaDimensionar = false;
            lblTempo.Location = new Point(37, 70);
            lblTempo.MaximumFontSize = 72;
            lblTempo.MinimumFontSize = 4;
            lblTempo.MinimumSize = new Size(20, 10);
            lblTempo.Name = "lblTempo";
            lblTempo.Size = new Size(67, 14);
            lblTempo.TabIndex = 9;
            lblTempo.Text = "01:23";
            lblTempo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblEfetivo
            // 
            lblEfetivo.AlphaForDisabled = 50;
            lblEfetivo.BackColor = Color.Transparent;
            lblEfetivo.FlatStyle = FlatStyle.Flat;
            lblEfetivo.Font = new Font("Roboto", 16F, FontStyle.Bold, GraphicsUnit.Point);
            lblEfetivo.ForeColor = Color.White;
            lblEfetivo.HabilitaCalcularFonte = false;
            lblEfetivo.HabilitaDimensionar = false;
            lblEfetivo.Location = new Point(37, 29);
            lblEfetivo.MaximumFontSize = 72;
            lblEfetivo.MinimumFontSize = 4;
            lblEfetivo.MinimumSize = new Size(20, 10);
            lblEfetivo.Name = "lblEfetivo";
            lblEfetivo.Size = new Size(67, 16);
            lblEfetivo.TabIndex = 7;
            lblEfetivo.Text = "1234";
            lblEfetivo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblTeorico
            // 
            lblTeorico.AlphaForDisabled = 50;
            lblTeorico.BackColor = Color.Transparent;
            lblTeorico.FlatStyle = FlatStyle.Flat;
            lblTeorico.Font = new Font("Roboto", 16F, FontStyle.Bold, GraphicsUnit.Point);
            lblTeorico.ForeColor = Color.White;
            lblTeorico.HabilitaCalcularFonte = false;
            lblTeorico.HabilitaDimensionar = false;
            lblTeorico.Location = new Point(37, 9);
            lblTeorico.MaximumFontSize = 72;
            lblTeorico.MinimumFontSize = 4;
            lblTeorico.MinimumSize = new Size(20, 10);
            lblTeorico.Name = "lblTeorico";
            lblTeorico.Size = new Size(67, 16);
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
            imgBase.Controls.Add(imgVibrador);
            imgBase.Controls.Add(lblTempo);
            imgBase.Controls.Add(lblEfetivo);
            imgBase.Controls.Add(lblUmidade);
            imgBase.Controls.Add(lblTeorico);
            imgBase.Font = new Font("Roboto", 19F, FontStyle.Regular, GraphicsUnit.Point);
            imgBase.HabilitaDimensionar = false;
            imgBase.Image = (Image)resources.GetObject("imgBase.Image");
            imgBase.ImageIndex = null;
            imgBase.Imagens = null;
            imgBase.Location = new Point(38, 33);
            imgBase.MaximumFontSize = 72;
            imgBase.MinimumFontSize = 4;
            imgBase.Name = "imgBase";
            imgBase.Size = new Size(148, 125);
            imgBase.SizeMode = PictureBoxSizeMode.Zoom;
            imgBase.TabIndex = 10;
            imgBase.TabStop = false;
            imgBase.TextLocation = new Point(0, 0);
            imgBase.TextShow = false;
            imgBase.VisibleEx = true;
            imgBase.MouseDoubleClick += imgBase_MouseDoubleClick;
            // 
            // imgVibrador
            // 
            imgVibrador.Alpha = 255;
            imgVibrador.BackColor = Color.Transparent;
            imgVibrador.BackgroundImage = (Image)resources.GetObject("imgVibrador.BackgroundImage");
            imgVibrador.BackgroundImageLayout = ImageLayout.Zoom;
            imgVibrador.HabilitaDimensionar = false;
            imgVibrador.Image = (Image)resources.GetObject("imgVibrador.Image");
            imgVibrador.ImageIndex = null;
            imgVibrador.Imagens = null;
            imgVibrador.Location = new Point(102, 71);
            imgVibrador.MaximumFontSize = 72;
            imgVibrador.MinimumFontSize = 4;
            imgVibrador.Name = "imgVibrador";
            imgVibrador.Size = new Size(45, 50);
            imgVibrador.SizeMode = PictureBoxSizeMode.Zoom;
            imgVibrador.TabIndex = 13;
            imgVibrador.TabStop = false;
            imgVibrador.TextLocation = new Point(0, 0);
            imgVibrador.TextShow = false;
            imgVibrador.VisibleEx = true;
            imgVibrador.Click += imgVibrador_Click;
            // 
            // lblUmidade
            // 
            lblUmidade.AlphaForDisabled = 50;
            lblUmidade.BackColor = Color.Transparent;
            lblUmidade.FlatStyle = FlatStyle.Flat;
            lblUmidade.Font = new Font("Roboto", 11F, FontStyle.Regular, GraphicsUnit.Point);
            lblUmidade.ForeColor = Color.White;
            lblUmidade.HabilitaCalcularFonte = false;
            lblUmidade.HabilitaDimensionar = false;
            lblUmidade.Image = (Image)resources.GetObject("lblUmidade.Image");
            lblUmidade.ImageAlign = ContentAlignment.MiddleLeft;
            lblUmidade.Location = new Point(47, 50);
            lblUmidade.MaximumFontSize = 72;
            lblUmidade.MinimumFontSize = 4;
            lblUmidade.MinimumSize = new Size(20, 10);
            lblUmidade.Name = "lblUmidade";
            lblUmidade.Size = new Size(51, 18);
            lblUmidade.TabIndex = 12;
            lblUmidade.Text = "5,2%";
            lblUmidade.TextAlign = ContentAlignment.MiddleCenter;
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
            imgPause.Location = new Point(3, 99);
            imgPause.MaximumFontSize = 72;
            imgPause.MinimumFontSize = 4;
            imgPause.Name = "imgPause";
            imgPause.Size = new Size(28, 28);
            imgPause.SizeMode = PictureBoxSizeMode.Zoom;
            imgPause.TabIndex = 11;
            imgPause.TabStop = false;
            imgPause.TextLocation = new Point(0, 0);
            imgPause.TextShow = false;
            imgPause.VisibleEx = true;
            imgPause.Click += imgPlay_Click;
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
            imgSet.Location = new Point(3, 67);
            imgSet.MaximumFontSize = 72;
            imgSet.MinimumFontSize = 4;
            imgSet.Name = "imgSet";
            imgSet.Size = new Size(28, 28);
            imgSet.SizeMode = PictureBoxSizeMode.Zoom;
            imgSet.TabIndex = 12;
            imgSet.TabStop = false;
            imgSet.TextLocation = new Point(0, 0);
            imgSet.TextShow = false;
            imgSet.VisibleEx = true;
            imgSet.MouseClick += imgSet_Click;
            // 
            // pnlLateral
            // 
            pnlLateral.Controls.Add(imgPause);
            pnlLateral.Controls.Add(imgSimbolo);
            pnlLateral.Controls.Add(imgSet);
            pnlLateral.Controls.Add(imgStatus);
            pnlLateral.Location = new Point(3, 30);
            pnlLateral.Name = "pnlLateral";
            pnlLateral.Size = new Size(34, 131);
            pnlLateral.TabIndex = 12;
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
            imgSimbolo.Size = new Size(28, 28);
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
            imgStatus.Location = new Point(3, 35);
            imgStatus.MaximumFontSize = 72;
            imgStatus.MinimumFontSize = 4;
            imgStatus.Name = "imgStatus";
            imgStatus.Size = new Size(28, 28);
            imgStatus.SizeMode = PictureBoxSizeMode.Zoom;
            imgStatus.TabIndex = 13;
            imgStatus.TabStop = false;
            imgStatus.TextLocation = new Point(0, 0);
            imgStatus.TextShow = false;
            imgStatus.VisibleEx = true;
            // 
            // imgBalanca
            // 
            imgBalanca.Alpha = 255;
            imgBalanca.BackColor = Color.Transparent;
            imgBalanca.BackgroundImage = (Image)resources.GetObject("imgBalanca.BackgroundImage");
            imgBalanca.BackgroundImageLayout = ImageLayout.Center;
            imgBalanca.Controls.Add(lblPeso);
            imgBalanca.HabilitaDimensionar = false;
            imgBalanca.Image = (Image)resources.GetObject("imgBalanca.Image");
            imgBalanca.ImageIndex = null;
            imgBalanca.Imagens = null;
            imgBalanca.Location = new Point(38, 159);
            imgBalanca.MaximumFontSize = 72;
            imgBalanca.MinimumFontSize = 4;
            imgBalanca.Name = "imgBalanca";
            imgBalanca.Size = new Size(139, 64);
            imgBalanca.SizeMode = PictureBoxSizeMode.StretchImage;
            imgBalanca.TabIndex = 17;
            imgBalanca.TabStop = false;
            imgBalanca.TextLocation = new Point(0, 0);
            imgBalanca.TextShow = false;
            imgBalanca.VisibleEx = true;
            imgBalanca.DoubleClick += imgBalanca_DoubleClick;
            // 
            // lblPeso
            // 
            lblPeso.AlphaForDisabled = 50;
            lblPeso.BackColor = Color.Transparent;
            lblPeso.FlatStyle = FlatStyle.Flat;
            lblPeso.Font = new Font("Roboto", 16F, FontStyle.Bold, GraphicsUnit.Point);
            lblPeso.ForeColor = Color.White;
            lblPeso.HabilitaCalcularFonte = false;
            lblPeso.HabilitaDimensionar = false;
            lblPeso.Location = new Point(35, 9);
            lblPeso.MaximumFontSize = 72;
            lblPeso.MinimumFontSize = 4;
            lblPeso.MinimumSize = new Size(20, 10);
            lblPeso.Name = "lblPeso";
            lblPeso.Size = new Size(67, 22);
            lblPeso.TabIndex = 18;
            lblPeso.Text = "1234";
            lblPeso.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // GCargaDescarga
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(imgBalanca);
            Controls.Add(pnlLateral);
            Controls.Add(lblMaterial);
            Controls.Add(imgBase);
            Font = new Font("Roboto", 17F, FontStyle.Regular, GraphicsUnit.Point);
            Name = "GCargaDescarga";
            Size = new Size(192, 225);
            ((System.ComponentModel.ISupportInitialize)imgBase).EndInit();
            imgBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)imgVibrador).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgPause).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgSet).EndInit();
            pnlLateral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)imgSimbolo).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgStatus).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgBalanca).EndInit();
            imgBalanca.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
