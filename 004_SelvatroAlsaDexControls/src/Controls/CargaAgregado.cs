/*
 * A WinForms user control that shows one aggregate bin's state and lets the operator toggle its
 * vibrator. The constructor builds the designer layout, loads the image lists from disk and starts
 * the control hidden. OnCargaChanged is the main path: it reads carga.CaixaSilo to decide
 * visibility, passes the bin to open menu and info forms, then fills the labels and image indexes.
 * The vibrator click builds a PLC write command and sends it to the service through SelvatroForm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Seldabex.Controls;
using Seldabex.Tools;
using Selvatro.Desktop.Entidades;
using Selvatro.Entidades;
using System.ComponentModel.Design;
using Selvatro.AlsaDex.Controls;

namespace Selvatro.AlsaDex.Controls.Controls
{
    /// <summary>
    /// Classe da caixa de agregado
    /// </summary>
    public class CargaAgregado : CargaBase
    {
        /// <summary>
        /// Container for designer components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MyPictureBox imgVibrador;
        private MyLabel lblUmidade;

        /// <summary>
        /// When true, OnCargaChanged treats the bin as not in use and hides the control. The
        /// attributes keep this property out of the designer and its serialization.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsTowgo { get; set; } = false;


        /// <summary>
        /// construtor básico
        /// </summary>
        public CargaAgregado()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it inserts images into imgBase and
            // imgVibrador, which must already exist.
            RefineComponent();
#pragma warning disable CA2214 // Não chame métodos modificados no construtor
            // The control starts hidden, and OnCargaChanged returns before filling labels while it
            // stays hidden.
            Visible = false;
#pragma warning restore CA2214 // Não chame métodos modificados no construtor
            HabilitaArrastar = true;
        }

        protected override void RefineComponent()
        {
            // Paths are relative to the working directory. Index 0 is the normal image and index 1
            // the error image, matching how OnCargaChanged picks imgBase.ImageIndex from EmErro.
            Image img = Image.FromFile(@"Imagens\Carga Agregado\carga_agregado.png");
            imgBase.ImageInsert(0, img, "Agregado");

            img = Image.FromFile(@"Imagens\Carga Agregado\carga_agregado_erro.png");
            imgBase.ImageInsert(1, img, "Agregado em erro");

            // Index 0 is the vibrator stopped and index 1 the animated running image, chosen later
            // from VibradorInsuflador.
            img = Image.FromFile(@"Imagens\Vibrador\vibrador_curto_esquerda.png");
            imgVibrador.ImageInsert(0, img, "Vibrador desligado");

            img = Image.FromFile(@"Imagens\Vibrador\VibradorEsquerda.gif");
            imgVibrador.ImageInsert(1, img, "Vibrador em funcionamento");

            base.RefineComponent();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Tooltips are assigned again each time the control becomes visible.
            if (Visible)
            {
                SelvatroForm.SetToolTip(lblTempo, "Tempo de produção");
                SelvatroForm.SetToolTip(lblEfetivo, "Efetivo");
                SelvatroForm.SetToolTip(lblTeorico, "Teórico");
                SelvatroForm.SetToolTip(lblUmidade, "Umidade");
            }
        }

      
        protected override void OnCargaChanged()
        {
            // With no load or no bin, the control hides and nothing else is updated.
            if (carga?.CaixaSilo == null)
            {
                if (Visible)
                    VisibleEx = false;
                return;
            }

            // true.Equals treats a null or false EmUso as not in use, and IsTowgo forces the bin
            // to be treated as unused.
            EmUso = true.Equals(carga.CaixaSilo.EmUso) && !IsTowgo;
            if (!EmUso && Visible)
            {
                VisibleEx = false;
            }
            // The menu form is refreshed even while this control is hidden, but the info form and
            // labels are updated only when it is visible.
            if (MenuForm != null && MenuForm.IsHandleCreated && MenuForm.Visible)
            {
                MenuForm.Carga = carga.CaixaSilo;
            }

            if (!Visible)
                return;

            if (frmInfos != null && frmInfos.IsHandleCreated && frmInfos.Visible)
            {
                frmInfos.Carga = carga.CaixaSilo;
            }

            // The material name falls back to the load's own description when the bin has no
            // product.
            lblMaterial.Text = carga.CaixaSilo.Produto != null ? carga.CaixaSilo.Produto.Descricao : carga.Descricao;

            lblEfetivo.TruncaNumero(carga.CaixaSilo.EfetivoTotal, 5);
            // With no product to make, the theoretical value shows 0 and temCarga is cleared.
            if (carga.CaixaSilo.ProdutoFazer == null)
            {
                lblTeorico.Text = "0";
                lblUmidade.Text = $"{carga.CaixaSilo.Produto?.Umidade?.Umidade}%";
                temCarga = false;
            }
            else
            {
                decimal ValorSelecionado = carga.CaixaSilo.ProdutoFazer.QuantidadeProduzir;
                // Humidity comes from the product being made, then from the bin's product, then
                // defaults to zero.
                decimal umidadecargaPrincSelecionada = ((ProdutoProducaoBase)carga.CaixaSilo.ProdutoFazer).Produto?.Umidade?.Umidade ?? carga.CaixaSilo.Produto?.Umidade?.Umidade ?? decimal.Zero;
                if (carga.CaixaSilo.ProdutoFeito != null)
                {
                    {
                        // A positive humidity adjustment is added to the quantity, so 1000 plus 25
                        // shows 1025. A positive sensor reading replaces the humidity taken from
                        // the product.
                        if (carga.CaixaSilo.ProdutoFeito.ReajusteUmidade != null)
                        {
                            if (carga.CaixaSilo.ProdutoFeito.ReajusteUmidade > decimal.Zero)
                            {
                                ValorSelecionado += (carga.CaixaSilo.ProdutoFeito.ReajusteUmidade ?? decimal.Zero);
                            }
                        }
                        if (carga.CaixaSilo.ProdutoFeito.UmidadeSensor != null)
                        {
                            if (carga.CaixaSilo.ProdutoFeito.UmidadeSensor > decimal.Zero)
                            {
                                umidadecargaPrincSelecionada = (carga.CaixaSilo.ProdutoFeito.UmidadeSensor ?? decimal.Zero);
                            }
                        }
                    }
                }
                lblTeorico.TruncaNumero(ValorSelecionado, 5);
                lblUmidade.Text = $"{umidadecargaPrincSelecionada}%";
                // temCarga is set only when the adjusted theoretical quantity is above zero.
                temCarga = ValorSelecionado > decimal.Zero;
            }

            if (carga.CaixaSilo.Produto != null)
            {
                // Maps the material type to a zero-based image, so type value 1 selects index 0.
                imgSimbolo.ImageIndex = (int)carga.CaixaSilo.Produto.TipoMaterial - 1;
            }
            else
            {
                this.DefineSimboloMaterial(imgSimbolo);
            }
            if (carga.CaixaSilo.EmErro)
            {
                imgBase.ImageIndex = 1;
            }
            else
            {
                imgBase.ImageIndex = 0;
            }
            // Valve open shows index 0 and closed shows index 1. The pause and vibrator icons
            // follow the same pattern.
            if (carga.CaixaSilo.Valvula)
            {
                imgStatus.ImageIndex = 0;
            }
            else
            {
                imgStatus.ImageIndex = 1;
            }
            if (carga.CaixaSilo.Pausa)
            {
                imgPause.ImageIndex = 0;
            }
            else
            {
                imgPause.ImageIndex = 1;
            }
            if (carga.CaixaSilo.VibradorInsuflador)
            {
                imgVibrador.ImageIndex = 1;
            }
            else
            {
                imgVibrador.ImageIndex = 0;
            }
            
            // A missing user or permission selects the second settings icon.
            if (true.Equals(SelvatroForm.User?.PermiteMenuAcionamentos))
            {
                imgSet.ImageIndex = 0;
            }
            else
            {
                imgSet.ImageIndex = 1;
            }

            AtualizaTimer();
            AlphaForImages();
        }

        private async void imgVibrador_Click(object sender, EventArgs e)
        {
            var iLigaVibrador = 1;
            // Does nothing when the bin is unused, has no vibrator coil, or there is no form to
            // send through.
            if (!EmUso || carga?.CaixaSilo?.CoilVibradorUI == null || SelvatroForm == null)
                return;
            // Commands are blocked while the bin is in error with alarms active.
            if (carga.CaixaSilo.EmErro && carga.CaixaSilo.AlarmesEmCurso != null)
                return;

            // Writes the inverse of the current UI state to coil M plus the coil number. For
            // example, coil 12 while stopped gives Valor 1 and Variavel "M12".
            var valves = new CLPPosicao
            {
                Valor = (decimal)(!carga.CaixaSilo.VibradorInsufladorUI ? 1 : 0),
                Variavel = $"M{carga.CaixaSilo.CoilVibradorUI}"
            };

            var objInt = new Integrador()
            {
                Action = Acao.WriteCLP,
                Type = typeof(CLPPosicao).AssemblyQualifiedName,
                ObjetoUtf8 = Seldabex.Tools.Conversores.ToJsonUtf8(valves),
                Message = $"Comando de vibrador para {carga.CaixaSilo.Descricao}: " + (valves.Valor == iLigaVibrador ? "acionar" : "desligar"),
            };
            // If the send fails, a warning event is registered, passing 5000.
            if (!await SelvatroForm.SendToService(objInt))
            {
                SelvatroForm.RegistraEvento("Comando de vibração não foi enviado", nameof(imgVibrador_Click), MessageBoxIcon.Warning, 5000);
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed here, and only when called from Dispose rather
            // than from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CargaAgregado));
            lblMaterial = new MyLabel();
            lblTempo = new MyLabel();
            lblEfetivo = new MyLabel();
            lblTeorico = new MyLabel();
            imgBase = new MyPictureBox();
            imgPause = new MyPictureBox();
            imgSet = new MyPictureBox();
            imgVibrador = new MyPictureBox();
            lblUmidade = new MyLabel();
            pnlLateral = new Panel();
            imgSimbolo = new MyPictureBox();
            imgStatus = new MyPictureBox();
            ((System.ComponentModel.ISupportInitialize)imgBase).BeginInit();
            imgBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imgPause).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgSet).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imgVibrador).BeginInit();
            pnlLateral.SuspendLayout();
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
            lblMaterial.Font = new Font("Roboto", 10F, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
            lblMaterial.ForeColor = System.Drawing.Color.FromArgb(0, 41, 81);
            lblMaterial.HabilitaCalcularFonte = false;
            lblMaterial.HabilitaDimensionar = false;
            lblMaterial.Location = new Point(3, 3);
            lblMaterial.Margin = new Padding(0);
            lblMaterial.MaximumFontSize = 72;
            lblMaterial.MinimumFontSize = 4;
            lblMaterial.MinimumSize = new System.Drawing.Size(20, 10);
            lblMaterial.Name = "lblMaterial";
            lblMaterial.Size = new Size(186, 27);
            lblMaterial.TabIndex = 2;
            lblMaterial.Text = "AGREGADO SEM USO";
            lblMaterial.TextAlign = ContentAlignment.BottomCenter;
            lblMaterial.Click += Info_Click;
            // 
            // lblTempo
            // 
            lblTempo.AlphaForDisabled = 50;
            lblTempo.BackColor = Color.Transparent;
            lblTempo.FlatStyle = FlatStyle.Flat;
            lblTempo.Font = new Font("Roboto", 12F, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
            lblTempo.ForeColor = Color.White;
            lblTempo.HabilitaCalcularFonte = false;
            lblTempo.HabilitaDimensionar = false;
            lblTempo.Location = new Point(37, 70);
            lblTempo.MaximumFontSize = 72;
            lblTempo.MinimumFontSize = 4;
            lblTempo.MinimumSize = new System.Drawing.Size(20, 10);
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
            lblEfetivo.Font = new Font("Roboto", 16F, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
            lblEfetivo.ForeColor = Color.White;
            lblEfetivo.HabilitaCalcularFonte = false;
            lblEfetivo.HabilitaDimensionar = false;
            lblEfetivo.Location = new Point(37, 29);
            lblEfetivo.MaximumFontSize = 72;
            lblEfetivo.MinimumFontSize = 4;
            lblEfetivo.MinimumSize = new System.Drawing.Size(20, 10);
            lblEfetivo.Name = "lblEfetivo";
            lblEfetivo.Size = new Size(67, 16);
            lblEfetivo.TabIndex = 7;
            lblEfetivo.Text = "1234";
            lblEfetivo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblTeorico
            // 
            lblTeorico.AlphaForDisabled = 50;
            lblTeorico.FlatStyle = FlatStyle.Flat;
            lblTeorico.Font = new Font("Roboto", 16F, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
            lblTeorico.ForeColor = Color.White;
            lblTeorico.HabilitaCalcularFonte = false;
            lblTeorico.HabilitaDimensionar = false;
            lblTeorico.Location = new Point(37, 9);
            lblTeorico.MaximumFontSize = 72;
            lblTeorico.MinimumFontSize = 4;
            lblTeorico.MinimumSize = new System.Drawing.Size(20, 10);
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
            imgBase.Font = new Font("Roboto", 19F, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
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
            imgBase.MouseDoubleClick += Base_MouseDoubleClick;
            // 
            // imgPause
            // 
            imgPause.Alpha = 255;
            imgPause.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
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
            imgPause.Size = new Size(28, 28);
            imgPause.SizeMode = PictureBoxSizeMode.Zoom;
            imgPause.TabIndex = 11;
            imgPause.TabStop = false;
            imgPause.TextLocation = new Point(0, 0);
            imgPause.TextShow = false;
            imgPause.VisibleEx = true;
            imgPause.Click += imgPause_Click;
            // 
            // imgSet
            // 
            imgSet.Alpha = 255;
            imgSet.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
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
            imgSet.Size = new Size(28, 28);
            imgSet.SizeMode = PictureBoxSizeMode.Zoom;
            imgSet.TabIndex = 12;
            imgSet.TabStop = false;
            imgSet.TextLocation = new Point(0, 0);
            imgSet.TextShow = false;
            imgSet.VisibleEx = true;
            imgSet.MouseClick += imgSet_Click;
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
            lblUmidade.Font = new Font("Roboto", 11F, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
            lblUmidade.ForeColor = Color.White;
            lblUmidade.HabilitaCalcularFonte = false;
            lblUmidade.HabilitaDimensionar = false;
            lblUmidade.Image = (Image)resources.GetObject("lblUmidade.Image");
            lblUmidade.ImageAlign = ContentAlignment.MiddleLeft;
            lblUmidade.Location = new Point(47, 50);
            lblUmidade.MaximumFontSize = 72;
            lblUmidade.MinimumFontSize = 4;
            lblUmidade.MinimumSize = new System.Drawing.Size(20, 10);
            lblUmidade.Name = "lblUmidade";
            lblUmidade.Size = new Size(51, 18);
            lblUmidade.TabIndex = 12;
            lblUmidade.Text = "5,2%";
            lblUmidade.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlLateral
            // 
            pnlLateral.Controls.Add(imgPause);
            pnlLateral.Controls.Add(imgSimbolo);
            pnlLateral.Controls.Add(imgSet);
            pnlLateral.Controls.Add(imgStatus);
            pnlLateral.Dock = DockStyle.Left;
            pnlLateral.Location = new Point(3, 30);
            pnlLateral.Name = "pnlLateral";
            pnlLateral.Size = new Size(34, 125);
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
            imgStatus.Location = new Point(3, 33);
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
            // CargaAgregado
            // 
            AutoScaleMode = AutoScaleMode.None;
#pragma warning disable CA2252 // Este recurso requer a utilização de recursos de interface que ainda estão em versão prévia
            Controls.Add(pnlLateral);
#pragma warning restore CA2252 // Este recurso requer a utilização de recursos de interface que ainda estão em versão prévia
#pragma warning disable CA2252 // Este recurso requer a utilização de recursos de interface que ainda estão em versão prévia
            Controls.Add(lblMaterial);
#pragma warning restore CA2252 // Este recurso requer a utilização de recursos de interface que ainda estão em versão prévia
#pragma warning disable CA2252 // Este recurso requer a utilização de recursos de interface que ainda estão em versão prévia
            Controls.Add(imgBase);
#pragma warning restore CA2252 // Este recurso requer a utilização de recursos de interface que ainda estão em versão prévia
            Font = new Font("Roboto", 17F, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
            Name = "CargaAgregado";
            Size = new Size(192, 158);
            ((System.ComponentModel.ISupportInitialize)imgBase).EndInit();
            imgBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)imgPause).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgSet).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgVibrador).EndInit();
            pnlLateral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)imgSimbolo).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgStatus).EndInit();
#pragma warning disable CA2252 // Este recurso requer a utilização de recursos de interface que ainda estão em versão prévia
            ResumeLayout(false);
#pragma warning restore CA2252 // Este recurso requer a utilização de recursos de interface que ainda estão em versão prévia
        }

        #endregion
    }
}
