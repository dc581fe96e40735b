/*
 * Each test builds a ServidorDeTeste, disposed at its end, and calls either its Files or a fresh
 * ApiService over its configuration; failures show as null results plus messages, which the tests
 * check instead of exceptions.
 */
using AlsaDex.APIClient;

namespace AlsaDex.Tests.Installer
{
    /// <summary>
    /// The web jobs' error paths through BLLFiles and ApiService against the update-server stand-in on
    /// loopback (the jobs themselves are tested through the installer's window).
    /// </summary>
    public class ArquivosTests
    {
        [Fact]
        public async Task ServidorFora_ListaNulaEAvisa()
        {
            using var teste = new ServidorDeTeste(false);
            Assert.Null(await teste.Files.GetWebFileListAsync());
            Assert.NotEmpty(teste.Erros);
            Assert.Contains("Não foi possível autenticar na nuvem", teste.Mensagens);
        }

        [Fact]
        public async Task HoraErrada_NaoAutentica()
        {
            using var teste = new ServidorDeTeste();
            // Time/current-time now reports 10 minutes ahead, while Auth checks the stamp against
            // the real clock with 2 minutes' leeway, so a stamp built from the reported time is
            // refused with 401.
            teste.Servidor.DesvioHora = TimeSpan.FromMinutes(10);
            Assert.Null(await teste.Files.GetWebConfigListAsync());
            Assert.Contains(teste.Mensagens, m => m.StartsWith("Erro na autenticação: Unauthorized"));
        }

        [Fact]
        public async Task ApiService_ErroHttp_DevolveNullEAvisa()
        {
            using var teste = new ServidorDeTeste();
            var api = new ApiService(teste.Pasta.Configuracoes);
            var mensagens = new List<string>();
            api.MessageEvent += (m, o, l, p) => mensagens.Add(m);

            Assert.Null(await api.DownloadFileAsync("Inexistente.7z"));
            Assert.Contains(mensagens, m => m.StartsWith("Erro HTTP: NotFound"));
        }

        [Fact]
        public async Task ApiService_TokenVencido_Reautentica()
        {
            using var teste = new ServidorDeTeste();
            teste.Servidor.ValidadeToken = TimeSpan.FromSeconds(2);
            teste.Serve("File", "AlsaDex.Service.7z");
            var api = new ApiService(teste.Pasta.Configuracoes);

            Assert.NotNull(await api.GetFileListAsync());
            await Task.Delay(2500);
            Assert.False(api.IsAuthenticated());
            Assert.NotNull(await api.DownloadFileAsync("AlsaDex.Service.7z"));
            Assert.True(api.IsAuthenticated());
        }
    }
}
