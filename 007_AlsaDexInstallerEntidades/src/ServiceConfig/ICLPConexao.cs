/*
 * Contract for device connection settings. CLPConexao implements it; the library choice stays
 * outside the interface.
 */
namespace AlsaDex.Installer.Entidades.ServiceConfig
{
    public interface ICLPConexao
    {
        byte ID { get; set; }

        string IP { get; set; }

        int Porta { get; set; }

        int TimeOut { get; set; }

        int? IntervaloCLPScanner { get; set; }

        int? IntervaloCLPScannerTimeOut { get; set; }
    }
}
