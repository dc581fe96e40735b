/*
 * Checks that pbServiceConfigExist, shown during the first load when Service/Configs holds any
 * file, is visible and still belongs to the form's thread. One stray Outra.json is enough to
 * trigger it. InvokeRequired being false means the control's handle was made on the window thread.
 */
using System.Windows.Forms;
using AlsaDex.Installer.WinForms;
using AlsaDex.Tests.Installer;
using static AlsaDex.Tests.Installer.Janelas;

namespace AlsaDex.Tests.Janela
{
    public class IconesTests
    {
        [Fact]
        public void Inicio_IconeDeConfiguracoesDoServicoNaThreadDaJanela()
        {
            using var pasta = new PastaTemporaria("http://127.0.0.1:9/");
            string configs = Path.Combine(pasta.Raiz, "Service", "Configs");
            Directory.CreateDirectory(configs);
            File.WriteAllText(Path.Combine(configs, "Outra.json"), "{}");
            NaJanela(() =>
            {
                var form = new frmInstalador();
                try
                {
                    MostraEEspera(form);
                    var icone = Campo<Control>(form, "pbServiceConfigExist");
                    // Shown from the scan's thread: its window must still belong to the window's thread, or it never paints.
                    Assert.True(icone.Visible);
                    Assert.False(icone.InvokeRequired);
                }
                finally
                {
                    form.Close();
                    form.Dispose();
                }
            });
        }
    }
}
