using System.ComponentModel;
using Seldabex.Controls;

namespace Selvatro.AlsaDex.Controls
{
    /// <summary>
    /// Label with rounded background corners, text opacity (Opacity 0-100, AlphaForDisabled when
    /// disabled), a font that can grow or shrink to fill the label (HabilitaCalcularFonte) and a
    /// Text that may be set from any thread.
    /// </summary>
    public class MyLabel : Label, IVisibleEx
    {
        private int opacity = 100;
        private bool habilitaCalcularFonte;

        public MyLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Font = IMyControl.Font;
            MinimumSize = new Size(20, 10);
            Padding = new Padding(1);
        }

        [Category("Customs")]
        public byte AlphaForDisabled { get; set; } = 50;

        [Category("Customs")]
        public bool HabilitaArrastar { get; set; }

        [Category("Customs")]
        public bool HabilitaDimensionar { get; set; }

        [Category("Customs")]
        public float MinimumFontSize { get; set; } = 4;

        [Category("Customs")]
        public float MaximumFontSize { get; set; } = 72;

        [Category("Customs")]
        public RectangleEdgeFilter BorderEdges { get; set; } = RectangleEdgeFilter.All;

        [Category("Customs")]
        public int BorderRadius { get; set; }

        /// <summary>Text opacity, 0 to 100.</summary>
        [Category("Customs")]
        public int Opacity
        {
            get => opacity;
            set { opacity = Math.Max(0, Math.Min(100, value)); Invalidate(); }
        }

        /// <summary>When on, the font is fitted to the label on every change of size or text.</summary>
        [Category("Customs")]
        public bool HabilitaCalcularFonte
        {
            get => habilitaCalcularFonte;
            set { habilitaCalcularFonte = value; ScaleFont(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool VisibleEx
        {
            get => Visible;
            set
            {
                if (InvokeRequired) Invoke(new Action(() => Visible = value));
                else Visible = value;
            }
        }

        public override string Text
        {
            get => base.Text;
            set
            {
                if (InvokeRequired) Invoke(new Action(() => base.Text = value));
                else base.Text = value;
            }
        }

        /// <summary>Writes <paramref name="numero"/> cut (not rounded) to <paramref name="casas"/> decimals.</summary>
        public void TruncaNumero(decimal numero, int casas = 2)
        {
            decimal fator = 1;
            for (int i = 0; i < casas; i++) fator *= 10;
            Text = (Math.Truncate(numero * fator) / fator).ToString("N" + casas);
        }

        /// <summary>Largest font between MinimumFontSize and MaximumFontSize whose text fits the label.</summary>
        public void ScaleFont()
        {
            if (!habilitaCalcularFonte || AutoSize || string.IsNullOrEmpty(Text)) return;
            var area = new Size(ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
            if (area.Width <= 0 || area.Height <= 0) return;
            float tamanho = MaximumFontSize;
            while (tamanho > MinimumFontSize)
            {
                using var teste = new Font(Font.FontFamily, tamanho, Font.Style, GraphicsUnit.Pixel);
                var medida = TextRenderer.MeasureText(Text, teste);
                if (medida.Width <= area.Width && medida.Height <= area.Height) break;
                tamanho--;
            }
            if (Math.Abs(Font.Size - tamanho) > 0.1f || Font.Unit != GraphicsUnit.Pixel)
                Font = new Font(Font.FontFamily, Math.Max(tamanho, MinimumFontSize), Font.Style, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// The text's own size plus Padding, within MinimumSize/MaximumSize (Mono's Label would wrap
        /// an AutoSize text at MinimumSize.Width).
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            if (!AutoSize) return base.GetPreferredSize(proposedSize);
            var texto = TextRenderer.MeasureText(Text ?? string.Empty, Font);
            int largura = Math.Max(MinimumSize.Width, texto.Width + Padding.Horizontal);
            int altura = Math.Max(MinimumSize.Height, texto.Height + Padding.Vertical);
            if (MaximumSize.Width > 0) largura = Math.Min(largura, MaximumSize.Width);
            if (MaximumSize.Height > 0) altura = Math.Min(altura, MaximumSize.Height);
            return new Size(largura, altura);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ScaleFont();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ScaleFont();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (BackColor.A > 0 && BorderRadius > 0)
            {
                using var fundo = new SolidBrush(BackColor);
                using var path = GraphicsExtensions.RoundedPath(ClientRectangle, BorderRadius, BorderEdges);
                e.Graphics.Clear(Parent?.BackColor ?? BackColor);
                e.Graphics.FillPath(fundo, path);
            }
            int alpha = Enabled ? opacity * 255 / 100 : AlphaForDisabled;
            var area = new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
            using var texto = new SolidBrush(Color.FromArgb(alpha, ForeColor));
            // ContentAlignment: 1, 2, 4 (left, centre, right) shifted by 4 bits per row (top, middle, bottom).
            int valor = (int)TextAlign;
            int linha = valor < 0x10 ? 0 : valor < 0x100 ? 1 : 2;
            int coluna = valor >> (linha * 4);
            using var formato = new StringFormat
            {
                Alignment = coluna == 1 ? StringAlignment.Near : coluna == 2 ? StringAlignment.Center : StringAlignment.Far,
                LineAlignment = (StringAlignment)linha,
            };
            if (AutoSize) formato.LineAlignment = StringAlignment.Near;
            e.Graphics.DrawString(Text, Font, texto, area, formato);
        }
    }
}
