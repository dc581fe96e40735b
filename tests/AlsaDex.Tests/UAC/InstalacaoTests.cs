/*
 * Covers three failure paths of the installer's file layer: no helper served, a helper asked to
 * restart a service that is not registered, and an unreadable archive. Each test builds its own
 * ServidorDeTeste and checks the messages gathered in Erros, plus what ended up on disk.
 */
using AlsaDex.Installer.Entidades;
using AlsaDex.Tests.Installer;

namespace AlsaDex.Tests.UAC
{
    /// <summary>
    /// The install and restart jobs' error paths through BLLFiles and its ClientUAC, with the elevated
    /// helper's stand-in downloaded from the update-server stand-in (the jobs themselves are tested
    /// through the installer's window).
    /// </summary>
    public class InstalacaoTests
    {
        /// <summary>
        /// Serves the UAC helper first so the jobs can fetch it; the caller owns and disposes the
        /// returned server.
        /// </summary>
        private static ServidorDeTeste ComAuxiliar()
        {
            var teste = new ServidorDeTeste();
            teste.ServeAuxiliar();
            return teste;
        }

        /// <summary>
        /// Serves one file under nome, requires exactly one web entry, and downloads it, failing if
        /// the download returns null.
        /// </summary>
        private static async Task<Arquivo> Baixa(ServidorDeTeste teste, string nome)
        {
            teste.Serve("File", nome);
            Arquivo web = Assert.Single(await teste.Files.GetWebFileListAsync());
            Assert.NotNull(await teste.Files.DownloadAndSaveAppAsync(web));
            return web;
        }

        [Fact]
        public async Task SemAuxiliar_NadaInstaladoEAvisa()
        {
            using var teste = new ServidorDeTeste();
            Arquivo web = await Baixa(teste, "AlsaDex.Service.7z");

            // With no helper served, the install must stop before extracting, so no AlsaDex.exe
            // appears.
            await teste.Files.InstallOrUpdateService(web);

            Assert.False(File.Exists(Path.Combine(teste.Files.Configuracoes.InstallerServiceDirectory, "AlsaDex.exe")));
            Assert.Contains("Não foi possível obter o auxiliar de instalação (UAC).", teste.Erros);
        }

        [Fact]
        public async Task AuxiliarRecusa_ReiniciarServicoNaoRegistrado()
        {
            using var teste = ComAuxiliar();
            Directory.CreateDirectory(teste.Files.Configuracoes.InstallerServiceDirectory);
            // A real executable in place means the failure comes from the service not being
            // registered, not from a missing file.
            File.Copy(typeof(UACHelper.Program).Assembly.Location, Path.Combine(teste.Files.Configuracoes.InstallerServiceDirectory, "AlsaDex.Service.exe"));

            Assert.False(await teste.Files.RestartService());
            Assert.Contains("O serviço especificado não existe.", teste.Erros);
        }

        [Fact]
        public async Task ArquivoCorrompido_NaoParaNemExtrai()
        {
            using var teste = ComAuxiliar();
            Arquivo web = await Baixa(teste, "AlsaDex.Desktop.7z");
            // Plain text in place of the downloaded archive makes reading it fail.
            File.WriteAllText(teste.Files.FullFileName7z(web), "não é 7z");

            await teste.Files.InstallMiddlewareOrDesktop(web);

            Assert.Contains("Não foi possível ler o instalador AlsaDex.Desktop.7z.", teste.Erros);
            // No Configs/UAC folder under Raiz shows the job went no further than reading the
            // archive.
            Assert.False(Directory.Exists(Path.Combine(teste.Pasta.Raiz, "Configs", "UAC")));
        }
    }
}
