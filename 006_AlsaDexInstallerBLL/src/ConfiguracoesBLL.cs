/*
 * Reads and writes the installer's ConfiguracoesAPI settings as a JSON file in
 * FileTools.ConfigFolder through a FileRepository. Every exception is caught and passed to the
 * inherited Error method, and the call returns null or false instead of throwing.
 */
using AlsaDex.Installer.Entidades ;
using Seldabex.Tools ;
using System.Runtime.CompilerServices;

namespace AlsaDex.Installer.BLL
{
    public class ConfiguracoesBLL : EventBaseClass, IConfiguracoesBLL
    {
        private readonly FileRepository<ConfiguracoesAPI> file ;

        public ConfiguracoesBLL()
        {
            file = new FileRepository<ConfiguracoesAPI>( FileTools.ConfigFolder + @"\ConfiguracoesAPI.json" ) ;
        }

        public ConfiguracoesAPI Get()
        {
            try
            {
                return file.Ler() ;
            }
            catch ( Exception ex )
            {
                Error( ex ) ;
                // Callers treat null as a failed read, and the Repo classes fall back to a new
                // ConfiguracoesAPI.
                return null ;
            }
        }

        public bool Save( ConfiguracoesAPI configuracoes )
        {
            try
            {
                return file.Salvar( configuracoes ) ;
            }
            catch ( Exception ex )
            {
                Error( ex ) ;
                return false ;
            }
        }
    }


}
