/*
 * Holds the installer's settings: a base address, one install folder per application kind,
 * nullable times of the last check and the last update, and update switches for each kind, all
 * enabled by default.
 */
namespace AlsaDex.Installer.Entidades
{
    public class ConfiguracoesAPI
    {
        public bool StartWithWindows { get; set; }
        public string BaseUri { get; set; } = "https://batchinstaller.example";
        public string InstallerServiceDirectory { get; set; } = @"C:\Users\Public\Documents\AlsaDex\Service";
        public string InstallerDesktopDirectory { get; set; } = @"C:\Users\Public\Documents\AlsaDex\Desktop";
        public string InstallerMiddlewareDirectory { get; set; } = @"C:\Users\Public\Documents\AlsaDex\Integrador";
        public DateTime? LastCheck { get; set; }
        public DateTime? LastUpdate { get; set; }
        public bool AtualizaServico { get; set; } = true;
        public bool AtualizaDesktop { get; set; } = true;
        public bool AtualizaMiddleware { get; set; } = true;
    }
}
