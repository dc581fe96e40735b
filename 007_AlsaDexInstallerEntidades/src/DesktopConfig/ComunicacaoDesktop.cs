/*
 * Groups the desktop application's communication settings (socket, database and local flags), each
 * pre-filled so a new instance works without configuration.
 */
using Seldabex.Tools;

namespace AlsaDex.Installer.Entidades.DesktopConfig
{
    public class ComunicacaoDesktop
    {
        public SocketServerConfig SocketServerConfig { get; set; } = new SocketServerConfig();

        /// <summary>
        /// Virtual so that the integrator variant can supply its own database file. The default is
        /// a SQLite file inside a relative Database folder.
        /// </summary>
        public virtual DBConfig DBConfig { get; set; } = new DBConfig
        {
            Adicional = "Cache=Shared;Pooling=True;",
            Database = "AlsaDex.Desktop.db",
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

        public LocalConfig Local { get; set; } = new LocalConfig();
    }

}
