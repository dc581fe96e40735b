using AlsaDex.APIClient;
using AlsaDex.Installer.Entidades;

namespace AlsaDex.Tests.Installer
{
    /// <summary>
    /// The installer's web and file jobs through BLLFiles and ApiService against the update-server
    /// stand-in on loopback.
    /// </summary>
    public class ArquivosTests
    {
        [Fact]
        public async Task VerificaWeb_ListaAppsEConfigsComVersaoDoExeInterno()
        {
            using var teste = new ServidorDeTeste();
            teste.Serve("File", "AlsaDex.Service.7z");
            teste.Serve("File", "AlsaDex.Desktop.7z");
            teste.Serve("File", "AlsaDex.Integrador.7z");
            teste.Serve("Configs", "AlsaDex.Service.Configs.7z");

            var apps = await teste.Files.GetWebFileListAsync();
            Assert.Equal(new[] { 1, 2, 3 }, apps.Select(a => (int)a.AppType).OrderBy(t => t));
            Assert.All(apps, a => Assert.Equal("1.2.3.4", a.Version));

            var configs = await teste.Files.GetWebConfigListAsync();
            Assert.Equal("AlsaDex.Service.Configs.7z", Assert.Single(configs).Name);
            Assert.Equal(AppType.Service, configs[0].AppType);
        }

        [Theory]
        [InlineData("File", "AlsaDex.Integrador.7z", "Integrador")]
        [InlineData("Configs", "AlsaDex.Service.Configs.7z", "Service/Configs")]
        public async Task Download_SalvaOndeAVarreduraLocalAcha(string subpasta, string nome, string pasta)
        {
            using var teste = new ServidorDeTeste();
            teste.Serve(subpasta, nome);
            bool configs = subpasta == "Configs";
            var web = Assert.Single(configs ? await teste.Files.GetWebConfigListAsync() : await teste.Files.GetWebFileListAsync());

            string salvo = configs ? await teste.Files.DownloadAndSaveConfigsAsync(web) : await teste.Files.DownloadAndSaveAppAsync(web);

            Assert.Equal(Path.Combine(teste.Pasta.Raiz, pasta, nome), salvo);
            Assert.Equal(salvo, teste.Files.FullFileName7z(web));
            Assert.True(File.Exists(salvo));
        }

        [Fact]
        public async Task ArquivoLocal_LeVersaoDoExeInterno_OuNullSeNaoFor7z()
        {
            using var teste = new ServidorDeTeste(false);
            string local = Path.Combine(teste.Pasta.Raiz, "AlsaDex.Desktop.7z");
            File.Copy(ServidorDeTeste.Arquivo7z, local);
            Assert.Equal(local, teste.Files.FullFileName7z(new Arquivo { Name = local, AppType = AppType.Desktop }));

            Assert.Equal("1.2.3.4", (await teste.Files.GetExe7zMetadata(local)).Version);

            File.WriteAllText(local, "não é 7z");
            Assert.Null(await teste.Files.GetExe7zMetadata(local));
            Assert.NotEmpty(teste.Erros);
        }

        [Fact]
        public async Task DadosDeExecutaveis_ListaExesDasTresPastas()
        {
            using var teste = new ServidorDeTeste(false);
            string exe = typeof(AlsaDex.UpdateServer.ServidorAtualizacao).Assembly.Location;
            Directory.CreateDirectory(teste.Files.Configuracoes.InstallerDesktopDirectory);
            File.Copy(exe, Path.Combine(teste.Files.Configuracoes.InstallerDesktopDirectory, "AlsaDex.Desktop.exe"));

            var local = Assert.Single(await teste.Files.DadosDeExecutaveis());

            Assert.Equal(AppType.Desktop, local.AppType);
            Assert.Equal(System.Diagnostics.FileVersionInfo.GetVersionInfo(exe).FileVersion, local.Version);
        }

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
            teste.Servidor.DesvioHora = TimeSpan.FromMinutes(10);
            Assert.Null(await teste.Files.GetWebConfigListAsync());
            Assert.Contains(teste.Mensagens, m => m.StartsWith("Erro na autenticação: Unauthorized"));
        }

        [Fact]
        public async Task ListaVazia_DevolveListaSemItens()
        {
            using var teste = new ServidorDeTeste();
            Assert.Empty(await teste.Files.GetWebFileListAsync());
            Assert.Empty(teste.Erros);
        }

        [Fact]
        public async Task ApiService_ErroHttp_DevolveNullEAvisa()
        {
            using var teste = new ServidorDeTeste();
            var api = new ApiService(teste.Files.Configuracoes);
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
            var api = new ApiService(teste.Files.Configuracoes);

            Assert.NotNull(await api.GetFileListAsync());
            await Task.Delay(2500);
            Assert.False(api.IsAuthenticated());
            Assert.NotNull(await api.DownloadFileAsync("AlsaDex.Service.7z"));
            Assert.True(api.IsAuthenticated());
        }
    }
}
