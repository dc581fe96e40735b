/*
 * Default local flags: production is enabled and demo mode is off.
 */
namespace AlsaDex.Installer.Entidades.DesktopConfig
{
    public class LocalConfig : ILocalConfig
    {
        public bool? HabilitaProduzir { get; set; } = true;

        public bool? Demo { get; set; } = false;
    }
}
