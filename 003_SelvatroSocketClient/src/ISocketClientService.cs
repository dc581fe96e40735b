/*
 * Declares the contract for a socket client: start or stop a connection, send an IIntegrador and
 * await the reply, and raise events when one arrives or when the connection state changes.
 */
using System.Net;
using Selvatro.Entidades;
using Selvatro.SocketClient.Tools;
using Seldabex.Tools;

namespace Selvatro.SocketClient;

public delegate Task IIntegradorReceived(IIntegrador recebido);
public delegate void ConnectionFailed();
public delegate void SemComunicacaoEvent(DateTime lastComm);
public delegate void MessageReceived(byte[] receveid);

public interface ISocketClientService : IEventBaseClass, IDisposable
{
    SocketServerConfig ServerConfig { get; }
    IPAddress LocalIP { get; set; }
    int LocalPort { get; set; }
    bool Conectado { get; }

    event IIntegradorReceived IntegradorReceived;
    event BoolChanged ConnectionChanged;

    void ClientStart();
    void ClientStart(SocketConfigUnidade config);
    void Desconecta();
    Task<IIntegrador> EnviarAsync(IIntegrador integrador);
    Task<IIntegrador> EnviarParaMetodo(object obj, string metodo, Usuario usuario, string msgEvent);

    /// <summary>
    /// Handler given the time of the last communication; being a settable Func rather than an
    /// event, it holds a single handler.
    /// </summary>
    Func<DateTime, Task> OnSemComunicacao { get; set; }
}
