/*
 * Draggable, fixed-size card that shows one load, built on CargaBase. The constructor builds the
 * designer layout, then RefineComponent fills imgBase slots 0 to 2 with the water, additive and
 * error images. EmUso and OnCargaChanged both read the shared carga field: the first decides
 * visibility, the second picks which slot imgBase shows.
 */
using System.ComponentModel;
using Selvatro.Entidades;
using Seldabex.Controls;

namespace Selvatro.AlsaDex.Controls.Controls
{
    public class CargaHidrometro : CargaBase
    {
        private bool emUso;

        private IContainer components = null;

        public override bool EmUso
        {
            get
            {
                return emUso;
            }
            set
            {
                // The flag is stored before the null check, so it is kept even while no load is
                // assigned.
                emUso = value;

                if (carga == null)
                    return;

                // Only a value equal to true lets EmUso drive visibility; anything else falls to
                // the else branch and hides the card whatever EmUso says.
                if (true.Equals(carga.CaixaSilo.Hidrometro))
                {
                    if (!value && Visible)
                    {
                        VisibleEx = false;
                    }
                    else if (value && !Visible)
                    {
                        VisibleEx = true;
                    }
                }
                else
                {
                    if (Visible)
                        VisibleEx = false;
                }
            }
        }

        public CargaHidrometro()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it inserts into imgBase, which that call
            // creates.
            RefineComponent();
            HabilitaArrastar = true;
            HabilitaDimensionar = false;
            AlphaForDisabled = 255;
        }

        protected override void RefineComponent()
        {
            // Paths are relative to the working directory; Image.FromFile throws if a file is
            // missing, failing construction.
            System.Drawing.Image img = System.Drawing.Image.FromFile(@"Imagens\Hidrômetro\hidrometro_agua_quadrado.png");
            imgBase.ImageInsert(0, img, "Água");
            img = System.Drawing.Image.FromFile(@"Imagens\Hidrômetro\hidrometro_aditivo_quadrado.png");
            imgBase.ImageInsert(1, img, "Aditivo");
            img = System.Drawing.Image.FromFile(@"Imagens\Hidrômetro\hidrometro_quadrado_erro.png");
            imgBase.ImageInsert(2, img, "Hidrômetro em erro");
            base.RefineComponent();
        }

        protected override void OnCargaChanged()
        {
            base.OnCargaChanged();

            if (!Visible || carga == null)
                return;

            // The error check comes first, so a silo in error shows slot 2 whatever its material.
            if (carga.CaixaSilo.EmErro)
            {
                imgBase.ImageIndex = 2;
                return;
            }
            
            if (Entidades.TipoMaterial.Aditivo.Equals(carga.TipoMaterial))
            {
                imgBase.ImageIndex = 1;
            }
            else
            {
                imgBase.ImageIndex = 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CargaHidrometro));
            this.lblMaterial = new MyLabel();
            this.lblTempo = new MyLabel();
            this.lblEfetivo = new MyLabel();
            this.lblTeorico = new MyLabel();
            this.imgBase = new MyPictureBox();
            this.pnlLateral = new System.Windows.Forms.Panel();
            this.imgPause = new MyPictureBox();
            this.imgSet = new MyPictureBox();
            this.imgSimbolo = new MyPictureBox();
            this.imgStatus = new MyPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.imgBase)).BeginInit();
            this.imgBase.SuspendLayout();
            this.pnlLateral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSimbolo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMaterial
            // 
            this.lblMaterial.AlphaForDisabled = ((byte)(50));
            this.lblMaterial.BackColor = System.Drawing.Color.Transparent;
            this.lblMaterial.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMaterial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMaterial.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblMaterial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(41)))), ((int)(((byte)(81)))));
            this.lblMaterial.HabilitaCalcularFonte = false;
            this.lblMaterial.HabilitaDimensionar = false;
            this.lblMaterial.Location = new System.Drawing.Point(3, 3);
            this.lblMaterial.MaximumFontSize = 72F;
            this.lblMaterial.MinimumFontSize = 4F;
            this.lblMaterial.MinimumSize = new System.Drawing.Size(20, 10);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(183, 27);
            this.lblMaterial.TabIndex = 2;
            this.lblMaterial.Text = "HIDRÔMETRO SEM USO";
            this.lblMaterial.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblTempo
            // 
            this.lblTempo.AlphaForDisabled = ((byte)(50));
            this.lblTempo.BackColor = System.Drawing.Color.Transparent;
            this.lblTempo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTempo.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTempo.ForeColor = System.Drawing.Color.White;
            this.lblTempo.HabilitaCalcularFonte = false;
            this.lblTempo.HabilitaDimensionar = false;
            this.lblTempo.Location = new System.Drawing.Point(3, 83);
            this.lblTempo.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblTempo.MaximumFontSize = 72F;
            this.lblTempo.MinimumFontSize = 4F;
            this.lblTempo.MinimumSize = new System.Drawing.Size(20, 10);
            this.lblTempo.Name = "lblTempo";
            this.lblTempo.Size = new System.Drawing.Size(52, 22);
            this.lblTempo.TabIndex = 9;
            this.lblTempo.Text = "01:23";
            this.lblTempo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEfetivo
            // 
            this.lblEfetivo.AlphaForDisabled = ((byte)(50));
            this.lblEfetivo.BackColor = System.Drawing.Color.Transparent;
            this.lblEfetivo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblEfetivo.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblEfetivo.ForeColor = System.Drawing.Color.White;
            this.lblEfetivo.HabilitaCalcularFonte = false;
            this.lblEfetivo.HabilitaDimensionar = false;
            this.lblEfetivo.Location = new System.Drawing.Point(3, 35);
            this.lblEfetivo.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblEfetivo.MaximumFontSize = 72F;
            this.lblEfetivo.MinimumFontSize = 4F;
            this.lblEfetivo.MinimumSize = new System.Drawing.Size(20, 10);
            this.lblEfetivo.Name = "lblEfetivo";
            this.lblEfetivo.Size = new System.Drawing.Size(52, 22);
            this.lblEfetivo.TabIndex = 7;
            this.lblEfetivo.Text = "1234";
            this.lblEfetivo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTeorico
            // 
            this.lblTeorico.AlphaForDisabled = ((byte)(50));
            this.lblTeorico.BackColor = System.Drawing.Color.Transparent;
            this.lblTeorico.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTeorico.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTeorico.ForeColor = System.Drawing.Color.White;
            this.lblTeorico.HabilitaCalcularFonte = false;
            this.lblTeorico.HabilitaDimensionar = false;
            this.lblTeorico.Location = new System.Drawing.Point(3, 11);
            this.lblTeorico.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblTeorico.MaximumFontSize = 72F;
            this.lblTeorico.MinimumFontSize = 4F;
            this.lblTeorico.MinimumSize = new System.Drawing.Size(20, 10);
            this.lblTeorico.Name = "lblTeorico";
            this.lblTeorico.Size = new System.Drawing.Size(52, 22);
            this.lblTeorico.TabIndex = 6;
            this.lblTeorico.Text = "1234";
            this.lblTeorico.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imgBase
            // 
            this.imgBase.Alpha = ((byte)(255));
            this.imgBase.BackColor = System.Drawing.Color.Transparent;
            this.imgBase.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgBase.BackgroundImage")));
            this.imgBase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgBase.Controls.Add(this.lblEfetivo);
            this.imgBase.Controls.Add(this.lblTempo);
            this.imgBase.Controls.Add(this.lblTeorico);
            this.imgBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgBase.Font = new System.Drawing.Font("Roboto", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.imgBase.HabilitaDimensionar = false;
            this.imgBase.Image = ((System.Drawing.Image)(resources.GetObject("imgBase.Image")));
            this.imgBase.ImageIndex = null;
            this.imgBase.Imagens = null;
            this.imgBase.Location = new System.Drawing.Point(36, 30);
            this.imgBase.MaximumFontSize = 72F;
            this.imgBase.MinimumFontSize = 4F;
            this.imgBase.Name = "imgBase";
            this.imgBase.Size = new System.Drawing.Size(150, 111);
            this.imgBase.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgBase.TabIndex = 10;
            this.imgBase.TabStop = false;
            this.imgBase.TextLocation = new System.Drawing.Point(0, 0);
            this.imgBase.TextShow = false;
            this.imgBase.VisibleEx = true;
            this.imgBase.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Base_MouseDoubleClick);
            // 
            // pnlLateral
            // 
            this.pnlLateral.Controls.Add(this.imgPause);
            this.pnlLateral.Controls.Add(this.imgSet);
            this.pnlLateral.Controls.Add(this.imgSimbolo);
            this.pnlLateral.Controls.Add(this.imgStatus);
            this.pnlLateral.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLateral.Location = new System.Drawing.Point(3, 30);
            this.pnlLateral.Name = "pnlLateral";
            this.pnlLateral.Size = new System.Drawing.Size(33, 111);
            this.pnlLateral.TabIndex = 13;
            // 
            // imgPause
            // 
            this.imgPause.Alpha = ((byte)(255));
            this.imgPause.BackColor = System.Drawing.Color.Transparent;
            this.imgPause.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgPause.BackgroundImage")));
            this.imgPause.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgPause.HabilitaDimensionar = false;
            this.imgPause.Image = ((System.Drawing.Image)(resources.GetObject("imgPause.Image")));
            this.imgPause.ImageIndex = null;
            this.imgPause.Imagens = null;
            this.imgPause.Location = new System.Drawing.Point(3, 82);
            this.imgPause.MaximumFontSize = 72F;
            this.imgPause.MinimumFontSize = 4F;
            this.imgPause.Name = "imgPause";
            this.imgPause.Size = new System.Drawing.Size(26, 26);
            this.imgPause.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgPause.TabIndex = 16;
            this.imgPause.TabStop = false;
            this.imgPause.TextLocation = new System.Drawing.Point(0, 0);
            this.imgPause.TextShow = false;
            this.imgPause.VisibleEx = true;
            this.imgPause.Click += new System.EventHandler(this.imgPause_Click);
            // 
            // imgSet
            // 
            this.imgSet.Alpha = ((byte)(255));
            this.imgSet.BackColor = System.Drawing.Color.Transparent;
            this.imgSet.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgSet.BackgroundImage")));
            this.imgSet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgSet.HabilitaDimensionar = false;
            this.imgSet.Image = ((System.Drawing.Image)(resources.GetObject("imgSet.Image")));
            this.imgSet.ImageIndex = null;
            this.imgSet.Imagens = null;
            this.imgSet.Location = new System.Drawing.Point(3, 55);
            this.imgSet.MaximumFontSize = 72F;
            this.imgSet.MinimumFontSize = 4F;
            this.imgSet.Name = "imgSet";
            this.imgSet.Size = new System.Drawing.Size(26, 26);
            this.imgSet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgSet.TabIndex = 15;
            this.imgSet.TabStop = false;
            this.imgSet.TextLocation = new System.Drawing.Point(0, 0);
            this.imgSet.TextShow = false;
            this.imgSet.VisibleEx = true;
            this.imgSet.MouseClick += new System.Windows.Forms.MouseEventHandler(this.imgSet_Click);
            // 
            // imgSimbolo
            // 
            this.imgSimbolo.Alpha = ((byte)(255));
            this.imgSimbolo.BackColor = System.Drawing.Color.Transparent;
            this.imgSimbolo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgSimbolo.BackgroundImage")));
            this.imgSimbolo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgSimbolo.HabilitaDimensionar = false;
            this.imgSimbolo.Image = ((System.Drawing.Image)(resources.GetObject("imgSimbolo.Image")));
            this.imgSimbolo.ImageIndex = null;
            this.imgSimbolo.Imagens = null;
            this.imgSimbolo.Location = new System.Drawing.Point(3, 1);
            this.imgSimbolo.MaximumFontSize = 72F;
            this.imgSimbolo.MinimumFontSize = 4F;
            this.imgSimbolo.Name = "imgSimbolo";
            this.imgSimbolo.Size = new System.Drawing.Size(26, 26);
            this.imgSimbolo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgSimbolo.TabIndex = 14;
            this.imgSimbolo.TabStop = false;
            this.imgSimbolo.TextLocation = new System.Drawing.Point(0, 0);
            this.imgSimbolo.TextShow = false;
            this.imgSimbolo.VisibleEx = true;
            // 
            // imgStatus
            // 
            this.imgStatus.Alpha = ((byte)(255));
            this.imgStatus.BackColor = System.Drawing.Color.Transparent;
            this.imgStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgStatus.BackgroundImage")));
            this.imgStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgStatus.HabilitaDimensionar = false;
            this.imgStatus.Image = ((System.Drawing.Image)(resources.GetObject("imgStatus.Image")));
            this.imgStatus.ImageIndex = null;
            this.imgStatus.Imagens = null;
            this.imgStatus.Location = new System.Drawing.Point(3, 28);
            this.imgStatus.MaximumFontSize = 72F;
            this.imgStatus.MinimumFontSize = 4F;
            this.imgStatus.Name = "imgStatus";
            this.imgStatus.Size = new System.Drawing.Size(26, 26);
            this.imgStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgStatus.TabIndex = 13;
            this.imgStatus.TabStop = false;
            this.imgStatus.TextLocation = new System.Drawing.Point(0, 0);
            this.imgStatus.TextShow = false;
            this.imgStatus.VisibleEx = true;
            // 
            // CargaHidrometro
            // 
            this.Controls.Add(this.imgBase);
            this.Controls.Add(this.pnlLateral);
            this.Controls.Add(this.lblMaterial);
            this.Font = new System.Drawing.Font("Roboto", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "CargaHidrometro";
            this.Size = new System.Drawing.Size(189, 144);
            ((System.ComponentModel.ISupportInitialize)(this.imgBase)).EndInit();
            this.imgBase.ResumeLayout(false);
            this.pnlLateral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSimbolo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgStatus)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
