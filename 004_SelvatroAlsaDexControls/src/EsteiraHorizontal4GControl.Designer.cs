namespace Selvatro.AlsaDex.Controls
{
    partial class EsteiraHorizontal4GControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EsteiraHorizontal4GControl));
            this.imgBase = new MyPictureBox();
            this.imgStatus = new MyPictureBox();
            this.imgPlay = new MyPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.imgBase)).BeginInit();
            this.imgBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPlay)).BeginInit();
            this.SuspendLayout();
            // 
            // imgBase
            // 
            this.imgBase.Alpha = 255;
            this.imgBase.BackColor = System.Drawing.Color.Transparent;
            this.imgBase.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgBase.BackgroundImage")));
            this.imgBase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgBase.Controls.Add(this.imgStatus);
            this.imgBase.Controls.Add(this.imgPlay);
            this.imgBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgBase.Image = ((System.Drawing.Image)(resources.GetObject("imgBase.Image")));
            this.imgBase.ImageIndex = null;
            this.imgBase.Imagens = null;
            this.imgBase.Location = new System.Drawing.Point(3, 3);
            this.imgBase.Name = "imgBase";
            this.imgBase.Size = new System.Drawing.Size(777, 64);
            this.imgBase.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgBase.TabIndex = 2;
            this.imgBase.TabStop = false;
            this.imgBase.TextLocation = new System.Drawing.Point(0, 0);
            this.imgBase.TextShow = false;
            this.imgBase.VisibleEx = true;
            // 
            // imgStatus
            // 
            this.imgStatus.Alpha = 255;
            this.imgStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.imgStatus.BackColor = System.Drawing.Color.Transparent;
            this.imgStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgStatus.BackgroundImage")));
            this.imgStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgStatus.HabilitaDimensionar = false;
            this.imgStatus.Image = ((System.Drawing.Image)(resources.GetObject("imgStatus.Image")));
            this.imgStatus.ImageIndex = null;
            this.imgStatus.Imagens = null;
            this.imgStatus.Location = new System.Drawing.Point(588, 30);
            this.imgStatus.Name = "imgStatus";
            this.imgStatus.Size = new System.Drawing.Size(30, 30);
            this.imgStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgStatus.TabIndex = 3;
            this.imgStatus.TabStop = false;
            this.imgStatus.TextLocation = new System.Drawing.Point(0, 0);
            this.imgStatus.TextShow = false;
            this.imgStatus.VisibleEx = true;
            // 
            // imgPlay
            // 
            this.imgPlay.Alpha = 255;
            this.imgPlay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.imgPlay.BackColor = System.Drawing.Color.Transparent;
            this.imgPlay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgPlay.BackgroundImage")));
            this.imgPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgPlay.Image = ((System.Drawing.Image)(resources.GetObject("imgPlay.Image")));
            this.imgPlay.ImageIndex = null;
            this.imgPlay.Imagens = null;
            this.imgPlay.Location = new System.Drawing.Point(634, 30);
            this.imgPlay.Name = "imgPlay";
            this.imgPlay.Size = new System.Drawing.Size(30, 30);
            this.imgPlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgPlay.TabIndex = 4;
            this.imgPlay.TabStop = false;
            this.imgPlay.TextLocation = new System.Drawing.Point(0, 0);
            this.imgPlay.TextShow = false;
            this.imgPlay.VisibleEx = true;
            this.imgPlay.MouseClick += new System.Windows.Forms.MouseEventHandler(this.imgPlay_MouseClick);
            // 
            // EsteiraHorizontalControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.imgBase);
            this.Font = new System.Drawing.Font("Roboto", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.HabilitaDimensionar = false;
            this.Name = "EsteiraHorizontalControl";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(783, 70);
            ((System.ComponentModel.ISupportInitialize)(this.imgBase)).EndInit();
            this.imgBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPlay)).EndInit();
            this.ResumeLayout(false);

        }

        private MyPictureBox imgBase;
        private MyPictureBox imgStatus;
        private MyPictureBox imgPlay;
    }
}
