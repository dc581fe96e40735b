/*
 * Modal one-line text prompt. The caller passes a message for the title label and a placeholder,
 * shows the dialog, then reads PromptText once the result is DialogResult.OK. OK and Cancel each
 * set DialogResult and close, and AcceptButton and CancelButton map Enter and Esc to them.
 */
using System.Windows.Forms;
using Selvatro.AlsaDex.Controls;

namespace Selvatro.AlsaDex.Controls.Dialogs;

using Form = Selvatro.AlsaDex.Controls.SelvatroFormRounded;

public class PromptDialog : Form
{
    private System.ComponentModel.IContainer components;
    private MyButton btnOk;
    private MyButton btnCancel;
    private SelvatroTextBox txtPrompt;
    private MyLabel lblTitle;

    public string PromptText => txtPrompt.Text;
    public new string Text
    {
        get => lblTitle.Text;
        set => lblTitle.Text = value;
    }

    public PromptDialog()
    {
        InitializeComponent();
        btnOk.Click += (s, e) => { DialogResult = DialogResult.OK; Close(); };
        btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
    }

    public PromptDialog(string promptMessage, string defaultText = "") : this()
    {
        Text = promptMessage;
        // The default appears only as a placeholder, so PromptText stays empty unless the user
        // types something.
        txtPrompt.PlaceholderText = defaultText;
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
            this.btnOk = new MyButton();
            this.btnCancel = new MyButton();
            this.txtPrompt = new Selvatro.AlsaDex.Controls.SelvatroTextBox();
            lblTitle = new MyLabel();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrompt)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(160)))), ((int)(((byte)(177)))));
            this.btnClose.Location = new System.Drawing.Point(287, 5);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(41)))), ((int)(((byte)(81)))));
            this.btnOk.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.btnOk.BorderWidth = 0;
            this.btnOk.FlatAppearance.BorderSize = 3;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(215, 90);
            this.btnOk.MinimumSize = new System.Drawing.Size(30, 30);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(71, 30);
            this.btnOk.TabIndex = 1001;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(41)))), ((int)(((byte)(81)))));
            this.btnCancel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.btnCancel.BorderWidth = 0;
            this.btnCancel.FlatAppearance.BorderSize = 3;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(29, 90);
            this.btnCancel.MinimumSize = new System.Drawing.Size(30, 30);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 30);
            this.btnCancel.TabIndex = 1002;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // txtPrompt
            // 
            this.txtPrompt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(41)))), ((int)(((byte)(81)))));
            this.txtPrompt.Font = new System.Drawing.Font("Roboto", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtPrompt.Location = new System.Drawing.Point(16, 45);
            this.txtPrompt.Margin = new System.Windows.Forms.Padding(2);
            this.txtPrompt.Name = "txtPrompt";
            this.txtPrompt.Padding = new System.Windows.Forms.Padding(2);
            this.txtPrompt.PlaceholderText = "Digite o solicitado";
            this.txtPrompt.Size = new System.Drawing.Size(286, 29);
            this.txtPrompt.TabIndex = 1003;
            this.txtPrompt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTitle
            // 
            lblTitle.AlphaForDisabled = 50;
            lblTitle.BackColor = System.Drawing.Color.Transparent;
            lblTitle.BorderEdges = Seldabex.Controls.RectangleEdgeFilter.All;
            lblTitle.BorderRadius = 0;
            lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            lblTitle.HabilitaArrastar = false;
            lblTitle.HabilitaCalcularFonte = false;
            lblTitle.HabilitaDimensionar = false;
            lblTitle.Location = new System.Drawing.Point(2, 2);
            lblTitle.MaximumFontSize = 72F;
            lblTitle.MinimumFontSize = 4F;
            lblTitle.MinimumSize = new System.Drawing.Size(20, 10);
            lblTitle.Name = "lblTitle";
            lblTitle.Opacity = 100;
            lblTitle.Padding = new System.Windows.Forms.Padding(1);
            lblTitle.Size = new System.Drawing.Size(313, 28);
            lblTitle.TabIndex = 1004;
            lblTitle.Text = " Informe o solicitado";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // PromptDialogII
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(317, 137);
            this.Controls.Add(this.txtPrompt);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(lblTitle);
            this.Name = "PromptDialogII";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PromptDialogII";
            this.Controls.SetChildIndex(lblTitle, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.txtPrompt, 0);
            ((System.ComponentModel.ISupportInitialize)(this.txtPrompt)).EndInit();
            this.ResumeLayout(false);
    }
}
