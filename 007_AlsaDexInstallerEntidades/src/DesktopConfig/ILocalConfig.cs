/*
 * Contract for the two nullable local flags of the desktop application.
 */
namespace AlsaDex.Installer.Entidades.DesktopConfig
{
    public interface ILocalConfig
    {
        bool? HabilitaProduzir { get; set; }

        bool? Demo { get; set; }

    }
}
