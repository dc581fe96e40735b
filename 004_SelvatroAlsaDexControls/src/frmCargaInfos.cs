/*
 * A small topmost, draggable tooltip form that shows a load's current stock against its capacity.
 * Setting Carga stores the value and immediately re-renders the label through SetCarga. Mouse
 * down, move and up handlers let the user drag the borderless form. Closing only hides the form,
 * so the same instance and its Carga can be shown again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Selvatro.Entidades;

namespace Selvatro.AlsaDex.Controls
{
    public class frmCargaInfos : TooltipForm
    {
        private ICarga _carga;
        private bool mouseDown;
        private Point lastLocation;
        private IContainer components;
        private Label lblCapacidadeDescricao;
        private MyLabel lblCapacidade;

        public ICarga Carga
        {
            get { return _carga; }
            set
            {
                _carga = value;
                SetCarga();
            }
        }

        public frmCargaInfos()
        {
            InitializeComponent();
        }

        public frmCargaInfos(ICarga carga)
            : this()
        {
            Carga = carga;
        }

        /// <summary>
        /// Checks run in order: missing data, both values zero, negative stock, stock above
        /// capacity, and otherwise "stock / capacity". For example, 45 and 90 give "45 / 90". A
        /// capacity of 0 with a stock of 5 falls into the above-capacity message.
        /// </summary>
        private void SetCarga()
        {
            if (_carga != null && _carga.EstoqueAtual != null && _carga.Capacidade != null)
            {
                if (_carga.Capacidade == 0 && _carga.EstoqueAtual == 0)
                {
                    lblCapacidade.Text = "Sem informação válida";
                    return;
                }

                if (_carga.EstoqueAtual < 0)
                {
                    lblCapacidade.Text = "Estoque negativo. Ajuste o estoque.";
                    return;
                }

                if (_carga.EstoqueAtual > _carga.Capacidade)
                {
                    lblCapacidade.Text = "Estoque acima da capacidade. Ajuste o estoque ou a capacidade.";
                    return;
                }

                lblCapacidade.Text = $"{_carga.EstoqueAtual} / {_carga.Capacidade}";
            }
            else
            {
                lblCapacidade.Text = "Sem informação";
            }
        }

        private void Label_MouseEnter(object sender, EventArgs e)
        {
            this.Opacity = 1.0;
        }

        private void Label_MouseLeave(object sender, EventArgs e)
        {
            this.Opacity = 0.75;
        }

        private void Form_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = true;
            // The location is in form client coordinates and is remembered as the grab point.
            lastLocation = e.Location;
        }

        private void Form_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                // Subtracting the grab point and adding the current pointer keeps the grabbed spot
                // under the cursor. A grab at (20,10) followed by a move to (25,12) shifts the
                // form by (5,2).
                this.Location = new Point(
                    (this.Location.X - lastLocation.X) + e.X, (this.Location.Y - lastLocation.Y) + e.Y);
                // Forces an immediate repaint so the form does not smear while being dragged.
                this.Update();
            }
        }

        private void Form_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }

        protected internal override void btnClose_Click(object sender, EventArgs e)
        {
            // Hiding rather than closing keeps the form and its data alive for reuse.
            this.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The label text "45 / 90 T" is only a sample and is replaced once Carga is set. Each
        /// SetChildIndex call moves a control to index 0, so the final z-order from front to back
        /// is the description label, then the capacity label, then btnClose.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lblCapacidadeDescricao = new Label();
            lblCapacidade = new MyLabel();
            SuspendLayout();

            btnClose.BackgroundImage = Selvatro.AlsaDex.Controls.Properties.Resources.X;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 64, 0);
            btnClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(140, 160, 177);
            btnClose.Location = new Point(228, 5);

            lblCapacidadeDescricao.FlatStyle = FlatStyle.Flat;
            lblCapacidadeDescricao.Font = new Font("Roboto", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblCapacidadeDescricao.Location = new Point(17, 24);
            lblCapacidadeDescricao.Name = "lblCapacidadeDescricao";
            lblCapacidadeDescricao.Size = new Size(196, 19);
            lblCapacidadeDescricao.TabIndex = 1;
            lblCapacidadeDescricao.Text = "Capacidade atual do silo";

            lblCapacidade.AlphaForDisabled = 50;
            lblCapacidade.BackColor = Color.Transparent;
            lblCapacidade.FlatStyle = FlatStyle.Flat;
            lblCapacidade.Font = new Font("Roboto", 25F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblCapacidade.HabilitaCalcularFonte = true;
            lblCapacidade.HabilitaDimensionar = false;
            lblCapacidade.Location = new Point(17, 43);
            lblCapacidade.MaximumFontSize = 72;
            lblCapacidade.MinimumFontSize = 4;
            lblCapacidade.MinimumSize = new Size(20, 10);
            lblCapacidade.Name = "lblCapacidade";
            lblCapacidade.Size = new Size(223, 30);
            lblCapacidade.TabIndex = 3;
            lblCapacidade.Text = "45 / 90 T";
            lblCapacidade.VisibleEx = true;

            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(258, 95);
            Controls.Add(lblCapacidadeDescricao);
            Controls.Add(lblCapacidade);
            Name = "frmCargaInfos";
            Padding = new Padding(3);
            StartPosition = FormStartPosition.Manual;
            Text = "frmCargaMenu";
            TopMost = true;
            MouseDown += new MouseEventHandler(Form_MouseDown);
            MouseMove += new MouseEventHandler(Form_MouseMove);
            MouseUp += new MouseEventHandler(Form_MouseUp);
            Controls.SetChildIndex(btnClose, 0);
            Controls.SetChildIndex(lblCapacidade, 0);
            Controls.SetChildIndex(lblCapacidadeDescricao, 0);
            ResumeLayout(false);
        }
    }
}
