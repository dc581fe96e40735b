/*
 * Draws a CheckBox as a pill-shaped switch. OnPaint fills the background, draws a rounded slider
 * track, and paints a round knob at the right end when checked, or at the left end with a border
 * when unchecked. GetFigurePath must run before the other geometry helpers on each paint, because
 * it sets toggleSize, which the track and both knob rectangles read. CheckParent runs at
 * construction and on every parent change; it caches a PictureBox parent's image so the switch can
 * copy the part behind it as background. Mouse input is dropped while AllowUserChange is false,
 * and always for the right button.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Seldabex.Controls;

namespace Selvatro.AlsaDex.Controls
{
    public class SelvatroCheckBox : CheckBox, ICheckBox, IEnabled, ITag
    {
        #region Local Variables

        /// <summary>
        /// Defines the <see cref="toggleSize" />
        /// </summary>
        private int toggleSize;

        /// <summary>
        /// Defines the <see cref="onToggleColor" />
        /// </summary>
        private Color onToggleColor = IMyControl.AzulBase;

        /// <summary>
        /// Defines the <see cref="sliderColor" />
        /// </summary>
        private Color sliderColor = Color.FromArgb(255, 225, 212, 249);

        /// <summary>
        /// Defines the <see cref="offToggleColor" />
        /// </summary>
        private Color offToggleColor = Color.White;

        /// <summary>
        /// Defines the <see cref="onShadow" />
        /// </summary>
        private Color onShadow = Color.FromArgb(10, 10, 10);

        /// <summary>
        /// Defines the <see cref="offShadow" />
        /// </summary>
        private Color offShadow = Color.FromArgb(200, 200, 200);

        /// <summary>
        /// Defines the <see cref="parentIsPictureBox" />
        /// </summary>
        private bool parentIsPictureBox;

        /// <summary>
        /// Defines the <see cref="parentImage" />
        /// </summary>
        private Image? parentImage;

        /// <summary>
        /// Defines the <see cref="_allowUserChange" />
        /// </summary>
        private bool _allowUserChange = true;

        /// <summary>
        /// Defines the _borderWidth
        /// </summary>
        private readonly int borderWidth = 1;

        /// <summary>
        /// Defines the _buttonMargin
        /// </summary>
        private readonly int buttonMargin = 1;

        #endregion

        /// <summary>
        /// Parent is still null during construction, so this CheckParent call leaves parentImage
        /// null; OnParentChanged fills it once the control is placed.
        /// </summary>
        public SelvatroCheckBox()
        {
            this.MinimumSize = new Size(34, 20);
            this.AutoSize = false;
            CheckParent();
        }

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether AllowUserChange
        /// </summary>
        [Bindable(true)]
        [DefaultValue(true)]
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Gets or sets whether the user can change the value of the button or not")]
        public bool AllowUserChange
        {
            get
            {
                return _allowUserChange;
            }
            set
            {
                // Read only by the three mouse overrides, so a change takes effect on the next
                // press without a repaint.
                _allowUserChange = value;
            }
        }

        /// <summary>
        /// As an auto-property override, the value is stored here and never passed to the base
        /// CheckBox's AutoSize; the constructor sets it to false.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
        public override bool AutoSize { get; set; }

        #region Color

        /// <summary>
        /// Gets or sets the OffToggleColor
        /// </summary>
        [Category("Appearance")]
        public Color OffToggleColor
        {
            get => offToggleColor;
            // Each colour setter repaints at once through Invalidate.
            set
            {
                offToggleColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the SliderColor
        /// </summary>
        [Category("Appearance")]
        public Color SliderColor
        {
            get => sliderColor;
            set
            {
                sliderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the OnToggleColor
        /// </summary>
        [Category("Appearance")]
        public Color OnToggleColor
        {
            get => onToggleColor;
            set
            {
                onToggleColor = value;
                Invalidate();
            }
        }
        #endregion

        [Bindable(true), SettingsBindable(true)]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        new public bool Checked
        {
            get { return base.Checked; }
            // Returning when the value is unchanged avoids a repaint and a redundant
            // CheckedChanged. Otherwise the base setter, which raises CheckedChanged, runs on the
            // UI thread through Invoke when called from another thread.
            set
            {
                if (base.Checked == value)
                {
                    return;
                }

                if (this.InvokeRequired)
                {
                    this.Invoke(() => { base.Checked = value; });
                }
                else
                {
                    base.Checked = value;
                }

                Invalidate();
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new bool VisibleEx
        {
            // Reads base.Visible but writes through SetVisibleCore, marshalled to the UI thread
            // when needed.
            get
            {
                return base.Visible;
            }

            set
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(() => { this.SetVisibleCore(value); });
                }
                else
                {
                    this.SetVisibleCore(value);
                }
            }
        }
        #endregion

        #region Methods
        GraphicsPath GetFigurePath()
        {
            // Worked example at 54 x 30: arc size 29 and toggleSize 25; the left arc is (0, 0, 29,
            // 29) and the right arc is (23, 0, 29, 29).
            var _arcSize = Height - 1;

            // This field is read by GetSliderPath, ToggleLeft and ToggleRight.
            toggleSize = this.Height - 5;

            Rectangle _leftArc = new Rectangle(0, 0, _arcSize, _arcSize);

            Rectangle _rightArc = new Rectangle(Width - _arcSize - 2, 0, _arcSize, _arcSize);

            GraphicsPath _pathBorder = new GraphicsPath();

            _pathBorder.StartFigure();

            // Half circles from 90 to 270 degrees on the left and from 270 to 90 on the right,
            // joined by CloseFigure into a pill outline.
            _pathBorder.AddArc(_leftArc, 90, 180);

            _pathBorder.AddArc(_rightArc, 270, 180);

            _pathBorder.CloseFigure();

            return _pathBorder;
        }

        GraphicsPath GetSliderPath()
        {
            // Worked example at 54 x 30 with toggleSize 25: cap size (30 − 2) / 2 = 14, top (30 +
            // 1 − 14) / 2 = 8, left cap at x 12, right cap at 54 − 25 − 2 = 27. The track
            // therefore spans x 12 to 41 and y 8 to 22, thinner than the knob.
            var _borderSize = (this.Height - 2 * borderWidth) / 2;

            var _sliderPos = (Height + borderWidth - _borderSize) / 2;

            var _sliderMargin = buttonMargin + borderWidth;

            Rectangle _leftSide = new Rectangle(toggleSize / 2, _sliderPos, _borderSize, _borderSize);

            Rectangle _rightSide = new Rectangle(Width - toggleSize - _sliderMargin, _sliderPos, _borderSize, _borderSize);

            GraphicsPath _path = new GraphicsPath();

            _path.StartFigure();

            _path.AddArc(_leftSide, 90, 180);

            _path.AddArc(_rightSide, 270, 180);

            _path.CloseFigure();

            return _path;
        }

        private void DrawSlider(Graphics g)
        {
            GraphicsPath GP = GetSliderPath();

            using (SolidBrush _brush = new SolidBrush(sliderColor))
            {
                g.FillPath(_brush, GP);
            }
        }

        /// <summary>
        /// The ToggleRight
        /// </summary>
        /// <returns>The <see cref="Rectangle"/></returns>
        private Rectangle ToggleRight()
        {
            // At 54 x 30 with toggleSize 25 this gives (25, 2, 25, 25), putting the knob's right
            // edge at x 50.
            return new Rectangle(this.Width - this.Height + 1, 2, toggleSize, toggleSize);
        }

        /// <summary>
        /// The ToggleLeft
        /// </summary>
        /// <returns>The <see cref="Rectangle"/></returns>
        private Rectangle ToggleLeft()
        {
            return new Rectangle(2, 2, toggleSize, toggleSize);
        }
        #endregion

        /// <summary>
        /// The OnPaint
        /// </summary>
        /// <param name="pe">The pe<see cref="PaintEventArgs"/></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;

            g.SmoothingMode = SmoothingMode.AntiAlias;

            // A cached PictureBox image is copied from the area at this control's Location,
            // treating the image's pixel coordinates as the parent's client coordinates. Otherwise
            // the surface is cleared with the parent's BackColor, or with this control's own when
            // there is no parent.
            if (parentImage != null)
            {
                g.DrawImage(parentImage,
                    new Rectangle(-1, -1, this.Width + 1, this.Height + 1),
                    new Rectangle(this.Location.X, this.Location.Y, this.Width, this.Height),
                    GraphicsUnit.Pixel);
            }
            else
            {
                g.Clear(this.Parent?.BackColor ?? this.BackColor);
            }

            // Computed before DrawSlider and the knob rectangles so toggleSize matches the current
            // Height.
            GraphicsPath gPath = GetFigurePath();

            DrawSlider(g);

            using (SolidBrush br2 = new SolidBrush(Color.Transparent))
            {
                g.FillPath(br2, gPath);
            }

            // Checked puts the knob on the right in onToggleColor with no outline; unchecked puts
            // it on the left in offToggleColor, outlined in offShadow.
            if (this.Checked)
            {
                Rectangle r = ToggleRight();

                using (SolidBrush br = new SolidBrush(onToggleColor))
                {
                    g.FillEllipse(br, r);
                }
            }
            else
            {
                Rectangle rl = ToggleLeft();

                using (SolidBrush br = new SolidBrush(offToggleColor))
                {
                    g.FillEllipse(br, rl);
                }

                using (var penBorder = new Pen(offShadow, borderWidth))
                {
                    g.DrawArc(penBorder, rl, 0, 360);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Without the base call, CheckBox never sees the press and MouseDown is not raised.
            // The same guard on mouse-up and click keeps the mouse from changing Checked.
            if (!AllowUserChange || e.Button == MouseButtons.Right)
            {
                return;
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!AllowUserChange || e.Button == MouseButtons.Right)
            {
                return;
            }

            base.OnMouseUp(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (!AllowUserChange || e.Button == MouseButtons.Right)
            {
                return;
            }

            base.OnMouseClick(e);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            // Re-reads the parent so the cached background image follows the control when it moves
            // into or out of a PictureBox.
            base.OnParentChanged(e);

            CheckParent();
        }

        /// <summary>
        /// The CheckParent
        /// </summary>
        private void CheckParent()
        {
            // Image is preferred over BackgroundImage. The cached reference is only refreshed
            // here, so a later change to the PictureBox's image is not picked up.
            if (this.Parent is PictureBox _pb)
            {
                parentIsPictureBox = true;
                parentImage = _pb?.Image ?? _pb?.BackgroundImage;
            }
            else
            {
                parentIsPictureBox = false;
                parentImage = null;
            }
        }

        #region ICheckBox Members

        /// <summary>
        /// The explicit ICheckBox and ITag members forward directly to the base CheckBox
        /// properties.
        /// </summary>
        bool ICheckBox.AutoCheck
        {
            get
            {
                return base.AutoCheck;
            }
            set
            {
                base.AutoCheck = value;
            }
        }

        CheckState ICheckBox.CheckState
        {
            get
            {
                return base.CheckState;
            }
            set
            {
                base.CheckState = value;
            }
        }

        object? ITag.Tag
        {
            get
            {
                return base.Tag;
            }
            set
            {
                base.Tag = value;
            }
        }
        #endregion
    }
}
