/*
 * Wraps a TcpSharpSocketClient in a service that sends Integrador messages as UTF-8 JSON and
 * dispatches the Integrador messages it receives. EnviarAsync records each sent message in a
 * pending dictionary by ID, and TrataRecebido removes it when a reply with the same ID arrives. An
 * identity handshake is handled inside the class, and other incoming messages go out through
 * IntegradorReceived. A two-second timer watches LastReceived and raises ConnectionChanged when
 * the status flips. It also asks the socket to reconnect once the configured wait has passed since
 * the last attempt. ClientStart must run before anything is sent, because until then client is
 * null and sends are refused.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Timers;
using TcpSharp;
using Timer = System.Timers.Timer;
using Selvatro.Entidades;
using Selvatro.SocketClient.Tools;
using Seldabex.Tools;
using Seldabex.Tools.Extensions;

namespace Selvatro.SocketClient
{
    public class TcpSharpClient : EventBaseClass, ISocketClientService
    {
        #region Fields

        public event MessageReceived MensagemRecebida;
        public event IIntegradorReceived IntegradorReceived;
        public event BoolChanged ConnectionChanged;
        private bool disposedValue;
        private TcpSharpSocketClient client;
        private readonly byte[] EoO;
        private readonly byte[] SoO;
        private readonly byte[] Ping;
        private readonly byte[] Pong;
        private readonly string _stringEoO;
        private readonly string _stringSoO;
        private readonly SocketServerConfig _serverConfig;
        /// <summary>
        /// Messages sent but not yet answered, keyed by Integrador.ID. TryAdd keeps the first entry
        /// when an ID repeats.
        /// </summary>
        private ConcurrentDictionary<Guid, IIntegrador> _integradorList = new ConcurrentDictionary<Guid, IIntegrador>();
        private Timer _timer = new Timer();
        /// <summary>
        /// Counts identity resends. No shown code resets it.
        /// </summary>
        private int counterIdentidade = 0;
        /// <summary>
        /// Last status reported through ConnectionChanged, so the timer raises the event only when
        /// the status changes.
        /// </summary>
        private bool ultimoStatusConexao;

        #endregion Fields

        #region Properties

        public Guid Guid { get; internal set; }
        public Func<DateTime, Task> OnSemComunicacao { get; set; }
        public SocketServerConfig ServerConfig => _serverConfig;
        public IPAddress LocalIP { get; set; }
        public int LocalPort { get; set; }
        /// <summary>
        /// False whenever no socket exists, for example before ClientStart or after Desconecta.
        /// </summary>
        public bool Conectado => client?.Connected ?? false;
        

        #endregion Properties

        #region Construtores

        public TcpSharpClient(SocketServerConfig socketServerConfig)
        {
            _serverConfig = socketServerConfig;

            EoO = System.Text.Encoding.UTF8.GetBytes(_serverConfig.EoO);
            SoO = System.Text.Encoding.UTF8.GetBytes(_serverConfig.SoO);
            Ping = System.Text.Encoding.UTF8.GetBytes("ping");
            Pong = System.Text.Encoding.UTF8.GetBytes("pong");
            _stringEoO = _serverConfig.EoO;
            _stringSoO = _serverConfig.SoO;

            // The timer stays disabled here and only starts in ClientStart. AutoReset makes it
            // tick every 2000 ms until it is stopped.
            _timer.Elapsed += TimerDisparo;
            _timer.Interval = 2000;
            _timer.Enabled = false;
            _timer.AutoReset = true;
        }

        #endregion Construtores

        #region Métodos Públicos
        public void ClientStart()
        {
            // Tears down any previous socket first, so its handlers are detached and it cannot
            // keep raising events alongside the new one. Desconecta also stops the timer, which is
            // why it is restarted below.
            Desconecta();
            TcpConfig();
            // Connecting runs on the thread pool, so ClientStart returns before the connection is
            // made.
            Task.Run(client.ConnectAsync);
            if (!_timer.Enabled) _timer.Start();
        }

        public void ClientStart(SocketConfigUnidade config)
        {
            // Overwrites the shared _serverConfig, so these values persist and are what TcpConfig
            // reads for this and every later start.
            _serverConfig.AttemptsUntilWait = config.AttemptsUntilWait;
            _serverConfig.MaxAttemptsToConnect = config.MaxAttemptsToConnect;
            _serverConfig.WaitForReconnectInSeconds = config.WaitForReconnectInSeconds;
            _serverConfig.Host = config.Host;
            _serverConfig.Port = config.Port;
            ClientStart();
        }
        public void Desconecta()
        {
            _timer.Stop();
            if (client != null)
            {
                // Reconnect is cleared before Disconnect, and the handlers are removed, so the
                // discarded socket no longer reaches this instance.
                client.Reconnect = false;
                client.Disconnect();

                client.OnConnected -= Client_OnConnected;
                client.OnReconnected -= Client_OnReconnected;
                client.OnDisconnected -= Client_OnDisconnected;
                client.OnDataReceived -= Client_OnDataReceived;
                client.OnError -= Client_OnError;
                client = null;
                ultimoStatusConexao = false;
                // Raised unconditionally here, outside the timer's change tracking, and
                // ultimoStatusConexao is reset so the next fresh data reports true again.
                ConnectionChanged?.Invoke(false);
            }
        }
        /// <summary>
        /// Enviar o integrador serializado ao servidor.
        /// </summary>
        /// <param name="integrador">Integrador a enviar</param>
        /// <returns>O integrador se enviado com sucesso, senão null</returns>
        public async Task<IIntegrador> EnviarAsync(IIntegrador integrador)
        {
            Message($"Enviar [{integrador.Metodo ?? integrador.Action.ToString()}]: [{integrador.Type}]");

            if (client is not null && client.Connected)
            {
                // The message is registered before the send so that TrataRecebido can match the
                // reply by ID. The entry is added even when SendAsync then returns false.
                _integradorList.TryAdd(integrador.ID, integrador);

                var data = Conversores.ToJsonUtf8(integrador);
                var ret = await client.SendAsync(data);

                if (ret) return integrador;
                else return null;
            }
            else
            {
                Message("Serviço está offline");

                return null;
            }
        }
        public async Task<IIntegrador> EnviarParaMetodo(object obj, string metodo,  Usuario? usuario, string msgEvent)
        {
            // A null or empty method name returns null and sends nothing.
            if(string.IsNullOrEmpty(metodo ))
                return null;
            return await SendAsync(obj, metodo, usuario, msgEvent);
        }
        #endregion Métodos Públicos

        #region Eventos TCP
        private void TcpConfig()
        {
            // With no config, no socket is created and client keeps its current value.
            if (_serverConfig is null) return;
            var config = new TcpSharpSocketServerConfig()
            {
                AttemptsUntilWait = _serverConfig.AttemptsUntilWait ?? 10,
                CodigoCliente = _serverConfig.CodigoCliente ?? 0,
                Debug = _serverConfig.Debug ?? false,
                EoO = _serverConfig.EoO,
                Host = _serverConfig.Host,
                MaxAttemptsToConnect = _serverConfig.MaxAttemptsToConnect ?? 999999,
                Timeout = _serverConfig.Timeout,
                NomeCliente = _serverConfig.NomeCliente,
                Port = _serverConfig.Port,
                SoO = _serverConfig.SoO,
                WaitForReconnectInSeconds = _serverConfig.WaitForReconnectInSeconds ?? 30
            };
            client = new TcpSharpSocketClient(config);
            client.OnConnected += Client_OnConnected;
            client.OnReconnected += Client_OnReconnected;
            client.OnDisconnected += Client_OnDisconnected;
            client.OnDataReceived += Client_OnDataReceived;
            client.OnError += Client_OnError;
            client.Reconnect = true;
            // The reconnect delay falls back to 10 seconds here. The WaitForReconnectInSeconds
            // passed inside config falls back to 30.
            client.ReconnectDelayInSeconds = (int)(_serverConfig.WaitForReconnectInSeconds ?? 10);
        }
        /// <summary>
        /// This is async void, so an exception thrown by TrataRecebido is not observed by the
        /// socket's event invoker.
        /// </summary>
        private async void Client_OnDataReceived(object sender, OnClientDataReceivedEventArgs e)
        {
            await TrataRecebido(e.Data);
        }
        private void Client_OnError(object sender, OnClientErrorEventArgs e)
        {
            Error(e.Exception.Message);
        }
        private void Client_OnDisconnected(object sender, OnClientDisconnectedEventArgs e)
        {
            Message("Socket desconectado. Confiando que irá se conectar sozinho.");
        }
        private void Client_OnReconnected(object sender, OnClientReconnectedEventArgs e)
        {
            Message("Servidor reconectado");
        }
        private void Client_OnConnected(object sender, OnClientConnectedEventArgs e)
        {
            Message("Servidor encontrado");
        }
        #endregion Eventos TCP

        #region Métodos Privados
        private async Task TrataRecebido(byte[] dataReceived)
        {
            // A payload that does not deserialize to an Integrador takes the else branch at the
            // end.
            var integrador = dataReceived.FromJson<Integrador>();
            if (integrador is not null)
            {
                // Only a reply whose ID is pending is logged as answered. Unmatched messages skip
                // this block but are still processed below.
                bool removido = _integradorList.TryRemove(integrador.ID, out var respondido);
                if (removido)
                {
                    Message($"Mensagem {integrador.ID} respondida [{respondido.Metodo ?? respondido.Action.ToString()} OK:{integrador.Ok}]");
                    if(!string.IsNullOrEmpty(respondido.Message))
                        Message(respondido.Message);
                    //Se ainda tiver itens na lista de espera, avisa.
                    if(_integradorList.Count > 0)
                    {
                        var metodos = string.Join(';', _integradorList.Select(m=>m.Value.ToDisplay()));
                        Message($"Há {_integradorList.Count} mensagem(ns) sem resposta: {metodos}");
                    }
                }

                // Identity replies are consumed here and the method returns, so they never reach
                // IntegradorReceived.
                if(integrador.Action == Acao.Identidade && string.Equals(integrador.Message, "IDENTIDADE"))
                {
                    // Ok null or false means the server did not accept the identity, so it is sent
                    // again. Each refusal triggers one more send.
                    if(integrador.Ok is null || !integrador.Ok.Value)
                    {
                        counterIdentidade++;
                        Message($"Enviando identidade {counterIdentidade}");
                        await EnviarAsync(Identidade());

                    }else
                    {
                        // On acceptance, ObjetoUtf8 carries the IdentidadeCliente the server
                        // returns.
                        var identidade = integrador.ObjetoUtf8.FromJson<IdentidadeCliente>();
                        if(identidade is not null)
                        {
                            Message($"Serviço conectado: {identidade.IP}, {identidade.Maquina}, {identidade.NomeCliente}");
                        }else
                        {
                            var recebido = dataReceived.FromJson<string>();
                            Message($"Erro com retorno de identidade: {recebido}");
                        }
                    }
                    return;
                }

                IntegradorReceived?.Invoke(integrador);
            }
            else
            {
                var recebido = dataReceived.FromJson<string>();
                Error($"Não foi possível tratar mensagem do servidor: {recebido}");
                // After an unreadable message, a request for method "UltimoCLPData" is sent with
                // no parameter object and no user.
                await EnviarParaMetodo(null, "UltimoCLPData", null, _msg);
            }

        }
        /// <summary>
        /// Builds an Integrador for a named method and adds user name and ID when a user is given.
        /// A non-null obj becomes a single Parametros that pairs its JSON with its
        /// assembly-qualified type name.
        /// </summary>
        private async Task<Integrador> SendAsync(object? obj, string metodo, Usuario? usuario, string? msgEvent)
        {
            var integrador = new Integrador()
            {
                Metodo = metodo,
                Message = msgEvent,
            };
            if (usuario is not null)
            {
                integrador.UserName = usuario.UserName;
                integrador.IDUsuario = usuario.Auto;
            }

            if (obj is not null)
            {
                var ps = new List<Parametros>();
                ps.Add(new Parametros()
                {
                    AssemblyQualifiedName = obj.GetType().AssemblyQualifiedName,
                    Valor = Seldabex.Tools.Conversores.ToJson(obj, false)
                });
                integrador.Parametros = ps;
            }

            // Null when the send failed, as EnviarAsync returns.
            if (await EnviarAsync(integrador) == null) return null;
            return integrador;
        }

        /// <summary>
        /// Staleness test: with LastReceived at 10:00:00, a tick at 10:00:06 sees 10:00:05 &lt;
        /// 10:00:06 and enters the no-data branch. A tick at 10:00:04 does not. A null client also
        /// falls to the else branch.
        /// </summary>
        private async void TimerDisparo(object sender, System.Timers.ElapsedEventArgs e)
        {
            var atual = client;
            if (atual is not null && atual.LastReceived.AddSeconds(5) < DateTime.Now)
            {
                if (OnSemComunicacao != null)
                {
                    await OnSemComunicacao(atual.LastReceived);
                }
                // While stale but still connected, no status change is raised, yet a reconnect
                // check still runs below.
                if (!atual.Connected)
                {
                    if (ultimoStatusConexao)
                    {
                        ConnectionChanged?.Invoke(false);
                        ultimoStatusConexao = false;
                    }
                }
                await CheckIfReconnect();
            }
            else
            {
                // Fresh data reports true once. Repeated ticks are silent until the status drops.
                if (!ultimoStatusConexao)
                {
                    ultimoStatusConexao = true;
                    ConnectionChanged?.Invoke(true);
                }
            }
        }
        /// <summary>
        /// Retries only when the last attempt is older than WaitForReconnectInSeconds, 30 by
        /// default. With a last try at 10:00:00, the first two-second tick after 10:00:30 calls
        /// TryReconnect.
        /// </summary>
        private async Task CheckIfReconnect()
        {
            var atual = client;
            if (atual is not null && atual.LastTryConnect.AddSeconds(_serverConfig.WaitForReconnectInSeconds ?? 30) < DateTime.Now)
                await atual.TryReconnect();
        }
        /// <summary>
        /// Describes this client by its configured code and name, machine name, LocalIP:LocalPort
        /// and SocketServerConfig.IDonLoad. LocalIP and LocalPort are whatever callers assigned.
        /// </summary>
        private Integrador Identidade()
        {
            var identidade = new IdentidadeCliente()
            {
                IDCliente = _serverConfig.CodigoCliente,
                IP = $"{LocalIP}:{LocalPort}",
                Port = LocalPort,
                Maquina = Environment.MachineName,
                NomeCliente = _serverConfig.NomeCliente,
                Guid = SocketServerConfig.IDonLoad
            };

            // Uses the same Action and the same "IDENTIDADE" Message that TrataRecebido tests for
            // on replies.
            Integrador identidadeIntegrator = new Integrador()
            {
                Action = Acao.Identidade,
                ObjetoUtf8 = Conversores.ToJsonUtf8(identidade),
                Type = typeof(IdentidadeCliente).AssemblyQualifiedName,
                Message = "IDENTIDADE"
            };
            return identidadeIntegrator;
        }
        #endregion Métodos Privados
        public override string ToString()
        {
            // The result has the form NomeCliente:CodigoCliente|Machine|IP:Port|Guid.
            return $"{_serverConfig.NomeCliente}:{_serverConfig.CodigoCliente}|{Environment.MachineName}|{LocalIP}:{LocalPort}|{Guid}";
        }
        /// <summary>
        /// disposedValue makes repeat calls do nothing. The timer is stopped and disposed before
        /// Desconecta releases the socket.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _timer?.Stop();
                    _timer?.Dispose();
                    Desconecta();
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
