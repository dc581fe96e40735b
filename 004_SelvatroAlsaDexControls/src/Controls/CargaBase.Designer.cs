using Seldabex.Controls;

namespace Selvatro.AlsaDex.Controls.Controls
{
    partial class CargaBase
    {
        protected System.Windows.Forms.Panel pnlLateral;
        protected MyLabel lblMaterial, lblTeorico, lblEfetivo, lblTempo;
        protected MyPictureBox imgBase, imgSimbolo, imgStatus, imgSet, imgPause;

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

        #region C√≥digo gerado pelo Windows Form Designer

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CargaCimento));
            SuspendLayout();
            // 
            // CargaBase
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Font = new System.Drawing.Font("Roboto", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            Name = "CargaBase";
            DoubleClick += Info_Click;
            ResumeLayout(false);
        }

        #endregion
    }
}
