/*
 * Shows a single silo or box load as a draggable tile: material name, theoretical and effective
 * quantities, a loading timer, and status, pause and settings icons. Setting Carga copies the
 * material type and then runs OnCargaChanged on the UI thread. OnCargaChanged hides the tile when
 * there is no box or it is not in use, and pushes the box to any open menu or info form. It then
 * refreshes the labels, icon indexes, timer and image transparency. RefineComponent loads the icon
 * images and wires the label double-clicks. Pause commands are sent to a service through
 * SelvatroForm.SendToService.
 */
#nullable disable

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Selvatro.Desktop.Entidades;
using Selvatro.Entidades;
using Seldabex.Controls;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls.Controls
{
    public partial class CargaBase : SelvatroUserControl, ICargaControl
    {
        /// <summary>
        /// The setter stores the load and copies its TipoMaterial, which also redraws the symbol.
        /// Assigning null leaves the previous TipoMaterial in place. Invoke blocks the calling
        /// thread until OnCargaChanged has run on the UI thread.
        /// </summary>
        public virtual CaixaSiloExtensao Carga
        {
            get => carga;
            set
            {
                carga = value;
                if (carga != null) TipoMaterial = carga.TipoMaterial;
                if (InvokeRequired) { Invoke((Action)(() => OnCargaChanged()));return; }
                OnCargaChanged();
            }
        }

        protected CaixaSiloExtensao carga = null;

        /// <summary>
        /// Holds the last EmCargaTempo value seen, in seconds, so AtualizaTimer can skip rewriting
        /// the label when the value has not changed.
        /// </summary>
        protected double? _timerRaw = null;



        protected frmCargaMenu MenuForm = null;
        protected frmCargaInfos frmInfos = null;

        /// <summary>
        /// True only when ProdutoFazer exists with a quantity above zero. AlphaForImages reads it
        /// to decide whether to dim the images.
        /// </summary>
        protected bool temCarga = false;

        public virtual TipoMaterial? TipoMaterial 
        {
            get => tipoMaterial;
            set
            {
                tipoMaterial = value;
                if (InvokeRequired) Invoke((Action)(() => this.DefineSimboloMaterial(imgSimbolo)));
                else this.DefineSimboloMaterial(imgSimbolo);
            }
        }

        protected TipoMaterial? tipoMaterial = null;

        public virtual string Material
        {
            get => lblMaterial.Text;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override string ControlName
        {
            // Falls back to the control's own Name while no load is assigned.
            get => Carga != null ? Carga.ControlName : Name;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override bool HabilitaDimensionar { get => false; set => base.HabilitaDimensionar = false; }

        public CargaBase()
        {
            InitializeComponent();
            // Starts hidden and draggable. OnCargaChanged can hide the tile but never makes it
            // visible.
            VisibleEx = false;
            HabilitaArrastar = true;
        }

        protected virtual void RefineComponent()
        {
            var img = System.Drawing.Image.FromFile(@$"Imagens\Botoes\config.png");
            // The insert order fixes the meaning of each index: imgSet 0 is the enabled icon and 1
            // the blocked one. OnCargaChanged, HabilitaMenu and imgSet_Click all rely on this
            // order.
            imgSet.ImageInsert(0, img, "Atuação manual");
            img = System.Drawing.Image.FromFile(@$"Imagens\Botoes\config_inativo.png");
            imgSet.ImageInsert(1, img, "Atuação manual não permitida");

            img = System.Drawing.Image.FromFile(@$"Imagens\Ícones de funcionamento animados\funcionamento_nominal_pequeno.gif");
            imgStatus.ImageInsert(0, img, "Em operação");
            img = System.Drawing.Image.FromFile(@$"Imagens\Ícones de funcionamento estáticos\funcionamento_nominal_estatico_pequeno.png");
            imgStatus.ImageInsert(1, img, "Parado");

            img = System.Drawing.Image.FromFile(@$"Imagens\Botoes\play.png");
            imgPause.ImageInsert(0, img, "Abre Comporta");
            img = System.Drawing.Image.FromFile(@$"Imagens\Botoes\pause.png");
            imgPause.ImageInsert(1, img, "Fecha Comporta");

            // Parenting the labels to imgBase makes them draw on top of the base image rather than
            // beside it.
            lblEfetivo.Parent = imgBase;
            lblTeorico.Parent = imgBase;
            lblTempo.Parent = imgBase;

            lblMaterial.ImageAlign = ContentAlignment.MiddleLeft;
            lblMaterial.ContextMenuStrip = ContextMenuStrip;

            this.CarregaSimboloMaterial(imgSimbolo);
            lblEfetivo.MouseDoubleClick += Base_MouseDoubleClick;
            lblTempo.MouseDoubleClick += Base_MouseDoubleClick;
            lblTeorico.MouseDoubleClick += Base_MouseDoubleClick;

            // OnMyLoad unsubscribes itself, so the tooltips are set only on the first Load.
            this.Load += OnMyLoad;
        }

        protected virtual void OnMyLoad(object sender, EventArgs e)
        {
            this.Load -= OnMyLoad;
            Selvatro.AlsaDex.Controls.SelvatroForm.SetToolTip(lblTempo, "Tempo de produção");
            Selvatro.AlsaDex.Controls.SelvatroForm.SetToolTip(lblEfetivo, "Efetivo");
            Selvatro.AlsaDex.Controls.SelvatroForm.SetToolTip(lblTeorico, "Teórico");
        }

        protected virtual void OnCargaChanged()
        {
            // With no box, the tile is hidden and the labels keep whatever values they last
            // showed.
            if (carga?.CaixaSilo == null)
            {
                if (Visible) VisibleEx = false;
                return;
            }

            // true.Equals treats a null value as false, so only an explicit true marks the box as
            // in use.
            EmUso = true.Equals(carga.CaixaSilo.EmUso);
            if (!EmUso && Visible) VisibleEx = false;

            // The menu form is refreshed before the Visible check, so an open menu stays current
            // even while the tile is hidden.
            if (MenuForm != null && MenuForm.IsHandleCreated && MenuForm.Visible) 
                MenuForm.Carga = carga.CaixaSilo;

            // A hidden tile skips every label and icon update below.
            if (!Visible) return;

            if (frmInfos != null && frmInfos.IsHandleCreated && frmInfos.Visible) 
                frmInfos.Carga = carga.CaixaSilo;

            // Uses the product description when a product is set, otherwise the load's own
            // description.
            lblMaterial.Text = carga.CaixaSilo.Produto != null ? carga.CaixaSilo.Produto.Descricao : carga.Descricao;

            if (carga.CaixaSilo.ProdutoFazer != null) 
            {
                lblTeorico.TruncaNumero(carga.CaixaSilo.ProdutoFazer.QuantidadeProduzir, 5);
                temCarga = carga.CaixaSilo.ProdutoFazer.QuantidadeProduzir > 0;
            }
            else
            {
                lblTeorico.Text = "0";
                temCarga = false;
            }
            lblEfetivo.TruncaNumero(carga.CaixaSilo.EfetivoTotal, 5);

            // Valve open shows the running animation (index 0); closed shows the static icon.
            if (carga.CaixaSilo.Valvula) imgStatus.ImageIndex = 0;
            else imgStatus.ImageIndex = 1;

            if (carga.CaixaSilo.Pausa) imgPause.ImageIndex = 0;
            else imgPause.ImageIndex = 1;

            // With no logged-in user the settings icon shows as blocked, which also stops
            // imgSet_Click from opening the menu.
            if (Selvatro.AlsaDex.Controls.SelvatroForm.User != null)
            {
                if (true.Equals(Selvatro.AlsaDex.Controls.SelvatroForm.User.PermiteMenuAcionamentos))
                    imgSet.ImageIndex = 0;
                else
                    imgSet.ImageIndex = 1;
            }
            else
                imgSet.ImageIndex = 1;

            AtualizaTimer();
            AlphaForImages();
        }

        protected virtual void AlphaForImages()
        {
            // There are three cases. With no quantity, both images get AlphaForDisabled. With a
            // quantity but the valve not open, they get 180. Otherwise they are fully opaque at
            // 255, and only then is the material label enabled.
            if (!temCarga)
            {
                imgBase.Alpha = AlphaForDisabled;
                imgSimbolo.Alpha = AlphaForDisabled;
                lblMaterial.Enabled = false;
                return;
            }

            if (!true.Equals(carga?.CaixaSilo.Valvula))
            {
                imgBase.Alpha = 180;
                imgSimbolo.Alpha = 180;
                lblMaterial.Enabled = false;
                return;
            }

            imgBase.Alpha = 255;
            imgSimbolo.Alpha = 255;
            lblMaterial.Enabled = true;
        }

        protected virtual void AtualizaTimer()
        {
            // When the box is not in use or has no time, the label keeps its previous text.
            if (!EmUso || carga?.CaixaSilo?.EmCargaTempo == null)
                return;

            if (carga.CaixaSilo.EmCargaTempo == _timerRaw)
                return;
            _timerRaw = carga.CaixaSilo.EmCargaTempo;

            // A time of zero clears the label. Otherwise 125 seconds becomes "02:05". The format
            // shows only the minutes and seconds parts, so 3725 seconds also shows "02:05".
            if (_timerRaw == 0)
            {
                if (!string.IsNullOrEmpty(lblTempo.Text)) lblTempo.Text = string.Empty;
                return;
            }

            lblTempo.Text = TimeSpan.FromSeconds(_timerRaw.Value).ToString(@"mm\:ss");
        }

        public virtual void PermiteMenu(Usuario usuario, bool permite)
        {
            // Not in use, no user, or SemAcesso disables the menu. Levels above Operador always
            // enable it, and lower levels follow permite.
            if (!EmUso || usuario == null || usuario.Nivel == UsuarioNivel.SemAcesso)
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

        protected virtual void HabilitaMenu(bool habilita)
        {
            imgSet.ImageIndex = !habilita ? 1 : 0;
        }

        protected virtual async void imgPause_Click(object sender, EventArgs e)
        {
            await SendPause();
        }

        protected virtual async Task SendPause()
        {
            // cnv only selects the message wording: a written value of 1 is described as "pausar".
            int cnv = 1;
            if (EmUso && carga?.CaixaSilo?.CoilPausa != null && SelvatroForm != null)
            {
                // No command is sent while the box is in error and has alarms in progress.
                if (carga.CaixaSilo.EmErro && carga.CaixaSilo.AlarmesEmCurso != null)
                    return;

                // Writes the opposite of the current state. If Pausa is true, 0 is written to coil
                // M plus CoilPausa; if false, 1 is written.
                var pos = new CLPPosicao
                {
                    Valor = carga.CaixaSilo.Pausa ? 0 : 1,
                    Variavel = $"M{carga.CaixaSilo.CoilPausa}"
                };

                var i = new Integrador
                {
                    Action = Acao.Escrever,
                    Type = typeof(CLPPosicao).AssemblyQualifiedName,
                    ObjetoUtf8 = pos.ToJsonUtf8(),
                    Message = $"Comando para {carga.CaixaSilo.Descricao}: {(pos.Valor == cnv ? "pausar" : "continuar")}"
                };

                // A false result from the service is only logged as a warning; the command is not
                // retried.
                if (!await SelvatroForm.SendToService(i, false))
                    SelvatroForm.RegistraEvento($"Comando de pausa não foi enviado", "SendPause", MessageBoxIcon.Warning, 5000);
            }
        }

        protected virtual async void Base_MouseDoubleClick(object sender, MouseEventArgs e)
        { 
            await SendPause();
        }

        protected virtual void imgSet_Click(object sender, MouseEventArgs e)
        {
            // Right clicks are ignored, and index 1 means the menu is blocked by PermiteMenu or by
            // the user's permission.
            if (!EmUso || e.Button == MouseButtons.Right) return;
            if (imgSet.ImageIndex == 1) return;

            // Reuses the existing menu form unless its handle was never created or it has been
            // disposed.
            if (MenuForm == null || !MenuForm.IsHandleCreated || MenuForm.IsDisposed)
                MenuForm = new frmCargaMenu(SelvatroForm?.SocketClientService);

            if (carga?.CaixaSilo != null)
                MenuForm.Carga = carga.CaixaSilo;

            MenuForm.SetDesktopLocation(Cursor.Position.X, Cursor.Position.Y);
            MenuForm.Show();
        }

        protected virtual void Info_Click(object sender, EventArgs e)
        {
            ShowInfos();
        }

        protected virtual void Info_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) return;
            ShowInfos();
        }

        protected virtual void ShowInfos()
        {
            // Opens only for a box in use that controls stock. A null Carga makes the comparison
            // fail, so the method returns.
            if (!EmUso || true != Carga?.CaixaSilo.ControlaEstoque) return;

            // Same reuse rule as the menu form, except that the box is passed only when the form
            // is created.
            if (frmInfos == null || !frmInfos.IsHandleCreated || frmInfos.IsDisposed)
                frmInfos = new frmCargaInfos(Carga?.CaixaSilo);

            frmInfos.SetDesktopLocation(Cursor.Position.X, Cursor.Position.Y);
            frmInfos.Show();
        }
    }
}
