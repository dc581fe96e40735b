// Stand-in for the third-party JCS ToggleSwitch library (not served): the switch control that a
// ToggleSwitchRendererBase draws.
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

        public ToggleSwitch()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                _checked = value;
                Invalidate();
            }
        }

        public ToggleSwitchRendererBase Renderer
        {
            get => _renderer;
            set
            {
                _renderer = value;
                _renderer.SetToggleSwitch(this);
                Invalidate();
            }
        }

        /// <summary>
        /// Posição X do botão: 0 desligado, à direita ligado.
        /// </summary>
        public int ButtonValue => Checked ? Width - _renderer.GetButtonWidth() : 0;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _renderer?.RenderBackground(e);
            _renderer?.RenderControl(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left) Checked = !Checked;
        }
    }
}
