namespace AlsaDex.Installer.WinForms
{
    partial class frmInstalador
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInstalador));
            lblTitle = new Label();
            btnServiceDownload = new Selvatro.AlsaDex.Controls.MyButton();
            myLabel3 = new Label();
            myLabel4 = new Label();
            pnlServico = new Selvatro.AlsaDex.Controls.MyPanel();
            btnRecarregarConfig = new Selvatro.AlsaDex.Controls.MyButton();
            btnServiceRestart = new Selvatro.AlsaDex.Controls.MyButton();
            pbServiceConfigExist = new Selvatro.AlsaDex.Controls.MyPictureBox();
            pbServiceExist = new Selvatro.AlsaDex.Controls.MyPictureBox();
            btnServiceConfigInstaller = new Selvatro.AlsaDex.Controls.MyButton();
            btnServiceSave = new Selvatro.AlsaDex.Controls.MyButton();
            lineControl1 = new Seldabex.Controls.LineControl();
            label1 = new Label();
            txtCLPAddress = new Selvatro.AlsaDex.Controls.SelvatroTextBox();
            txtCLPPort = new Selvatro.AlsaDex.Controls.SelvatroTextBox();
            label3 = new Label();
            label2 = new Label();
            txtListeningPort = new Selvatro.AlsaDex.Controls.SelvatroTextBox();
            txtMqttID = new Selvatro.AlsaDex.Controls.SelvatroTextBox();
            chkUsaMqtt = new Selvatro.AlsaDex.Controls.SelvatroCheckBox();
            label4 = new Label();
            txtNomeUnidade = new Selvatro.AlsaDex.Controls.SelvatroTextBox();
            btnServiceConfigDownload = new Selvatro.AlsaDex.Controls.MyButton();
            myLabel1 = new Label();
            btnServiceInstaller = new Selvatro.AlsaDex.Controls.MyButton();
            pnlDesktop = new Selvatro.AlsaDex.Controls.MyPanel();
            btnReloadDesktopConfig = new Selvatro.AlsaDex.Controls.MyButton();
            pbDesktopExist = new Selvatro.AlsaDex.Controls.MyPictureBox();
            btnDesktopSave = new Selvatro.AlsaDex.Controls.MyButton();
            lineControl2 = new Seldabex.Controls.LineControl();
            label11 = new Label();
            cmbPermiteProduzir = new Selvatro.AlsaDex.Controls.MyComboBox();
            label5 = new Label();
            txtServiceHost = new Selvatro.AlsaDex.Controls.SelvatroTextBox();
            txtServicePort = new Selvatro.AlsaDex.Controls.SelvatroTextBox();
            btnDesktopInstaller = new Selvatro.AlsaDex.Controls.MyButton();
            btnDesktopDownload = new Selvatro.AlsaDex.Controls.MyButton();
            myLabel11 = new Label();
            myLabel12 = new Label();
            pnlIntegrador = new Selvatro.AlsaDex.Controls.MyPanel();
            btnReloadMiddleConfig = new Selvatro.AlsaDex.Controls.MyButton();
            pbIntegradorExist = new Selvatro.AlsaDex.Controls.MyPictureBox();
            btnIntegradorSave = new Selvatro.AlsaDex.Controls.MyButton();
            lineControl3 = new Seldabex.Controls.LineControl();
            label10 = new Label();
            txtServiceHost2 = new Selvatro.AlsaDex.Controls.SelvatroTextBox();
            txtServicePort2 = new Selvatro.AlsaDex.Controls.SelvatroTextBox();
            btnIntegradorInstaller = new Selvatro.AlsaDex.Controls.MyButton();
            myLabel18 = new Label();
            btnIntegradorDownload = new Selvatro.AlsaDex.Controls.MyButton();
            myLabel19 = new Label();
            lblMsg = new Selvatro.AlsaDex.Controls.MyLabel();
            btnVerificaWeb = new Selvatro.AlsaDex.Controls.MyButton();
            lblWebCheck = new Selvatro.AlsaDex.Controls.MyLabel();
            pbGif = new Seldabex.Controls.LineControl();
            btnConfig = new Selvatro.AlsaDex.Controls.MyButton();
            pnlServico.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbServiceConfigExist).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbServiceExist).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCLPAddress).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtCLPPort).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtListeningPort).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtMqttID).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtNomeUnidade).BeginInit();
            pnlDesktop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbDesktopExist).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtServiceHost).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtServicePort).BeginInit();
            pnlIntegrador.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbIntegradorExist).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtServiceHost2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtServicePort2).BeginInit();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 64, 0);
            btnClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(140, 160, 177);
            btnClose.Location = new Point(897, 5);
            // 
            // lblTitle
            // 
            lblTitle.BackColor = Color.Transparent;
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Font = new Font("Roboto", 29F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblTitle.Location = new Point(2, 2);
            lblTitle.MinimumSize = new Size(20, 10);
            lblTitle.Name = "lblTitle";
            lblTitle.Padding = new Padding(1);
            lblTitle.Size = new Size(907, 39);
            lblTitle.TabIndex = 1012;
            lblTitle.Text = "Instalação";
            // 
            // btnServiceDownload
            // 
            btnServiceDownload.BackColor = Color.Transparent;
            btnServiceDownload.BackgroundImage = Properties.Resources.Download;
            btnServiceDownload.BackgroundImageLayout = ImageLayout.Zoom;
            btnServiceDownload.BorderStyle = BorderStyle.None;
            btnServiceDownload.BorderWidth = 2;
            btnServiceDownload.FlatAppearance.BorderColor = Color.FromArgb(192, 0, 0);
            btnServiceDownload.FlatAppearance.BorderSize = 2;
            btnServiceDownload.FlatStyle = FlatStyle.Flat;
            btnServiceDownload.ForeColor = Color.Black;
            btnServiceDownload.Location = new Point(140, 34);
            btnServiceDownload.MinimumSize = new Size(30, 30);
            btnServiceDownload.Name = "btnServiceDownload";
            btnServiceDownload.Size = new Size(30, 30);
            btnServiceDownload.TabIndex = 1021;
            btnServiceDownload.TextAlign = ContentAlignment.MiddleLeft;
            btnServiceDownload.UseVisualStyleBackColor = false;
            btnServiceDownload.Click += btnDownloadApp_Click;
            // 
            // myLabel3
            // 
            myLabel3.BackColor = Color.Transparent;
            myLabel3.Dock = DockStyle.Top;
            myLabel3.Font = new Font("Roboto", 19F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            myLabel3.Location = new Point(4, 4);
            myLabel3.Margin = new Padding(2, 2, 2, 2);
            myLabel3.MinimumSize = new Size(20, 10);
            myLabel3.Name = "myLabel3";
            myLabel3.Padding = new Padding(1);
            myLabel3.Size = new Size(257, 25);
            myLabel3.TabIndex = 1027;
            myLabel3.Text = "Serviço";
            myLabel3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // myLabel4
            // 
            myLabel4.AutoSize = true;
            myLabel4.BackColor = Color.Transparent;
            myLabel4.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            myLabel4.Location = new Point(32, 39);
            myLabel4.Margin = new Padding(2, 2, 2, 2);
            myLabel4.Name = "myLabel4";
            myLabel4.Padding = new Padding(2, 2, 2, 2);
            myLabel4.Size = new Size(73, 21);
            myLabel4.TabIndex = 1028;
            myLabel4.Text = "Aplicativo";
            myLabel4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlServico
            // 
            pnlServico.BorderColor = Color.FromArgb(0, 41, 81);
            pnlServico.BorderRadius = 5;
            pnlServico.BorderSize = (ushort)2;
            pnlServico.Controls.Add(btnRecarregarConfig);
            pnlServico.Controls.Add(btnServiceRestart);
            pnlServico.Controls.Add(pbServiceConfigExist);
            pnlServico.Controls.Add(pbServiceExist);
            pnlServico.Controls.Add(btnServiceConfigInstaller);
            pnlServico.Controls.Add(btnServiceSave);
            pnlServico.Controls.Add(lineControl1);
            pnlServico.Controls.Add(label1);
            pnlServico.Controls.Add(txtCLPAddress);
            pnlServico.Controls.Add(txtCLPPort);
            pnlServico.Controls.Add(label3);
            pnlServico.Controls.Add(label2);
            pnlServico.Controls.Add(txtListeningPort);
            pnlServico.Controls.Add(txtMqttID);
            pnlServico.Controls.Add(chkUsaMqtt);
            pnlServico.Controls.Add(label4);
            pnlServico.Controls.Add(txtNomeUnidade);
            pnlServico.Controls.Add(btnServiceConfigDownload);
            pnlServico.Controls.Add(myLabel1);
            pnlServico.Controls.Add(btnServiceInstaller);
            pnlServico.Controls.Add(myLabel3);
            pnlServico.Controls.Add(btnServiceDownload);
            pnlServico.Controls.Add(myLabel4);
            pnlServico.EnableResize = false;
            pnlServico.Font = new Font("Roboto", 19F, FontStyle.Regular, GraphicsUnit.Pixel);
            pnlServico.Location = new Point(14, 78);
            pnlServico.Name = "pnlServico";
            pnlServico.Padding = new Padding(4);
            pnlServico.Size = new Size(265, 338);
            pnlServico.TabIndex = 1031;
            pnlServico.VisibleEx = true;
            // 
            // btnRecarregarConfig
            // 
            btnRecarregarConfig.BackColor = Color.Transparent;
            btnRecarregarConfig.BackgroundImage = (Image)resources.GetObject("btnRecarregarConfig.BackgroundImage");
            btnRecarregarConfig.BackgroundImageLayout = ImageLayout.Zoom;
            btnRecarregarConfig.BorderStyle = BorderStyle.None;
            btnRecarregarConfig.BorderWidth = 2;
            btnRecarregarConfig.FlatAppearance.BorderColor = Color.FromArgb(192, 0, 0);
            btnRecarregarConfig.FlatAppearance.BorderSize = 2;
            btnRecarregarConfig.FlatStyle = FlatStyle.Flat;
            btnRecarregarConfig.ForeColor = Color.Black;
            btnRecarregarConfig.Location = new Point(105, 287);
            btnRecarregarConfig.MinimumSize = new Size(30, 30);
            btnRecarregarConfig.Name = "btnRecarregarConfig";
            btnRecarregarConfig.Size = new Size(30, 30);
            btnRecarregarConfig.TabIndex = 1056;
            btnRecarregarConfig.TextAlign = ContentAlignment.MiddleLeft;
            btnRecarregarConfig.UseVisualStyleBackColor = false;
            btnRecarregarConfig.Click += btnRecarregarConfig_Click;
            // 
            // btnServiceRestart
            // 
            btnServiceRestart.BackColor = Color.Transparent;
            btnServiceRestart.BackgroundImage = (Image)resources.GetObject("btnServiceRestart.BackgroundImage");
            btnServiceRestart.BackgroundImageLayout = ImageLayout.Zoom;
            btnServiceRestart.BorderStyle = BorderStyle.None;
            btnServiceRestart.BorderWidth = 2;
            btnServiceRestart.FlatAppearance.BorderColor = Color.FromArgb(192, 0, 0);
            btnServiceRestart.FlatAppearance.BorderSize = 2;
            btnServiceRestart.FlatStyle = FlatStyle.Flat;
            btnServiceRestart.ForeColor = Color.Black;
            btnServiceRestart.Location = new Point(217, 34);
            btnServiceRestart.MinimumSize = new Size(30, 30);
            btnServiceRestart.Name = "btnServiceRestart";
            btnServiceRestart.Size = new Size(30, 30);
            btnServiceRestart.TabIndex = 1055;
            btnServiceRestart.TextAlign = ContentAlignment.MiddleLeft;
            btnServiceRestart.UseVisualStyleBackColor = false;
            btnServiceRestart.Click += btnServiceRestart_Click;
            // 
            // pbServiceConfigExist
            // 
            pbServiceConfigExist.AlphaForDisabled = (byte)50;
            pbServiceConfigExist.BackColor = Color.Transparent;
            pbServiceConfigExist.BackgroundImage = Properties.Resources.alerta_erro;
            pbServiceConfigExist.BackgroundImageLayout = ImageLayout.Stretch;
            pbServiceConfigExist.BorderEdges = Seldabex.Controls.RectangleEdgeFilter.TopRight | Seldabex.Controls.RectangleEdgeFilter.BottomRight | Seldabex.Controls.RectangleEdgeFilter.BottomLeft | Seldabex.Controls.RectangleEdgeFilter.TopLeft;
            pbServiceConfigExist.BorderRadius = 0;
            pbServiceConfigExist.BorderWidth = 0;
            pbServiceConfigExist.HabilitaArrastar = false;
            pbServiceConfigExist.HabilitaDimensionar = false;
            pbServiceConfigExist.Image = Properties.Resources.alerta_erro;
            pbServiceConfigExist.ImageIndex = null;
            pbServiceConfigExist.Imagens = null;
            pbServiceConfigExist.Location = new Point(7, 77);
            pbServiceConfigExist.MaximumFontSize = 72;
            pbServiceConfigExist.MinimumFontSize = 4;
            pbServiceConfigExist.Name = "pbServiceConfigExist";
            pbServiceConfigExist.Opacity = 100;
            pbServiceConfigExist.Padding = new Padding(3);
            pbServiceConfigExist.Size = new Size(20, 20);
            pbServiceConfigExist.SizeMode = PictureBoxSizeMode.Zoom;
            pbServiceConfigExist.TabIndex = 1053;
            pbServiceConfigExist.TabStop = false;
            pbServiceConfigExist.TextLocation = new Point(0, 0);
            pbServiceConfigExist.TextShow = false;
            // 
            // pbServiceExist
            // 
            pbServiceExist.AlphaForDisabled = (byte)50;
            pbServiceExist.BackColor = Color.Transparent;
            pbServiceExist.BackgroundImage = Properties.Resources.alerta_erro;
            pbServiceExist.BackgroundImageLayout = ImageLayout.Stretch;
            pbServiceExist.BorderEdges = Seldabex.Controls.RectangleEdgeFilter.TopRight | Seldabex.Controls.RectangleEdgeFilter.BottomRight | Seldabex.Controls.RectangleEdgeFilter.BottomLeft | Seldabex.Controls.RectangleEdgeFilter.TopLeft;
            pbServiceExist.BorderRadius = 0;
            pbServiceExist.BorderWidth = 0;
            pbServiceExist.HabilitaArrastar = false;
            pbServiceExist.HabilitaDimensionar = false;
            pbServiceExist.Image = Properties.Resources.alerta_erro;
            pbServiceExist.ImageIndex = null;
            pbServiceExist.Imagens = null;
            pbServiceExist.Location = new Point(7, 39);
            pbServiceExist.MaximumFontSize = 72;
            pbServiceExist.MinimumFontSize = 4;
            pbServiceExist.Name = "pbServiceExist";
            pbServiceExist.Opacity = 100;
            pbServiceExist.Padding = new Padding(3);
            pbServiceExist.Size = new Size(20, 20);
            pbServiceExist.SizeMode = PictureBoxSizeMode.Zoom;
            pbServiceExist.TabIndex = 1052;
            pbServiceExist.TabStop = false;
            pbServiceExist.TextLocation = new Point(0, 0);
            pbServiceExist.TextShow = false;
            // 
            // btnServiceConfigInstaller
            // 
            btnServiceConfigInstaller.BackColor = Color.Transparent;
            btnServiceConfigInstaller.BackgroundImage = Properties.Resources.Operation_Automatic;
            btnServiceConfigInstaller.BackgroundImageLayout = ImageLayout.Zoom;
            btnServiceConfigInstaller.BorderStyle = BorderStyle.None;
            btnServiceConfigInstaller.BorderWidth = 2;
            btnServiceConfigInstaller.FlatAppearance.BorderColor = Color.FromArgb(192, 0, 0);
            btnServiceConfigInstaller.FlatAppearance.BorderSize = 2;
            btnServiceConfigInstaller.FlatStyle = FlatStyle.Flat;
            btnServiceConfigInstaller.ForeColor = Color.Black;
            btnServiceConfigInstaller.Location = new Point(181, 70);
            btnServiceConfigInstaller.MinimumSize = new Size(30, 30);
            btnServiceConfigInstaller.Name = "btnServiceConfigInstaller";
            btnServiceConfigInstaller.Size = new Size(30, 30);
            btnServiceConfigInstaller.TabIndex = 1049;
            btnServiceConfigInstaller.TextAlign = ContentAlignment.MiddleLeft;
            btnServiceConfigInstaller.UseVisualStyleBackColor = false;
            btnServiceConfigInstaller.Click += btnConfigInstaller_Click;
            // 
            // btnServiceSave
            // 
            btnServiceSave.BackColor = Color.FromArgb(0, 41, 81);
            btnServiceSave.BorderStyle = BorderStyle.None;
            btnServiceSave.BorderWidth = 0;
            btnServiceSave.FlatAppearance.BorderSize = 3;
            btnServiceSave.FlatStyle = FlatStyle.Flat;
            btnServiceSave.ForeColor = Color.White;
            btnServiceSave.Location = new Point(163, 284);
            btnServiceSave.MinimumSize = new Size(30, 30);
            btnServiceSave.Name = "btnServiceSave";
            btnServiceSave.Size = new Size(71, 33);
            btnServiceSave.TabIndex = 1048;
            btnServiceSave.Text = "Salvar";
            btnServiceSave.UseVisualStyleBackColor = false;
            btnServiceSave.Click += btnServiceConfigSave_Click;
            // 
            // lineControl1
            // 
            lineControl1.AlphaForDisabled = (byte)50;
            lineControl1.Animate = false;
            lineControl1.AnimationInterval = 400;
            lineControl1.AnimationType = Seldabex.Controls.AnimationType.Linear;
            lineControl1.BackColor = Color.Transparent;
            lineControl1.BorderEdges = Seldabex.Controls.RectangleEdgeFilter.TopRight | Seldabex.Controls.RectangleEdgeFilter.BottomRight | Seldabex.Controls.RectangleEdgeFilter.BottomLeft | Seldabex.Controls.RectangleEdgeFilter.TopLeft;
            lineControl1.BorderRadius = 0;
            lineControl1.BorderStyle = BorderStyle.None;
            lineControl1.BorderWidth = 0;
            lineControl1.components = null;
            lineControl1.HabilitaArrastar = false;
            lineControl1.HabilitaDimensionar = false;
            lineControl1.LineColor = Color.Silver;
            lineControl1.Location = new Point(10, 106);
            lineControl1.Margin = new Padding(1);
            lineControl1.Name = "lineControl1";
            lineControl1.Opacity = 100;
            lineControl1.Orientation = Seldabex.Controls.LineOrientation.Horizontal;
            lineControl1.Padding = new Padding(1);
            lineControl1.Size = new Size(251, 8);
            lineControl1.TabIndex = 1047;
            lineControl1.Text = "lineControl1";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label1.Location = new Point(31, 242);
            label1.Name = "label1";
            label1.Size = new Size(34, 17);
            label1.TabIndex = 1039;
            label1.Text = "CLP";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtCLPAddress
            // 
            txtCLPAddress.BorderColor = SystemColors.Desktop;
            txtCLPAddress.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtCLPAddress.Location = new Point(70, 241);
            txtCLPAddress.Margin = new Padding(2, 2, 2, 2);
            txtCLPAddress.Name = "txtCLPAddress";
            txtCLPAddress.Padding = new Padding(2, 2, 2, 2);
            txtCLPAddress.PlaceholderText = "192.168.0.127";
            txtCLPAddress.Size = new Size(113, 21);
            txtCLPAddress.TabIndex = 1040;
            txtCLPAddress.TextAlign = HorizontalAlignment.Center;
            // 
            // txtCLPPort
            // 
            txtCLPPort.BorderColor = SystemColors.Desktop;
            txtCLPPort.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtCLPPort.Location = new Point(187, 241);
            txtCLPPort.Margin = new Padding(2, 2, 2, 2);
            txtCLPPort.Name = "txtCLPPort";
            txtCLPPort.Padding = new Padding(2, 2, 2, 2);
            txtCLPPort.PlaceholderText = "502";
            txtCLPPort.Size = new Size(47, 21);
            txtCLPPort.TabIndex = 1041;
            txtCLPPort.TextAlign = HorizontalAlignment.Center;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label3.Location = new Point(16, 149);
            label3.Name = "label3";
            label3.Size = new Size(53, 17);
            label3.TabIndex = 1046;
            label3.Text = "Serviço";
            label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label2.Location = new Point(31, 212);
            label2.Name = "label2";
            label2.Size = new Size(37, 17);
            label2.TabIndex = 1044;
            label2.Text = "WEB";
            label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtListeningPort
            // 
            txtListeningPort.BorderColor = SystemColors.Desktop;
            txtListeningPort.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtListeningPort.Location = new Point(74, 148);
            txtListeningPort.Margin = new Padding(2, 2, 2, 2);
            txtListeningPort.Name = "txtListeningPort";
            txtListeningPort.Padding = new Padding(2, 2, 2, 2);
            txtListeningPort.PlaceholderText = "7979";
            txtListeningPort.Size = new Size(54, 21);
            txtListeningPort.TabIndex = 1045;
            txtListeningPort.TextAlign = HorizontalAlignment.Center;
            txtListeningPort.KeyPress += txtListeningPort_KeyPress;
            // 
            // txtMqttID
            // 
            txtMqttID.BorderColor = SystemColors.Desktop;
            txtMqttID.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtMqttID.Location = new Point(113, 211);
            txtMqttID.Margin = new Padding(2, 2, 2, 2);
            txtMqttID.Name = "txtMqttID";
            txtMqttID.Padding = new Padding(2, 2, 2, 2);
            txtMqttID.PlaceholderText = "Painel";
            txtMqttID.Size = new Size(86, 21);
            txtMqttID.TabIndex = 1042;
            txtMqttID.TextAlign = HorizontalAlignment.Center;
            // 
            // chkUsaMqtt
            // 
            chkUsaMqtt.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            chkUsaMqtt.Location = new Point(74, 211);
            chkUsaMqtt.MinimumSize = new Size(34, 20);
            chkUsaMqtt.Name = "chkUsaMqtt";
            chkUsaMqtt.OffToggleColor = Color.White;
            chkUsaMqtt.OnToggleColor = Color.FromArgb(0, 41, 81);
            chkUsaMqtt.Size = new Size(34, 20);
            chkUsaMqtt.SliderColor = Color.FromArgb(225, 212, 249);
            chkUsaMqtt.TabIndex = 1043;
            chkUsaMqtt.Text = "selvatroCheckBox1";
            chkUsaMqtt.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label4.Location = new Point(10, 183);
            label4.Name = "label4";
            label4.Size = new Size(59, 17);
            label4.TabIndex = 1038;
            label4.Text = "Unidade";
            label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtNomeUnidade
            // 
            txtNomeUnidade.BorderColor = SystemColors.Desktop;
            txtNomeUnidade.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtNomeUnidade.Location = new Point(74, 181);
            txtNomeUnidade.Margin = new Padding(2, 2, 2, 2);
            txtNomeUnidade.Name = "txtNomeUnidade";
            txtNomeUnidade.Padding = new Padding(2, 2, 2, 2);
            txtNomeUnidade.PlaceholderText = "Nome da unidade";
            txtNomeUnidade.Size = new Size(160, 21);
            txtNomeUnidade.TabIndex = 1037;
            txtNomeUnidade.TextAlign = HorizontalAlignment.Center;
            // 
            // btnServiceConfigDownload
            // 
            btnServiceConfigDownload.BackColor = Color.Transparent;
            btnServiceConfigDownload.BackgroundImage = Properties.Resources.Download;
            btnServiceConfigDownload.BackgroundImageLayout = ImageLayout.Zoom;
            btnServiceConfigDownload.BorderStyle = BorderStyle.None;
            btnServiceConfigDownload.BorderWidth = 2;
            btnServiceConfigDownload.FlatAppearance.BorderColor = Color.FromArgb(192, 0, 0);
            btnServiceConfigDownload.FlatAppearance.BorderSize = 2;
            btnServiceConfigDownload.FlatStyle = FlatStyle.Flat;
            btnServiceConfigDownload.ForeColor = Color.Black;
            btnServiceConfigDownload.Location = new Point(140, 70);
            btnServiceConfigDownload.MinimumSize = new Size(30, 30);
            btnServiceConfigDownload.Name = "btnServiceConfigDownload";
            btnServiceConfigDownload.Size = new Size(30, 30);
            btnServiceConfigDownload.TabIndex = 1036;
            btnServiceConfigDownload.TextAlign = ContentAlignment.MiddleLeft;
            btnServiceConfigDownload.UseVisualStyleBackColor = false;
            btnServiceConfigDownload.Click += btnDownloadConfig_Click;
            // 
            // myLabel1
            // 
            myLabel1.AutoSize = true;
            myLabel1.BackColor = Color.Transparent;
            myLabel1.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            myLabel1.Location = new Point(32, 77);
            myLabel1.Margin = new Padding(2, 2, 2, 2);
            myLabel1.Name = "myLabel1";
            myLabel1.Padding = new Padding(2, 2, 2, 2);
            myLabel1.Size = new Size(103, 21);
            myLabel1.TabIndex = 1035;
            myLabel1.Text = "Configurações";
            myLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnServiceInstaller
            // 
            btnServiceInstaller.BackColor = Color.Transparent;
            btnServiceInstaller.BackgroundImage = Properties.Resources.Operation_Automatic;
            btnServiceInstaller.BackgroundImageLayout = ImageLayout.Zoom;
            btnServiceInstaller.BorderStyle = BorderStyle.None;
            btnServiceInstaller.BorderWidth = 2;
            btnServiceInstaller.FlatAppearance.BorderColor = Color.FromArgb(192, 0, 0);
            btnServiceInstaller.FlatAppearance.BorderSize = 2;
            btnServiceInstaller.FlatStyle = FlatStyle.Flat;
            btnServiceInstaller.ForeColor = Color.Black;
            btnServiceInstaller.Location = new Point(181, 34);
            btnServiceInstaller.MinimumSize = new Size(30, 30);
            btnServiceInstaller.Name = "btnServiceInstaller";
            btnServiceInstaller.Size = new Size(30, 30);
            btnServiceInstaller.TabIndex = 1034;
            btnServiceInstaller.TextAlign = ContentAlignment.MiddleLeft;
            btnServiceInstaller.UseVisualStyleBackColor = false;
            btnServiceInstaller.Click += btnAtualiza_Click;
            // 
            // pnlDesktop
            // 
            pnlDesktop.BorderColor = Color.FromArgb(0, 41, 81);
            pnlDesktop.BorderRadius = 5;
            pnlDesktop.BorderSize = (ushort)2;
            pnlDesktop.Controls.Add(btnReloadDesktopConfig);
            pnlDesktop.Controls.Add(pbDesktopExist);
            pnlDesktop.Controls.Add(btnDesktopSave);
            pnlDesktop.Controls.Add(lineControl2);
            pnlDesktop.Controls.Add(label11);
            pnlDesktop.Controls.Add(cmbPermiteProduzir);
            pnlDesktop.Controls.Add(label5);
            pnlDesktop.Controls.Add(txtServiceHost);
            pnlDesktop.Controls.Add(txtServicePort);
            pnlDesktop.Controls.Add(btnDesktopInstaller);
            pnlDesktop.Controls.Add(btnDesktopDownload);
            pnlDesktop.Controls.Add(myLabel11);
            pnlDesktop.Controls.Add(myLabel12);
            pnlDesktop.EnableResize = false;
            pnlDesktop.Font = new Font("Roboto", 19F, FontStyle.Regular, GraphicsUnit.Pixel);
            pnlDesktop.Location = new Point(299, 78);
            pnlDesktop.Name = "pnlDesktop";
            pnlDesktop.Padding = new Padding(4);
            pnlDesktop.Size = new Size(265, 338);
            pnlDesktop.TabIndex = 1034;
            pnlDesktop.VisibleEx = true;
            // 
            // btnReloadDesktopConfig
            // 
            btnReloadDesktopConfig.BackColor = Color.Transparent;
            btnReloadDesktopConfig.BackgroundImage = (Image)resources.GetObject("btnReloadDesktopConfig.BackgroundImage");
            btnReloadDesktopConfig.BackgroundImageLayout = ImageLayout.Zoom;
            btnReloadDesktopConfig.BorderStyle = BorderStyle.None;
            btnReloadDesktopConfig.BorderWidth = 2;
            btnReloadDesktopConfig.FlatAppearance.BorderColor = Color.FromArgb(192, 0, 0);
            btnReloadDesktopConfig.FlatAppearance.BorderSize = 2;
            btnReloadDesktopConfig.FlatStyle = FlatStyle.Flat;
            btnReloadDesktopConfig.ForeColor = Color.Black;
            btnReloadDesktopConfig.Location = new Point(110, 213);
            btnReloadDesktopConfig.MinimumSize = new Size(30, 30);
            btnReloadDesktopConfig.Name = "btnReloadDesktopConfig";
            btnReloadDesktopConfig.Size = new Size(30, 30);
            btnReloadDesktopConfig.TabIndex = 1057;
            btnReloadDesktopConfig.TextAlign = ContentAlignment.MiddleLeft;
            btnReloadDesktopConfig.UseVisualStyleBackColor = false;
            btnReloadDesktopConfig.Click += btnRecarregarConfig_Click;
            // 
            // pbDesktopExist
            // 
            pbDesktopExist.AlphaForDisabled = (byte)50;
            pbDesktopExist.BackColor = Color.Transparent;
            pbDesktopExist.BackgroundImage = Properties.Resources.alerta_erro;
            pbDesktopExist.BackgroundImageLayout = ImageLayout.Stretch;
            pbDesktopExist.BorderEdges = Seldabex.Controls.RectangleEdgeFilter.TopRight | Seldabex.Controls.RectangleEdgeFilter.BottomRight | Seldabex.Controls.RectangleEdgeFilter.BottomLeft | Seldabex.Controls.RectangleEdgeFilter.TopLeft;
            pbDesktopExist.BorderRadius = 0;
            pbDesktopExist.BorderWidth = 0;
            pbDesktopExist.HabilitaArrastar = false;
            pbDesktopExist.HabilitaDimensionar = false;
            pbDesktopExist.Image = Properties.Resources.alerta_erro;
            pbDesktopExist.ImageIndex = null;
            pbDesktopExist.Imagens = null;
            pbDesktopExist.Location = new Point(7, 39);
            pbDesktopExist.MaximumFontSize = 72;
            pbDesktopExist.MinimumFontSize = 4;
            pbDesktopExist.Name = "pbDesktopExist";
            pbDesktopExist.Opacity = 100;
            pbDesktopExist.Padding = new Padding(3);
            pbDesktopExist.Size = new Size(20, 20);
            pbDesktopExist.SizeMode = PictureBoxSizeMode.Zoom;
            pbDesktopExist.TabIndex = 1053;
            pbDesktopExist.TabStop = false;
            pbDesktopExist.TextLocation = new Point(0, 0);
            pbDesktopExist.TextShow = false;
            // 
            // btnDesktopSave
            // 
            btnDesktopSave.BackColor = Color.FromArgb(0, 41, 81);
            btnDesktopSave.BorderStyle = BorderStyle.None;
            btnDesktopSave.BorderWidth = 0;
            btnDesktopSave.FlatAppearance.BorderSize = 3;
            btnDesktopSave.FlatStyle = FlatStyle.Flat;
            btnDesktopSave.ForeColor = Color.White;
            btnDesktopSave.Location = new Point(172, 211);
            btnDesktopSave.MinimumSize = new Size(30, 30);
            btnDesktopSave.Name = "btnDesktopSave";
            btnDesktopSave.Size = new Size(71, 33);
            btnDesktopSave.TabIndex = 1049;
            btnDesktopSave.Text = "Salvar";
            btnDesktopSave.UseVisualStyleBackColor = false;
            btnDesktopSave.Click += btnDesktopSave_Click;
            // 
            // lineControl2
            // 
            lineControl2.AlphaForDisabled = (byte)50;
            lineControl2.Animate = false;
            lineControl2.AnimationInterval = 400;
            lineControl2.AnimationType = Seldabex.Controls.AnimationType.Linear;
            lineControl2.BackColor = Color.Transparent;
            lineControl2.BorderEdges = Seldabex.Controls.RectangleEdgeFilter.TopRight | Seldabex.Controls.RectangleEdgeFilter.BottomRight | Seldabex.Controls.RectangleEdgeFilter.BottomLeft | Seldabex.Controls.RectangleEdgeFilter.TopLeft;
            lineControl2.BorderRadius = 0;
            lineControl2.BorderStyle = BorderStyle.None;
            lineControl2.BorderWidth = 0;
            lineControl2.components = null;
            lineControl2.HabilitaArrastar = false;
            lineControl2.HabilitaDimensionar = false;
            lineControl2.LineColor = Color.Silver;
            lineControl2.Location = new Point(7, 77);
            lineControl2.Margin = new Padding(1);
            lineControl2.Name = "lineControl2";
            lineControl2.Opacity = 100;
            lineControl2.Orientation = Seldabex.Controls.LineOrientation.Horizontal;
            lineControl2.Padding = new Padding(1);
            lineControl2.Size = new Size(251, 8);
            lineControl2.TabIndex = 1048;
            lineControl2.Text = "lineControl2";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label11.Location = new Point(9, 165);
            label11.Name = "label11";
            label11.Size = new Size(161, 17);
            label11.TabIndex = 1043;
            label11.Text = "Permissão para produzir";
            label11.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbPermiteProduzir
            // 
            cmbPermiteProduzir.DrawMode = DrawMode.OwnerDrawVariable;
            cmbPermiteProduzir.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPermiteProduzir.FlatStyle = FlatStyle.Flat;
            cmbPermiteProduzir.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            cmbPermiteProduzir.FormattingEnabled = true;
            cmbPermiteProduzir.Location = new Point(176, 162);
            cmbPermiteProduzir.Name = "cmbPermiteProduzir";
            cmbPermiteProduzir.Size = new Size(67, 25);
            cmbPermiteProduzir.TabIndex = 1042;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label5.Location = new Point(7, 103);
            label5.Name = "label5";
            label5.Size = new Size(199, 17);
            label5.TabIndex = 1038;
            label5.Text = "Conexão com o serviço padrão";
            label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtServiceHost
            // 
            txtServiceHost.BorderColor = SystemColors.Desktop;
            txtServiceHost.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtServiceHost.Location = new Point(77, 125);
            txtServiceHost.Margin = new Padding(2, 2, 2, 2);
            txtServiceHost.Name = "txtServiceHost";
            txtServiceHost.Padding = new Padding(2, 2, 2, 2);
            txtServiceHost.PlaceholderText = "::1";
            txtServiceHost.Size = new Size(113, 21);
            txtServiceHost.TabIndex = 1039;
            txtServiceHost.TextAlign = HorizontalAlignment.Center;
            // 
            // txtServicePort
            // 
            txtServicePort.BorderColor = SystemColors.Desktop;
            txtServicePort.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtServicePort.Location = new Point(194, 125);
            txtServicePort.Margin = new Padding(2, 2, 2, 2);
            txtServicePort.Name = "txtServicePort";
            txtServicePort.Padding = new Padding(2, 2, 2, 2);
            txtServicePort.PlaceholderText = "7979";
            txtServicePort.Size = new Size(47, 21);
            txtServicePort.TabIndex = 1040;
            txtServicePort.TextAlign = HorizontalAlignment.Center;
            // 
            // btnDesktopInstaller
            // 
            btnDesktopInstaller.BackColor = Color.Transparent;
            btnDesktopInstaller.BackgroundImage = Properties.Resources.Operation_Automatic;
            btnDesktopInstaller.BackgroundImageLayout = ImageLayout.Zoom;
            btnDesktopInstaller.BorderStyle = BorderStyle.None;
            btnDesktopInstaller.BorderWidth = 2;
            btnDesktopInstaller.FlatAppearance.BorderColor = Color.FromArgb(192, 0, 0);
            btnDesktopInstaller.FlatAppearance.BorderSize = 2;
            btnDesktopInstaller.FlatStyle = FlatStyle.Flat;
            btnDesktopInstaller.ForeColor = Color.Black;
            btnDesktopInstaller.Location = new Point(211, 34);
            btnDesktopInstaller.MinimumSize = new Size(30, 30);
            btnDesktopInstaller.Name = "btnDesktopInstaller";
            btnDesktopInstaller.Size = new Size(30, 30);
            btnDesktopInstaller.TabIndex = 1036;
            btnDesktopInstaller.TextAlign = ContentAlignment.MiddleLeft;
            btnDesktopInstaller.UseVisualStyleBackColor = false;
            btnDesktopInstaller.Click += btnAtualiza_Click;
            // 
            // btnDesktopDownload
            // 
            btnDesktopDownload.BackColor = Color.Transparent;
            btnDesktopDownload.BackgroundImage = Properties.Resources.Download;
            btnDesktopDownload.BackgroundImageLayout = ImageLayout.Zoom;
            btnDesktopDownload.BorderStyle = BorderStyle.None;
            btnDesktopDownload.BorderWidth = 2;
            btnDesktopDownload.FlatAppearance.BorderColor = Color.FromArgb(192, 0, 0);
            btnDesktopDownload.FlatAppearance.BorderSize = 2;
            btnDesktopDownload.FlatStyle = FlatStyle.Flat;
            btnDesktopDownload.ForeColor = Color.Black;
            btnDesktopDownload.Location = new Point(175, 34);
            btnDesktopDownload.MinimumSize = new Size(30, 30);
            btnDesktopDownload.Name = "btnDesktopDownload";
            btnDesktopDownload.Size = new Size(30, 30);
            btnDesktopDownload.TabIndex = 1029;
            btnDesktopDownload.TextAlign = ContentAlignment.MiddleLeft;
            btnDesktopDownload.UseVisualStyleBackColor = false;
            btnDesktopDownload.Click += btnDownloadApp_Click;
            // 
            // myLabel11
            // 
            myLabel11.BackColor = Color.Transparent;
            myLabel11.Dock = DockStyle.Top;
            myLabel11.Font = new Font("Roboto", 19F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            myLabel11.Location = new Point(4, 4);
            myLabel11.Margin = new Padding(2, 2, 2, 2);
            myLabel11.MinimumSize = new Size(20, 10);
            myLabel11.Name = "myLabel11";
            myLabel11.Padding = new Padding(1);
            myLabel11.Size = new Size(257, 25);
            myLabel11.TabIndex = 1027;
            myLabel11.Text = "Desktop";
            myLabel11.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // myLabel12
            // 
            myLabel12.AutoSize = true;
            myLabel12.BackColor = Color.Transparent;
            myLabel12.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            myLabel12.Location = new Point(32, 39);
            myLabel12.Margin = new Padding(2, 2, 2, 2);
            myLabel12.Name = "myLabel12";
            myLabel12.Padding = new Padding(2, 2, 2, 2);
            myLabel12.Size = new Size(73, 21);
            myLabel12.TabIndex = 1028;
            myLabel12.Text = "Aplicativo";
            myLabel12.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlIntegrador
            // 
            pnlIntegrador.BorderColor = Color.FromArgb(0, 41, 81);
            pnlIntegrador.BorderRadius = 5;
            pnlIntegrador.BorderSize = (ushort)2;
            pnlIntegrador.Controls.Add(btnReloadMiddleConfig);
            pnlIntegrador.Controls.Add(pbIntegradorExist);
            pnlIntegrador.Controls.Add(btnIntegradorSave);
            pnlIntegrador.Controls.Add(lineControl3);
            pnlIntegrador.Controls.Add(label10);
            pnlIntegrador.Controls.Add(txtServiceHost2);
            pnlIntegrador.Controls.Add(txtServicePort2);
            pnlIntegrador.Controls.Add(btnIntegradorInstaller);
            pnlIntegrador.Controls.Add(myLabel18);
            pnlIntegrador.Controls.Add(btnIntegradorDownload);
            pnlIntegrador.Controls.Add(myLabel19);
            pnlIntegrador.EnableResize = false;
            pnlIntegrador.Font = new Font("Roboto", 19F, FontStyle.Regular, GraphicsUnit.Pixel);
            pnlIntegrador.Location = new Point(583, 78);
            pnlIntegrador.Name = "pnlIntegrador";
            pnlIntegrador.Padding = new Padding(4);
            pnlIntegrador.Size = new Size(265, 338);
            pnlIntegrador.TabIndex = 1035;
            pnlIntegrador.VisibleEx = true;
            // 
            // btnReloadMiddleConfig
            // 
            btnReloadMiddleConfig.BackColor = Color.Transparent;
            btnReloadMiddleConfig.BackgroundImage = (Image)resources.GetObject("btnReloadMiddleConfig.BackgroundImage");
            btnReloadMiddleConfig.BackgroundImageLayout = ImageLayout.Zoom;
            btnReloadMiddleConfig.BorderStyle = BorderStyle.None;
            btnReloadMiddleConfig.BorderWidth = 2;
            btnReloadMiddleConfig.FlatAppearance.BorderColor = Color.FromArgb(192, 0, 0);
            btnReloadMiddleConfig.FlatAppearance.BorderSize = 2;
            btnReloadMiddleConfig.FlatStyle = FlatStyle.Flat;
            btnReloadMiddleConfig.ForeColor = Color.Black;
            btnReloadMiddleConfig.Location = new Point(121, 168);
            btnReloadMiddleConfig.MinimumSize = new Size(30, 30);
            btnReloadMiddleConfig.Name = "btnReloadMiddleConfig";
            btnReloadMiddleConfig.Size = new Size(30, 30);
            btnReloadMiddleConfig.TabIndex = 1057;
            btnReloadMiddleConfig.TextAlign = ContentAlignment.MiddleLeft;
            btnReloadMiddleConfig.UseVisualStyleBackColor = false;
            btnReloadMiddleConfig.Click += btnRecarregarConfig_Click;
            // 
            // pbIntegradorExist
            // 
            pbIntegradorExist.AlphaForDisabled = (byte)50;
            pbIntegradorExist.BackColor = Color.Transparent;
            pbIntegradorExist.BackgroundImage = Properties.Resources.alerta_erro;
            pbIntegradorExist.BackgroundImageLayout = ImageLayout.Stretch;
            pbIntegradorExist.BorderEdges = Seldabex.Controls.RectangleEdgeFilter.TopRight | Seldabex.Controls.RectangleEdgeFilter.BottomRight | Seldabex.Controls.RectangleEdgeFilter.BottomLeft | Seldabex.Controls.RectangleEdgeFilter.TopLeft;
            pbIntegradorExist.BorderRadius = 0;
            pbIntegradorExist.BorderWidth = 0;
            pbIntegradorExist.HabilitaArrastar = false;
            pbIntegradorExist.HabilitaDimensionar = false;
            pbIntegradorExist.Image = Properties.Resources.alerta_erro;
            pbIntegradorExist.ImageIndex = null;
            pbIntegradorExist.Imagens = null;
            pbIntegradorExist.Location = new Point(7, 39);
            pbIntegradorExist.MaximumFontSize = 72;
            pbIntegradorExist.MinimumFontSize = 4;
            pbIntegradorExist.Name = "pbIntegradorExist";
            pbIntegradorExist.Opacity = 100;
            pbIntegradorExist.Padding = new Padding(3);
            pbIntegradorExist.Size = new Size(20, 20);
            pbIntegradorExist.SizeMode = PictureBoxSizeMode.Zoom;
            pbIntegradorExist.TabIndex = 1053;
            pbIntegradorExist.TabStop = false;
            pbIntegradorExist.TextLocation = new Point(0, 0);
            pbIntegradorExist.TextShow = false;
            // 
            // btnIntegradorSave
            // 
            btnIntegradorSave.BackColor = Color.FromArgb(0, 41, 81);
            btnIntegradorSave.BorderStyle = BorderStyle.None;
            btnIntegradorSave.BorderWidth = 0;
            btnIntegradorSave.FlatAppearance.BorderSize = 3;
            btnIntegradorSave.FlatStyle = FlatStyle.Flat;
            btnIntegradorSave.ForeColor = Color.White;
            btnIntegradorSave.Location = new Point(170, 167);
            btnIntegradorSave.MinimumSize = new Size(30, 30);
            btnIntegradorSave.Name = "btnIntegradorSave";
            btnIntegradorSave.Size = new Size(71, 33);
            btnIntegradorSave.TabIndex = 1050;
            btnIntegradorSave.Text = "Salvar";
            btnIntegradorSave.UseVisualStyleBackColor = false;
            btnIntegradorSave.Click += btnIntegradorSave_Click;
            // 
            // lineControl3
            // 
            lineControl3.AlphaForDisabled = (byte)50;
            lineControl3.Animate = false;
            lineControl3.AnimationInterval = 400;
            lineControl3.AnimationType = Seldabex.Controls.AnimationType.Linear;
            lineControl3.BackColor = Color.Transparent;
            lineControl3.BorderEdges = Seldabex.Controls.RectangleEdgeFilter.TopRight | Seldabex.Controls.RectangleEdgeFilter.BottomRight | Seldabex.Controls.RectangleEdgeFilter.BottomLeft | Seldabex.Controls.RectangleEdgeFilter.TopLeft;
            lineControl3.BorderRadius = 0;
            lineControl3.BorderStyle = BorderStyle.None;
            lineControl3.BorderWidth = 0;
            lineControl3.components = null;
            lineControl3.HabilitaArrastar = false;
            lineControl3.HabilitaDimensionar = false;
            lineControl3.LineColor = Color.Silver;
            lineControl3.Location = new Point(7, 77);
            lineControl3.Margin = new Padding(1);
            lineControl3.Name = "lineControl3";
            lineControl3.Opacity = 100;
            lineControl3.Orientation = Seldabex.Controls.LineOrientation.Horizontal;
            lineControl3.Padding = new Padding(1);
            lineControl3.Size = new Size(251, 8);
            lineControl3.TabIndex = 1049;
            lineControl3.Text = "lineControl3";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label10.Location = new Point(7, 103);
            label10.Name = "label10";
            label10.Size = new Size(199, 17);
            label10.TabIndex = 1037;
            label10.Text = "Conexão com o serviço padrão";
            label10.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtServiceHost2
            // 
            txtServiceHost2.BorderColor = SystemColors.Desktop;
            txtServiceHost2.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtServiceHost2.Location = new Point(77, 122);
            txtServiceHost2.Margin = new Padding(2, 2, 2, 2);
            txtServiceHost2.Name = "txtServiceHost2";
            txtServiceHost2.Padding = new Padding(2, 2, 2, 2);
            txtServiceHost2.PlaceholderText = "::1";
            txtServiceHost2.Size = new Size(113, 21);
            txtServiceHost2.TabIndex = 1038;
            txtServiceHost2.TextAlign = HorizontalAlignment.Center;
            // 
            // txtServicePort2
            // 
            txtServicePort2.BorderColor = SystemColors.Desktop;
            txtServicePort2.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtServicePort2.Location = new Point(194, 122);
            txtServicePort2.Margin = new Padding(2, 2, 2, 2);
            txtServicePort2.Name = "txtServicePort2";
            txtServicePort2.Padding = new Padding(2, 2, 2, 2);
            txtServicePort2.PlaceholderText = "7979";
            txtServicePort2.Size = new Size(47, 21);
            txtServicePort2.TabIndex = 1039;
            txtServicePort2.TextAlign = HorizontalAlignment.Center;
            // 
            // btnIntegradorInstaller
            // 
            btnIntegradorInstaller.BackColor = Color.Transparent;
            btnIntegradorInstaller.BackgroundImage = Properties.Resources.Operation_Automatic;
            btnIntegradorInstaller.BackgroundImageLayout = ImageLayout.Zoom;
            btnIntegradorInstaller.BorderStyle = BorderStyle.None;
            btnIntegradorInstaller.BorderWidth = 2;
            btnIntegradorInstaller.FlatAppearance.BorderColor = Color.FromArgb(192, 0, 0);
            btnIntegradorInstaller.FlatAppearance.BorderSize = 2;
            btnIntegradorInstaller.FlatStyle = FlatStyle.Flat;
            btnIntegradorInstaller.ForeColor = Color.Black;
            btnIntegradorInstaller.Location = new Point(211, 34);
            btnIntegradorInstaller.MinimumSize = new Size(30, 30);
            btnIntegradorInstaller.Name = "btnIntegradorInstaller";
            btnIntegradorInstaller.Size = new Size(30, 30);
            btnIntegradorInstaller.TabIndex = 1035;
            btnIntegradorInstaller.TextAlign = ContentAlignment.MiddleLeft;
            btnIntegradorInstaller.UseVisualStyleBackColor = false;
            btnIntegradorInstaller.Click += btnAtualiza_Click;
            // 
            // myLabel18
            // 
            myLabel18.BackColor = Color.Transparent;
            myLabel18.Dock = DockStyle.Top;
            myLabel18.Font = new Font("Roboto", 19F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            myLabel18.Location = new Point(4, 4);
            myLabel18.Margin = new Padding(2, 2, 2, 2);
            myLabel18.MinimumSize = new Size(20, 10);
            myLabel18.Name = "myLabel18";
            myLabel18.Padding = new Padding(1);
            myLabel18.Size = new Size(257, 25);
            myLabel18.TabIndex = 1027;
            myLabel18.Text = "Integrador";
            myLabel18.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnIntegradorDownload
            // 
            btnIntegradorDownload.BackColor = Color.Transparent;
            btnIntegradorDownload.BackgroundImage = Properties.Resources.Download;
            btnIntegradorDownload.BackgroundImageLayout = ImageLayout.Zoom;
            btnIntegradorDownload.BorderStyle = BorderStyle.None;
            btnIntegradorDownload.BorderWidth = 2;
            btnIntegradorDownload.FlatAppearance.BorderColor = Color.FromArgb(192, 0, 0);
            btnIntegradorDownload.FlatAppearance.BorderSize = 2;
            btnIntegradorDownload.FlatStyle = FlatStyle.Flat;
            btnIntegradorDownload.ForeColor = Color.Black;
            btnIntegradorDownload.Location = new Point(175, 34);
            btnIntegradorDownload.MinimumSize = new Size(30, 30);
            btnIntegradorDownload.Name = "btnIntegradorDownload";
            btnIntegradorDownload.Size = new Size(30, 30);
            btnIntegradorDownload.TabIndex = 1021;
            btnIntegradorDownload.TextAlign = ContentAlignment.MiddleLeft;
            btnIntegradorDownload.UseVisualStyleBackColor = false;
            btnIntegradorDownload.Click += btnDownloadApp_Click;
            // 
            // myLabel19
            // 
            myLabel19.AutoSize = true;
            myLabel19.BackColor = Color.Transparent;
            myLabel19.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            myLabel19.Location = new Point(32, 39);
            myLabel19.Margin = new Padding(2, 2, 2, 2);
            myLabel19.Name = "myLabel19";
            myLabel19.Padding = new Padding(2, 2, 2, 2);
            myLabel19.Size = new Size(73, 21);
            myLabel19.TabIndex = 1028;
            myLabel19.Text = "Aplicativo";
            myLabel19.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMsg
            // 
            lblMsg.AlphaForDisabled = (byte)50;
            lblMsg.BackColor = Color.Transparent;
            lblMsg.BorderEdges = Seldabex.Controls.RectangleEdgeFilter.TopRight | Seldabex.Controls.RectangleEdgeFilter.BottomRight | Seldabex.Controls.RectangleEdgeFilter.BottomLeft | Seldabex.Controls.RectangleEdgeFilter.TopLeft;
            lblMsg.BorderRadius = 0;
            lblMsg.Dock = DockStyle.Bottom;
            lblMsg.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblMsg.HabilitaArrastar = false;
            lblMsg.HabilitaCalcularFonte = false;
            lblMsg.HabilitaDimensionar = false;
            lblMsg.Location = new Point(2, 468);
            lblMsg.MaximumFontSize = 72;
            lblMsg.MinimumFontSize = 4;
            lblMsg.MinimumSize = new Size(20, 10);
            lblMsg.Name = "lblMsg";
            lblMsg.Opacity = 100;
            lblMsg.Padding = new Padding(1);
            lblMsg.Size = new Size(907, 24);
            lblMsg.TabIndex = 1037;
            lblMsg.Text = "Messages";
            lblMsg.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnVerificaWeb
            // 
            btnVerificaWeb.BackColor = Color.Transparent;
            btnVerificaWeb.BackgroundImage = (Image)resources.GetObject("btnVerificaWeb.BackgroundImage");
            btnVerificaWeb.BackgroundImageLayout = ImageLayout.Zoom;
            btnVerificaWeb.BorderStyle = BorderStyle.None;
            btnVerificaWeb.BorderWidth = 2;
            btnVerificaWeb.FlatAppearance.BorderColor = Color.FromArgb(192, 0, 0);
            btnVerificaWeb.FlatAppearance.BorderSize = 2;
            btnVerificaWeb.FlatStyle = FlatStyle.Flat;
            btnVerificaWeb.ForeColor = Color.Black;
            btnVerificaWeb.Location = new Point(14, 42);
            btnVerificaWeb.MinimumSize = new Size(30, 30);
            btnVerificaWeb.Name = "btnVerificaWeb";
            btnVerificaWeb.Size = new Size(30, 30);
            btnVerificaWeb.TabIndex = 1054;
            btnVerificaWeb.TextAlign = ContentAlignment.MiddleLeft;
            btnVerificaWeb.UseVisualStyleBackColor = false;
            btnVerificaWeb.Click += btnVerificaWeb_Click;
            // 
            // lblWebCheck
            // 
            lblWebCheck.AlphaForDisabled = (byte)50;
            lblWebCheck.BackColor = Color.Transparent;
            lblWebCheck.BorderEdges = Seldabex.Controls.RectangleEdgeFilter.TopRight | Seldabex.Controls.RectangleEdgeFilter.BottomRight | Seldabex.Controls.RectangleEdgeFilter.BottomLeft | Seldabex.Controls.RectangleEdgeFilter.TopLeft;
            lblWebCheck.BorderRadius = 0;
            lblWebCheck.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblWebCheck.HabilitaArrastar = false;
            lblWebCheck.HabilitaCalcularFonte = false;
            lblWebCheck.HabilitaDimensionar = false;
            lblWebCheck.Location = new Point(50, 51);
            lblWebCheck.MaximumFontSize = 72;
            lblWebCheck.MinimumFontSize = 4;
            lblWebCheck.MinimumSize = new Size(20, 10);
            lblWebCheck.Name = "lblWebCheck";
            lblWebCheck.Opacity = 100;
            lblWebCheck.Padding = new Padding(1);
            lblWebCheck.Size = new Size(301, 17);
            lblWebCheck.TabIndex = 1055;
            lblWebCheck.Text = "Última verificação: ";
            // 
            // pbGif
            // 
            pbGif.AlphaForDisabled = (byte)50;
            pbGif.Animate = true;
            pbGif.AnimationInterval = 400;
            pbGif.AnimationType = Seldabex.Controls.AnimationType.Horizontal;
            pbGif.BackColor = Color.Transparent;
            pbGif.BorderEdges = Seldabex.Controls.RectangleEdgeFilter.TopRight | Seldabex.Controls.RectangleEdgeFilter.BottomRight | Seldabex.Controls.RectangleEdgeFilter.BottomLeft | Seldabex.Controls.RectangleEdgeFilter.TopLeft;
            pbGif.BorderRadius = 0;
            pbGif.BorderStyle = BorderStyle.None;
            pbGif.BorderWidth = 0;
            pbGif.components = null;
            pbGif.HabilitaArrastar = false;
            pbGif.HabilitaDimensionar = false;
            pbGif.LineColor = Color.FromArgb(0, 41, 81);
            pbGif.Location = new Point(642, 42);
            pbGif.Margin = new Padding(1);
            pbGif.Name = "pbGif";
            pbGif.Opacity = 100;
            pbGif.Orientation = Seldabex.Controls.LineOrientation.Horizontal;
            pbGif.Padding = new Padding(1);
            pbGif.Size = new Size(202, 14);
            pbGif.TabIndex = 1054;
            pbGif.Text = "pbGif";
            // 
            // btnConfig
            // 
            btnConfig.BackColor = Color.Transparent;
            btnConfig.BackgroundImage = Properties.Resources.config;
            btnConfig.BackgroundImageLayout = ImageLayout.Zoom;
            btnConfig.BorderStyle = BorderStyle.None;
            btnConfig.BorderWidth = 2;
            btnConfig.FlatAppearance.BorderColor = Color.FromArgb(192, 0, 0);
            btnConfig.FlatAppearance.BorderSize = 2;
            btnConfig.FlatStyle = FlatStyle.Flat;
            btnConfig.ForeColor = Color.Black;
            btnConfig.Location = new Point(876, 33);
            btnConfig.MinimumSize = new Size(30, 30);
            btnConfig.Name = "btnConfig";
            btnConfig.Size = new Size(30, 30);
            btnConfig.TabIndex = 1054;
            btnConfig.TextAlign = ContentAlignment.MiddleLeft;
            btnConfig.UseVisualStyleBackColor = false;
            btnConfig.Click += btnConfig_Click;
            // 
            // frmInstalador
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(911, 494);
            Controls.Add(btnConfig);
            Controls.Add(pbGif);
            Controls.Add(lblWebCheck);
            Controls.Add(btnVerificaWeb);
            Controls.Add(lblMsg);
            Controls.Add(pnlIntegrador);
            Controls.Add(pnlDesktop);
            Controls.Add(pnlServico);
            Controls.Add(lblTitle);
            Name = "frmInstalador";
            Text = "Instalador AlsaDex";
            MouseDown += Form_MouseDown;
            MouseMove += Form_MouseMove;
            MouseUp += Form_MouseUp;
            FormClosing += frmInstalador_FormClosing;
            Controls.SetChildIndex(lblTitle, 0);
            Controls.SetChildIndex(btnClose, 0);
            Controls.SetChildIndex(pnlServico, 0);
            Controls.SetChildIndex(pnlDesktop, 0);
            Controls.SetChildIndex(pnlIntegrador, 0);
            Controls.SetChildIndex(lblMsg, 0);
            Controls.SetChildIndex(btnVerificaWeb, 0);
            Controls.SetChildIndex(lblWebCheck, 0);
            Controls.SetChildIndex(pbGif, 0);
            Controls.SetChildIndex(btnConfig, 0);
            pnlServico.ResumeLayout(false);
            pnlServico.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbServiceConfigExist).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbServiceExist).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCLPAddress).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtCLPPort).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtListeningPort).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtMqttID).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtNomeUnidade).EndInit();
            pnlDesktop.ResumeLayout(false);
            pnlDesktop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbDesktopExist).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtServiceHost).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtServicePort).EndInit();
            pnlIntegrador.ResumeLayout(false);
            pnlIntegrador.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbIntegradorExist).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtServiceHost2).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtServicePort2).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Label lblTitle;
        private Selvatro.AlsaDex.Controls.MyButton btnServiceDownload;
        private Label myLabel3;
        private Label myLabel4;
        private Selvatro.AlsaDex.Controls.MyPanel pnlServico;
        private Selvatro.AlsaDex.Controls.MyPanel pnlDesktop;
        private Label myLabel11;
        private Label myLabel12;
        private Selvatro.AlsaDex.Controls.MyPanel pnlIntegrador;
        private Label myLabel18;
        private Selvatro.AlsaDex.Controls.MyButton btnIntegradorDownload;
        private Label myLabel19;
        private Selvatro.AlsaDex.Controls.MyLabel lblMsg;
        private Selvatro.AlsaDex.Controls.MyButton btnServiceInstaller;
        private Selvatro.AlsaDex.Controls.MyButton btnIntegradorInstaller;
        private Label myLabel1;
        private Selvatro.AlsaDex.Controls.MyButton btnServiceConfigDownload;
        private Selvatro.AlsaDex.Controls.MyButton btnDesktopDownload;
        private Selvatro.AlsaDex.Controls.MyButton btnDesktopInstaller;
        private Label label4;
        private Selvatro.AlsaDex.Controls.SelvatroTextBox txtNomeUnidade;
        private Label label1;
        private Selvatro.AlsaDex.Controls.SelvatroTextBox txtCLPAddress;
        private Selvatro.AlsaDex.Controls.SelvatroTextBox txtCLPPort;
        private Label label3;
        private Label label2;
        private Selvatro.AlsaDex.Controls.SelvatroTextBox txtListeningPort;
        private Selvatro.AlsaDex.Controls.SelvatroTextBox txtMqttID;
        private Selvatro.AlsaDex.Controls.SelvatroCheckBox chkUsaMqtt;
        private Seldabex.Controls.LineControl lineControl1;
        private Selvatro.AlsaDex.Controls.MyButton btnServiceSave;
        private Seldabex.Controls.LineControl lineControl2;
        private Label label11;
        private Selvatro.AlsaDex.Controls.MyComboBox cmbPermiteProduzir;
        private Label label5;
        private Selvatro.AlsaDex.Controls.SelvatroTextBox txtServiceHost;
        private Selvatro.AlsaDex.Controls.SelvatroTextBox txtServicePort;
        private Selvatro.AlsaDex.Controls.MyButton btnDesktopSave;
        private Seldabex.Controls.LineControl lineControl3;
        private Label label10;
        private Selvatro.AlsaDex.Controls.SelvatroTextBox txtServiceHost2;
        private Selvatro.AlsaDex.Controls.SelvatroTextBox txtServicePort2;
        private Selvatro.AlsaDex.Controls.MyButton btnIntegradorSave;
        private Selvatro.AlsaDex.Controls.MyButton btnServiceConfigInstaller;
        private Selvatro.AlsaDex.Controls.MyPictureBox pbServiceConfigExist;
        private Selvatro.AlsaDex.Controls.MyPictureBox pbServiceExist;
        private Selvatro.AlsaDex.Controls.MyPictureBox pbDesktopExist;
        private Selvatro.AlsaDex.Controls.MyPictureBox pbIntegradorExist;
        private Selvatro.AlsaDex.Controls.MyButton btnVerificaWeb;
        private Selvatro.AlsaDex.Controls.MyLabel lblWebCheck;
        private Selvatro.AlsaDex.Controls.MyButton btnServiceRestart;
        private Seldabex.Controls.LineControl pbGif;
        private Selvatro.AlsaDex.Controls.MyButton btnConfig;
        private Selvatro.AlsaDex.Controls.MyButton btnRecarregarConfig;
        private Selvatro.AlsaDex.Controls.MyButton btnReloadDesktopConfig;
        private Selvatro.AlsaDex.Controls.MyButton btnReloadMiddleConfig;
    }
}
