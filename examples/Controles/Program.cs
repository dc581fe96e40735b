// Example for the controls library (004): AlsaDex.Controles.Exemplo.exe [port] opens a window with the
// plant controls bound to entity objects and buttons for the login, the event list, a message, a toast,
// the prompt and folder dialogs and the plant pop-ups, talking to the plant service on 127.0.0.1:port.
using Selvatro.SocketClient;
using Selvatro.SocketClient.Tools;

namespace AlsaDex.Controles.Exemplo
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            int porta = args.Length > 0 && int.TryParse(args[0], out int p) ? p : 7979;
            var config = SocketServerConfig.Padrao;
            config.Host = "127.0.0.1";
            config.Port = porta;
            config.NomeCliente = "Exemplo dos controles";
            config.CodigoCliente = 2;
            using var socket = new SocketClientService(config);
            socket.ClientStart();
            Application.EnableVisualStyles();
            Application.Run(new frmExemplo(socket));
        }
    }
}
