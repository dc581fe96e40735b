/*
 * Keeps the ComunicacaoDesktop settings in Comunicacao.json, in a Configs folder inside the
 * InstallerDesktopDirectory read through ConfiguracoesBLL. The constructor builds the file
 * repository and loads the object. Comunicacao rereads the file on each get and saves on each set,
 * and Salvar creates the folders before writing.
 */
using AlsaDex.Installer.Entidades.DesktopConfig ;
using Seldabex.Tools ;

namespace AlsaDex.Installer.BLL
{
    public class RepoConfigDesktop: EventBaseClass
    {
        private readonly FileRepository<ComunicacaoDesktop> repoArquivo ;

        /// <summary>
        /// Each get reloads from disk, so edits to an earlier returned object are lost unless they
        /// were saved or assigned back first.
        /// </summary>
        public ComunicacaoDesktop Comunicacao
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

        private ComunicacaoDesktop _comunicacao = new( ) ;


        public RepoConfigDesktop( )
        {
            // Get returns null when reading fails, so a new ConfiguracoesAPI is used and
            // construction goes on.
            configuracoesAPI = configInstallBLL.Get( ) ;
            if ( configuracoesAPI == null )
                configuracoesAPI = new AlsaDex.Installer.Entidades.ConfiguracoesAPI( ) ;

            string basePath = FileTools.Combina( configuracoesAPI.InstallerDesktopDirectory, "Configs" ) ;

                // Garante que o valor não seja nulo ou vazio antes de passar ao construtor
        if ( string.IsNullOrEmpty( basePath ) )
            {
                throw new ArgumentNullException( "Caminho do arquivo JSON não pode ser nulo ou vazio." );
            }    

            repoArquivo = new FileRepository<ComunicacaoDesktop>( basePath + @"\Comunicacao.json" ) ;


            CarregaObjeto( ) ;
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the file is loaded before the folders are
        /// optionally created.
        /// </summary>
        public RepoConfigDesktop( bool criaDiretorioPadrao ) : this( )
        {
            if ( criaDiretorioPadrao )
            {
                CriaDiretorioConfigs( ) ;
            }
        }

        public void CriaDiretorioConfigs( )
        {

            if ( !FileTools.PastaExiste( configuracoesAPI.InstallerDesktopDirectory ) )
            {
                FileTools.CriaDiretorio( configuracoesAPI.InstallerDesktopDirectory ) ;
            }

            string diretorio = FileTools.Combina( configuracoesAPI.InstallerDesktopDirectory , "Configs" ) ;
            if ( !FileTools.PastaExiste( diretorio ) )
            {
                FileTools.CriaDiretorio( diretorio ) ;
            }

        }

        private void CarregaObjeto( )
        {
            _comunicacao = repoArquivo.Ler( ) ?? new ComunicacaoDesktop( ) ;
        }

        public bool Salvar( )
        {
            if ( _comunicacao == null ) return false ;

            // Makes sure the directory and its Configs subfolder exist before each write; Erro
            // then keeps the result of the write for later checks.
            CriaDiretorioConfigs( ) ;
            Erro = !repoArquivo.Salvar( _comunicacao ) ;
            return !Erro ;
        }
    }


}
