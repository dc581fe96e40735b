// Stand-in for TcpSharp's socket client (third-party, not served): connects over TCP, sends and receives
// the plant service's frames, answers its ping, and reconnects after a drop while Reconnect is on.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace TcpSharp
{
    public class TcpSharpSocketClient
    {
        private readonly TcpSharpSocketServerConfig config;
        private readonly byte[] soo;
        private readonly byte[] eoo;
        private readonly byte[] ping = Encoding.UTF8.GetBytes("ping");
        private readonly byte[] pong = Encoding.UTF8.GetBytes("pong");
        private readonly SemaphoreSlim envio = new(1, 1);
        private TcpClient tcp;
        private int reconectando;

        public event EventHandler<OnClientConnectedEventArgs> OnConnected;
        public event EventHandler<OnClientReconnectedEventArgs> OnReconnected;
        public event EventHandler<OnClientDisconnectedEventArgs> OnDisconnected;
        public event EventHandler<OnClientDataReceivedEventArgs> OnDataReceived;
        public event EventHandler<OnClientErrorEventArgs> OnError;

        public TcpSharpSocketClient(TcpSharpSocketServerConfig config)
        {
            this.config = config;
            soo = Encoding.UTF8.GetBytes(config.SoO ?? string.Empty);
            eoo = Encoding.UTF8.GetBytes(config.EoO ?? string.Empty);
        }

        public bool Connected => tcp?.Connected ?? false;
        public bool Reconnect { get; set; }
        public int ReconnectDelayInSeconds { get; set; } = 10;
        /// <summary>When the last frame (ping included) or the connection arrived.</summary>
        public DateTime LastReceived { get; private set; } = DateTime.Now;
        public DateTime LastTryConnect { get; private set; }

        public Task ConnectAsync() => Conecta(false);

        /// <summary>One more connect attempt when not connected.</summary>
        public Task TryReconnect() => Connected ? Task.CompletedTask : Conecta(true);

        public void Disconnect()
        {
            var atual = Interlocked.Exchange(ref tcp, null);
            if (atual == null) return;
            atual.Close();
            OnDisconnected?.Invoke(this, new OnClientDisconnectedEventArgs());
        }

        /// <summary>Frames and sends the payload; false when not connected or the send failed.</summary>
        public async Task<bool> SendAsync(byte[] data)
        {
            var atual = tcp;
            if (atual == null || !atual.Connected) return false;
            var quadro = Quadro.Monta(data, soo, eoo);
            await envio.WaitAsync();
            try
            {
                await atual.GetStream().WriteAsync(quadro, 0, quadro.Length);
                return true;
            }
            catch (Exception e)
            {
                Erro(e);
                return false;
            }
            finally
            {
                envio.Release();
            }
        }

        private async Task<bool> Conecta(bool reconexao)
        {
            LastTryConnect = DateTime.Now;
            TcpClient novo = null;
            try
            {
                var ip = IPAddress.TryParse(config.Host, out var lido) ? lido : (await Dns.GetHostAddressesAsync(config.Host)).First();
                novo = new TcpClient(ip.AddressFamily);
                var conexao = novo.ConnectAsync(ip, config.Port);
                if (await Task.WhenAny(conexao, Task.Delay(config.Timeout ?? 5000)) != conexao)
                    throw new TimeoutException($"Sem resposta de {config.Host}:{config.Port}");
                await conexao;
            }
            catch (Exception e)
            {
                novo?.Close();
                Erro(e);
                return false;
            }
            tcp = novo;
            LastReceived = DateTime.Now;
            if (reconexao) OnReconnected?.Invoke(this, new OnClientReconnectedEventArgs());
            else OnConnected?.Invoke(this, new OnClientConnectedEventArgs());
            _ = Task.Run(() => Recebe(novo));
            return true;
        }

        private async Task Recebe(TcpClient conexao)
        {
            try
            {
                var stream = conexao.GetStream();
                byte[] payload;
                while ((payload = await Quadro.LeAsync(stream, soo, eoo)) != null)
                {
                    LastReceived = DateTime.Now;
                    if (Quadro.Igual(payload, ping)) await SendAsync(pong);
                    else if (!Quadro.Igual(payload, pong)) OnDataReceived?.Invoke(this, new OnClientDataReceivedEventArgs { Data = payload });
                }
            }
            catch (Exception e) when (tcp == conexao)
            {
                Erro(e);
            }
            catch (Exception)
            {
                // Closed by Disconnect.
            }
            // Dropped by the server or by a broken frame (not by Disconnect): reconnect when asked to.
            if (Interlocked.CompareExchange(ref tcp, null, conexao) != conexao) return;
            conexao.Close();
            OnDisconnected?.Invoke(this, new OnClientDisconnectedEventArgs());
            await Reconecta();
        }

        private async Task Reconecta()
        {
            if (Interlocked.Exchange(ref reconectando, 1) == 1) return;
            try
            {
                for (uint tentativa = 0; Reconnect && !Connected && tentativa < config.MaxAttemptsToConnect; tentativa++)
                {
                    await Task.Delay(TimeSpan.FromSeconds(ReconnectDelayInSeconds));
                    if (Reconnect && !Connected) await Conecta(true);
                }
            }
            finally
            {
                reconectando = 0;
            }
        }

        private void Erro(Exception e) => OnError?.Invoke(this, new OnClientErrorEventArgs { Exception = e });
    }
}
