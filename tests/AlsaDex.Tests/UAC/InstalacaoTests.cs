using System.Diagnostics;
using AlsaDex.Installer.Entidades;
using AlsaDex.Tests.Installer;

namespace AlsaDex.Tests.UAC
{
    /// <summary>
    /// The install, update and restart jobs through BLLFiles and its ClientUAC, with the elevated helper's
    /// stand-in downloaded from the update-server stand-in.
    /// </summary>
    public class InstalacaoTests
    {
        private static ServidorDeTeste ComAuxiliar()
        {
            var teste = new ServidorDeTeste();
            Directory.CreateDirectory(Path.Combine(teste.PastaServidor, "InstallerFiles", "UAC"));
            File.Copy(typeof(UACHelper.Program).Assembly.Location, Path.Combine(teste.PastaServidor, "InstallerFiles", "UAC", "UACHelper.exe"));
            return teste;
        }

        private static async Task<Arquivo> Baixa(ServidorDeTeste teste, string subpasta, string nome)
        {
            teste.Serve(subpasta, nome);
            Arquivo web = Assert.Single(subpasta == "Configs" ? await teste.Files.GetWebConfigListAsync() : await teste.Files.GetWebFileListAsync());
            Assert.NotNull(subpasta == "Configs" ? await teste.Files.DownloadAndSaveConfigsAsync(web) : await teste.Files.DownloadAndSaveAppAsync(web));
            return web;
        }

        private static string PastaAuxiliar(ServidorDeTeste teste) => Path.Combine(teste.Pasta.Raiz, "Configs", "UAC");

        [Fact]
        public async Task Servico_InstalaRegistraIniciaAtualizaEReinicia()
        {
            using var teste = ComAuxiliar();
            Arquivo web = await Baixa(teste, "File", "AlsaDex.Service.7z");
            string exe = Path.Combine(teste.Files.Configuracoes.InstallerServiceDirectory, "AlsaDex.exe");

            await teste.Files.InstallOrUpdateService(web);
            Assert.True(File.Exists(exe));
            string servicos = File.ReadAllText(Path.Combine(PastaAuxiliar(teste), "servicos.json"));
            Assert.Contains("\"Estado\":\"Running\"", servicos);
            Assert.Contains("\"Nome\":\"AlsaDex\"", servicos);

            // Already registered: stopped, updated and started again, not registered twice.
            File.Delete(exe);
            await teste.Files.InstallOrUpdateService(web);
            Assert.True(File.Exists(exe));
            Assert.Contains("Serviço AlsaDex: Stopped.", teste.Mensagens);

            Assert.True(await teste.Files.RestartService());
            Assert.Empty(teste.Erros);
        }

        [Theory]
        [InlineData("AlsaDex.Desktop.7z", false)]
        [InlineData("AlsaDex.Integrador.7z", true)]
        public async Task App_EncerraExecutavelExtraiECriaAtalho(string nome, bool iniciaComWindows)
        {
            using var teste = ComAuxiliar();
            Arquivo web = await Baixa(teste, "File", nome);
            string pasta = Path.GetDirectoryName(teste.Files.FullFileName7z(web));
            string exe = Path.Combine(pasta, "AlsaDex.exe");
            // A running program in place of the installed executable.
            File.Copy("/bin/sleep", exe);
            using var rodando = Process.Start(new ProcessStartInfo(exe, "30") { UseShellExecute = false });
            try
            {
                await teste.Files.InstallMiddlewareOrDesktop(web);
                Assert.True(rodando.WaitForExit(5000));
            }
            finally
            {
                if (!rodando.HasExited)
                    rodando.Kill();
            }
            Assert.Equal(3072, new FileInfo(exe).Length);
            Assert.Contains(new Uri(exe).AbsoluteUri, File.ReadAllText(Path.Combine(PastaAuxiliar(teste), "AlsaDex.url")));
            Assert.Equal(iniciaComWindows, File.Exists(Path.Combine(PastaAuxiliar(teste), "Startup", "AlsaDex.url")));
            Assert.Empty(teste.Erros);
        }

        [Fact]
        public async Task Configs_ExtraiSobreConfigsDoServico()
        {
            using var teste = new ServidorDeTeste();
            Arquivo web = await Baixa(teste, "Configs", "AlsaDex.Service.Configs.7z");

            await teste.Files.InstallConfigService(web);

            Assert.True(File.Exists(Path.Combine(teste.Files.Configuracoes.InstallerServiceDirectory, "Configs", "AlsaDex.exe")));
            Assert.Empty(teste.Erros);
        }

        [Fact]
        public async Task SemAuxiliar_NadaInstaladoEAvisa()
        {
            using var teste = new ServidorDeTeste();
            Arquivo web = await Baixa(teste, "File", "AlsaDex.Service.7z");

            await teste.Files.InstallOrUpdateService(web);

            Assert.False(File.Exists(Path.Combine(teste.Files.Configuracoes.InstallerServiceDirectory, "AlsaDex.exe")));
            Assert.Contains("Não foi possível obter o auxiliar de instalação (UAC).", teste.Erros);
        }

        [Fact]
        public async Task AuxiliarRecusa_ReiniciarServicoNaoRegistrado()
        {
            using var teste = ComAuxiliar();
            Directory.CreateDirectory(teste.Files.Configuracoes.InstallerServiceDirectory);
            File.Copy(typeof(UACHelper.Program).Assembly.Location, Path.Combine(teste.Files.Configuracoes.InstallerServiceDirectory, "AlsaDex.Service.exe"));

            Assert.False(await teste.Files.RestartService());
            Assert.Contains("O serviço especificado não existe.", teste.Erros);
        }

        [Fact]
        public async Task ArquivoCorrompido_NaoParaNemExtrai()
        {
            using var teste = ComAuxiliar();
            Arquivo web = await Baixa(teste, "File", "AlsaDex.Desktop.7z");
            File.WriteAllText(teste.Files.FullFileName7z(web), "não é 7z");

            await teste.Files.InstallMiddlewareOrDesktop(web);

            Assert.Contains("Não foi possível ler o instalador AlsaDex.Desktop.7z.", teste.Erros);
            Assert.False(Directory.Exists(PastaAuxiliar(teste)));
        }
    }
}
