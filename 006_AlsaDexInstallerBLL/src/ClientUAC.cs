/*
 * Keeps one connection to an elevated helper process and turns each service or app action into a
 * request on it. UACStart must succeed first. Until then the streams are null, and every request
 * returns an unsuccessful reply without touching the network. The trava semaphore lets only one
 * request write and read at a time. Fecha is the single place that drops the channel and the
 * process. It runs after any timeout or exception, so the next UACStart reconnects from scratch.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using AlsaDex.APIClient;
using AlsaDex.Installer.Entidades;

namespace AlsaDex.Installer.BLL {
    /// <summary>
    /// Client of the elevated helper. UACStart saves the helper in its folder (downloaded from the update
    /// server when missing), starts it elevated (under Mono through mono, without elevation) with a free
    /// port and the folder on its command line, and connects to it on 127.0.0.1. Each request is one JSON
    /// line {"Acao","Argumentos"} answered by one RespostaUAC JSON line.
    /// </summary>
    public class ClientUAC : EventBaseClass, IClientUAC {
        public const string NomeHelper = "UACHelper.exe";

        private readonly ApiService api;
        private readonly string pasta;
        /// <summary>
        /// One request at a time, because a reply is read right after its own request. Interleaved
        /// calls would pair answers with the wrong requests.
        /// </summary>
        private readonly SemaphoreSlim trava = new(1, 1);
        private Process? processo;
        private TcpClient? cliente;
        private StreamReader? leitor;
        private StreamWriter? escritor;
        /// <summary>
        /// The same 30-second limit governs the connect loop, each reply and the close done by
        /// Dispose.
        /// </summary>
        private int milliSeconds = 30000;

        public ClientUAC(ApiService api, string pasta) {
            this.api = api;
            this.pasta = pasta;
        }

        public async Task<bool> UACStart() {
            // An existing channel is reused only while the helper is alive; a null processo makes
            // the test false and forces a restart.
            if (escritor != null && processo?.HasExited == false) {
                return true;
            }
            Fecha();

            string helper = FileTools.Combina(pasta, NomeHelper);
            if (!FileTools.ArquivoExiste(helper)) {
                byte[] bytes = await api.DownloadUACAsync();
                if (bytes == null || bytes.Length == 0 || !FileTools.CriaDiretorio(pasta)) {
                    Error("Não foi possível obter o auxiliar de instalação (UAC).");
                    return false;
                }
                File.WriteAllBytes(helper, bytes);
            }

            // Binding port 0 makes the OS pick a free loopback port, which is read and released so
            // the helper can listen on it.
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();

            // Gives a command line of the form 51234 "<pasta>": the port first, then the quoted
            // folder.
            string argumentos = $"{porta} \"{pasta}\"";
            // Mono.Runtime exists only under Mono. Elsewhere the runas verb requests elevation,
            // and it requires UseShellExecute to be true.
            var inicio = Type.GetType("Mono.Runtime") == null
                ? new ProcessStartInfo(helper, argumentos) { Verb = "runas", UseShellExecute = true }
                : new ProcessStartInfo("mono", $"\"{helper}\" {argumentos}") { UseShellExecute = false };
            try {
                processo = Process.Start(inicio);
            } catch (Exception ex) {
                // Refusing the elevation prompt lands here (Win32Exception 1223).
                Error(ex);
                Error("O auxiliar de instalação (UAC) não foi autorizado ou não pôde ser iniciado.");
                return false;
            }

            // Retries until a connection succeeds, the helper exits or the deadline passes. Each
            // failed attempt closes its socket and waits 200 ms.
            DateTime limite = DateTime.Now.AddMilliseconds(milliSeconds);
            while (processo != null && !processo.HasExited && DateTime.Now < limite) {
                var tcp = new TcpClient();
                try {
                    await tcp.ConnectAsync(IPAddress.Loopback, porta);
                    cliente = tcp;
                    NetworkStream stream = tcp.GetStream();
                    // UTF-8 without a byte-order mark, so nothing precedes the first JSON line on
                    // either side.
                    leitor = new StreamReader(stream, new UTF8Encoding(false));
                    // AutoFlush sends each request at WriteLine, and the "\n" ending matches what
                    // ReadLine splits on in both directions.
                    escritor = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                    Message("Auxiliar de instalação (UAC) iniciado.");
                    return true;
                } catch (SocketException) {
                    tcp.Close();
                    await Task.Delay(200);
                }
            }
            Error("O auxiliar de instalação (UAC) não respondeu.");
            Fecha();
            return false;
        }

        public Task<RespostaUAC> DefineServiceByExeFile(string caminhoExecutavel) => Pedido("DefineServiceByExeFile", caminhoExecutavel);

        public Task<RespostaUAC> DefineServiceByName(string name) => Pedido("DefineServiceByName", name);

        /// <summary>
        /// A null name goes out as a null argument. The callers in BLLFiles call
        /// DefineServiceByExeFile first.
        /// </summary>
        public Task<RespostaUAC> StartService(string nomeServico = null) => Pedido("StartService", nomeServico);

        public Task<RespostaUAC> StopService(string nomeServico = null) => Pedido("StopService", nomeServico);

        public Task<RespostaUAC> RegisterService(string serviceName, string pathService) => Pedido("RegisterService", serviceName, pathService);

        public Task<RespostaUAC> StopApp(string fullFileName) => Pedido("StopApp", fullFileName);

        /// <summary>
        /// All arguments are strings, so the flag travels as "True" or "False".
        /// </summary>
        public Task<RespostaUAC> CreateShortcut(string nameShortcut, string exePath, bool startWithWindows)
            => Pedido("CreateShortcut", nameShortcut, exePath, startWithWindows.ToString());

        public async Task<RespostaUAC> CloseServer() {
            RespostaUAC resposta = await Pedido("CloseServer");
            // The channel is closed whatever the helper answered.
            Fecha();
            return resposta;
        }

        /// <summary>
        /// The service state of a reply: a Windows error code first, else the state text.
        /// </summary>
        public static ExeStatus Status(RespostaUAC resposta) {
            // A nonzero Windows code takes precedence over the Estado text.
            return resposta.CodigoWin32 != 0 ? ServiceStatusExtensions.ByWin32Code(resposta.CodigoWin32) : resposta.Estado.ToServiceStatus();
        }

        private async Task<RespostaUAC> Pedido(string acao, params string?[] argumentos) {
            await trava.WaitAsync().ConfigureAwait(false);
            try {
                if (escritor == null || leitor == null) {
                    // Sucesso keeps its default false, so callers treat this reply as a failure.
                    return new RespostaUAC { Mensagem = "O auxiliar de instalação (UAC) não foi iniciado." };
                }
                await escritor.WriteLineAsync(new { Acao = acao, Argumentos = argumentos }.ToJson()).ConfigureAwait(false);
                Task<string> leitura = leitor.ReadLineAsync();
                // Races the read against the timeout. A timeout or a null line (stream ended)
                // closes the channel, since a late reply would otherwise be left on the stream for
                // the next request.
                if (await Task.WhenAny(leitura, Task.Delay(milliSeconds)).ConfigureAwait(false) != leitura || await leitura is not string linha) {
                    Fecha();
                    return new RespostaUAC { Mensagem = $"O auxiliar de instalação (UAC) não respondeu a {acao}." };
                }
                // A line that does not deserialize becomes an unsuccessful reply.
                return linha.FromJson<RespostaUAC>() ?? new RespostaUAC { Mensagem = $"Resposta inválida do auxiliar de instalação (UAC) a {acao}." };
            } catch (Exception ex) {
                Error(ex);
                // After any error the channel is dropped, so the stream is never reused in an
                // unknown state.
                Fecha();
                return new RespostaUAC { Mensagem = ex.Message };
            } finally {
                // Released on every path, including the early returns above.
                trava.Release();
            }
        }

        /// <summary>
        /// Closes the channel; the helper ends when its client goes, and one that never got a client is ended.
        /// </summary>
        private void Fecha() {
            cliente?.Close();
            cliente = null;
            leitor = null;
            // Nulling the writer is what makes UACStart reconnect and Pedido refuse requests.
            escritor = null;
            if (processo != null) {
                try {
                    // Gives the helper 5 s to exit now that its client is gone before trying to
                    // kill it.
                    if (!processo.WaitForExit(5000)) {
                        processo.Kill();
                    }
                } catch (Exception) {
                    // An elevated helper may not be ended from here; it ends without its client.
                }
                // The handle is disposed even when the kill attempt threw.
                processo.Dispose();
                processo = null;
            }
        }

        public void Dispose() {
            if (escritor != null) {
                // Task.Run keeps the request off the caller's synchronization context, and the
                // wait is bounded by milliSeconds.
                Task.Run(CloseServer).Wait(milliSeconds);
            }
            // Covers a CloseServer that timed out and left the channel open, and a process that
            // never got a channel.
            Fecha();
            trava.Dispose();
        }
    }
}
