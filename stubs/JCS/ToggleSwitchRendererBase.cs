// Stand-in for the third-party JCS ToggleSwitch library (not served): the renderer base that
// 004's ToggleSwitchSelvatroRenderer overrides.
using System.Drawing;
using System.Windows.Forms;

namespace JCS
{
    /// <summary>
    /// Desenha um <see cref="JCS.ToggleSwitch"/>: borda, trilho à esquerda e à direita do botão, e o botão.
    /// </summary>
    public abstract class ToggleSwitchRendererBase
    {
        public ToggleSwitch ToggleSwitch { get; private set; }

        internal void SetToggleSwitch(ToggleSwitch toggleSwitch) => ToggleSwitch = toggleSwitch;

        public void RenderBackground(PaintEventArgs e)
        {
            var control = new Rectangle(0, 0, ToggleSwitch.Width, ToggleSwitch.Height);
            var button = GetButtonRectangle();
            int total = control.Width - button.Width;
            if (button.X > 0)
                RenderLeftToggleField(e.Graphics, new Rectangle(0, 0, button.X + button.Width / 2, control.Height), total);
            if (button.Right < control.Width)
                RenderRightToggleField(e.Graphics, new Rectangle(button.X + button.Width / 2, 0, control.Width - button.X - button.Width / 2, control.Height), total);
            RenderBorder(e.Graphics, control);
        }

        public void RenderControl(PaintEventArgs e)
        {
            var button = GetButtonRectangle();
            if (button.Width > 0) RenderButton(e.Graphics, button);
        }

        public abstract void RenderBorder(Graphics g, Rectangle borderRectangle);
        public abstract void RenderLeftToggleField(Graphics g, Rectangle leftRectangle, int totalToggleFieldWidth);
        public abstract void RenderRightToggleField(Graphics g, Rectangle rightRectangle, int totalToggleFieldWidth);
        public abstract void RenderButton(Graphics g, Rectangle buttonRectangle);
        public abstract int GetButtonWidth();
        public abstract Rectangle GetButtonRectangle();
        public abstract Rectangle GetButtonRectangle(int buttonWidth);
    }
}
