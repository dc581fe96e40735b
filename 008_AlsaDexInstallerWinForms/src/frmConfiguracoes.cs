/*
 * Shows and edits the installer's settings: three install folders, three update flags and a
 * start-with-Windows switch. On Load, LoadConfigs fills the controls from the ConfiguracoesAPI
 * object that ConfiguracoesBLL returns, with the lendoConfig flag set so the change events it
 * triggers do not save. After that, each text or checkbox change runs Control_Changed, which
 * copies every control into the shared configuracoes object and saves it. The toggle's Click adds
 * or removes a value under the current user's Run registry key, and loading reads that key back.
 */
namespace AlsaDex.Installer.WinForms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using global::AlsaDex.Installer.BLL;

    using Microsoft.Win32;

    using Selvatro.AlsaDex.Controls;
    using Selvatro.AlsaDex.Controls.Dialogs;

    using AlsaDex.Installer.Entidades;

    using Seldabex.Controls;

    public class frmConfiguracoes : SelvatroFormRounded
    {
        private ConfiguracoesAPI configuracoes;
        /// <summary>
        /// True only while LoadConfigs fills the controls, so that Control_Changed does not treat
        /// those assignments as user edits and save them.
        /// </summary>
        private bool lendoConfig = false;
        /// <summary>
        /// Per-user Run key; the value named "AlsaDex Installer" holds the executable path that
        /// Windows starts at logon.
        /// </summary>
        const string registryKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        public frmConfiguracoes()
        {
            this.InitializeComponent();
            // The SetChildIndex calls in InitializeComponent push btnClose under the other
            // controls, including the title label docked over its corner, so it is raised back to
            // the top here.
            this.btnClose.BringToFront();

            this.Load += (sender, arg) => { this.LoadConfigs(); };
        }

        ConfiguracoesBLL configuracoesBLL = new ConfiguracoesBLL();

        private void LoadConfigs()
        {
            // On a first run there is no ConfiguracoesAPI.json yet: the defaults are shown.
            this.configuracoes = this.configuracoesBLL.Get() ?? new ConfiguracoesAPI();

            if (this.configuracoes == null)
            {
                this.MessageLabel("Erro ao carregar configurações.");
                return;
            }

            this.lendoConfig = true;

            this.txtServiceFolder.Text = this.configuracoes.InstallerServiceDirectory;
            this.txtDesktopFolder.Text = this.configuracoes.InstallerDesktopDirectory;
            this.txtMiddlewareFolder.Text = this.configuracoes.InstallerMiddlewareDirectory;
            this.chkUpdateDesktop.Checked = this.configuracoes.AtualizaDesktop;
            this.chkUpdateService.Checked = this.configuracoes.AtualizaServico;
            this.chkUpdateMiddleware.Checked = this.configuracoes.AtualizaMiddleware;
            // The registry wins when it can be read. A missing key or value gives false, and only
            // an exception gives null, which falls back to the saved StartWithWindows flag.
            this.tglStartWithWindows.Checked = this.IsConfiguredToStartWithWindows() ?? this.configuracoes.StartWithWindows;

            SetToolTip(this.lblTitle, "Para alterar endpoints, edite o arquivo de configuração.");

            this.lendoConfig = false;

            this.MessageLabel("Configurações carregadas com sucesso.");
        }

        /// <summary>
        /// This handler writes only the registry. The stored StartWithWindows flag takes the
        /// toggle's state the next time Control_Changed runs for another control.
        /// </summary>
        private void tglStartWithWindows_Click(object sender, EventArgs e)
        {
            try
            {
                // Creates the key where it is missing (Mono keeps a fresh HKCU in a file); opens it on Windows.
                var regKey = Registry.CurrentUser.CreateSubKey(registryKey);

                if (regKey is null)
                {
                    MessageBox.Show(@"Erro ao abrir registro do Windows. Tente como administrador.");
                    return;
                }

                if (this.tglStartWithWindows.Checked)
                {
                    regKey.SetValue("AlsaDex Installer", Application.ExecutablePath.ToString());
                    this.MessageLabel("AlsaDex adicionado ao registro do Windows.");
                }
                else
                {
                    // With throwOnMissingValue false, turning off an entry that is already absent
                    // is not an error.
                    regKey.DeleteValue("AlsaDex Installer", throwOnMissingValue: false);
                    this.MessageLabel("AlsaDex removido do registro do Windows.");
                }

            }
            catch
            {
            }

        }

        private bool? IsConfiguredToStartWithWindows()
        {
            try
            {
                using RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKey, writable: false);

                if (key is null) return false;

                return key.GetValue("AlsaDex Installer") != null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// lblMsg is a single status line docked at the bottom, so each call replaces the previous
        /// message.
        /// </summary>
        private void MessageLabel(string msg)
        {
            this.lblMsg.Text = msg;
        }


        #region controles

        /// <summary>
        /// The three "..." buttons share this handler, and the button's Tag ("Servico", "Desktop"
        /// or "Middleware") picks the text box. Setting that Text raises TextChanged, so the path
        /// is saved at once. A cancelled dialog, an empty path or an unknown Tag changes nothing.
        /// </summary>
        private void EscolherPasta_Click(object sender, EventArgs e)
        {
            var folderDialog = new FolderSelectionDialog() { Text = "Selecione a pasta do serviço" };

            string folder = null;

            if (folderDialog.ShowDialog(this) == DialogResult.OK)
            {
                folder = folderDialog.SelectedPath;
            }

            if (string.IsNullOrEmpty(folder))
            {
                return;
            }

            if (sender is not MyButton btn)
            {
                return;
            }

            if (string.Equals("Servico", btn.Tag?.ToString()))
            {
                this.txtServiceFolder.Text = folder;
                return;
            }

            if (string.Equals("Desktop", btn.Tag?.ToString()))
            {
                this.txtDesktopFolder.Text = folder;
                return;
            }

            if (string.Equals("Middleware", btn.Tag?.ToString()))
            {
                this.txtMiddlewareFolder.Text = folder;
                return;
            }

        }

        private void Control_Changed(object sender, EventArgs e)
        {
            if (this.lendoConfig)
            {
                return;
            }

            if (this.configuracoes is null)
            {
                this.configuracoes = new ConfiguracoesAPI();
            }

            // All seven values are rewritten on each change, not just the one that fired, so the
            // saved object matches every control.
            this.configuracoes.InstallerServiceDirectory = this.txtServiceFolder.Text;
            this.configuracoes.InstallerDesktopDirectory = this.txtDesktopFolder.Text;
            this.configuracoes.InstallerMiddlewareDirectory = this.txtMiddlewareFolder.Text;
            this.configuracoes.AtualizaServico = this.chkUpdateService.Checked;
            this.configuracoes.AtualizaDesktop= this.chkUpdateDesktop.Checked;
            this.configuracoes.AtualizaMiddleware = this.chkUpdateMiddleware.Checked;
            this.configuracoes.StartWithWindows = this.tglStartWithWindows.Checked;

            // The result only picks the status text; after a failed save the in-memory object
            // still holds the new values.
            if (this.configuracoesBLL.Save(this.configuracoes))
            {
                this.MessageLabel("Configurações salvas com sucesso.");
            }
            else
            {
                this.MessageLabel("Erro ao salvar configurações.");
            }
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private SelvatroCheckBox tglStartWithWindows;
        private SelvatroTextBox txtServiceFolder;
        private SelvatroTextBox txtDesktopFolder;
        private SelvatroTextBox txtMiddlewareFolder;
        private MyCheckBox chkUpdateService;
        private MyCheckBox chkUpdateDesktop;
        private MyCheckBox chkUpdateMiddleware;
        private MyButton btnServiceFolder;
        private MyButton btnDesktopFolder;
        private MyButton btnMiddlewareFolder;
        private MyLabel lblTitle;
        private MyLabel myLabel1;
        private MyLabel lbl1;
        private MyLabel myLabel2;
        private MyLabel myLabel3;
        private MyLabel lblMsg;

        /// <summary>
        /// The Tag strings on the folder buttons must match those compared in EscolherPasta. The
        /// text boxes and checkboxes feed Control_Changed, while the toggle uses Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.tglStartWithWindows = new SelvatroCheckBox();
            this.txtServiceFolder = new SelvatroTextBox();
            this.txtDesktopFolder = new SelvatroTextBox();
            this.txtMiddlewareFolder = new SelvatroTextBox();
            this.chkUpdateService = new MyCheckBox();
            this.chkUpdateDesktop = new MyCheckBox();
            this.chkUpdateMiddleware = new MyCheckBox();
            this.btnServiceFolder = new MyButton();
            this.btnDesktopFolder = new MyButton();
            this.btnMiddlewareFolder = new MyButton();
            this.lblTitle = new MyLabel();
            this.myLabel1 = new MyLabel();
            this.lbl1 = new MyLabel();
            this.myLabel2 = new MyLabel();
            this.myLabel3 = new MyLabel();
            this.lblMsg = new MyLabel();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesktopFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMiddlewareFolder)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 64, 0);
            this.btnClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(140, 160, 177);
            this.btnClose.Location = new Point(790, 5);
            // 
            // tglStartWithWindows
            // 
            this.tglStartWithWindows.Location = new Point(319, 223);
            this.tglStartWithWindows.MinimumSize = new Size(34, 20);
            this.tglStartWithWindows.Name = "tglStartWithWindows";
            this.tglStartWithWindows.OffToggleColor = Color.White;
            this.tglStartWithWindows.OnToggleColor = Color.FromArgb(0, 41, 81);
            this.tglStartWithWindows.Size = new Size(51, 30);
            this.tglStartWithWindows.SliderColor = Color.FromArgb(225, 212, 249);
            this.tglStartWithWindows.TabIndex = 1001;
            this.tglStartWithWindows.Text = "selvatroCheckBox1";
            this.tglStartWithWindows.UseVisualStyleBackColor = true;
            this.tglStartWithWindows.Click += new EventHandler(this.tglStartWithWindows_Click);
            // 
            // txtServiceFolder
            // 
            this.txtServiceFolder.BorderColor = Color.FromArgb(0, 41, 81);
            this.txtServiceFolder.Font = new Font("Roboto", 19F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtServiceFolder.Location = new Point(362, 103);
            this.txtServiceFolder.Margin = new Padding(2);
            this.txtServiceFolder.Name = "txtServiceFolder";
            this.txtServiceFolder.Padding = new Padding(2);
            this.txtServiceFolder.PlaceholderText = "C:\\Caminho\\do\\serviço";
            this.txtServiceFolder.Size = new Size(369, 30);
            this.txtServiceFolder.TabIndex = 1002;
            this.txtServiceFolder.TextAlign = HorizontalAlignment.Center;
            this.txtServiceFolder.TextChanged += new EventHandler(this.Control_Changed);
            // 
            // txtDesktopFolder
            // 
            this.txtDesktopFolder.BorderColor = Color.FromArgb(0, 41, 81);
            this.txtDesktopFolder.Font = new Font("Roboto", 19F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtDesktopFolder.Location = new Point(362, 139);
            this.txtDesktopFolder.Margin = new Padding(2);
            this.txtDesktopFolder.Name = "txtDesktopFolder";
            this.txtDesktopFolder.Padding = new Padding(2);
            this.txtDesktopFolder.PlaceholderText = "C:\\Caminho\\do\\Desktop";
            this.txtDesktopFolder.Size = new Size(369, 30);
            this.txtDesktopFolder.TabIndex = 1003;
            this.txtDesktopFolder.TextAlign = HorizontalAlignment.Center;
            this.txtDesktopFolder.TextChanged += new EventHandler(this.Control_Changed);
            // 
            // txtMiddlewareFolder
            // 
            this.txtMiddlewareFolder.BorderColor = Color.FromArgb(0, 41, 81);
            this.txtMiddlewareFolder.Font = new Font("Roboto", 19F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtMiddlewareFolder.Location = new Point(362, 175);
            this.txtMiddlewareFolder.Margin = new Padding(2);
            this.txtMiddlewareFolder.Name = "txtMiddlewareFolder";
            this.txtMiddlewareFolder.Padding = new Padding(2);
            this.txtMiddlewareFolder.PlaceholderText = "C:\\Caminho\\do\\Integrador";
            this.txtMiddlewareFolder.Size = new Size(369, 30);
            this.txtMiddlewareFolder.TabIndex = 1004;
            this.txtMiddlewareFolder.TextAlign = HorizontalAlignment.Center;
            this.txtMiddlewareFolder.TextChanged += new EventHandler(this.Control_Changed);
            // 
            // chkUpdateService
            // 
            this.chkUpdateService.FlatAppearance.CheckedBackColor = Color.FromArgb(0, 41, 81);
            this.chkUpdateService.FlatStyle = FlatStyle.Flat;
            this.chkUpdateService.Location = new Point(319, 103);
            this.chkUpdateService.Name = "chkUpdateService";
            this.chkUpdateService.Size = new Size(30, 30);
            this.chkUpdateService.TabIndex = 1005;
            this.chkUpdateService.UseVisualStyleBackColor = true;
            this.chkUpdateService.CheckedChanged += new EventHandler(this.Control_Changed);
            // 
            // chkUpdateDesktop
            // 
            this.chkUpdateDesktop.FlatAppearance.CheckedBackColor = Color.FromArgb(0, 41, 81);
            this.chkUpdateDesktop.FlatStyle = FlatStyle.Flat;
            this.chkUpdateDesktop.Location = new Point(319, 139);
            this.chkUpdateDesktop.Name = "chkUpdateDesktop";
            this.chkUpdateDesktop.Size = new Size(30, 30);
            this.chkUpdateDesktop.TabIndex = 1006;
            this.chkUpdateDesktop.UseVisualStyleBackColor = true;
            this.chkUpdateDesktop.CheckedChanged += new EventHandler(this.Control_Changed);
            // 
            // chkUpdateMiddleware
            // 
            this.chkUpdateMiddleware.FlatAppearance.CheckedBackColor = Color.FromArgb(0, 41, 81);
            this.chkUpdateMiddleware.FlatStyle = FlatStyle.Flat;
            this.chkUpdateMiddleware.Location = new Point(319, 175);
            this.chkUpdateMiddleware.Name = "chkUpdateMiddleware";
            this.chkUpdateMiddleware.Size = new Size(30, 30);
            this.chkUpdateMiddleware.TabIndex = 1007;
            this.chkUpdateMiddleware.UseVisualStyleBackColor = true;
            this.chkUpdateMiddleware.CheckedChanged += new EventHandler(this.Control_Changed);
            // 
            // btnServiceFolder
            // 
            this.btnServiceFolder.BackColor = Color.FromArgb(0, 41, 81);
            this.btnServiceFolder.BorderStyle = BorderStyle.None;
            this.btnServiceFolder.BorderWidth = 0;
            this.btnServiceFolder.FlatAppearance.BorderSize = 3;
            this.btnServiceFolder.FlatStyle = FlatStyle.Flat;
            this.btnServiceFolder.ForeColor = Color.White;
            this.btnServiceFolder.Location = new Point(736, 103);
            this.btnServiceFolder.MinimumSize = new Size(30, 30);
            this.btnServiceFolder.Name = "btnServiceFolder";
            this.btnServiceFolder.Size = new Size(30, 30);
            this.btnServiceFolder.TabIndex = 1008;
            this.btnServiceFolder.Tag = "Servico";
            this.btnServiceFolder.Text = "...";
            this.btnServiceFolder.TextAlign = ContentAlignment.MiddleLeft;
            this.btnServiceFolder.UseVisualStyleBackColor = false;
            this.btnServiceFolder.Click += new EventHandler(this.EscolherPasta_Click);
            // 
            // btnDesktopFolder
            // 
            this.btnDesktopFolder.BackColor = Color.FromArgb(0, 41, 81);
            this.btnDesktopFolder.BorderStyle = BorderStyle.None;
            this.btnDesktopFolder.BorderWidth = 0;
            this.btnDesktopFolder.FlatAppearance.BorderSize = 3;
            this.btnDesktopFolder.FlatStyle = FlatStyle.Flat;
            this.btnDesktopFolder.ForeColor = Color.White;
            this.btnDesktopFolder.Location = new Point(736, 139);
            this.btnDesktopFolder.MinimumSize = new Size(30, 30);
            this.btnDesktopFolder.Name = "btnDesktopFolder";
            this.btnDesktopFolder.Size = new Size(30, 30);
            this.btnDesktopFolder.TabIndex = 1009;
            this.btnDesktopFolder.Tag = "Desktop";
            this.btnDesktopFolder.Text = "...";
            this.btnDesktopFolder.TextAlign = ContentAlignment.MiddleLeft;
            this.btnDesktopFolder.UseVisualStyleBackColor = false;
            this.btnDesktopFolder.Click += new EventHandler(this.EscolherPasta_Click);
            // 
            // btnMiddlewareFolder
            // 
            this.btnMiddlewareFolder.BackColor = Color.FromArgb(0, 41, 81);
            this.btnMiddlewareFolder.BorderStyle = BorderStyle.None;
            this.btnMiddlewareFolder.BorderWidth = 0;
            this.btnMiddlewareFolder.FlatAppearance.BorderSize = 3;
            this.btnMiddlewareFolder.FlatStyle = FlatStyle.Flat;
            this.btnMiddlewareFolder.ForeColor = Color.White;
            this.btnMiddlewareFolder.Location = new Point(736, 175);
            this.btnMiddlewareFolder.MinimumSize = new Size(30, 30);
            this.btnMiddlewareFolder.Name = "btnMiddlewareFolder";
            this.btnMiddlewareFolder.Size = new Size(30, 30);
            this.btnMiddlewareFolder.TabIndex = 1010;
            this.btnMiddlewareFolder.Tag = "Middleware";
            this.btnMiddlewareFolder.Text = "...";
            this.btnMiddlewareFolder.TextAlign = ContentAlignment.MiddleLeft;
            this.btnMiddlewareFolder.UseVisualStyleBackColor = false;
            this.btnMiddlewareFolder.Click += new EventHandler(this.EscolherPasta_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AlphaForDisabled = ((byte)(50));
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.BorderEdges = RectangleEdgeFilter.AllEdges;
            this.lblTitle.BorderRadius = 0;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Roboto", 29F);
            this.lblTitle.HabilitaArrastar = false;
            this.lblTitle.HabilitaCalcularFonte = false;
            this.lblTitle.HabilitaDimensionar = false;
            this.lblTitle.Location = new Point(2, 2);
            this.lblTitle.MaximumFontSize = 72;
            this.lblTitle.MinimumFontSize = 4;
            this.lblTitle.MinimumSize = new Size(20, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Opacity = 100;
            this.lblTitle.Padding = new Padding(1);
            this.lblTitle.Size = new Size(816, 39);
            this.lblTitle.TabIndex = 1011;
            this.lblTitle.Text = "Configurações";
            // 
            // myLabel1
            // 
            this.myLabel1.AlphaForDisabled = ((byte)(50));
            this.myLabel1.AutoSize = true;
            this.myLabel1.BackColor = Color.Transparent;
            this.myLabel1.BorderEdges = RectangleEdgeFilter.AllEdges;
            this.myLabel1.BorderRadius = 0;
            this.myLabel1.HabilitaArrastar = false;
            this.myLabel1.HabilitaCalcularFonte = false;
            this.myLabel1.HabilitaDimensionar = false;
            this.myLabel1.Location = new Point(239, 106);
            this.myLabel1.MaximumFontSize = 72;
            this.myLabel1.MinimumFontSize = 4;
            this.myLabel1.MinimumSize = new Size(20, 10);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Opacity = 100;
            this.myLabel1.Padding = new Padding(1);
            this.myLabel1.Size = new Size(74, 25);
            this.myLabel1.TabIndex = 1012;
            this.myLabel1.Text = "Serviço";
            this.myLabel1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbl1
            // 
            this.lbl1.AlphaForDisabled = ((byte)(50));
            this.lbl1.AutoSize = true;
            this.lbl1.BackColor = Color.Transparent;
            this.lbl1.BorderEdges = RectangleEdgeFilter.AllEdges;
            this.lbl1.BorderRadius = 0;
            this.lbl1.HabilitaArrastar = false;
            this.lbl1.HabilitaCalcularFonte = false;
            this.lbl1.HabilitaDimensionar = false;
            this.lbl1.Location = new Point(229, 142);
            this.lbl1.MaximumFontSize = 72;
            this.lbl1.MinimumFontSize = 4;
            this.lbl1.MinimumSize = new Size(20, 10);
            this.lbl1.Name = "lbl1";
            this.lbl1.Opacity = 100;
            this.lbl1.Padding = new Padding(1);
            this.lbl1.Size = new Size(82, 25);
            this.lbl1.TabIndex = 1013;
            this.lbl1.Text = "Desktop";
            this.lbl1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // myLabel2
            // 
            this.myLabel2.AlphaForDisabled = ((byte)(50));
            this.myLabel2.BackColor = Color.Transparent;
            this.myLabel2.BorderEdges = RectangleEdgeFilter.AllEdges;
            this.myLabel2.BorderRadius = 0;
            this.myLabel2.HabilitaArrastar = false;
            this.myLabel2.HabilitaCalcularFonte = false;
            this.myLabel2.HabilitaDimensionar = false;
            this.myLabel2.Location = new Point(213, 177);
            this.myLabel2.MaximumFontSize = 72;
            this.myLabel2.MinimumFontSize = 4;
            this.myLabel2.MinimumSize = new Size(20, 10);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Opacity = 100;
            this.myLabel2.Padding = new Padding(1);
            this.myLabel2.Size = new Size(100, 27);
            this.myLabel2.TabIndex = 1014;
            this.myLabel2.Text = "Integrador";
            this.myLabel2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // myLabel3
            // 
            this.myLabel3.AlphaForDisabled = ((byte)(50));
            this.myLabel3.AutoSize = true;
            this.myLabel3.BackColor = Color.Transparent;
            this.myLabel3.BorderEdges = RectangleEdgeFilter.AllEdges;
            this.myLabel3.BorderRadius = 0;
            this.myLabel3.HabilitaArrastar = false;
            this.myLabel3.HabilitaCalcularFonte = false;
            this.myLabel3.HabilitaDimensionar = false;
            this.myLabel3.Location = new Point(124, 228);
            this.myLabel3.MaximumFontSize = 72;
            this.myLabel3.MinimumFontSize = 4;
            this.myLabel3.MinimumSize = new Size(20, 10);
            this.myLabel3.Name = "myLabel3";
            this.myLabel3.Opacity = 100;
            this.myLabel3.Padding = new Padding(1);
            this.myLabel3.Size = new Size(189, 25);
            this.myLabel3.TabIndex = 1015;
            this.myLabel3.Text = "Iniciar com Windows";
            this.myLabel3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblMsg
            // 
            this.lblMsg.AlphaForDisabled = ((byte)(50));
            this.lblMsg.BackColor = Color.Transparent;
            this.lblMsg.BorderEdges = RectangleEdgeFilter.AllEdges;
            this.lblMsg.BorderRadius = 0;
            this.lblMsg.Dock = DockStyle.Bottom;
            this.lblMsg.Font = new Font("Roboto", 14F);
            this.lblMsg.HabilitaArrastar = false;
            this.lblMsg.HabilitaCalcularFonte = false;
            this.lblMsg.HabilitaDimensionar = false;
            this.lblMsg.Location = new Point(2, 340);
            this.lblMsg.MaximumFontSize = 72;
            this.lblMsg.MinimumFontSize = 4;
            this.lblMsg.MinimumSize = new Size(20, 10);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Opacity = 100;
            this.lblMsg.Padding = new Padding(1);
            this.lblMsg.Size = new Size(816, 23);
            this.lblMsg.TabIndex = 1016;
            this.lblMsg.Text = "Messages";
            // 
            // frmConfiguracoes
            // 
            this.AutoScaleDimensions = new SizeF(11F, 23F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(820, 365);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.myLabel3);
            this.Controls.Add(this.myLabel2);
            this.Controls.Add(this.lbl1);
            this.Controls.Add(this.myLabel1);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnMiddlewareFolder);
            this.Controls.Add(this.btnDesktopFolder);
            this.Controls.Add(this.btnServiceFolder);
            this.Controls.Add(this.chkUpdateMiddleware);
            this.Controls.Add(this.chkUpdateDesktop);
            this.Controls.Add(this.chkUpdateService);
            this.Controls.Add(this.txtMiddlewareFolder);
            this.Controls.Add(this.txtDesktopFolder);
            this.Controls.Add(this.txtServiceFolder);
            this.Controls.Add(this.tglStartWithWindows);
            this.MouseDown += new MouseEventHandler(this.Form_MouseDown);
            this.MouseMove += new MouseEventHandler(this.Form_MouseMove);
            this.MouseUp += new MouseEventHandler(this.Form_MouseUp);
            this.Name = "frmConfiguracoes";
            this.Text = "Form1";
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.tglStartWithWindows, 0);
            this.Controls.SetChildIndex(this.txtServiceFolder, 0);
            this.Controls.SetChildIndex(this.txtDesktopFolder, 0);
            this.Controls.SetChildIndex(this.txtMiddlewareFolder, 0);
            this.Controls.SetChildIndex(this.chkUpdateService, 0);
            this.Controls.SetChildIndex(this.chkUpdateDesktop, 0);
            this.Controls.SetChildIndex(this.chkUpdateMiddleware, 0);
            this.Controls.SetChildIndex(this.btnServiceFolder, 0);
            this.Controls.SetChildIndex(this.btnDesktopFolder, 0);
            this.Controls.SetChildIndex(this.btnMiddlewareFolder, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.myLabel1, 0);
            this.Controls.SetChildIndex(this.lbl1, 0);
            this.Controls.SetChildIndex(this.myLabel2, 0);
            this.Controls.SetChildIndex(this.myLabel3, 0);
            this.Controls.SetChildIndex(this.lblMsg, 0);
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesktopFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMiddlewareFolder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
