// Stand-in for the AlsaDex update server (not to be had): `UpdateServer.exe <port> <folder>` serves the
// files of <folder> on http://127.0.0.1:<port>/ until Ctrl+C. Folder layout: see ServidorAtualizacao.
namespace AlsaDex.UpdateServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int porta))
            {
                Console.Error.WriteLine("Uso: UpdateServer.exe <porta> <pasta>");
                return 1;
            }

            using var servidor = new ServidorAtualizacao(porta, args[1]);
            Console.WriteLine($"Servidor de atualização em http://127.0.0.1:{porta}/ servindo {Path.GetFullPath(args[1])}");
            using var fim = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; fim.Set(); };
            fim.Wait();
            return 0;
        }
    }
}
