// Stand-in for the plant service (the maker's server, not to be had): PlantService.exe <port> [users.json]
// listens on 127.0.0.1 until Ctrl+C and prints what its clients send; users.json answers "ConsultaUsuario".
namespace PlantService
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out int porta))
            {
                Console.Error.WriteLine("Uso: PlantService.exe <porta>");
                return 1;
            }
            var fim = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                fim.Set();
            };
            using (var servico = new ServicoPlanta(porta, Console.Out))
            {
                if (args.Length > 1) Usuarios.Registra(servico, args[1]);
                servico.Start();
                fim.Wait();
            }
            return 0;
        }
    }
}
