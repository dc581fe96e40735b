/*
 * Draws a toggle switch as a thin pill-shaped track with a round knob that slides along it, by
 * overriding the drawing and geometry hooks of ToggleSwitchRendererBase. The left-field and
 * right-field methods fill the two halves of the track, each in its own state color. RenderButton
 * then paints over the knob's area, draws the knob with a shading ring, and fills the outer border
 * ring. Every shape comes from the path helpers, which rebuild their geometry on each call from
 * the current size of ToggleSwitch, BorderWidth, ButtonMargin and the knob position.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace JCS
{
    public class ToggleSwitchSelvatroRenderer : ToggleSwitchRendererBase
    {
        /// <summary>
        /// Default look: a zero-width visible border, because both border colors are Transparent.
        /// The track colors are semi-transparent (alpha 97 when checked, 20 when unchecked), so the
        /// control's background shows through them.
        /// </summary>
        public ToggleSwitchSelvatroRenderer()
        {
            BorderColorChecked = Color.Transparent; 
            BorderColorUnchecked = Color.Transparent; 
            BorderWidth = 1;
            ButtonMargin = 1;
            InnerBackgroundColorChecked = Color.FromArgb(97, 187, 134, 252); 
            InnerBackgroundColorUnChecked = Color.FromArgb(20, 33, 33, 33); 
            ButtonColorChecked = Color.FromArgb(98, 0, 238); 
            ButtonColorUnChecked = Color.White; 
            ButtonShadowChecked = Color.FromArgb(10, 10, 10); 
            ButtonShadowUnChecked = Color.FromArgb(200, 200, 200); 
        }

        public Color BorderColorChecked { get; set; }
        public Color BorderColorUnchecked { get; set; }
        public int BorderWidth { get; set; }
        public int ButtonMargin { get; set; }
        public Color InnerBackgroundColorChecked { get; set; }
        public Color InnerBackgroundColorUnChecked { get; set; }
        public Color ButtonColorChecked { get; set; }
        public Color ButtonColorUnChecked { get; set; }
        public Color ButtonShadowChecked { get; set; }
        public Color ButtonShadowUnChecked { get; set; }

        /// <summary>
        /// The area that a border would cover is filled at the end of RenderButton instead.
        /// </summary>
        public override void RenderBorder(System.Drawing.Graphics g, System.Drawing.Rectangle borderRectangle)
        {
            //no border
        }

        public override void RenderLeftToggleField(System.Drawing.Graphics g, System.Drawing.Rectangle leftRectangle, int totalToggleFieldWidth)
        {
            // HighQuality smoothing keeps the curved ends of the track from showing jagged edges
            // where the two fields meet the rounded clip.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;

            int buttonWidth = GetButtonWidth();

            // The rectangle is in control coordinates starting at 0,0, matching the paths built by
            // the helpers.
            Rectangle controlRectangle = new Rectangle(0, 0, ToggleSwitch.Width, ToggleSwitch.Height);
            GraphicsPath controlClipPath = GetInnerBorderClipPath(controlRectangle);

            // The clip limits the fill to the part of the track pill that lies inside
            // leftRectangle, so filling the whole pill only colors the left segment.
            g.SetClip(controlClipPath);
            g.IntersectClip(leftRectangle);
            using (Brush backgroundBrush = new SolidBrush(InnerBackgroundColorChecked))
            {
                g.FillPath(backgroundBrush, controlClipPath);
            }
            g.ResetClip();



        }

        public override void RenderRightToggleField(System.Drawing.Graphics g, System.Drawing.Rectangle rightRectangle, int totalToggleFieldWidth)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;

            int buttonWidth = GetButtonWidth();

            Rectangle controlRectangle = new Rectangle(0, 0, ToggleSwitch.Width, ToggleSwitch.Height);
            GraphicsPath controlClipPath = GetInnerBorderClipPath(controlRectangle);

            // The clip is the track pill intersected with rightRectangle, so only the right
            // segment gets the unchecked color.
            g.SetClip(controlClipPath);
            g.IntersectClip(rightRectangle);
            using (Brush backgroundBrush = new SolidBrush(InnerBackgroundColorUnChecked))
            {
                g.FillPath(backgroundBrush, controlClipPath);
            }
            g.ResetClip();

        }

        public override void RenderButton(System.Drawing.Graphics g, System.Drawing.Rectangle buttonRectangle)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;

            GraphicsPath buttonClipPath = GetButtonClipPath();
            Rectangle controlRectangle = new Rectangle(0, 0, ToggleSwitch.Width, ToggleSwitch.Height);
            GraphicsPath controlClipPath = GetControlClipPath(controlRectangle);
            GraphicsPath innerClipPath = GetInnerBorderClipPath(controlRectangle);

            // Draw button overflowing background
            g.SetClip(innerClipPath);
            // Repaints the track under the knob's square in the current state's color, so both
            // track colors meet cleanly behind the knob.
            g.IntersectClip(buttonRectangle);
            using (Brush backgroundBrush = new SolidBrush(ToggleSwitch.Checked ? InnerBackgroundColorChecked : InnerBackgroundColorUnChecked))
            {
                g.FillRectangle(backgroundBrush, buttonRectangle);
            }
            g.ResetClip();

            // Draw button
            g.SetClip(buttonClipPath);
            // The knob circle stays clipped while the ring is drawn. The 2-pixel pen is centred on
            // the circle's edge, so only its inner half shows as a shading ring inside the knob.
            g.IntersectClip(controlRectangle);
            Color shadowColor;
            shadowColor = ToggleSwitch.Checked ? ButtonShadowChecked : ButtonShadowUnChecked;

            using (Brush buttonBrush = new SolidBrush(ToggleSwitch.Checked ? ButtonColorChecked : ButtonColorUnChecked))
            {
                g.FillPath(buttonBrush, buttonClipPath);
            }

            var circlePath = GetButtonClipPath();

            using (Pen shadowPen = new Pen(shadowColor, 2))
            {
                g.DrawArc(shadowPen,circlePath.GetBounds(), 0, 360);
            }

            g.ResetClip();

            // Clip outside control
            g.SetClip(controlClipPath);
            // Excluding the inner track leaves only the ring between the outer pill and the track
            // to receive the border color.
            g.ExcludeClip(new Region(innerClipPath));
            using (Brush borderBrush = new SolidBrush(ToggleSwitch.Checked ? BorderColorChecked : BorderColorUnchecked))
            {
                g.FillPath(borderBrush, controlClipPath);
            }
            g.ResetClip();
        }

        /// <summary>
        /// Builds a pill the height of the rectangle. It joins the left semicircle (starting at 90°
        /// and sweeping 180°) and the right semicircle (starting at 270°), and CloseFigure draws
        /// the straight top and bottom edges.
        /// </summary>
        public GraphicsPath GetControlClipPath(Rectangle controlRectangle)
        {
            GraphicsPath clipPath = new GraphicsPath();

            // Round corners
            clipPath.AddArc(controlRectangle.X, controlRectangle.Y, controlRectangle.Height, controlRectangle.Height, 90, 180);
            clipPath.AddArc(controlRectangle.X + controlRectangle.Width - controlRectangle.Height, controlRectangle.Y, controlRectangle.Height, controlRectangle.Height, 270, 180);

            clipPath.CloseFigure();

            return clipPath;
        }

        public GraphicsPath GetInnerBorderClipPath(Rectangle controlRectangle)
        {
            // For a 50x20 control with BorderWidth 1: height = (20-2)/2 = 9, Y =
            // (int)((20+1-9)/2.0) = 6, X = 1+1 = 2, width = 50-4 = 46. The result is a narrow
            // track, about half the control's height, set at its vertical middle.
            int innerBorderHeight = (controlRectangle.Height - 2 * BorderWidth) / 2;
            int innerBorderY = (int)((controlRectangle.Height + BorderWidth - innerBorderHeight) / 2.0f);

            var wbutton = GetButtonWidth();
            var wz = 1 * ButtonMargin + BorderWidth;
            int innerBorderX = ButtonMargin + BorderWidth;
            int innerBorderWidth = controlRectangle.Width - 2 * (ButtonMargin + BorderWidth);
            Rectangle innerBorderRectangle = new Rectangle(innerBorderX, innerBorderY, innerBorderWidth, innerBorderHeight);

            GraphicsPath clipPath = new GraphicsPath();

            // Round corners
            clipPath.AddArc(innerBorderRectangle.X, innerBorderRectangle.Y, innerBorderRectangle.Height, innerBorderRectangle.Height, 90, 180);
            clipPath.AddArc(innerBorderRectangle.X + innerBorderRectangle.Width - innerBorderRectangle.Height, innerBorderRectangle.Y, innerBorderRectangle.Height, innerBorderRectangle.Height, 270, 180);

            clipPath.CloseFigure();

            return clipPath;
        }

        public GraphicsPath GetButtonClipPath()
        {
            Rectangle buttonRectangle = GetButtonRectangle();

            GraphicsPath clipPath = new GraphicsPath();
            
            // Round corners
            clipPath.AddArc(buttonRectangle.X + ButtonMargin, buttonRectangle.Y + ButtonMargin, buttonRectangle.Height - 2 * ButtonMargin, buttonRectangle.Height - 2 * ButtonMargin, 0, 360);

            return clipPath;
        }

        /// <summary>
        /// Gets the clip path for the arc
        /// </summary>
        public GraphicsPath GetArcClipPath()
        {
            Rectangle buttonRectangle = GetButtonRectangle();
            GraphicsPath clipPath = new GraphicsPath();

            clipPath.StartFigure();
            // Sweeping from 0° to 180° traces the lower half of the knob's ellipse, and
            // CloseFigure closes it into a half-disc.
            clipPath.AddArc(buttonRectangle,0, 180);
            clipPath.CloseFigure();
            return clipPath;
        }

        public override int GetButtonWidth()
        {
            // The knob is square, with its side equal to the control height minus ButtonMargin; a
            // 20-pixel-high control gives 19. A zero or negative result is returned as 0.
            int buttonWidth = ToggleSwitch.Height - ButtonMargin;
            if (buttonWidth <= 0)
            {
                return 0;
            }

            return buttonWidth;
        }

        public override Rectangle GetButtonRectangle()
        {
            int buttonWidth = GetButtonWidth();

            return GetButtonRectangle(buttonWidth);
        }

        public override Rectangle GetButtonRectangle(int buttonWidth)
        {
            
            if (buttonWidth <= 0)
            {
                // With no usable width there is no knob to place, so the empty rectangle is
                // returned.
                return Rectangle.Empty;
            }

            Rectangle buttonRectangle = new Rectangle(
                ToggleSwitch.ButtonValue,
                BorderWidth,
                buttonWidth,
                buttonWidth
                );
            // ButtonValue is clamped to the track's ends. The lowest X is
            // BorderWidth+ButtonMargin-1, and the highest is Width-w-BorderWidth-ButtonMargin+1.
            // For a 50-wide control with a 19-pixel knob and the defaults, that range is 1 to 30,
            // so a ButtonValue of 40 becomes 30.
            if (buttonRectangle.X < (BorderWidth + ButtonMargin-1))
            {
                buttonRectangle.X = (BorderWidth + ButtonMargin-1);
            }
            if (buttonRectangle.X + buttonRectangle.Width > (ToggleSwitch.Width - BorderWidth - ButtonMargin+1))
            {
                buttonRectangle.X = (ToggleSwitch.Width - buttonRectangle.Width - BorderWidth - ButtonMargin+1);
            }

            return buttonRectangle;
        }
    }
}
