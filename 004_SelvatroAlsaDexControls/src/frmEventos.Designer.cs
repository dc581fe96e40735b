using System.Windows.Forms;

namespace Selvatro.AlsaDex.Controls;

partial class frmEventos
{
	private System.ComponentModel.IContainer components = null;
	private DataGridView dgvEventos;
	private DataGridViewTextBoxColumn DataHora;
	private DataGridViewTextBoxColumn Mensagem;
	private DataGridViewTextBoxColumn Origem;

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
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
		this.dgvEventos = new System.Windows.Forms.DataGridView();
		this.DataHora = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.Mensagem = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.Origem = new System.Windows.Forms.DataGridViewTextBoxColumn();
		((System.ComponentModel.ISupportInitialize)(this.dgvEventos)).BeginInit();
		this.SuspendLayout();
		// 
		// dgvEventos
		// 
		this.dgvEventos.AllowUserToAddRows = false;
		this.dgvEventos.AllowUserToDeleteRows = false;
		this.dgvEventos.BackgroundColor = System.Drawing.Color.White;
		this.dgvEventos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
		dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
		dataGridViewCellStyle1.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
		dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
		dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(160)))), ((int)(((byte)(177)))));
		dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		this.dgvEventos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
		this.dgvEventos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.dgvEventos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DataHora,
            this.Mensagem,
            this.Origem});
		dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
		dataGridViewCellStyle2.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
		dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
		dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(160)))), ((int)(((byte)(177)))));
		dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		this.dgvEventos.DefaultCellStyle = dataGridViewCellStyle2;
		this.dgvEventos.Dock = System.Windows.Forms.DockStyle.Fill;
		this.dgvEventos.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
		this.dgvEventos.EnableHeadersVisualStyles = false;
		this.dgvEventos.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(41)))), ((int)(((byte)(81)))));
		this.dgvEventos.Location = new System.Drawing.Point(0, 0);
		this.dgvEventos.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		this.dgvEventos.Name = "dgvEventos";
		dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
		dataGridViewCellStyle3.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
		dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
		dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(160)))), ((int)(((byte)(177)))));
		dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		this.dgvEventos.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
		this.dgvEventos.RowHeadersVisible = false;
		this.dgvEventos.Size = new System.Drawing.Size(512, 418);
		this.dgvEventos.TabIndex = 0;
		// 
		// DataHora
		// 
		this.DataHora.DataPropertyName = "DataHora";
		this.DataHora.HeaderText = "Hora";
		this.DataHora.MaxInputLength = 20;
		this.DataHora.Name = "DataHora";
		this.DataHora.Width = 60;
		// 
		// Mensagem
		// 
		this.Mensagem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
		this.Mensagem.DataPropertyName = "Mensagem";
		this.Mensagem.HeaderText = "Mensagem";
		this.Mensagem.Name = "Mensagem";
		// 
		// Origem
		// 
		this.Origem.DataPropertyName = "Origem";
		this.Origem.HeaderText = "Origem";
		this.Origem.MaxInputLength = 100;
		this.Origem.Name = "Origem";
		// 
		// frmEventos
		// 
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.ClientSize = new System.Drawing.Size(512, 418);
		this.Controls.Add(this.dgvEventos);
		this.ForeColor = System.Drawing.Color.Black;
		this.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
		this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		this.MinimizeBox = false;
		this.Name = "frmEventos";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Text = "Eventos";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEventos_FormClosing);
		this.VisibleChanged += new System.EventHandler(this.frmEventos_VisibleChanged);
		((System.ComponentModel.ISupportInitialize)(this.dgvEventos)).EndInit();
		this.ResumeLayout(false);
	}

	#endregion
}
