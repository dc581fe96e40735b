/*
 * Creates a unique folder under the temp path, points the static FileTools.ConfigFolder at its
 * Configs subfolder and saves a ConfiguracoesAPI whose Service, Desktop and Integrador install
 * folders lie inside it. Since the setting is static, the last folder created serves all code that
 * reads it. Dispose deletes the whole tree.
 */
using AlsaDex.Installer.Entidades;
using AlsaDex.Installer.BLL;

namespace AlsaDex.Tests.Installer
{
    /// <summary>
    /// A temporary folder holding Configs/ConfiguracoesAPI.json whose install folders lie inside it.
    /// </summary>
    public sealed class PastaTemporaria : IDisposable
    {
        public string Raiz { get; } = Path.Combine(Path.GetTempPath(), "alsadex-" + Guid.NewGuid().ToString("N"));
        public ConfiguracoesAPI Configuracoes { get; }

        public PastaTemporaria(string baseUri = null)
        {
            FileTools.ConfigFolder = Path.Combine(Raiz, "Configs");
            Directory.CreateDirectory(FileTools.ConfigFolder);
            Configuracoes = new ConfiguracoesAPI
            {
                InstallerServiceDirectory = Path.Combine(Raiz, "Service"),
                InstallerDesktopDirectory = Path.Combine(Raiz, "Desktop"),
                InstallerMiddlewareDirectory = Path.Combine(Raiz, "Integrador"),
            };
            if (baseUri != null) Configuracoes.BaseUri = baseUri;
            Assert.True(new ConfiguracoesBLL().Save(Configuracoes));
        }

        public void Dispose()
        {
            // Errors are swallowed, so a file still held open leaves the folder behind instead of
            // failing the test.
            try { Directory.Delete(Raiz, true); } catch { }
        }
    }
}
