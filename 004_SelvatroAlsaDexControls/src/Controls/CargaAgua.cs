/*
 * Shows one water load as a small WinForms card. Setting Carga runs OnCargaChanged on the UI
 * thread, which refreshes the labels, the image indexes and the timer, and sets EmUso, which in
 * turn shows or hides the card. RefineComponent must run after InitializeComponent because it
 * fills the image lists whose indexes 0 and 1 OnCargaChanged later selects. The pause button and a
 * double-click on the base image both call SendPause, which writes a toggled value to a controller
 * coil through SelvatroForm. The settings button opens a reusable frmCargaMenu.
 */
using System.ComponentModel;
using Selvatro.Desktop.Entidades;
using Selvatro.Entidades;
using Selvatro.SocketClient;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls.Controls
{
    public partial class CargaAgua : SelvatroUserControl, ICargaControl
    {
        #region Fields

        /// <summary>
        /// Last EmCargaTempo value drawn. AtualizaTimer compares against it so the label is only
        /// reformatted when the value changes; it is null until the first update.
        /// </summary>
        private double? _timerRaw;

        /// <summary>
        /// <inheritdoc cref="ICargaSilo"/>
        /// </summary>
        private CaixaSiloExtensao? carga;

        /// <summary> Formulário de menu da carga </summary>
        private frmCargaMenu? MenuForm;

        /// <summary> Indica se existe uma carga ativa </summary>
        private bool temCarga;

        /// <inheritdoc cref="TipoMaterial"/> 
        private TipoMaterial? tipoMaterial;

        /// <summary>
        ///     <inheritdoc cref="EmUso"/>
        /// </summary>
        private bool emUso;

        #endregion

        #region Properties

        public CaixaSiloExtensao? Carga
        {
            get => carga;
            // The field is assigned before the refresh is marshalled, so the getter returns the
            // new value even while Invoke is still pending. Invoke blocks the calling thread until
            // OnCargaChanged finishes.
            set
            {
                carga = value;

                if (InvokeRequired)
                    Invoke(OnCargaChanged);

                else
                    OnCargaChanged();
            }
        }

        public TipoMaterial? TipoMaterial
        {
            get => tipoMaterial;
            set
            {
                tipoMaterial = value;
                this.DefineSimboloMaterial(imgSimbolo);
            }
        }

        /// <summary>
        /// Before the first in-use refresh, this is the designer text; afterwards it is the product
        /// description or the load description.
        /// </summary>
        public string? Material => lblMaterial.Text;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string? ControlName => Carga != null ? Carga.ControlName : Name;

        public override bool EmUso
        {
            get => emUso;
            // The flag is stored even when carga is null, but visibility only changes once a load
            // exists. A load with Hidrometro true is always hidden, whatever value is set. False
            // hides a visible card and true shows a hidden one, both through VisibleEx.
            set
            {
                emUso = value;
                if (carga == null)
                    return;

                if (carga.CaixaSilo.Hidrometro.Equals(true))
                {
                    if (Visible)
                        VisibleEx = false;
                    return;
                }

                if (value == false && Visible)
                {
                    VisibleEx = false;
                    return;
                }

                if (value == true && !Visible)
                    VisibleEx = true;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool HabilitaDimensionar { get => false; set => base.HabilitaDimensionar = false; }

        #endregion

        #region Constructor

        public CargaAgua()
        {
            InitializeComponent();
            RefineComponent();

            // Starts hidden; only EmUso becoming true with a non-hydrometer load shows it.
            Visible = false;
            HabilitaArrastar = true;
        }

        private void RefineComponent()
        {
            // Labels with a transparent BackColor paint their parent's background, so they must be
            // children of imgBase to draw over the tank image.
            lblTempo.Parent = imgBase;
            lblEfetivo.Parent = imgBase;
            lblTeorico.Parent = imgBase;

            // With an empty prefix, every path is relative and resolves against the process's
            // current directory.
            string executeFolder = string.Empty;

            System.Drawing.Image imgTemp;

            // Only the first file is checked. If it is missing, every image list stays empty and
            // tipoMaterial stays null. Index 0 and 1 meanings set here are the ones OnCargaChanged
            // selects.
            if (FileTools.ArquivoExiste(executeFolder + @"Imagens\Carga Água\silo_agua.png"))
            {
                imgTemp = System.Drawing.Image.FromFile(executeFolder + @"Imagens\Carga Água\silo_agua.png");
                imgBase.ImageInsert(0, imgTemp, "Água");
            }
            else
                return;

            imgTemp = System.Drawing.Image.FromFile(executeFolder + @"Imagens\Carga Água\silo_agua_error.png");
            imgBase.ImageInsert(1, imgTemp, "Água em erro");

            imgTemp = System.Drawing.Image.FromFile(executeFolder + @"Imagens\Botoes\config.png");
            imgSet.ImageInsert(0, imgTemp, "Atuação manual");

            imgTemp = System.Drawing.Image.FromFile(executeFolder + @"Imagens\Botoes\config_inativo.png");
            imgSet.ImageInsert(1, imgTemp, "Atuação manual não permitida");

            imgTemp = System.Drawing.Image.FromFile(executeFolder + @"Imagens\Ícones de funcionamento animados\funcionamento_nominal_pequeno.gif");
            imgStatus.ImageInsert(0, imgTemp, "Em operação");

            imgTemp = System.Drawing.Image.FromFile(executeFolder + @"Imagens\Ícones de funcionamento estáticos\funcionamento_nominal_estatico_pequeno.png");
            imgStatus.ImageInsert(1, imgTemp, "Parado");

            imgTemp = System.Drawing.Image.FromFile(executeFolder + @"Imagens\Botoes\play.png");
            imgPause.ImageInsert(0, imgTemp, "Permitir carga");

            imgTemp = System.Drawing.Image.FromFile(executeFolder + @"Imagens\Botoes\pause.png");
            imgPause.ImageInsert(1, imgTemp, "Pausar carga");

            // Assigns the field rather than the property, so DefineSimboloMaterial is not run;
            // CarregaSimboloMaterial is used instead.
            tipoMaterial = Entidades.TipoMaterial.ÁGUA;
            this.CarregaSimboloMaterial(imgSimbolo);
        }

        #endregion

        private void OnCargaChanged()
        {
            // A load without CaixaSilo hides the card and leaves every label unchanged.
            if (carga?.CaixaSilo == null)
            {
                if (Visible)
                    VisibleEx = false;
                return;
            }

            // true.Equals treats a null EmUso as false. When not in use, the method returns below
            // and keeps the previous values on screen.
            EmUso = true.Equals(carga.CaixaSilo.EmUso);

            if (!EmUso)
                return;

            // Only an already open, visible menu is pushed the new data; a closed one gets it in
            // imgSet_Click.
            if (MenuForm != null && MenuForm.IsHandleCreated && MenuForm.Visible)
                MenuForm.Carga = this.carga.CaixaSilo;

            lblMaterial.Text = carga.CaixaSilo.Produto != null ? carga.CaixaSilo.Produto.Descricao : carga.Descricao;

            if (carga.CaixaSilo.ProdutoFazer != null)
            {
                lblTeorico.TruncaNumero(carga.CaixaSilo.ProdutoFazer.QuantidadeProduzir, 5);
                // A zero or negative quantity counts as no load and dims the card.
                temCarga = carga.CaixaSilo.ProdutoFazer.QuantidadeProduzir > 0;
            }
            else
            {
                lblTeorico.Text = "0";
                temCarga = false;
            }

            lblEfetivo.TruncaNumero(carga.CaixaSilo.EfetivoTotal, 5);

            // For example, EmErro true selects the error tank image at index 1. Valvula true
            // selects the animated icon at index 0. Pausa true selects the play image at index 0.
            imgBase.ImageIndex = carga.CaixaSilo.EmErro ? 1 : 0;

            imgStatus.ImageIndex = carga.CaixaSilo.Valvula ? 0 : 1;

            imgPause.ImageIndex = carga.CaixaSilo.Pausa ? 0 : 1;

            // With no logged user, the comparison is false and index 1 is chosen, which also makes
            // imgSet_Click ignore clicks.
            if (true.Equals(AlsaDex.Controls.SelvatroForm.User?.PermiteMenuAcionamentos))
                imgSet.ImageIndex = 0;
            else
                imgSet.ImageIndex = 1;

            // Runs after EmUso was updated above, because AtualizaTimer returns early when emUso
            // is false.
            AtualizaTimer();
            AlphaForImages();
        }

        private void AlphaForImages()
        {
            if (!temCarga)
            {
                imgBase.Alpha = this.AlphaForDisabled;
                imgSimbolo.Alpha = this.AlphaForDisabled;
                lblMaterial.Enabled = false;
                return;
            }

            imgBase.Alpha = 255;
            imgSimbolo.Alpha = 255;
            lblMaterial.Enabled = true;
        }

        private void AtualizaTimer()
        {
            if (!emUso || carga?.CaixaSilo?.EmCargaTempo == null)
                return;

            if (carga.CaixaSilo.EmCargaTempo == _timerRaw)
                return;

            _timerRaw = carga.CaixaSilo.EmCargaTempo;

            if (_timerRaw == 0)
            {
                if (!string.IsNullOrEmpty(lblTempo.Text))
                    lblTempo.Text = string.Empty;
                return;
            }

            // For example, 83 seconds gives "01:23". The mm specifier is minutes within the hour,
            // so 3725 seconds shows "02:05". A value of 0 clears the label instead.
            lblTempo.Text = TimeSpan.FromSeconds(_timerRaw.Value).ToString(@"mm\:ss");
        }

        public void PermiteMenu(Usuario usuario, bool permite)
        {
            // Null users, level Nenhum and a card that is not in use all disable the menu. Levels
            // above Operador always enable it, and the remaining levels follow permite.
            if (!emUso || usuario == null || usuario.Nivel == UsuarioNivel.Nenhum)
            {
                HabilitaMenu(false);
                return;
            }

            if (usuario.Nivel > UsuarioNivel.Operador)
            {
                this.HabilitaMenu(true);
                return;
            }

            if (permite)
            {
                this.HabilitaMenu(true);
                return;
            }
            else
            {
                this.HabilitaMenu(false);
                return;
            }

        }
        /// <summary>
        /// Index 1 also acts as the disabled flag that imgSet_Click checks.
        /// </summary>
        private void HabilitaMenu(bool habilita)
            => imgSet.ImageIndex = habilita ? 0 : 1;

        #region Events

        private async void imgPause_Click(object sender, EventArgs e)
        {
            await this.SendPause();
        }

        private async Task SendPause()
        {
            const int CONTINUASEMANTÉM = 1;
            if (!emUso || carga?.CaixaSilo?.CoilPausa == null || this.SelvatroForm == null)
                return;

            // A load in error with active alarms cannot be paused or resumed from here.
            if (carga.CaixaSilo.EmErro && carga.CaixaSilo.AlarmesEmCurso != null)
                return;

            // The value toggles the current state: Pausa true writes 0 and Pausa false writes 1.
            // The address is "M" plus the coil number, so CoilPausa 12 becomes "M12".
            CLPPosicao comando = new()
            {
                Valor = carga.CaixaSilo.Pausa ? 0 : 1,
                Variavel = $"M{carga.CaixaSilo.CoilPausa}"
            };

            var integrador = new Integrador()
            {
                Action = Acao.Write,
                Type = typeof(CLPPosicao).AssemblyQualifiedName,
                ObjetoUtf8 = comando.ToJsonUtf8(),
                Message = "Comando para " + carga.CaixaSilo.Descricao + ": " + (comando.Valor == CONTINUASEMANTÉM ? "pausar" : "continuar")
            };

            // A failed send is only logged as a warning; the card keeps its old state until the
            // next Carga update.
            if (!await this.SelvatroForm!.SendToService(integrador, false))
                this.SelvatroForm.RegistraEvento("Comando de pausa não foi enviado", "SendPause", MessageBoxIcon.Warning, 5000);

            return;
        }

        private async void imgBase_MouseDoubleClick(object? sender, MouseEventArgs e)
            => await this.SendPause();

        private void imgSet_Click(object? sender, MouseEventArgs e)
        {
            // Right clicks, cards not in use and the disabled icon (index 1) are all ignored.
            if (!emUso || e.Button == MouseButtons.Right || imgSet.ImageIndex == 1)
                return;

            // The menu is rebuilt when it is absent, has no handle or was disposed; otherwise the
            // same instance is reused.
            if (MenuForm == null || !MenuForm.IsHandleCreated || MenuForm.IsDisposed)
                MenuForm = new frmCargaMenu(this.SelvatroForm?.SocketClientService);

            if (carga?.CaixaSilo != null)
                MenuForm.Carga = carga.CaixaSilo;

            // Opens at the cursor position in screen coordinates.
            MenuForm.SetDesktopLocation(Cursor.Position.X, Cursor.Position.Y);
            MenuForm.Show();
        }

        #endregion
    }
}
