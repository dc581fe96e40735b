using Seldabex.Controls;

namespace Selvatro.AlsaDex.Controls
{
    /// <summary>
    /// ToolTip drawn with the colours and font of CurrentTooltipTheme (balloons are left to the
    /// system), that can also be shown on demand for a while.
    /// </summary>
    public class TooltipX : ToolTip
    {
        public TooltipX()
        {
            OwnerDraw = true;
            IsBalloon = false;
            Popup += (s, e) =>
            {
                var tamanho = TextRenderer.MeasureText(GetToolTip(e.AssociatedControl) ?? string.Empty, CurrentTooltipTheme.Font);
                e.ToolTipSize = new Size(tamanho.Width + 8, tamanho.Height + 6);
            };
            Draw += (s, e) =>
            {
                using (var fundo = new SolidBrush(CurrentTooltipTheme.BackColor))
                    e.Graphics.FillRectangle(fundo, e.Bounds);
                using (var borda = new Pen(CurrentTooltipTheme.ArrowColor))
                    e.Graphics.DrawRectangle(borda, 0, 0, e.Bounds.Width - 1, e.Bounds.Height - 1);
                TextRenderer.DrawText(e.Graphics, e.ToolTipText, CurrentTooltipTheme.Font, e.Bounds, CurrentTooltipTheme.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            };
        }

        /// <summary>Shows <paramref name="texto"/> by <paramref name="controle"/> for <paramref name="duracao"/> ms, above it when <paramref name="acima"/>.</summary>
        public void ShowTooltip(Control controle, string texto, bool acima, int duracao)
        {
            ShowTooltip(controle, texto, new Point(controle.Width / 2, controle.Height), acima, duracao);
        }

        /// <summary>Shows <paramref name="texto"/> at <paramref name="ponto"/> of <paramref name="controle"/>, moved above it when <paramref name="acima"/>.</summary>
        public void ShowTooltip(Control controle, string texto, Point ponto, bool acima, int duracao)
        {
            if (controle is null || controle.IsDisposed) return;
            if (acima)
                ponto = new Point(ponto.X, -TextRenderer.MeasureText(texto, CurrentTooltipTheme.Font).Height - 10);
            Show(texto, controle, ponto, duracao);
        }
    }
}
