using System.ComponentModel;
using System.Drawing.Imaging;
using Seldabex.Controls;

namespace Selvatro.AlsaDex.Controls
{
    /// <summary>
    /// PictureBox that switches between a list of images (Imagens, ImageIndex, each with a
    /// description shown as its tooltip), draws its image with an opacity (Alpha, or
    /// AlphaForDisabled when disabled), may show its Text at TextLocation, has rounded corners and
    /// can be moved and resized by the user at run time (HabilitaArrastar, HabilitaDimensionar).
    /// </summary>
    public class MyPictureBox : PictureBox, IControlXYHL, IVisibleEx
    {
        private int? imageIndex;
        private byte alpha = 255;
        private bool habilitaArrastar, habilitaDimensionar, textShow;
        private Point textLocation;
        private Point mouseDownLocation;
        private readonly List<string> descricoes = [];

        public event XYHLDelegate? XYHLChanged;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Image>? Imagens { get; set; }

        /// <summary>Index into Imagens of the image shown; null leaves Image as set.</summary>
        public int? ImageIndex
        {
            get => imageIndex;
            set
            {
                imageIndex = value;
                if (value is not int i || Imagens is null || i < 0 || i >= Imagens.Count) return;
                Image = Imagens[i];
                string descricao = i < descricoes.Count ? descricoes[i] : string.Empty;
                AccessibleDescription = descricao;
                if (!string.IsNullOrEmpty(descricao)) SelvatroForm.SetToolTip(this, descricao);
            }
        }

        /// <summary>Puts <paramref name="imagem"/> at <paramref name="indice"/> of Imagens (at its end when past it).</summary>
        public void ImageInsert(int indice, Image imagem, string descricao = "")
        {
            Imagens ??= [];
            indice = Math.Max(0, Math.Min(indice, Imagens.Count));
            Imagens.Insert(indice, imagem);
            descricoes.Insert(Math.Min(indice, descricoes.Count), descricao);
            if (imageIndex is null) ImageIndex = indice;
        }

        [Category("Customs")]
        public byte Alpha
        {
            get => alpha;
            set { alpha = value; Invalidate(); }
        }

        [Category("Customs")]
        public byte AlphaForDisabled { get; set; } = 50;

        /// <summary>0 to 100, applied on top of Alpha.</summary>
        [Category("Customs")]
        public int Opacity { get; set; } = 100;

        [Category("Customs")]
        public float MinimumFontSize { get; set; } = 4;

        [Category("Customs")]
        public float MaximumFontSize { get; set; } = 72;

        [Category("Customs")]
        public bool TextShow
        {
            get => textShow;
            set { textShow = value; Invalidate(); }
        }

        [Category("Customs")]
        public Point TextLocation
        {
            get => textLocation;
            set { textLocation = value; Invalidate(); }
        }

        [Category("Customs")]
        public RectangleEdgeFilter BorderEdges { get; set; } = RectangleEdgeFilter.All;

        [Category("Customs")]
        public int BorderRadius { get; set; }

        [Category("Customs")]
        public int BorderWidth { get; set; }

        [Category("Customs")]
        public bool HabilitaArrastar
        {
            get => habilitaArrastar;
            set { habilitaArrastar = value; this.ContextMenuVerifyEx(); }
        }

        [Category("Customs")]
        public bool HabilitaDimensionar
        {
            get => habilitaDimensionar;
            set { habilitaDimensionar = value; this.ContextMenuVerifyEx(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool VisibleEx
        {
            get => Visible;
            set
            {
                if (InvokeRequired) Invoke(new Action(() => Visible = value));
                else Visible = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Moving { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Resizing { get; set; }
        /// <summary>True while the user moves or resizes the control.</summary>
        [Browsable(false)]
        public bool IsRuntime => (HabilitaArrastar && Moving) || (HabilitaDimensionar && Resizing);
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EdgeEnum Edge { get; set; }
        [Browsable(false)]
        public int MargemMouse => 8;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle AreaPath { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IContainer Components { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStripMenuItem meDimensionar { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStripMenuItem meMove { get; set; }
        public void XYHLChangedInvoke(XYHL p) => XYHLChanged?.Invoke(p);

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (IsRuntime && e.Button == MouseButtons.Left)
            {
                Capture = true;
                mouseDownLocation = e.Location;
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            this.DefinirCursorEx(e);
            if (IsRuntime && Capture)
            {
                if (Moving) Location = new Point(Left + e.X - mouseDownLocation.X, Top + e.Y - mouseDownLocation.Y);
                else if (Edge != EdgeEnum.NaoDefinido) this.RedimensionarControleEx(e);
                return;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (IsRuntime)
            {
                Capture = false;
                this.SetLocation();
                return;
            }
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            var g = pe.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using var path = GraphicsExtensions.RoundedPath(ClientRectangle, BorderRadius, BorderEdges);
            if (BorderRadius > 0) g.SetClip(path);
            float opacidade = (Enabled ? alpha : AlphaForDisabled) / 255f * Math.Max(0, Math.Min(100, Opacity)) / 100f;
            if (opacidade >= 1f)
            {
                base.OnPaint(pe);
            }
            else
            {
                // The image is drawn through a colour matrix that scales only its alpha.
                var imagem = Image;
                if (imagem != null)
                {
                    using var atributos = new ImageAttributes();
                    atributos.SetColorMatrix(new ColorMatrix { Matrix33 = opacidade });
                    var destino = AreaImagem(imagem);
                    g.DrawImage(imagem, destino, 0, 0, imagem.Width, imagem.Height, GraphicsUnit.Pixel, atributos);
                }
            }
            if (textShow && !string.IsNullOrEmpty(Text))
                TextRenderer.DrawText(g, Text, Font, textLocation, ForeColor);
            if (BorderWidth > 0)
            {
                g.ResetClip();
                using var pen = new Pen(ForeColor, BorderWidth);
                g.DrawPath(pen, path);
            }
            if (IsRuntime)
            {
                using var pen = new Pen(IMyControl.Laranja) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };
                g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }

        /// <summary>Where the image falls in the control for the current SizeMode.</summary>
        private Rectangle AreaImagem(Image imagem)
        {
            var area = ClientRectangle;
            switch (SizeMode)
            {
                case PictureBoxSizeMode.StretchImage:
                    return area;
                case PictureBoxSizeMode.CenterImage:
                    return new Rectangle((area.Width - imagem.Width) / 2, (area.Height - imagem.Height) / 2, imagem.Width, imagem.Height);
                case PictureBoxSizeMode.Zoom:
                    float escala = Math.Min((float)area.Width / imagem.Width, (float)area.Height / imagem.Height);
                    int l = (int)(imagem.Width * escala), h = (int)(imagem.Height * escala);
                    return new Rectangle((area.Width - l) / 2, (area.Height - h) / 2, l, h);
                default:
                    return new Rectangle(0, 0, imagem.Width, imagem.Height);
            }
        }
    }
}
