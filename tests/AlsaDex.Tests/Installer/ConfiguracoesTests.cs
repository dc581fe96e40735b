using AlsaDex.Installer.BLL;
using AlsaDex.Installer.Entidades;

namespace AlsaDex.Tests.Installer
{
    public class ConfiguracoesTests
    {
        [Fact]
        public void ConfiguracoesBLL_SalvaELe()
        {
            using var pasta = new PastaTemporaria("http://127.0.0.1:5123/");
            var lido = new ConfiguracoesBLL().Get();
            Assert.Equal("http://127.0.0.1:5123/", lido.BaseUri);
            Assert.Equal(pasta.Configuracoes.InstallerServiceDirectory, lido.InstallerServiceDirectory);
        }

        [Fact]
        public void ConfiguracoesBLL_SemArquivo_DevolveNull()
        {
            using var pasta = new PastaTemporaria();
            File.Delete(Path.Combine(FileTools.ConfigFolder, "ConfiguracoesAPI.json"));
            Assert.Null(new ConfiguracoesBLL().Get());
        }

        [Fact]
        public void RepoConfigService_SalvaNaPastaDoServico()
        {
            using var pasta = new PastaTemporaria();
            var repo = new RepoConfigService(true);
            var comunicacao = repo.Comunicacao;
            comunicacao.CLPConexao.Porta = 5020;
            repo.Comunicacao = comunicacao;
            Assert.False(repo.Erro);

            Assert.True(File.Exists(Path.Combine(pasta.Raiz, "Service", "Configs", "Comunicacao.json")));
            Assert.Equal(5020, new RepoConfigService().Comunicacao.CLPConexao.Porta);
        }

        [Fact]
        public void RepoConfigService_SemPasta_MarcaErro()
        {
            using var pasta = new PastaTemporaria();
            var repo = new RepoConfigService();
            repo.Comunicacao = new AlsaDex.Installer.Entidades.ServiceConfig.ComunicacaoService();
            Assert.True(repo.Erro);
        }

        [Fact]
        public void RepoConfigDesktop_SalvaNaPastaDoDesktop()
        {
            using var pasta = new PastaTemporaria();
            var repo = new RepoConfigDesktop(true);
            var comunicacao = repo.Comunicacao;
            comunicacao.SocketServerConfig.Port = 8088;
            repo.Comunicacao = comunicacao;
            Assert.False(repo.Erro);

            Assert.Equal(8088, new RepoConfigDesktop().Comunicacao.SocketServerConfig.Port);
        }

        [Fact]
        public void RepoConfigIntegrador_SalvaComunicacaoEIntegracao()
        {
            using var pasta = new PastaTemporaria();
            var repo = new RepoConfigIntegrador(true);
            repo.Comunicacao.SocketServerConfig.Port = 9099;
            Assert.False(repo.SalvarComunicacao());
            Assert.False(repo.SalvarIntegracao());

            var lido = new RepoConfigIntegrador();
            Assert.Equal(9099, lido.Comunicacao.SocketServerConfig.Port);
            Assert.Equal("AlsaDex.Integrador.db", lido.Comunicacao.DBConfig.Database);
            Assert.True(File.Exists(Path.Combine(pasta.Raiz, "Integrador", "Configs", "ConfiguracaoIntegracao.json")));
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
            Assert.Equal(ExeStatus.Forbidden, tools.DealWithExceptions(new System.ComponentModel.Win32Exception(5)));
            Assert.Equal(ExeStatus.NotInstalled, tools.DealWithExceptions(new System.ComponentModel.Win32Exception(1060)));
            Assert.Equal(ExeStatus.Running, tools.DealWithExceptions(new System.ComponentModel.Win32Exception(1056)));
            Assert.Throws<PlatformNotSupportedException>(() => tools.DealWithExceptions(new PlatformNotSupportedException()));
        }

        [Theory]
        [InlineData(@"C:\Apps\AlsaDex.Service.Desktop.7z", AppType.Service)]
        [InlineData("AlsaDexDesktop_1.2.7z", AppType.Desktop)]
        [InlineData("AlsaDex.Integrador.7z", AppType.Middleware)]
        [InlineData("Outro.7z", AppType.None)]
        public void Arquivo_TipoPeloNome(string nome, AppType esperado)
        {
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
            Assert.True(nova.IsVersionNewerThan(velha));
            Assert.False(velha.IsVersionNewerThan(nova));
            Assert.False(nova.IsVersionNewerThan(new Arquivo()));
        }
    }
}
