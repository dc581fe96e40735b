/*
 * A WinForms radio button that paints itself: an outlined circle, a filled inner dot when checked,
 * and the label text to its right. The checked and unchecked colours feed the painting, and
 * changing either one triggers a repaint. A CheckState property maps onto Checked, and the hiding
 * Enabled property marshals its write to the UI thread. The explicitly implemented interface
 * members forward straight to the base properties.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Seldabex.Controls;

namespace Selvatro.AlsaDex.Controls
{
    public class SelvatroRadioButton : System.Windows.Forms.RadioButton, ICheckBox
    {
        /// <summary>
        /// Used for both the ring and the inner dot while Checked is true.
        /// </summary>
        private System.Drawing.Color checkedColor = IMyControl.Laranja;
        /// <summary>
        /// Used only for the ring while unchecked, which is drawn without a dot.
        /// </summary>
        private System.Drawing.Color unCheckedColor = IMyControl.AzulTexto;
        /// <summary>
        /// Written only by the CheckState setter and defaults to Unchecked.
        /// </summary>
        private System.Windows.Forms.CheckState _checkState;

        public SelvatroRadioButton() : base()
        {
            // A height of 21 leaves room for the 18-pixel ring drawn in OnPaint.
            MinimumSize = new System.Drawing.Size(0, 21);
            ForeColor = IMyControl.AzulBase;
            Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
        }

        public System.Drawing.Color CheckedColor { get { return checkedColor; } set { checkedColor = value; Invalidate(); } }
        public System.Drawing.Color UnCheckedColor { get { return unCheckedColor; } set { unCheckedColor = value; Invalidate(); } }

        [
        Bindable(true),
        DefaultValue(CheckState.Unchecked),
        RefreshProperties(RefreshProperties.All)
        ]
        public CheckState CheckState
        {
            get => _checkState;
            set
            {
                switch (value)
                {
                    // Checked and Indeterminate both set Checked to true; only Unchecked clears
                    // it.
                    case CheckState.Unchecked or CheckState.Checked or CheckState.Indeterminate:
                        // Setting the current value again is a no-op, so Checked is not
                        // reassigned.
                        if (_checkState != value)
                        {
                            _checkState = value;
                            // The base setter raises CheckedChanged when the value actually changes.
                            Checked = value != CheckState.Unchecked;
                        }
                        break;
                    default:
                        // Reached by integers cast to CheckState outside 0 to 2, such as
                        // (CheckState)3.
                        throw new System.ArgumentOutOfRangeException(nameof(value), value, "Value must be 0, 1 or 2");
                }
            }
        }

        /// <summary>
        /// Because this hides rather than overrides, calls through a Control or RadioButton
        /// reference bypass the marshalling below.
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                if (InvokeRequired)
                {
                    // Invoke blocks the calling thread until the UI thread has run the update.
                    Invoke(new System.Action(() =>
                    {
                        base.Enabled = value;
                        Invalidate();
                    }));
                }
                else
                {
                    base.Enabled = value;
                    Invalidate();
                }
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pevent)
        {
            var graphics = pevent.Graphics;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            float diameter = 18;
            float radioButtonDiameter = 12;
            System.Drawing.Size textSize = System.Windows.Forms.TextRenderer.MeasureText(Text, Font);

            // With Height 21, the ring's Y is (21 - 18) / 2 = 1.5, centring it vertically.
            var externalCircleBounds = new System.Drawing.RectangleF()
            {
                X = 0.5f,
                Y = (Height - diameter) / 2f,
                Width = diameter,
                Height = diameter
            };

            // The dot's X is 0.5 + (18 - 12) / 2 = 3.5 and its Y with Height 21 is 4.5, so it sits
            // centred inside the ring.
            var internalCircleBounds = new System.Drawing.RectangleF()
            {
                X = externalCircleBounds.X + (externalCircleBounds.Width - radioButtonDiameter) / 2f,
                Y = (Height - radioButtonDiameter) / 2f,
                Width = radioButtonDiameter,
                Height = radioButtonDiameter
            };

            // The text starts at 26 pixels, leaving an 8-pixel gap after the ring.
            int textX = (int)diameter + 8;

            int textY = (Height - textSize.Height) / 2;

            // Only the text colour reflects Enabled; the ring and dot keep their colours.
            var internalCircleColor = this.Enabled ? this.ForeColor : IMyControl.AzulTexto;

            using (var pen = new System.Drawing.Pen(checkedColor, 1.6f))
            using (var brush = new System.Drawing.SolidBrush(checkedColor))
            using (var brush2 = new System.Drawing.SolidBrush(internalCircleColor))
            {
                // Clearing to BackColor wipes the whole client area before anything is drawn.
                graphics.Clear(BackColor);

                if (Checked)
                {
                    graphics.DrawEllipse(pen, externalCircleBounds);
                    graphics.FillEllipse(brush, internalCircleBounds);
                }
                else
                {
                    // The same pen is recoloured so the unchecked ring uses UnCheckedColor.
                    pen.Color = unCheckedColor;
                    graphics.DrawEllipse(pen, externalCircleBounds);
                }

                // Show draws an ampersand-marked mnemonic as an underline, and NoWrap keeps the
                // label on one line.
                System.Drawing.StringFormat stringFormat = new()
                {
                    Alignment = System.Drawing.StringAlignment.Near,
                    LineAlignment = System.Drawing.StringAlignment.Near,
                    HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show,
                    FormatFlags = System.Drawing.StringFormatFlags.NoWrap
                };
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                graphics.DrawString(Text, Font, brush2, textX, textY, stringFormat);
            }
        }

        #region Interface Implementation
        bool ICheckBox.AutoCheck
        {
            get { return base.AutoCheck; }
            set { base.AutoCheck = value; }
        }

        bool ICheckBox.Checked
        {
            get { return base.Checked; }
            set { base.Checked = value; }
        }

        object ITag.Tag
        {
            get { return base.Tag; }
            set { base.Tag = value; }
        }
        #endregion
    }
}
