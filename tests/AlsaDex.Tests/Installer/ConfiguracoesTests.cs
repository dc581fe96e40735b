/*
 * Tests of installer pieces that need no window: the error flag of RepoConfigService, how
 * ServiceToolsNoUAC maps exceptions to an ExeStatus, and how Arquivo takes its app type from a
 * file name and compares versions.
 */
using AlsaDex.Installer.BLL;
using AlsaDex.Installer.Entidades;

namespace AlsaDex.Tests.Installer
{
    public class ConfiguracoesTests
    {
        [Fact]
        public void RepoConfigService_SemPasta_MarcaErro()
        {
            using var pasta = new PastaTemporaria();
            var repo = new RepoConfigService();
            // A fresh ComunicacaoService names no folder, which must leave the repository in
            // error.
            repo.Comunicacao = new AlsaDex.Installer.Entidades.ServiceConfig.ComunicacaoService();
            Assert.True(repo.Erro);
        }

        [Theory]
        [InlineData(typeof(ArgumentNullException), ExeStatus.N)]
        [InlineData(typeof(InvalidOperationException), ExeStatus.NotInstalled)]
        [InlineData(typeof(TaskCanceledException), ExeStatus.Time)]
        [InlineData(typeof(UnauthorizedAccessException), ExeStatus.Forbidden)]
        public void ServiceToolsNoUAC_MapeiaExcecoes(Type tipo, ExeStatus esperado)
        {
            var excecao = (Exception)Activator.CreateInstance(tipo);
            Assert.Equal(esperado, new ServiceToolsNoUAC().DealWithExceptions(excecao));
        }

        [Fact]
        public void ServiceToolsNoUAC_MapeiaCodigosWin32()
        {
            var tools = new ServiceToolsNoUAC();
            // Win32 codes: 5 is access denied, 1060 a service that does not exist, 1056 one
            // already running, 1062 one not started.
            Assert.Equal(ExeStatus.Forbidden, tools.DealWithExceptions(new System.ComponentModel.Win32Exception(5)));
            Assert.Equal(ExeStatus.NotInstalled, tools.DealWithExceptions(new System.ComponentModel.Win32Exception(1060)));
            Assert.Equal(ExeStatus.Running, tools.DealWithExceptions(new System.ComponentModel.Win32Exception(1056)));
            Assert.Equal(ExeStatus.Stopped, tools.DealWithExceptions(new System.ComponentModel.Win32Exception(1062)));
            // An exception with no mapping is thrown on rather than given a status.
            Assert.Throws<PlatformNotSupportedException>(() => tools.DealWithExceptions(new PlatformNotSupportedException()));
        }

        [Theory]
        [InlineData(@"C:\Apps\AlsaDex.Service.Desktop.7z", AppType.Service)]
        [InlineData("AlsaDexDesktop_1.2.7z", AppType.Desktop)]
        [InlineData("AlsaDex.Integrador.7z", AppType.Middleware)]
        [InlineData("Outro.7z", AppType.None)]
        public void Arquivo_TipoPeloNome(string nome, AppType esperado)
        {
            // A name holding both Service and Desktop is expected to count as Service.
            var arquivo = new Arquivo { Name = nome };
            arquivo.SetAppTypeByName();
            Assert.Equal(esperado, arquivo.AppType);
            Assert.Equal(esperado, Arquivo.AppTypeByString(nome));
        }

        [Fact]
        public void Arquivo_ComparaVersoes()
        {
            var nova = new Arquivo { Version = "1.2.10.0" };
            var velha = new Arquivo { Version = "1.2.9.0" };
            // Parts compare as numbers, so 10 beats 9 where a text comparison would not.
            Assert.True(nova.IsVersionNewerThan(velha));
            Assert.False(velha.IsVersionNewerThan(nova));
            // Against an Arquivo with no version the answer is false.
            Assert.False(nova.IsVersionNewerThan(new Arquivo()));
        }
    }
}
