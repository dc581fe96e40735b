// Stand-in for the elevated helper (UAC) that the installer downloads (ApiService.DownloadUACAsync) and
// drives through IClientUAC (ClientUAC). Windows services, shortcuts and ending programs are not rebuilt:
// the services it was told to register (name, executable, state) are kept in servicos.json in its folder,
// starting or stopping one changes its state, StopApp ends the processes running an executable, and
// CreateShortcut writes a .url shortcut into its folder (and into Startup when it starts with Windows).
// Usage: UACHelper <port> <folder>. It listens on 127.0.0.1:<port> for one client; each request is one
// JSON line {"Acao","Argumentos"} answered by one JSON line {"Sucesso","Mensagem","Estado","CodigoWin32"}
// (Estado as Windows names a service state, CodigoWin32 a Windows error code). It ends on CloseServer or
// when the client disconnects.
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Text;

namespace UACHelper
{
    public class Pedido
    {
        public string Acao { get; set; }
        public string[] Argumentos { get; set; }
    }

    public class RespostaUAC
    {
        public bool Sucesso { get; set; }
        public string Mensagem { get; set; }
        public string Estado { get; set; }
        public int CodigoWin32 { get; set; }
    }

    public class Servico
    {
        public string Nome { get; set; }
        public string Executavel { get; set; }
        public string Estado { get; set; }
    }

    public static class Program
    {
        private static string pasta;
        private static string arquivoServicos;
        /// <summary>The service that StartService/StopService act on without a name: the last one defined or registered.</summary>
        private static string atual;

        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int porta))
            {
                Console.Error.WriteLine("Uso: UACHelper <porta> <pasta>");
                return 1;
            }
            pasta = Path.GetFullPath(args[1]);
            Directory.CreateDirectory(pasta);
            arquivoServicos = Path.Combine(pasta, "servicos.json");

            var listener = new TcpListener(IPAddress.Loopback, porta);
            listener.Start();
            Console.WriteLine($"UACHelper: ouvindo em 127.0.0.1:{porta}, pasta {pasta}");
            using TcpClient cliente = listener.AcceptTcpClient();
            listener.Stop();
            using NetworkStream stream = cliente.GetStream();
            var leitor = new StreamReader(stream, new UTF8Encoding(false));
            var escritor = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
            string linha;
            while ((linha = leitor.ReadLine()) != null)
            {
                Console.WriteLine("UACHelper: " + linha);
                Pedido pedido = Ler<Pedido>(linha);
                RespostaUAC resposta = Atende(pedido);
                Console.WriteLine("UACHelper: -> " + (resposta.Sucesso ? "ok" : "erro " + resposta.CodigoWin32) + " " + resposta.Mensagem);
                escritor.WriteLine(Escreve(resposta));
                if (pedido?.Acao == "CloseServer")
                    break;
            }
            return 0;
        }

        private static RespostaUAC Atende(Pedido pedido)
        {
            string Arg(int i) => pedido?.Argumentos != null && pedido.Argumentos.Length > i ? pedido.Argumentos[i] : null;
            List<Servico> servicos = Ler<List<Servico>>(File.Exists(arquivoServicos) ? File.ReadAllText(arquivoServicos) : null) ?? new List<Servico>();
            switch (pedido?.Acao)
            {
                case "DefineServiceByExeFile":
                    return Define(servicos.Find(s => MesmoArquivo(s.Executavel, Arg(0))));
                case "DefineServiceByName":
                    return Define(servicos.Find(s => s.Nome == Arg(0)));
                case "RegisterService":
                    if (string.IsNullOrEmpty(Arg(0)) || string.IsNullOrEmpty(Arg(1)))
                        return Falha(87, "Nome e executável do serviço são obrigatórios.");
                    // Service names are matched here with ordinal, case-sensitive equality, and so
                    // are the lookups at 546 and 558. Windows treats service names as
                    // case-insensitive, so in this stub a name that differs only in case is a new
                    // service.
                    if (servicos.Exists(s => s.Nome == Arg(0)))
                        return Falha(1073, $"O serviço {Arg(0)} já existe.");
                    var novo = new Servico { Nome = Arg(0), Executavel = Path.GetFullPath(Arg(1)), Estado = "Stopped" };
                    servicos.Add(novo);
                    atual = novo.Nome;
                    return Salva(servicos, novo, $"Serviço {novo.Nome} registrado.");
                case "StartService":
                case "StopService":
                    Servico servico = servicos.Find(s => s.Nome == (Arg(0) ?? atual));
                    if (servico == null)
                        return Falha(1060, "O serviço especificado não existe.");
                    if (pedido.Acao == "StartService" && !File.Exists(servico.Executavel))
                        return Falha(2, $"O sistema não pode encontrar o arquivo {servico.Executavel}.");
                    servico.Estado = pedido.Acao == "StartService" ? "Running" : "Stopped";
                    return Salva(servicos, servico, $"Serviço {servico.Nome}: {servico.Estado}.");
                case "StopApp":
                    return EncerraProcessos(Arg(0));
                case "CreateShortcut":
                    return CriaAtalho(Arg(0), Arg(1), string.Equals(Arg(2), "true", StringComparison.OrdinalIgnoreCase));
                case "CloseServer":
                    return new RespostaUAC { Sucesso = true, Mensagem = "Auxiliar encerrado." };
                default:
                    return Falha(87, $"Pedido desconhecido: {pedido?.Acao}.");
            }
        }

        private static RespostaUAC Define(Servico servico)
        {
            atual = servico?.Nome;
            if (servico == null)
                return Falha(1060, "O serviço especificado não existe.");
            return new RespostaUAC { Sucesso = true, Mensagem = $"Serviço {servico.Nome} definido.", Estado = servico.Estado };
        }

        private static RespostaUAC Salva(List<Servico> servicos, Servico servico, string mensagem)
        {
            File.WriteAllText(arquivoServicos, Escreve(servicos));
            return new RespostaUAC { Sucesso = true, Mensagem = mensagem, Estado = servico.Estado };
        }

        /// <summary>Ends every process whose executable or command line names the file.</summary>
        private static RespostaUAC EncerraProcessos(string executavel)
        {
            if (string.IsNullOrEmpty(executavel))
                return Falha(87, "Executável não informado.");
            int encerrados = 0;
            foreach (Process processo in Process.GetProcesses())
            {
                try
                {
                    if (processo.Id != Process.GetCurrentProcess().Id && Executa(processo, executavel))
                    {
                        processo.Kill();
                        processo.WaitForExit(5000);
                        encerrados++;
                    }
                }
                catch (Exception)
                {
                    // Processes of other users or already ended are skipped.
                }
                finally
                {
                    processo.Dispose();
                }
            }
            return new RespostaUAC { Sucesso = true, Mensagem = $"{encerrados} processo(s) de {Path.GetFileName(executavel)} encerrado(s)." };
        }

        private static bool Executa(Process processo, string executavel)
        {
            // Under Mono a program runs as "mono program.exe": its command line names it.
            string linhaComando = $"/proc/{processo.Id}/cmdline";
            if (File.Exists(linhaComando))
                return File.ReadAllText(linhaComando).Split('\0').Any(a => MesmoArquivo(a, executavel));
            return MesmoArquivo(processo.MainModule?.FileName, executavel);
        }

        private static RespostaUAC CriaAtalho(string nome, string executavel, bool iniciaComWindows)
        {
            if (string.IsNullOrEmpty(nome) || string.IsNullOrEmpty(executavel))
                return Falha(87, "Nome e executável do atalho são obrigatórios.");
            string conteudo = "[InternetShortcut]\r\nURL=" + new Uri(Path.GetFullPath(executavel)).AbsoluteUri + "\r\n";
            File.WriteAllText(Path.Combine(pasta, nome + ".url"), conteudo);
            if (iniciaComWindows)
            {
                Directory.CreateDirectory(Path.Combine(pasta, "Startup"));
                File.WriteAllText(Path.Combine(pasta, "Startup", nome + ".url"), conteudo);
            }
            return new RespostaUAC { Sucesso = true, Mensagem = $"Atalho {nome} criado." };
        }

        private static bool MesmoArquivo(string a, string b)
        {
            if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b))
                return false;
            try
            {
                return string.Equals(Path.GetFullPath(a), Path.GetFullPath(b), StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static RespostaUAC Falha(int codigo, string mensagem) => new RespostaUAC { Sucesso = false, Mensagem = mensagem, CodigoWin32 = codigo };

        private static T Ler<T>(string json) where T : class
        {
            if (string.IsNullOrWhiteSpace(json))
                return null;
            try
            {
                using var memoria = new MemoryStream(Encoding.UTF8.GetBytes(json));
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(memoria);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string Escreve<T>(T objeto)
        {
            using var memoria = new MemoryStream();
            new DataContractJsonSerializer(typeof(T)).WriteObject(memoria, objeto);
            return Encoding.UTF8.GetString(memoria.ToArray());
        }
    }
}
