using System.Net;
using System.Net.Sockets;
using AlsaDex.Installer.BLL;
using AlsaDex.UpdateServer;

namespace AlsaDex.Tests.Installer
{
    /// <summary>
    /// A PastaTemporaria, the update-server stand-in serving its "Servidor" subfolder on a free
    /// loopback port, and (on first use) a BLLFiles pointed at it that records its messages and errors.
    /// </summary>
    public sealed class ServidorDeTeste : IDisposable
    {
        public static readonly string Arquivo7z = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Installer", "Dados", "AlsaDex.7z");

        public PastaTemporaria Pasta { get; }
        public string PastaServidor { get; }
        public ServidorAtualizacao? Servidor { get; }
        BLLFiles? files;
        public List<string> Mensagens { get; } = [];
        public List<string> Erros { get; } = [];

        public ServidorDeTeste(bool ligado = true)
        {
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();

            Pasta = new PastaTemporaria($"http://127.0.0.1:{porta}/");
            PastaServidor = Path.Combine(Pasta.Raiz, "Servidor");
            if (ligado)
                Servidor = new ServidorAtualizacao(porta, PastaServidor);
        }

        public BLLFiles Files
        {
            get
            {
                if (files == null)
                {
                    files = new BLLFiles(new ConfiguracoesBLL().Get());
                    files.MessageEvent += (m, o, l, p) => Mensagens.Add(m);
                    files.ErroEvent += (m, o, l, p) => Erros.Add(m);
                }
                return files;
            }
        }

        /// <summary>Puts the test archive under a name in a subfolder of the served folder.</summary>
        public void Serve(string subpasta, string nome)
        {
            Directory.CreateDirectory(Path.Combine(PastaServidor, subpasta));
            File.Copy(Arquivo7z, Path.Combine(PastaServidor, subpasta, nome));
        }

        /// <summary>Serves the elevated helper's stand-in, which ClientUAC downloads when it first needs it.</summary>
        public void ServeAuxiliar()
        {
            Directory.CreateDirectory(Path.Combine(PastaServidor, "InstallerFiles", "UAC"));
            File.Copy(typeof(UACHelper.Program).Assembly.Location, Path.Combine(PastaServidor, "InstallerFiles", "UAC", "UACHelper.exe"));
        }

        public void Dispose()
        {
            files?.Dispose();
            Servidor?.Dispose();
            Pasta.Dispose();
        }
    }
}
