/*
 * Tests of the installer's configuration window, each run on the tests' UI thread through NaJanela
 * over a PastaTemporaria, reaching private controls and handlers by name through Campo and Chama.
 * Abre shows the window and waits for the loaded message so no field is read before loading ends,
 * and every test closes the form in finally so a failed assertion leaves no window open. Saved
 * values are checked by reading them back through ConfiguracoesBLL or the registry.
 */
using System.Windows.Forms;
using AlsaDex.Installer.BLL;
using AlsaDex.Installer.Entidades;
using AlsaDex.Installer.WinForms;
using Microsoft.Win32;
using Selvatro.AlsaDex.Controls;
using Selvatro.AlsaDex.Controls.Dialogs;
using static AlsaDex.Tests.Installer.Janelas;

namespace AlsaDex.Tests.Installer
{
    public class ConfiguracoesFormTests
    {
        /// <summary>
        /// The per-user Run key, whose values Windows starts at sign-in.
        /// </summary>
        const string Run = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        static frmConfiguracoes Abre()
        {
            var form = new frmConfiguracoes();
            form.Show();
            Assert.True(Espera(() => Campo<Control>(form, "lblMsg").Text == "Configurações carregadas com sucesso."));
            return form;
        }

        [Fact]
        public void PrimeiraExecucao_MostraOsPadroes()
        {
            using var pasta = new PastaTemporaria();
            // Removing the saved file makes the window fall back to defaults, compared here
            // against a freshly built ConfiguracoesAPI.
            File.Delete(Path.Combine(FileTools.ConfigFolder, "ConfiguracoesAPI.json"));
            NaJanela(() =>
            {
                var form = Abre();
                try
                {
                    var padrao = new ConfiguracoesAPI();
                    Assert.Equal(padrao.InstallerServiceDirectory, Campo<SelvatroTextBox>(form, "txtServiceFolder").Text);
                    Assert.Equal(padrao.InstallerMiddlewareDirectory, Campo<SelvatroTextBox>(form, "txtMiddlewareFolder").Text);
                    Assert.Equal(padrao.AtualizaServico, Campo<CheckBox>(form, "chkUpdateService").Checked);
                }
                finally
                {
                    form.Close();
                }
            });
        }

        [Fact]
        public void PastaEscolhidaEAtualizacao_SalvamConfiguracoesAPI()
        {
            using var pasta = new PastaTemporaria("http://127.0.0.1:9/");
            var escolhida = Path.Combine(pasta.Raiz, "Servico2");
            Directory.CreateDirectory(escolhida);
            NaJanela(() =>
            {
                var form = Abre();
                // The user picks the folder in the dialog that "..." opens and presses OK.
                using var usuario = new System.Windows.Forms.Timer { Interval = 50 };
                usuario.Tick += (s, e) =>
                {
                    var dialogo = Application.OpenForms.OfType<FolderSelectionDialog>().FirstOrDefault();
                    if (dialogo is null || !dialogo.Visible) return;
                    usuario.Stop();
                    // Down the dialog's own tree, from the drive that holds the folder.
                    var arvore = Campo<TreeView>(dialogo, "tvFolders");
                    // Among the root nodes whose Tag path prefixes the folder, the longest is the
                    // nearest ancestor to start from.
                    var no = arvore.Nodes.Cast<TreeNode>().Where(n => escolhida.StartsWith((string)n.Tag)).OrderBy(n => ((string)n.Tag).Length).Last();
                    foreach (var parte in escolhida.Substring(((string)no.Tag).Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // Each node is expanded before its children are searched, one part of the
                        // path matched by node text at each step.
                        no.Expand();
                        no = no.Nodes.Cast<TreeNode>().Single(n => n.Text == parte);
                    }
                    arvore.SelectedNode = no;
                    Chama(dialogo, "OkClick", Campo<Control>(dialogo, "btnOk"));
                    // Cancel closes the dialog if OK left it open, so the test never hangs in its
                    // loop.
                    if (dialogo.Visible) Chama(dialogo, "CancelClick", Campo<Control>(dialogo, "btnCancel"));
                };
                using var respostas = new Respostas(DialogResult.OK);
                try
                {
                    usuario.Start();
                    Chama(form, "EscolherPasta_Click", Campo<Control>(form, "btnServiceFolder"));
                    var atualiza = Campo<CheckBox>(form, "chkUpdateDesktop");
                    // Flipping the box must save at once, with no separate save step, since the
                    // file is read back right after.
                    atualiza.Checked = !atualiza.Checked;

                    Assert.Equal(escolhida, Campo<SelvatroTextBox>(form, "txtServiceFolder").Text);
                    var lido = new ConfiguracoesBLL().Get();
                    Assert.Equal(escolhida, lido.InstallerServiceDirectory);
                    Assert.Equal(atualiza.Checked, lido.AtualizaDesktop);
                    // Settings not touched in the window, the desktop folder and BaseUri, must
                    // survive the save unchanged.
                    Assert.Equal(pasta.Configuracoes.InstallerDesktopDirectory, lido.InstallerDesktopDirectory);
                    Assert.Equal("http://127.0.0.1:9/", lido.BaseUri);
                }
                finally
                {
                    form.Close();
                }
            });
        }

        [Fact]
        public void IniciarComWindows_GravaEApagaAChaveRun()
        {
            using var pasta = new PastaTemporaria();
            NaJanela(() =>
            {
                var form = Abre();
                try
                {
                    var alternar = Campo<CheckBox>(form, "tglStartWithWindows");
                    alternar.Checked = true;
                    // Setting Checked does not raise Click, so the test calls the handler itself
                    // with the toggle as sender.
                    Chama(form, "tglStartWithWindows_Click", alternar);
                    using (var chave = Registry.CurrentUser.OpenSubKey(Run))
                        Assert.Equal(Application.ExecutablePath, chave.GetValue("AlsaDex Installer"));

                    alternar.Checked = false;
                    Chama(form, "tglStartWithWindows_Click", alternar);
                    using (var chave = Registry.CurrentUser.OpenSubKey(Run))
                        Assert.Null(chave.GetValue("AlsaDex Installer"));
                }
                finally
                {
                    form.Close();
                }
            });
        }
    }
}
