/*
 * Keeps the ComunicacaoService settings in Comunicacao.json, in a Configs folder inside
 * InstallerServiceDirectory found through ConfiguracoesBLL. The constructor builds the repository
 * and loads the object, and every load passes the object through SetDefault. The Comunicacao
 * property reloads on each get and saves on each set.
 */
using AlsaDex.Installer.Entidades.ServiceConfig ;
using Seldabex.Tools ;

namespace AlsaDex.Installer.BLL
{
    public class RepoConfigService: EventBaseClass
    {
        private readonly FileRepository<ComunicacaoService> repoArquivo ;

        /// <summary>
        /// Because a get reloads the file and reruns SetDefault, unsaved edits to an earlier
        /// returned object are replaced.
        /// </summary>
        public ComunicacaoService Comunicacao
        {
            get
            {
                CarregaObjeto() ;
                return _comunicacao ;
            }
            set
            {
                _comunicacao = value ;
                Salvar() ;
            }
        }

        public bool Erro { get ; private set ; }


        private ConfiguracoesBLL configInstallBLL = new( ) ;
        private AlsaDex.Installer.Entidades.ConfiguracoesAPI configuracoesAPI ;

        private ComunicacaoService _comunicacao = new( ) ;

        public RepoConfigService( )
        {
            // A null result from Get falls back to a new ConfiguracoesAPI instead of failing the
            // construction.
            configuracoesAPI = configInstallBLL.Get( ) ;
            if ( configuracoesAPI == null )
                configuracoesAPI = new AlsaDex.Installer.Entidades.ConfiguracoesAPI( ) ;

            string basePath = FileTools.Combina(configuracoesAPI.InstallerServiceDirectory, "Configs" ) ;

                // Garante que o valor não seja nulo ou vazio antes de passar ao construtor
        if ( string.IsNullOrEmpty( basePath ) )
            {
                throw new ArgumentNullException( "Caminho do arquivo JSON não pode ser nulo ou vazio." );
            }     

            repoArquivo = new FileRepository<ComunicacaoService>( basePath + @"\Comunicacao.json" ) ;


            CarregaObjeto( ) ;
        }

        /// <summary>
        /// The base constructor loads first, and the optional folder creation happens afterwards.
        /// </summary>
        public RepoConfigService( bool criaDiretorioPadrao ) : this( )
        {
            if ( criaDiretorioPadrao )
            {
                CriaDiretorioConfigs( ) ;
            }
        }

        public void CriaDiretorioConfigs( )
        {


            if ( !FileTools.PastaExiste( configuracoesAPI.InstallerServiceDirectory ) )
            {
                FileTools.CriaDiretorio( configuracoesAPI.InstallerServiceDirectory ) ;
            }

            string diretorio = FileTools.Combina( configuracoesAPI.InstallerServiceDirectory, "Configs" ) ;
            if ( !FileTools.PastaExiste( diretorio ) )
            {
                FileTools.CriaDiretorio( diretorio ) ;
            }

        }

        private void CarregaObjeto( )
        {
            _comunicacao = repoArquivo.Ler( ) ?? new ComunicacaoService( );
            // Applied to both a loaded object and a newly created one, so SetDefault runs on every
            // load.
            _comunicacao.SetDefault() ;
        }

        /// <summary>
        /// Creates no folders; the Configs folder is created only by CriaDiretorioConfigs or by the
        /// constructor called with true. Erro records the outcome of the write.
        /// </summary>
        public bool Salvar( )
        {
            if ( _comunicacao == null ) return false ;

            Erro = !repoArquivo.Salvar( _comunicacao ) ;
            return !Erro ;
        }
    }


}
