/*
 * A Windows Forms base form that sends objects to a socket service and reports each outcome in an
 * event list and in pop-up notifications. Each successful send records an ID in the static
 * transmissao dictionary, which is shared by every instance. When the client raises
 * IntegradorReceived, only replies whose ID is pending are removed from it and shown on the UI
 * thread. Message and Error log the text, add it to the event list and raise the form's events,
 * while Rows and Progresso keep the progress bounds. Mouse handlers give PictureBox and Panel
 * controls a pressed look by swapping their BorderStyle through the nested LikeButtonControl.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms.VisualStyles;
using Microsoft.Extensions.Logging;
using Selvatro.Entidades;
using Selvatro.SocketClient;
using Seldabex;
using Seldabex.Controls;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls
{
    public class ToolSenderForm : TooltipForm, IEventBaseClass
    {
        /// <summary>
        /// Static, so one value is shared by every form of this type; the first SendToService
        /// overload passes it with each object sent through EnviarParaMetodo.
        /// </summary>
        public static Usuario User { get; set; }
        public static Usuario UserAuthorization { get; set; }
        public string Mensagem { get => _msg; }
        public virtual UsuarioNivel UsuarioNivel { get; set; }
        public ISocketClientService SocketClientService { get => _socketClient; }
        protected internal string _msg;
        /// <summary>
        /// _registros is the progress maximum set by Rows, and _progresso is the current value set
        /// by Progresso; each method clamps against the other.
        /// </summary>
        protected internal float _registros;
        protected internal float _progresso;
        /// <summary>
        /// Created lazily in OnHandleCreated, and only outside design mode; until then,
        /// RegistraEvento skips the list through the null-conditional call.
        /// </summary>
        protected frmEventos eventos;

        private static Microsoft.Extensions.Logging.ILogger? _logger;
        private readonly ISocketClientService _socketClient;
        private IContainer components;

        /// <summary>
        /// Controla o que foi enviado ao serviço
        /// </summary>
        protected static Dictionary<Guid, object?> transmissao = new Dictionary<Guid, object?>();

        private TextFormatFlags flags = TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak;
        /// <summary>
        /// Holds one entry per pressed control, matched by Name plus parent Name; entries are added
        /// on the first MouseDown and are never removed.
        /// </summary>
        private List<LikeButtonControl> likeButtonControls = new List<LikeButtonControl>();
        #region Constructors

        public ToolSenderForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs first; without a
        /// client, both SendToService overloads refuse to send and no replies are received.
        /// </summary>
        public ToolSenderForm(ISocketClientService socketClient)
            : this()
        {
            _socketClient = socketClient;
        }
        #endregion

        #region eventos
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Removing before adding keeps exactly one subscription, because OnHandleCreated runs
            // again whenever the window handle is recreated.
            if (_socketClient != null)
            {
                _socketClient.IntegradorReceived -= SocketClient_OnReceive;
                _socketClient.IntegradorReceived += SocketClient_OnReceive;
            }

            // Both checks keep the event list and the tooltip setup out of the designer.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime
                && !DesignMode)
            {
                if (eventos == null)
                    eventos = frmEventos.Form();

                SetToolTip(btnClose, $"Fechar {Text}");
            }

            // Searches all nested controls; the title font is applied only when exactly one
            // control named lblTitulo exists, so zero or duplicate matches leave the fonts
            // untouched.
            var items = Controls.Find("lblTitulo", true);
            if (items != null && items.Length == 1)
            {
                items[0].Font = IMyControl.TitleFont;
                items[0].Invalidate();
            }
        }
        protected virtual void Img_MouseUp(object? sender, MouseEventArgs e)
        {
            // Right clicks are ignored here and in Img_MouseDown, so a context menu never toggles
            // the pressed look.
            if (e.Button == System.Windows.Forms.MouseButtons.Right) return;
            if (sender is not Control control) return;

            // When the form implements IEmUso and reports EmUso as false, the release is ignored,
            // so the border is not restored by this handler.
            if (this is IEmUso emUso && !emUso.EmUso)
                return;

            // Matching on the parent name keeps two controls that share a Name under different
            // parents separate; an unknown control yields null and nothing happens.
            var btn = likeButtonControls.FirstOrDefault(lbc => lbc.Name == control.Name
                            && lbc.ParentName == control.Parent?.Name);
            btn?.MouseUp();
        }
        protected virtual void Img_MouseDown(object? sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right) return;
            if (sender is not Control control) return;

            var btn = likeButtonControls.FirstOrDefault(lbc => lbc.Name == control.Name
                            && lbc.ParentName == control.Parent?.Name);
            // The first press creates the entry, which captures the control's current BorderStyle
            // as the original; the constructor throws for anything other than PictureBox or Panel.
            if (btn == null)
            {
                likeButtonControls.Add(new LikeButtonControl(control));
                btn = likeButtonControls.Last();
            }
            btn.MouseDown();
        }

        #region Internos
        /// <summary>
        /// Every subscribed form receives every reply, but the dictionary is static and the ID is
        /// removed inside the lock, so only the first handler that finds a pending ID displays it.
        /// The lock also guards against SendToService adding entries concurrently.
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
                // DoMessages touches the event list and notifications, so it is marshalled to the
                // UI thread; its exceptions go to Error(Exception) instead of escaping to the
                // socket client.
                if (InvokeRequired)
                    Invoke(() => DoMessages(recebido));
                else
                    DoMessages(recebido);
            }
            catch (Exception e)
            {
                Error(e);
            }
            return Task.CompletedTask;
        }

        private void DoMessages(IIntegrador recebido)
        {
            // Ok is nullable: null counts as success for the icon, but the text shows "ERRO"
            // because only true yields "OK". For example, Ok = null gives an Information icon with
            // "ERRO user: text".
            var icon = recebido.Ok != false ? MessageBoxIcon.Information : MessageBoxIcon.Error;
            String msg;
            if (string.IsNullOrEmpty(recebido.Type))
            {
                msg = $"{(recebido.Ok == true ? "OK" : "ERRO")} {recebido.UserName}: {recebido.Message}";
            }
            else
            {
                var type = Type.GetType(recebido.Type);
                Conversores.FromJson(recebido.ObjetoUtf8, type);
                msg = $"{(recebido.Ok == true ? "OK" : "ERRO")} {recebido.UserName}: {recebido.Message}";
            }

            // Errors also pop a 3000 ms notification whose caption is "RECEBIDO DO SERVIDOR";
            // successes only reach the event list, with DoMessages as their origin.
            if (icon == MessageBoxIcon.Error)
                RegistraEvento(msg, "RECEBIDO DO SERVIDOR", icon, 3000);
            else
                RegistraEvento(msg);
        }

        /// <summary>
        /// Sends obj to a named method together with the static User. The ID of the returned item
        /// is stored so that SocketClient_OnReceive recognises the reply. The result is true only
        /// when the client returned an item.
        /// </summary>
        public virtual async Task<bool> SendToService(object? obj, string metodo, string msgEvent, bool notificacao = false)
        {
            String msg;
            // With no client configured, the warning notification is shown whatever the value of
            // notificacao, and the method returns false.
            if (_socketClient == null)
            {
                msg = $"Comunicação com serviço não configurado. Contate desenvolvedor";
                RegistraEvento(msg);
                Notifica(5000, msg, MessageBoxIcon.Warning);
                return false;
            }
            // The label is obj.ToString(), or the type name if that returns null, or metodo when
            // obj is null. For example, a null obj with metodo "X" gives "[X] enviado ao Serviço".
            var nome = obj != null ? obj.ToString() ?? obj.GetType().Name : metodo;
            MessageBoxIcon icon = MessageBoxIcon.Information;
            int time = 1000;
            var ret = await _socketClient.EnviarParaMetodo(obj, metodo, User, msgEvent);
            if (ret != null)
            {
                // Dictionary.Add throws ArgumentException if the same ID is already pending.
                lock (transmissao)
                    transmissao.Add(ret.ID, ret);
                msg = $"[{nome}] enviado ao Serviço";
            }
            else
            {
                msg = $"[{nome}] NÃO foi enviado ao serviço.";
                // On failure, the modal box appears regardless of notificacao; the optional
                // notification then uses the error icon for 5000 ms.
                MyMessageBox.Show(msg);
                icon = MessageBoxIcon.Error;
                time = 5000;
            }
            RegistraEvento(msg);
            if (notificacao)
                Notifica(time, msg, icon);
            return ret != null;
        }
        /// <summary>
        /// Sends a prebuilt Integrador through EnviarAsync and stores the sent object's own ID, not
        /// the returned one. A null integrador is never sent and produces an error message, and the
        /// method returns false because ret stays null.
        /// </summary>
        public virtual async Task<bool> SendToService(Integrador? integrador, bool notificacao = false)
        {
            String msg;
            if (_socketClient == null)
            {
                msg = $"Comunicação com serviço não configurado. Contate desenvolvedor";
                RegistraEvento(msg);
                Notifica(5000, msg, MessageBoxIcon.Warning);
                return false;
            }
            IIntegrador? ret = null;
            MessageBoxIcon icon = MessageBoxIcon.Information;
            int time = 1000;
            string txt = string.Empty;
            if (integrador == null)
            {
                msg = $"Nenhum objeto para enviar ao serviço";
                icon = MessageBoxIcon.Error;
                time = 5000;
            }
            else
            {
                bool set = false;
                // For Acao.Definir, a payload that deserialises as CLPPosicao is described by its
                // variable and value; any other payload falls back to the method name or a short
                // type name.
                if (integrador.Action == Acao.Definir)
                {
                    if (Conversores.FromJson(integrador.ObjetoUtf8, integrador.Type) is CLPPosicao clpPosicao)
                    {
                        if (clpPosicao != null)
                        {
                            txt = $"Definindo {clpPosicao.Variavel} = {clpPosicao.Valor}.";
                            set = true;
                        }
                    }
                }

                if (!set)
                {
                    if (string.IsNullOrEmpty(integrador.Type))
                    {
                        txt = integrador.Metodo;
                    }
                    else
                    {
                        // The assembly part after the comma is dropped, then the last dotted
                        // segment is kept; for example, "A.B.Foo, Asm" becomes "Foo".
                        var split = integrador.Type.Split(',')[0].Split('.');
                        txt = split == null ? "Objeto não identificado" : split[^1];
                    }
                }
                ret = await _socketClient.EnviarAsync(integrador);
                if (ret != null)
                {
                    lock (transmissao)
                        transmissao.Add(integrador.ID, integrador);
                    msg = txt + $" enviado ao Serviço ({integrador.Metodo})";
                }
                else
                {
                    msg = txt + $" NÃO enviado ao Serviço ({integrador.Metodo})";
                    icon = MessageBoxIcon.Error;
                    time = 5000;
                }
            }
            RegistraEvento(msg);
            if (notificacao)
                Notifica(time, msg, icon);
            return ret != null;
        }

        #endregion

        #region IBaseClass

        /// <summary>
        /// Evento de publicação de ERROR pela Form ou seus componentes.
        /// </summary>
        public event MyError ErroEvent;
        /// <summary>
        /// Evento de publicação de EXCEPTION pela Form ou seus componentes.
        /// </summary>
        public event MyException ExceptionEvent;
        /// <summary>
        /// Evento de publicação de MESSAGE pela Form ou seus componentes.
        /// </summary>
        public event MyMessage MessageEvent;

        /// <summary>
        /// Empty messages are ignored. The caller path is reduced with
        /// FileTools.NomeArquivoSemExtensao and joined to the member name with a dot, and that
        /// reduced path is also what MessageEvent receives.
        /// </summary>
        public virtual void Message(string mensagem, [CallerMemberName] string origem = "",
                [CallerLineNumber] int line = 0, [CallerFilePath] string path = "")
        {
            if (!string.IsNullOrEmpty(mensagem))
            {
                string nomeArquivo;
                if (!string.IsNullOrEmpty(path))
                {
                    path = FileTools.NomeArquivoSemExtensao(path);
                    nomeArquivo = $"{path}.{origem}";
                }
                else
                    nomeArquivo = origem;

                // Comparing with true treats a null logger, whose result is null, the same as a
                // disabled Information level.
                if ((true).Equals(_logger?.IsEnabled(Microsoft.Extensions.Logging.LogLevel.Information)))
                    RegistraEvento(mensagem, nomeArquivo);
                _logger.LogInformation(mensagem, nomeArquivo, line);

                MessageEvent?.Invoke(mensagem, origem, line, path);
            }
        }

        protected virtual void Error(string mensagem, [CallerMemberName] string origem = "",
            [CallerLineNumber] int line = 0, [CallerFilePath] string path = "")
        {
            // Unlike Message, this always writes to the event list and raises ErroEvent before
            // logging.
            if (string.IsNullOrEmpty(mensagem))
                return;
            string nomeArquivo;
            if (!string.IsNullOrEmpty(path))
            {
                path = FileTools.NomeArquivoSemExtensao(path);
                nomeArquivo = $"{path}.{origem}";
            }
            else
                nomeArquivo = origem;

            RegistraEvento(mensagem, nomeArquivo);
            ErroEvent?.Invoke(mensagem, origem, line, path);
            _logger.LogError(mensagem, nomeArquivo, line);
        }

        /// <summary>
        /// Records the caller's member and line in e.Data; Data.Add throws ArgumentException if a
        /// key is already present, for example when the same exception is passed here twice.
        /// </summary>
        protected virtual void Error(Exception e, [CallerMemberName] string member = "",
            [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string path = "")
        {
            if (!string.IsNullOrEmpty(member))
                e.Data.Add("Método", member);
            if (lineNumber > 0)
                e.Data.Add("Linha", lineNumber);

            string nomeArquivo;
            if (!string.IsNullOrEmpty(path))
            {
                path = FileTools.NomeArquivoSemExtensao(path);
                nomeArquivo = $"{path}.{member}";
            }
            else
                nomeArquivo = member;

            _logger.LogError(e, nomeArquivo, lineNumber);
            RegistraEvento(e.Message, nomeArquivo);
            ExceptionEvent?.Invoke(e, member, lineNumber, path);
        }
        /// <summary>
        /// Dispara o evento de Máximo de Registros
        /// </summary>
        /// <param name="registros">Quantidade de registros</param>
        protected internal void Rows(float registros)
        {
            // Lowering the maximum below the current value pulls the progress down with it before
            // ProgressMax is raised.
            if (registros < _progresso)
                _progresso = registros;
            _registros = registros;
            ProgressMax?.Invoke(_registros);
        }
        /// <summary>
        /// Dispara o evento Valor de Progresso
        /// </summary>
        /// <param name="progresso">Valor do progresso</param>
        protected internal void Progresso(float progresso)
        {
            // Values above the maximum are clamped; other values are advanced by one, so callers
            // pass a zero-based position. With a maximum of 10, Progresso(4) reports 5 and
            // Progresso(12) reports 10.
            if (progresso > _registros)
                progresso = _registros;
            else
                progresso++;
            _progresso = progresso;
            ProgressValue?.Invoke(_progresso);
        }
        #endregion

        #region arvores
        /// <summary>
        /// Dispara o evento de Máximo de Registros
        /// </summary>
        public event MyRows ProgressMax;
        /// <summary>
        /// Dispara o evento Valor de Progresso
        /// </summary>
        public event MyProgress ProgressValue;
        #endregion
        /// <summary>
        /// Every message reaches the event list once it exists, but a pop-up appears only when a
        /// duration of at least 1000 ms is given, with origem as its caption. For example, 3000
        /// shows a notification and 500 does not.
        /// </summary>
        public virtual void RegistraEvento(string msg,
            [CallerMemberName] string origem = "SelvatroForm",
            MessageBoxIcon icon = MessageBoxIcon.Information,
            int? milisecondsToDisapear = null)
        {
            eventos?.Add(msg, origem);
            if (milisecondsToDisapear.HasValue && milisecondsToDisapear.Value >= 1000)
            {
                Notifica(milisecondsToDisapear.Value, msg, icon, origem);
            }
        }
        private void Notifica(int milisecondsToDisapear, string text,
                MessageBoxIcon icon = MessageBoxIcon.Information,
                string caption = "NOTIFICAÇÃO")
        {
            // Passes this form as the notification's owner.
            Notificacao.Show(milisecondsToDisapear, this, text, icon, caption);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing stops the client from holding a reference to the disposed form or
            // calling into it.
            if (disposing && _socketClient != null)
            {
                _socketClient.IntegradorReceived -= SocketClient_OnReceive;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Text = nameof(ToolSenderForm);
        }
        #region LikeButton


        /// <summary>
        /// Wraps a PictureBox or Panel and reads and writes its BorderStyle through reflection,
        /// because each of the two types declares its own BorderStyle property.
        /// </summary>
        internal class LikeButtonControl
        {
            public string? Name { get; set; }
            public string? ParentName { get; set; }
            public BorderStyle Original { get; set; }
            public BorderStyle Pressed { get; set; }
            public Control Control { get; set; }

            public LikeButtonControl(Control control)
            {

                if (control == null)
                    throw new ArgumentNullException("Control não pode ser nulo");

                if (control is not PictureBox && control is not Panel)
                    throw new ArgumentException("Somente controles do tipo PictureBox e Panel são aceitos");

                Control = control;
                Name = control.Name;
                ParentName = control.Parent?.Name;

                var propInfo = control.GetType().GetProperty("BorderStyle");
                if (propInfo != null && propInfo.PropertyType == typeof(BorderStyle))
                {
                    // If no matching property exists, Original keeps the enum default,
                    // BorderStyle.None.
                    Original = ((BorderStyle?)propInfo.GetValue(control)).GetValueOrDefault();
                }
                // The pressed style always differs from the original: Fixed3D normally, or
                // FixedSingle when the control already uses Fixed3D.
                if (Original == BorderStyle.Fixed3D)
                    Pressed = BorderStyle.FixedSingle;
                else
                    Pressed = BorderStyle.Fixed3D;

            }

            public void MouseDown()
            {
                if (Control == null) return;

                // Calls arriving from another thread are marshalled to the control's own thread
                // before the style changes.
                if (Control.InvokeRequired)
                    Control.Invoke(() => SetBorderStyle(Pressed));
                else
                    SetBorderStyle(Pressed);
            }

            public void MouseUp()
            {
                if (Control == null) return;

                if (Control.InvokeRequired)
                    Control.Invoke(() => SetBorderStyle(Original));
                else
                    SetBorderStyle(Original);
            }

            private void SetBorderStyle(BorderStyle style)
            {
                if (Control == null) return;

                // A control type without a BorderStyle property of type BorderStyle is left
                // unchanged.
                var propInfo = Control.GetType().GetProperty("BorderStyle");
                if (propInfo != null && propInfo.PropertyType == typeof(BorderStyle))
                {
                    propInfo.SetValue(Control, style);
                }
            }
        }
        #endregion
    }
}
