// Stand-in for the plant service (the maker's server, not to be had): one client connection, with
// what the client told of itself and what it sent.
using System.Collections.Concurrent;
using System.Net.Sockets;
using Selvatro.Entidades;

namespace PlantService
{
    public class ConexaoPlanta
    {
        private readonly TcpClient tcp;
        private readonly SemaphoreSlim envio = new(1, 1);

        internal ConexaoPlanta(TcpClient tcp)
        {
            this.tcp = tcp;
            Remoto = tcp.Client.RemoteEndPoint?.ToString();
        }

        public string Remoto { get; }
        public IdentidadeCliente Identidade { get; internal set; }
        /// <summary>Every message received, in order (ping and pong apart).</summary>
        public ConcurrentQueue<Integrador> Recebidos { get; } = new();
        public int Pongs => pongs;
        internal int pongs;

        internal NetworkStream Stream => tcp.GetStream();

        internal async Task EnviaAsync(byte[] quadro)
        {
            await envio.WaitAsync();
            try
            {
                await Stream.WriteAsync(quadro, 0, quadro.Length);
            }
            finally
            {
                envio.Release();
            }
        }

        public void Fecha() => tcp.Close();

        public override string ToString() => Identidade == null ? Remoto : $"{Identidade.NomeCliente}:{Identidade.IDCliente}@{Remoto}";
    }
}
