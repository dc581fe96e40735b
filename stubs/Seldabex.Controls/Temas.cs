// Stand-in for the themes of Seldabex.Controls (the maker's library, not to be had): static colours
// and fonts that the programs set at start and the controls read when they are drawn.
using System.Drawing;

namespace Seldabex.Controls
{
    public static class CurrentTheme
    {
        public static Color BackColor { get; set; } = Color.White;
        public static Color ForeColor { get; set; } = Color.Black;
        public static Font Font { get; set; } = SystemFonts.DefaultFont;
        public static Color DraggingBorderColor { get; set; } = Color.Orange;
        public static Color CorPadrao1 { get; set; } = Color.Navy;
        public static Color CorPadrao2 { get; set; } = Color.SlateGray;
    }

    public static class CurrentContextMenuTheme
    {
        public static Color BackColor { get; set; } = Color.White;
        public static Color ForeColor { get; set; } = Color.Black;
        public static Color BorderColor { get; set; } = Color.Navy;
        public static Font Font { get; set; } = SystemFonts.MenuFont;
    }

    public static class CurrentTooltipTheme
    {
        public static Color BackColor { get; set; } = SystemColors.Info;
        public static Color ForeColor { get; set; } = SystemColors.InfoText;
        public static Color ArrowColor { get; set; } = Color.Orange;
        public static Font Font { get; set; } = SystemFonts.DefaultFont;
    }
}
