namespace Selvatro.AlsaDex.Controls
{
    public partial class SelvatroAlternancia2Rotulos
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tglSelvatro = new SelvatroCheckBox();
            this.leftLbl = new MyLabel();
            this.rightLbl = new MyLabel();
            this.SuspendLayout();
            // 
            // tglSelvatro
            // 
            this.tglSelvatro.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.tglSelvatro.BackColor = System.Drawing.Color.Transparent;
            this.tglSelvatro.Location = new System.Drawing.Point(124, 3);
            this.tglSelvatro.MinimumSize = new System.Drawing.Size(51, 30);
            this.tglSelvatro.Name = "tglSelvatro";
            this.tglSelvatro.OffToggleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(41)))), ((int)(((byte)(81)))));
            this.tglSelvatro.OnToggleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(41)))), ((int)(((byte)(81)))));
            this.tglSelvatro.Size = new System.Drawing.Size(54, 30);
            this.tglSelvatro.SliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(212)))), ((int)(((byte)(249)))));
            this.tglSelvatro.TabIndex = 0;
            this.tglSelvatro.Text = "selvatroToggle1";
            this.tglSelvatro.UseVisualStyleBackColor = false;
            this.tglSelvatro.MouseClick += Toggle_MouseClick;
            // 
            // leftLbl
            // 
            this.leftLbl.AlphaForDisabled = 50;
            this.leftLbl.BackColor = System.Drawing.Color.Transparent;
            this.leftLbl.HabilitaCalcularFonte = true;
            this.leftLbl.HabilitaDimensionar = false;
            this.leftLbl.Location = new System.Drawing.Point(3, 3);
            this.leftLbl.MaximumFontSize = 72;
            this.leftLbl.MinimumFontSize = 4;
            this.leftLbl.MinimumSize = new System.Drawing.Size(20, 10);
            this.leftLbl.Name = "leftLbl";
            this.leftLbl.Size = new System.Drawing.Size(110, 32);
            this.leftLbl.TabIndex = 1;
            this.leftLbl.Text = "Esquerda";
            // 
            // rightLbl
            // 
            this.rightLbl.HabilitaCalcularFonte = true;
            this.rightLbl.HabilitaDimensionar = false;
            this.rightLbl.Location = new System.Drawing.Point(195, 3);
            this.rightLbl.MaximumFontSize = 72;
            this.rightLbl.MinimumFontSize = 4;
            this.rightLbl.MinimumSize = new System.Drawing.Size(20, 10);
            this.rightLbl.Name = "rightLbl";
            this.rightLbl.Size = new System.Drawing.Size(110, 32);
            this.rightLbl.TabIndex = 2;
            this.rightLbl.Text = "Direita";
            // 
            // SelvatroAlternancia2Rotulos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.rightLbl);
            this.Controls.Add(this.leftLbl);
            this.Controls.Add(this.tglSelvatro);
            this.Font = new System.Drawing.Font("Roboto", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "SelvatroAlternancia2Rotulos";
            this.Size = new System.Drawing.Size(316, 37);
            this.ResumeLayout(false);
        }

        #endregion

        private SelvatroCheckBox tglSelvatro;
        private MyLabel leftLbl;
        private MyLabel rightLbl;
    }
}
