/*
 * Drives the installer window frmInstalador end to end on the shared window thread from Janelas.
 * Each test makes a temporary settings folder, opens the form through NoInstalador, fills its
 * private text boxes and calls its private click handlers by reflection. It then reads the saved
 * Comunicacao.json back through the repository classes, or checks lblMsg and the buttons'
 * tooltips. Download and install jobs count as over once the progress picture pbGif is hidden.
 * Settings must be written before the form is created, since later files show up only after a
 * reload.
 */
using System.Diagnostics;
using System.Windows.Forms;
using AlsaDex.Installer.BLL;
using AlsaDex.Installer.WinForms;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Selvatro.AlsaDex.Controls;
using static AlsaDex.Tests.Installer.Janelas;

namespace AlsaDex.Tests.Installer
{
    public class InstaladorFormTests
    {
        // Nothing listens on the discard port: the web lists come back empty at once.
        const string SemServidor = "http://127.0.0.1:9/";

        /// <summary>
        /// Campo reads the private field by reflection and casts it, so a wrong name ends in a
        /// NullReferenceException and a wrong type in an InvalidCastException.
        /// </summary>
        static SelvatroTextBox Texto(Form form, string nome) => Campo<SelvatroTextBox>(form, nome);

        static void Fecha(Form form)
        {
            // Every test's form lives on the same window thread, so closing and disposing here
            // keeps one test's window from staying open into the next.
            form.Close();
            form.Dispose();
        }

        /// <summary>Writes the three apps' Comunicacao.json as the installed apps would have them.</summary>
        static void SalvaConfiguracoes(int portaCLP, int portaDesktop, int portaIntegrador)
        {
            // Assigning the property back is the only call here that can store the Service and
            // Desktop changes; Integrador saves through SalvarComunicacao, whose result is
            // asserted.
            var servico = new RepoConfigService(true);
            var comunicacao = servico.Comunicacao;
            comunicacao.CLPConexao.IP = "127.0.0.1";
            comunicacao.CLPConexao.Porta = portaCLP;
            servico.Comunicacao = comunicacao;
            var desktop = new RepoConfigDesktop(true);
            var comunicacaoDesktop = desktop.Comunicacao;
            comunicacaoDesktop.SocketServerConfig.Port = portaDesktop;
            desktop.Comunicacao = comunicacaoDesktop;
            var integrador = new RepoConfigIntegrador(true);
            integrador.Comunicacao.SocketServerConfig.Port = portaIntegrador;
            Assert.True(integrador.SalvarComunicacao());
        }

        /// <summary>
        /// Opens the installer on the settings of a temporary folder (<paramref name="antes"/> may
        /// write some first), lets <paramref name="usa"/> work in it, then closes it.
        /// </summary>
        static void NoInstalador(Action<frmInstalador, PastaTemporaria> usa, Action antes = null)
        {
            // The folder is disposed, and so deleted, only after the form has closed, and antes
            // runs after FileTools.ConfigFolder points into it, so whatever antes writes lands in
            // this folder.
            using var pasta = new PastaTemporaria(SemServidor);
            antes?.Invoke();
            NoInstalador(form => usa(form, pasta));
        }

        /// <summary>Opens the installer on the current settings, lets <paramref name="usa"/> work in it, then closes it.</summary>
        static void NoInstalador(Action<frmInstalador> usa)
        {
            // NaJanela blocks until the action has run on the window thread and rethrows any
            // assertion failure on the test's thread.
            NaJanela(() =>
            {
                var form = new frmInstalador();
                try
                {
                    // Waits until Shown has fired and pbGif is hidden, so usa starts after the
                    // form's first load.
                    MostraEEspera(form);
                    usa(form);
                }
                finally
                {
                    // In finally so that a failed assertion still closes the form.
                    Fecha(form);
                }
            });
        }

        /// <summary>Clicks the window's button <paramref name="nome"/> and waits until its job is over.</summary>
        static void Clica(Form form, string nome)
        {
            var botao = Campo<Button>(form, nome);
            // PerformClick raises no Click on a disabled button, so without this check the wait
            // below would time out with a less clear message.
            Assert.True(botao.Enabled, nome + " desabilitado");
            botao.PerformClick();
            // Waits up to the default 15 s. On timeout, the failure reports lblMsg's text, which
            // usually tells why the job stopped.
            Assert.True(Espera(() => !Campo<Control>(form, "pbGif").Visible), Mensagem(form));
        }

        static string Mensagem(Form form) => Campo<Control>(form, "lblMsg").Text;

        /// <summary>
        /// Tooltips come from the one ToolTipForAll shared by all SelvatroForm windows, not from
        /// the form itself.
        /// </summary>
        static string Dica(Form form, string nome) => SelvatroForm.ToolTipForAll.GetToolTip(Campo<Control>(form, nome));

        [Fact]
        public void Inicio_HostMostraInstaladorComAsConfiguracoesSalvas()
        {
            // Program is looked up by name. The first step it runs is ConfiguracoesIniciais,
            // before the temporary folder exists, and CreateHostBuilder gets a single null
            // argument.
            var program = typeof(frmInstalador).Assembly.GetType("AlsaDex.Installer.WinForms.Program");
            program.GetMethod("ConfiguracoesIniciais").Invoke(null, null);
            using var pasta = new PastaTemporaria(SemServidor);
            SalvaConfiguracoes(5020, 8088, 9099);

            using var host = ((IHostBuilder)program.GetMethod("CreateHostBuilder").Invoke(null, [null])).Build();
            NaJanela(() =>
            {
                // The form comes from the host's container, so this checks that the registration
                // builds a window that loads saved settings.
                var form = host.Services.GetRequiredService<frmInstalador>();
                try
                {
                    MostraEEspera(form);
                    Assert.True(form.Visible);
                    // SalvaConfiguracoes(5020, 8088, 9099) sends the CLP port to txtCLPPort, the
                    // Desktop port to txtServicePort and the Integrador port to txtServicePort2.
                    Assert.Equal("127.0.0.1", Texto(form, "txtCLPAddress").Text);
                    Assert.Equal("5020", Texto(form, "txtCLPPort").Text);
                    Assert.Equal("8088", Texto(form, "txtServicePort").Text);
                    Assert.Equal("9099", Texto(form, "txtServicePort2").Text);
                }
                finally
                {
                    Fecha(form);
                }
            });
        }

        [Fact]
        public void Servico_SalvaComunicacao()
        {
            NoInstalador((form, pasta) =>
            {
                Texto(form, "txtCLPAddress").Text = "::1";
                Texto(form, "txtCLPPort").Text = "5021";
                Texto(form, "txtListeningPort").Text = "7980";
                Texto(form, "txtNomeUnidade").Text = "Usina 1";
                Texto(form, "txtMqttID").Text = "42";
                Campo<CheckBox>(form, "chkUsaMqtt").Checked = true;
                // The handler is called directly with the button as sender. The asserts right
                // after show that this save finishes before Chama returns.
                Chama(form, "btnServiceConfigSave_Click", Campo<Control>(form, "btnServiceSave"));

                Assert.Equal("Configurações salvas com sucesso.", Campo<Control>(form, "lblMsg").Text);
                Assert.True(File.Exists(Path.Combine(pasta.Raiz, "Service", "Configs", "Comunicacao.json")));
                var lido = new RepoConfigService().Comunicacao;
                Assert.Equal("::1", lido.CLPConexao.IP);
                Assert.Equal(5021, lido.CLPConexao.Porta);
                Assert.Equal(7980, lido.SocketServerConfig.Port);
                // The MQTT ID text "42" is stored as the string Painel, and the unit name goes to
                // both NomeCliente fields.
                Assert.Equal("42", lido.Mqtt.Painel);
                Assert.True(lido.Mqtt.UsaMqtt);
                Assert.Equal("Usina 1", lido.Mqtt.NomeCliente);
                Assert.Equal("Usina 1", lido.SocketServerConfig.NomeCliente);
            });
        }

        [Theory]
        [InlineData("txtCLPPort", "abc", "Apenas números são aceitos no campo Porta.")]
        [InlineData("txtCLPAddress", "999.1.1.1", "Digite um IP válido.")]
        [InlineData("txtListeningPort", "79x", "Apenas números são aceitos no campo Listening Port.")]
        public void Servico_RecusaCampoInvalido(string campo, string valor, string erro)
        {
            NoInstalador((form, pasta) =>
            {
                // The file was written by the antes action below, so there is a version to compare
                // against.
                var antes = File.ReadAllText(Path.Combine(pasta.Raiz, "Service", "Configs", "Comunicacao.json"));
                Texto(form, "txtCLPAddress").Text = "127.0.0.1";
                Texto(form, campo).Text = valor;
                using (var respostas = new Respostas(DialogResult.OK))
                {
                    Chama(form, "btnServiceConfigSave_Click", Campo<Control>(form, "btnServiceSave"));
                    // Respostas answers OK. Exactly one box must open, carrying the field's own
                    // error text.
                    Assert.Equal(erro, Assert.Single(respostas.Textos));
                }
                // An unchanged file shows the save stopped at validation, before anything was
                // written.
                Assert.Equal(antes, File.ReadAllText(Path.Combine(pasta.Raiz, "Service", "Configs", "Comunicacao.json")));
            }, () =>
            {
                var salvo = new RepoConfigService(true);
                // Reading the settings and assigning them back writes Comunicacao.json, so the
                // test starts with the file on disk.
                salvo.Comunicacao = salvo.Comunicacao;
            });
        }

        /// <summary>
        /// A non-numeric MQTT ID asks whether it is only a test: Yes keeps "teste" as Painel, No
        /// saves nothing there, and the null that may result is compared as "".
        /// </summary>
        [Theory]
        [InlineData(DialogResult.Yes, "teste")]
        [InlineData(DialogResult.No, "")]
        public void Servico_MqttNaoNumerico_PerguntaSeEApenasTeste(DialogResult resposta, string painelSalvo)
        {
            NoInstalador((form, pasta) =>
            {
                Texto(form, "txtCLPAddress").Text = "127.0.0.1";
                Campo<CheckBox>(form, "chkUsaMqtt").Checked = true;
                Texto(form, "txtMqttID").Text = "teste";
                using (var respostas = new Respostas(resposta))
                {
                    Chama(form, "btnServiceConfigSave_Click", Campo<Control>(form, "btnServiceSave"));
                    // Only the first box is checked, so further boxes after the answer do not fail
                    // the test.
                    Assert.Equal("Esse é apenas para teste?", respostas.Textos[0]);
                }
                Assert.Equal(painelSalvo, new RepoConfigService().Comunicacao.Mqtt.Painel ?? "");
            });
        }

        [Fact]
        public void Desktop_SalvaComunicacaoComAEscolhaDoCombo()
        {
            NoInstalador((form, pasta) =>
            {
                Texto(form, "txtServiceHost").Text = "127.0.0.1";
                Texto(form, "txtServicePort").Text = "7981";
                // The user opens the list and picks "Sim".
                var combo = Campo<MyComboBox>(form, "cmbPermiteProduzir");
                // Espera with a condition that never holds just pumps messages for 300 ms, letting
                // the open list draw before the value is chosen and the list is closed, as a user
                // would.
                combo.DroppedDown = true;
                Espera(() => false, 300);
                combo.SelectedValue = (int)SimNao.Sim;
                combo.DroppedDown = false;
                Chama(form, "btnDesktopSave_Click", Campo<Control>(form, "btnDesktopSave"));

                Assert.Equal("Configurações de Desktop salvas com sucesso.", Campo<Control>(form, "lblMsg").Text);
                var lido = new RepoConfigDesktop().Comunicacao;
                Assert.Equal("127.0.0.1", lido.SocketServerConfig.Host);
                Assert.Equal(7981, lido.SocketServerConfig.Port);
                Assert.True(lido.Local.HabilitaProduzir);
                // NomeCliente is built from the app name and the machine name, not typed by the
                // user.
                Assert.Equal("Desktop: " + Environment.MachineName, lido.SocketServerConfig.NomeCliente);
            });
        }

        [Fact]
        public void Integrador_SalvaComunicacao()
        {
            NoInstalador((form, pasta) =>
            {
                Texto(form, "txtServiceHost2").Text = "::1";
                Texto(form, "txtServicePort2").Text = "7982";
                Chama(form, "btnIntegradorSave_Click", Campo<Control>(form, "btnIntegradorSave"));

                Assert.Equal("Configurações de Integrador salvas com sucesso.", Campo<Control>(form, "lblMsg").Text);
                var lido = new RepoConfigIntegrador().Comunicacao;
                Assert.Equal("::1", lido.SocketServerConfig.Host);
                Assert.Equal(7982, lido.SocketServerConfig.Port);
                Assert.Equal("Integrador: " + Environment.MachineName, lido.SocketServerConfig.NomeCliente);
            });
        }

        [Fact]
        public void Recarregar_CadaPainelLeOArquivoDeNovo()
        {
            NoInstalador((form, pasta) =>
            {
                // The files change after the form has loaded, so the boxes keep the old values
                // until a reload.
                SalvaConfiguracoes(6001, 6002, 6003);

                // All three reload buttons share one handler, which must tell the panels apart by
                // sender, since each call refreshes only its own panel's box.
                Chama(form, "btnRecarregarConfig_Click", Campo<Control>(form, "btnRecarregarConfig"));
                Chama(form, "btnRecarregarConfig_Click", Campo<Control>(form, "btnReloadDesktopConfig"));
                Chama(form, "btnRecarregarConfig_Click", Campo<Control>(form, "btnReloadMiddleConfig"));

                Assert.Equal("6001", Texto(form, "txtCLPPort").Text);
                Assert.Equal("6002", Texto(form, "txtServicePort").Text);
                Assert.Equal("6003", Texto(form, "txtServicePort2").Text);
            });
        }

        [Fact]
        public void PortaDeEscuta_CopiadaParaAsPortasDosClientes()
        {
            NoInstalador((form, pasta) =>
            {
                var escuta = Texto(form, "txtListeningPort");
                escuta.Text = "797";
                // KeyPress comes before the typed "9" reaches the box.
                Chama(form, "txtListeningPort_KeyPress", escuta, new KeyPressEventArgs('9'));
                escuta.Text = "7979";

                // The copy shows up only after messages are pumped, so txtServicePort is polled.
                // txtServicePort2 must match once it does.
                Assert.True(Espera(() => Texto(form, "txtServicePort").Text == "7979"));
                Assert.Equal("7979", Texto(form, "txtServicePort2").Text);
            });
        }

        [Fact]
        public void Servico_VerificaBaixaInstalaAtualizaConfiguraEReinicia()
        {
            // ServeAuxiliar puts the elevated helper on the server before the form opens. Archives
            // are served later so that the first load finds none.
            using var teste = new ServidorDeTeste();
            teste.ServeAuxiliar();
            string servico = teste.Pasta.Configuracoes.InstallerServiceDirectory, exe = Path.Combine(servico, "AlsaDex.exe");
            NoInstalador(form =>
            {
                Assert.Equal("Nenhuma versão disponível.", Dica(form, "btnServiceDownload"));
                teste.Serve("File", "AlsaDex.Service.7z");
                teste.Serve("Configs", "AlsaDex.Service.Configs.7z");
                // Clicking refresh makes the window read the server's list again and update the
                // download tooltip.
                Clica(form, "btnVerificaWeb");
                Assert.Equal("Versão disponível: 1.2.3.4", Dica(form, "btnServiceDownload"));

                Clica(form, "btnServiceDownload");
                Assert.True(File.Exists(Path.Combine(servico, "AlsaDex.Service.7z")));
                Clica(form, "btnServiceInstaller");
                Assert.Equal("Serviço AlsaDex.Service.7z instalado e iniciado.", Mensagem(form));
                Assert.True(File.Exists(exe));
                // The helper records registered services in Configs/UAC/servicos.json. Name and
                // state are matched as raw JSON text.
                string servicos = File.ReadAllText(Path.Combine(teste.Pasta.Raiz, "Configs", "UAC", "servicos.json"));
                Assert.Contains("\"Nome\":\"AlsaDex\"", servicos);
                Assert.Contains("\"Estado\":\"Running\"", servicos);

                // Installed already: stopped, extracted again and started, not registered twice.
                File.Delete(exe);
                Clica(form, "btnServiceInstaller");
                Assert.Equal("Serviço AlsaDex.Service.7z instalado e iniciado.", Mensagem(form));
                Assert.True(File.Exists(exe));

                Clica(form, "btnServiceConfigDownload");
                Clica(form, "btnServiceConfigInstaller");
                // The config archive is extracted into the Configs subfolder of the service
                // folder.
                Assert.True(File.Exists(Path.Combine(servico, "Configs", "AlsaDex.exe")));

                // Refreshed, the window finds the installed service and the archive it keeps.
                Clica(form, "btnVerificaWeb");
                Assert.Equal("Já há uma cópia do aplicativo no local. Versão 1.2.3.4", Dica(form, "pbServiceExist"));
                Assert.Equal("Instalador do serviço local: 1.2.3.4", Dica(form, "btnServiceInstaller"));
                Clica(form, "btnServiceRestart");
                Assert.StartsWith("Serviço reiniciado com sucesso às", Dica(form, "btnServiceRestart"));
            });
        }

        /// <summary>
        /// Desktop and Integrador go through the same download and install path. They differ only
        /// in the Startup shortcut, made only for Integrador.
        /// </summary>
        [Fact]
        public void DesktopEIntegrador_BaixaEncerraOExecutavelInstalaECriaAtalho()
        {
            using var teste = new ServidorDeTeste();
            teste.ServeAuxiliar();
            teste.Serve("File", "AlsaDex.Desktop.7z");
            teste.Serve("File", "AlsaDex.Integrador.7z");
            string atalhos = Path.Combine(teste.Pasta.Raiz, "Configs", "UAC");
            NoInstalador(form =>
            {
                foreach (var (app, pasta, iniciaComWindows) in new[] { ("Desktop", teste.Pasta.Configuracoes.InstallerDesktopDirectory, false), ("Integrador", teste.Pasta.Configuracoes.InstallerMiddlewareDirectory, true) })
                {
                    Assert.Equal("Versão disponível: 1.2.3.4", Dica(form, $"btn{app}Download"));
                    Clica(form, $"btn{app}Download");
                    Assert.True(File.Exists(Path.Combine(pasta, $"AlsaDex.{app}.7z")));

                    // A running program in place of the installed executable.
                    string exe = Path.Combine(pasta, "AlsaDex.exe");
                    // A copy of sleep runs for 30 s as AlsaDex.exe. The install must end it within
                    // 5 s to replace the file.
                    File.Copy("/bin/sleep", exe);
                    using var rodando = Process.Start(new ProcessStartInfo(exe, "30") { UseShellExecute = false });
                    try
                    {
                        Clica(form, $"btn{app}Installer");
                        Assert.True(rodando.WaitForExit(5000));
                    }
                    finally
                    {
                        // Kills the process if the install left it running, so the temporary
                        // folder can still be deleted.
                        if (!rodando.HasExited)
                            rodando.Kill();
                    }
                    Assert.Equal($"Aplicativo AlsaDex.{app}.7z instalado.", Mensagem(form));
                    // The new length shows that the running copy was replaced by the file
                    // extracted from the archive.
                    Assert.Equal(3072, new FileInfo(exe).Length);
                    // The desktop shortcut is an .url file that must hold the executable's file
                    // URI.
                    Assert.Contains(new Uri(exe).AbsoluteUri, File.ReadAllText(Path.Combine(atalhos, "AlsaDex.url")));
                    Assert.Equal(iniciaComWindows, File.Exists(Path.Combine(atalhos, "Startup", "AlsaDex.url")));
                }
            });
        }
    }
}
