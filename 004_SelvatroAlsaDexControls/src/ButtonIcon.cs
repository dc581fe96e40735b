/*
 * A Button that paints itself as a rounded shape. Each paint clips the control to a cached rounded
 * path and copies the parent's painting underneath, so the control looks see-through. It then
 * draws the background image inside that shape, fills the path with BackColor, and outlines an
 * inset path only while a mouse button is held. Both paths are built lazily, dropped on resize and
 * rebuilt when the requested radius differs from the one they were built with.
 */
using System.Drawing.Drawing2D;

namespace Selvatro.AlsaDex.Controls
{
  public class ButtonIcon : Button
  {
    /// <summary>
    /// Both paths are cached and rebuilt when borderRadius changes or the button is resized.
    /// </summary>
    GraphicsPath path = null;
    GraphicsPath pathBorder = null;
    /// <summary>
    /// These are the radii the cached paths were built with. A mismatch with borderRadius on the
    /// next request forces a rebuild, so changing BorderRadius needs no explicit cache reset.
    /// </summary>
    int pathRadiusBase = 0;
    int pathBorderRadiusBase = 0;
    private int borderRadius = 10;
    private int borderWidth = 1;

    protected override bool ShowFocusCues
    {
      get
      {
        return false;
      }
    }
    public int BorderRadius
    {
      get
      {
        return borderRadius;
      }
      set
      {
        // Negative values are ignored, but the control is still invalidated. A new value takes
        // effect on the next paint through the cache check in PathRounded.
        if (value >= 0)
        {
          borderRadius = value;
        }
        Invalidate();
      }
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      // Path coordinates come from Width, Height and ClientSize, so both caches are dropped here
      // and rebuilt at the new size on the next paint.
      path = null;
      pathBorder = null;
    }

    bool isMouseDown;
    protected override void OnPaint(PaintEventArgs e)
    {
      var path = this.PathRounded();
      // Region clips the control's window to the rounded outline, so the corners are neither
      // painted nor clicked. DrawBackgroundImage relies on Region being set by this point.
      Region = new Region(path);
      var g = e.Graphics;
      g.SmoothingMode = SmoothingMode.AntiAlias;
      OnPaintBackground(e);
      DrawBackgroundImage(g);
      using (var backColorBrush = new SolidBrush(BackColor))
      {
        g.FillPath(backColorBrush, path);
      }
      // OnMouseDown and OnMouseUp flip isMouseDown and invalidate, so the border appears only
      // while the button is pressed.
      if (isMouseDown)
      {
        using (var pen = new Pen(this.ForeColor, borderWidth))
        {
          g.DrawPath(pen, PathRoundedBorder());
        }
      }
    }

    /// <summary>
    /// Each arc's box is borderRadius wide, so it is the corner's diameter: with borderRadius 10
    /// the corners have radius 5. GraphicsPath joins the four arcs with straight edges.
    /// </summary>
    GraphicsPath PathRounded()
    {
      if (path == null || pathRadiusBase != borderRadius)
      {
        pathRadiusBase = borderRadius;
        path = new GraphicsPath();
        if (borderRadius == 0)
        {
          path.AddRectangle(this.ClientRectangle);
        }
        else
        {
          path.StartFigure();
          path.AddArc(new Rectangle(0, 0, borderRadius, borderRadius), 180, 90);
          path.AddArc(new Rectangle(Width - borderRadius, 0, borderRadius, borderRadius), 270, 90);
          path.AddArc(new Rectangle(Width - borderRadius, Height - borderRadius, borderRadius, borderRadius), 0, 90);
          path.AddArc(new Rectangle(0, Height - borderRadius, borderRadius, borderRadius), 90, 90);

          path.CloseFigure();
        }
      }
      return path;
    }

    /// <summary>
    /// This path has the same shape as PathRounded but is inset by borderWidth on every side. With
    /// borderWidth 1 and a 100x40 client area, the arcs sit inside (1, 1, 98, 38).
    /// </summary>
    GraphicsPath PathRoundedBorder()
    {
      if (pathBorder == null || pathBorderRadiusBase != borderRadius)
      {
        pathBorderRadiusBase = borderRadius;
        pathBorder = new GraphicsPath();
        if (borderRadius == 0)
        {
          pathBorder.AddRectangle(new Rectangle(borderWidth, borderWidth, ClientSize.Width - (borderWidth * 2),
            ClientSize.Height - (borderWidth * 2)));
        }
        else
        {
          if (borderRadius > 0)
            pathBorderRadiusBase = borderRadius;
          var rect = new Rectangle(borderWidth, borderWidth, ClientSize.Width - (borderWidth * 2),
            ClientSize.Height - (borderWidth * 2));
          pathBorder.AddArc(rect.X, rect.Y, borderRadius, borderRadius, 180, 90);
          pathBorder.AddArc(rect.Right - (borderRadius * 1), rect.Y, borderRadius, borderRadius, 270, 90);
          pathBorder.AddArc(rect.Right - (borderRadius * 1), rect.Bottom - (borderRadius * 1), borderRadius, borderRadius, 0, 90);
          pathBorder.AddArc(rect.X, rect.Bottom - (borderRadius * 1), borderRadius, borderRadius, 90, 90);
        }
        pathBorder.CloseAllFigures();
      }
      return pathBorder;
    }

    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
      if (this.Parent != null)
      {
        Rectangle rect = new Rectangle(this.Location, this.Size);
        // Shifting the origin by -Left, -Top makes the parent paint its own content at this
        // control's position, so the parent shows through. The translation is undone afterwards so
        // OnPaint keeps drawing in client coordinates.
        pevent.Graphics.TranslateTransform(-this.Left, -this.Top);
        PaintEventArgs e = new PaintEventArgs(pevent.Graphics, rect);

        this.InvokePaintBackground(this.Parent, e);
        this.InvokePaint(this.Parent, e);

        pevent.Graphics.TranslateTransform(this.Left, this.Top);
      }
      else
      {
        base.OnPaintBackground(pevent);
      }
    }

    void DrawBackgroundImage(Graphics graphics)
    {
      if (this.BackgroundImage == null)
      {
        return;
      }

      GraphicsState state = null;
      Rectangle drawRect = ClientRectangle;

      //valida se existe Region definida
      if (Region != null)
      {
        // The state is saved before clipping so the Restore at the end drops the clip. The image
        // is then laid out inside the rounded path's bounds.
        state = graphics.Save();
        graphics.SetClip(Region, CombineMode.Replace);
        drawRect = Rectangle.Round(PathRounded().GetBounds());
      }

      switch (this.BackgroundImageLayout)
      {
        case ImageLayout.Tile:
          using (TextureBrush br = new TextureBrush(this.BackgroundImage))
          {
            graphics.FillRectangle(br, drawRect);
          }
          break;

        case ImageLayout.Stretch:
          graphics.DrawImage(this.BackgroundImage, drawRect);
          break;

        case ImageLayout.Zoom:
          var imageSize = BackgroundImage.Size;
          var boundsSize = drawRect.Size;
          var imageRatio = (float)imageSize.Width / (float)imageSize.Height;

          // Zoom fits the image to the side that limits it and centres it on the other. A 200x100 image
          // in a 60x80 area gets a width of 60 and a height of 30, with y = 25.
          if ((float)boundsSize.Width / (float)boundsSize.Height < imageRatio)
          {
            var width = boundsSize.Width;
            var height = (int)((float)width / imageRatio);
            var y = (boundsSize.Height - height) / 2;

            graphics.DrawImage(this.BackgroundImage,
              new Rectangle(drawRect.X, y + drawRect.Y, width, height));
          }
          else
          {
            var height = boundsSize.Height;
            var width = (int)((float)height * imageRatio);
            var x = (boundsSize.Width - width) / 2;

            graphics.DrawImage(this.BackgroundImage,
              new Rectangle(x + drawRect.X, drawRect.Y, width, height));
          }
          break;

        case ImageLayout.Center:
          // Only drawRect's size is used here: a 60-wide image in a 100-wide area gets x1 = 20. A
          // larger image gets a negative offset and overflows on both sides.
          int x1 = (drawRect.Width - this.BackgroundImage.Width) / 2;
          int y1 = (drawRect.Height - BackgroundImage.Height) / 2;
          graphics.DrawImage(this.BackgroundImage, x1, y1);
          break;

        default:
          // Any other layout, including None, draws the image unscaled at the origin.
          graphics.DrawImage(this.BackgroundImage, 0, 0);
          break;
      }
      //Restaura o Region Anterior
      if (state != null)
      {
        graphics.Restore(state);
      }
    }

    protected override void OnMouseDown(MouseEventArgs mevent)
    {
      base.OnMouseDown(mevent);
      isMouseDown = true;
      Invalidate();
    }
    protected override void OnMouseUp(MouseEventArgs mevent)
    {
      base.OnMouseUp(mevent);
      isMouseDown = false;
      Invalidate();
    }
  }
}
