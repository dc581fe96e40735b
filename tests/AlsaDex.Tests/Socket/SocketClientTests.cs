using PlantService;
using Selvatro.Entidades;
using Selvatro.SocketClient;

namespace AlsaDex.Tests.Socket
{
    /// <summary>The jobs of the three socket clients (003) against the plant-service stand-in.</summary>
    public class SocketClientTests
    {
        [Theory]
        [MemberData(nameof(Sessao.Tipos), MemberType = typeof(Sessao))]
        public async Task Conecta_RelataConexao(string tipo)
        {
            using var sessao = new Sessao(tipo).Inicia();
            Assert.True(await Sessao.Espera(() => sessao.Cliente.Conectado && sessao.Mudancas.Contains(true)));
        }

        [Theory]
        [MemberData(nameof(Sessao.Tipos), MemberType = typeof(Sessao))]
        public async Task Identifica_ServicoVeNomeECodigo(string tipo)
        {
            using var sessao = await new Sessao(tipo).Identifica();
            // Name "Teste" and code 42 are what Sessao gives the client, and the service reports
            // them as the identity it received.
            Assert.Equal("Teste", sessao.Identificada.Identidade.NomeCliente);
            Assert.Equal(42, sessao.Identificada.Identidade.IDCliente);
        }

        [Theory]
        [MemberData(nameof(Sessao.Tipos), MemberType = typeof(Sessao))]
        public async Task EnviarAsync_RespostaComMesmoID(string tipo)
        {
            using var sessao = await new Sessao(tipo).Identifica();
            // The reply is recognised only by carrying the same ID as the message the client sent,
            // with Ok true and the same text.
            var enviado = await sessao.Cliente.EnviarAsync(Integrador.FromString("teste"));
            Assert.NotNull(enviado);
            Assert.True(await Sessao.Espera(() => sessao.Recebidos.Any(r => r.ID == enviado.ID && r.Ok == true && r.Message == "teste")));
        }

        [Theory]
        [MemberData(nameof(Sessao.Tipos), MemberType = typeof(Sessao))]
        public async Task EnviarParaMetodo_LevaMetodoEParametros(string tipo)
        {
            using var sessao = await new Sessao(tipo).Identifica();
            // An empty method name with a blank CLPPosicao and no user yields null instead of a
            // sent message.
            Assert.Null(await sessao.Cliente.EnviarParaMetodo(new CLPPosicao(), "", null, null));

            var posicao = new CLPPosicao { Variavel = "MW10", Valor = 25 };
            // The user's UserName and Auto reach the service as UserName and IDUsuario, as the
            // tuple check below shows.
            var enviado = await sessao.Cliente.EnviarParaMetodo(posicao, "UltimoCLPData", new Usuario { UserName = "operador", Auto = 7 }, "consulta");
            Assert.True(await Sessao.Espera(() => sessao.Identificada.Recebidos.Any(r => r.ID == enviado.ID)));
            var recebido = sessao.Identificada.Recebidos.Single(r => r.ID == enviado.ID);
            Assert.Equal(("UltimoCLPData", "operador", 7), (recebido.Metodo, recebido.UserName, recebido.IDUsuario));
            var parametro = Assert.Single(recebido.Parametros);
            // The single parameter carries its type's assembly-qualified name and its value as
            // JSON, so the service can rebuild the CLPPosicao and read Valor 25.
            Assert.Equal(typeof(CLPPosicao).AssemblyQualifiedName, parametro.AssemblyQualifiedName);
            Assert.Equal(25, parametro.Valor.FromJson<CLPPosicao>().Valor);
            // Besides the service receiving the call, the client also gets back an Ok reply under
            // the same ID.
            Assert.True(await Sessao.Espera(() => sessao.Recebidos.Any(r => r.ID == enviado.ID && r.Ok == true)));

            // With the service down the send fails, and the caller is told so.
            sessao.Servico.Stop();
            // Waiting for Conectado to drop first means the null below comes from the stopped
            // service and not from a race with Stop.
            Assert.True(await Sessao.Espera(() => !sessao.Cliente.Conectado));
            Assert.Null(await sessao.Cliente.EnviarParaMetodo(posicao, "UltimoCLPData", null, null));
        }

        [Theory]
        [MemberData(nameof(Sessao.Tipos), MemberType = typeof(Sessao))]
        public async Task Ping_ClienteRespondePong(string tipo)
        {
            // With pings every 200 ms, at least two pongs show that the client answers each ping
            // and not only the first.
            using var sessao = await new Sessao(tipo, intervaloPing: 200).Identifica();
            Assert.True(await Sessao.Espera(() => sessao.Identificada.Pongs >= 2));
        }

        [Theory]
        [MemberData(nameof(Sessao.Tipos), MemberType = typeof(Sessao))]
        public async Task Desconecta_RelataDesconexao(string tipo)
        {
            using var sessao = await new Sessao(tipo).Identifica();
            Assert.True(await Sessao.Espera(() => sessao.Mudancas.Contains(true)));
            sessao.Cliente.Desconecta();
            // No wait here: Conectado is already false, and a false change already recorded, when
            // Desconecta returns.
            Assert.False(sessao.Cliente.Conectado);
            Assert.Contains(false, sessao.Mudancas);
            // The service must also see the connection closed, so Desconecta closes the socket,
            // not just the client's flag.
            Assert.True(await Sessao.Espera(() => sessao.Servico.Conexoes.Length == 0));
        }

        [Theory]
        [MemberData(nameof(Sessao.Tipos), MemberType = typeof(Sessao))]
        public async Task Reconecta_QuandoServicoVolta(string tipo)
        {
            using var sessao = await new Sessao(tipo).Identifica();
            sessao.Servico.Stop();
            await Task.Delay(300);
            sessao.Servico.Start();
            // Identificada must be set again, so the client both reconnects and identifies itself
            // anew, within 10 s.
            Assert.True(await Sessao.Espera(() => sessao.Identificada != null && sessao.Cliente.Conectado, 10000));
            var enviado = await sessao.Cliente.EnviarAsync(Integrador.FromString("de volta"));
            Assert.True(await Sessao.Espera(() => sessao.Recebidos.Any(r => r.ID == enviado?.ID && r.Ok == true)));
        }

        [Fact]
        public async Task ClientSocketII_DuasInstancias_CadaUmaReconecta()
        {
            using var primeira = await new Sessao(nameof(ClientSocketII)).Identifica();
            using var segunda = await new Sessao(nameof(ClientSocketII)).Identifica();
            // Each instance is stopped and restarted in turn, and each must reconnect on its own
            // without the other's help.
            foreach (var sessao in new[] { primeira, segunda })
            {
                sessao.Servico.Stop();
                await Task.Delay(300);
                sessao.Servico.Start();
                Assert.True(await Sessao.Espera(() => sessao.Identificada != null && sessao.Cliente.Conectado, 10000));
            }
        }

        [Fact]
        public async Task ClientSocketII_SemMaxAttemptsConecta_DisposeFechaSemReconectar()
        {
            using var servico = new ServicoPlanta(0);
            servico.Start();
            var cliente = (ClientSocketII)Sessao.Cria(nameof(ClientSocketII), servico.Porta);
            // With no attempt limit the client still connects, and makes exactly one connection.
            cliente.ServerConfig.MaxAttemptsToConnect = null;
            cliente.ClientStart();
            Assert.True(await Sessao.Espera(() => servico.Conexoes.Length == 1));
            cliente.Dispose();
            Assert.True(await Sessao.Espera(() => servico.Conexoes.Length == 0));
            // Staying at zero connections for 3 s after Dispose shows that no reconnect attempt
            // follows, not merely a brief gap.
            await Task.Delay(3000);
            Assert.Empty(servico.Conexoes);
        }

        [Fact]
        public async Task EnviarComServicoParado_FalsoLogoEUmaConexaoAoVoltar()
        {
            using var sessao = await new Sessao(nameof(SocketClientService)).Identifica();
            sessao.Servico.Stop();
            Assert.True(await Sessao.Espera(() => sessao.Mudancas.Contains(false)));
            var envio = sessao.Cliente.EnviarAsync(Integrador.FromString("fora"));
            // The send must finish within 1 s, returning null, rather than waiting for the service
            // to come back.
            Assert.Same(envio, await Task.WhenAny(envio, Task.Delay(1000)));
            Assert.Null(await envio);
            sessao.Servico.Start();
            Assert.True(await Sessao.Espera(() => sessao.Identificada != null && sessao.Cliente.Conectado, 10000));
            var enviado = await sessao.Cliente.EnviarAsync(Integrador.FromString("de volta"));
            Assert.True(await Sessao.Espera(() => sessao.Recebidos.Any(r => r.ID == enviado?.ID && r.Ok == true)));
            // After the service returns there is exactly one connection, so the failed send opened
            // no extra socket.
            Assert.Single(sessao.Servico.Conexoes);
        }

        [Theory]
        [MemberData(nameof(Sessao.Tipos), MemberType = typeof(Sessao))]
        public async Task ClientStartComConfig_PassaParaOutroServico(string tipo)
        {
            using var sessao = await new Sessao(tipo).Identifica();
            using var outro = new ServicoPlanta(0);
            outro.Start();
            // Starting with a new config moves the client to the other service's port, with 10
            // attempts and a 1 s wait between rounds.
            sessao.Cliente.ClientStart(new SocketConfigUnidade { Host = "127.0.0.1", Port = outro.Porta, MaxAttemptsToConnect = 10, AttemptsUntilWait = 10, WaitForReconnectInSeconds = 1 });
            // The client must arrive identified as "Teste" on the other service and leave the
            // first one with no connections.
            Assert.True(await Sessao.Espera(() => outro.Conexoes.Any(c => c.Identidade?.NomeCliente == "Teste") && sessao.Servico.Conexoes.Length == 0));
        }

        [Fact]
        public async Task SemComunicacao_AvisaAposSilencio()
        {
            // One silent stand-in (no pings) and the three clients at once, so the 5 s of silence pass once.
            using var servico = new ServicoPlanta(0) { IntervaloPing = 0 };
            servico.Start();
            // All three clients share the one silent service, so the 5 s of silence run once for
            // all of them.
            var sessoes = Sessao.Nomes.Select(t => new Sessao(t, servico: servico)).ToList();
            var avisados = new System.Collections.Concurrent.ConcurrentQueue<(string Nome, DateTime Ultimo)>();
            try
            {
                foreach (var sessao in sessoes)
                {
                    string nome = sessao.Cliente.GetType().Name;
                    // The callback is set before Inicia so that no warning is missed; it records
                    // the client's type name and the last-contact time it reports.
                    sessao.Cliente.OnSemComunicacao = ultimo =>
                    {
                        avisados.Enqueue((nome, ultimo));
                        return Task.CompletedTask;
                    };
                    sessao.Inicia();
                }
                // Passes once three distinct type names have warned, within 12 s; on failure the
                // message lists the ones that did.
                Assert.True(await Sessao.Espera(() => avisados.Select(a => a.Nome).Distinct().Count() == 3, 12000), string.Join(",", avisados.Select(a => a.Nome).Distinct()));
                // Every reported last-contact time must lie more than 5 s before now, so a time
                // reported as 2 s ago would fail.
                Assert.True(avisados.All(a => a.Ultimo < DateTime.Now.AddSeconds(-5)));
            }
            finally
            {
                // Disposing the sessions in finally closes all three clients even when an
                // assertion fails, before the using disposes the service.
                sessoes.ForEach(s => s.Dispose());
            }
        }
    }
}
