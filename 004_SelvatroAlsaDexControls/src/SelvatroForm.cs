/*
 * Base WinForms window for the Selvatro screens, holding shared services: a static logger, a
 * signed-in user, a tooltip, a month calendar and grid styles, all shared across every form.
 * Message and the two Error overloads build a "file.member" origin, write to the logger, record
 * into the events window and raise their events for child controls. SendToService sends objects
 * through the socket client and stores each sent item's ID in the static transmissao table, and
 * SocketClient_OnReceive handles only replies whose ID is still there. The constructor must run
 * InitializeComponent before Initialize, and handlers that need a window handle run only after
 * HandleCreated fires.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using Selvatro.Entidades;
using Selvatro.SocketClient;
using Seldabex.Controls;
using Seldabex.Tools;


namespace Selvatro.AlsaDex.Controls
{
    /// <summary>
    /// Form padrão para aplicativos Selvatro
    /// </summary>
    /// <remarks>
    /// <b>Construtor:</b><br />
    /// Ao construir uma nova instância de <b>SelvatroForm</b> será automaticamente criada uma instância para
    /// <see cref="Seldabex.Tools.LoggerSeldabex"/> na variável estática <paramref>_logger</paramref>.<br />
    /// Para sobrescrever seu comportamento padrão use a propriedade <see cref="_logger"/> logo após a construção.<br />
    /// <example>Exemplo:<br />
    /// <code language="C#">
    /// using Microsoft.Extensions.Logging;
    /// using Seldabex.Tools;
    ///
    ///     public MyForm()
    ///     {
    ///        InitializeComponent();
    ///         _logger = LoggerSeldabex.LoggerInstance("");
    ///    }
    /// </code>
    /// </example>
    /// O que significa um nome para o arquivo de log <b><c>log.txt</c></b>, deve ser informado somente o nome, desde que o arquivo pode estar em vários locais:
    /// <list type="bullet">
    /// <item><c>(CURRENTDIRECTORY)\<i>nomeInformado</i>.log</c>, para acesso cfme. <c><i>CURRENTDIRECTORY</i></c> é determinado pelo construtor de <see cref="LoggerSeldabex"/>,</item>
    /// <item><c>(LOCALAPPDATA)\Seldabex\<i>aplicativo</i>\<i>nomeInformado</i>.log</c> onde <c><i>aplicativo</i></c> também é dado por construtor,</item>
    /// <item><c>(PROGRAMDATA)\Seldabex\<i>aplicativo</i>\<i>nomeInformado</i>.log</c> onde <c><i>aplicativo</i></c> também é dado por construtor.</item>
    /// </list>
    /// </remarks>
    public class SelvatroForm : Form, IEventBaseClass, IForm
    {
        /// <summary>
        /// Last text kept for Mensagem; _registros is the total set by Rows and _progresso the
        /// current value set by Progresso.
        /// </summary>
        protected internal string _msg;
        protected internal float _registros;
        protected internal float _progresso;

        /// <summary>
        /// Events window that RegistraEvento writes to; it stays null until the handle is first
        /// created at run time.
        /// </summary>
        protected frmEventos? eventos;

        /// <summary>
        /// Shared by all forms; the first instance to run Initialize creates it, and later
        /// instances keep it.
        /// </summary>
        static ILogger? _logger;
        readonly ISocketClientService? _socketClient;
        /// <summary>
        /// Static, so it is raised with a null sender, and only by the User setter.
        /// </summary>
        public static event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Maps the ID of each item sent by SendToService to the sent item, so that
        /// SocketClient_OnReceive can claim a reply once; every access is wrapped in lock
        /// (transmissao).
        /// </summary>
        protected static Dictionary<Guid, object> transmissao = new Dictionary<Guid, object>();
        static Usuario? user;
        public static Usuario? User
        {
            get { return user; }
            set
            {
                user = value;
                // Raised after the field changes, so handlers that read User see the new value.
                PropertyChanged?.Invoke(null, new PropertyChangedEventArgs("User"));
            }
        }

        public static Usuario? UserAuthorization { get; set; }

        static Brush tooltipForeBrush = new SolidBrush(Color.White);

        /// <summary>
        /// Null until SetTooltip has run, which Initialize does for every form built outside design
        /// mode.
        /// </summary>
        public static TooltipX? ToolTipForAll => tt;

        public string Mensagem => _msg;

        public virtual UsuarioNivel UsuarioNivel { get; set; }

        /// <summary>
        /// Serviço de comunicação com o servidor
        /// </summary>
        public ISocketClientService? SocketClientService => _socketClient;

        /// <summary>
        /// Quantidade de espaçamento das ListBoxItem
        /// </summary>
        public virtual int ListBoxItemVerticalPadding { get; set; } = 6;


        /// <summary>
        /// The setter drops the value and the getter always reports None, so the assignment in
        /// InitializeComponent goes through this property and changes nothing.
        /// </summary>
        public AutoScaleMode AutoScaleMode
        {
            set { }
            get { return AutoScaleMode.None; }
        }


        TextFormatFlags flags = TextFormatFlags.LeftAndRightPadding | TextFormatFlags.GlyphOverhangPadding | TextFormatFlags.WordBreak;


        /// <summary>
        /// InitializeComponent must come first, so that btnClose exists before the HandleCreated
        /// and Shown handlers attached by Initialize use it.
        /// </summary>
        public SelvatroForm()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the handlers are attached before the client
        /// is stored; MyFormCreated later reads _socketClient, after construction is done.
        /// </summary>
        public SelvatroForm(ISocketClientService socketClient) : this()
        {
            _socketClient = socketClient;
        }

        private void Initialize()
        {
            // Initializes the shared logger only if no earlier form or caller has set it.
            _logger ??= LoggerSeldabex.LoggerInstance("");
            HandleCreated += MyFormCreated;
            Shown += MyForm_Shown;
            // The tooltip is not created in design mode; ShowTooltip and HideTooltip use tt
            // directly, so they rely on a run-time form having been built first.
            if (!DesignMode) SetTooltip();
        }


        /// <summary>
        /// Fecha o formulário
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal virtual void btnClose_Click(object? sender, EventArgs e) => Close();

        /// <summary>
        /// Runs on the first handle creation only, because it detaches itself; SetToolTip needs a
        /// created handle, which is why the close button's tip is set here and not in the
        /// constructor.
        /// </summary>
        private void MyFormCreated(object? sender, EventArgs e)
        {
            HandleCreated -= MyFormCreated;
            if (_socketClient is not null)
            {
                // Removing before adding keeps one subscription even if the handler is already
                // attached to this client.
                _socketClient.IntegradorReceived -= SocketClient_OnReceive;
                _socketClient.IntegradorReceived += SocketClient_OnReceive;
            }

            // Both checks must say run time before the events window and the tooltip are touched.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime && !DesignMode)
            {
                if (eventos is null)
                {
                    eventos = frmEventos.Form();
                }


                // Example: with Text "Clientes" the close button's tip reads "Fechar Clientes".
                SetToolTip(btnClose, $"Fechar {Text}");
            }

            // Searches all nested children; the title font is applied only when exactly one
            // control named lblTitulo exists.
            Control[] txttitulo = Controls.Find("lblTitulo", true);
            if (txttitulo is not null && txttitulo.Length == 1)
            {
                txttitulo[0].Font = IMyControl.TitleFont;
                txttitulo[0].Invalidate();
            }
        }

        /// <summary>
        /// Mostra botão para Fechar o formulário à direita da barra de título
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        public virtual void MyForm_Shown(object? sender, EventArgs e)
        {
            // Pins the close button to the top-right corner: with the default 164-pixel width and
            // a 25-pixel button, X becomes 139.
            int newX = Size.Width - (int)btnClose.Width;
            int newY = 0;
            btnClose.Location = new Point(newX, newY);
        }

        #region Operações básicas para utilizar nos controles filhos
        /// <summary>
        /// Evento disparado quando ocorre um erro
        /// </summary>
        public event MyError? ErroEvent;
        /// <summary>
        /// Evento disparado quando ocorre uma exceção
        /// </summary>
        public event MyException? ExceptionEvent;
        /// <summary>
        /// Evento disparado para passar mensagens
        /// </summary>
        public event MyMessage? MessageEvent;
        /// <summary>
        /// Evento disparado quando se conhece o número máximo da entidade de progresso
        /// </summary>
        public event MyRows? ProgressMax;
        /// <summary>
        /// Evento disparado quando é conhecido o progresso da execução
        /// </summary>
        public event MyProgress? ProgressValue;

        /// <summary>
        /// Evento para passar mensagens para os eventos
        /// </summary>
        /// <param name="mensagem"></param>
        /// /// <param name="origem">(<c>[CallerMemberName] string origem = ""</c>) Método que originou a mensagem</param>
        /// <param name="line">(<c>[CallerLineNumber] int lineNumber = 0</c>) Linha de logging relativa ao origem</param>
        /// <inheritdoc cref="Seldabex.Tools.LoggerSeldabexExtensions.LogInformation(ILogger, string?, string, int)"/>
        public virtual void Message(string mensagem, [CallerMemberName] string origem = "", [CallerLineNumber] int line = 0, [CallerFilePath] string path = "")
        {
            // Empty or null messages are dropped without logging or raising MessageEvent.
            if (!string.IsNullOrEmpty(mensagem))
            {
                string separador;
                if (!string.IsNullOrEmpty(path))
                {
                    // The reduced path replaces the parameter, so MessageEvent receives the
                    // reduced value rather than the caller's full path.
                    path = FileTools.NomeArquivoSemExtensao(path);
                    separador = $"{path}.{origem}";
                }
                else
                {
                    separador = origem;
                }

                // verifica se a mensagem é informação. Como as permitidas são somante
                // informação, erro e exceção, os eventos só são gerados se for informação
                if (true.Equals(_logger?.IsEnabled(LogLevel.Information)))
                {
                    RegistraEvento(mensagem, separador);
                }
                _logger.LogInformation(mensagem, separador, line);

                MessageEvent?.Invoke(mensagem, origem, line, path);
            }
        }

        /// <summary>
        ///  Evento para passar exceções para os eventos
        /// </summary>
        /// <param name="mensagem"></param>
        /// <param name="origem">(<c>[CallerMemberName] string origem = ""</c>) Método que originou a mensagem</param>
        /// <param name="line">>(<c>[CallerLineNumber] int lineNumber = 0</c>) Linha de logging relativa ao origem</param>
        /// <inheritdoc cref="LoggerSeldabexExtensions.LogError(ILogger, string, string?, int)"/>
        protected virtual void Error(string mensagem, [CallerMemberName] string origem = "", [CallerLineNumber] int line = 0, [CallerFilePath] string path = "")
        {
            // Unlike Message, an error is always recorded in the events window, and ErroEvent is
            // raised before the logger is written.
            if (string.IsNullOrEmpty(mensagem)) return;
            string separador;
            if (!string.IsNullOrEmpty(path))
            {
                path = FileTools.NomeArquivoSemExtensao(path);
                separador = $"{path}.{origem}";
            }
            else
            {
                separador = origem;
            }
            RegistraEvento(mensagem, separador);
            ErroEvent?.Invoke(mensagem, origem, line, path);
            _logger.LogError(mensagem, separador, line);
        }


        /// <summary>
        /// Evento para Exceptions
        /// </summary>
        /// <param name="e">Exceção gerada</param>
        /// <param name="member">(<c>[CallerMemberName] string member = ""</c>) Método de origem. Será armazenado no campo "Método" em <code>e.Data</code></param>
        /// <param name="lineNumber">(<c>[CallerLineNumber] int lineNumber = 0</c>) Linha de origem de onde foi gerada a exceção. Será armazenado no campo "Linha" em <code>e.Data</code></param>
        protected virtual void Error(Exception e, [CallerMemberName] string member = "", [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string path = "")
        {
            // The caller member and line are stored in the exception's Data under "Método" and
            // "Linha", so later handlers of the same exception can read them.
            if (!string.IsNullOrEmpty(member)) e.Data.Add("Método", member);
            if (lineNumber > 0) e.Data.Add("Linha", lineNumber);
            string separador;
            if (!string.IsNullOrEmpty(path))
            {
                path = FileTools.NomeArquivoSemExtensao(path);
                separador = $"{path}.{member}";
            }
            else
            {
                separador = member;
            }
            // Logged first, then recorded with only e.Message, then ExceptionEvent is raised.
            _logger.LogError(e, separador, lineNumber);
            RegistraEvento(e.Message, separador);
            ExceptionEvent?.Invoke(e, member, lineNumber, path);
        }

        /// <summary>
        /// Define a quantidade de linhas da tarefa para passar progresso
        /// </summary>
        /// <param name="registros">Quantidade de linhas</param>
        protected internal void Rows(float registros)
        {
            // Keeps progress no higher than the new total: with progress at 80, Rows(50) sets both
            // values to 50 and raises ProgressMax(50).
            if (registros < _progresso)
            {
                _progresso = registros;
            }
            this._registros = registros;
            ProgressMax?.Invoke(this._registros);

        }

        /// <summary>
        /// Indica o andamento da tarefa indicada por <c>Rows</c>
        /// </summary>
        /// <param name="progresso">Resultado parcial</param>
        protected internal void Progresso(float progresso)
        {
            // Values above the total are clamped to it; otherwise the argument is increased by one
            // before it is stored, so Progresso(4) with a total of 10 reports 5, and Progresso(12)
            // reports 10.
            if (progresso > this._registros)
            {
                progresso = this._registros;
            }
            else
            {
                progresso++;
            }

            this._progresso = progresso;
            ProgressValue?.Invoke(this._progresso);
        }


        #endregion

        /// <summary>
        /// Adds the message to the events window when one exists; a pop-up is shown only when a
        /// duration of at least 1000 ms is given, so the default null duration only records the
        /// message.
        /// </summary>
        public virtual void RegistraEvento(string msg, [CallerMemberName] string? origem = nameof(SelvatroForm), MessageBoxIcon icon = MessageBoxIcon.Information, int? milisecondsToDisapear = default)
        {
            eventos?.Add(msg, origem);
            if (milisecondsToDisapear is int intValue && intValue >= 1000)
                Notifica(intValue, msg, icon, origem);
        }

        /// <summary>
        /// The pop-up uses this form as owner and the caption "NOTIFICAÇÃO" unless another caption
        /// is given.
        /// </summary>
        private void Notifica(int milisecondsToDisapear, string? text, MessageBoxIcon icon = MessageBoxIcon.Information, string caption = "NOTIFICAÇÃO")
        {
            Notificacao.Show(milisecondsToDisapear, this, text!, icon, caption);
        }

        /// <summary>
        /// Called by the socket client, possibly off the UI thread. Only replies whose ID is still
        /// in transmissao are handled, and the ID is removed under the lock, so among forms sharing
        /// the static table one reply is handled by at most one form.
        /// </summary>
        public virtual Task SocketClient_OnReceive(IIntegrador recebido)
        {
            lock (transmissao)
            {
                if (!transmissao.ContainsKey(recebido.ID)) return Task.CompletedTask;

                transmissao.Remove(recebido.ID);
            }

            try
            {
                // DoMessages touches the events window and may show a pop-up, so it is marshalled
                // to the UI thread with a blocking Invoke.
                if (InvokeRequired)
                {
                    Invoke(() =>
                    {
                        DoMessages(recebido);
                    });
                }
                else { DoMessages(recebido); }

            }
            catch (Exception e)
            {
                // Failures in handling are logged and recorded through Error, and the task still
                // completes normally.
                Error(e);
            }

            return Task.CompletedTask;
        }

        private void DoMessages(IIntegrador recebido)
        {
            // Only an explicit Ok == false gives the Stop icon. The text prefix is "OK" only for
            // Ok == true, so a null Ok yields "ERRO ..." with the Information icon and no pop-up.
            MessageBoxIcon icone = recebido.Ok != null && recebido.Ok == false ? MessageBoxIcon.Stop : MessageBoxIcon.Information;
            string txt = $"{(recebido.Ok == true ? "OK" : "ERRO")} {recebido.UserName}: {recebido.Message}";

            // Server errors also pop up for 3 seconds with the origin "RECEBIDO DO SERVIDOR";
            // other replies are only recorded.
            if (icone == MessageBoxIcon.Stop)
                RegistraEvento(txt, "RECEBIDO DO SERVIDOR", icone, 3000);
            else RegistraEvento(txt);
        }

        /// <summary>
        /// Returns false without sending when no client was given. Otherwise it sends the object
        /// with the current static User and returns whether the client gave back an item.
        /// </summary>
        public virtual async Task<bool> SendToService(object? obj, string metodo, string? msgEvent, bool notificacao = false)
        {
            string? txt;
            if (_socketClient is null)
            {
                txt = "Comunicação com serviço não configurado. Contate desenvolvedor";
                RegistraEvento(txt);
                Notifica(5000, txt, MessageBoxIcon.Warning);
                return false;
            }

            string? objeto;
            if (obj is not null)
            {
                // The label used in the messages is obj.ToString(), then the type name if ToString
                // returns null, or the method name when obj is null.
                objeto = obj.ToString();
                objeto ??= obj.GetType().Name;
            }
            else { objeto = metodo; }
            MessageBoxIcon icone = MessageBoxIcon.Information;
            int tempo = 1000;

            // The returned item's ID is the one stored in transmissao, so the matching reply is
            // later handled by SocketClient_OnReceive.
            IIntegrador? integrador = await _socketClient.EnviarParaMetodo(obj, metodo, User, msgEvent);
            if (integrador is not null)
            {
                lock (transmissao) transmissao.Add(integrador.ID, integrador);
                txt = $"[{objeto}] enviado ao Serviço";
            }
            else
            {
                // On failure the user always gets a message box, and the optional notification
                // switches to Stop for 5 seconds instead of Information for 1 second.
                txt = $"[{objeto}] NÃO foi enviado ao serviço.";
                MyMessageBox.Show(txt!);
                icone = MessageBoxIcon.Stop;
                tempo = 5000;
            }
            RegistraEvento(txt);

            if (notificacao)
            {
                Notifica(tempo, txt, icone);
            }

            return integrador != null;
        }

        /// <summary>
        /// Sends an already built item. The return value is true only when the client gave back an
        /// item; a null item is recorded as an error and nothing is sent.
        /// </summary>
        public virtual async Task<bool> SendToService(Integrador? integrador, bool notificacao = false)
        {
            string txt;
            if (_socketClient is null)
            {
                txt = "Comunicação com serviço não configurado. Contate desenvolvedor";
                RegistraEvento(txt);
                Notifica(5000, txt, MessageBoxIcon.Warning);
                return false;
            }

            IIntegrador? observador = null;
            MessageBoxIcon icone = MessageBoxIcon.Information;
            int tempo = 1000;
            string sfx = string.Empty;
            if (integrador == null)
            {
                txt = "Nenhum objeto para enviar ao serviço";
                icone = MessageBoxIcon.Stop;
                tempo = 5000;
            }
            else
            {
                bool speciaReated = false;
                // For a "posicionar" action the payload is deserialized with its declared type,
                // and a CLPPosicao gives a label such as "Definindo Var1 = 10.".
                if (integrador.Action == Acao.posicionar)
                {
                    var o = Conversores.FromJson(integrador.ObjetoUtf8!, integrador.Type!);
                    if (o is CLPPosicao posicao)
                    {
                        if (o is not null)
                        {
                            sfx = $"Definindo {posicao.Variavel} = {posicao.Valor}.";
                            speciaReated = true;
                        }
                    }
                }
                if (!speciaReated)
                {
                    if (string.IsNullOrEmpty(integrador.Type)) sfx = integrador.Metodo;
                    else
                    {
                        // Reduces a type name to the class name: "Selvatro.Entidades.Produto,
                        // Selvatro" is cut at the comma, then at dots, giving "Produto"; with no
                        // Type the method name is the label.
                        var nomeClasse = integrador.Type!.Split(',')[0].Split('.');
                        sfx = nomeClasse is null ? "Objeto não identificado" : nomeClasse[nomeClasse.Length - 1];
                    }
                }

                observador = await _socketClient.EnviarAsync(integrador);
                if (observador is not null)
                {
                    // The outgoing item's own ID, not the returned item's ID, is stored here, so
                    // replies must carry the ID of the item that was sent.
                    lock (transmissao) transmissao.Add(integrador.ID, integrador);
                    txt = $"{sfx} enviado ao Serviço ({integrador.Metodo})";
                }
                else
                {
                    txt = $"{sfx} NÃO enviado ao Serviço ({integrador.Metodo})";
                    icone = MessageBoxIcon.Stop;
                    tempo = 5000;
                }
            }
            RegistraEvento(txt);

            if (notificacao)
            {
                Notifica(tempo, txt, icone);
            }

            return observador != null;

        }


        #region Dicas
        /// <summary>
        /// One tooltip shared by every form and control, created lazily by SetTooltip.
        /// </summary>
        static TooltipX? tt;

        /// <summary>
        /// Dica (Tooltip) de caráter geral
        /// </summary>
        static void SetTooltip()
        {
            if (tt is null) tt = new TooltipX();
        }
        /// <summary>
        /// Define dica (ToolTipX) de <c>control</c> com <c>texto</c>
        /// </summary>
        /// <param name="control"><c>Control</c> a saber sua dica</param>
        /// <param name="texto">Texto usado para dica</param>
        public static void SetToolTip(Control control, string texto)
        {
            // Returns silently for null, disposed or handle-less controls, so a tip set before the
            // handle exists is lost; MyFormCreated sets the close button's tip for this reason.
            if (control is null || !control.IsHandleCreated || control.IsDisposed) return;
            SetTooltip();
            // Tooltip changes are made on the control's UI thread; the cross-thread path returns
            // after a blocking Invoke.
            if (control.InvokeRequired)
            {
                control.Invoke(() =>
                {
                    tt.SetToolTip(control, texto);
                });
                return;
            }
            tt.SetToolTip(control, texto);
        }

        /// <summary>
        /// Mostra Tooltip
        /// </summary>
        /// <param name="sender">Controle que originou do Tooltip ou associado com ele</param>
        /// <param name="msg">Texto a mostrar</param>
        /// <param name="isBallon"><c>true</c> Opção padrão</param>
        public static void ShowTooltip(Control sender, string msg, bool isBallon = true)
        {
            // IsBalloon stays as set until HideTooltip puts it back to true, so a non-balloon call
            // changes the shared tooltip for later callers.
            tt.IsBalloon = isBallon;
            // Shown for 5 seconds.
            tt.ShowTooltip(sender, msg, true, 5000);
        }

        /// <summary>
        /// Mostra Tooltip na posição indicada
        /// </summary>
        /// <param name="sender">Controle que originou do Tooltip ou associado com ele</param>
        /// <param name="msg">Texto a mostrar</param>
        /// <param name="point">Posição para mostrar o tooltip</param>
        /// <param name="isBallon"><c>true</c> Opção padrão</param>
        public static void ShowTooltip(Control sender, string msg, Point point, bool isBallon = true)
        {
            tt.IsBalloon = isBallon;
            // Shown at the given point for 5 seconds.
            tt.ShowTooltip(sender, msg, point, false, 5000);
        }

        public static void HideTooltip(Control control)
        {
            // Restores balloon mode after hiding, undoing a non-balloon ShowTooltip.
            tt.Hide(control);
            tt.IsBalloon = true;
        }

        #endregion
        #region Calendary
        /// <summary>
        /// <see cref="System.Windows.Forms.MonthCalendar"/> (Calendário) utilizado para selecionar datas
        /// </summary>
        public MonthCalendar Calendary => _cal;

        /// <summary>
        /// One calendar shared by all forms; it is moved between parents each time it is shown.
        /// </summary>
        static MonthCalendar? _cal;

        /// <summary>
        /// Static, so Date reflects the last selection made on any form.
        /// </summary>
        static DateTime _date;

        /// <summary>
        /// Data selecionada no <see cref="Calendary"/>
        /// </summary>
        public DateTime Date => _date;
        /// <summary>
        /// Apenas cria o calendario
        /// </summary>
        private void CriaCalendario()
        {
            // Created once; the handlers below are attached only on creation, so they are never
            // attached twice.
            if (_cal is not null) return;
            _cal = new MonthCalendar
            {
                BackColor = Color.White,
                ForeColor = IMyControl.AzulBase,
                Name = "monthCalendar1",
                ScrollChange = 1,
                MaxSelectionCount = 1,
                TitleBackColor = Color.White,
                TitleForeColor = IMyControl.AzulBase,
                Visible = false,
            };
            _cal.DateSelected += CalendaryDateSelected;
            _cal.Leave += CalendaryLeave;
            _cal.VisibleChanged += CalendaryVisibleChanged;
        }

        /// <summary>
        /// When the calendar is hidden it is removed from its container, so it does not stay inside
        /// a control it was last shown over.
        /// </summary>
        private void CalendaryVisibleChanged(object? sender, EventArgs e)
        {
            if (_cal.Visible || _cal.Parent is null) return;
            _cal.Parent.Controls.Remove(_cal);
        }

        private protected virtual void CalendaryLeave(object? sender, EventArgs e) => _cal.Hide();

        /// <summary>
        /// Armazena a data do <paramref name="_cal"/> na variável <c>_date</c> e esconde-o.
        /// É disparado no momento que é selecionada uma data no <paramref name="_cal"/>
        /// </summary>
        private protected virtual void CalendaryDateSelected(object? sender, DateRangeEventArgs e)
        {
            // Hiding here also fires VisibleChanged, which detaches the calendar from its parent;
            // Tag still holds the caller for handlers that run later.
            _date = _cal.SelectionStart;
            _cal.Hide();
        }

        /// <summary>
        /// Apenas exibe o calendario sobre <paramref name="caller"/>
        /// </summary>
        /// <param name="caller"><c>Control</c> que requisitou o <paramref>_cal</paramref></param>
        public void CalendaryShow(Control caller, DateTime date)
        {
            // Detaches the calendar from any earlier parent, stores the caller in Tag for
            // CalendaryScreenPoint and DataDefinida, and then lets BetterParent pick the
            // container.
            CriaCalendario();
            if (_cal.Parent != null) _cal.Parent.Controls.Remove(_cal);
            _cal.Parent = null;
            _cal.Location = caller.Location;
            _cal.Tag = caller;
            BetterParent(caller);
            _cal.SetDate(date);
            _cal.BringToFront();
            _cal.Visible = true;
            _cal.Focus();
        }

        public void CalendaryHide() => _cal.Hide();

        /// <summary>
        /// Screen position of the caller's top-left corner, or of the calendar itself when Tag
        /// holds no control.
        /// </summary>
        private Point CalendaryScreenPoint()
        {
            if (_cal.Tag is Control c) return c.PointToScreen(Point.Empty);
            return _cal.PointToScreen(Point.Empty);
        }

        /// <summary>
        /// Places the calendar at the caller's screen position in the coordinates of newParent. If
        /// it does not fit inside that client area the search moves up one parent, so a small panel
        /// hands it to an ancestor or the form; if no ancestor fits, the search reaches null and
        /// the calendar ends with no parent.
        /// </summary>
        private void BetterParent(Control newParent)
        {
            if (newParent is null) return;
            _cal.Location = newParent.PointToClient(CalendaryScreenPoint());
            if (!newParent.ClientRectangle.Contains(_cal.Bounds))
            {
                BetterParent(newParent.Parent);
                return;
            }
            else
            {
                newParent.Controls.Add(_cal);
            }
        }

        /// <inheritdoc cref="CalendaryShow(Control, DateTime)"/>
        protected void calendario_Click(object sender, EventArgs e)
        {

            var caller = sender as Control;
            if (caller is null || caller.Tag is null) return;
            var destino = caller.Tag as Control;
            if (destino is null) return;
            if (!DateTime.TryParse((destino).Text, out DateTime res)) res = DateTime.Now;
            CalendaryShow(caller, res);
            // One-shot subscription; DataDefinida removes it when a date is picked.
            Calendary.DateSelected += DataDefinida;
        }

        /// <summary>
        /// Transfere a data selecionada no calendário
        /// </summary>
        private void DataDefinida(object? sender, DateRangeEventArgs e)
        {
            // Unsubscribes first so a later click on another control does not also write into this
            // target.
            Calendary.DateSelected -= DataDefinida;
            var cal = Calendary;
            if (cal.Tag is null) return;
            var caller = cal.Tag as Control;
            if (caller is null) return;
            var destino = caller.Tag as Control;
            if (destino is null) return;
            // The time of day already in the target text is kept, and the current time is used
            // when the text does not parse; the selected date plus that time is written on the
            // target's UI thread.
            if (!(DateTime.TryParse(destino.Text, out DateTime res))) res = DateTime.Now;
            if (destino.InvokeRequired) destino.Invoke(() => destino.Text = $"{cal.SelectionStart.Add(res.TimeOfDay)}");
            else destino.Text = $"{cal.SelectionStart.Add(res.TimeOfDay)}";
        }

        #endregion

        #region Estilos
        protected static DataGridViewCellStyle? cellStyle = null;
        protected static DataGridViewCellStyle? colStyle = null;
        /// <summary>
        /// Built on first access with IMyControl.Font and cached in the static field, so every grid
        /// on every form gets the same instance.
        /// </summary>
        public static DataGridViewCellStyle DGVCellStyle
        {
            get
            {
                var cell =
                cellStyle ??
                new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleCenter,
                    BackColor = Color.White,
                    Font = IMyControl.Font,
                    ForeColor = Color.Black,
                    SelectionBackColor = IMyControl.AzulBase,
                    SelectionForeColor = Color.White,
                    WrapMode = DataGridViewTriState.False,
                };
                cellStyle = cell;
                return cell;
            }
        }
        /// <summary>
        /// Same as DGVCellStyle but bold, with blue text and wrapping, for column headers.
        /// </summary>
        public static DataGridViewCellStyle DGVColStyle
        {
            get
            {
                var col = colStyle ??
                new DataGridViewCellStyle
                {
                    Alignment = DataGridViewContentAlignment.MiddleCenter,
                    BackColor = Color.White,
                    Font = new Font(IMyControl.Font, FontStyle.Bold),
                    ForeColor = IMyControl.AzulBase,
                    SelectionBackColor = Color.White,
                    SelectionForeColor = IMyControl.AzulBase,
                    WrapMode = DataGridViewTriState.True,
                };
                colStyle = col;
                return col;
            }
        }
        /// <summary>
        /// Builds both styles from this form's Font. Only cellStyle is checked, so once it exists,
        /// whether built here or by the DGVCellStyle getter, neither style is rebuilt.
        /// </summary>
        protected void DGVsStyles()
        {
            if (cellStyle is not null) return;
            cellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                BackColor = Color.White,
                Font = this.Font,
                ForeColor = Color.Black,
                SelectionBackColor = IMyControl.AzulBase,
                SelectionForeColor = Color.White,
                WrapMode = DataGridViewTriState.False,
            };
            colStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                BackColor = Color.White,
                Font = new Font(this.Font, FontStyle.Bold),
                ForeColor = IMyControl.AzulBase,
                SelectionBackColor = Color.White,
                SelectionForeColor = IMyControl.AzulBase,
                WrapMode = DataGridViewTriState.True,
            };

        }
        #endregion
        #region Eventos Mouse
        /// <summary>
        /// Undoes the pressed look from Img_MouseDown. Right clicks are ignored, and on an IEmUso
        /// form that is not in use the sunken border stays.
        /// </summary>
        protected virtual void Img_MouseUp(object? sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) return;
            if (this is IEmUso eu && !eu.EmUso) return;
            if (sender is MyPictureBox myPic && !myPic.IsRuntime) myPic.BorderStyle = BorderStyle.None;
            else if (sender is PictureBox pic) pic.BorderStyle = BorderStyle.None;
            else if (sender is Panel panel) panel.BorderStyle = BorderStyle.None;
        }
        protected virtual void Img_MouseDown(object? sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) return;
            // Gives a pressed (sunken) border to picture boxes and panels on a left or middle
            // press.
            if (sender is MyPictureBox myPic && !myPic.IsRuntime) myPic.BorderStyle = BorderStyle.Fixed3D;
            else if (sender is PictureBox pic) pic.BorderStyle = BorderStyle.Fixed3D;
            else if (sender is Panel panel) panel.BorderStyle = BorderStyle.Fixed3D;
        }
        protected virtual void MaskedTextBox_TypeValidationCompleted(object? sender, TypeValidationEventArgs e)
        {
            if (sender is MaskedTextBox mask && !e.IsValidInput)
            {
                // Shows the tip 20 pixels above the box for 5 seconds when the typed value does
                // not convert; KeyDown hides it again on the next key.
                tt?.Show($"Formato válido de data é {mask.TextMaskFormat}", mask, 0, -20, 5000);
            }
        }

        protected virtual void MaskedTextBox_KeyDown(object? sender, KeyEventArgs e)
        {
            if (sender is MaskedTextBox mask)
            {
                tt?.Hide(mask);
            }
        }


        #endregion

        #region Operações genéricas de controles

        protected internal virtual void Opacity_MouseEnter(object? sender, EventArgs e)
        {
            Opacity = 1.0;
        }

        protected internal virtual void Opacity_MouseLeave(object? sender, EventArgs e)
        {
            if (IsDisposed || Disposing) return;
            Opacity = 1.0;
        }

        /// <summary>
        /// Drag state shared by the three Form_Mouse handlers, so the borderless form can be moved
        /// by dragging.
        /// </summary>
        private bool mouseDown;
        private Point lastLocation;


        protected internal virtual void Form_MouseDown(object? sender, MouseEventArgs e)
        {
            mouseDown = true;
            lastLocation = e.Location;
        }

        protected internal virtual void Form_MouseMove(object? sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                // Moves the form by the mouse offset from the grab point: grabbed at (10,10), with
                // the mouse now at (15,12), the form shifts by (5,2).
                Location = new Point(
                    (Location.X - lastLocation.X) + e.X, (Location.Y - lastLocation.Y) + e.Y);

                // Repaints at once so the form follows the mouse without lag.
                Update();
            }
        }

        protected internal virtual void Form_MouseUp(object? sender, MouseEventArgs e)
        {
            mouseDown = false;
        }


        #endregion
        #region Initialize Component

        protected internal ButtonIcon btnClose;

        protected internal IContainer? components;
        /// <summary>
        /// Detaching from the socket client drops the client's reference to this form, so replies
        /// no longer reach a disposed window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _socketClient is not null)
            {
                _socketClient.IntegradorReceived -= SocketClient_OnReceive;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Called from the constructor before Initialize. It places btnClose at (4,4), which
        /// MyForm_Shown later moves to the top-right corner.
        /// </summary>
        protected internal virtual void InitializeComponent()
        {
            this.btnClose = new ButtonIcon();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::Selvatro.AlsaDex.Controls.Properties.Resources.Logout;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(160)))), ((int)(((byte)(177)))));
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Font = new Font("Roboto", 19F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.Location = new System.Drawing.Point(4, 4);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(25, 25);
            this.btnClose.TabIndex = 1000;
            this.btnClose.UseCompatibleTextRendering = true;
            this.btnClose.UseMnemonic = false;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // SelvatroForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(164, 169);
            this.Controls.Add(this.btnClose);
            this.Font = new Font("Roboto", 19F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelvatroForm";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Maps the interface member to the base form's disposal state.
        /// </summary>
        bool IForm.IsDisposed => base.IsDisposed;
    }
}
