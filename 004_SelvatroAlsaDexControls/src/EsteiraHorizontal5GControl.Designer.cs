using System.Drawing;
using System.Windows.Forms;
using Seldabex.Controls;

namespace Selvatro.AlsaDex.Controls;

partial class EsteiraHorizontal5GControl
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EsteiraHorizontal5GControl));
        imgBase = new MyPictureBox();
        imgStatus = new MyPictureBox();
        imgPlay = new MyPictureBox();
        ((System.ComponentModel.ISupportInitialize)imgBase).BeginInit();
        imgBase.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)imgStatus).BeginInit();
        ((System.ComponentModel.ISupportInitialize)imgPlay).BeginInit();
        SuspendLayout();
        // 
        // imgBase
        // 
        imgBase.Alpha = 255;
        imgBase.BackColor = Color.Transparent;
        imgBase.BackgroundImage = (Image)resources.GetObject("imgBase.BackgroundImage");
        imgBase.BackgroundImageLayout = ImageLayout.Zoom;
        imgBase.Controls.Add(imgStatus);
        imgBase.Controls.Add(imgPlay);
        imgBase.Dock = DockStyle.Fill;
        imgBase.HabilitaDimensionar = false;
        imgBase.Image = (Image)resources.GetObject("imgBase.Image");
        imgBase.ImageIndex = null;
        imgBase.Imagens = null;
        imgBase.Location = new Point(3, 3);
        imgBase.MaximumFontSize = 72;
        imgBase.MinimumFontSize = 4;
        imgBase.Name = "imgBase";
        imgBase.Size = new Size(950, 64);
        imgBase.SizeMode = PictureBoxSizeMode.Zoom;
        imgBase.TabIndex = 2;
        imgBase.TabStop = false;
        imgBase.TextLocation = new Point(0, 0);
        imgBase.TextShow = false;
        imgBase.VisibleEx = true;
        // 
        // imgStatus
        // 
        imgStatus.Alpha = 255;
        imgStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        imgStatus.BackColor = Color.Transparent;
        imgStatus.BackgroundImage = (Image)resources.GetObject("imgStatus.BackgroundImage");
        imgStatus.BackgroundImageLayout = ImageLayout.Zoom;
        imgStatus.HabilitaDimensionar = false;
        imgStatus.Image = (Image)resources.GetObject("imgStatus.Image");
        imgStatus.ImageIndex = null;
        imgStatus.Imagens = null;
        imgStatus.Location = new Point(761, 30);
        imgStatus.MaximumFontSize = 72;
        imgStatus.MinimumFontSize = 4;
        imgStatus.Name = "imgStatus";
        imgStatus.Size = new Size(30, 30);
        imgStatus.SizeMode = PictureBoxSizeMode.Zoom;
        imgStatus.TabIndex = 3;
        imgStatus.TabStop = false;
        imgStatus.TextLocation = new Point(0, 0);
        imgStatus.TextShow = false;
        imgStatus.VisibleEx = true;
        // 
        // imgPlay
        // 
        imgPlay.Alpha = 255;
        imgPlay.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        imgPlay.BackColor = Color.Transparent;
        imgPlay.BackgroundImage = (Image)resources.GetObject("imgPlay.BackgroundImage");
        imgPlay.BackgroundImageLayout = ImageLayout.Zoom;
        imgPlay.HabilitaDimensionar = false;
        imgPlay.Image = (Image)resources.GetObject("imgPlay.Image");
        imgPlay.ImageIndex = null;
        imgPlay.Imagens = null;
        imgPlay.Location = new Point(795, 30);
        imgPlay.MaximumFontSize = 72;
        imgPlay.MinimumFontSize = 4;
        imgPlay.Name = "imgPlay";
        imgPlay.Size = new Size(30, 30);
        imgPlay.SizeMode = PictureBoxSizeMode.Zoom;
        imgPlay.TabIndex = 4;
        imgPlay.TabStop = false;
        imgPlay.TextLocation = new Point(0, 0);
        imgPlay.TextShow = false;
        imgPlay.VisibleEx = true;
        imgPlay.MouseClick += imgPlay_MouseClick;
        // 
        // EsteiraHorizontal5GControl
        // 
        AutoScaleMode = AutoScaleMode.None;
        Controls.Add(imgBase);
        Font = new Font("Roboto", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
        Name = "EsteiraHorizontal5GControl";
        Size = new Size(956, 70);
        ((System.ComponentModel.ISupportInitialize)imgBase).EndInit();
        imgBase.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)imgStatus).EndInit();
        ((System.ComponentModel.ISupportInitialize)imgPlay).EndInit();
        ResumeLayout(false);
    }

    private MyPictureBox imgBase;
    private MyPictureBox imgStatus;
    private MyPictureBox imgPlay;
}
