/*
 * Gathers the service's communication settings and keeps each section non-null. The constructor
 * calls SetDefault, which creates a default object for every section that is still null. Calling
 * SetDefault again after properties are assigned restores only the sections still null and keeps
 * the ones already set. SocketServerConfig here is the service variant from this namespace.
 */
using Seldabex.Tools;

namespace AlsaDex.Installer.Entidades.ServiceConfig
{
    public class ComunicacaoService
    {
        public ComunicacaoService()
        {
            SetDefault();
        }

        public MqttConfig Mqtt { get; set; }

        public CLPConexao CLPConexao { get; set; }

        public SocketServerConfig SocketServerConfig { get; set; }

        public DBConfig DBConfig { get; set; }

        public HostService HostService { get; set; }

        /// <summary>
        /// Each check is independent, so the order of the checks does not matter.
        /// </summary>
        public void SetDefault()
        {

            if(this.CLPConexao == null)
            {
                this.CLPConexao = new CLPConexao();
            }

            if (this.SocketServerConfig == null)
            {
                SocketServerConfig = new SocketServerConfig();
            }

            if (Mqtt == null)
            {
                Mqtt = new MqttConfig();
            }

            if (DBConfig == null)
            {
                DBConfig = DBDefault();
            }

            if (this.HostService == null)
            {
                this.HostService = new HostService();
            }

        }

        /// <summary>
        /// Builds a fresh instance on each call, with a SQLite file named for the service.
        /// </summary>
        private DBConfig DBDefault()
        {
            return new DBConfig
            {
                Adicional = "Cache=Shared;Pooling=True;",
                Database = "AlsaDex.Service.db",
                Local = ".\\Database",
                Name = "SQLite",
                Password = string.Empty,
                Porta = 0,
                SecondsWaitToTry = 30,
                TipoDB = TipoDB.SQLITE,
                TryReconnect = 1,
                User = string.Empty,
                VerificaTabelas = true
            };
        }

    }
}
