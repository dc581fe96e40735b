namespace Selvatro.AlsaDex.Controls
{
  partial class EsteiraControl
  {
    private System.ComponentModel.IContainer components = null;
    private MyPictureBox imgBase;
    private MyPictureBox imgStatus;
    private MyPictureBox imgPlay;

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
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EsteiraControl));
      imgBase = new MyPictureBox();
      imgPlay = new MyPictureBox();
      imgStatus = new MyPictureBox();
      ((System.ComponentModel.ISupportInitialize)imgBase).BeginInit();
      imgBase.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)imgPlay).BeginInit();
      ((System.ComponentModel.ISupportInitialize)imgStatus).BeginInit();
      SuspendLayout();
      // 
      // imgBase
      // 
      imgBase.Alpha = 255;
      imgBase.BackColor = Color.Transparent;
      imgBase.BackgroundImage = (Image)resources.GetObject("imgBase.BackgroundImage");
      imgBase.BackgroundImageLayout = ImageLayout.Zoom;
      imgBase.Controls.Add(imgPlay);
      imgBase.Controls.Add(imgStatus);
      imgBase.Dock = DockStyle.Fill;
      imgBase.Image = (Image)resources.GetObject("imgBase.Image");
      imgBase.ImageIndex = null;
      imgBase.Imagens = null;
      imgBase.Location = new Point(3, 3);
      imgBase.Name = "imgBase";
      imgBase.Size = new Size(354, 218);
      imgBase.SizeMode = PictureBoxSizeMode.Zoom;
      imgBase.TabIndex = 2;
      imgBase.TabStop = false;
      imgBase.TextLocation = new Point(0, 0);
      imgBase.TextShow = false;
      imgBase.VisibleEx = true;
      // 
      // imgPlay
      // 
      imgPlay.Alpha = 255;
      imgPlay.BackColor = Color.Transparent;
      imgPlay.BackgroundImage = (Image)resources.GetObject("imgPlay.BackgroundImage");
      imgPlay.BackgroundImageLayout = ImageLayout.Zoom;
      imgPlay.Image = (Image)resources.GetObject("imgPlay.Image");
      imgPlay.ImageIndex = null;
      imgPlay.Imagens = null;
      imgPlay.Location = new Point(230, 92);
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
      // imgStatus
      // 
      imgStatus.Alpha = 255;
      imgStatus.BackColor = Color.Transparent;
      imgStatus.BackgroundImage = (Image)resources.GetObject("imgStatus.BackgroundImage");
      imgStatus.BackgroundImageLayout = ImageLayout.Zoom;
      imgStatus.Image = (Image)resources.GetObject("imgStatus.Image");
      imgStatus.ImageIndex = null;
      imgStatus.Imagens = null;
      imgStatus.Location = new Point(196, 111);
      imgStatus.Name = "imgStatus";
      imgStatus.Size = new Size(30, 30);
      imgStatus.SizeMode = PictureBoxSizeMode.Zoom;
      imgStatus.TabIndex = 3;
      imgStatus.TabStop = false;
      imgStatus.TextLocation = new Point(0, 0);
      imgStatus.TextShow = false;
      imgStatus.VisibleEx = true;
      // 
      // EsteiraControl
      // 
      AutoScaleMode = AutoScaleMode.None;
      BackColor = Color.Transparent;
      Controls.Add(imgBase);
      Font = new Font("Roboto", 19F, FontStyle.Regular, GraphicsUnit.Pixel);
      ForeColor = Color.Black;
      HabilitaArrastar = true;
      Name = "EsteiraControl";
      Padding = new Padding(3);
      Size = new Size(360, 224);
      ((System.ComponentModel.ISupportInitialize)imgBase).EndInit();
      imgBase.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)imgPlay).EndInit();
      ((System.ComponentModel.ISupportInitialize)imgStatus).EndInit();
      ResumeLayout(false);
    }
  }
}
