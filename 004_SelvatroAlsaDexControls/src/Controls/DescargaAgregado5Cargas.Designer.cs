namespace Selvatro.AlsaDex.Controls.Controls
{
    partial class DescargaAgregado5Cargas
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlBotoes;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DescargaAgregado5Cargas));
            this.imgBase = new MyPictureBox();
            this.imgVibrador = new MyPictureBox();
            this.lblDescricao = new MyLabel();
            this.lblPeso = new MyLabel();
            this.imgPlay = new MyPictureBox();
            this.imgSet = new MyPictureBox();
            this.imgStatus = new MyPictureBox();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.imgSimbolo = new MyPictureBox();
            this.pnlBotoes = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.imgBase)).BeginInit();
            this.imgBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgVibrador)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgStatus)).BeginInit();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSimbolo)).BeginInit();
            this.pnlBotoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgBase
            // 
            this.imgBase.Alpha = 255;
            this.imgBase.BackColor = System.Drawing.Color.Transparent;
            this.imgBase.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgBase.BackgroundImage")));
            this.imgBase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.imgBase.Controls.Add(this.imgVibrador);
            this.imgBase.Controls.Add(this.lblDescricao);
            this.imgBase.Controls.Add(this.lblPeso);
            this.imgBase.HabilitaDimensionar = false;
            this.imgBase.Image = ((System.Drawing.Image)(resources.GetObject("imgBase.Image")));
            this.imgBase.ImageIndex = null;
            this.imgBase.Imagens = null;
            this.imgBase.Location = new System.Drawing.Point(43, 4);
            this.imgBase.MaximumFontSize = 72;
            this.imgBase.MinimumFontSize = 4;
            this.imgBase.Name = "imgBase";
            this.imgBase.Size = new System.Drawing.Size(953, 64);
            this.imgBase.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgBase.TabIndex = 1;
            this.imgBase.TabStop = false;
            this.imgBase.TextLocation = new System.Drawing.Point(0, 0);
            this.imgBase.TextShow = false;
            this.imgBase.VisibleEx = true;
            // 
            // imgVibrador
            // 
            this.imgVibrador.Alpha = 255;
            this.imgVibrador.BackColor = System.Drawing.Color.Transparent;
            this.imgVibrador.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgVibrador.BackgroundImage")));
            this.imgVibrador.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgVibrador.HabilitaDimensionar = false;
            this.imgVibrador.Image = ((System.Drawing.Image)(resources.GetObject("imgVibrador.Image")));
            this.imgVibrador.ImageIndex = null;
            this.imgVibrador.Imagens = null;
            this.imgVibrador.Location = new System.Drawing.Point(918, 0);
            this.imgVibrador.MaximumFontSize = 72;
            this.imgVibrador.MinimumFontSize = 4;
            this.imgVibrador.Name = "imgVibrador";
            this.imgVibrador.Size = new System.Drawing.Size(37, 58);
            this.imgVibrador.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgVibrador.TabIndex = 20;
            this.imgVibrador.TabStop = false;
            this.imgVibrador.TextLocation = new System.Drawing.Point(0, 0);
            this.imgVibrador.TextShow = false;
            this.imgVibrador.VisibleEx = true;
            this.imgVibrador.Click += new System.EventHandler(this.imgVibrador_Click);
            // 
            // lblDescricao
            // 
            this.lblDescricao.AlphaForDisabled = 50;
            this.lblDescricao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescricao.BackColor = System.Drawing.Color.Transparent;
            this.lblDescricao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblDescricao.Font = new System.Drawing.Font("Roboto", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblDescricao.ForeColor = System.Drawing.Color.White;
            this.lblDescricao.HabilitaCalcularFonte = false;
            this.lblDescricao.HabilitaDimensionar = false;
            this.lblDescricao.Location = new System.Drawing.Point(51, 4);
            this.lblDescricao.MaximumFontSize = 72;
            this.lblDescricao.MinimumFontSize = 4;
            this.lblDescricao.MinimumSize = new System.Drawing.Size(20, 10);
            this.lblDescricao.Name = "lblDescricao";
            this.lblDescricao.Size = new System.Drawing.Size(851, 18);
            this.lblDescricao.TabIndex = 8;
            this.lblDescricao.Text = "AGREGADOS";
            this.lblDescricao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPeso
            // 
            this.lblPeso.AlphaForDisabled = 50;
            this.lblPeso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPeso.BackColor = System.Drawing.Color.Transparent;
            this.lblPeso.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPeso.Font = new System.Drawing.Font("Roboto", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lblPeso.ForeColor = System.Drawing.Color.White;
            this.lblPeso.HabilitaCalcularFonte = false;
            this.lblPeso.HabilitaDimensionar = false;
            this.lblPeso.Location = new System.Drawing.Point(51, 32);
            this.lblPeso.MaximumFontSize = 72;
            this.lblPeso.MinimumFontSize = 4;
            this.lblPeso.MinimumSize = new System.Drawing.Size(20, 10);
            this.lblPeso.Name = "lblPeso";
            this.lblPeso.Size = new System.Drawing.Size(851, 26);
            this.lblPeso.TabIndex = 6;
            this.lblPeso.Text = "12345";
            this.lblPeso.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // imgPlay
            // 
            this.imgPlay.Alpha = 255;
            this.imgPlay.BackColor = System.Drawing.Color.Transparent;
            this.imgPlay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgPlay.BackgroundImage")));
            this.imgPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgPlay.HabilitaDimensionar = false;
            this.imgPlay.Image = ((System.Drawing.Image)(resources.GetObject("imgPlay.Image")));
            this.imgPlay.ImageIndex = null;
            this.imgPlay.Imagens = null;
            this.imgPlay.Location = new System.Drawing.Point(3, 36);
            this.imgPlay.MaximumFontSize = 72;
            this.imgPlay.MinimumFontSize = 4;
            this.imgPlay.Name = "imgPlay";
            this.imgPlay.Size = new System.Drawing.Size(30, 30);
            this.imgPlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgPlay.TabIndex = 4;
            this.imgPlay.TabStop = false;
            this.imgPlay.TextLocation = new System.Drawing.Point(0, 0);
            this.imgPlay.TextShow = false;
            this.imgPlay.VisibleEx = true;
            this.imgPlay.Click += new System.EventHandler(this.imgPlay_Click);
            // 
            // imgSet
            // 
            this.imgSet.Alpha = 255;
            this.imgSet.BackColor = System.Drawing.Color.Transparent;
            this.imgSet.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgSet.BackgroundImage")));
            this.imgSet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgSet.HabilitaDimensionar = false;
            this.imgSet.Image = ((System.Drawing.Image)(resources.GetObject("imgSet.Image")));
            this.imgSet.ImageIndex = null;
            this.imgSet.Imagens = null;
            this.imgSet.Location = new System.Drawing.Point(3, 3);
            this.imgSet.MaximumFontSize = 72;
            this.imgSet.MinimumFontSize = 4;
            this.imgSet.Name = "imgSet";
            this.imgSet.Size = new System.Drawing.Size(30, 30);
            this.imgSet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgSet.TabIndex = 3;
            this.imgSet.TabStop = false;
            this.imgSet.TextLocation = new System.Drawing.Point(0, 0);
            this.imgSet.TextShow = false;
            this.imgSet.VisibleEx = true;
            this.imgSet.MouseClick += new System.Windows.Forms.MouseEventHandler(this.imgSet_Click);
            // 
            // imgStatus
            // 
            this.imgStatus.Alpha = 255;
            this.imgStatus.BackColor = System.Drawing.Color.Transparent;
            this.imgStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgStatus.BackgroundImage")));
            this.imgStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgStatus.HabilitaDimensionar = false;
            this.imgStatus.Image = ((System.Drawing.Image)(resources.GetObject("imgStatus.Image")));
            this.imgStatus.ImageIndex = null;
            this.imgStatus.Imagens = null;
            this.imgStatus.Location = new System.Drawing.Point(3, 35);
            this.imgStatus.MaximumFontSize = 72;
            this.imgStatus.MinimumFontSize = 4;
            this.imgStatus.Name = "imgStatus";
            this.imgStatus.Size = new System.Drawing.Size(30, 30);
            this.imgStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgStatus.TabIndex = 2;
            this.imgStatus.TabStop = false;
            this.imgStatus.TextLocation = new System.Drawing.Point(0, 0);
            this.imgStatus.TextShow = false;
            this.imgStatus.VisibleEx = true;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.imgSimbolo);
            this.pnlLeft.Controls.Add(this.imgStatus);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(3, 3);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(36, 68);
            this.pnlLeft.TabIndex = 3;
            // 
            // imgSimbolo
            // 
            this.imgSimbolo.Alpha = 255;
            this.imgSimbolo.BackColor = System.Drawing.Color.Transparent;
            this.imgSimbolo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgSimbolo.BackgroundImage")));
            this.imgSimbolo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgSimbolo.HabilitaDimensionar = false;
            this.imgSimbolo.Image = ((System.Drawing.Image)(resources.GetObject("imgSimbolo.Image")));
            this.imgSimbolo.ImageIndex = null;
            this.imgSimbolo.Imagens = null;
            this.imgSimbolo.Location = new System.Drawing.Point(3, 3);
            this.imgSimbolo.MaximumFontSize = 72;
            this.imgSimbolo.MinimumFontSize = 4;
            this.imgSimbolo.Name = "imgSimbolo";
            this.imgSimbolo.Size = new System.Drawing.Size(30, 30);
            this.imgSimbolo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgSimbolo.TabIndex = 15;
            this.imgSimbolo.TabStop = false;
            this.imgSimbolo.TextLocation = new System.Drawing.Point(0, 0);
            this.imgSimbolo.TextShow = false;
            this.imgSimbolo.VisibleEx = true;
            // 
            // pnlBotoes
            // 
            this.pnlBotoes.Controls.Add(this.imgSet);
            this.pnlBotoes.Controls.Add(this.imgPlay);
            this.pnlBotoes.Location = new System.Drawing.Point(996, 1);
            this.pnlBotoes.Name = "pnlBotoes";
            this.pnlBotoes.Size = new System.Drawing.Size(36, 68);
            this.pnlBotoes.TabIndex = 4;
            // 
            // DescargaAgregado5Cargas
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlBotoes);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.imgBase);
            this.Font = new System.Drawing.Font("Roboto", 10F);
            this.Name = "DescargaAgregado5Cargas";
            this.Size = new System.Drawing.Size(1035, 74);
            ((System.ComponentModel.ISupportInitialize)(this.imgBase)).EndInit();
            this.imgBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgVibrador)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgStatus)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgSimbolo)).EndInit();
            this.pnlBotoes.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
