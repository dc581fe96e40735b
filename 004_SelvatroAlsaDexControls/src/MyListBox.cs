namespace Selvatro.AlsaDex.Controls
{
    /// <summary>
    /// ListBox desenhada pelo próprio controle: itens com espaçamento vertical e o selecionado no azul Selvatro.
    /// </summary>
    public class MyListBox : ListBox
    {
        /// <summary>
        /// Espaço acima e abaixo do texto de cada item
        /// </summary>
        public int ItemVerticalPadding { get; set; } = 6;

        public MyListBox()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
            Font = IMyControl.Font;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = Font.Height + 2 * ItemVerticalPadding;
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count) return;
            bool selecionado = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            Color fundo = !Enabled ? IMyControl.Disabled : selecionado ? IMyControl.AzulBase : BackColor;
            Color texto = selecionado && Enabled ? Color.White : ForeColor;
            using (var brush = new SolidBrush(fundo))
                e.Graphics.FillRectangle(brush, e.Bounds);
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds, texto,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            base.OnDrawItem(e);
        }
    }
}
