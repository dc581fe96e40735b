using Seldabex.Controls;
namespace Selvatro.AlsaDex.Controls.Controls
{
    public class CargaAditivo : CargaBase
    {
        private System.ComponentModel.IContainer components = null;

        public override bool EmUso
        {
            get
            {
                return emUso;
            }
            set
            {
                emUso = value;
                
                if ((Carga == null) || (Carga.CaixaSilo == null))
                    return;

                if (true.Equals(Carga.CaixaSilo.Hidrometro))
                {
                    if (this.Visible)
                        this.VisibleEx = false;
                    return;
                }

                if ((value == false) && (this.Visible))
                    this.VisibleEx = false;
                else
                if ((value == true) && (this.Visible == false))
                    this.VisibleEx = true;
            }
        }
        private bool emUso = false;

        public CargaAditivo()
        {
            InitializeComponent();
            RefineComponent();
            //
            // aqui vão ser feitos os ajustes finais do componente
            //
            HabilitaArrastar = true;
        }

        /// <summary>
        /// Permite o refino do componente
        /// </summary>
        protected override void RefineComponent()
        {
            // insere as imagens do Aditivo
            System.Drawing.Image image;
            //
            image = System.Drawing.Image.FromFile(@"Imagens\Carga Aditivo\silo_aditivo.png");
            imgBase.ImageInsert(0, image, "Aditivo");
            image = System.Drawing.Image.FromFile(@"Imagens\Carga Aditivo\silo_aditivo_erro.png");
            imgBase.ImageInsert(1, image, "Aditivo em erro");
            //
            base.RefineComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CargaAditivo));
            lblMaterial = new MyLabel();
            lblTempo = new MyLabel();
            lblEfetivo = new MyLabel();
            lblTeorico = new MyLabel();
            imgBase = new MyPictureBox();
            pnlLateral = new System.Windows.Forms.Panel();
            imgPause = new MyPictureBox();
            imgSet = new MyPictureBox();
            imgSimbolo = new MyPictureBox();
            imgStatus = new MyPictureBox();
            ((System.ComponentModel.ISupportInitialize)imgBase).BeginInit();
            imgBase.SuspendLayout();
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
            lblMaterial.BackColor = System.Drawing.Color.Transparent;
            lblMaterial.Dock = System.Windows.Forms.DockStyle.Top;
            lblMaterial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblMaterial.Font = new System.Drawing.Font("Roboto", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            lblMaterial.ForeColor = System.Drawing.Color.FromArgb(0, 41, 81);
            lblMaterial.HabilitaCalcularFonte = false;
            lblMaterial.HabilitaDimensionar = false;
            lblMaterial.Location = new System.Drawing.Point(3, 3);
            lblMaterial.MaximumFontSize = 72;
            lblMaterial.MinimumFontSize = 4;
            lblMaterial.MinimumSize = new System.Drawing.Size(20, 10);
            lblMaterial.Name = "lblMaterial";
            lblMaterial.Size = new System.Drawing.Size(75, 26);
            lblMaterial.TabIndex = 2;
            lblMaterial.Text = "ADITIVO sem uso";
            lblMaterial.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            lblMaterial.VisibleEx = true;
            lblMaterial.Click += Info_Click;
            // 
            // lblTempo
            // 
            lblTempo.AlphaForDisabled = 50;
            lblTempo.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblTempo.BackColor = System.Drawing.Color.Transparent;
            lblTempo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblTempo.Font = new System.Drawing.Font("Roboto", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            lblTempo.ForeColor = System.Drawing.Color.White;
            lblTempo.HabilitaCalcularFonte = false;
            lblTempo.HabilitaDimensionar = false;
            lblTempo.Location = new System.Drawing.Point(2, 69);
            lblTempo.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            lblTempo.MaximumFontSize = 72;
            lblTempo.MinimumFontSize = 4;
            lblTempo.MinimumSize = new System.Drawing.Size(20, 10);
            lblTempo.Name = "lblTempo";
            lblTempo.Size = new System.Drawing.Size(40, 18);
            lblTempo.TabIndex = 9;
            lblTempo.Text = "01:23";
            lblTempo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTempo.VisibleEx = true;
            // 
            // lblEfetivo
            // 
            lblEfetivo.AlphaForDisabled = 50;
            lblEfetivo.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblEfetivo.BackColor = System.Drawing.Color.Transparent;
            lblEfetivo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblEfetivo.Font = new System.Drawing.Font("Roboto", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            lblEfetivo.ForeColor = System.Drawing.Color.White;
            lblEfetivo.HabilitaCalcularFonte = false;
            lblEfetivo.HabilitaDimensionar = false;
            lblEfetivo.Location = new System.Drawing.Point(3, 36);
            lblEfetivo.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            lblEfetivo.MaximumFontSize = 72;
            lblEfetivo.MinimumFontSize = 4;
            lblEfetivo.MinimumSize = new System.Drawing.Size(20, 10);
            lblEfetivo.Name = "lblEfetivo";
            lblEfetivo.Size = new System.Drawing.Size(36, 17);
            lblEfetivo.TabIndex = 7;
            lblEfetivo.Text = "1234";
            lblEfetivo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblEfetivo.VisibleEx = true;
            // 
            // lblTeorico
            // 
            lblTeorico.AlphaForDisabled = 50;
            lblTeorico.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblTeorico.BackColor = System.Drawing.Color.Transparent;
            lblTeorico.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblTeorico.Font = new System.Drawing.Font("Roboto", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            lblTeorico.ForeColor = System.Drawing.Color.White;
            lblTeorico.HabilitaCalcularFonte = false;
            lblTeorico.HabilitaDimensionar = false;
            lblTeorico.Location = new System.Drawing.Point(3, 17);
            lblTeorico.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            lblTeorico.MaximumFontSize = 72;
            lblTeorico.MinimumFontSize = 4;
            lblTeorico.MinimumSize = new System.Drawing.Size(20, 10);
            lblTeorico.Name = "lblTeorico";
            lblTeorico.Size = new System.Drawing.Size(36, 15);
            lblTeorico.TabIndex = 6;
            lblTeorico.Text = "1234";
            lblTeorico.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTeorico.VisibleEx = true;
            // 
            // imgBase
            // 
            imgBase.Alpha = 255;
            imgBase.BackColor = System.Drawing.Color.Transparent;
            imgBase.BackgroundImage = (System.Drawing.Image)resources.GetObject("imgBase.BackgroundImage");
            imgBase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            imgBase.Controls.Add(lblEfetivo);
            imgBase.Controls.Add(lblTempo);
            imgBase.Controls.Add(lblTeorico);
            imgBase.Dock = System.Windows.Forms.DockStyle.Fill;
            imgBase.Font = new System.Drawing.Font("Roboto", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            imgBase.HabilitaDimensionar = false;
            imgBase.Image = (System.Drawing.Image)resources.GetObject("imgBase.Image");
            imgBase.ImageIndex = null;
            imgBase.Imagens = null;
            imgBase.Location = new System.Drawing.Point(34, 29);
            imgBase.MaximumFontSize = 72;
            imgBase.MinimumFontSize = 4;
            imgBase.Name = "imgBase";
            imgBase.Size = new System.Drawing.Size(44, 125);
            imgBase.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            imgBase.TabIndex = 10;
            imgBase.TabStop = false;
            imgBase.TextLocation = new System.Drawing.Point(0, 0);
            imgBase.TextShow = false;
            imgBase.VisibleEx = true;
            imgBase.MouseDoubleClick += Base_MouseDoubleClick;
            // 
            // pnlLateral
            // 
            pnlLateral.Controls.Add(imgPause);
            pnlLateral.Controls.Add(imgSet);
            pnlLateral.Controls.Add(imgSimbolo);
            pnlLateral.Controls.Add(imgStatus);
            pnlLateral.Dock = System.Windows.Forms.DockStyle.Left;
            pnlLateral.Location = new System.Drawing.Point(3, 29);
            pnlLateral.Name = "pnlLateral";
            pnlLateral.Size = new System.Drawing.Size(31, 125);
            pnlLateral.TabIndex = 13;
            // 
            // imgPause
            // 
            imgPause.Alpha = 255;
            imgPause.BackColor = System.Drawing.Color.Transparent;
            imgPause.BackgroundImage = (System.Drawing.Image)resources.GetObject("imgPause.BackgroundImage");
            imgPause.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            imgPause.HabilitaDimensionar = false;
            imgPause.Image = (System.Drawing.Image)resources.GetObject("imgPause.Image");
            imgPause.ImageIndex = null;
            imgPause.Imagens = null;
            imgPause.Location = new System.Drawing.Point(3, 99);
            imgPause.MaximumFontSize = 72;
            imgPause.MinimumFontSize = 4;
            imgPause.Name = "imgPause";
            imgPause.Size = new System.Drawing.Size(26, 26);
            imgPause.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            imgPause.TabIndex = 16;
            imgPause.TabStop = false;
            imgPause.TextLocation = new System.Drawing.Point(0, 0);
            imgPause.TextShow = false;
            imgPause.VisibleEx = true;
            imgPause.Click += imgPause_Click;
            // 
            // imgSet
            // 
            imgSet.Alpha = 255;
            imgSet.BackColor = System.Drawing.Color.Transparent;
            imgSet.BackgroundImage = (System.Drawing.Image)resources.GetObject("imgSet.BackgroundImage");
            imgSet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            imgSet.HabilitaDimensionar = false;
            imgSet.Image = (System.Drawing.Image)resources.GetObject("imgSet.Image");
            imgSet.ImageIndex = null;
            imgSet.Imagens = null;
            imgSet.Location = new System.Drawing.Point(3, 67);
            imgSet.MaximumFontSize = 72;
            imgSet.MinimumFontSize = 4;
            imgSet.Name = "imgSet";
            imgSet.Size = new System.Drawing.Size(26, 26);
            imgSet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            imgSet.TabIndex = 15;
            imgSet.TabStop = false;
            imgSet.TextLocation = new System.Drawing.Point(0, 0);
            imgSet.TextShow = false;
            imgSet.VisibleEx = true;
            imgSet.MouseClick += imgSet_Click;
            // 
            // imgSimbolo
            // 
            imgSimbolo.Alpha = 255;
            imgSimbolo.BackColor = System.Drawing.Color.Transparent;
            imgSimbolo.BackgroundImage = (System.Drawing.Image)resources.GetObject("imgSimbolo.BackgroundImage");
            imgSimbolo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            imgSimbolo.HabilitaDimensionar = false;
            imgSimbolo.Image = (System.Drawing.Image)resources.GetObject("imgSimbolo.Image");
            imgSimbolo.ImageIndex = null;
            imgSimbolo.Imagens = null;
            imgSimbolo.Location = new System.Drawing.Point(3, 3);
            imgSimbolo.MaximumFontSize = 72;
            imgSimbolo.MinimumFontSize = 4;
            imgSimbolo.Name = "imgSimbolo";
            imgSimbolo.Size = new System.Drawing.Size(26, 26);
            imgSimbolo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            imgSimbolo.TabIndex = 14;
            imgSimbolo.TabStop = false;
            imgSimbolo.TextLocation = new System.Drawing.Point(0, 0);
            imgSimbolo.TextShow = false;
            imgSimbolo.VisibleEx = true;
            // 
            // imgStatus
            // 
            imgStatus.Alpha = 255;
            imgStatus.BackColor = System.Drawing.Color.Transparent;
            imgStatus.BackgroundImage = (System.Drawing.Image)resources.GetObject("imgStatus.BackgroundImage");
            imgStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            imgStatus.HabilitaDimensionar = false;
            imgStatus.Image = (System.Drawing.Image)resources.GetObject("imgStatus.Image");
            imgStatus.ImageIndex = null;
            imgStatus.Imagens = null;
            imgStatus.Location = new System.Drawing.Point(3, 36);
            imgStatus.MaximumFontSize = 72;
            imgStatus.MinimumFontSize = 4;
            imgStatus.Name = "imgStatus";
            imgStatus.Size = new System.Drawing.Size(26, 26);
            imgStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            imgStatus.TabIndex = 13;
            imgStatus.TabStop = false;
            imgStatus.TextLocation = new System.Drawing.Point(0, 0);
            imgStatus.TextShow = false;
            imgStatus.VisibleEx = true;
            // 
            // CargaAditivo
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(imgBase);
            Controls.Add(pnlLateral);
            Controls.Add(lblMaterial);
            Font = new System.Drawing.Font("Roboto", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Name = "CargaAditivo";
            Padding = new System.Windows.Forms.Padding(3);
            Size = new System.Drawing.Size(81, 157);
            ((System.ComponentModel.ISupportInitialize)imgBase).EndInit();
            imgBase.ResumeLayout(false);
            pnlLateral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)imgPause).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgSet).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgSimbolo).EndInit();
            ((System.ComponentModel.ISupportInitialize)imgStatus).EndInit();
            ResumeLayout(false);
        }
    }
}
