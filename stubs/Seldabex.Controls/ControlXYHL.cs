// Stand-in for the maker's library Seldabex.Controls (not to be had): the move/resize plumbing that
// MyButton and SelvatroUserControl share (IControlXYHL, XYHL, EdgeEnum, the menu and mouse extensions).
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Seldabex.Controls
{
    public delegate void XYHLDelegate(XYHL posicao);

    public delegate void MouseEvents(object sender, MouseEventArgs e);

    /// <summary>
    /// Posição (X, Y) e dimensões (H = altura, L = largura) de um controle.
    /// </summary>
    public class XYHL
    {
        public decimal X { get; set; }
        public decimal Y { get; set; }
        public decimal H { get; set; }
        public decimal L { get; set; }

        public Point Location => new Point((int)X, (int)Y);
    }

    /// <summary>
    /// Borda ou canto do controle sob o mouse ao dimensionar; Mover quando o controle é arrastado.
    /// </summary>
    public enum EdgeEnum
    {
        NaoDefinido,
        Mover,
        Esquerda,
        Direita,
        Superior,
        Inferior,
        SuperiorEsquerda,
        SuperiorDireita,
        InferiorEsquerda,
        InferiorDireita
    }

    /// <summary>
    /// Controle que o usuário pode arrastar e dimensionar em tempo de execução.
    /// </summary>
    public interface IControlXYHL
    {
        IContainer Components { get; set; }
        ToolStripMenuItem meDimensionar { get; set; }
        ToolStripMenuItem meMove { get; set; }
        EdgeEnum Edge { get; set; }
        bool Moving { get; set; }
        bool Resizing { get; set; }
        bool IsRuntime { get; }
        bool HabilitaDimensionar { get; set; }
        bool HabilitaArrastar { get; set; }
        int BorderWidth { get; set; }
        Rectangle AreaPath { get; set; }
        int MargemMouse { get; }
        void XYHLChangedInvoke(XYHL p);
        void MenuMoveClick(object sender, EventArgs e);
        void MenuDimensionarClick(object sender, EventArgs e);
    }

    public static class ControlXYHLExtensions
    {
        /// <summary>
        /// Último ponto do mouse (coordenadas do controle) antes de capturar, para arrastar sem salto.
        /// </summary>
        static readonly ConditionalWeakTable<IControlXYHL, StrongBox<Point>> pontoInicial = new();

        /// <summary>
        /// Põe no menu de contexto os itens "Mover" e "Dimensionar" que o controle permite, e tira os que não.
        /// </summary>
        public static void ContextMenuVerifyEx(this IControlXYHL control)
        {
            if (control is not Control ctl || ctl.IsDisposed) return;
            if (control.HabilitaArrastar || control.HabilitaDimensionar)
            {
                ctl.ContextMenuStrip ??= new ContextMenuStrip(control.Components ??= new Container());
            }
            if (ctl.ContextMenuStrip is null) return;

            control.meMove = Item(ctl.ContextMenuStrip, control.meMove, control.HabilitaArrastar, "Mover", control.MenuMoveClick);
            control.meDimensionar = Item(ctl.ContextMenuStrip, control.meDimensionar, control.HabilitaDimensionar, "Dimensionar", control.MenuDimensionarClick);
        }

        static ToolStripMenuItem Item(ContextMenuStrip menu, ToolStripMenuItem item, bool habilita, string texto, EventHandler click)
        {
            if (habilita)
            {
                if (item is null || item.IsDisposed)
                {
                    item = new ToolStripMenuItem(texto) { CheckOnClick = false };
                    item.Click += click;
                }
                if (!menu.Items.Contains(item)) menu.Items.Add(item);
                return item;
            }
            if (item is not null && menu.Items.Contains(item)) menu.Items.Remove(item);
            return item;
        }

        /// <summary>
        /// Informa a posição e o tamanho atuais do controle (<see cref="IControlXYHL.XYHLChangedInvoke"/>).
        /// </summary>
        public static void SetLocation(this IControlXYHL control)
        {
            if (control is not Control ctl) return;
            control.XYHLChangedInvoke(new XYHL { X = ctl.Left, Y = ctl.Top, H = ctl.Height, L = ctl.Width });
        }

        /// <summary>
        /// Área interna à borda, usada para desenhar o controle.
        /// </summary>
        public static void CalculateAreaPath(this IControlXYHL control)
        {
            if (control is not Control ctl) return;
            var r = ctl.ClientRectangle;
            r.Inflate(-control.BorderWidth, -control.BorderWidth);
            control.AreaPath = r;
        }

        /// <summary>
        /// Em modo de edição, escolhe a borda sob o mouse (ou Mover) e o cursor que a indica.
        /// </summary>
        public static void DefinirCursorEx(this IControlXYHL control, MouseEventArgs e)
        {
            if (control is not Control ctl) return;
            if (!control.IsRuntime)
            {
                if (ctl.Cursor != Cursors.Default) ctl.Cursor = Cursors.Default;
                return;
            }
            if (ctl.Capture) return;
            pontoInicial.GetValue(control, _ => new StrongBox<Point>()).Value = e.Location;

            if (control.Moving)
            {
                control.Edge = EdgeEnum.Mover;
                ctl.Cursor = Cursors.SizeAll;
                return;
            }
            int m = control.MargemMouse;
            bool esq = e.X <= m, dir = e.X >= ctl.Width - m, sup = e.Y <= m, inf = e.Y >= ctl.Height - m;
            control.Edge = (esq, dir, sup, inf) switch
            {
                (true, _, true, _) => EdgeEnum.SuperiorEsquerda,
                (_, true, true, _) => EdgeEnum.SuperiorDireita,
                (true, _, _, true) => EdgeEnum.InferiorEsquerda,
                (_, true, _, true) => EdgeEnum.InferiorDireita,
                (true, _, _, _) => EdgeEnum.Esquerda,
                (_, true, _, _) => EdgeEnum.Direita,
                (_, _, true, _) => EdgeEnum.Superior,
                (_, _, _, true) => EdgeEnum.Inferior,
                _ => EdgeEnum.NaoDefinido
            };
            ctl.Cursor = control.Edge switch
            {
                EdgeEnum.SuperiorEsquerda or EdgeEnum.InferiorDireita => Cursors.SizeNWSE,
                EdgeEnum.SuperiorDireita or EdgeEnum.InferiorEsquerda => Cursors.SizeNESW,
                EdgeEnum.Esquerda or EdgeEnum.Direita => Cursors.SizeWE,
                EdgeEnum.Superior or EdgeEnum.Inferior => Cursors.SizeNS,
                _ => Cursors.Default
            };
        }

        /// <summary>
        /// Arrasta (Edge = Mover) ou dimensiona pela borda escolhida em <see cref="DefinirCursorEx"/>.
        /// </summary>
        public static void RedimensionarControleEx(this IControlXYHL control, MouseEventArgs e)
        {
            if (control is not Control ctl) return;
            var inicio = pontoInicial.GetValue(control, _ => new StrongBox<Point>()).Value;
            int dx = e.X - inicio.X, dy = e.Y - inicio.Y;
            switch (control.Edge)
            {
                case EdgeEnum.Mover:
                    ctl.Location = new Point(ctl.Left + dx, ctl.Top + dy);
                    return;
                case EdgeEnum.Esquerda: ctl.SetBounds(ctl.Left + dx, ctl.Top, ctl.Width - dx, ctl.Height); break;
                case EdgeEnum.Direita: ctl.Width = e.X; break;
                case EdgeEnum.Superior: ctl.SetBounds(ctl.Left, ctl.Top + dy, ctl.Width, ctl.Height - dy); break;
                case EdgeEnum.Inferior: ctl.Height = e.Y; break;
                case EdgeEnum.SuperiorEsquerda: ctl.SetBounds(ctl.Left + dx, ctl.Top + dy, ctl.Width - dx, ctl.Height - dy); break;
                case EdgeEnum.SuperiorDireita: ctl.SetBounds(ctl.Left, ctl.Top + dy, e.X, ctl.Height - dy); break;
                case EdgeEnum.InferiorEsquerda: ctl.SetBounds(ctl.Left + dx, ctl.Top, ctl.Width - dx, e.Y); break;
                case EdgeEnum.InferiorDireita: ctl.Size = new Size(e.X, e.Y); break;
            }
            ctl.Invalidate();
        }

        /// <summary>
        /// Liga/desliga o modo de arrastar (desliga o de dimensionar); ao sair informa a nova posição.
        /// </summary>
        public static void MenuMoveClick(this IControlXYHL control)
        {
            control.Moving = !control.Moving;
            if (control.Moving) control.Resizing = false;
            Marca(control);
        }

        /// <summary>
        /// Liga/desliga o modo de dimensionar (desliga o de arrastar); ao sair informa o novo tamanho.
        /// </summary>
        public static void MenuDimensionarClick(this IControlXYHL control)
        {
            control.Resizing = !control.Resizing;
            if (control.Resizing) control.Moving = false;
            Marca(control);
        }

        static void Marca(IControlXYHL control)
        {
            if (control.meMove is not null) control.meMove.Checked = control.Moving;
            if (control.meDimensionar is not null) control.meDimensionar.Checked = control.Resizing;
            if (!control.IsRuntime)
            {
                control.Edge = EdgeEnum.NaoDefinido;
                control.SetLocation();
            }
            (control as Control)?.Invalidate();
        }
    }
}
