/*
 * Connection settings for a Modbus device, with defaults for the IP address, port 502, unit ID 1,
 * scan intervals and which Modbus library to use.
 */
namespace AlsaDex.Installer.Entidades.ServiceConfig
{
    public class CLPConexao : ICLPConexao
    {
        private int _porta = 502;
        public int Porta
        {
            get => _porta;
            set => _porta = value;
        }

        /// <summary>
        /// Has no initializer, so it stays 0 unless it is assigned.
        /// </summary>
        public int TimeOut { get; set; }

        public string IP { get; set; } = "192.168.0.127";

        private byte _id = 1;

        public byte ID
        {
            get => _id;
            set => _id = value;
        }

        /// <summary>
        /// Starts at 250 ms, but assigning null stores 50, not 250. The getter never returns null.
        /// </summary>
        private int intervaloScanner = 250;

        public int? IntervaloCLPScanner
        {
            get => intervaloScanner;
            set
            {
                if (value == null)
                {
                    intervaloScanner = 50;
                    return;
                }

                intervaloScanner = (int)value;
            }
        }

        private int intervaloScannerTimeOut = 250;
        /// <summary>
        /// Same rule as the scanner interval: it starts at 250, and assigning null stores 50.
        /// </summary>
        public int? IntervaloCLPScannerTimeOut
        {
            get => intervaloScannerTimeOut;
            set
            {
                if (value == null)
                {
                    intervaloScannerTimeOut = 50;
                    return;
                }

                intervaloScannerTimeOut = (int)value;
            }
        }

        public BibliotecasModbus? Biblioteca { get; set; } = BibliotecasModbus.AWMDModbus;
    }

    public enum BibliotecasModbus
    {
        NModbus,
        AWMDModbus
    }
}
