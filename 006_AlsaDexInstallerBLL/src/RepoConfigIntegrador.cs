/*
 * Stores two middleware settings objects, ComunicacaoIntegrador and ConfiguracaoIntegracao, as
 * Comunicacao.json and ConfiguracaoIntegracao.json in a Configs folder inside
 * InstallerMiddlewareDirectory. The constructor reads that directory through ConfiguracoesBLL,
 * builds one FileRepository per file and loads both objects. Each property rereads its file on get
 * and saves it on set.
 */
using AlsaDex.Installer.Entidades.IntegradorConfig ;
using Seldabex.Tools ;

namespace AlsaDex.Installer.BLL
{
    public class RepoConfigIntegrador: EventBaseClass
    {
        private readonly FileRepository<ComunicacaoIntegrador> repoArquivo ;
        private readonly FileRepository<ConfiguracaoIntegracao> repoIntegracao ;

        public ComunicacaoIntegrador Comunicacao
        {
            get
            {
                CarregaComunicacao() ;
                return _comunicacao ;
            }
            set
            {
                _comunicacao = value ;
                SalvarComunicacao() ;
            }
        }

        /// <summary>
        /// Like Comunicacao, a get reloads from disk and discards unsaved edits to the previously
        /// returned object.
        /// </summary>
        public ConfiguracaoIntegracao ConfiguracaoIntegracao
        {
            get
            {
                CarregaIntegracao( ) ;
                return integracao ;
            }
            set
            {
                integracao = value ;
                SalvarIntegracao( ) ;
            }
        }

        /// <summary>
        /// Shared by both save methods, so it reflects only whichever file was saved last.
        /// </summary>
        public bool Erro { get ; private set ; }


        private ConfiguracoesBLL configInstallBLL = new( ) ;
        private AlsaDex.Installer.Entidades.ConfiguracoesAPI configuracoesAPI ;

        private ComunicacaoIntegrador _comunicacao = new( ) ;
        private ConfiguracaoIntegracao integracao = new( ) ;

        public RepoConfigIntegrador( )
        {

            // Get returns null on failure, so a new ConfiguracoesAPI is used and the path can
            // still be built.
            configuracoesAPI = configInstallBLL.Get( ) ;
            if ( configuracoesAPI == null )
                configuracoesAPI = new AlsaDex.Installer.Entidades.ConfiguracoesAPI( ) ;

            string basePath = FileTools.Combina(configuracoesAPI.InstallerMiddlewareDirectory, "Configs" ) ;

                // Garante que o valor não seja nulo ou vazio antes de passar ao construtor
        if ( string.IsNullOrEmpty( basePath ) )
            {
                throw new ArgumentNullException( "Caminho do arquivo JSON não pode ser nulo ou vazio." );
            }    


            repoArquivo = new FileRepository<ComunicacaoIntegrador>( basePath + @"\Comunicacao.json" ) ;
            // Both repositories share basePath, so the two files sit in the same Configs folder.
            repoIntegracao = new FileRepository<ConfiguracaoIntegracao>( basePath + @"\ConfiguracaoIntegracao.json" ) ;

            CarregaObjetos( ) ;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so both files are read before the folders are
        /// optionally created.
        /// </summary>
        public RepoConfigIntegrador( bool criaDiretorioPadrao ) : this( )
        {
            if ( criaDiretorioPadrao )
            {
                CriaDiretorioConfigs( ) ;
            }
        }

        public void CriaDiretorioConfigs( )
        {

            // Checks the middleware directory and then its Configs subfolder, creating each one
            // only if it is missing.
            if ( !FileTools.PastaExiste( configuracoesAPI.InstallerMiddlewareDirectory ) )
            {
                FileTools.CriaDiretorio( configuracoesAPI.InstallerMiddlewareDirectory ) ;
            }

            string diretorio = FileTools.Combina( configuracoesAPI.InstallerMiddlewareDirectory, "Configs" ) ;
            if ( !FileTools.PastaExiste( diretorio ) )
            {
                FileTools.CriaDiretorio( diretorio ) ;
            }

        }

        private void CarregaObjetos( )
        {
            CarregaIntegracao( ) ;
            CarregaComunicacao( ) ;

        }

        private void CarregaIntegracao( )
        {
            integracao = repoIntegracao.Ler( ) ?? new ConfiguracaoIntegracao( ) ;
        }
        /// <summary>
        /// Public, unlike CarregaIntegracao, so callers can refresh only the communication object.
        /// </summary>
        public void CarregaComunicacao( )
        {
            _comunicacao = repoArquivo.Ler( ) ?? new ComunicacaoIntegrador( );
        }

        /// <summary>
        /// Unlike RepoConfigDesktop.Salvar, this creates no folders; CriaDiretorioConfigs or the
        /// constructor called with true creates them.
        /// </summary>
        public bool SalvarComunicacao( )
        {
            if ( _comunicacao == null ) return false ;

            Erro = !repoArquivo.Salvar( _comunicacao ) ;
            return !Erro ;
        }

        public bool SalvarIntegracao( )
        {
            if ( integracao == null ) return false ;

            Erro = !repoIntegracao.Salvar( integracao ) ;
            return !Erro ;
        }
    }


}
