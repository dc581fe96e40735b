// Example of the socket clients (003): one client connects to the plant service (the stand-in in
// stubs/PlantService), identifies, sends a message and a method call, and prints the replies.
// SocketClientExample.exe <port> [SocketClientService|ClientSocketII|TcpSharpClient]
using System.Collections.Concurrent;
using Selvatro.Entidades;
using Selvatro.SocketClient;
using Selvatro.SocketClient.Tools;

int porta = args.Length > 0 ? int.Parse(args[0]) : 7979;
string tipo = args.Length > 1 ? args[1] : nameof(SocketClientService);
var config = SocketServerConfig.Padrao;
config.Host = "127.0.0.1";
config.Port = porta;
config.NomeCliente = "Exemplo";
config.CodigoCliente = 1;
config.WaitForReconnectInSeconds = 2;

// Any other name, including a misspelled one, falls through to SocketClientService.
ISocketClientService cliente = tipo switch
{
    nameof(ClientSocketII) => new ClientSocketII(config),
    nameof(TcpSharpClient) => new TcpSharpClient(config),
    _ => new SocketClientService(config),
};
var respostas = new ConcurrentDictionary<Guid, TaskCompletionSource<IIntegrador>>();
cliente.ConnectionChanged += conectado => Console.WriteLine($"{tipo} conectado: {conectado}");
cliente.IntegradorReceived += recebido =>
{
    Console.WriteLine($"Recebido: ID {recebido.ID} | Ok {recebido.Ok} | Metodo {recebido.Metodo} | Message {recebido.Message}");
    // GetOrAdd lets either side create the entry, so a reply that arrives before Envia registers
    // its ID still completes it; TrySetResult drops a second reply with the same ID.
    respostas.GetOrAdd(recebido.ID, _ => new TaskCompletionSource<IIntegrador>()).TrySetResult(recebido);
    return Task.CompletedTask;
};

async Task Envia(string descricao, Func<Task<IIntegrador>> envio)
{
    var enviado = await envio();
    if (enviado == null)
    {
        Console.WriteLine($"{descricao}: não enviado");
        return;
    }
    var resposta = respostas.GetOrAdd(enviado.ID, _ => new TaskCompletionSource<IIntegrador>());
    // Result is read only when the reply task won the race, so it never blocks.
    bool respondido = await Task.WhenAny(resposta.Task, Task.Delay(5000)) == resposta.Task;
    Console.WriteLine($"{descricao} {enviado.ID}: {(respondido ? $"resposta Ok = {resposta.Task.Result.Ok}" : "sem resposta")}");
}

cliente.ClientStart();
// Polls at most 100 times at 100 ms, about ten seconds.
for (int i = 0; i < 100 && !cliente.Conectado; i++) await Task.Delay(100);
// SocketClientService sends its identity 1.5 s after connecting; the others when the service asks.
await Task.Delay(2000);
if (!cliente.Conectado)
{
    Console.WriteLine($"Sem conexão com 127.0.0.1:{porta}");
    return 1;
}
await Envia("Mensagem", () => cliente.EnviarAsync(Integrador.FromString("Olá, serviço da planta")));
var posicao = new CLPPosicao { Variavel = "MW10", Valor = 25 };
await Envia("Chamada de método", () => cliente.EnviarParaMetodo(posicao, "UltimoCLPData", new Usuario { UserName = "operador", Auto = 1 }, "Consulta do exemplo"));
cliente.Desconecta();
cliente.Dispose();
return 0;
