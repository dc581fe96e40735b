/*
 * Keeps a TCP client connection to a configured server, sends requests wrapped as Integrador
 * messages and dispatches what comes back. ClientConnect runs a loop under a
 * CancellationTokenSource. Each round builds a ClientSocket through ClientSocketInicializa when
 * needed, connects a dual-mode IPv6 socket, sends this client's identity and polls the socket at
 * the reconnect interval, reporting changes through Conectado. Outgoing messages join a pending
 * list before sending, and TrataRecebido removes the entry whose ID matches an incoming message.
 * It answers a rejected identity by resending it and passes other messages to IntegradorReceived.
 * Desconecta cancels the loop and closes the socket, and a timer pings the server when nothing has
 * been received for a while.
 */
using System.Net;
using System.Net.Sockets;
using System.Timers;
using Selvatro.Entidades;
using Selvatro.SocketClient.Tools;
using Seldabex.Tools;
using Seldabex.Tools.Extensions;

namespace Selvatro.SocketClient;

public class SocketClientService : EventBaseClass, ISocketClientService
{
    public event IIntegradorReceived? IntegradorReceived;
    /// <summary>
    /// Raised by the Conectado setter only when the value actually changes and the service is
    /// neither disposing nor disposed.
    /// </summary>
    public event BoolChanged? ConnectionChanged;
    
    /// <summary>
    /// Filled from the socket's local endpoint after a connect is confirmed, and sent inside the
    /// identity message.
    /// </summary>
    public IPAddress? LocalIP { get; set; }
    public int LocalPort { get; set; }
    public IdentidadeCliente? IdentidadeCliente { get; private set; }
    public SocketServerConfig ServerConfig => _serverConfig;

    /// <summary>
    /// Reads false before any assignment because the backing field is nullable; the first
    /// assignment of false still goes through, since false.Equals(null) is false, so listeners hear
    /// the initial false.
    /// </summary>
    public bool Conectado
    {
        get => _conectado ?? false;
        private set
        {
            if (value.Equals(_conectado)) return;
            _conectado = value;
            if (!isDisposing && !isDisposed)
            {
                ConnectionChanged?.Invoke(value);
            }
            // The change is logged even while disposing; only the event is suppressed.
            Message($"Conectado: {value}");
        }
    }
    /// <summary>
    /// Static, so this state is shared by every instance of the class.
    /// </summary>
    private static bool? _conectado;
    /// <summary>
    /// Messages sent and still waiting for a message with the same ID; senders add and the receive
    /// handler removes, always under a lock on the list itself.
    /// </summary>
    private readonly List<IIntegrador> _integradorList = [];
    private SocketServerConfig _serverConfig;
    private ClientSocket? _clientSocket;
    /// <summary>
    /// Replaced by each ClientConnect run and never reset to null; a null or cancelled source is
    /// what SendDataAsync reads as no loop running.
    /// </summary>
    private CancellationTokenSource? cts = null;
    private bool isDisposed = false;
    private bool isDisposing = false;
    /// <summary>
    /// Serialises the loop's state update with the one in Desconecta.
    /// </summary>
    private readonly object _estado = new();
    
    private System.Timers.Timer testaConexao = new System.Timers.Timer();
    /// <summary>
    /// Starts at construction time, so no ping is sent in the first 30 seconds.
    /// </summary>
    private DateTime lastTryReconect = DateTime.Now;
    private int attempts = 0;

    /// <summary>
    /// Builds the first ClientSocket at once but does not connect; the timer gets a 7000 ms
    /// interval and stays stopped until a connection has sent its identity.
    /// </summary>
    public SocketClientService(SocketServerConfig serverConfig)
    {
        _serverConfig = serverConfig;
        ClientSocketInicializa();
        testaConexao.Interval = 7000;
        testaConexao.Elapsed += VerificaRecepcao;
        testaConexao.Stop();
    }

    /// <summary>
    /// Pings only when both limits have passed: with the last receive 8 s ago and the last ping 31
    /// s ago one goes out, while with the last ping 20 s ago the tick does nothing.
    /// </summary>
    private void VerificaRecepcao(object sender, ElapsedEventArgs e)
    {
        if (_clientSocket.LastReceived.AddMilliseconds(testaConexao.Interval) < DateTime.Now)
        {
            if (lastTryReconect.AddSeconds(30) < DateTime.Now)
            {
                Message($"Tentaria conexão aqui. Enviando ping. Socket Ativo? {_clientSocket.IsActive}");
                _clientSocket.SendPing();
                lastTryReconect = DateTime.Now;
            }
        }
    }

    /// <summary>
    /// The callback is read before ClientSocketFinaliza clears it and is put on the new socket.
    /// Unset settings default to 10 maximum attempts, 20 s wait and 10 attempts until wait, written
    /// into the shared config object.
    /// </summary>
    private void ClientSocketInicializa()
    {
        var onSemComunicacao = _clientSocket?.OnSemComunicacao;
        if (_clientSocket != null) ClientSocketFinaliza();
        if (!_serverConfig.MaxAttemptsToConnect.HasValue)
            _serverConfig.MaxAttemptsToConnect = 10;
        if (!_serverConfig.WaitForReconnectInSeconds.HasValue)
            _serverConfig.WaitForReconnectInSeconds = 20;
        if (!_serverConfig.AttemptsUntilWait.HasValue)
            _serverConfig.AttemptsUntilWait = 10;
        _clientSocket = new ClientSocket(_serverConfig);
        // The same IDonLoad value goes into the identity's Guid.
        _clientSocket.Guid = SocketServerConfig.IDonLoad;
        _clientSocket.MensagemRecebida += TrataRecebido;
        _clientSocket.MessageEvent += Message;
        _clientSocket.ErroEvent += Error;
        _clientSocket.ExceptionEvent += Error;
        _clientSocket.ConnectionFailedEvent += ConnectionFailedEventHandler;
        _clientSocket.OnSemComunicacao = onSemComunicacao;
    }

    private void ConnectionFailedEventHandler()
    {
        Message("Perda de conexão com o serviço");
    }
    /// <summary>
    /// Carried over when the ClientSocket is rebuilt.
    /// </summary>
    public Func<DateTime, Task>? OnSemComunicacao
    {
        get => _clientSocket?.OnSemComunicacao;
        set
        {
            // With no ClientSocket the value is dropped, not kept for the next one.
            if (_clientSocket != null) _clientSocket.OnSemComunicacao = value;
        }
    }

    /// <summary>
    /// Acts only on a live ClientSocket: unhooks every handler so the old instance raises nothing
    /// into this service, disconnects it and drops the reference. A disposed one is left as it is.
    /// </summary>
    private void ClientSocketFinaliza()
    {
        if (_clientSocket != null && !_clientSocket.IsDisposed)
        {
            _clientSocket.MensagemRecebida -= TrataRecebido;
            _clientSocket.MessageEvent -= Message;
            _clientSocket.ErroEvent -= Error;
            _clientSocket.ExceptionEvent -= Error;
            _clientSocket.ConnectionFailedEvent -= ConnectionFailedEventHandler;
            _clientSocket.OnSemComunicacao = null;
            _clientSocket.Desconecta();
            _clientSocket = null;
        }
    }

    /// <summary>
    /// Cancels a loop still running, then starts ClientConnect without awaiting it, so this returns
    /// when the loop reaches its first await.
    /// </summary>
    public void ClientStart()
    {
        if (cts != null && !cts.IsCancellationRequested && cts.Token.CanBeCanceled) cts.Cancel();
        ClientConnect();
    }

    /// <summary>
    /// Disconnects first, copies the unit's connection settings over the server config, builds a
    /// fresh ClientSocket from them and starts the loop.
    /// </summary>
    public void ClientStart(SocketConfigUnidade config)
    {
        
        Desconecta();
        _serverConfig.AttemptsUntilWait = config.AttemptsUntilWait;
        _serverConfig.MaxAttemptsToConnect = config.MaxAttemptsToConnect;
        _serverConfig.WaitForReconnectInSeconds = config.WaitForReconnectInSeconds;
        _serverConfig.Host = config.Host;
        _serverConfig.Port = config.Port;
        
        if (cts != null && !cts.IsCancellationRequested && cts.Token.CanBeCanceled) cts.Cancel();
        ClientSocketInicializa();
        ClientConnect();
    }

    /// <summary>
    /// origem receives the caller's member name and is logged with each connect attempt.
    /// </summary>
    private async Task ClientConnect([System.Runtime.CompilerServices.CallerMemberName] string origem = "")
    {
        
        using (cts = new CancellationTokenSource())
        {
            // Holds milliseconds despite its name: a 20 s setting gives 20000, used both between
            // polls while connected and between attempts.
            var seconds = (int)_serverConfig.WaitForReconnectInSeconds.Value * 1000;
            Message($"Tempo entre tentativas de conexão e verificação de conexão: {_serverConfig.WaitForReconnectInSeconds} segundos");
            while (!cts.IsCancellationRequested)
            {
                // A ClientSocket disposes itself when the server closes the connection: a new one is built.
                if (_clientSocket == null || _clientSocket.IsDisposed)
                {
                    ClientSocketInicializa();
                    Conectado = false;
                }
                try
                {
                    
                    // Every attempt gets a new socket; the ClientSocket itself is reused unless it
                    // was disposed.
                    _clientSocket.Socket = new MySocket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                    _clientSocket.Socket.SetKeepAlive(_serverConfig.WaitForReconnectInSeconds.Value, 
                        _serverConfig.WaitForReconnectInSeconds.Value,
                        _serverConfig.MaxAttemptsToConnect.Value);
                    _clientSocket.Socket.DualMode = true; // to also use this socket for IPv4 communications
                    // Turning IPv6Only off lets the dual-mode socket reach IPv4 endpoints as
                    // IPv4-mapped addresses.
                    _clientSocket.Socket.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.IPv6Only, false);
                    IPEndPoint? ip = _clientSocket.RemoteEndPoint();
                    Message($"Conectando em {ip} [{origem}]");
                    // Cancelling cts aborts a pending connect with OperationCanceledException,
                    // which ends the loop.
                    await _clientSocket.Socket.ConnectAsync(ip, cts.Token);
                    await Task.Delay(1500);
                    // The connected state is checked only after a fixed 1.5 s pause.
                    var conectado = _clientSocket.Socket.IsSocketConnected();
                    if (conectado)
                    {
                        var madd = _clientSocket.Socket.LocalEndPoint;
                        var add = madd as IPEndPoint;
                        if (add != null)
                        {
                            LocalIP = add.Address;
                            LocalPort = add.Port;
                        }

                        _clientSocket.WaitForDataNew();
                        
                        var iden = Identidade();
                        Message("Enviando Identidade"); 
                        await SendDataAsync(iden);
                        if (!testaConexao.Enabled) testaConexao.Start();
                    }
                    // While connected, polls once per interval; the first poll that finds the
                    // socket down breaks to the outer loop, which waits one interval and connects
                    // again with a new socket. A connect that never came up breaks on the first
                    // pass.
                    while (!cts.IsCancellationRequested)
                    {
                        conectado = _clientSocket.Socket.IsSocketConnected();
                        // Under the lock Desconecta sets false in, so a poll that saw the socket up
                        // before Desconecta does not mark this service connected after it.
                        lock (_estado)
                        if (conectado != Conectado && !cts.IsCancellationRequested)
                        {
                            if(!conectado) Message("Aparentemente conexão com serviço caiu ou não aconteceu");
                            else Message("Conectado com serviço");
                            Conectado = conectado;
                        }
                        
                        // Reads the property, not the local, so a false set by Desconecta under
                        // the lock also ends polling.
                        if (Conectado)
                        {
                            await Task.Delay(seconds, cts.Token);
                        }
                        else break;
                    }
                }
                catch (OperationCanceledException)
                {
                    // Cancellation ends the loop without the wait below.
                    break;
                }
                catch(ThreadInterruptedException)
                {
                    break;
                }
                catch(ThreadAbortException)
                {
                    break;
                }
                catch (ObjectDisposedException)
                {
                    // Desconecta disposes cts under a running loop: its Token then throws here, and
                    // the loop ends without touching the socket Desconecta is closing.
                    if (cts.IsCancellationRequested) break;
                    if (_clientSocket != null && _clientSocket.Socket != null)
                    {
                        if(!_clientSocket.Socket.IsDisposed()) _clientSocket.Socket.Dispose();
                        _clientSocket.Socket = null;
                        ClientSocketInicializa();    
                    }
                    
                }
                catch (SocketException se)
                {
                    // A refused or unreachable server is only logged; the loop waits and tries
                    // again.
                    Message($"Conexão falhou com a descrição {se.Message}");
                }
                catch (Exception e)
                {
                    Error(e);
                }
                // This wait lies outside the try, so a cancellation here ends ClientConnect
                // through the exception rather than through a break.
                await Task.Delay(seconds, cts.Token);
            }
        }
    }

    /// <summary>
    /// Returns the same instance when the send went out, null when the socket was unusable or no
    /// bytes were reported sent.
    /// </summary>
    public async Task<IIntegrador?> EnviarAsync(IIntegrador integrador)
    {
        var ok = await SendDataAsync(integrador);
        if (ok) return integrador;
        return null;
    }

    /// <summary>
    /// An empty method name sends nothing and returns null.
    /// </summary>
    public async Task<IIntegrador?> EnviarParaMetodo(object? obj, string metodo, Usuario? usuario, string msgEvent)
    {
        if (string.IsNullOrEmpty(metodo)) return null;
        return await SendData(obj, metodo, usuario,  msgEvent);
    }

    private async Task<Integrador?> SendData(object? obj, string metodo, Usuario? usuario, string msgEvent)
    {
        var integrador = new Integrador()
        {
            Metodo = metodo, Message = msgEvent,
        };
        if (usuario != null)
        {
            integrador.UserName = usuario.UserName;
            integrador.IDUsuario = usuario.Auto;
        }
        
        // The object travels as a single parameter holding its runtime type's assembly-qualified
        // name next to its JSON text; with a null object Parametros stays unset.
        if (obj != null)
        {    
            List<Parametros> ps = new List<Parametros>();
            ps.Add(
                new Parametros()
                {
                    AssemblyQualifiedName = obj.GetType().AssemblyQualifiedName,
                    Valor = Conversores.ToJson(obj, false)
                }
            );
            integrador.Parametros = ps;
        }
        // Null when the send failed, as EnviarAsync returns.
        if (!await SendDataAsync(integrador)) return null;
        return integrador;
    }

    private Integrador Identidade()
    {
        // IP joins address and port as text, so before any connect, with LocalIP null and
        // LocalPort 0, it reads ":0".
        IdentidadeCliente identidadeCliente = new IdentidadeCliente()
        {
            IDCliente = _serverConfig.CodigoCliente,
            IP = $"{LocalIP}:{LocalPort}",
            Port = LocalPort,
            Maquina = Environment.MachineName,
            NomeCliente = _serverConfig.NomeCliente,
            Guid = SocketServerConfig.IDonLoad
        };
        // Action Perfil together with Message "IDENTIDADE" is the pair TrataRecebido looks for on
        // the reply.
        var integrador = new Integrador()
        {
            Action = Acao.Perfil,
            ObjetoUtf8 = Conversores.ToJsonUtf8(identidadeCliente),
            Type = typeof(IdentidadeCliente).AssemblyQualifiedName,
            Message = "IDENTIDADE"
        };
        return integrador;
    }
    
    /// <summary>
    /// Runs on the ClientSocket's receive event with the raw bytes of one message.
    /// </summary>
    private void TrataRecebido(byte[] dataReceived)
    {
        Integrador? integrador = Conversores.FromJson<Integrador?>(dataReceived);
        if (integrador != null)
        {
            // Replies are matched to pending requests by ID. Unmatched messages are still
            // processed below.
            // The receive thread reads and removes while senders add: one at a time.
            lock (_integradorList)
            {
                var index = _integradorList.FindIndex(m=>m.ID == integrador.ID);
                if (index > -1)
                {
                    var integradorInList = _integradorList[index];
                    Message($"Mensagem {integrador.ID} respondida [{integradorInList.Metodo ?? integradorInList.Action.ToString()} OK:{integrador.Ok}]");
                    if (!string.IsNullOrEmpty(integradorInList.Message)) Message(integradorInList.Message);
                    _integradorList.RemoveAt(index);

                    if (_integradorList.Count > 0)
                    {
                        var msgPendenteList = string.Join(';', _integradorList.Select(m => m.ToDisplay()));
                        Message($"Há {_integradorList.Count} mensagem(ns) sem resposta: {msgPendenteList}");
                    }
                }
            
            }
            
            // The identity reply: Ok null or false resends the identity through the synchronous
            // send, while Ok true with a readable identity is logged and not passed on. Ok true
            // with an unreadable payload falls through to IntegradorReceived.
            if (integrador.Action == Acao.Perfil && string.Equals(integrador.Message, "IDENTIDADE"))
            {
                if(integrador.Ok == null || integrador.Ok.Value == false)
                {
                    SendData(Identidade());
                    return;
                }
                var identidadeRetornada = Conversores.FromJson<IdentidadeCliente?>(integrador.ObjetoUtf8);
                if (identidadeRetornada != null)
                {
                    Message($"Serviço conectado: {identidadeRetornada.IP}, {identidadeRetornada.Maquina}, {identidadeRetornada.NomeCliente}");
                    return;
                }
            }
            IntegradorReceived?.Invoke(integrador);
        }
        else
        {
            // Data that does not parse as an Integrador is read again as a JSON string only for
            // the error text, then a request for method UltimoCLPData is sent on a pool thread
            // without waiting.
            string? recebido = Conversores.FromJson<string?>(dataReceived);
            Error("Não foi possível tratar mensagem do servidor: " + recebido);
            Task.Run(async () => await EnviarParaMetodo(null, "UltimoCLPData", null, _msg));
        }
    }

    /// <summary>
    /// True means the bytes were handed to Send, not that the server got them.
    /// </summary>
    private bool SendData(byte[] data)
    {
        if (_clientSocket == null || _clientSocket.IsDisposed)
        {
            Message("Socket desconectado");
            return false;
        }
        _clientSocket.Send(data);
        return true;
    }

    private bool SendData(IIntegrador integrador)
    {
        Message($"Enviar [{integrador.Metodo ?? integrador.Action.ToString()}]: [{integrador.Type}]");
        // Registration happens only when a Socket exists; without one nothing is queued and false
        // comes back.
        if (_clientSocket?.Socket != null)
        {
            lock (_integradorList) _integradorList.Add(integrador);
            byte[] data = Conversores.ToJsonUtf8(integrador);
            return SendData(data);
            
        }
        
        Message("Serviço está offline");
        return false;
    }

    private async Task<bool> SendDataAsync(byte[] data)
    {
        if (_clientSocket == null || _clientSocket.IsDisposed)
        {
            Message("Socket desconectado");
            return false;
        }
        // A send counts as done only when more than zero bytes are reported; zero or a negative
        // result is a failure.
        if ((await _clientSocket.SendAsyncWithTimeout(data)) > 0) return true;
        return false;
    }

    private async Task<bool> SendDataAsync(IIntegrador integrador)
    {
        // Reconnecting is left to the running connect loop; where none runs (none started, or
        // after Desconecta) one is started without waiting on it, and false comes back at once.
        // A socket the service closed is not disposed until the loop's next round: IsActive sees it.
        if (_clientSocket?.Socket == null || _clientSocket.IsDisposed || _clientSocket.Socket.IsDisposed || !_clientSocket.IsActive)
        {
            Message("Serviço está offline");
            if (cts == null || cts.IsCancellationRequested) ClientConnect();
            return false;
        }
        lock (_integradorList) _integradorList.Add(integrador);
        byte[] data = Conversores.ToJsonUtf8(integrador);
        return await SendDataAsync(data);
    }

    /// <summary>
    /// Cancels and disposes cts first so the loop stops instead of reconnecting, then closes the
    /// socket and stops the ping timer. cts stays assigned but cancelled, which lets a later send
    /// start a new loop.
    /// </summary>
    public void Desconecta()
    {
        if (cts != null)
        {
            if (!cts.IsCancellationRequested && cts.Token.CanBeCanceled) cts.Cancel();
            cts.Dispose();
        }
        _clientSocket.Desconecta();
        testaConexao.Stop();
        lock (_estado) Conectado = false;            
    }
    
    protected virtual void Dispose(bool disposing)
    {
        // Set before the check, so the Desconecta below already suppresses ConnectionChanged for
        // its final false.
        isDisposing = disposing;
        if (!isDisposed)
        {
            if (disposing)
            {
                Desconecta();
            }
            
            isDisposed = true;
        }
    }
    
    /// <summary>
    /// Disposes with disposing true, running Desconecta once; a second call finds isDisposed set
    /// and does nothing.
    /// </summary>
    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
