using System.Windows.Forms;

namespace Selvatro.AlsaDex.Controls;

partial class frmEsteiraMenu
{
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
            this.tglAciona = new SelvatroCheckBox();
            this.lblVib = new System.Windows.Forms.Label();
            this.lblLivre = new System.Windows.Forms.Label();
            this.tglLivre = new SelvatroCheckBox();
            this.lblPausa = new System.Windows.Forms.Label();
            this.tglPausa = new SelvatroCheckBox();
            this.lbltop = new System.Windows.Forms.Label();
            this.pnlForm = new MyPanel();
            this.pnlForm.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(160)))), ((int)(((byte)(177)))));
            this.btnClose.Location = new System.Drawing.Point(180, 0);
            this.btnClose.Size = new System.Drawing.Size(24, 25);
            // 
            // tglAciona
            // 
            this.tglAciona.BackColor = System.Drawing.Color.Transparent;
            this.tglAciona.Location = new System.Drawing.Point(145, 41);
            this.tglAciona.Margin = new System.Windows.Forms.Padding(2);
            this.tglAciona.Name = "tglAciona";
            this.tglAciona.Size = new System.Drawing.Size(34, 20);
            this.tglAciona.TabIndex = 0;
            this.tglAciona.Click += new System.EventHandler(this.tglAciona_Click);
            // 
            // lblVib
            // 
            this.lblVib.AutoSize = true;
            this.lblVib.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblVib.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblVib.Location = new System.Drawing.Point(12, 41);
            this.lblVib.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblVib.Name = "lblVib";
            this.lblVib.Size = new System.Drawing.Size(51, 17);
            this.lblVib.TabIndex = 1;
            this.lblVib.Text = "Aciona";
            // 
            // lblLivre
            // 
            this.lblLivre.AutoSize = true;
            this.lblLivre.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblLivre.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLivre.Location = new System.Drawing.Point(12, 92);
            this.lblLivre.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLivre.Name = "lblLivre";
            this.lblLivre.Size = new System.Drawing.Size(38, 17);
            this.lblLivre.TabIndex = 3;
            this.lblLivre.Text = "Livre";
            // 
            // tglLivre
            // 
            this.tglLivre.BackColor = System.Drawing.Color.Transparent;
            this.tglLivre.Location = new System.Drawing.Point(145, 94);
            this.tglLivre.Margin = new System.Windows.Forms.Padding(2);
            this.tglLivre.Name = "tglLivre";
            this.tglLivre.Size = new System.Drawing.Size(34, 20);
            this.tglLivre.TabIndex = 2;
            this.tglLivre.Click += new System.EventHandler(this.tglLivre_Click);
            // 
            // lblPausa
            // 
            this.lblPausa.AutoSize = true;
            this.lblPausa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPausa.Font = new System.Drawing.Font("Roboto", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPausa.Location = new System.Drawing.Point(12, 67);
            this.lblPausa.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPausa.Name = "lblPausa";
            this.lblPausa.Size = new System.Drawing.Size(48, 17);
            this.lblPausa.TabIndex = 5;
            this.lblPausa.Text = "Pausa";
            // 
            // tglPausa
            // 
            this.tglPausa.BackColor = System.Drawing.Color.Transparent;
            this.tglPausa.Location = new System.Drawing.Point(145, 69);
            this.tglPausa.Margin = new System.Windows.Forms.Padding(2);
            this.tglPausa.Name = "tglPausa";
            this.tglPausa.Size = new System.Drawing.Size(34, 20);
            this.tglPausa.TabIndex = 4;
            this.tglPausa.Click += new System.EventHandler(this.tglPausa_Click);
            // 
            // lbltop
            // 
            this.lbltop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbltop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbltop.Font = new System.Drawing.Font("Roboto", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbltop.Location = new System.Drawing.Point(3, 2);
            this.lbltop.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbltop.Name = "lbltop";
            this.lbltop.Size = new System.Drawing.Size(155, 25);
            this.lbltop.TabIndex = 9;
            this.lbltop.Text = "Título do controle";
            this.lbltop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbltop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            this.lbltop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
            this.lbltop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_MouseUp);
            // 
            // pnlForm
            //
            this.pnlForm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(41)))), ((int)(((byte)(81)))));
            this.pnlForm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlForm.Controls.Add(this.lbltop);
            this.pnlForm.Controls.Add(this.lblPausa);
            this.pnlForm.Controls.Add(this.tglPausa);
            this.pnlForm.Controls.Add(this.lblLivre);
            this.pnlForm.Controls.Add(this.tglLivre);
            this.pnlForm.Controls.Add(this.lblVib);
            this.pnlForm.Controls.Add(this.tglAciona);
            this.pnlForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlForm.EnableResize = false;
            this.pnlForm.BorderSize = 2;
            this.pnlForm.Font = new System.Drawing.Font("Roboto", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.pnlForm.Location = new System.Drawing.Point(4, 4);
            this.pnlForm.Name = "pnlForm";
            this.pnlForm.Size = new System.Drawing.Size(196, 129);
            this.pnlForm.TabIndex = 1001;
            this.pnlForm.VisibleEx = true;
            this.pnlForm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            this.pnlForm.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
            this.pnlForm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_MouseUp);
            // 
            // frmEsteiraMenu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(204, 137);
            this.Controls.Add(this.pnlForm);
            this.Font = new System.Drawing.Font("Roboto", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmEsteiraMenu";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "frmCargaMenu";
            this.TopMost = true;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_MouseUp);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pnlForm, 0);
            this.pnlForm.ResumeLayout(false);
            this.pnlForm.PerformLayout();
            this.ResumeLayout(false);

	}

    #endregion

    private Label lblVib;
    private Label lblLivre;
    private Label lblPausa;
    private Label lbltop;
    public SelvatroCheckBox tglAciona;
    public SelvatroCheckBox tglLivre;
    public SelvatroCheckBox tglPausa;
    private MyPanel pnlForm;
}
