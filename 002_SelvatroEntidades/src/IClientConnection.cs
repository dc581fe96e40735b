/*
 * Describes one client connection: identity and authentication state, activity tracking, and async
 * sending of raw bytes, optionally cancellable.
 */
namespace Selvatro.Entidades
{
    public interface IClientConnection
    {
        IIntegrador Integrador { get; }

        /// <summary>
        /// EoO is write-only, so callers can set it but never read it back.
        /// </summary>
        byte[] EoO { set; }

        System.Guid? Guid { get; set; }

        string? IDcliente { get; set; }

        string? ConnectionID { get; }

        bool IsAuthenticated { get; set; }

        DateTime LastReceived { get; set; }

        string Maquina { get; set; }

        string NomeCliente { get; set; }

        bool IsActive { get; }

        int PingCounter { get; set; }

        Task<int> SendAsync(byte[] send);

        Task<int> SendAsync(byte[] message, CancellationToken token);

        Task SendPingAsync();

        string ToString();
    }
}
