namespace Selvatro.AlsaDex.WF.Setup
{
    using Selvatro.AlsaDex.Controls;

    partial class frmUmidade
    {
        private System.ComponentModel.IContainer components = null;

        private MyPanel pnlMaster;
        private MyListBox lstResultado;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlForm;
        private System.Windows.Forms.TextBox txtID;
        private Selvatro.AlsaDex.Controls.MyButton btnRecuperar;
        private Selvatro.AlsaDex.Controls.MyButton btnCancela;
        private Selvatro.AlsaDex.Controls.MyButton btnAtualizar;
        private System.Windows.Forms.Panel pnlCRUD;
        private System.Windows.Forms.Label lblR;
        private System.Windows.Forms.Label label1;
        private MyTextBox txtUmidade;
        private System.Windows.Forms.Label label6;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.lstResultado = new Selvatro.AlsaDex.Controls.MyListBox();
            this.pnlCRUD = new System.Windows.Forms.Panel();
            this.btnRecuperar = new Selvatro.AlsaDex.Controls.MyButton();
            this.btnCancela = new Selvatro.AlsaDex.Controls.MyButton();
            this.btnAtualizar = new Selvatro.AlsaDex.Controls.MyButton();
            this.txtID = new System.Windows.Forms.TextBox();
            this.pnlForm = new System.Windows.Forms.Panel();
            this.lblR = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtUmidade = new Selvatro.AlsaDex.Controls.MyTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlMaster = new Selvatro.AlsaDex.Controls.MyPanel();
            this.pnlLeft.SuspendLayout();
            this.pnlCRUD.SuspendLayout();
            this.pnlForm.SuspendLayout();
            this.pnlMaster.SuspendLayout();
            this.SuspendLayout();
            // btnClose
            this.btnClose.BackgroundImage = Selvatro.AlsaDex.Controls.Properties.Resources.X;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(140, 160, 177);
            this.btnClose.Location = new System.Drawing.Point(726, 0);
            // pnlLeft
            this.pnlLeft.Controls.Add(this.lstResultado);
            this.pnlLeft.Controls.Add(this.pnlCRUD);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(4, 4);
            this.pnlLeft.Margin = new System.Windows.Forms.Padding(4);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(4);
            this.pnlLeft.Size = new System.Drawing.Size(305, 444);
            this.pnlLeft.TabIndex = 0;
            // lstResultado
            this.lstResultado.BackColor = System.Drawing.Color.White;
            this.lstResultado.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstResultado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstResultado.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lstResultado.ForeColor = System.Drawing.Color.Black;
            this.lstResultado.FormattingEnabled = true;
            this.lstResultado.ItemHeight = 21;
            this.lstResultado.Location = new System.Drawing.Point(4, 4);
            this.lstResultado.Margin = new System.Windows.Forms.Padding(4);
            this.lstResultado.Name = "lstResultado";
            this.lstResultado.Size = new System.Drawing.Size(297, 296);
            this.lstResultado.TabIndex = 0;
            // pnlCRUD
            this.pnlCRUD.Controls.Add(this.btnRecuperar);
            this.pnlCRUD.Controls.Add(this.btnCancela);
            this.pnlCRUD.Controls.Add(this.btnAtualizar);
            this.pnlCRUD.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCRUD.Location = new System.Drawing.Point(4, 300);
            this.pnlCRUD.Margin = new System.Windows.Forms.Padding(4);
            this.pnlCRUD.Name = "pnlCRUD";
            this.pnlCRUD.Size = new System.Drawing.Size(297, 140);
            this.pnlCRUD.TabIndex = 6;
            // btnRecuperar
            this.btnRecuperar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnRecuperar.Location = new System.Drawing.Point(143, 12);
            this.btnRecuperar.MinimumSize = new System.Drawing.Size(30, 30);
            this.btnRecuperar.Name = "btnRecuperar";
            this.btnRecuperar.Size = new System.Drawing.Size(151, 54);
            this.btnRecuperar.TabIndex = 9;
            this.btnRecuperar.Tag = "Habilita";
            this.btnRecuperar.Text = "&Recuperar";
            this.btnRecuperar.UseVisualStyleBackColor = false;
            this.btnRecuperar.VisibleEx = true;
            // btnCancela
            this.btnCancela.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancela.Location = new System.Drawing.Point(0, 72);
            this.btnCancela.MinimumSize = new System.Drawing.Size(30, 30);
            this.btnCancela.Name = "btnCancela";
            this.btnCancela.Size = new System.Drawing.Size(295, 56);
            this.btnCancela.TabIndex = 8;
            this.btnCancela.Text = "&Cancelar";
            this.btnCancela.UseVisualStyleBackColor = false;
            this.btnCancela.VisibleEx = true;
            // btnAtualizar
            this.btnAtualizar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAtualizar.Location = new System.Drawing.Point(0, 12);
            this.btnAtualizar.MinimumSize = new System.Drawing.Size(30, 30);
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new System.Drawing.Size(138, 54);
            this.btnAtualizar.TabIndex = 7;
            this.btnAtualizar.Tag = "Habilita";
            this.btnAtualizar.Text = "&Atualizar";
            this.btnAtualizar.UseVisualStyleBackColor = false;
            this.btnAtualizar.VisibleEx = true;
            // txtID
            this.txtID.Location = new System.Drawing.Point(94, 61);
            this.txtID.Margin = new System.Windows.Forms.Padding(4);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(53, 30);
            this.txtID.TabIndex = 6;
            this.txtID.Tag = "Auto";
            this.txtID.Visible = false;
            // pnlForm
            this.pnlForm.Controls.Add(this.lblR);
            this.pnlForm.Controls.Add(this.label1);
            this.pnlForm.Controls.Add(this.txtUmidade);
            this.pnlForm.Controls.Add(this.label6);
            this.pnlForm.Controls.Add(this.txtID);
            this.pnlForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlForm.Location = new System.Drawing.Point(309, 4);
            this.pnlForm.Margin = new System.Windows.Forms.Padding(4);
            this.pnlForm.Name = "pnlForm";
            this.pnlForm.Size = new System.Drawing.Size(416, 444);
            this.pnlForm.TabIndex = 2;
            this.pnlForm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            this.pnlForm.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
            this.pnlForm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_MouseUp);
            // lblR
            this.lblR.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblR.Location = new System.Drawing.Point(0, 376);
            this.lblR.Name = "lblR";
            this.lblR.Size = new System.Drawing.Size(416, 68);
            this.lblR.TabIndex = 41;
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(325, 97);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 23);
            this.label1.TabIndex = 40;
            this.label1.Text = "%";
            // txtUmidade
            this.txtUmidade.BorderSize = 1F;
            this.txtUmidade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUmidade.DisabledBorderColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtUmidade.EnabledBorderColor = System.Drawing.Color.FromArgb(140, 160, 177);
            this.txtUmidade.FocusedBorderColor = System.Drawing.Color.FromArgb(0, 41, 81);
            this.txtUmidade.Font = new System.Drawing.Font("Roboto", 29F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txtUmidade.Location = new System.Drawing.Point(206, 94);
            this.txtUmidade.Margin = new System.Windows.Forms.Padding(4);
            this.txtUmidade.MaxLength = 32767;
            this.txtUmidade.Multiline = false;
            this.txtUmidade.Name = "txtUmidade";
            this.txtUmidade.Padding = new System.Windows.Forms.Padding(2);
            this.txtUmidade.ReadOnly = false;
            this.txtUmidade.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtUmidade.Size = new System.Drawing.Size(111, 43);
            this.txtUmidade.TabIndex = 39;
            this.txtUmidade.Tag = "Descricao";
            this.txtUmidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtUmidade.UseSystemPasswordChar = false;
            // label6
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Roboto", 29F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label6.Location = new System.Drawing.Point(44, 97);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(129, 35);
            this.label6.TabIndex = 38;
            this.label6.Text = "Umidade";
            // pnlMaster
            this.pnlMaster.BorderColor = System.Drawing.Color.FromArgb(0, 41, 81);
            this.pnlMaster.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMaster.Controls.Add(this.pnlForm);
            this.pnlMaster.Controls.Add(this.pnlLeft);
            this.pnlMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMaster.EnableResize = false;
            this.pnlMaster.Font = new System.Drawing.Font("Roboto", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.pnlMaster.BorderSize = 2;
            this.pnlMaster.Location = new System.Drawing.Point(10, 10);
            this.pnlMaster.Name = "pnlMaster";
            this.pnlMaster.Padding = new System.Windows.Forms.Padding(4);
            this.pnlMaster.Size = new System.Drawing.Size(731, 454);
            this.pnlMaster.TabIndex = 3;
            // frmUmidade
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancela;
            this.ClientSize = new System.Drawing.Size(751, 474);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMaster);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(480, 300);
            this.Name = "frmUmidade";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Umidade de materiais";
            this.TopMost = true;
            this.UsuarioNivel = Selvatro.Entidades.UsuarioNivel.Operador;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            this.MouseEnter += new System.EventHandler(this.Opacity_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.Opacity_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_MouseUp);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pnlMaster, 0);
            this.pnlLeft.ResumeLayout(false);
            this.pnlCRUD.ResumeLayout(false);
            this.pnlForm.ResumeLayout(false);
            this.pnlForm.PerformLayout();
            this.pnlMaster.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
