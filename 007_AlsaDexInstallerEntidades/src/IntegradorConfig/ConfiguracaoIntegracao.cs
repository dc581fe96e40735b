/*
 * Integrator folder and schedule settings: the monitored, processed and export folders, a reading
 * pattern, and a period of Intervalo units of TipoIntervalo, seven days by default.
 */
using System.ComponentModel;

namespace AlsaDex.Installer.Entidades.IntegradorConfig
{
    public class ConfiguracaoIntegracao
    {
        public string PastaProcessado { get; set; } = @"C:\Integrador\Processados";
        public string PastaMonitor { get; set; } = @"C:\Integrador\OP";
        public string PastaExportacao { get; set; } = @"C:\Integrador\Retorno";
        public string PadraoLeitura { get; set; } = "Telluria";
        public int? Intervalo { get; set; } = 7;

        public TipoIntervalo? TipoIntervalo { get; set; } = IntegradorConfig.TipoIntervalo.DIA;
    }

    /// <summary>
    /// Description attributes carry the display text; NONE is zero, the default value of the enum.
    /// </summary>
    public enum TipoIntervalo
    {
        [Description("Nenhum ou Nulo")]
        NONE = 0,

        [Description("Dia(s)")]
        DIA,

        [Description("Mês(es)")]
        MES
    }
}
