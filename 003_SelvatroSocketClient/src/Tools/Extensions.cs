/*
 * Adds a cancellable connect to TcpClient. Cancelling closes the client, which aborts the pending
 * connect, and that abort is then reported as an OperationCanceledException.
 */
using System.Net.Sockets;
using Seldabex.Tools;

namespace Selvatro.SocketClient.Tools
{ 
    public static class Extensions
    {
        public static async Task ConnectAsync(this TcpClient tcpClient, string host, int port, CancellationToken cancellationToken)
        {
            if (tcpClient == null)
            {
                throw new ArgumentNullException(nameof(tcpClient));
            }

            cancellationToken.ThrowIfCancellationRequested();

            // Disposing the registration when the block ends means a later cancel no longer closes
            // a connected client.
            using (cancellationToken.Register(() => tcpClient.Close()))
            {
                try
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    await tcpClient.ConnectAsync(host, port).ConfigureAwait(false);
                }
                catch (ObjectDisposedException) when (cancellationToken.IsCancellationRequested)
                {
                    // Closing the client makes the pending connect throw ObjectDisposedException;
                    // when cancellation caused it, rethrow it as a cancellation instead.
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch (Exception ex)
                {
                    // Other failures are logged and swallowed, so the method returns normally and
                    // only the client's Connected state shows whether it worked.
                    LoggerSeldabex.LoggerInstance()?.LogError(ex, "ConnectAsync");
                }
            }
        }
    }
}
