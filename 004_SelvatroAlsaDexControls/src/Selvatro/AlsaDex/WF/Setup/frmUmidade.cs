/*
 * Lists products from the main form that are not blocked and have moisture control on, shows the
 * selected product's moisture, and sends an edited value to the service as a "SalvarUmidade"
 * request. One instance is shared through the static Form method. The constructor only prepares
 * delegates and defers the rest to Load, where the click handlers and the main form's
 * PropertyChanged subscription are wired and ModoInicio builds the first list. Produto holds the
 * list selection between Lista_Click, AtualizaControles and AtualizaUmidade. The text of
 * btnAtualizar, switched by ModoEdicao and ModoInicio, decides what its next click does.
 */
namespace Selvatro.AlsaDex.WF.Setup
{
    #region

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using Desktop.Entidades;

    using Entidades;

    using AlsaDex.Controls;

    using Seldabex.Controls;
    using Seldabex.Tools;

    using Button = System.Windows.Forms.Button;

    #endregion

    public partial class frmUmidade : SelvatroForm
    {
        #region Nested Types

        /// <summary>
        /// Modes that ModoEdicao switches the buttons between; the last one set is kept in _edicao.
        /// </summary>
        private enum EDICAO
        {
            NOVO,

            ATUALIZAR,

            EXCLUIR,

            VISUALIZAR
        }

        #endregion

        #region Fields

        /// <summary>
        /// Taken from Tag in LoadAsync; stays null when Tag is not an IMainForm, and then
        /// ListaRegistros finds no products.
        /// </summary>
        private IMainForm _mainForm;

        /// <summary>
        /// Shared instance handed out by Form, replaced only once it is null or disposed.
        /// </summary>
        private static frmUmidade _frm;

        /// <summary>
        /// Points at CarregaListaProdutos so CarregaProdutos can pass it to Invoke with the list as
        /// its argument.
        /// </summary>
        private Action<IEnumerable<Produto>> registrosProdutos;

        /// <summary>
        /// Points at ModoInicio so LoadAsync and the cancel button can run it through Invoke.
        /// </summary>
        private Action modoInicio;

        #endregion

        /// <summary>
        /// Lazy OfType query over pnlForm's labels, run again on each ToArray in HabilitaCampos and
        /// passed there as the exceptions argument.
        /// </summary>
        private IEnumerable<Control> lables;

        private EDICAO _edicao = EDICAO.NOVO;

        #region Public Properties

        /// <summary>
        /// Set by Lista_Click from the selected list item; AtualizaUmidade refuses to build a
        /// request while it is null.
        /// </summary>
        public Produto Produto { get; private set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// When an instance is reused, the socketClient passed here is ignored and the one given at
        /// creation stays in use.
        /// </summary>
        public static frmUmidade Form(Selvatro.SocketClient.ISocketClientService socketClient)
        {
            if (_frm == null || _frm.IsDisposed)
            {
                _frm = new frmUmidade(socketClient);
            }

            return _frm;
        }

        /// <summary>
        /// Private, so instances come only from Form.
        /// </summary>
        private frmUmidade(Selvatro.SocketClient.ISocketClientService socketClient) : base(socketClient)
        {
            this.InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.None;
            this.registrosProdutos = this.CarregaListaProdutos;
            this.modoInicio = this.ModoInicio;
            this.lstResultado.DisplayMember = Basico.DisplayMember;
            this.lstResultado.ValueMember = Basico.ValueMember;

            // Replaces the designer's close image with a file at a path relative to the working
            // directory; if loading fails, the designer image stays.
            try
            {
                var x = System.Drawing.Image.FromFile(@"Imagens\Ícones\X.png");
                this.btnClose.BackgroundImage = x;
            }
            catch
            {
                // ignored
            }

            // Handlers and the first listing wait for Load; before it the buttons have no click
            // handlers.
            this.Load += this.CarregaEmAtraso;

        }
        #endregion

        #region Methods

        /// <summary>The my form_ shown.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        public override void MyForm_Shown(object sender, EventArgs e)
        {
            // Puts the close button at the top-right corner inside pnlMaster: with pnlMaster at X
            // 10 and width 731, a 25-pixel button and a zero right margin give x = 10 + 731 - 25 =
            // 716.
            int x = this.pnlMaster.Location.X + this.pnlMaster.Size.Width - this.btnClose.Width
                    - this.pnlMaster.Margin.Right;
            int y = this.pnlMaster.Location.Y + this.pnlMaster.Margin.Top;
            this.btnClose.Location = new System.Drawing.Point(x, y);
            // The designer's SetChildIndex puts pnlMaster in front of btnClose, so the button must
            // be raised again to be seen.
            this.btnClose.BringToFront();
        }

        /// <summary>
        /// Acts only while hidden, and sets TopMost before Visible so the form opens above other
        /// windows; calls from another thread are marshalled through Invoke.
        /// </summary>
        public void Show()
        {
            if (!this.Visible)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(
                        new Action(
                            () =>
                            {
                                this.TopMost = true;
                                this.Visible = true;
                            }));
                    return;
                }

                this.TopMost = true;
                this.Visible = true;
            }
        }

        private void CarregaEmAtraso(object sender, EventArgs e)
        {
            // Unsubscribes first, so the handlers below are attached only once even if Load is
            // raised again.
            this.Load -= this.CarregaEmAtraso;
            this.LoadAsync();
        }

        /// <summary>
        /// Runs synchronously on the thread that raised Load, so the Invoke below runs ModoInicio
        /// directly.
        /// </summary>
        private void LoadAsync()
        {
            RegistraEvento("Buscando informações ...");
            lables = pnlForm.Controls.OfType<Label>();

            this.btnCancela.Click += this.btnCancela_Click;
            this.btnAtualizar.Click += this.Edicao_Click;
            this.btnRecuperar.Click += this.Recupera_Click;
            this.lstResultado.Click += this.Lista_Click;

            if (this.Tag is IMainForm client)
            {
                _mainForm = client;
                client.PropertyChanged += this.PropertiesChanged;
            }

            this.Invoke(this.modoInicio);
            RegistraEvento("Inicialização concluída");
        }

        private void Recupera_Click(object sender, EventArgs e)
        {
            // Reloads the list and clears the fields whatever text the button shows.
            this.ModoInicio();
        }

        private void PropertiesChanged(object sender, PropertyChangedEventArgs e)
        {
            // nameof yields only the member name, so this compares against "Umidades" and
            // "Produtos".
            if (Equals(nameof(_mainForm.Umidades), e.PropertyName) || Equals(nameof(_mainForm.Produtos), e.PropertyName))
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(
                        new Action(
                            () =>
                            {
                                this.ModoInicio();
                            }));
                    return;
                }

                this.ModoInicio();
            }
        }

        /// <summary>
        /// Prefixes the message with the current time and writes it to lblR, marshalling to the
        /// label's thread when needed.
        /// </summary>
        private void Messages(string msg)
        {
            if (this.lblR.InvokeRequired)
            {
                this.lblR.Invoke(() => this.lblR.Text = $"[{DateTime.Now}] {msg}");
                return;
            }

            this.lblR.Text = $"[{DateTime.Now}] {msg}";
        }

        /// <summary>
        /// Dispatches on the button's text: the first click on "&amp;Atualizar" only enters
        /// ATUALIZAR mode, which renames the button "&amp;Salvar"; the next click falls to the else
        /// branch and sends the value.
        /// </summary>
        private async void Edicao_Click(object sender, EventArgs e)
        {
            // A sender that is not a Button is ignored.
            if (!(sender is Button btn))
            {
                return;
            }

            if (btn.Text == "&Novo")
            {
                this.ModoEdicao(EDICAO.NOVO);
            }
            else if (btn.Text == "&Atualizar")
            {
                this.ModoEdicao(EDICAO.ATUALIZAR);
            }
            else
            {
                try
                {
                    // Null means validation failed, and AtualizaUmidade has already shown the
                    // reason.
                    var produtoUmidades = AtualizaUmidade();
                    if (produtoUmidades == null)
                    {
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    var msg = $"Atualização de umidade {produtoUmidades.Produto}: {produtoUmidades.Umidade}";
                    // The form goes back to ModoInicio whether or not the request was sent, so the
                    // fields are cleared either way.
                    if (!await this.SendToService(produtoUmidades, "SalvarUmidade", msg))
                    {
                        var msgFail = $"Pedido para salvar umidade NÃO foi enviado ao serviço";
                        this.Messages(msgFail);
                    }
                    this.ModoInicio();
                }
                catch (Exception exception)
                {
                    this.Messages(exception.Message);
                    this.RegistraEvento(exception.Message);
                }
                finally
                {
                    // Runs on the early return above too, so the cursor never stays in wait mode.
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void btnCancela_Click(object sender, EventArgs e)
        {
            // Cancelling reloads the list, clears the fields and disables them.
            this.Invoke(this.modoInicio);
        }

        /// <summary>
        /// Returns the non-null one, or the one with the later DataAlteracao; because the
        /// comparison is strict, equal dates return the second argument.
        /// </summary>
        private ProdutoUmidade MaisRecente(ProdutoUmidade produto, ProdutoUmidade umidade)
        {
            if (produto == null && umidade == null)
            {
                return null;
            }

            if (produto == null && umidade != null)
            {
                return umidade;
            }

            if (produto != null && umidade == null)
            {
                return produto;
            }

            var dataProduto = produto.DataAlteracao;
            var dataUmidade = umidade.DataAlteracao;
            return dataProduto > dataUmidade ? produto : umidade;
        }

        /// <summary>
        /// Returns null when both sequences are empty or null, and the other sequence whole when
        /// only one is empty. Otherwise the result holds only IDs present in both, each as the
        /// newer record: produtos IDs {1, 2} and umidades IDs {2, 3} give just the newer ID 2
        /// entry.
        /// </summary>
        private IEnumerable<ProdutoUmidade> MaisRecente(IEnumerable<ProdutoUmidade> produtos, IEnumerable<ProdutoUmidade> umidades)
        {
            if (produtos == null || !produtos.Any())
            {
                if (umidades == null || !umidades.Any())
                {
                    return null;
                }
            }

            if (produtos == null || !produtos.Any())
            {
                if (umidades != null && umidades.Any())
                {
                    return umidades;
                }
            }

            if (produtos != null && produtos.Any())
            {
                if (umidades == null || !umidades.Any())
                {
                    return produtos;
                }
            }

            var eq = new List<ProdutoUmidade>();
            if (produtos != null && umidades != null)
            {
                foreach (var item in produtos)
                {
                    var u = umidades.FirstOrDefault(m => m.ID == item.ID);
                    if (u != null)
                    {
                        var v = this.MaisRecente(item, u);
                        if (v != null)
                        {
                            eq.Add(v);
                        }
                    }
                }
            }

            // An umidade not yet in eq has no produto with its ID, since the first loop already
            // added every matched ID.
            if (umidades != null && produtos != null)
            {
                foreach (var item in umidades)
                {
                    if (!eq.Any(m => m.ID == item.ID))
                    {
                        var u = produtos.FirstOrDefault(m => m.ID == item.ID);
                        if (u != null)
                        {
                            var v = this.MaisRecente(item, u);
                            if (v != null)
                            {
                                eq.Add(v);
                            }
                        }
                    }
                }
            }

            return eq;
        }

        private void AtualizaControles()
        {
            // Fills the hidden txtID with the moisture record's Auto and the text box with its
            // value; with no product or no moisture record, both are cleared.
            if (this.Produto?.Umidade != null)
            {
                this.txtID.Text = this.Produto.Umidade.Auto.ToString();
                this.txtUmidade.Text = this.Produto.Umidade.Umidade.ToString();
                return;
            }

            this.txtUmidade.Text = string.Empty;

            this.txtID.Text = string.Empty;
        }

        private ProdutoUmidade AtualizaUmidade()
        {
            // Needs a bound list, a selected row and a Produto, all set up by Lista_Click.
            if (this.lstResultado.DataSource == null || this.lstResultado.SelectedIndex == -1 || this.Produto == null)
            {
                this.Messages("Sem produto selecionado");
                return null;
            }

            // decimal.TryParse uses the current culture, so whether "12,5" or "12.5" parses
            // depends on the machine's settings.
            if (!decimal.TryParse(this.txtUmidade.Text, out var umidade))
            {
                this.Messages("Não foi possível converter em número o que está em Umidade");
                this.txtUmidade.Focus();
                return null;
            }

            // The request's ID is the product's Auto, not the moisture record's Auto shown in
            // txtID.
            var result = new ProdutoUmidade
            {
                ID = this.Produto.Auto,
                Descricao = this.Produto.Descricao,
                Umidade = umidade,
                Produto = this.Produto
            };

            return result;
        }

        private void ListaRegistros()
        {
            try
            {
                // Each failing filter shows its message and still calls CarregaProdutos, so an
                // empty result clears and disables the list.
                var lista = this._mainForm?.Produtos;
                if (lista == null || !lista.Any())
                {
                    this.Messages("Nenhum material encontrado");
                    this.CarregaProdutos(lista);
                    return;
                }

                var listaControleUmidade = lista.Where(m => !m.Bloqueado)?.ToList();
                if (listaControleUmidade == null || listaControleUmidade.Count == 0)
                {
                    this.Messages("Todos os materiais estão bloqueados para uso");
                    this.CarregaProdutos(listaControleUmidade);
                    return;
                }

                // Compared with == true, so only products whose ControlaUmidade is exactly true
                // stay.
                listaControleUmidade = listaControleUmidade.Where(m => m.ControlaUmidade == true)?.ToList();
                if (listaControleUmidade == null || listaControleUmidade.Count == 0)
                {
                    this.Messages("Não há material com controle de umidade para listar");
                }

                this.CarregaProdutos(listaControleUmidade);
            }
            catch (Exception exception)
            {
                this.Messages(exception.Message);
            }
        }

        private void CarregaProdutos(IEnumerable<Produto> lista)
        {
            if (this.lstResultado.InvokeRequired)
            {
                // Runs CarregaListaProdutos on the list box's thread through the stored delegate.
                this.lstResultado.Invoke(this.registrosProdutos, lista);
            }
            else
            {
                this.CarregaListaProdutos(lista);
            }
        }

        private void CarregaListaProdutos(IEnumerable<Produto> l)
        {
            // DataSource is cleared before Items.Clear, because WinForms throws when the Items of
            // a bound list box are changed.
            this.lstResultado.DataSource = null;
            this.lstResultado.Items.Clear();
            if (l == null || !l.Any())
            {
                RegistraEvento("Nenhum cadastro encontrado");
                this.lstResultado.Enabled = false;
            }
            else
            {
                this.lstResultado.DisplayMember = Basico.DisplayMember;
                this.lstResultado.ValueMember = Basico.ValueMember;
                // Binds a list ordered by Auto; the list box is disabled in the empty branch, and
                // ModoInicio sets Enabled again afterwards.
                this.lstResultado.DataSource = l.OrderBy(d => d.Auto).ToList();
            }
        }

        private void Lista_Click(object sender, EventArgs e)
        {
            if (this.lstResultado.SelectedIndex > -1)
            {
                // With a bound list of Produto, Items returns the Produto objects themselves, so
                // the cast holds.
                this.Produto = (Produto)this.lstResultado.Items[this.lstResultado.SelectedIndex];
                this.AtualizaControles();
                this.ModoEdicao(EDICAO.VISUALIZAR);
            }
            else
            {
                this.ModoInicio();
            }
        }

        /// <summary>
        /// Sets which buttons and fields are usable for each mode. ATUALIZAR locks the list and
        /// turns btnAtualizar into "&amp;Salvar". VISUALIZAR shows the record read-only and leaves
        /// the list's Enabled state unchanged.
        /// </summary>
        private void ModoEdicao(EDICAO tipo)
        {
            this._edicao = tipo;

            if (tipo == EDICAO.ATUALIZAR)
            {
                this.btnAtualizar.Enabled = true;
                this.btnAtualizar.Text = "&Salvar";
                this.btnRecuperar.Enabled = false;
                this.lstResultado.Enabled = false;
                this.btnCancela.Enabled = true;
                this.HabilitaCampos(true);
            }

            if (tipo == EDICAO.NOVO)
            {
                LimpaCampos.Limpa(pnlForm);
                this.HabilitaCampos(true);
                this.btnRecuperar.Text = "&Salvar";
                this.btnRecuperar.Enabled = true;
                this.btnAtualizar.Enabled = false;
                this.lstResultado.Enabled = false;
                this.btnCancela.Enabled = true;
            }

            if (tipo == EDICAO.EXCLUIR)
            {
                this.btnAtualizar.Enabled = false;
                this.btnRecuperar.Enabled = false;
            }

            if (tipo == EDICAO.VISUALIZAR)
            {
                this.btnAtualizar.Enabled = true;
                this.btnAtualizar.Text = "&Atualizar";
                this.btnRecuperar.Enabled = false;
                this.btnRecuperar.Text = "&Novo";
                this.btnCancela.Enabled = true;
                this.HabilitaCampos(false);
            }
        }

        private void ModoInicio()
        {
            this.btnAtualizar.Text = "&Atualizar";
            this.btnRecuperar.Text = "&Recuperar";
            this.btnAtualizar.Enabled = false;
            this.btnRecuperar.Enabled = true;
            this.btnCancela.Enabled = false;

            // Runs before the Items count is read below, so the list's Enabled state matches the
            // freshly loaded list.
            this.ListaRegistros();

            this.lstResultado.Enabled = this.lstResultado.Items.Count > 0;
            LimpaCampos.Limpa(pnlForm);
            this.HabilitaCampos(false);
        }

        private void HabilitaCampos(bool enable)
        {
            // pnlForm's labels are passed as exceptions, so enabling or disabling the fields
            // leaves them out.
            Seldabex.Controls.HabilitaCampos.Habilita(
                this.pnlForm,
                enable,
                exceptions: this.lables?.ToArray());
        }

        #endregion

    }
}
