// Stand-in for the third-party JCS ToggleSwitch library (not served): the switch control that a
// ToggleSwitchRendererBase draws.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JCS
{
    /// <summary>
    /// Chave liga/desliga: um clique inverte <see cref="Checked"/>; o botão fica à direita quando ligado.
    /// </summary>
    public class ToggleSwitch : Control
    {
        bool _checked;
        ToggleSwitchRendererBase _renderer;

        public event EventHandler CheckedChanged;

        public ToggleSwitch()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            Size = new Size(50, 19);
        }

        [DefaultValue(false)]
        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                Invalidate();
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [DefaultValue(true)]
        public bool AllowUserChange { get; set; } = true;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToggleSwitchRendererBase Renderer
        {
            get => _renderer;
            set
            {
                _renderer = value;
                _renderer?.SetToggleSwitch(this);
                Invalidate();
            }
        }

        /// <summary>
        /// Posição X do botão: 0 desligado, à direita ligado.
        /// </summary>
        [Browsable(false)]
        public int ButtonValue => !Checked || _renderer == null ? 0 : Width - _renderer.GetButtonWidth();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _renderer?.RenderBackground(e);
            _renderer?.RenderControl(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && AllowUserChange) Checked = !Checked;
        }
    }
}
