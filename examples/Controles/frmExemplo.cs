/*
 * The example's main window shows a column of buttons, a label with the logged user and a panel
 * holding four plant controls. The controls get their data only in Vincula, which runs on Shown
 * and first fills the extension objects, then assigns them. Each button opens one form or dialog
 * of the library, passing the socket and, where asked, this window. The IMainForm part mostly
 * accepts values and ignores them. Only the Usuario setter has effects: it updates the inherited
 * User and the label, logs an event and raises PropertyChanged.
 */
using System.ComponentModel;
using JCS;
using Selvatro.AlsaDex.Controls;
using Selvatro.AlsaDex.Controls.Controls;
using Selvatro.AlsaDex.Controls.Dialogs;
using Selvatro.AlsaDex.Controls.Forms;
using Selvatro.AlsaDex.WF.Setup;
using Selvatro.Desktop.Entidades;
using Selvatro.Entidades;
using Selvatro.SocketClient;

namespace AlsaDex.Controles.Exemplo
{
    /// <summary>
    /// The library's caller: the main window (IMainForm) holding a load, a discharge, a conveyor and a mixer
    /// bound to entity objects, and a button for each form and dialog of 004.
    /// </summary>
    public class frmExemplo : SelvatroForm, IMainForm
    {
        /// <summary>
        /// Each 170-pixel button with 3-pixel margins takes 176 pixels, which fits in the 178 left
        /// by the 190 width minus 6 pixels of padding on each side.
        /// </summary>
        readonly FlowLayoutPanel botoes = new() { Dock = DockStyle.Left, Width = 190, FlowDirection = FlowDirection.TopDown, Padding = new Padding(6, 36, 6, 6) };
        readonly Panel planta = new() { Dock = DockStyle.Fill, BackColor = Color.FromArgb(235, 240, 245) };
        /// <summary>
        /// Its text is written only by the Usuario setter.
        /// </summary>
        readonly MyLabel lblUsuario = new() { Dock = DockStyle.Top, Height = 32, TextAlign = ContentAlignment.MiddleLeft };

        /// <summary>
        /// The extension objects stay empty until Vincula puts a CaixaSilo or Balanca in them.
        /// </summary>
        public CaixaSiloExtensao Agregado { get; } = new();
        public CaixaSiloExtensao Cimento { get; } = new();
        public BalancaExtensao Balanca { get; } = new();
        /// <summary>
        /// The states of the conveyor and the mixer are fixed here, unlike the loads, which Vincula
        /// fills.
        /// </summary>
        public Esteira Esteira { get; } = new() { Descricao = "Esteira 1", CoilLigaDesliga = 300, CoilLigaDesligaUI = 303, CoilPausa = 301, CoilPausaUI = 302, Pausa = false, Ligado = true, EmUso = true, EmProducao = true };
        public Misturador Misturador { get; } = new() { Descricao = "Misturador 1", EmUso = true, CoilPausa = 401, CoilAberturaUI = 402, CoilAutomatico = 403, RegisterRepeticoes = 410, Repeticoes = 3, RepeticaoAtual = 1, Pausa = false, ComportaFechada = true, Ligado = true, TempoMisturaInicial = 30, TempoMisturaFinal = 60 };

        /// <summary>
        /// These are placed at fixed points inside planta, so the controls need no layout.
        /// </summary>
        public CargaAgregado CargaAgregado { get; } = new() { Location = new Point(10, 10), Name = "cargaAgregado" };
        public CargaCimento CargaCimento { get; } = new() { Location = new Point(300, 10), Name = "cargaCimento" };
        public DescargaAgregado3Cargas Descarga { get; } = new() { Location = new Point(10, 260), Name = "descarga" };
        public EsteiraControl EsteiraControl { get; } = new() { Location = new Point(10, 470), Name = "esteira" };
        /// <summary>
        /// No initializer here, because the control needs this window and the socket, so the
        /// constructor creates it.
        /// </summary>
        public MixControl MixControl { get; }

        public frmExemplo(ISocketClientService socket) : base(socket)
        {
            Text = "AlsaDex - controles";
            ClientSize = new Size(1100, 720);
            StartPosition = FormStartPosition.Manual;
            Location = new Point(0, 0);
            MixControl = new MixControl(this, socket) { Location = new Point(600, 10), Name = "misturador" };
            // Docking works from the back of the z-order. botoes, added last, takes the left
            // strip, lblUsuario takes the top of what remains, and planta, brought to the front,
            // fills the rest.
            planta.Controls.AddRange(new Control[] { CargaAgregado, CargaCimento, Descarga, EsteiraControl, MixControl });
            Controls.Add(planta);
            Controls.Add(lblUsuario);
            Controls.Add(botoes);
            planta.BringToFront();
            // The inherited close button is raised above the panel that would otherwise cover it.
            btnClose.BringToFront();
            // The inherited Form_* handlers are attached to this window's own mouse events.
            MouseDown += Form_MouseDown;
            MouseMove += Form_MouseMove;
            MouseUp += Form_MouseUp;

            // Buttons appear top-down in the order of these calls.
            Botao("Login", (s, e) => frmLogin.Form(socket, this).Show(true));
            Botao("Eventos", (s, e) => frmEventos.Form().ShowMe());
            Botao("Mensagem", (s, e) => MyMessageBox.Show(this, "Mensagem dos controles Selvatro", "Exemplo", MessageBoxButtons.OK, MessageBoxIcon.Information));
            Botao("Notificação", (s, e) => Notificacao.Show(4000, this, "Notificação que some sozinha", MessageBoxIcon.Information));
            Botao("Prompt", (s, e) =>
            {
                // using disposes the dialog after ShowDialog returns. Only an OK result is logged.
                using var prompt = new PromptDialog("Nome da nova pasta", "Pasta nova");
                if (prompt.ShowDialog(this) == DialogResult.OK) RegistraEvento($"Prompt: {prompt.PromptText}");
            });
            Botao("Pasta", (s, e) =>
            {
                using var pasta = new FolderSelectionDialog();
                if (pasta.ShowDialog(this) == DialogResult.OK) RegistraEvento($"Pasta: {pasta.SelectedPath}");
            });
            // Agregado.CaixaSilo is set by Vincula on Shown, before any button can be clicked.
            Botao("Carga", (s, e) => new frmCargaMenu(socket, Agregado.CaixaSilo).Show());
            // The Balanca extension object is filled by Vincula, so the menu gets its Balanca.
            Botao("Descarga", (s, e) => new frmDescargaMenu(socket) { Descarga = Balanca.Balanca }.Show());
            Botao("Esteira", (s, e) => new frmEsteiraMenu(socket) { Esteira = Esteira }.Show());
            Botao("Misturador", (s, e) => new frmMisturadorMenu(socket) { Misturador = Misturador }.Show());
            Botao("Pedido", (s, e) => new frmMisturadorPedido(socket, this, Misturador).Show());
            Botao("Umidade", (s, e) =>
            {
                var umidade = frmUmidade.Form(socket);
                // Tag hands this main window to the form.
                umidade.Tag = this;
                umidade.Show();
            });
            // The switch has no handler; it only shows the custom renderer.
            botoes.Controls.Add(new ToggleSwitch { Name = "tglJCS", Size = new Size(100, 40), Margin = new Padding(3, 10, 3, 3), Renderer = new ToggleSwitchSelvatroRenderer() });
            // Binding waits for Shown, when the window and its controls exist on screen.
            Shown += (s, e) => Vincula();
        }

        /// <summary>
        /// Adds one sized button to the column and wires its click.
        /// </summary>
        void Botao(string texto, EventHandler click)
        {
            var botao = new MyButton { Text = texto, Size = new Size(170, 40), Margin = new Padding(3) };
            botao.Click += click;
            botoes.Controls.Add(botao);
        }

        /// <summary>
        /// The plant state the service would send: binding it makes each control show it.
        /// </summary>
        public void Vincula()
        {
            // New entity objects are built on each call, so calling Vincula again rebinds fresh
            // state.
            Agregado.CaixaSilo = new AgregadoCarga
            {
                Auto = 1, Descricao = "Areia", EmUso = true, CoilPausa = 101, CoilVibradorUI = 102, Valvula = true, Pausa = false,
                EmCargaTempo = 125, Produto = new Produto { Descricao = "Areia média" }, ProdutoFazer = new ProdutoFazer { QuantidadePedido = 1500 },
            };
            Cimento.CaixaSilo = new CimentoCarga
            {
                Auto = 2, Descricao = "Cimento", EmUso = true, CoilPausa = 201, Valvula = false, Pausa = true,
                Produto = new Produto { Descricao = "CP II" }, ProdutoFazer = new ProdutoFazer { QuantidadePedido = 350 },
            };
            Balanca.Balanca = new BalancaAgregado { Descricao = "Balança de agregados", EmUso = true, CoilPausa = 251, CoilVibradorUI = 252 };
            // Assigned after the extension objects hold their data, so each control receives a
            // filled object.
            CargaAgregado.Carga = Agregado;
            CargaCimento.Carga = Cimento;
            Descarga.Descarga = Balanca;
            EsteiraControl.Esteira = Esteira;
            MixControl.Misturador = Misturador;
        }

        #region IMainForm
        /// <summary>
        /// Apart from the list, these setters discard what the interface sends.
        /// </summary>
        public List<BalancaExtensao> BalancasUI { get; set; } = new();
        public IBalanca BalancaAgua { set { } }
        public IBalanca BalancaAditivo { set { } }
        public IBalanca BalancaAgregado { set { } }
        public IBalanca BalancaCimento { set { } }
        public IBalanca BalancaFibra { set { } }
        public IBalanca BalancaSilica { set { } }
        public List<BalancaAgregado> BalancaCaixaAgregados { set { } }
        public List<BalancaCimento> BalancaSiloCimentos { set { } }
        /// <summary>
        /// Two products with humidity control, so humidity-related screens have data to list.
        /// </summary>
        public IEnumerable<Produto> Produtos { get; set; } = new List<Produto>
        {
            new() { Auto = 10, Descricao = "Areia média", ControlaUmidade = true },
            new() { Auto = 11, Descricao = "Brita 1", ControlaUmidade = true },
        };
        /// <summary>
        /// These collections stay null until someone assigns them.
        /// </summary>
        public IEnumerable<ReceitaCabecalho> Receitas { get; set; }
        public IEnumerable<Producao> Fila { get; set; }
        public IEnumerable<CLPSetup> CLPSetups { get; set; }
        public IEnumerable<CLPErros> CLPErros { get; set; }
        public IEnumerable<CLPPosicao> Monitoramento { get; set; }
        public IEnumerable<ProdutoPainelExterno> PainelExterno { get; set; }
        public IEnumerable<ProdutoUmidade> Umidades { get; set; }
        public IEnumerable<Esteira> Esteiras { get; set; }
        public IEnumerable<Misturador> Misturadores { get; set; }
        public IEnumerable<Caminhao> Caminhoes { get; set; }
        public IEnumerable<Motorista> Motoristas { get; set; }
        public IEnumerable<Obra> Obras { get; set; }
        public IEnumerable<Cliente> Clientes { get; set; }
        public IEnumerable<CoilImagem> CoilsImagens { get; set; }
        public IEnumerable<Acionador> Acionadores { get; set; }
        public IEnumerable<RegisterApresenta> RegistersEmTexto { get; set; }
        public IEnumerable<Alternancia> Seletores { get; set; }
        public IEnumerable<AlternanciaAvancado> SeletoresAvancados { get; set; }
        public CLPVariaveisGerais CLPVariaveisGerais { get; set; }
        public AgregadoEmCarga AgregadoEmCarga { get; set; }
        /// <summary>
        /// No PLC is connected in this example.
        /// </summary>
        public bool CLPConectado => false;
        /// <summary>
        /// True only when the inherited socket service exists and reports Conectado.
        /// </summary>
        public bool ServicoConectado => SocketClientService?.Conectado == true;
        /// <summary>
        /// new hides the inherited event. In this class only the Usuario setter raises it.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// A null argument means enable.
        /// </summary>
        public void EnableButtons(bool? enable = null) => botoes.Enabled = enable ?? true;
        public void ShowLogin(bool trocaUsuario) => frmLogin.Form(SocketClientService, this).Show(trocaUsuario);
        public Action<Usuario> OnUserQueryReturn { get; set; }
        /// <summary>
        /// ConfigLocal returns HabilitaProduzir false and Demo true.
        /// </summary>
        public ILocalConfig LocalConfig { get; } = new ConfigLocal();
        Usuario usuario;
        /// <summary>
        /// The logged user: the one every control and form reads (SelvatroForm.User).
        /// </summary>
        public Usuario Usuario
        {
            get => usuario;
            set
            {
                usuario = value;
                // Setting the inherited User keeps it in step with Usuario for the controls and
                // forms that read it.
                User = value;
                // Text follows "Usuário: <UserName> (<Nivel>)", or "Nenhum usuário" on null.
                lblUsuario.Text = value is null ? "Nenhum usuário" : $"Usuário: {value.UserName} ({value.Nivel})";
                RegistraEvento(lblUsuario.Text);
                // Raised last, so handlers see the label and the event log already updated.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Usuario)));
            }
        }
        /// <summary>
        /// Exposes the inherited SendToService through IMainForm with the same arguments.
        /// </summary>
        public Task<bool> SendToService(object obj, string metodo, string msgEvent, bool notifica = false) => base.SendToService(obj, metodo, msgEvent, notifica);
        /// <summary>
        /// The working area of the primary screen excludes the taskbar.
        /// </summary>
        public Size MaximumSizeForForms() => Screen.PrimaryScreen.WorkingArea.Size;

        class ConfigLocal : ILocalConfig
        {
            public bool? HabilitaProduzir { get; set; } = false;
            public bool? Demo { get; set; } = true;
        }
        #endregion
    }
}
