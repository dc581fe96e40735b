/*
 * Runs a TCP client session that sends requests to a service as length-prefixed frames and turns
 * the replies back into Integrador objects. Each outgoing payload is wrapped in the SoO and EoO
 * markers from SocketServerConfig and preceded by a 4-byte length. HandleConnection reads the same
 * layout, gathers each frame into the shared _received buffer and, through IsComplete, cuts the
 * payload out into _concluido. Ping payloads get a pong, pongs are logged, and any other payload
 * goes to TrataRecebido, which matches it by ID against the requests in _integradorList and raises
 * IntegradorReceived. ClientConnect opens the socket and then awaits the whole receive loop, whose
 * finally starts TentarReconectar unless that session's cancellation source was cancelled; a
 * 2-second timer that watches for 5 seconds of silence also reconnects. Desconecta and Dispose
 * cancel the shared source, which ends both the loop and the reconnect attempts.
 */
using System.Buffers;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using Selvatro.Entidades;
using Selvatro.SocketClient.Tools;
using Seldabex.Tools;
using Seldabex.Tools.Extensions;
using TcpSharp;
using System.Collections.Concurrent;

namespace Selvatro.SocketClient
{
    /// <summary>
    /// Client for the communication service. It keeps one socket, frames requests, matches replies
    /// to pending requests and reconnects after drops. Receive state lives in shared fields
    /// (_received, _concluido), so each step reads what the previous step left there; each send
    /// frames its own buffer.
    /// </summary>
    public class ClientSocketII : EventBaseClass, IDisposable, ISocketClientService
    {
        /// <summary>
        /// Marker bytes built from the config strings: every sent payload is placed between SoO and
        /// EoO, and IsComplete searches for both to find where a received payload starts and ends.
        /// </summary>
        private readonly byte[] EoO;
        private readonly byte[] SoO;
        /// <summary>
        /// UTF-8 bytes of the literal words "ping" and "pong". SendPing and SendPong send them as
        /// whole payloads, and IsPing and IsPong look for them in a completed payload before it is
        /// treated as JSON.
        /// </summary>
        private readonly byte[] Ping;
        private readonly byte[] Pong;
        /// <summary>
        /// _stringEoO goes into the text of the error that FimDeObjeto reports.
        /// </summary>
        private readonly string _stringEoO;
        private readonly string _stringSoO;
        private readonly SocketServerConfig _serverConfig;
        bool disposedValue;
        private IPEndPoint _remoteEndPoint;
        /// <summary>
        /// Shared cancellation source for the current session. The receive loop, ClientConnect,
        /// TentarReconectar and TimerDisparo all test it, and ClientStart may replace it with a new
        /// one.
        /// </summary>
        private CancellationTokenSource cts;
        private Socket? socket;
        #region PROPRIEDADES
        /// <summary>
        /// Código da instância
        /// </summary>
        public Guid Guid { get; internal set; }
        /// <summary>
        /// TimerDisparo awaits this on each tick that finds more than 5 seconds without a received
        /// header, and passes it the time of the last one.
        /// </summary>
        public Func<DateTime, Task>? OnSemComunicacao { get; set; }
        #endregion

        #region EVENTOS
        public event MessageReceived? MensagemRecebida;
        public event EventHandler? Disconnected;
        public event IIntegradorReceived? IntegradorReceived;
        public event BoolChanged? ConnectionChanged;
        #endregion

        #region EVENTOINTERNO(ELAPSED)
        /// <summary>
        /// Poderá haver uma solicitação a cada tanto de tempo para saber se o serviço está respondendo ou não
        /// </summary>
        private DateTime _lastReceived = DateTime.Now;
        /// <summary>
        /// Tick source for TimerDisparo. The constructor gives it a 2-second auto-reset interval
        /// and leaves it off until ClientConnect starts it.
        /// </summary>
        private readonly System.Timers.Timer _timer = new();
        #endregion

        #region PROPRIEDADES PRIGADAS
        /// <summary>
        /// Lista de integradores enviados que aguardam resposta do servidor
        /// </summary>
        private List<IIntegrador> _integradorList = new();
        byte[] _bufferToSend = Array.Empty<byte>();
        /// <summary>
        /// Armazena todos os pacotes recebidos. Para verificação de fechamento
        /// </summary>
        byte[] _received = Array.Empty<byte>();
        /// <summary>
        /// _bufferTmp holds the chunk just read: first the 4-byte header, then the body. _concluido
        /// holds the payload cut out of the last complete frame and is read by IsPing, IsPong and
        /// TrataRecebido.
        /// </summary>
        byte[]? _bufferTmp;
        byte[]? _concluido;
        /// <summary>
        /// _bufferExpected is the body length taken from the current header, and _totalReceived
        /// counts the body bytes that have arrived so far.
        /// </summary>
        int _bufferExpected, _totalReceived;
        #endregion
        #region PROPRIEDADES PUBLICAS
        public bool IsDisposed => disposedValue;
        public SocketServerConfig ServerConfig => _serverConfig;
        public bool Conectado => IsActive;
        /// <summary>
        /// Both IsActive and Conectado report a live connection only when a socket is assigned, is
        /// not disposed and passes the connected check of the extension method.
        /// </summary>
        public bool IsActive => Socket != null && !Socket.IsDisposed() && Socket.IsSocketConnected();
        /// <summary>
        /// Last connection state that TimerDisparo reported through ConnectionChanged, so the timer
        /// raises the event only when that state flips.
        /// </summary>
        private bool ultimoStatusConexao;

        /// <summary>
        /// Assigning a socket also records its local address and port when it already has a local
        /// end point. A new, unbound socket or null leaves LocalIP null and LocalPort 0.
        /// </summary>
        public Socket? Socket
        {
            get => socket; set
            {
                socket = value;
                if (value != null && !socket.IsDisposed() &&
                    socket.LocalEndPoint is IPEndPoint ipEndPoint)
                {
                    LocalIP = ipEndPoint.Address;
                    LocalPort = ipEndPoint.Port;
                }
                else
                {
                    LocalIP = null;
                    LocalPort = 0;
                }
            }
        }
        public IPAddress? LocalIP { get; set; }
        public int LocalPort { get; set; }
        public byte[] BufferToSend { set => _bufferToSend = value; }
        /// <summary>
        /// Count of reconnect attempts. TentarReconectar raises it, and only TimerDisparo sets it
        /// back to 0, once data has been seen again within 5 seconds.
        /// </summary>
        private int tentativas = 0;
        #endregion
        #region CONSTRUTOR
        /// <summary>
        /// Keeps the config object by reference, so the writes that ClientStart(config) and
        /// RemoteEndPoint make later land in the same object.
        /// </summary>
        public ClientSocketII(SocketServerConfig serverConfig)
        {
            _serverConfig = serverConfig;
            cts = new CancellationTokenSource();
            EoO = System.Text.Encoding.UTF8.GetBytes(serverConfig.EoO);
            SoO = System.Text.Encoding.UTF8.GetBytes(serverConfig.SoO);
            Ping = System.Text.Encoding.UTF8.GetBytes("ping");
            Pong = System.Text.Encoding.UTF8.GetBytes("pong");
            _stringEoO = serverConfig.EoO;
            _stringSoO = serverConfig.SoO;
            _timer.Elapsed += TimerDisparo;
            _timer.Interval = 2000; // a cada 2 segundos
            _timer.Enabled = false;
            _timer.AutoReset = true;
            // This registration belongs to the source created here. A source that ClientStart
            // creates later has none, so Desconecta also stops the timer directly.
            cts.Token.Register(() => _timer.Stop());
        }
        #endregion
        #region METODOS PUBLICOS
        /// <summary>
        /// Cancelling the shared source makes the receive loop exit without reconnecting and stops
        /// TentarReconectar's loop. The socket is then shut down and disposed with errors ignored,
        /// and both events fire with the disconnected state.
        /// </summary>
        public void Desconecta()
        {
            cts.Cancel();
            _timer.Stop();
            try
            {
                if (!Socket.IsDisposed())
                {
                    if (Socket.Connected) Socket.Shutdown(SocketShutdown.Both);
                    Socket.Dispose();
                }
            }
            catch
            {

            }
            ConnectionChanged?.Invoke(false);
            Disconnected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Inicia conexão
        /// </summary>
        public void ClientStart()
        {
            // TryReset cannot reset a source that has already been cancelled, so when the source
            // is still cancelled after it, the next line replaces it.
            if (cts == null) cts = new();
            if (cts != null && cts.IsCancellationRequested) cts.TryReset();
            if (cts.IsCancellationRequested) cts = new();
            // The returned task is not awaited, so ClientStart returns once ClientConnect first
            // awaits, and the connection and receive loop carry on in the background.
            ClientConnect();
        }

        /// <summary>
        /// Restarts with new settings. The current session is disconnected first and a fresh source
        /// replaces the cancelled one. The five settings are copied into the shared config, and
        /// SocketConfig builds a new socket and clears the cached end point so the new host and
        /// port are resolved.
        /// </summary>
        public void ClientStart(SocketConfigUnidade config)
        {
            Desconecta();
            cts = new();
            _serverConfig.AttemptsUntilWait = config.AttemptsUntilWait;
            _serverConfig.MaxAttemptsToConnect = config.MaxAttemptsToConnect;
            _serverConfig.WaitForReconnectInSeconds = config.WaitForReconnectInSeconds;
            _serverConfig.Host = config.Host;
            _serverConfig.Port = config.Port;
            SocketConfig();
            // Not awaited, as in ClientStart().
            ClientConnect();
        }

        /// <summary>
        /// Resolves the server end point once and caches it until SocketConfig clears the cache. A
        /// host that cannot be resolved throws, and a port of 0 is replaced by 7979 and written
        /// back into the config.
        /// </summary>
        public IPEndPoint? RemoteEndPoint()
        {
            if (_remoteEndPoint != null) return _remoteEndPoint;
            var ip = Rede.GetIP(_serverConfig.Host) ?? throw new Exception($"Endereço inválido para o serviço: {_serverConfig.Host}");
            _serverConfig.Port = _serverConfig.Port == 0 ? 7979 : _serverConfig.Port;
            _remoteEndPoint = new IPEndPoint(ip, _serverConfig.Port);
            return _remoteEndPoint;
        }

        public override string ToString()
        {
            // Identifies this client in log messages as name:code|machine|local address:port|Guid.
            return $"{_serverConfig.NomeCliente}:{_serverConfig.CodigoCliente}|{Environment.MachineName}|{LocalIP}:{LocalPort}|{Guid}";
        }
        #endregion

        #region METODOS PRIVADOS BASICOS DO SOCKET

        /// <summary>
        /// Entra em modo de recebimento única e exclusivamente
        /// </summary>
        /// <returns></returns>
        public async Task HandleConnection()
        {
            // The session's own source: ClientStart(config) may replace cts while this loop ends.
            var sessao = cts;
            Message("Na escuta");
            try
            {
                bool firstTime = true;
                // Each session starts with an empty accumulator, so bytes left from a previous
                // connection cannot join the first frame.
                _received = Array.Empty<byte>();
                // Each pass reads one frame: a 4-byte length header, then exactly that many body
                // bytes, which then go through TmpToReceived and IsComplete. The loop stops when
                // the session is cancelled, the socket drops, the peer closes (a read of 0) or a
                // negative length arrives.
                while (!cts.IsCancellationRequested && IsActive)
                {
                    // Reports the connection as up once, on the first pass, after the loop has
                    // confirmed the socket is active.
                    if (firstTime) ConnectionChanged?.Invoke(true);
                    firstTime = false;
                    _bufferTmp = new byte[4];
                    int bytesRead = await Socket!.ReceiveAsync(new ArraySegment<byte>(_bufferTmp), SocketFlags.None, cts.Token);
                    // A header split across reads: the rest of its 4 bytes is read before the length is taken.
                    while (bytesRead > 0 && bytesRead < 4)
                    {
                        int resto = await Socket.ReceiveAsync(new ArraySegment<byte>(_bufferTmp, bytesRead, 4 - bytesRead), SocketFlags.None, cts.Token);
                        bytesRead = resto == 0 ? 0 : bytesRead + resto;
                    }
                    if (bytesRead == 0)
                    {
                        break;
                    }
                    // Any header counts as traffic, pings and pongs included, which keeps
                    // TimerDisparo from seeing 5 seconds of silence.
                    _lastReceived = DateTime.Now;
                    // The length is read in BitConverter's machine byte order, as AddSoOEoOSize
                    // writes it. It counts the SoO marker, the payload and the EoO marker, not the
                    // header itself.
                    _bufferExpected = BitConverter.ToInt32(_bufferTmp, 0);
                    // A negative value ends the loop, and the finally block then decides whether
                    // to reconnect.
                    if (_bufferExpected < 0)
                    {
                        Message($"Tamanho informado inválido ({_bufferExpected}) - {this}");
                        break;
                    }
                    // O buffer cresce conforme os dados chegam, até o tamanho informado
                    _bufferTmp = new byte[Math.Min(_bufferExpected, 8192)];
                    _totalReceived = 0;
                    // The body buffer starts at no more than 8192 bytes and doubles when full,
                    // capped at the announced length: for 20000 bytes it goes 8192, 16384, then
                    // 20000. A length of 0 skips this loop with an empty buffer, which
                    // TmpToReceived ignores.
                    while (_totalReceived < _bufferExpected)
                    {
                        if (_totalReceived == _bufferTmp.Length)
                        {
                            // The product is computed in long, so doubling a buffer near
                            // int.MaxValue cannot overflow before the cap is applied.
                            int novoTamanho = (int)Math.Min((long)_bufferTmp.Length * 2, _bufferExpected);
                            Array.Resize(ref _bufferTmp, novoTamanho);
                        }
                        // Never asks for more than the frame still needs, so the bytes of the next
                        // frame's header stay in the socket.
                        int bytesToRead = Math.Min(_bufferExpected - _totalReceived, _bufferTmp.Length - _totalReceived);
                        var byteSegment = new ArraySegment<byte>(_bufferTmp, _totalReceived, bytesToRead);
                        int read = await Socket.ReceiveAsync(byteSegment, SocketFlags.None, cts.Token);
                        // A closed peer or a cancellation leaves the body short. The size check
                        // below logs it, and the outer loop's condition and its next read decide
                        // what follows.
                        if (read == 0 || cts.IsCancellationRequested)
                        {
                            break;
                        }
                        _totalReceived += read;
                    }
                    // A short body is logged and dropped. It never reaches _received, so the next
                    // frame starts clean.
                    if (_totalReceived != _bufferExpected)
                    {
                        Message($"Tamanho recebido é diferente do informado - {this}");
                    }
                    else
                    {
                        // Appends the body to _received. IsComplete then extracts the payload into
                        // _concluido and empties _received whether or not it succeeds.
                        TmpToReceived();
                        bool c = IsComplete();
                        if (c)
                        {
                            // Valida PING-PONG
                            if (IsPing())
                            {
                                Message($"Recebido ping de {this}. Enviando Pong.");
                                await SendPong();
                            }
                            else if (IsPong())
                            {
                                Message($"Recebido pong de {this}");
                            }
                            else
                                await TrataRecebido(_concluido!);
                            _received = Array.Empty<byte>();
                        }
                    }
                }
                Message($"Parou de receber dados. CTS cancelado? {cts.IsCancellationRequested} | Socket ativo? {IsActive}");
            }
            catch (OperationCanceledException oe)
            {
                // The client object is attached to the exception so the logged error identifies
                // the session. The finally block still checks the session's source to decide about
                // reconnecting.
                oe.Data.Add("ID", this);
                Error(oe);
            }
            catch (SocketException se)
            {
                // Reset and abort are only logged and other socket errors are reported; in every
                // case control then reaches the finally block.
                if (se.SocketErrorCode == SocketError.ConnectionReset)
                {
                    Message("Conexão cancelada pelo servidor");
                }
                else if (se.SocketErrorCode == SocketError.OperationAborted)
                {
                    Message("Conexão abortada");
                }
                else
                    Error(se);
            }
            catch (Exception ex)
            {
                Error(ex);
            }
            finally
            {
                // Reports the socket's state as the loop ends.
                ConnectionChanged?.Invoke(IsActive);
                // Reconnect unless this session was cancelled (Desconecta), even after a reset or
                // aborted connection.
                if (!sessao.IsCancellationRequested)
                    await TentarReconectar();
                else
                    Message("Desconectado");
            }
        }

        /// <summary>
        /// Synchronous way to receive: it reads whatever bytes the socket already holds, chunk by
        /// chunk, and handles them as one frame. No length header is taken off here; IsComplete
        /// finds SoO by searching, so any bytes before the marker, the header included, are not
        /// copied into the payload.
        /// </summary>
        private void ReceiveSync()
        {
            try
            {
                while (Socket!.Available > 0)
                {
                    // Appends the previous chunk before reading the next, so each chunk joins
                    // _received on the following pass and the last one joins after the loop.
                    TmpToReceived();
                    _bufferTmp = new byte[Socket.Available];
                    Socket.Receive(_bufferTmp);
                }
                TmpToReceived();
                if (IsComplete())
                {
                    // Valida PING-PONG
                    if (IsPing())
                    {
                        Message("Recebido ping. Enviando pong.");
                        // Blocks this thread until the async pong or handling finishes, because
                        // this method is synchronous.
                        SendPong().Wait();
                    }
                    else if (IsPong())
                        Message("Recebido pong");
                    else
                        TrataRecebido(_concluido!).Wait();
                }
                else
                {
                    // When no full frame was found, the received text is attached to an exception,
                    // which is handled on the thread pool so this method returns at once.
                    string recebido = Encoding.UTF8.GetString(_received);
                    var e = new Exception("Não foi possível identificar tamanho da informação a ser recebida");
                    e.Data.Add("Recebido", recebido);
                    Task.Run(() => TrataReceivedException(e));
                }
            }
            catch (Exception ex)
            {
                Task.Run(() => TrataReceivedException(ex));
            }
        }

        /// <summary>
        /// Verifica se chegou o final do Objeto (Something)
        /// </summary>
        /// <returns>-1 se não há EoO</returns>
        private int FimDeObjeto(int start = 0)
        {
            // Position of the first EoO at or after start. A result of 0 is reported like -1 and
            // callers treat both as no end. The raw bytes are attached as text only when Debug is
            // true.
            int index = _received.FindIndex(EoO, start);
            if (index <= 0)
            {
                Exception ex = new($"Fim de Objeto {_stringEoO} não encontrado");
                ex.Data.Add("Tamanho", _received.Length);
                if (true.Equals(_serverConfig.Debug))
                {
                    string d = Encoding.UTF8.GetString(_received);
                    ex.Data.Add("Recebido", d);
                }
                Error(ex);
            }
            return index;
        }

        /// <summary>
        /// Returns the position of the first SoO in _received. When there is none, it reports the
        /// error with the raw text attached only if Debug is true, and returns the negative result.
        /// </summary>
        private int InicioDeObjeto()
        {
            int index = _received.FindIndex(SoO);
            if (index < 0)
            {
                Exception ex = new("Início de Objeto <SoO> não encontrado");
                ex.Data.Add("Tamanho", _received.Length);
                if (true.Equals(_serverConfig.Debug))
                {
                    string d = Encoding.UTF8.GetString(_received);
                    ex.Data.Add("Recebido", d);
                }
                Error(ex);
            }
            return index;
        }

        /// <summary>
        /// A payload sent by SendPing is exactly these bytes, and IsPong checks the same way for
        /// SendPong's. A payload that matches neither goes to TrataRecebido as JSON.
        /// </summary>
        private bool IsPing()
        {
            int index = _concluido!.FindIndex(Ping, 0, Ping.Length);
            return index >= 0;
        }

        private bool IsPong()
        {
            int index = _concluido!.FindIndex(Pong, 0, Pong.Length);
            return index >= 0;
        }

        /// <summary>
        /// Recolhe o _bufferTmp e joga no _received
        /// </summary>
        public void TmpToReceived()
        {
            // Nothing is appended when the last read left no bytes.
            if (_bufferTmp.Length == 0) return;
            try
            {
                byte[] target;

                // Trailing zero bytes are trimmed before appending: a 6-byte chunk whose last two
                // bytes are 0 adds 4 bytes to _received.
                int n = _bufferTmp.Length;
                while (n > 0 && _bufferTmp[n - 1] == 0)
                    n--;
                // Builds the joined array, then copies it into a fresh _received of the same size.
                // The chunk buffer is emptied afterwards so a second call adds nothing.
                target = new byte[_received.Length + n];
                Buffer.BlockCopy(_received, 0, target, 0, _received.Length);
                Buffer.BlockCopy(_bufferTmp, 0, target, _received.Length, n);
                _received = new byte[target.Length];
                System.Buffer.BlockCopy(target, 0, _received, 0, target.Length);
                _bufferTmp = Array.Empty<byte>();
            }
            catch (Exception ex)
            {
                Error(ex);
            }
        }

        /// <summary>
        /// Copies the payload between the first SoO and the matching EoO into _concluido and
        /// returns true. On every path, success or failure, _received ends empty, so any bytes
        /// after that EoO are dropped.
        /// </summary>
        public bool IsComplete()
        {
            try
            {
                if (_received.Length == 0) return false;
                int index = FimDeObjeto();
                // With no end marker yet, or one at position 0, the data gathered so far is
                // discarded.
                if (index <= 0)
                {
                    _received = Array.Empty<byte>();
                    return false;
                }
                int startIndex = InicioDeObjeto();
                if (startIndex < 0)
                {
                    _received = Array.Empty<byte>();
                    return false;
                }
                else if (startIndex > index)
                {
                    // An EoO that sits before the first SoO belongs to no payload, so the end
                    // marker is searched for again from the SoO onward.
                    Exception ex = new($"Fim de Objeto <EoO> veio antes de Início de Objeto <SoO>. Tentando descobrir outra TAG EoO.");
                    ex.Data.Add("Tamanho", _received.Length);
                    if (true.Equals(_serverConfig.Debug))
                    {
                        string d1 = Encoding.UTF8.GetString(_received);
                        ex.Data.Add("Recebido", d1);
                    }
                    Error(ex);
                    index = FimDeObjeto(startIndex);
                    if (index <= 0)
                    {
                        _received = Array.Empty<byte>();
                        return false;
                    }
                }
                // The payload length is the gap between the end of SoO and the start of EoO: with
                // a 3-byte SoO at 0 and EoO at 13, the 10 bytes from position 3 are copied.
                int temDados = index - (startIndex + SoO.Length);
                _concluido = new byte[temDados];
                Buffer.BlockCopy(_received, (startIndex + SoO.Length), _concluido, 0, temDados);
                _received = Array.Empty<byte>();
                return true;
            }
            catch (Exception ex)
            {
                Error(ex);
                _received = Array.Empty<byte>();
                return false;
            }
        }

        /// <summary>
        /// Turns a payload into an Integrador. A reply to a pending request is removed from
        /// _integradorList by ID and logged; an identity reply is handled here and goes no further;
        /// every other Integrador, replies included, is raised through IntegradorReceived.
        /// </summary>
        private async Task TrataRecebido(byte[] dataReceived)
        {
            // Tenta transforma em pacote(Integrador) de comunicação
            var integrador = Conversores.FromJson<Integrador>(dataReceived);
            if (integrador != null)
            {
                //Localiza uma mensagem enviada e remove
                int i = _integradorList.FindIndex(m => m.ID == integrador.ID);
                // Only the first pending entry with that ID is removed. The remaining entries are
                // listed in the log, so unanswered requests stay visible.
                if (i > -1)
                {
                    var item = _integradorList[i];
                    Message($"Mensagem {integrador.ID} respondida [{item.Metodo ?? item.Action.ToString()} OK:{integrador.Ok}]");
                    if (!string.IsNullOrEmpty(item.Message)) Message(item.Message);
                    _integradorList.RemoveAt(i);
                    if (_integradorList.Count > 0)
                    {
                        string s = string.Join(';', _integradorList.Select(m => m.ToDisplay()));
                        Message($"Há {_integradorList.Count} mensagem(ns) sem resposta: {s}");
                    }
                }

                // Retorno de Identidade auto envio ao conectar
                if (integrador.Action == Acao.Desconhecido)
                    if (string.Equals(integrador.Message, "IDENTIDADE"))
                    {
                        // A failed identity reply makes the client send its identity again. A
                        // successful one carries the server's IdentidadeCliente, which is only
                        // logged.
                        if (integrador.Ok != true)
                            await EnviarAsync(Identidade()); // Reenviar Identidade
                        else
                        {
                            var identidade = Conversores.FromJson<IdentidadeCliente>(integrador.ObjetoUtf8);
                            if (identidade != null)
                                Message($"Serviço conectado: {identidade.IP}, {identidade.Maquina}, {identidade.NomeCliente}");
                            else
                            {
                                string recebido = Conversores.FromJson<string>(dataReceived);
                                Message($"Erro com retorno de identidade: {recebido}");
                            }
                        }
                        // Identity replies stop here and are not raised through
                        // IntegradorReceived.
                        return;
                    }
                IntegradorReceived?.Invoke(integrador);
            }
            else
            {
                // A payload that is not an Integrador is read as a JSON string for the log. A
                // request is then sent to the server method UltimoCLPData with no object or user.
                string recebido = Conversores.FromJson<string>(dataReceived);
                Error($"Não foi possível tratar mensagem do servidor: {recebido}");
                await EnviarParaMetodo(null, "UltimoCLPData", null, _msg);
            }
        }

        /// <summary>
        /// Builds one frame: a 4-byte length, SoO, the data, then EoO. The length counts the
        /// markers and the data but not itself: with 3-byte markers, 10 data bytes make a 16-byte
        /// body and a 20-byte frame whose header holds 16.
        /// </summary>
        private byte[] AddSoOEoOSize(byte[] dados)
        {
            byte[] address = new byte[dados.Length + SoO.Length + EoO.Length];
            System.Buffer.BlockCopy(SoO, 0, address, 0, SoO.Length);
            System.Buffer.BlockCopy(dados, 0, address, SoO.Length, dados.Length);
            System.Buffer.BlockCopy(EoO, 0, address, SoO.Length + dados.Length, EoO.Length);

            byte[] arraySize = new byte[4];
            // Adiciona o tamanho do Objeto no início
            arraySize = BitConverter.GetBytes(address.Length);
            var quadro = new byte[address.Length + 4];
            Buffer.BlockCopy(arraySize, 0, quadro, 0, 4);
            Buffer.BlockCopy(address, 0, quadro, 4, address.Length);
            return quadro;
        }

        /// <summary>
        /// Envia dados para pontos remotos
        /// </summary>
        /// <returns></returns>
        private async Task<bool> SendFrameAsync(byte[] dados)
        {
            // Null or empty data is rejected before any frame is built.
            if (dados == null || dados.Length == 0) return false;

            // Framed into a buffer of its own, so a ping, pong or other send running meanwhile
            // does not change what this one sends.
            var quadro = AddSoOEoOSize(dados);

            // Returns true only when the socket reports sent bytes. Send errors and a closed
            // socket are logged and give false instead of an exception.
            if (Socket != null && Socket.IsSocketConnected())
            {
                try
                {
                    int bytesSent = await Socket.SendAsync(new ArraySegment<byte>(quadro), SocketFlags.None);
                    if (bytesSent > 0)
                    {
                        Message($"Enviados {bytesSent} bytes para o socket remoto.");
                        return true;
                    }
                    else
                    {
                        Message("Nenhum byte foi enviado.");
                    }
                }
                catch (SocketException ex)
                {
                    Message($"Erro ao enviar dados: {ex.Message}");
                }
                catch (Exception ex)
                {
                    Message($"Erro inesperado ao enviar dados: {ex.Message}");
                }
            }
            else
            {
                Message("Soquete está desconectado!");
            }
            return false;
        }

        private async Task<bool> SendAsync(byte[] data)
        {
            // Checks the payload and the socket before framing. A disposed client or socket gives
            // false without a send being tried.
            if (data == null || data.Length == 0)
            {
                Message("Sem dados para enviar");
                return false;
            }
            else if (Socket == null || disposedValue || Socket.IsDisposed())
            {
                Message("Socket desconectado");
                return false;
            }
            // False when the socket is closed or the send fails.
            return await SendFrameAsync(data);
        }

        /// <summary>
        /// Tratamento para gerar integrador e enviar para o servidor
        /// </summary>
        /// <param name="obj">Objeto a ser enviado</param>
        /// <param name="usuario">Usuário responsável</param>
        /// <param name="metodo">Método executado</param>
        /// <param name="msgEvent">Mensagem rica a ser retornada no disparo</param>
        /// <returns></returns>
        private async Task<Integrador?> SendAsync(object? obj, string? metodo, Usuario? usuario, string? msgEvent)
        {
            // Wraps a call to a server method. The method name and event message go on the
            // Integrador, plus the user's name and id when a user is given. The object goes in as
            // a single Parametros entry holding its type's assembly-qualified name and its JSON.
            Integrador integrador = new() { Metodo = metodo, Message = msgEvent };

            if (usuario != null)
            {
                integrador.UserName = usuario.UserName;
                integrador.IDUsuario = usuario.Auto;
            }

            if (obj != null)
            {
                var ps = new List<Parametros>();
                ps.Add(new Parametros()
                {
                    AssemblyQualifiedName = obj.GetType().AssemblyQualifiedName,
                    Valor = Conversores.ToJson(obj, false)
                });
                integrador.Parametros = ps;
            }
            // Null when the send failed, as EnviarAsync returns.
            if (await EnviarAsync(integrador) == null) return null;
            return integrador;
        }


        /// <summary>
        /// Enviar objetos encapsulados(Integrador) de forma assíncrona
        /// </summary>
        /// <param name="integrador">Objeto encapsulado com parâmetros mínimos obrigatórios</param>
        /// <returns></returns>
        public async Task<IIntegrador?> EnviarAsync(IIntegrador integrador)
        {
            bool msgSend = false;
            // For a Consultar request whose object deserializes to a CLPPosicao, the log shows the
            // variable and value being set instead of the generic send line.
            if (integrador.Action == Acao.Consultar)
            {
                var obj = Conversores.FromJson(integrador.ObjetoUtf8, integrador.Type);
                if (obj is CLPPosicao clp)
                {
                    if (clp != null) Message($"Definindo {clp.Variavel} = {clp.Valor}.");
                    msgSend = true;
                }
            }
            if (!msgSend)
                Message($"Enviar [{integrador.Metodo ?? integrador.Action.ToString()}]: [{integrador.Type}]");
            // The request joins the pending list before the send and stays there even when the
            // send fails, until a reply with its ID arrives.
            if (Socket != null)
            {
                _integradorList.Add(integrador);
                byte[] data = Conversores.ToJsonUtf8(integrador);
                bool x = await SendAsync(data);
                if (x) return integrador;
                else return null;

            }
            Message("Serviço está offline");
            return null;
        }

        /// <summary>
        /// Envia um objeto para ser tratado pelo método informado no servidor
        /// </summary>
        /// <param name="obj">Objeto a ser enviado</param>
        /// <param name="metodo">Método a ser executado</param>
        /// <param name="usuario">Usuário responsável</param>
        /// <param name="msgEvent">Mensagem a ser retornada no disparo</param>
        /// <returns></returns>
        public async Task<IIntegrador?> EnviarParaMetodo(object? obj, string metodo, Usuario? usuario, string? msgEvent)
        {
            // An empty method name sends nothing and returns null.
            if (string.IsNullOrEmpty(metodo)) return null;
            return await SendAsync(obj, metodo, usuario, msgEvent);
        }

        private async Task SendPing()
        {
            await SendFrameAsync(Ping);
        }
        private async Task SendPong()
        {
            await SendFrameAsync(Pong);
        }
        /// <summary>
        /// Runs every 2 seconds. After more than 5 seconds without a received header (say the last
        /// came 6 seconds ago), it calls OnSemComunicacao and, if the socket is down, reports the
        /// drop once and reconnects. Otherwise it reports the connection as up once and resets the
        /// attempt counter.
        /// </summary>
        private async void TimerDisparo(object? sender, System.Timers.ElapsedEventArgs e)
        {
            if (cts.IsCancellationRequested) return;
            // Se comunicado for há mais de 5 segundos
            if (_lastReceived.AddSeconds(5) < DateTime.Now)
            {
                if (OnSemComunicacao != null) await OnSemComunicacao(_lastReceived);
                if (!IsActive)
                {
                    if (ultimoStatusConexao)
                    {
                        ConnectionChanged?.Invoke(false);
                        ultimoStatusConexao = false;
                    }
                    // Returns at once if a reconnect loop is already running.
                    await TentarReconectar();
                }
            }
            else if (!ultimoStatusConexao)
            {
                ultimoStatusConexao = true;
                tentativas = 0;
                ConnectionChanged?.Invoke(true);;
            }
        }
        /// <summary>
        /// _conectando is static, so every instance shares it; here it is set only around the
        /// connect step in ClientConnect.
        /// </summary>
        bool tentandoReconectar = false;
        static bool _conectando = false;
        /// <summary>
        /// Only one reconnect loop runs at a time for this instance; other instances reconnect on
        /// their own. A call made while another loop runs returns at once.
        /// </summary>
        private async Task TentarReconectar()
        {
            if (tentandoReconectar) return;
            // Attempts default to 10 when the config leaves the maximum unset. The counter is not
            // reset here, so attempts from earlier loops count toward the limit until TimerDisparo
            // clears it.
            uint maxTentativas = _serverConfig.MaxAttemptsToConnect ?? 10;
            int delayInicial = 1000; // Delay inicial de 1 segundo
            Message("Tentando reconectar...");
            tentandoReconectar = true;

            while (tentativas < maxTentativas && !cts.IsCancellationRequested)
            {
                try
                {
                    // Garante que qualquer conexão anterior seja encerrada antes de tentar reconectar
                    if (Socket != null && Socket.Connected)
                    {
                        // Closes a socket that still reports connected, so ClientConnect, which
                        // rebuilds any inactive socket, starts from a fresh one.
                        Socket.Shutdown(SocketShutdown.Both);
                        Socket.Close();
                    }
                    tentativas++;
                    Message($"Tentativa de reconexão {tentativas} de {maxTentativas}");
                    // ClientConnect returns only after HandleConnection's receive loop for this
                    // attempt has ended, so the check below runs after that session. The
                    // TentarReconectar call from that loop's finally returns at once while this
                    // flag is set, and this loop goes on.
                    await ClientConnect();
                    if (Socket != null && Socket.IsSocketConnected())
                    {
                        Message("Reconexão bem-sucedida");
                        tentandoReconectar = false;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Message($"Erro ao tentar reconectar: {ex.Message}");
                }

                // Delay exponencial entre tentativas
                int delay = delayInicial * (int)Math.Pow(2, tentativas);
                // After a failed attempt, waits 1000 × 2^attempts ms: 2 s after the first, 4 s
                // after the second, and about 17 minutes after the tenth.
                await Task.Delay(delay); //passa um tempo para tentar novamente
            }

            Message("Falha ao reconectar após várias tentativas");
            tentandoReconectar = false;
        }

        #endregion

        #region CONFIGURAÇÕES DO SERVER
        /// <summary>
        /// Creates a TCP socket on IPv6 with DualMode on, so one socket can reach both IPv4 and
        /// IPv6 addresses. It also clears the cached end point so RemoteEndPoint resolves the host
        /// again.
        /// </summary>
        private void SocketConfig()
        {
            Socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp)
            {
                DualMode = true
            };
            // WaitForReconnectInSeconds must be set here, because .Value throws
            // InvalidOperationException when it is null; MaxAttemptsToConnect falls back to 10, as
            // in TentarReconectar.
            Socket.SetKeepAlive(_serverConfig.WaitForReconnectInSeconds.Value, _serverConfig.WaitForReconnectInSeconds.Value, _serverConfig.MaxAttemptsToConnect ?? 10);
            Socket.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.IPv6Only, false);
            _remoteEndPoint = null;
        }
        #endregion

        #region METODOS PRIVADOS
        /// <summary>
        /// Cliente conecta IP e Port e inicia a escuta de eventos
        /// </summary>
        /// <exception cref="Exception"></exception>
        private async Task ClientConnect()
        {
            // Does nothing once the session is cancelled. Otherwise the watchdog timer starts
            // before connecting, so a failed connect is still retried from TimerDisparo.
            if (cts.IsCancellationRequested) return;
            _timer.Start();
            // A missing or inactive socket is replaced, since a closed socket cannot connect
            // again.
            if (Socket == null || !IsActive) SocketConfig();
            try
            {
                try
                {
                    var ip = RemoteEndPoint()!;
                    Message($"Conectando em {ip}");
                    _conectando = true;
                    // A socket that is already connected skips ConnectAsync and goes straight to
                    // the receive loop.
                    if (!IsActive)
                    {
                        await Socket!.ConnectAsync(ip, cts.Token);
                        Message($"Conexão bem-sucedida");
                    }
                    _conectando = false;
                    Message("Setting receiver and sender");
                    // Awaited, so ClientConnect returns only when the receive loop ends.
                    await HandleConnection();
                }
                catch (SocketException se)
                {
                    // IsConnected means the socket is already connected, so the receive loop
                    // starts anyway. Any other socket error is reported, and a new socket is built
                    // for the next attempt.
                    if (se.SocketErrorCode == SocketError.IsConnected) await HandleConnection();
                    else
                    {
                        Error(se);
                        SocketConfig();
                    }
                }
                catch (Exception ex)
                {
                    Error(ex);
                }
            }
            finally
            {
                _conectando = false;
            }
        }

        /// <summary>
        /// Builds the identity message: an Integrador with Action Desconhecido and Message
        /// "IDENTIDADE" that carries, as JSON, this client's code, local address and port, machine
        /// name, client name and the config's IDonLoad. TrataRecebido recognises the server's reply
        /// by those same two fields.
        /// </summary>
        private Integrador Identidade() // Retorna identidade do client para o servidor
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
            Integrador integrador;
            integrador = new Integrador()
            {
                Action = Acao.Desconhecido,
                ObjetoUtf8 = Conversores.ToJsonUtf8(identidade),
                Type = typeof(IdentidadeCliente).AssemblyQualifiedName!,
                Message = "IDENTIDADE"
            };
            return integrador;
        }
        /// <summary>
        /// Trata exceição destravando sempre que ela ocorre. Já tem listagem para trantar via <see cref="SocketException"/>
        /// </summary>
        /// <param name="ex">Exception ou SocketException</param>
        /// <param name="origem"></param>
        /// <param name="line"></param>
        /// <returns></returns>
        private async Task TrataReceivedException(Exception ex, [CallerMemberName] string origem = "", [CallerLineNumber] int line = 0)
        {
            // Logs the error, with readable text for some socket codes, then resumes the session.
            // A cancelled session is disconnected, a live socket re-enters the receive loop, and a
            // dead one starts a reconnect.
            if (ex == null) return;
            if (ex is SocketException se)
            {
                if (se.ErrorCode == 10054 || se.ErrorCode == 10060) // 10054-ConnectionReset | 10060-Serviço não reponde
                    Message("Serviço de comunicação não está acessível ou não está respondendo");
                else if (se.ErrorCode == 995) // 995-Exit during overlapped
                    Message("Desconectado no meio de uma thread");
                else
                    Message(se.SocketErrorCode.GetDescription());
            }
            else Error(ex, subGrupo: origem, line: line);
            if (cts.IsCancellationRequested) Desconecta();
            else if (IsActive) await HandleConnection();
            else await TentarReconectar();
        }
        #endregion

        #region DISPOSE
        /// <summary>
        /// The cleanup runs once. Setting disposedValue also makes SendAsync refuse to send
        /// afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Ends the session as Desconecta does (the receive loop and reconnects stop)
                    // and releases the timer, the socket and the cancellation source.
                    cts.Cancel();
                    _timer.Dispose();
                    Socket?.Dispose();
                    cts.Dispose();
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// Public dispose entry; the cleanup runs through Dispose(true).
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
