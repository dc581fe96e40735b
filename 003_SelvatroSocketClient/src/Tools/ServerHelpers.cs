/*
 * Tests whether a configured server is reachable in two steps: a ping with a one-second timeout,
 * then a TCP connect to the host and port. It returns true only when both succeed, and false on
 * ping or socket errors.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Selvatro.SocketClient.Tools
{
    public class ServerHelpers
    {
        public static bool ServerReacheable(SocketServerConfig socketServerConfig)
        {
            var reachable = false;
            using (var ping = new Ping())
            {
                try
                {
                    var pr = ping.Send(socketServerConfig.Host, 1000);
                    if (pr.Status == IPStatus.Success)
                    {
                        using (var tcpClient = new TcpClient())
                        {
                            var result = tcpClient.BeginConnect(socketServerConfig.Host, socketServerConfig.Port, null, null);
                            // Timeout is never null here, because its getter replaces null or
                            // anything under 500 with 1000 ms.
                            if (result.AsyncWaitHandle.WaitOne(socketServerConfig.Timeout.Value) && tcpClient.Connected)
                                reachable = true;
                        }
                    }
                }
                catch (PingException) { }
                catch (SocketException) { }
            }
            return reachable;
        }
    }
}
