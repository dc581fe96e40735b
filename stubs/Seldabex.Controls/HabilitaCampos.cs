// Stand-in for the maker's library Seldabex.Controls (not to be had): enabling and clearing a form's fields.
using System.Windows.Forms;

namespace Seldabex.Controls
{
    public static class HabilitaCampos
    {
        /// <summary>
        /// Habilita ou desabilita os controles dentro de <paramref name="container"/> (e dos seus
        /// contêineres), menos os de <paramref name="exceptions"/>.
        /// </summary>
        public static void Habilita(Control container, bool enable, Control[]? exceptions = null)
        {
            foreach (Control c in container.Controls)
            {
                if (exceptions is not null && Array.IndexOf(exceptions, c) >= 0) continue;
                if (c is Panel or GroupBox or TabControl or TabPage or SplitContainer or SplitterPanel or TableLayoutPanel or FlowLayoutPanel)
                    Habilita(c, enable, exceptions);
                else
                    c.Enabled = enable;
            }
        }
    }

    public static class LimpaCampos
    {
        /// <summary>
        /// Esvazia os campos de entrada dentro de <paramref name="container"/> e dos seus contêineres.
        /// </summary>
        public static void Limpa(Control container)
        {
            foreach (Control c in container.Controls)
            {
                switch (c)
                {
                    case TextBoxBase t: t.Clear(); break;
                    case ComboBox cb: cb.SelectedIndex = -1; cb.Text = string.Empty; break;
                    case CheckBox ck: ck.Checked = false; break;
                    case NumericUpDown n: n.Value = n.Minimum; break;
                    case Label or ButtonBase or ListControl: break;
                    default:
                        if (c.HasChildren) Limpa(c);
                        break;
                }
            }
        }
    }
}
