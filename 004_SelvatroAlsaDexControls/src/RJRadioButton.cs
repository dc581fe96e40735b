/*
 * Radio button that paints itself. Each paint clears to BackColor and draws an 18-pixel ring,
 * adding a filled 12-pixel dot in CheckedColor when checked. The ring uses UnCheckedColor when
 * unchecked. The text is drawn in the area beside a square check area, in GrayText when disabled.
 * Both colour setters invalidate so the new colour shows at once.
 */
using System.Drawing;
using System.Windows.Forms;
using Seldabex.Controls;

namespace Selvatro.AlsaDex.Controls;

public class RJRadioButton : RadioButton
{
    private Color checkedColor = IMyControl.AzulBase;
    private Color unCheckedColor = IMyControl.Disabled;
    private Rectangle rectCheck, rectText;

    public Color CheckedColor
    {
        get => checkedColor;
        set
        {
            checkedColor = value;
            Invalidate();
        }
    }
    public Color UnCheckedColor
    {
        get => unCheckedColor;
        set
        {
            unCheckedColor = value;
            Invalidate();
        }
    }

    public RJRadioButton()
        : base()
    {
        // A height of 21 leaves room for the 18-pixel ring, with 1.5 pixels above and below it.
        MinimumSize = new Size(0, 21);
        Padding = new Padding(10, 0, 0, 0);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        var graph = e.Graphics;
        graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        float circleSize = 18;
        float innerCircleSize = 12; // Tamanho do círculo interno

        int left, textLeft, top, textTop, widhtrec, heiRect;
        float circleX = 0.5f;
        // The check area is a square whose side is the height minus the vertical padding. With
        // Height 21 and the default padding, the side is 21 and the text width is Width minus 31.
        heiRect = Height - Padding.Vertical;
        top = Padding.Top;
        textTop = Padding.Top;
        widhtrec = Width - (Padding.Horizontal + heiRect);
        if (CheckAlign is ContentAlignment.MiddleLeft or ContentAlignment.TopLeft or ContentAlignment.BottomLeft)
        {
            left = Padding.Left;
            // The text starts after the square and the left padding, so with the defaults it
            // starts at X 31.
            textLeft = heiRect + Padding.Left;
        }
        else
        {
            left = Width - (heiRect + Padding.Right);
            // The ring is centred inside the check area. With Width 100, a side of 21 and no right
            // padding, left is 79 and circleX is 79 + (21 - 18) / 2 = 80.5.
            circleX = left + (heiRect - circleSize) / 2;
            // With the check on the right, the text starts at the left padding.
            textLeft = Padding.Left;
        }

        rectCheck = new Rectangle(left, top, heiRect, heiRect);
        rectText = new Rectangle(textLeft, textTop, widhtrec, heiRect);

        // With a left alignment the circle is drawn at the left, half a pixel in, otherwise inside
        // the check area; it is centred vertically, and at Height 21 it starts at Y 1.5.
        RectangleF outerRect = new RectangleF
        {
            X = circleX,
            Y = (Height - circleSize) / 2,
            Width = circleSize,
            Height = circleSize
        };

        // The dot shares the ring's centre, offset (18 - 12) / 2 = 3 pixels from the ring's edge.
        RectangleF innerRect = new RectangleF
        {
            X = outerRect.X + (outerRect.Width - innerCircleSize) / 2,
            Y = (Height - innerCircleSize) / 2,
            Width = innerCircleSize,
            Height = innerCircleSize
        };

        using (Pen penBorder = new Pen(checkedColor, 1.6f))
        using (SolidBrush brush = new SolidBrush(checkedColor))
        {
            graph.Clear(BackColor);
            if (Checked)
            {
                graph.DrawEllipse(penBorder, outerRect);
                graph.FillEllipse(brush, innerRect);
            }
            else
            {
                // The same pen is reused for the unchecked state, which draws only the ring.
                penBorder.Color = unCheckedColor;
                graph.DrawEllipse(penBorder, outerRect);
            }
        }

        // Only the horizontal part of TextAlign is mapped. The text is always centred vertically,
        // so Top and Bottom alignments draw the same as Middle.
        TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
        switch (TextAlign)
        {
            case ContentAlignment.TopLeft or ContentAlignment.MiddleLeft or ContentAlignment.BottomLeft:
                flags |= TextFormatFlags.Left;
                break;
            case ContentAlignment.TopCenter or ContentAlignment.MiddleCenter or ContentAlignment.BottomCenter:
                flags |= TextFormatFlags.HorizontalCenter;
                break;
            default:
                flags |= TextFormatFlags.Right;
                break;
        }

        var foreColor = (Enabled ? ForeColor : SystemColors.GrayText);
        TextRenderer.DrawText(e.Graphics, Text, Font, rectText, foreColor, flags);
    }
}
