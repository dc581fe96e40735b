using System.ComponentModel;
using Seldabex.Controls;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls
{
    /// <summary>
    /// Base dos controles da usina: alcança o <see cref="SelvatroForm"/> que o contém, mostra-se conforme
    /// <see cref="EmUso"/> e pode ser arrastado/dimensionado pelo menu de contexto.
    /// </summary>
    public class SelvatroUserControl : UserControl, ISelvatroForm, IControlName, IEmUso, IVisibleEx, IControlXYHL
    {
        protected IContainer components;

        /// <summary>
        /// Formulário Selvatro onde o controle está; null enquanto não está num.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SelvatroForm? SelvatroForm => FindForm() as SelvatroForm;

        bool emUso;
        /// <summary>
        /// Em uso o controle aparece; fora de uso, some.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool EmUso
        {
            get => emUso;
            set
            {
                emUso = value;
                if (Visible != value) VisibleEx = value;
            }
        }

        /// <summary>
        /// Visible que pode ser definido de outra thread.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool VisibleEx
        {
            get => Visible;
            set
            {
                if (InvokeRequired)
                {
                    Invoke(new Action(() => Visible = value));
                    return;
                }
                Visible = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ControlName => Name;

        /// <summary>
        /// Transparência (0-255) das imagens quando o controle não tem o que mostrar.
        /// </summary>
        [Category("Customs")]
        public byte AlphaForDisabled { get; set; } = 50;

        bool habilitaArrastar, habilitaDimensionar;
        [Category("Customs")]
        public virtual bool HabilitaArrastar
        {
            get => habilitaArrastar;
            set
            {
                habilitaArrastar = value;
                this.ContextMenuVerifyEx();
            }
        }

        [Category("Customs")]
        public virtual bool HabilitaDimensionar
        {
            get => habilitaDimensionar;
            set
            {
                habilitaDimensionar = value;
                this.ContextMenuVerifyEx();
            }
        }

        /// <summary>
        /// Disparado quando o modo de dimensionar liga (true) ou desliga (false).
        /// </summary>
        public event BoolChanged? ResizingChanged;

        /// <summary>
        /// Disparado com a posição e o tamanho ao fim de um arraste ou dimensionamento.
        /// </summary>
        public event XYHLDelegate? XYHLChanged;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Moving { get; set; }

        bool resizing;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Resizing
        {
            get => resizing;
            set
            {
                if (resizing == value) return;
                resizing = value;
                ResizingChanged?.Invoke(value);
            }
        }

        /// <summary>
        /// true enquanto o usuário arrasta ou dimensiona o controle (o clique não age).
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsRuntime => (HabilitaDimensionar && Resizing) || (HabilitaArrastar && Moving);

        #region IControlXYHL
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IContainer Components { get => components ??= new Container(); set => components = value; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStripMenuItem meDimensionar { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStripMenuItem meMove { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EdgeEnum Edge { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int BorderWidth { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle AreaPath { get; set; }
        public int MargemMouse => 8;
        public void XYHLChangedInvoke(XYHL p) => XYHLChanged?.Invoke(p);
        #endregion

        #region Arrastar e dimensionar
        Point pontoInicial;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (IsRuntime && e.Button == MouseButtons.Left)
            {
                Capture = true;
                pontoInicial = e.Location;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            this.DefinirCursorEx(e);
            if (IsRuntime && Capture)
            {
                // Arrastando: o ponto agarrado segue o mouse; dimensionando: a borda escolhida.
                if (Moving) Location = new Point(Left + e.X - pontoInicial.X, Top + e.Y - pontoInicial.Y);
                else if (Edge != EdgeEnum.NaoDefinido) this.RedimensionarControleEx(e);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (IsRuntime && e.Button == MouseButtons.Left)
            {
                Capture = false;
                this.SetLocation();
            }
            base.OnMouseUp(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (IsRuntime && e.KeyCode == Keys.Escape)
            {
                if (Moving) this.MenuMoveClick();
                if (Resizing) this.MenuDimensionarClick();
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!IsRuntime) return;
            using var pen = new Pen(IMyControl.Laranja, 1) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };
            e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
