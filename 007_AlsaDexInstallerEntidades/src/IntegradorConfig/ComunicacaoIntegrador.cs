/*
 * Integrator settings reuse the desktop settings and change only the default database, so the
 * integrator gets its own SQLite file.
 */
using Seldabex.Tools;

using DesktopConfigs = AlsaDex.Installer.Entidades.DesktopConfig;

namespace AlsaDex.Installer.Entidades.IntegradorConfig
{
#pragma warning disable CS0108 
    public class ComunicacaoIntegrador : DesktopConfigs.ComunicacaoDesktop
    {
        /// <summary>
        /// Because the property is overridden, reads through the base type also return this
        /// integrator database.
        /// </summary>
        public override DBConfig DBConfig { get; set; } = new DBConfig
        {
            Adicional = "Cache=Shared;Pooling=True;",
            Database = "AlsaDex.Integrador.db",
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
