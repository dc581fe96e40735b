// Stand-in for the plant service (the maker's server, not to be had): accepts the socket clients on
// 127.0.0.1, speaks their framing (TcpSharp/Quadro.cs), asks each for its identity, answers every message
// with its ID and Ok = true (a method named in Metodos answers through it), answers ping with pong, pings
// every client, and prints what it receives. It commands no machine.
using System.Net;
using System.Net.Sockets;
using System.Text;
using Seldabex.Tools;
using Selvatro.Entidades;
using TcpSharp;

namespace PlantService
{
    public class ServicoPlanta : IDisposable
    {
        private const string Identidade = "IDENTIDADE";
        private readonly TextWriter saida;
        private readonly byte[] ping = Encoding.UTF8.GetBytes("ping");
        private readonly byte[] pong = Encoding.UTF8.GetBytes("pong");
        private readonly List<ConexaoPlanta> conexoes = new();
        private TcpListener listener;
        private Timer timerPing;

        public ServicoPlanta(int porta, TextWriter saida = null)
        {
            Porta = porta;
            this.saida = saida == null ? TextWriter.Null : TextWriter.Synchronized(saida);
        }

        /// <summary>The port listened on (the one given, or the one the system chose for 0).</summary>
        public int Porta { get; private set; }
        public byte[] SoO { get; set; } = Encoding.UTF8.GetBytes("[SoO]");
        public byte[] EoO { get; set; } = Encoding.UTF8.GetBytes("[EoO]");
        /// <summary>Milliseconds between the pings sent to every client; 0 sends none.</summary>
        public int IntervaloPing { get; set; } = 2500;

        /// <summary>
        /// Server methods a client calls by Integrador.Metodo: each gets the request and returns the reply.
        /// A method not listed is answered with the request itself, Ok = true.
        /// </summary>
        public Dictionary<string, Func<Integrador, Integrador>> Metodos { get; } = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>The connections open now.</summary>
        public ConexaoPlanta[] Conexoes
        {
            get
            {
                lock (conexoes) return conexoes.ToArray();
            }
        }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, Porta);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            Porta = ((IPEndPoint)listener.LocalEndpoint).Port;
            if (IntervaloPing > 0) timerPing = new Timer(_ => PingTodos(), null, IntervaloPing, IntervaloPing);
            _ = Task.Run(() => Aceita(listener));
            Escreve($"Serviço da planta (stand-in) ouvindo em 127.0.0.1:{Porta}");
        }

        /// <summary>Stops listening and closes every connection.</summary>
        public void Stop()
        {
            timerPing?.Dispose();
            timerPing = null;
            listener?.Stop();
            listener = null;
            foreach (var conexao in Conexoes) conexao.Fecha();
        }

        public void Dispose() => Stop();

        /// <summary>Sends a message to one client.</summary>
        public Task EnviaAsync(ConexaoPlanta conexao, Integrador integrador) => conexao.EnviaAsync(Quadro.Monta(Conversores.ToJsonUtf8(integrador), SoO, EoO));

        private async Task Aceita(TcpListener ouvinte)
        {
            while (true)
            {
                TcpClient tcp;
                try
                {
                    tcp = await ouvinte.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return; // Stop
                }
                _ = Task.Run(() => Atende(new ConexaoPlanta(tcp)));
            }
        }

        private async Task Atende(ConexaoPlanta conexao)
        {
            lock (conexoes) conexoes.Add(conexao);
            Escreve($"{conexao}: conectado");
            try
            {
                // Ok not yet true asks the client for its identity.
                await EnviaAsync(conexao, new Integrador { Action = Acao.Identidade, Message = Identidade, Ok = null });
                byte[] payload;
                while ((payload = await Quadro.LeAsync(conexao.Stream, SoO, EoO)) != null)
                    await Trata(conexao, payload);
            }
            catch (Exception e)
            {
                Escreve($"{conexao}: {e.GetType().Name}: {e.Message}");
            }
            lock (conexoes) conexoes.Remove(conexao);
            conexao.Fecha();
            Escreve($"{conexao}: desconectado");
        }

        private async Task Trata(ConexaoPlanta conexao, byte[] payload)
        {
            if (Quadro.Igual(payload, ping))
            {
                Escreve($"{conexao}: ping");
                await conexao.EnviaAsync(Quadro.Monta(pong, SoO, EoO));
                return;
            }
            if (Quadro.Igual(payload, pong))
            {
                Interlocked.Increment(ref conexao.pongs);
                Escreve($"{conexao}: pong");
                return;
            }
            Escreve($"{conexao}: {Encoding.UTF8.GetString(payload)}");
            var pedido = Conversores.FromJson<Integrador>(payload);
            if (pedido == null)
            {
                Escreve($"{conexao}: mensagem não é um Integrador");
                return;
            }
            conexao.Recebidos.Enqueue(pedido);
            var resposta = pedido;
            if (pedido.Message == Identidade && pedido.ObjetoUtf8 != null)
            {
                var identidade = Conversores.FromJson<IdentidadeCliente>(pedido.ObjetoUtf8);
                conexao.Identidade = identidade;
                Escreve($"{conexao}: identificado como {identidade?.NomeCliente} (código {identidade?.IDCliente}, máquina {identidade?.Maquina})");
            }
            else if (!string.IsNullOrEmpty(pedido.Metodo) && Metodos.TryGetValue(pedido.Metodo, out var metodo))
                resposta = metodo(pedido);
            if (resposta == pedido) resposta.Ok = true;
            resposta.ID = pedido.ID;
            await EnviaAsync(conexao, resposta);
        }

        private void PingTodos()
        {
            foreach (var conexao in Conexoes)
                _ = conexao.EnviaAsync(Quadro.Monta(ping, SoO, EoO)).ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
        }

        private void Escreve(string linha) => saida.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {linha}");
    }
}
