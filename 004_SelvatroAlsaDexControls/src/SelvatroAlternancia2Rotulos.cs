/*
 * Combines a sliding toggle with a label on each side, greys the label of the inactive side, and
 * lays the three children out whenever the control is resized. The toggle's own CheckedChanged is
 * the hub: whether Checked is set in code or the user clicks, it recolours the labels, clears
 * EmTransicao and re-raises CheckedChanged with this control as sender. Redesign centres the
 * toggle and sizes both labels into the space around it. Like ChangeLabelsColors, it does nothing
 * until all three children have window handles, so calls made before handle creation leave layout
 * and colours untouched.
 */
using System.Diagnostics.CodeAnalysis;

namespace Selvatro.AlsaDex.Controls
{
    public partial class SelvatroAlternancia2Rotulos : SelvatroUserControl
    {
        /// <summary>
        /// Fore colour for the label on the side the toggle is not on; the label on the active side
        /// is painted black.
        /// </summary>
        private System.Drawing.Color labelDisabled = System.Drawing.Color.FromArgb(255, 164, 164, 164);

        public SelvatroAlternancia2Rotulos()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Gives both labels the container's ContextMenuStrip as it is at this moment, then
        /// subscribes to the toggle and to this control. If the toggle was not created, it returns
        /// early and wires nothing.
        /// </summary>
        private void Initialize()
        {
            if (tglSelvatro == null)
                return;

            if (leftLbl != null)
            {
                leftLbl.HabilitaCalcularFonte = true;
                leftLbl.ContextMenuStrip = ContextMenuStrip;
            }

            if (rightLbl != null)
            {
                rightLbl.HabilitaCalcularFonte = true;
                rightLbl.ContextMenuStrip = ContextMenuStrip;
            }

            tglSelvatro.CheckedChanged += ToggleSwitch_CheckedChanged;
            this.HandleCreated += MyToggleSwitch_HandleCreated;
            this.Resize += (o, e) =>
            {
                // User clicks on the toggle are blocked while the control is being moved and
                // allowed otherwise, which overrides any AllowUserChange set earlier.
                tglSelvatro.AllowUserChange = !this.Moving;
            };
        }

        /// <summary>
        /// HandleCreated is raised on the UI thread, and the await resumes there after 10 ms. Only
        /// the left label is rescaled here; both labels are also rescaled by Redesign.
        /// </summary>
        private async void MyToggleSwitch_HandleCreated(object? sender, EventArgs? e)
        {
            await Task.Delay(10);
            leftLbl?.ScaleFont();
        }

        public event CheckedChangeHandler? CheckedChanged;
        public delegate void CheckedChangeHandler(Object sender, EventArgs e);

        /// <summary>
        /// Set to true by Toggle_MouseClick and back to false when the toggle's checked state
        /// changes.
        /// </summary>
        public bool EmTransicao { get; set; }

        #region Propriedades de Comportamento
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.SettingsBindable(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public bool Checked
        {
            get
            {
                return tglSelvatro?.Checked == true;
            }
            set
            {
                // Setting the toggle raises its CheckedChanged only when the value actually
                // changes, and that handler recolours the labels. The call below recolours them in
                // every case, marshalled to the UI thread when needed.
                if (tglSelvatro != null)
                {
                    tglSelvatro.Checked = value;
                    if (this.InvokeRequired)
                    {
                        this.Invoke(() =>
                        {
                            ChangeLabelsColors();
                        });
                    }
                    else
                    {
                        ChangeLabelsColors();
                    }
                }
            }
        }

        /// <summary>
        /// Example: Checked true gives a grey left label and a black right label; false gives the
        /// reverse. Skipped entirely while any child is missing, disposed or without a handle.
        /// </summary>
        private void ChangeLabelsColors()
        {
            if (tglSelvatro == null || tglSelvatro.IsDisposed || !tglSelvatro.IsHandleCreated)
                return;

            if (leftLbl == null || leftLbl.IsDisposed || !leftLbl.IsHandleCreated)
                return;

            if (rightLbl == null || rightLbl.IsDisposed || !rightLbl.IsHandleCreated)
                return;

            if (tglSelvatro.Checked)
            {
                leftLbl.ForeColor = labelDisabled;
                rightLbl.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                rightLbl.ForeColor = labelDisabled;
                leftLbl.ForeColor = System.Drawing.Color.Black;
            }
        }

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Gets or sets whether the user can change the value of the button or not")]
        public bool AllowUserChange
        {
            get
            {
                return tglSelvatro?.AllowUserChange ?? true;
            }
            set
            {
                if (tglSelvatro != null)
                    tglSelvatro.AllowUserChange = value;
            }
        }
        #endregion
        #region Overrides
        private void ToggleSwitch_CheckedChanged(object? sender, EventArgs e)
        {
            // Any change of the toggle, from a click or from code, ends the transition flagged by
            // Toggle_MouseClick.
            EmTransicao = false;
            // A click on the toggle recolours the labels, as setting Checked does.
            ChangeLabelsColors();
            CheckedChanged?.Invoke(this, e);
        }

        protected override void OnResize(EventArgs e)
        {
            // base.OnResize raises Resize first, so the AllowUserChange update wired in Initialize
            // runs before the layout is recomputed.
            base.OnResize(e);
            Redesign();
        }
        #endregion

        private void Toggle_MouseClick(object? sender, MouseEventArgs e)
        {
            // Only when IsRuntime is false does the click mark a transition and raise this
            // control's own MouseClick, passing the toggle's event arguments.
            if (!IsRuntime)
            {
                EmTransicao = true;
                OnMouseClick(e);
            }
        }

        public string TextLeft
        {
            get
            {
                if (leftLbl == null)
                    return string.Empty;

                return leftLbl.Text;
            }
            [param: AllowNull]
            set
            {
                // Text is applied whenever the three child controls exist, also from designer code
                // before the handles are created.
                if (tglSelvatro == null || tglSelvatro.IsDisposed)
                    return;

                if (leftLbl == null || leftLbl.IsDisposed)
                    return;

                if (rightLbl == null || rightLbl.IsDisposed)
                    return;

                leftLbl.Text = value;
            }
        }

        public string TextRight
        {
            get
            {
                if (rightLbl == null)
                    return string.Empty;

                return rightLbl.Text;
            }
            [param: AllowNull]
            set
            {
                if (tglSelvatro == null || tglSelvatro.IsDisposed)
                    return;

                if (leftLbl == null || leftLbl.IsDisposed)
                    return;

                if (rightLbl == null || rightLbl.IsDisposed)
                    return;

                rightLbl.Text = value;
            }
        }

        /// <summary>
        /// Worked example with the designer sizes (control 316 x 37, toggle 54 x 30, no padding):
        /// leftMargin = (316 − 54) / 2 = 131 and topMargin = (37 − 30) / 2 = 3, so the toggle sits
        /// at (131, 3). The left label gets 131 x 37, and since 131 + 54 &lt; 316 the right label
        /// goes to (185, 0) at 131 x 37, ending at the right edge.
        /// </summary>
        private void Redesign()
        {
            if (tglSelvatro == null || tglSelvatro.IsDisposed || !tglSelvatro.IsHandleCreated)
                return;

            if (leftLbl == null || leftLbl.IsDisposed || !leftLbl.IsHandleCreated)
                return;

            if (rightLbl == null || rightLbl.IsDisposed || !rightLbl.IsHandleCreated)
                return;

            var tglSize = tglSelvatro.Size;
            int leftMargin = 0;
            int topMargin = 0;

            // Each margin stays 0 when the control is no larger than the toggle in that direction,
            // which pins the toggle to that edge.
            if (this.Size.Width > tglSize.Width)
            {
                leftMargin = (this.Size.Width - (tglSize.Width + this.Padding.Horizontal)) / 2;
            }

            if (this.Size.Height > tglSize.Height)
            {
                topMargin = (this.Size.Height - tglSize.Height) / 2;
            }

            tglSelvatro.Location = new Point(leftMargin, topMargin);

            // Width is the gap left of the toggle minus the left padding. Only the left label's
            // size is changed here, never its position.
            int leftLabelSize = (leftMargin - this.Padding.Left);
            int leftHeight = this.Size.Height - this.Padding.Vertical;

            // A zero or negative width or height hides the label instead of giving it an invalid
            // size.
            if ((leftLabelSize > 0) && (leftHeight > 0))
            {
                if (!leftLbl.Visible)
                {
                    leftLbl.Visible = true;
                }

                leftLbl.Size = new Size(leftLabelSize, leftHeight);

                if (leftLbl.HabilitaCalcularFonte)
                {
                    leftLbl.ScaleFont();
                }
            }
            else
            {
                leftLbl.Visible = false;
            }

            // leftMargin is reused here as the right label's x position, just right of the toggle;
            // it becomes 0, which hides the right label, when the toggle reaches the right edge.
            if ((leftMargin + tglSize.Width + this.Padding.Right) < this.Size.Width)
            {
                leftMargin = leftMargin + tglSize.Width;
            }
            else
            {
                leftMargin = 0;
            }

            if (leftMargin == 0)
            {
                rightLbl.Visible = false;
            }
            else
            {
                if (!rightLbl.Visible)
                {
                    rightLbl.Visible = true;
                }

                rightLbl.Location = new Point(leftMargin, this.Padding.Top);
                // The same size as the left label.
                rightLbl.Size = new Size(leftLabelSize, leftHeight);

                if (rightLbl.HabilitaCalcularFonte)
                {
                    rightLbl.ScaleFont();
                }
            }
        }
    }
}
