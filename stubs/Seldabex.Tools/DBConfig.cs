// Stand-in for Seldabex.Tools.DBConfig (the maker's library, not to be had): database connection settings.
namespace Seldabex.Tools
{
    public enum TipoDB
    {
        SQLITE,
        MYSQL,
        SQLSERVER
    }

    public class DBConfig
    {
        public string Adicional { get; set; }
        public string Database { get; set; }
        public string Local { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public string User { get; set; }
        public int Porta { get; set; }
        public int SecondsWaitToTry { get; set; }
        public int TryReconnect { get; set; }
        public TipoDB TipoDB { get; set; }
        public bool VerificaTabelas { get; set; }
    }
}
