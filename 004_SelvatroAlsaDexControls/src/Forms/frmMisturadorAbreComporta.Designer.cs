namespace Selvatro.AlsaDex.Controls.Forms
{
    partial class frmMisturadorAbreComporta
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
            this.components = new System.ComponentModel.Container();
            this.btnSim = new MyButton();
            this.btnNao = new MyButton();
            this.lblMsg = new MyLabel();
            this.lblEvento = new Label();
            this.pnlForm = new MyPanel();
            this.pnlForm.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackgroundImage = global::Selvatro.AlsaDex.Controls.Properties.Resources.X;
            this.btnClose.FlatAppearance.BorderSize = 2;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 64, 64);
            this.btnClose.Location = new System.Drawing.Point(555, 0);
            // 
            // btnSim
            // 
            this.btnSim.BackColor = System.Drawing.Color.FromArgb(0, 41, 81);
            this.btnSim.FlatStyle = FlatStyle.Flat;
            this.btnSim.ForeColor = System.Drawing.Color.White;
            this.btnSim.Location = new System.Drawing.Point(12, 231);
            this.btnSim.MinimumSize = new System.Drawing.Size(30, 30);
            this.btnSim.Name = "btnSim";
            this.btnSim.Size = new System.Drawing.Size(172, 79);
            this.btnSim.TabIndex = 1;
            this.btnSim.Text = "&Sim";
            this.btnSim.UseVisualStyleBackColor = false;
            this.btnSim.Click += new System.EventHandler(this.Escolha_Click);
            // 
            // btnNao
            // 
            this.btnNao.BackColor = System.Drawing.Color.FromArgb(0, 41, 81);
            this.btnNao.FlatStyle = FlatStyle.Flat;
            this.btnNao.ForeColor = System.Drawing.Color.White;
            this.btnNao.Location = new System.Drawing.Point(374, 231);
            this.btnNao.MinimumSize = new System.Drawing.Size(30, 30);
            this.btnNao.Name = "btnNao";
            this.btnNao.Size = new System.Drawing.Size(172, 79);
            this.btnNao.TabIndex = 2;
            this.btnNao.Text = "&Não";
            this.btnNao.UseVisualStyleBackColor = false;
            this.btnNao.Click += new System.EventHandler(this.Escolha_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.AlphaForDisabled = 50;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("Roboto", 29F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblMsg.HabilitaCalcularFonte = false;
            this.lblMsg.HabilitaDimensionar = false;
            this.lblMsg.Location = new System.Drawing.Point(12, 16);
            this.lblMsg.MaximumFontSize = 72;
            this.lblMsg.MinimumFontSize = 4;
            this.lblMsg.MinimumSize = new System.Drawing.Size(20, 10);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(534, 201);
            this.lblMsg.TabIndex = 3;
            this.lblMsg.Text = massaProntaPrompt;
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEvento
            // 
            this.lblEvento.Dock = DockStyle.Bottom;
            this.lblEvento.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblEvento.Location = new System.Drawing.Point(3, 376);
            this.lblEvento.Name = "lblEvento";
            this.lblEvento.Size = new System.Drawing.Size(560, 16);
            this.lblEvento.TabIndex = 4;
            this.lblEvento.Text = "Eventos";
            // 
            // pnlForm
            // 
            this.pnlForm.BorderColor = System.Drawing.Color.FromArgb(0, 41, 81);
            this.pnlForm.BorderRadius = 0;
            this.pnlForm.BorderStyle = BorderStyle.FixedSingle;
            this.pnlForm.Controls.Add(this.lblEvento);
            this.pnlForm.Controls.Add(this.lblMsg);
            this.pnlForm.Controls.Add(this.btnNao);
            this.pnlForm.Controls.Add(this.btnSim);
            this.pnlForm.Dock = DockStyle.Fill;
            this.pnlForm.EnableResize = false;
            this.pnlForm.BorderSize = 2;
            this.pnlForm.Font = new System.Drawing.Font("Roboto", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.pnlForm.Location = new System.Drawing.Point(6, 6);
            this.pnlForm.Name = "pnlForm";
            this.pnlForm.Padding = new System.Windows.Forms.Padding(3);
            this.pnlForm.Size = new System.Drawing.Size(568, 397);
            this.pnlForm.TabIndex = 1001;
            this.pnlForm.VisibleEx = true;
            this.pnlForm.MouseDown += this.Form_MouseDown;
            this.pnlForm.MouseMove += this.Form_MouseMove;
            this.pnlForm.MouseUp += this.Form_MouseUp;
            // 
            // frmMisturadorAbreComporta
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(580, 409);
            this.Controls.Add(this.pnlForm);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.Name = "frmMisturadorAbreComporta";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.MouseDown += this.Form_MouseDown;
            this.MouseMove += this.Form_MouseMove;
            this.MouseUp += this.Form_MouseUp;
            this.Controls.SetChildIndex(this.pnlForm, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlForm.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private MyButton btnSim;
        private MyButton btnNao;
        private MyLabel lblMsg;
        private Label lblEvento;
        private MyPanel pnlForm;
    }
}
