using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Selvatro.Entidades;

namespace AlsaDex.Tests.Socket
{
    /// <summary>
    /// The clients' framing ([length][SoO]payload[EoO]) when the bytes come split, joined or wrong, from a
    /// loopback server that writes them as given.
    /// </summary>
    public class FramingTests
    {
        private static byte[] Quadro(Guid id, int? tamanho = null)
        {
            var corpo = Encoding.UTF8.GetBytes("[SoO]").Concat(Conversores.ToJsonUtf8(new Integrador(id) { Message = "quadro" })).Concat(Encoding.UTF8.GetBytes("[EoO]")).ToArray();
            return BitConverter.GetBytes(tamanho ?? corpo.Length).Concat(corpo).ToArray();
        }

        /// <summary>Starts the client against a server that hands each accepted connection (numbered) to envia.</summary>
        private static async Task<ConcurrentQueue<IIntegrador>> Recebe(string tipo, Func<NetworkStream, int, Task> envia, Func<ConcurrentQueue<IIntegrador>, bool> ate)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var recebidos = new ConcurrentQueue<IIntegrador>();
            var conexoes = new ConcurrentQueue<TcpClient>();
            var cliente = Sessao.Cria(tipo, ((IPEndPoint)listener.LocalEndpoint).Port);
            cliente.IntegradorReceived += r =>
            {
                recebidos.Enqueue(r);
                return Task.CompletedTask;
            };
            _ = Task.Run(async () =>
            {
                for (int n = 0; ; n++)
                {
                    var tcp = await listener.AcceptTcpClientAsync();
                    conexoes.Enqueue(tcp);
                    _ = envia(tcp.GetStream(), n).ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
                }
            });
            try
            {
                cliente.ClientStart();
                await Sessao.Espera(() => ate(recebidos), 12000);
                return recebidos;
            }
            finally
            {
                cliente.Desconecta();
                cliente.Dispose();
                listener.Stop();
                foreach (var tcp in conexoes) tcp.Close();
            }
        }

        [Theory]
        [MemberData(nameof(Sessao.Tipos), MemberType = typeof(Sessao))]
        public async Task QuadroPartido_EDoisNumaLeitura_ChegamInteiros(string tipo)
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid(), c = Guid.NewGuid();
            var partido = Quadro(a);
            var recebidos = await Recebe(tipo, async (stream, n) =>
            {
                // The length in two pieces, then the rest in two pieces; then two whole frames in one write.
                await Task.Delay(2000); // SocketClientService starts reading 1.5 s after connecting
                foreach (var (inicio, fim) in new[] { (0, 2), (2, 4), (4, 30), (30, partido.Length) })
                {
                    await stream.WriteAsync(partido, inicio, fim - inicio);
                    await Task.Delay(150);
                }
                var juntos = Quadro(b).Concat(Quadro(c)).ToArray();
                await stream.WriteAsync(juntos, 0, juntos.Length);
            }, r => r.Count >= 3);
            Assert.Equal(new[] { a, b, c }, recebidos.Select(r => r.ID).Take(3));
        }

        [Theory]
        [MemberData(nameof(Sessao.Tipos), MemberType = typeof(Sessao))]
        public async Task TamanhoInvalido_Descartado_ClienteSegueRecebendo(string tipo)
        {
            var bom = Guid.NewGuid();
            var recebidos = await Recebe(tipo, async (stream, n) =>
            {
                // A negative length with bytes that are no frame; the next frame comes on the same connection or,
                // if the client dropped it, on the next.
                if (n == 0)
                {
                    await Task.Delay(2000); // SocketClientService starts reading 1.5 s after connecting
                    var ruim = BitConverter.GetBytes(-1).Concat(Encoding.UTF8.GetBytes("lixo sem marcas")).ToArray();
                    await stream.WriteAsync(ruim, 0, ruim.Length);
                    await Task.Delay(500);
                }
                var quadro = Quadro(bom);
                await stream.WriteAsync(quadro, 0, quadro.Length);
            }, r => r.Any(i => i.ID == bom));
            Assert.Contains(bom, recebidos.Select(r => r.ID));
            Assert.All(recebidos, r => Assert.Equal(bom, r.ID));
        }
    }
}
