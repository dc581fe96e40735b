/*
 * Draws a flat check box in which OnPaint paints the box, the check mark and the caption itself
 * instead of using the stock renderer. The box is a square. Its side is the control height minus
 * the vertical padding and twice the border width. It sits at the left or right according to
 * CheckAlign, and the caption fills the remaining width. When the box is checked it is filled, and
 * DrawCheckMarkBitmap draws a check mark into an off-screen bitmap, using three points that Marca
 * scales to the box size. The colour and size properties only store a value and invalidate, so a
 * change shows on the next paint.
 */
using System.Runtime.InteropServices;

using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;
using Seldabex.Controls;
namespace Selvatro.AlsaDex.Controls
{

    /// <summary>
    /// Designer defaults make Checked the default property, CheckedChanged the default event and
    /// CheckState the default binding property.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [DefaultProperty("Checked")]
    [DefaultEvent("CheckedChanged")]
    [DefaultBindingProperty("CheckState")]
    public class MyCheckBox : CheckBox
    {
        /// <summary>
        /// Corner radius in pixels, passed to both the rounded fill and the rounded outline of the
        /// box.
        /// </summary>
        private int borderRadius = 2;
        /// <summary>
        /// The border colour also drives the checked fill, because the CheckedBackColor getter
        /// copies it into FlatAppearance.
        /// </summary>
        private Color checkedBackColor = IMyControl.AzulBase;
        private Color checkBorderColor = IMyControl.AzulBase;
        private Color checkedForeColor = Color.White;
        private int checkedMarkSize = 2;
        /// <summary>
        /// Used as the width of the outline pen and also as the gap between the padding and the box
        /// on each side, so it is subtracted twice from the box size.
        /// </summary>
        private int checkedMarkSizeBorder = 3;
        /// <summary>
        /// Fixed check mark points used by the obsolete position properties and the parameterless
        /// Marca; painting computes its points from the box size instead.
        /// </summary>
        private Point checkLeft = new Point(7, 13);
        private Point checkBottom = new Point(13, 20);
        private Point checkRight = new Point(23, 7);
        /// <summary>
        /// Both rectangles are rebuilt on every paint before DrawCheckMarkBitmap reads rectCheck,
        /// so that method must run after they are set.
        /// </summary>
        private Rectangle rectCheck;
        private Rectangle rectText;
        [Category("Aparência")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int BorderRadius
        {
            get { return borderRadius; }
            set
            {
                borderRadius = value;
                this.Invalidate();
            }
        }
        [Category("Aparência")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color CheckedBackColor
        {
            get
            {
                // Copies the border colour into FlatAppearance.CheckedBackColor whenever they
                // differ, so the value returned always equals CheckBorderColor.
                if (FlatAppearance.CheckedBackColor != checkBorderColor)
                {
                    FlatAppearance.CheckedBackColor = checkBorderColor;
                    Invalidate();
                }
                return FlatAppearance.CheckedBackColor;
            }
            set
            {
                // Setting this also changes CheckBorderColor, which keeps the checked fill and the
                // outline the same colour.
                FlatAppearance.CheckedBackColor = value;
                checkBorderColor = value;
                Invalidate();
            }
        }
        [Category("Aparência")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Color CheckBorderColor
        {
            get
            {
                return checkBorderColor;
            }
            set
            {
                checkBorderColor = value;
                Invalidate();
            }
        }

        [Category("Aparência")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Color CheckedForeColor
        {
            get
            {
                return checkedForeColor;
            }
            set
            {
                checkedForeColor = value;
                Invalidate();
            }
        }
        [Category("Aparência")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CheckMarkSize
        {
            get { return checkedMarkSize; }
            set
            {
                checkedMarkSize = value;
                Invalidate();
            }
        }
        [Category("Aparência")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CheckedMarkSizeBorder
        {
            get { return checkedMarkSizeBorder; }
            set
            {
                checkedMarkSizeBorder = value;
                Invalidate();
            }
        }
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                // Any assigned value is replaced by false; the getter reports whatever the base
                // class holds.
                base.AutoSize = false;
            }
        }
        // Disabled Properties
        [Category("Mark Position")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Obsolete("Esta propriedade está em desuso. Os pontos são calculados automaticamente.", true)]
        public Point CheckLeft
        {
            // These position properties are marked obsolete with error set, so any code that uses
            // them fails to compile, and they are hidden from the designer.
            get { return checkLeft; }
            set { checkLeft = value; this.Invalidate(); }
        }
        [Category("Mark Position")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Obsolete("Esta propriedade está em desuso. Os pontos são calculados automaticamente.", true)]
        public Point CheckBottom
        {
            get { return checkBottom; }
            set { checkBottom = value; this.Invalidate(); }
        }
        [Category("Mark Position")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Obsolete("Esta propriedade está em desuso. Os pontos são calculados automaticamente.", true)]
        public Point CheckRight
        {
            get { return checkRight; }
            set { checkRight = value; this.Invalidate(); }
        }
        public MyCheckBox() : base()
        {
            // FlatAppearance colours only apply in flat style, so the style is set before the
            // checked fill gets its starting colour.
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.CheckedBackColor = IMyControl.AzulBase;
        }
        protected override void OnResize(EventArgs e)
        {
            // The box side is derived from Height, so any size change needs a full repaint.
            base.OnResize(e);
            this.Invalidate(); // redraw on resize
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base class paints only the background, so the stock glyph and caption never show
            // under the custom ones.
            base.OnPaintBackground(e);
            int paddingLeft, paddingTop, sizeMark, sizeCheck, leftTxt, widthTxt, heightTxt;

            Padding padding = Padding;

            // Example: Height 30, zero padding and a border of 3 give sizeMark 30 - 0 - 6 = 24,
            // and the box top is 0 + 3 = 3.
            sizeMark = Height - padding.Vertical - checkedMarkSizeBorder * 2;
            sizeCheck = sizeMark;
            padding = Padding;
            paddingTop = padding.Top + checkedMarkSizeBorder;
            padding = Padding;
            // The caption rectangle starts at the same top as the box and has the same height, so
            // both share one vertical band.
            heightTxt = padding.Top + checkedMarkSizeBorder;

            padding = Padding;
            widthTxt = Width - (padding.Horizontal + sizeMark);
            // For a left alignment with the numbers above: box left = 3 and caption left = 24 + 0
            // + 6 = 30. For any other alignment with Width 100: box left = 100 - 30 = 70, and the
            // caption starts at Padding.Right.
            if (CheckAlign == System.Drawing.ContentAlignment.MiddleLeft || CheckAlign == System.Drawing.ContentAlignment.BottomLeft || CheckAlign == System.Drawing.ContentAlignment.TopLeft)
            {
                padding = Padding;
                paddingLeft = padding.Left + checkedMarkSizeBorder;
                int left = sizeCheck;
                padding = Padding;
                leftTxt = left + padding.Left + checkedMarkSizeBorder * 2;
            }
            else
            {
                paddingLeft = Width - (sizeCheck + Padding.Right + checkedMarkSizeBorder * 2);
                padding = Padding;
                leftTxt = padding.Right;
            }
            rectCheck = new Rectangle(paddingLeft, paddingTop, sizeCheck, sizeMark);
            rectText = new Rectangle(leftTxt, heightTxt, widthTxt, sizeMark);

            // A checked box gets the checked colour plus the mark bitmap; an unchecked box is
            // filled with the control's BackColor.
            if (Checked)
            {
                using (Brush mBrushBack = new SolidBrush(CheckedBackColor))
                {
                    e.Graphics.FillRoundedRectangle(mBrushBack, rectCheck, borderRadius);
                }

                // Only the bitmap from the returned pair is used; it is stretched over rectCheck
                // and disposed straight after drawing.
                var checkMarkBitmap = DrawCheckMarkBitmap();
                e.Graphics.DrawImage(checkMarkBitmap.Item1, rectCheck);
                checkMarkBitmap.Item1.Dispose();
            }
            else
            {
                using (Brush mBrushBack = new SolidBrush(BackColor))
                {
                    e.Graphics.FillRoundedRectangle(mBrushBack, rectCheck, borderRadius);
                }
            }
            // The outline is drawn after the fill so that the pen, CheckedMarkSizeBorder pixels
            // wide, covers the fill edge in both states.
            using (Pen mPenBorder = new Pen(CheckBorderColor, CheckedMarkSizeBorder))
            {
                e.Graphics.DrawRoundedRectangle(mPenBorder, rectCheck, borderRadius);
            }
            // Only the horizontal part of TextAlign is mapped; the caption is always centred
            // vertically in rectText.
            TextFormatFlags tff = TextFormatFlags.VerticalCenter;
            switch (TextAlign)
            {
                case System.Drawing.ContentAlignment.TopLeft:
                case System.Drawing.ContentAlignment.BottomLeft:
                case System.Drawing.ContentAlignment.MiddleLeft:
                    tff |= TextFormatFlags.Left;
                    break;
                case System.Drawing.ContentAlignment.TopCenter:
                case System.Drawing.ContentAlignment.MiddleCenter:
                case System.Drawing.ContentAlignment.BottomCenter:
                    tff |= TextFormatFlags.HorizontalCenter;
                    break;
                case System.Drawing.ContentAlignment.TopRight:
                case System.Drawing.ContentAlignment.MiddleRight:
                case System.Drawing.ContentAlignment.BottomRight:
                default:
                    tff |= TextFormatFlags.Right;
                    break;
            }

            TextRenderer.DrawText(e.Graphics, Text, Font, rectText, ForeColor, tff);
        }

        /// <summary>
        /// The mark is drawn into a transparent bitmap the size of rectCheck, so Marca's points are
        /// relative to the box and line up when the bitmap is drawn over it.
        /// </summary>
        private (Bitmap, Point[]) DrawCheckMarkBitmap()
        {
            // The Graphics is disposed here; the caller disposes the returned Bitmap.
            Bitmap checkMarkBitmap = new Bitmap(rectCheck.Width, rectCheck.Height);
            Graphics graph = Graphics.FromImage(checkMarkBitmap);
            graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // Clearing to transparent lets the filled box show around the mark's stroke.
            graph.Clear(Color.Transparent);

            var points = Marca(rectCheck);
            using (Pen penCheckMark = new Pen(CheckedForeColor, CheckMarkSize))
            {
                graph.DrawLines(penCheckMark, points);
            }
            graph.Dispose();
            return (checkMarkBitmap, points);
        }
        /// <summary>
        /// Returns the three stored points in the order left, bottom, right.
        /// </summary>
        private Point[] Marca()
        {
            Point[] points = new[]{
                checkLeft,
                checkBottom,
                checkRight
            };
            return points;
        }

        /// <summary>
        /// The points use only the rectangle's size. Example: for a 24 by 24 box they are (6,12),
        /// (10,16) and (18,8), because 3*24/7 rounds down to 10.
        /// </summary>
        private Point[] Marca(Rectangle rectMarca)
        {
            int width = rectMarca.Width;
            int height = rectMarca.Height;
            int x = rectMarca.X;
            int y = rectMarca.Y;
            Point[] points = new[]{
                new Point(width/4,height/2),
                new Point(3*width/7, height - height/3),
                new Point(width-width/4, height/3)
            };
            return points;
        }
    }
}
