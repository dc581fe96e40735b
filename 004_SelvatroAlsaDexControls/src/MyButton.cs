/*
 * Turns a WinForms Button into a control that paints everything itself: the parent's pixels behind
 * it for a see-through look, a rounded fill, a background image and an image that can both be
 * faded by an alpha value, and aligned, wrapping text. It has two modes, and IsRuntime picks
 * between them. When IsRuntime is false, mouse and key input behave like a normal button. When it
 * is true, the same input moves or resizes the control instead, and a dashed outline is drawn.
 * Setters that can be called from other threads marshal through Invoke, and every visual property
 * ends in Invalidate, so OnPaint always redraws from the current fields.
 */
using System.ComponentModel;
using System.Drawing.Imaging;
using Seldabex.Controls;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls {
    /// <summary>
    /// Adds resize and move editing on top of Button through the IControlXYHL and IVisibleEx
    /// contracts and the extension methods it calls on this, such as SetLocation,
    /// ContextMenuVerifyEx, DefinirCursorEx and RedimensionarControleEx.
    /// </summary>
    public class MyButton : Button, IControlXYHL, IVisibleEx {
        /// <summary>
        /// _enableDrag backs HabilitaDimensionar and _enableMove backs HabilitaArrastar; each is
        /// one half of the IsRuntime test.
        /// </summary>
        private bool _enableDrag, _enableMove;
        /// <summary>
        /// Both are captured in OnHandleCreated, after SetLocation has run.
        /// </summary>
        private Point _initialLocation;
        private Size _initialSize;
        /// <summary>
        /// Set in OnMouseDown while editing, in client coordinates, at the moment the left button
        /// goes down.
        /// </summary>
        protected Point mouseDownLocation;

        public event MouseEvents MyMouseEvent;

        /// <summary>
        /// Raised only through XYHLChangedInvoke, which skips the call when nobody has subscribed.
        /// </summary>
        public event XYHLDelegate XYHLChanged;

        public event MyMessage MessageEvent;

        public event BoolChanged DimensionaChanged;
        public event BoolChanged MoveChanged;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public System.ComponentModel.IContainer Components { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public ToolStripMenuItem meDimensionar { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public ToolStripMenuItem meMove { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        EdgeEnum mEdge;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public EdgeEnum Edge {
            get { return mEdge; }
            set { mEdge = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public bool Moving { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public bool Resizing { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsRuntime {
            get {
                // Editing mode needs both the enable flag and the matching active flag; for
                // example, Resizing true with HabilitaDimensionar false still leaves the button
                // clickable.
                return (HabilitaDimensionar && Resizing) || (HabilitaArrastar && Moving);
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public byte Alpha {
            get { return alpha; }
            // Returns early on an unchanged value, so setting the same alpha twice causes no
            // repaint; otherwise ImageAlpha runs, which by default only invalidates.
            set {
                if (alpha == value)
                    return;
                alpha = value;
                ImageAlpha();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool VisibleEx {
            get { return Visible; }
            set {
                // SetVisibleCore must run on the thread that owns the handle, so calls from other
                // threads are sent through Invoke.
                if (InvokeRequired) {
                    Invoke(new Action(() => SetVisibleCore(value)));
                    return;
                }
                SetVisibleCore(value);
            }
        }

        #region customizar
        [Category("Customs"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HabilitaDimensionar {
            get { return _enableDrag; }
            set {
                // Changing either enable flag re-runs ContextMenuVerifyEx so the context menu
                // follows the new state.
                _enableDrag = value;
                this.ContextMenuVerifyEx();
            }
        }

        [Category("Customs"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HabilitaArrastar {
            get { return _enableMove; }
            set {
                _enableMove = value;
                this.ContextMenuVerifyEx();
            }
        }

        [Category("Customs"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int BorderSize {
            get { return FlatAppearance.BorderSize; }
            set {
                // The border width lives in FlatAppearance, so this property and
                // FlatAppearance.BorderSize are the same value; DrawCustomThings reads it only
                // while the button is pressed.
                FlatAppearance.BorderSize = value;
                this.Invalidate();
            }
        }

        int borderRadius = 5;
        [Category("Customs"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int BorderRadius {
            get { return borderRadius; }
            set {
                // Clamped to the current height; for example, on a 40-pixel-high button, setting
                // 60 stores 40. Button_Resize clamps again whenever the height shrinks.
                if (value <= this.Height)
                    borderRadius = value;
                else
                    borderRadius = this.Height;
                // The area path depends on radius and border width, so it is recalculated before
                // the repaint.
                this.CalculateAreaPath();
                this.Invalidate();
            }
        }

        [Category("Customs"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BorderColor {
            get { return FlatAppearance.BorderColor; }
            set {
                FlatAppearance.BorderColor = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("Define o estilo das bordas do controle. Usa-se o sistema do Windows para desenhar esse estilo.")]
        public BorderStyle BorderStyle { get; set; }

        [Browsable(true)]
        [EditorBrowsable]
        [Category("Appearence")]
        public virtual int BorderWidth {
            get { return borderWidth; }
            set {
                borderWidth = value;
                this.CalculateAreaPath();
                this.Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public bool HasClickSubscribers { get { return _subsClick > 0 || _subsMouseClick > 0; } }
        private int _subsClick = 0, _subsMouseClick = 0;

        int borderWidth;
        Rectangle areaPath;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public Rectangle AreaPath { get { return areaPath; } set { areaPath = value; } }

        bool mouseIsHover, mouseIsPressed;
        /// <summary>
        /// Exposed read-only through MargemMouse.
        /// </summary>
        const int margemMouse = 8;
        public new string Text {
            get { return base.Text; }
            set {
                // Returns early when the text is unchanged, so no repaint and no cross-thread
                // Invoke happen.
                if (string.Equals(base.Text, value))
                    return;
                Texto(value);
            }
        }

        Font font = IMyControl.Font;
        [AmbientValue(null), Localizable(true)]
        public override Font Font { get => font ?? (font = IMyControl.Font); set => font = value; }

        [DefaultValue(true)]
        public new bool Enabled {
            get => base.Enabled;
            // Painting depends on Enabled (faded fill, no pressed border), so the set is followed
            // by Invalidate on the owning thread.
            set {
                if (InvokeRequired) {
                    this.Invoke(new Action(() => { base.Enabled = value; this.Invalidate(); }));
                    return;
                }
                base.Enabled = value;
                this.Invalidate();
            }
        }

        public override Image BackgroundImage {
            get => base.BackgroundImage;
            set {
                base.BackgroundImage = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Marshals to the UI thread when needed, because both base.Text and Invalidate touch the
        /// window handle.
        /// </summary>
        void Texto(string txt) {
            if (InvokeRequired) {
                this.Invoke(new Action(() => { base.Text = txt; this.Invalidate(); }));
                return;
            }
            base.Text = txt;
            this.Invalidate();
        }

        #endregion

        /// <summary>
        /// InitializeComponent runs first so its 150×40 size and colours are in place before the
        /// minimum size and the paint styles are applied.
        /// </summary>
        public MyButton() {
            InitializeComponent();
            MinimumSize = new Size(30, 30);
            Initialize();
        }

        private void Initialize() {
            // UserPaint makes OnPaint responsible for every pixel, ResizeRedraw repaints on every
            // size change, double buffering hides the layered drawing, and
            // SupportsTransparentBackColor allows a BackColor with alpha.
            this.SetStyle(ControlStyles.ResizeRedraw |
                 ControlStyles.UserPaint |
                 ControlStyles.OptimizedDoubleBuffer |
                 ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();
        }

        private void Button_Resize(object sender, EventArgs e) {
            // Keeps the invariant borderRadius ≤ Height after a shrink; growing the control does
            // not restore a larger radius that was clamped earlier.
            if (borderRadius > this.Height)
                borderRadius = this.Height;
        }

        protected override void OnVisibleChanged(EventArgs e) {
            base.OnVisibleChanged(e);
            // Position and menu state are only refreshed when the control becomes visible, not
            // when it is hidden.
            if (Visible) {
                this.SetLocation();
                this.ContextMenuVerifyEx();
            }
        }

        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);
            this.SetLocation();
            this.ContextMenuVerifyEx();
            _initialLocation = Location;
            _initialSize = Size;
        }

        protected override void OnKeyDown(KeyEventArgs e) {
            // Outside editing mode keys go to the normal Button handling; inside it they never
            // reach base.OnKeyDown.
            if (IsRuntime == false) {
                base.OnKeyDown(e);
                return;
            }
            // Escape leaves both editing modes, keeps the menu check marks in step when the items
            // still exist, and calls SetLocation.
            if (e.KeyCode == Keys.Escape) {//cancela
                Resizing = false;
                if (meDimensionar != null && !meDimensionar.IsDisposed)
                    meDimensionar.Checked = Resizing;
                Moving = false;
                if (meMove != null && !meMove.IsDisposed)
                    meMove.Checked = Moving;
                this.SetLocation();
                return;
            }
            // The step is 10 pixels by default, 1 with Shift and 3 with Ctrl; Shift is tested
            // first, so Shift+Ctrl gives 1.
            int inc = 10;
            if (e.Shift)
                inc = 1;
            else if (e.Control)
                inc = 3;
            if (e.KeyCode == Keys.Left) {
                // Moving wins over Resizing when both are set, so an arrow key never moves and
                // resizes in the same press.
                if (Moving)
                    Left -= inc;
                else if (Resizing)
                    Width -= inc;
            }
            else if (e.KeyCode == Keys.Right) {
                if (Moving)
                    Left += inc;
                else if (Resizing)
                    Width += inc;
            }
            else if (e.KeyCode == Keys.Up) {
                if (Moving)
                    Top -= inc;
                else if (Resizing)
                    Height -= inc;
            }
            else if (e.KeyCode == Keys.Down) {
                if (Moving)
                    Top += inc;
                else if (Resizing)
                    Height += inc;
            }
            // Repaints so the dashed editing outline follows the new bounds.
            if (Moving || Resizing)
                Invalidate();
        }
        protected override bool IsInputKey(Keys keyData) {
            // Marks the arrow keys as input keys so they reach OnKeyDown instead of moving focus
            // to another control; any modifier bits are masked off first.
            if ((keyData & Keys.KeyCode) == Keys.Left || (keyData & Keys.KeyCode) == Keys.Right ||
                (keyData & Keys.KeyCode) == Keys.Up || (keyData & Keys.KeyCode) == Keys.Down) {
                return true;
            }

            return base.IsInputKey(keyData);
        }
        /// <summary>
        /// Layers are drawn back to front: parent backdrop, rounded fill and border, background
        /// image, image, then text on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            var g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            OnPaintBackground(e);
            DrawCustomThings(g);
            DrawBackgroundImage(g);
            DrawImage(g);
            DrawText(g);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent) {
            if (Parent != null) {
                var bounds = new Rectangle(this.Location, this.Size);
                // The parent paints in its own coordinates, so shifting the origin by −Left, −Top
                // lands the parent's pixels under this control and gives a see-through look; the
                // bounds are expressed in parent coordinates to match.
                pevent.Graphics.TranslateTransform(-Left, -Top);
                var e = new PaintEventArgs(pevent.Graphics, bounds);
                this.InvokePaintBackground(Parent, e); // Parent paint background
                this.InvokePaint(Parent, e); // Parent paint
                // The translation is undone before OnPaint draws this control's own layers, which
                // use client coordinates.
                pevent.Graphics.TranslateTransform(Left, Top);
                return;
            }
            base.OnPaintBackground(pevent);
        }

        private void DrawCustomThings(Graphics graphics) {
            // When disabled, the fill uses BackColor at alpha 128, so the parent shows through at
            // about half strength.
            var backColor = Enabled ? BackColor : Color.FromArgb(128, BackColor);
            var rectBorder = ClientRectangle;
            // Width and height are shrunk by one pixel so the right and bottom edges of the
            // outline fall inside the client area.
            rectBorder.Width -= 1;
            rectBorder.Height -= 1;
            using (SolidBrush brush = new SolidBrush(backColor)) {
                graphics.FillRoundedRectangle(brush, rectBorder, borderRadius);
            }
            if (Enabled) {
                Color color;
                int borderSize = 0;
                // A border is drawn only while pressed: in MouseDownBackColor, or black when that
                // is empty, and with FlatAppearance.BorderSize, or 2 pixels when that is zero.
                // With the default BorderSize of 3, a press draws a 3-pixel outline.
                if (mouseIsPressed) {
                    if (FlatAppearance.MouseDownBackColor != Color.Empty)
                        color = FlatAppearance.MouseDownBackColor;
                    else
                        color = Color.Black;
                    if (FlatAppearance.BorderSize > 0)
                        borderSize = FlatAppearance.BorderSize;
                    else if (mouseIsPressed)
                        borderSize = 2;
                }
                else {
                    color = backColor;
                }
                if (borderSize > 0) {
                    using (var penBorder = new Pen(color, borderSize)) {
                        //- 1 para metade da linha ficar para dentro.
                        graphics.DrawRoundedRectangle(penBorder, rectBorder, borderRadius);
                    }
                }
            }

            // The dashed 1-pixel outline in IMyControl.Laranja marks editing mode and is drawn
            // whether or not the button is enabled.
            if (IsRuntime) {
                Color color = IMyControl.Laranja;
                using (var pen = new Pen(color, 1)) { //cor da borda
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    graphics.DrawRectangle(pen, rectBorder);
                }
            }
        }

        private void DrawBackgroundImage(Graphics graphics) {
            if (BackgroundImage == null)
                return;
            // The image is cast to Bitmap, so BackgroundImage must be a Bitmap. SetAlpha returns
            // the same object at alpha 255 and otherwise a new faded copy.
            var bitmap = SetAlpha((Bitmap)BackgroundImage);
            switch (BackgroundImageLayout) {
                case ImageLayout.Tile:
                    // Desenha uma imagem de fundo repetida da imagem no próprio tamanho.
                    using (TextureBrush brush = new TextureBrush(bitmap)) {
                        graphics.FillRectangle(brush, ClientRectangle);
                    }
                    break;
                case ImageLayout.Stretch:
                    // Desenha a imagem esticada para o tamanho do controle ignorando eventuais deformações da imagem original.
                    graphics.DrawImage(bitmap, ClientRectangle);
                    break;
                case ImageLayout.Zoom:
                    // Esta é a opção mais complicada de calcular o tamanho. A imagem ocupará o máximo 
                    // possível enquanto mantém suas proporções e fica centralizada no centro do controle. 
                    Size imageSize = bitmap.Size;
                    Size controlSize = ClientRectangle.Size;
                    float imageRatio = (float)imageSize.Width / (float)imageSize.Height;
                    float controlRatio = (float)controlSize.Width / (float)controlSize.Height;
                    Rectangle rectImg;
                    // Both branches keep the whole image inside the control, centred, leaving empty
                    // bands on the other side. Example: a 200×100 image in a 100×100 control has
                    // ratio 2 against 1, so it is drawn at (0, 25, 100, 50).
                    if (imageRatio < controlRatio) {
                        //Dimensiona com base na largura
                        int height = controlSize.Height;
                        int width = (int)(height * imageRatio);
                        int left = (controlSize.Width - width) / 2;
                        rectImg = new Rectangle(left, 0, width, height);
                    }
                    else {
                        //Dimensiona com base na altura
                        int width = controlSize.Width;
                        int height = (int)(width / imageRatio);
                        int top = (controlSize.Height - height) / 2;
                        rectImg = new Rectangle(0, top, width, height);
                    }
                    graphics.DrawImage(bitmap, rectImg);
                    break;
                case ImageLayout.Center:
                    // Desenha a imagem no tamanho natural mantendo dentro do centro do controle.
                    int x = (this.ClientRectangle.Width - bitmap.Width) / 2;
                    int y = (this.ClientRectangle.Height - bitmap.Height) / 2;
                    graphics.DrawImage(bitmap, x, y);
                    break;
                case ImageLayout.None:
                    // Como é no canto esquerdo-superior, não precisamos calcular nada.
                    graphics.DrawImage(bitmap, 0, 0);
                    break;
            }
            // Only the faded copy made by SetAlpha is disposed here; the property's own image is
            // never disposed by this method.
            if (!ReferenceEquals(bitmap, BackgroundImage))
                bitmap.Dispose();
        }

        private void DrawImage(Graphics graphics) {
            if (Image == null)
                return;
            int xIm = 0, yIm = 0;
            // The image is drawn at its natural size, and at alpha 255 no copy is made.
            var image = alpha == 255 ? Image : SetAlpha((Bitmap)Image);
            // Offsets are computed from the nine ContentAlignment values; any other value leaves
            // (0, 0). For example, MiddleCenter with a 16×16 image in a 150×40 client gives (67,
            // 12).
            switch (ImageAlign) {
                case ContentAlignment.TopLeft:
                    xIm = 0;
                    yIm = 0;
                    break;
                case ContentAlignment.TopCenter:
                    xIm = (ClientRectangle.Width - image.Width) / 2;
                    yIm = 0;
                    break;
                case ContentAlignment.TopRight:
                    xIm = ClientRectangle.Width - image.Width;
                    yIm = 0;
                    break;
                case ContentAlignment.MiddleLeft:
                    xIm = 0;
                    yIm = (ClientRectangle.Height - image.Height) / 2;
                    break;
                case ContentAlignment.MiddleCenter:
                    xIm = (ClientRectangle.Width - image.Width) / 2;
                    yIm = (ClientRectangle.Height - image.Height) / 2;
                    break;
                case ContentAlignment.MiddleRight:
                    xIm = ClientRectangle.Width - image.Width;
                    yIm = (ClientRectangle.Height - image.Height) / 2;
                    break;
                case ContentAlignment.BottomLeft:
                    xIm = 0;
                    yIm = ClientRectangle.Height - image.Height;
                    break;
                case ContentAlignment.BottomCenter:
                    xIm = (ClientRectangle.Width - image.Width) / 2;
                    yIm = ClientRectangle.Height - image.Height;
                    break;
                case ContentAlignment.BottomRight:
                    xIm = ClientRectangle.Width - image.Width;
                    yIm = ClientRectangle.Height - image.Height;
                    break;
            }
            Rectangle imageRect = new Rectangle(xIm, yIm, image.Width, image.Height);
            graphics.DrawImage(image, imageRect);
            // Disposes the faded copy only, as in DrawBackgroundImage.
            if (!ReferenceEquals(image, Image))
                image.Dispose();
        }
        private void DrawText(Graphics graphics) {
            // The text box is inset by Margin plus one pixel on each side; for example, a 150×40
            // client with a margin of 3 all round gives (4, 4, 142, 32).
            Rectangle contentArea = new Rectangle(this.ClientRectangle.Left + this.Margin.Left + 1,
                                                  this.ClientRectangle.Top + this.Margin.Top + 1,
                                                  this.ClientRectangle.Width - this.Margin.Horizontal - 2,
                                                  this.ClientRectangle.Height - this.Margin.Vertical - 2);
            // WordBreak lets long text wrap inside the box; the alignment bits come from
            // TextAlign.
            TextFormatFlags flags = TextFormatFlags.WordBreak | GetTextFormatFlags();
            TextRenderer.DrawText(graphics, Text, Font, contentArea, ForeColor, flags);
        }
        /// <summary>
        /// Computes the rectangle of the background image for each layout in decimal, so Zoom keeps
        /// fractional sizes, for example a 100×200 image in a 100×100 client gives ratio 0.5, so H
        /// = 100, L = 50, X = 25. Returns null when there is no background image.
        /// </summary>
        private XYHL ImageXYHL() {
            if (BackgroundImage == null)
                return null;
            var retorno = new XYHL();
            switch (this.BackgroundImageLayout) {
                case ImageLayout.Tile:
                    // Desenha uma imagem de fundo repetida da imagem no próprio tamanho.
                    retorno.X = (decimal)ClientRectangle.X;
                    retorno.Y = ClientRectangle.Y;
                    retorno.H = (decimal)ClientRectangle.Height;
                    retorno.L = (decimal)ClientRectangle.Width;
                    break;
                case ImageLayout.Stretch:
                    // Desenha a imagem esticada para o tamanho do controle ignorando eventuais deformações da imagem original.
                    retorno.X = this.ClientRectangle.X;
                    retorno.Y = this.ClientRectangle.Y;
                    retorno.H = this.ClientRectangle.Height;
                    retorno.L = this.ClientRectangle.Width;
                    break;
                case ImageLayout.Zoom:
                    // Esta é a opção mais complicada de calcular o tamanho. A imagem ocupará o máximo 
                    // possível enquanto mantém suas proporções e fica centralizada no centro do controle. 
                    Size imageSize = BackgroundImage.Size;
                    Size controlSize = this.ClientRectangle.Size;
                    decimal imageRatio = (decimal)imageSize.Width / imageSize.Height;
                    decimal controlRatio = (decimal)controlSize.Width / controlSize.Height;
                    if (imageRatio < controlRatio) {
                        //Dimensiona com base na largura
                        retorno.H = (decimal)controlSize.Height;
                        retorno.L = retorno.H * imageRatio;
                        retorno.X = ((decimal)controlSize.Width - retorno.L) / 2;
                        retorno.Y = 0;
                    }
                    else {
                        //Dimensiona com base na altura
                        retorno.X = 0;
                        retorno.L = (decimal)controlSize.Width;
                        retorno.H = retorno.L / imageRatio;
                        retorno.Y = ((decimal)controlSize.Height - retorno.H) / 2;
                    }
                    break;
                case ImageLayout.Center:
                    // Desenha a imagem no tamanho natural mantendo dentro do centro do controle.
                    retorno.X = (decimal)((this.ClientRectangle.Width - BackgroundImage.Width) / 2);
                    retorno.Y = (decimal)((this.ClientRectangle.Height - BackgroundImage.Height) / 2);
                    retorno.H = (decimal)BackgroundImage.Height;
                    retorno.L = (decimal)BackgroundImage.Width;
                    break;
                case ImageLayout.None:
                    // Como é no canto esquerdo-superior, não precisamos calcular nada.
                    retorno.X = 0;
                    retorno.Y = 0;
                    retorno.H = (decimal)BackgroundImage.Height;
                    retorno.L = (decimal)BackgroundImage.Width;
                    break;
            }
            return retorno;
        }
        /// <summary>
        /// Maps ContentAlignment to TextRenderer flags; Default already means top and left, so the
        /// left and top cases add no bit.
        /// </summary>
        private TextFormatFlags GetTextFormatFlags() {
            switch (TextAlign) {
                case ContentAlignment.TopLeft:
                    return TextFormatFlags.Default;
                case ContentAlignment.TopCenter:
                    return TextFormatFlags.HorizontalCenter;
                case ContentAlignment.TopRight:
                    return TextFormatFlags.Right;
                case ContentAlignment.MiddleLeft:
                    return TextFormatFlags.VerticalCenter;
                case ContentAlignment.MiddleCenter:
                    return TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                case ContentAlignment.MiddleRight:
                    return TextFormatFlags.Right | TextFormatFlags.VerticalCenter;
                case ContentAlignment.BottomLeft:
                    return TextFormatFlags.Bottom;
                case ContentAlignment.BottomCenter:
                    return TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom;
                case ContentAlignment.BottomRight:
                    return TextFormatFlags.Right | TextFormatFlags.Bottom;
                default:
                    return TextFormatFlags.Default;
            }
        }

        /// <summary>
        /// 255 is fully opaque and lets SetAlpha and DrawImage skip making a copy.
        /// </summary>
        byte alpha = 255;
        /// <summary>
        /// Called by the Alpha setter after the value changes; a derived class can override it, and
        /// the base version only repaints.
        /// </summary>
        protected virtual void ImageAlpha() { Invalidate(); }
        /// <summary>
        /// Returns a new bitmap that the caller owns and must dispose, except at alpha 255, where
        /// the input itself comes back.
        /// </summary>
        private Bitmap SetAlpha(Bitmap bmpIn) {
            if (alpha == 255f)
                return bmpIn;

            Bitmap bmpOut = new Bitmap(bmpIn.Width, bmpIn.Height);
            // The matrix keeps the red, green and blue channels and multiplies only alpha by this
            // factor; for example, alpha 128 gives about 0.502, so an opaque pixel comes out about
            // half transparent.
            float opacity = alpha / 255f;

            //Get Rectangle of Original Size
            Rectangle r = new Rectangle(0, 0, bmpIn.Width, bmpIn.Height);

            //Define new color matrix to adjust transparency
            ColorMatrix matrix = new ColorMatrix(new float[][]
            {
                                new float[] {1,0,0,0,0},
                                new float[] {0,1,0,0,0},
                                new float[] {0,0,1,0,0},
                                new float[] {0,0,0,opacity,0},
                                new float[] {0,0,0,0,1}
            });

            //Apply the color matrix to the image attributes
            System.Drawing.Imaging.ImageAttributes imgAttribute = new System.Drawing.Imaging.ImageAttributes();
            imgAttribute.SetColorMatrix(matrix,
                           System.Drawing.Imaging.ColorMatrixFlag.Default,
                           System.Drawing.Imaging.ColorAdjustType.Bitmap);
            // Drawing through the image attributes applies the alpha scaling into the blank target
            // bitmap, pixel for pixel, at the original size.
            using (Graphics g = Graphics.FromImage(bmpOut))
                g.DrawImage(bmpIn, r, r.X, r.Y, r.Width, r.Height, GraphicsUnit.Pixel, imgAttribute);

            return bmpOut;
        }
        /// <summary>
        /// Called on every mouse move, in both modes, before the mode check.
        /// </summary>
        protected virtual void DefinirCursor(MouseEventArgs e) {
            this.DefinirCursorEx(e);
        }
        protected virtual void RedimensionarControle(MouseEventArgs e) {
            // Layout is suspended while the extension changes bounds, so child layout runs once,
            // on ResumeLayout.
            this.SuspendLayout();
            this.RedimensionarControleEx(e);
            this.ResumeLayout();
        }

        /// <summary>
        /// Hides Button.Click only to count subscribers for HasClickSubscribers; adding and
        /// removing still go to the base event.
        /// </summary>
        public new event EventHandler Click {
            add {
                _subsClick++;
                base.Click += value;
            }
            remove {
                _subsClick--;
                base.Click -= value;

            }
        }

        public new event MouseEventHandler MouseClick {
            add {
                _subsMouseClick++;
                base.MouseClick += value;
            }
            remove {
                _subsMouseClick--;
                base.MouseClick -= value;

            }
        }
        private MouseEventArgs mouseEvent;
        /// <summary>
        /// Only the left button raises MouseClick; clicks with other buttons are dropped.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                base.OnMouseClick(e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            // In normal mode only the left button is handled; the pressed look is set only when
            // enabled, but MouseDown is raised either way.
            if (IsRuntime == false) {
                if (e.Button == MouseButtons.Left) {
                    if (Enabled) {
                        mouseIsPressed = true;
                    }
                    base.OnMouseDown(e);
                }
                return;
            }
            if (e.Button == MouseButtons.Left) {
                // In editing mode the mouse is captured so moves keep arriving outside the bounds,
                // and no MouseDown event is raised.
                Capture = true;
                Point point = Control.MousePosition;
                Point mouseDown = this.PointToClient(point);
                mouseDownLocation = mouseDown;
            }
        }
        protected override void OnMouseMove(MouseEventArgs e) {
            DefinirCursor(e);
            if (IsRuntime == false) {
                base.OnMouseMove(e);
                return;
            }
            // Resizing needs both the capture taken in OnMouseDown and an edge chosen in Edge.
            if (Capture && mEdge != EdgeEnum.NaoDefinido) {
                RedimensionarControle(e);
            }
        }
        protected override void OnMouseUp(MouseEventArgs e) {
            // In editing mode, releasing the left button ends the capture, which stops OnMouseMove
            // from resizing; no MouseUp event is raised.
            if (IsRuntime) {
                if (e.Button == MouseButtons.Left) {
                    Capture = false;
                }
                return;
            }
            if (e.Button == MouseButtons.Left) {
                // The pressed look is cleared even when disabled, but MouseUp is raised only when
                // enabled.
                mouseIsPressed = false;
                if (e.Button == MouseButtons.Left && Enabled) {
                    base.OnMouseUp(e);
                }
            }
        }
        protected override void OnMouseLeave(EventArgs e) {
            if (IsRuntime == false) {
                mouseIsHover = false;
                base.OnMouseLeave(e);
                return;
            }
            // Resetting the edge means OnMouseMove will not resize again until an edge is set
            // anew.
            mEdge = EdgeEnum.NaoDefinido;
        }
        protected override void OnMouseHover(EventArgs e) {
            if (IsRuntime == false) {
                mouseIsHover = true;
                base.OnMouseHover(e);
            }
        }

        public int MargemMouse { get { return margemMouse; } }
        public void XYHLChangedInvoke(XYHL p) {
            if (XYHLChanged != null) {
                XYHLChanged(p);
            }
        }

        /// <summary>
        /// Matches the EventHandler signature so it can be wired to a menu item; the work is done
        /// by the MenuMoveClick extension on this control.
        /// </summary>
        public void MenuMoveClick(object sender, EventArgs e) {
            this.MenuMoveClick();
        }

        public void MenuDimensionarClick(object sender, EventArgs e) {
            this.MenuDimensionarClick();
        }

        protected override void Dispose(bool disposing) {
            // Disposes the Container created in InitializeComponent along with any components
            // added to it.
            if (disposing && (Components != null)) {
                Components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the starting look: base blue background, white text, flat style with a 3-pixel
        /// border size, 150×40 size, and the resize handler that keeps the radius clamped.
        /// </summary>
        private void InitializeComponent() {
            Components = new Container();
            SuspendLayout();
            BackColor = IMyControl.AzulBase;
            BorderColor = Color.Empty;
            FlatAppearance.BorderSize = 3;
            ForeColor = Color.White;
            FlatStyle = FlatStyle.Flat;
            Size = new Size(150, 40);
            UseVisualStyleBackColor = false;
            Resize += new EventHandler(Button_Resize);
            ResumeLayout(false);
        }
    }
}
