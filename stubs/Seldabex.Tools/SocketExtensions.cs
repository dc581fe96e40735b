// Stand-in for the Socket extensions of Seldabex.Tools.Extensions (the maker's library, not to be had):
// state checks, keep-alive, and the awaitable connect/receive/send with a cancellation token that the
// socket clients call (net48 has them without the token).
using System.Net;
using System.Net.Sockets;

namespace Seldabex.Tools.Extensions
{
    public static class SocketExtensions
    {
        /// <summary>True when the socket is null or was disposed.</summary>
        public static bool IsDisposed(this Socket socket)
        {
            if (socket == null) return true;
            if (socket is MySocket meu) return meu.IsDisposed;
            try
            {
                _ = socket.Available;
                return false;
            }
            catch (ObjectDisposedException)
            {
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// True while the peer holds the connection. Readable with nothing to read means it closed; that is
        /// checked twice, since a pending receive may take the data between the poll and the count.
        /// </summary>
        public static bool IsSocketConnected(this Socket socket)
        {
            try
            {
                if (socket == null || !socket.Connected) return false;
                for (int i = 0; i < 2; i++)
                    if (!socket.Poll(1000, SelectMode.SelectRead) || socket.Available > 0) return true;
                return false;
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                return false;
            }
        }

        /// <summary>
        /// Turns TCP keep-alive on: first probe after time seconds idle, then every interval seconds. The
        /// number of probes (retries) is left to the system: net48 has no option for it. Values the platform
        /// refuses are left as they are.
        /// </summary>
        public static void SetKeepAlive(this Socket socket, uint time, uint interval, uint retries)
        {
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
            var valores = new byte[12];
            BitConverter.GetBytes(1u).CopyTo(valores, 0);
            BitConverter.GetBytes(time * 1000).CopyTo(valores, 4);
            BitConverter.GetBytes(interval * 1000).CopyTo(valores, 8);
            try
            {
                socket.IOControl(IOControlCode.KeepAliveValues, valores, null);
            }
            catch (Exception e) when (e is SocketException || e is NotSupportedException || e is PlatformNotSupportedException)
            {
            }
        }

        public static Task ConnectAsync(this Socket socket, EndPoint remoteEP, CancellationToken cancellationToken)
        {
            // A cancelled connect closes the socket, as the token-taking overload of newer frameworks does.
            return ComCancelamento(SocketTaskExtensions.ConnectAsync(socket, remoteEP).ContinueWith(t => { t.GetAwaiter().GetResult(); return 0; }), socket, cancellationToken);
        }

        public static Task<int> ReceiveAsync(this Socket socket, ArraySegment<byte> buffer, SocketFlags socketFlags, CancellationToken cancellationToken)
            => ComCancelamento(SocketTaskExtensions.ReceiveAsync(socket, buffer, socketFlags), null, cancellationToken);

        public static Task<int> SendAsync(this Socket socket, ArraySegment<byte> buffer, SocketFlags socketFlags, CancellationToken cancellationToken)
            => ComCancelamento(SocketTaskExtensions.SendAsync(socket, buffer, socketFlags), null, cancellationToken);

        /// <summary>The task's result, or OperationCanceledException as soon as the token is cancelled.</summary>
        private static async Task<int> ComCancelamento(Task<int> tarefa, Socket fecharAoCancelar, CancellationToken cancellationToken)
        {
            if (!cancellationToken.CanBeCanceled) return await tarefa.ConfigureAwait(false);
            var cancelado = new TaskCompletionSource<int>(TaskCreationOptions.RunContinuationsAsynchronously);
            using (cancellationToken.Register(() => cancelado.TrySetCanceled(cancellationToken)))
            {
                var primeira = await Task.WhenAny(tarefa, cancelado.Task).ConfigureAwait(false);
                if (primeira != tarefa)
                {
                    // The abandoned operation ends when the socket closes; its error is observed here.
                    _ = tarefa.ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
                    fecharAoCancelar?.Close();
                }
                return await primeira.ConfigureAwait(false);
            }
        }
    }

    public static class CancellationTokenSourceExtensions
    {
        /// <summary>As on newer frameworks: a source not yet cancelled can be used again (true); a cancelled one can't (false).</summary>
        public static bool TryReset(this CancellationTokenSource cts) => !cts.IsCancellationRequested;
    }
}
