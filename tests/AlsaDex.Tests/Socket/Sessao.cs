/*
 * Starts a ServicoPlanta on port 0, unless one is passed in, and builds one of the three client
 * types named in Nomes against the port it reports. The client gets a one-second reconnect wait
 * and queues every received message and connection change for tests to poll. Tests call Inicia or
 * Identifica, then wait with Espera. Dispose disconnects and disposes the client before the
 * service.
 */
using System.Collections.Concurrent;
using PlantService;
using Selvatro.Entidades;
using Selvatro.SocketClient;
using Selvatro.SocketClient.Tools;

namespace AlsaDex.Tests.Socket
{
    /// <summary>
    /// The plant-service stand-in on a free loopback port and one client of 003 started against it;
    /// disposing disconnects both.
    /// </summary>
    public sealed class Sessao : IDisposable
    {
        /// <summary>
        /// Nomes feeds Tipos, so each socket theory runs once per client type.
        /// </summary>
        public static readonly string[] Nomes = { nameof(SocketClientService), nameof(ClientSocketII), nameof(TcpSharpClient) };
        public static TheoryData<string> Tipos => new(Nomes);

        public ServicoPlanta Servico { get; }
        public ISocketClientService Cliente { get; }
        public ConcurrentQueue<IIntegrador> Recebidos { get; } = new();
        public ConcurrentQueue<bool> Mudancas { get; } = new();

        public Sessao(string tipo, int intervaloPing = 2500, ServicoPlanta servico = null)
        {
            // A service passed in is not started here, but Dispose still disposes it.
            Servico = servico ?? new ServicoPlanta(0) { IntervaloPing = intervaloPing };
            if (servico == null) Servico.Start();
            Cliente = Cria(tipo, Servico.Porta);
            Cliente.IntegradorReceived += recebido =>
            {
                Recebidos.Enqueue(recebido);
                return Task.CompletedTask;
            };
            Cliente.ConnectionChanged += Mudancas.Enqueue;
        }

        public static ISocketClientService Cria(string tipo, int porta)
        {
            var config = SocketServerConfig.Padrao;
            config.Host = "127.0.0.1";
            config.Port = porta;
            config.NomeCliente = "Teste";
            config.CodigoCliente = 42;
            config.WaitForReconnectInSeconds = 1;
            // Any name other than the two listed builds a SocketClientService.
            return tipo switch
            {
                nameof(ClientSocketII) => new ClientSocketII(config),
                nameof(TcpSharpClient) => new TcpSharpClient(config),
                _ => new SocketClientService(config),
            };
        }

        /// <summary>The stand-in's connection that told its identity.</summary>
        public ConexaoPlanta Identificada => Servico.Conexoes.FirstOrDefault(c => c.Identidade != null);

        public Sessao Inicia()
        {
            Cliente.ClientStart();
            return this;
        }

        /// <summary>Starts the client and waits until the stand-in knows who it is.</summary>
        public async Task<Sessao> Identifica()
        {
            Inicia();
            Assert.True(await Espera(() => Identificada != null && Cliente.Conectado), "cliente não se identificou");
            return this;
        }

        /// <summary>
        /// Polls every 50 ms and returns true as soon as the condition holds, even on the first
        /// check. It returns false once the deadline passes, by default after 8 s.
        /// </summary>
        public static async Task<bool> Espera(Func<bool> condicao, int ms = 8000)
        {
            var fim = DateTime.Now.AddMilliseconds(ms);
            while (!condicao())
            {
                if (DateTime.Now > fim) return false;
                await Task.Delay(50);
            }
            return true;
        }

        public void Dispose()
        {
            Cliente.Desconecta();
            Cliente.Dispose();
            Servico.Dispose();
        }
    }
}
