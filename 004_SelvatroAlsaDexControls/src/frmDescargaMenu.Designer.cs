using Seldabex.Controls;

namespace Selvatro.AlsaDex.Controls
{
    partial class frmDescargaMenu
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDescargaMenu));
            tglVib = new SelvatroCheckBox();
            lblVib = new MyLabel();
            lblAbertura = new System.Windows.Forms.Label();
            tglComporta = new SelvatroCheckBox();
            lblPausa = new System.Windows.Forms.Label();
            tglPausa = new SelvatroCheckBox();
            btnInterrompe = new MyButton();
            lblTop = new MyLabel();
            lblIns = new MyLabel();
            tglIns = new SelvatroCheckBox();
            statusAbertura = new MyPictureBox();
            statusVibrador = new MyPictureBox();
            statusInsuflador = new MyPictureBox();
            lblLimiteCargaManual = new MyLabel();
            chkLimiteCargaManual = new SelvatroCheckBox();
            txtLimiteEnviar = new SelvatroTextBox();
            txtLimiteCLP = new SelvatroTextBox();
            ((System.ComponentModel.ISupportInitialize)statusAbertura).BeginInit();
            ((System.ComponentModel.ISupportInitialize)statusVibrador).BeginInit();
            ((System.ComponentModel.ISupportInitialize)statusInsuflador).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtLimiteEnviar).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtLimiteCLP).BeginInit();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 64, 0);
            btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(140, 160, 177);
            btnClose.Location = new System.Drawing.Point(358, 5);
            // 
            // tglVib
            // 
            tglVib.BackColor = System.Drawing.Color.Transparent;
            tglVib.Location = new System.Drawing.Point(108, 79);
            tglVib.MinimumSize = new System.Drawing.Size(34, 20);
            tglVib.Name = "tglVib";
            tglVib.OffToggleColor = System.Drawing.Color.White;
            tglVib.OnToggleColor = System.Drawing.Color.FromArgb(0, 41, 81);
            tglVib.Size = new System.Drawing.Size(34, 20);
            tglVib.SliderColor = System.Drawing.Color.FromArgb(225, 212, 249);
            tglVib.TabIndex = 0;
            tglVib.UseVisualStyleBackColor = false;
            tglVib.Click += tglVib_Click;
            // 
            // lblVib
            // 
            lblVib.AlphaForDisabled = 50;
            lblVib.BackColor = System.Drawing.Color.Transparent;
            lblVib.BorderEdges = RectangleEdgeFilter.All;
            lblVib.BorderRadius = 0;
            lblVib.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblVib.HabilitaArrastar = false;
            lblVib.HabilitaCalcularFonte = false;
            lblVib.HabilitaDimensionar = false;
            lblVib.Location = new System.Drawing.Point(20, 79);
            lblVib.MaximumFontSize = 72;
            lblVib.MinimumFontSize = 4;
            lblVib.MinimumSize = new System.Drawing.Size(20, 10);
            lblVib.Name = "lblVib";
            lblVib.Opacity = 100;
            lblVib.Padding = new System.Windows.Forms.Padding(3);
            lblVib.Size = new System.Drawing.Size(82, 23);
            lblVib.TabIndex = 1;
            lblVib.Text = "Vibrador";
            lblVib.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAbertura
            // 
            lblAbertura.AutoSize = true;
            lblAbertura.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblAbertura.Location = new System.Drawing.Point(8, 44);
            lblAbertura.Name = "lblAbertura";
            lblAbertura.Size = new System.Drawing.Size(94, 23);
            lblAbertura.TabIndex = 3;
            lblAbertura.Text = "Comporta";
            lblAbertura.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tglComporta
            // 
            tglComporta.BackColor = System.Drawing.Color.Transparent;
            tglComporta.Location = new System.Drawing.Point(108, 44);
            tglComporta.MinimumSize = new System.Drawing.Size(34, 20);
            tglComporta.Name = "tglComporta";
            tglComporta.OffToggleColor = System.Drawing.Color.White;
            tglComporta.OnToggleColor = System.Drawing.Color.FromArgb(0, 41, 81);
            tglComporta.Size = new System.Drawing.Size(34, 20);
            tglComporta.SliderColor = System.Drawing.Color.FromArgb(225, 212, 249);
            tglComporta.TabIndex = 2;
            tglComporta.UseVisualStyleBackColor = false;
            tglComporta.Click += tglComporta_Click;
            // 
            // lblPausa
            // 
            lblPausa.AutoSize = true;
            lblPausa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblPausa.Location = new System.Drawing.Point(221, 44);
            lblPausa.Name = "lblPausa";
            lblPausa.Size = new System.Drawing.Size(62, 23);
            lblPausa.TabIndex = 5;
            lblPausa.Text = "Pausa";
            lblPausa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tglPausa
            // 
            tglPausa.BackColor = System.Drawing.Color.Transparent;
            tglPausa.Location = new System.Drawing.Point(289, 44);
            tglPausa.MinimumSize = new System.Drawing.Size(34, 20);
            tglPausa.Name = "tglPausa";
            tglPausa.OffToggleColor = System.Drawing.Color.White;
            tglPausa.OnToggleColor = System.Drawing.Color.FromArgb(0, 41, 81);
            tglPausa.Size = new System.Drawing.Size(34, 20);
            tglPausa.SliderColor = System.Drawing.Color.FromArgb(225, 212, 249);
            tglPausa.TabIndex = 4;
            tglPausa.UseVisualStyleBackColor = false;
            tglPausa.Click += tglPausa_Click;
            // 
            // btnInterrompe
            // 
            btnInterrompe.BackColor = System.Drawing.Color.FromArgb(0, 41, 81);
            btnInterrompe.BorderStyle = System.Windows.Forms.BorderStyle.None;
            btnInterrompe.BorderWidth = 0;
            btnInterrompe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnInterrompe.ForeColor = System.Drawing.Color.White;
            btnInterrompe.Location = new System.Drawing.Point(108, 187);
            btnInterrompe.MinimumSize = new System.Drawing.Size(30, 30);
            btnInterrompe.Name = "btnInterrompe";
            btnInterrompe.Size = new System.Drawing.Size(173, 40);
            btnInterrompe.TabIndex = 6;
            btnInterrompe.Text = "INTERROMPER";
            btnInterrompe.UseVisualStyleBackColor = false;
            btnInterrompe.Click += btnInterrompe_Click;
            // 
            // lblTop
            // 
            lblTop.AlphaForDisabled = 50;
            lblTop.BackColor = System.Drawing.Color.Transparent;
            lblTop.BorderEdges = RectangleEdgeFilter.All;
            lblTop.BorderRadius = 0;
            lblTop.Font = new System.Drawing.Font("Roboto", 19F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            lblTop.HabilitaArrastar = false;
            lblTop.HabilitaCalcularFonte = false;
            lblTop.HabilitaDimensionar = false;
            lblTop.Location = new System.Drawing.Point(9, 7);
            lblTop.MaximumFontSize = 72;
            lblTop.MinimumFontSize = 4;
            lblTop.MinimumSize = new System.Drawing.Size(20, 10);
            lblTop.Name = "lblTop";
            lblTop.Opacity = 100;
            lblTop.Padding = new System.Windows.Forms.Padding(3);
            lblTop.Size = new System.Drawing.Size(285, 25);
            lblTop.TabIndex = 9;
            lblTop.Text = "DESCARGA";
            lblTop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblTop.MouseDown += Form_MouseDown;
            lblTop.MouseMove += Form_MouseMove;
            lblTop.MouseUp += Form_MouseUp;
            // 
            // lblIns
            // 
            lblIns.AlphaForDisabled = 50;
            lblIns.BackColor = System.Drawing.Color.Transparent;
            lblIns.BorderEdges = RectangleEdgeFilter.All;
            lblIns.BorderRadius = 0;
            lblIns.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblIns.HabilitaArrastar = false;
            lblIns.HabilitaCalcularFonte = false;
            lblIns.HabilitaDimensionar = false;
            lblIns.Location = new System.Drawing.Point(189, 76);
            lblIns.MaximumFontSize = 72;
            lblIns.MinimumFontSize = 4;
            lblIns.MinimumSize = new System.Drawing.Size(20, 10);
            lblIns.Name = "lblIns";
            lblIns.Opacity = 100;
            lblIns.Padding = new System.Windows.Forms.Padding(3);
            lblIns.Size = new System.Drawing.Size(94, 23);
            lblIns.TabIndex = 1002;
            lblIns.Text = "Insuflador";
            lblIns.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tglIns
            // 
            tglIns.BackColor = System.Drawing.Color.Transparent;
            tglIns.Location = new System.Drawing.Point(289, 76);
            tglIns.MinimumSize = new System.Drawing.Size(34, 20);
            tglIns.Name = "tglIns";
            tglIns.OffToggleColor = System.Drawing.Color.White;
            tglIns.OnToggleColor = System.Drawing.Color.FromArgb(0, 41, 81);
            tglIns.Size = new System.Drawing.Size(34, 20);
            tglIns.SliderColor = System.Drawing.Color.FromArgb(225, 212, 249);
            tglIns.TabIndex = 1001;
            tglIns.UseVisualStyleBackColor = false;
            tglIns.Click += tglInsuflador_Click;
            // 
            // statusAbertura
            // 
            statusAbertura.AlphaForDisabled = 50;
            statusAbertura.BackColor = System.Drawing.Color.Transparent;
            statusAbertura.BackgroundImage = (System.Drawing.Image)resources.GetObject("statusAbertura.BackgroundImage");
            statusAbertura.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            statusAbertura.BorderEdges = RectangleEdgeFilter.All;
            statusAbertura.BorderRadius = 0;
            statusAbertura.BorderWidth = 0;
            statusAbertura.HabilitaArrastar = false;
            statusAbertura.HabilitaDimensionar = false;
            statusAbertura.Image = (System.Drawing.Image)resources.GetObject("statusAbertura.Image");
            statusAbertura.ImageIndex = null;
            statusAbertura.Imagens = null;
            statusAbertura.Location = new System.Drawing.Point(148, 44);
            statusAbertura.MaximumFontSize = 72;
            statusAbertura.MinimumFontSize = 4;
            statusAbertura.Name = "statusAbertura";
            statusAbertura.Opacity = 100;
            statusAbertura.Padding = new System.Windows.Forms.Padding(3);
            statusAbertura.Size = new System.Drawing.Size(20, 20);
            statusAbertura.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            statusAbertura.TabIndex = 1004;
            statusAbertura.TabStop = false;
            statusAbertura.TextLocation = new System.Drawing.Point(0, 0);
            statusAbertura.TextShow = false;
            // 
            // statusVibrador
            // 
            statusVibrador.AlphaForDisabled = 50;
            statusVibrador.BackColor = System.Drawing.Color.Transparent;
            statusVibrador.BackgroundImage = (System.Drawing.Image)resources.GetObject("statusVibrador.BackgroundImage");
            statusVibrador.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            statusVibrador.BorderEdges = RectangleEdgeFilter.All;
            statusVibrador.BorderRadius = 0;
            statusVibrador.BorderWidth = 0;
            statusVibrador.HabilitaArrastar = false;
            statusVibrador.HabilitaDimensionar = false;
            statusVibrador.Image = (System.Drawing.Image)resources.GetObject("statusVibrador.Image");
            statusVibrador.ImageIndex = null;
            statusVibrador.Imagens = null;
            statusVibrador.Location = new System.Drawing.Point(148, 79);
            statusVibrador.MaximumFontSize = 72;
            statusVibrador.MinimumFontSize = 4;
            statusVibrador.Name = "statusVibrador";
            statusVibrador.Opacity = 100;
            statusVibrador.Padding = new System.Windows.Forms.Padding(3);
            statusVibrador.Size = new System.Drawing.Size(20, 20);
            statusVibrador.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            statusVibrador.TabIndex = 1005;
            statusVibrador.TabStop = false;
            statusVibrador.TextLocation = new System.Drawing.Point(0, 0);
            statusVibrador.TextShow = false;
            // 
            // statusInsuflador
            // 
            statusInsuflador.AlphaForDisabled = 50;
            statusInsuflador.BackColor = System.Drawing.Color.Transparent;
            statusInsuflador.BackgroundImage = (System.Drawing.Image)resources.GetObject("statusInsuflador.BackgroundImage");
            statusInsuflador.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            statusInsuflador.BorderEdges = RectangleEdgeFilter.All;
            statusInsuflador.BorderRadius = 0;
            statusInsuflador.BorderWidth = 0;
            statusInsuflador.HabilitaArrastar = false;
            statusInsuflador.HabilitaDimensionar = false;
            statusInsuflador.Image = (System.Drawing.Image)resources.GetObject("statusInsuflador.Image");
            statusInsuflador.ImageIndex = null;
            statusInsuflador.Imagens = null;
            statusInsuflador.Location = new System.Drawing.Point(329, 76);
            statusInsuflador.MaximumFontSize = 72;
            statusInsuflador.MinimumFontSize = 4;
            statusInsuflador.Name = "statusInsuflador";
            statusInsuflador.Opacity = 100;
            statusInsuflador.Padding = new System.Windows.Forms.Padding(3);
            statusInsuflador.Size = new System.Drawing.Size(20, 20);
            statusInsuflador.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            statusInsuflador.TabIndex = 1006;
            statusInsuflador.TabStop = false;
            statusInsuflador.TextLocation = new System.Drawing.Point(0, 0);
            statusInsuflador.TextShow = false;
            // 
            // lblLimiteCargaManual
            // 
            lblLimiteCargaManual.AlphaForDisabled = 50;
            lblLimiteCargaManual.BackColor = System.Drawing.Color.Transparent;
            lblLimiteCargaManual.BorderEdges = RectangleEdgeFilter.All;
            lblLimiteCargaManual.BorderRadius = 0;
            lblLimiteCargaManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lblLimiteCargaManual.HabilitaArrastar = false;
            lblLimiteCargaManual.HabilitaCalcularFonte = false;
            lblLimiteCargaManual.HabilitaDimensionar = false;
            lblLimiteCargaManual.Location = new System.Drawing.Point(9, 114);
            lblLimiteCargaManual.MaximumFontSize = 72;
            lblLimiteCargaManual.MinimumFontSize = 4;
            lblLimiteCargaManual.MinimumSize = new System.Drawing.Size(20, 10);
            lblLimiteCargaManual.Name = "lblLimiteCargaManual";
            lblLimiteCargaManual.Opacity = 100;
            lblLimiteCargaManual.Padding = new System.Windows.Forms.Padding(3);
            lblLimiteCargaManual.Size = new System.Drawing.Size(183, 48);
            lblLimiteCargaManual.TabIndex = 1008;
            lblLimiteCargaManual.Text = "Carga manual com limitador";
            lblLimiteCargaManual.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblLimiteCargaManual.VisibleChanged += lblLimiteCargaManual_VisibleChanged;
            // 
            // chkLimiteCargaManual
            // 
            chkLimiteCargaManual.BackColor = System.Drawing.Color.Transparent;
            chkLimiteCargaManual.Location = new System.Drawing.Point(272, 140);
            chkLimiteCargaManual.MinimumSize = new System.Drawing.Size(34, 20);
            chkLimiteCargaManual.Name = "chkLimiteCargaManual";
            chkLimiteCargaManual.OffToggleColor = System.Drawing.Color.White;
            chkLimiteCargaManual.OnToggleColor = System.Drawing.Color.FromArgb(0, 41, 81);
            chkLimiteCargaManual.Size = new System.Drawing.Size(51, 30);
            chkLimiteCargaManual.SliderColor = System.Drawing.Color.FromArgb(225, 212, 249);
            chkLimiteCargaManual.TabIndex = 1007;
            chkLimiteCargaManual.Tag = "LimiteCargaManualPermissao.Valor";
            chkLimiteCargaManual.UseVisualStyleBackColor = false;
            chkLimiteCargaManual.Click += chkLimiteCargaManual_Click;
            // 
            // txtLimiteEnviar
            // 
            txtLimiteEnviar.BorderColor = System.Drawing.Color.FromArgb(0, 41, 81);
            txtLimiteEnviar.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            txtLimiteEnviar.Location = new System.Drawing.Point(198, 143);
            txtLimiteEnviar.Margin = new System.Windows.Forms.Padding(2);
            txtLimiteEnviar.Name = "txtLimiteEnviar";
            txtLimiteEnviar.Padding = new System.Windows.Forms.Padding(2);
            txtLimiteEnviar.Size = new System.Drawing.Size(68, 27);
            txtLimiteEnviar.TabIndex = 1013;
            txtLimiteEnviar.Tag = "";
            txtLimiteEnviar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtLimiteCLP
            // 
            txtLimiteCLP.BorderColor = System.Drawing.Color.FromArgb(0, 41, 81);
            txtLimiteCLP.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            txtLimiteCLP.Location = new System.Drawing.Point(198, 112);
            txtLimiteCLP.Margin = new System.Windows.Forms.Padding(2);
            txtLimiteCLP.Name = "txtLimiteCLP";
            txtLimiteCLP.Padding = new System.Windows.Forms.Padding(2);
            txtLimiteCLP.ReadOnly = true;
            txtLimiteCLP.Size = new System.Drawing.Size(68, 27);
            txtLimiteCLP.TabIndex = 1014;
            txtLimiteCLP.Tag = "LimiteCargaManualValor.Valor";
            txtLimiteCLP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // frmDescargaMenu
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(388, 241);
            Controls.Add(txtLimiteCLP);
            Controls.Add(txtLimiteEnviar);
            Controls.Add(lblLimiteCargaManual);
            Controls.Add(chkLimiteCargaManual);
            Controls.Add(statusInsuflador);
            Controls.Add(statusVibrador);
            Controls.Add(statusAbertura);
            Controls.Add(lblTop);
            Controls.Add(btnInterrompe);
            Controls.Add(lblIns);
            Controls.Add(lblVib);
            Controls.Add(tglIns);
            Controls.Add(tglVib);
            Controls.Add(tglComporta);
            Controls.Add(lblPausa);
            Controls.Add(lblAbertura);
            Controls.Add(tglPausa);
            Font = new System.Drawing.Font("Roboto", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Name = "frmDescargaMenu";
            Padding = new System.Windows.Forms.Padding(6);
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "frmCargaMenu";
            TopMost = true;
            MouseDown += Form_MouseDown;
            MouseMove += Form_MouseMove;
            MouseUp += Form_MouseUp;
            Controls.SetChildIndex(tglPausa, 0);
            Controls.SetChildIndex(lblAbertura, 0);
            Controls.SetChildIndex(lblPausa, 0);
            Controls.SetChildIndex(tglComporta, 0);
            Controls.SetChildIndex(tglVib, 0);
            Controls.SetChildIndex(tglIns, 0);
            Controls.SetChildIndex(lblVib, 0);
            Controls.SetChildIndex(lblIns, 0);
            Controls.SetChildIndex(btnInterrompe, 0);
            Controls.SetChildIndex(lblTop, 0);
            Controls.SetChildIndex(btnClose, 0);
            Controls.SetChildIndex(statusAbertura, 0);
            Controls.SetChildIndex(statusVibrador, 0);
            Controls.SetChildIndex(statusInsuflador, 0);
            Controls.SetChildIndex(chkLimiteCargaManual, 0);
            Controls.SetChildIndex(lblLimiteCargaManual, 0);
            Controls.SetChildIndex(txtLimiteEnviar, 0);
            Controls.SetChildIndex(txtLimiteCLP, 0);
            ((System.ComponentModel.ISupportInitialize)statusAbertura).EndInit();
            ((System.ComponentModel.ISupportInitialize)statusVibrador).EndInit();
            ((System.ComponentModel.ISupportInitialize)statusInsuflador).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtLimiteEnviar).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtLimiteCLP).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private MyLabel lblVib;
        private System.Windows.Forms.Label lblAbertura;
        private System.Windows.Forms.Label lblPausa;
        private MyLabel lblTop;
        public SelvatroCheckBox tglVib;
        public SelvatroCheckBox tglComporta;
        public SelvatroCheckBox tglPausa;
        public MyButton btnInterrompe;
        private MyLabel lblIns;
        public SelvatroCheckBox tglIns;
        private MyPictureBox statusAbertura;
        private MyPictureBox statusVibrador;
        private MyPictureBox statusInsuflador;
        private MyLabel lblLimiteCargaManual;
        public SelvatroCheckBox chkLimiteCargaManual;
        private SelvatroTextBox txtLimiteEnviar;
        private SelvatroTextBox txtLimiteCLP;
    }
}
