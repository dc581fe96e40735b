/*
 * Runs an installer screen with three panels: one for the service, one for the desktop app and one
 * for the integrator. From each panel the user can download a package, install it and edit its
 * connection settings. On first show, and again from the check button, GetAllInfos collects local
 * executable data, the web file and config lists and local .7z packages through BLLFiles. It then
 * sets each button's enabled state, tooltip and Tag from what it found, and loads the three saved
 * settings objects into their boxes. Buttons learn which app they act on from their parent panel's
 * Tag string, set in RefinaControles. Long operations run through ExecuteWithGif, which shows the
 * animated line and passes any exception to Error.
 */
using Microsoft.Extensions.Configuration;
using System.Runtime.CompilerServices;
using Selvatro.AlsaDex.Controls;
using AlsaDex.Installer.BLL;
using AlsaDex.Installer.Entidades;
using AlsaDex.Installer.Entidades.DesktopConfig;
using AlsaDex.Installer.Entidades.IntegradorConfig;
using AlsaDex.Installer.Entidades.ServiceConfig;
using Seldabex.Tools;

namespace AlsaDex.Installer.WinForms
{
    public partial class frmInstalador : SelvatroFormRounded
    {
        /// <summary>
        /// The constructor creates files; every path that needs it still checks for null first
        /// and reports through the message label instead of throwing.
        /// </summary>
        private BLLFiles files;
        /// <summary>
        /// One repository per app. Each is read in its Initialize method and written by its Save
        /// button through the Comunicacao property, followed by a check of its Erro flag.
        /// </summary>
        private readonly RepoConfigService repoConfigService;
        private readonly RepoConfigDesktop repoConfigDesktop;
        private readonly RepoConfigIntegrador repoConfigIntegrador;

        /// <summary>
        /// Apps listed on the web by the last GetWebFiles call. Download and install clicks look up
        /// their file here by AppType description, so these clicks only find something after a web
        /// check.
        /// </summary>
        private List<Arquivo> aplicativosNaWeb = [];
        /// <summary>
        /// Config packages listed on the web by the last GetWebConfigFiles call. Of these, only the
        /// Service entry drives a button.
        /// </summary>
        private List<Arquivo> configuracoesNaWeb = [];
        /// <summary>
        /// Executables found locally. AtualizaBotoesLocal uses them to show the "already installed"
        /// icons with their version.
        /// </summary>
        private List<Arquivo> arquivosLocais = [];

        /// <summary>
        /// Working copies of the three settings objects. The Initialize methods replace them with
        /// what the repositories hold, the AtualizaControles methods copy them into the boxes, and
        /// the AtualizaObjeto methods copy the boxes back before saving.
        /// </summary>
        private ComunicacaoService comunicacaoServico = new();
        private ComunicacaoDesktop comunicacaoDesktop = new();
        private ComunicacaoIntegrador comunicacaoIntegrador = new();

        /// <summary>
        /// The slow scan is not started here. It waits for the Shown event, so the window can
        /// appear before any web or disk work begins.
        /// </summary>
        public frmInstalador()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because it writes to controls that only exist once
            // the designer code has built them. It leaves every download and install button dimmed
            // until the scan finds something.
            RefinaControles();

            repoConfigService = new RepoConfigService();
            repoConfigDesktop = new RepoConfigDesktop();
            repoConfigIntegrador = new RepoConfigIntegrador();

            // If no API settings are stored, a default ConfiguracoesAPI is used, so BLLFiles
            // always gets an object. Both its message and error events write into the bottom
            // label.
            files = new BLLFiles(new ConfiguracoesBLL().Get() ?? new ConfiguracoesAPI());
            files.MessageEvent += MessageLabel;
            files.ErroEvent += MessageLabel;

            this.Shown += OnFirstShow;
        }

        /// <summary>
        /// Declared async void because it is an event handler. Exceptions inside GetAllInfos are
        /// already caught by ExecuteWithGif.
        /// </summary>
        async void OnFirstShow(object? sender, EventArgs e)
        {
            //Desabilita o evento para não ser executado novamente.
            this.Shown -= OnFirstShow;

            //Faz o que deseja fazer na primeira vez que a tela aparecer (por exemplo, iniciar algum processo que demore)
            await GetAllInfos();
        }
        /// <summary>
        /// The panel Tags set here are the only link between a clicked button and its app.
        /// btnDownloadApp_Click, btnDownloadConfig_Click, btnAtualiza_Click and
        /// btnRecarregarConfig_Click all read btn.Parent.Tag and compare it with
        /// AppType.GetDescription(). Moving a button out of its panel breaks that lookup.
        /// </summary>
        private void RefinaControles()
        {
            pnlDesktop.Tag = AppType.Desktop.GetDescription();
            pnlIntegrador.Tag = AppType.Integrador.GetDescription();
            pnlServico.Tag = AppType.Service.GetDescription();

            // Everything starts disabled. The scan then enables only what it can back with a web
            // entry or a local file.
            MyButtonEnable(btnDesktopDownload, false);
            MyButtonEnable(btnIntegradorDownload, false);
            MyButtonEnable(btnServiceDownload, false);
            MyButtonEnable(btnServiceConfigDownload, false);

            MyButtonEnable(btnDesktopInstaller, false);
            MyButtonEnable(btnIntegradorInstaller, false);
            MyButtonEnable(btnServiceInstaller, false);
            MyButtonEnable(btnServiceRestart, false);
            MyButtonEnable(btnServiceConfigInstaller, false);

            pbDesktopExist.VisibleEx = false;
            pbIntegradorExist.VisibleEx = false;
            pbServiceExist.VisibleEx = false;
            pbServiceConfigExist.VisibleEx = false;
        }
        /// <summary>
        /// Dims a button as well as disabling it: alpha 255 when enabled, 50 when disabled. Every
        /// enable or disable in this form goes through here, so both properties always change
        /// together.
        /// </summary>
        private void MyButtonEnable(MyButton btn, bool enable)
        {
            btn.Enabled = enable;
            btn.Alpha = (byte)(enable ? 255 : 50);
        }
        /// <summary>
        /// Shared by the first show and the check button. The file lists must be finished before
        /// the panels are loaded, because the Initialize calls run only after AtualizaListaArquivos
        /// has completed inside the same gif wrapper.
        /// </summary>
        private async Task GetAllInfos()
        {
            await ExecuteWithGif(async () =>
            {
                MessageLabel("Buscando todas as informações.");

                // File scan first, then the saved settings of the service, desktop and integrator
                // panels, in that order.
                await AtualizaListaArquivos();
                InitializeService();
                InitializeDesktop();
                InitializeIntegrador();
            });

        }
        /// <summary>
        /// Order of steps: local executables, then the web lists, then the local .7z packages, then
        /// the button states. AtualizaBotoes runs last so the icons reflect the freshly filled
        /// lists.
        /// </summary>
        private async Task AtualizaListaArquivos()
        {
            MessageLabel("Atualizando lista de arquivos ...");

            // Cleared before the null check, so an uninitialized file manager leaves the list
            // empty rather than stale.
            arquivosLocais.Clear();

            if (files == null)
            {
                MessageLabel("Gerenciador de arquivos não inicializado.");
                return;
            }

            IEnumerable<Arquivo>? locais = await files.DadosDeExecutaveis();
            // A null or empty result simply adds nothing. The list stays empty and the installed
            // icons are hidden later.
            if (locais is not null && locais.Any())
            {
                arquivosLocais.AddRange(locais);
            }
            await VerificaWeb();
            await Verifica7zLocal();
            await AtualizaBotoes();

            MessageLabel("Verificação concluída.");
        }

        /// <summary>
        /// Fetches the app list and then the config list, and refreshes the download buttons at
        /// once, before any local packages are examined.
        /// </summary>
        private async Task VerificaWeb()
        {
            await GetWebFiles();
            await GetWebConfigFiles();
            AtualizaBotoesWeb();
        }
        /// <summary>
        /// Web buttons first, then the local icons. AtualizaBotoesWeb already ran in VerificaWeb,
        /// so calling it again here gives the same result from the same lists.
        /// </summary>
        private async Task AtualizaBotoes()
        {
            AtualizaBotoesWeb();
            await AtualizaBotoesLocal();
        }
        /// <summary>
        /// Each AppType takes the first matching local executable found by Find. If several exist,
        /// only the first one's version shows in the tooltip.
        /// </summary>
        private async Task AtualizaBotoesLocal()
        {
            var localService = arquivosLocais.Find(m => m.AppType == AppType.Service);
            var localDesktop = arquivosLocais.Find(m => m.AppType == AppType.Desktop);
            var localIntegrador = arquivosLocais.Find(m => m.AppType == AppType.Integrador);

            // The restart button follows the presence of a local service executable only. Desktop
            // and integrator have no restart.
            if (localService == null)
            {
                pbServiceExist.VisibleEx = false;
                MyButtonEnable(btnServiceRestart, false);
            }
            else
            {
                pbServiceExist.VisibleEx = true;
                MyButtonEnable(btnServiceRestart, true);
                SelvatroFormRounded.SetToolTip(pbServiceExist, $"Já há uma cópia do aplicativo no local. Versão {localService.Version}");

                SelvatroFormRounded.SetToolTip(btnServiceRestart, $"Se o serviço estiver instalado, poderá reiniciá-lo por aqui.");
            }


            if (localDesktop == null)
            {
                pbDesktopExist.VisibleEx = false;
            }
            else
            {
                pbDesktopExist.VisibleEx = true;
                SelvatroFormRounded.SetToolTip(pbDesktopExist, $"Já há uma cópia do aplicativo no local. Versão {localDesktop.Version}");
            }


            if (localIntegrador == null)
            {
                pbIntegradorExist.VisibleEx = false;
            }
            else
            {
                pbIntegradorExist.VisibleEx = true;
                SelvatroFormRounded.SetToolTip(pbIntegradorExist, $"Já há uma cópia do aplicativo no local. Versão {localIntegrador.Version}");
            }

            // The Configs folder count runs inside Task.Run. For example, three .json files there
            // show the config icon with the tooltip "Há 3 arquivos"; zero files or a missing
            // folder hide it.
            await Task.Run(() =>
            {
                if (files == null)
                {
                    MessageLabel("Gerenciador de arquivos não inicializado.");
                    return;
                }

                // Looks for *.json under the service install directory's Configs subfolder. A null
                // result from ListarArquivos is treated like an empty list.
                List<string>? fileNames = FileTools.ListarArquivos(FileTools.Combina(files.Configuracoes?.InstallerServiceDirectory, "Configs"), "*.json", true)?.ToList();
                if (fileNames != null && fileNames.Count != 0)
                {
                    pbServiceConfigExist.VisibleEx = true;
                    SelvatroFormRounded.SetToolTip(pbServiceConfigExist, $"Há {fileNames.Count} arquivos de configuração na pasta do aplicativo.");
                }
                else
                {
                    pbServiceConfigExist.VisibleEx = false;
                }
            });
        }
        /// <summary>
        /// Each download button is enabled exactly when the web list holds an entry of its AppType.
        /// Its tooltip shows that entry's version or says none is available. The config download
        /// button follows configuracoesNaWeb instead, and only for Service.
        /// </summary>
        private void AtualizaBotoesWeb()
        {
            Arquivo? arqService = aplicativosNaWeb.Find(m => m.AppType == AppType.Service);
            if (arqService != null)
            {
                MyButtonEnable(btnServiceDownload, true);
                SelvatroFormRounded.SetToolTip(btnServiceDownload, $"Versão disponível: {arqService.Version}");
            }
            else
            {
                MyButtonEnable(btnServiceDownload, false);
                SelvatroFormRounded.SetToolTip(btnServiceDownload, $"Nenhuma versão disponível.");
            }

            Arquivo? desktop = aplicativosNaWeb.Find(m => m.AppType == AppType.Desktop);
            if (desktop != null)
            {
                MyButtonEnable(btnDesktopDownload, true);
                SelvatroFormRounded.SetToolTip(btnDesktopDownload, $"Versão disponível: {desktop.Version}");
            }
            else
            {
                MyButtonEnable(btnDesktopDownload, false);
                SelvatroFormRounded.SetToolTip(btnDesktopDownload, $"Nenhuma versão disponível.");
            }

            Arquivo? middle = aplicativosNaWeb.Find(m => m.AppType == AppType.Integrador);
            if (middle != null)
            {
                MyButtonEnable(btnIntegradorDownload, true);
                SelvatroFormRounded.SetToolTip(btnIntegradorDownload, $"Versão disponível: {middle.Version}");
            }
            else
            {
                MyButtonEnable(btnIntegradorDownload, false);
                SelvatroFormRounded.SetToolTip(btnIntegradorDownload, $"Nenhuma versão disponível.");
            }

            Arquivo? arqServiceConfig = configuracoesNaWeb.Find(m => m.AppType == AppType.Service);
            if (arqServiceConfig != null)
            {
                MyButtonEnable(btnServiceConfigDownload, true);
                SelvatroFormRounded.SetToolTip(btnServiceConfigDownload, $"Arquivos de configuração disponíveis.");
            }
            else
            {
                MyButtonEnable(btnServiceConfigDownload, false);
                SelvatroFormRounded.SetToolTip(btnServiceConfigDownload, $"Arquivos de configuração indisponíveis.");
            }
        }
        /// <summary>
        /// Clears the list and disables the three app download buttons before fetching. If the
        /// fetch returns nothing, they stay disabled until the next check.
        /// </summary>
        private async Task GetWebFiles()
        {
            aplicativosNaWeb.Clear();
            MyButtonEnable(btnDesktopDownload, false);
            MyButtonEnable(btnIntegradorDownload, false);
            MyButtonEnable(btnServiceDownload, false);
            if (files == null)
            {
                MessageLabel("Gerenciador de arquivos não inicializado.");
                return;
            }

            IEnumerable<Arquivo>? dados = await files.GetWebFileListAsync();
            // The timestamp is set as soon as the call returns, even when the list is null or
            // empty. It records when the check ran, not whether it found anything.
            lblWebCheck.Text = $"Última verificação: {DateTime.Now}";
            if (dados is null || !dados.Any())
            {
                return;
            }
            aplicativosNaWeb.AddRange(dados);
        }
        /// <summary>
        /// Same pattern as GetWebFiles for the config list, but it leaves the timestamp label
        /// untouched.
        /// </summary>
        private async Task GetWebConfigFiles()
        {
            configuracoesNaWeb.Clear();
            MyButtonEnable(btnServiceConfigDownload, false);
            if (files == null)
            {
                MessageLabel("Gerenciador de arquivos não inicializado.");
                return;
            }

            IEnumerable<Arquivo>? dados = await files.GetWebConfigListAsync();
            if (dados is null || !dados.Any())
            {
                return;
            }
            configuracoesNaWeb.AddRange(dados);
        }

        /// <summary>
        /// Checks one local package and, if it is usable, points the matching install button at it.
        /// The file must exist and GetExe7zMetadata must return metadata; otherwise only a message
        /// is shown and the button keeps its previous state. The Arquivo stored in Tag is the one
        /// built by the caller, holding the path and AppType. The metadata object only supplies the
        /// version for the tooltip.
        /// </summary>
        private async Task Verifica7zLocal(Arquivo arquivo)
        {
            if (files == null)
            {
                MessageLabel("Gerenciador de arquivos não inicializado.");
                return;
            }
            string? fullFileName = files.FullFileName7z(arquivo);
            if (string.IsNullOrEmpty(fullFileName) || !FileTools.ArquivoExiste(fullFileName))
            {
                MessageLabel($"Erro ao localizar o arquivo {arquivo.Name}.");
                return;
            }

            Arquivo? arquivoLocal = await files.GetExe7zMetadata(fullFileName);
            if (arquivoLocal is null)
            {
                MessageLabel($"Erro ao localizar o arquivo {arquivo.Name}.");
                return;
            }

            if (arquivo.AppType == AppType.Service)
            {
                // A Service package whose file name contains "Config" in any case goes to the
                // config installer; any other Service package goes to the service installer. For
                // example, "ServiceConfig_base.7z" enables btnServiceConfigInstaller. When
                // NomeArquivo returns null, Convert.ToBoolean on the null nullable gives false, so
                // the package is treated as an app installer.
                if (Convert.ToBoolean(FileTools.NomeArquivo(arquivo.Name)?.Contains("Config", StringComparison.OrdinalIgnoreCase)))
                {
                    MyButtonEnable(btnServiceConfigInstaller, true);
                    btnServiceConfigInstaller.Tag = arquivo;
                    SelvatroFormRounded.SetToolTip(btnServiceConfigInstaller, $"Extrai, substituindo se for o caso, as configurações básicas do serviço.");
                }
                else
                {
                    MyButtonEnable(btnServiceInstaller, true);
                    btnServiceInstaller.Tag = arquivo;
                    SelvatroFormRounded.SetToolTip(btnServiceInstaller, $"Instalador do serviço local: {arquivoLocal.Version}");
                }
            }
            else if (arquivo.AppType == AppType.Desktop)
            {
                MyButtonEnable(btnDesktopInstaller, true);
                btnDesktopInstaller.Tag = arquivo;

                SelvatroFormRounded.SetToolTip(btnDesktopInstaller, $"Instalador do Desktop local: {arquivoLocal.Version}");
            }
            else if (arquivo.AppType == AppType.Integrador)
            {
                MyButtonEnable(btnIntegradorInstaller, true);
                btnIntegradorInstaller.Tag = arquivo;

                SelvatroFormRounded.SetToolTip(btnIntegradorInstaller, $"Instalador do Integrador local: {arquivoLocal.Version}");
            }
        }
        /// <summary>
        /// Resets all four install buttons and their Tags, then rescans the package folders in this
        /// order: integrator, desktop, service, service Configs. Within each folder every package
        /// overwrites the Tag, so the last valid file listed wins. For example, with two desktop
        /// packages the button ends up pointing at the second.
        /// </summary>
        private async Task Verifica7zLocal()
        {
            MyButtonEnable(btnDesktopInstaller, false);
            MyButtonEnable(btnIntegradorInstaller, false);
            MyButtonEnable(btnServiceInstaller, false);
            MyButtonEnable(btnServiceConfigInstaller, false);
            // The Tag reset is marshalled to the UI thread when this runs elsewhere. On the UI
            // thread it is done directly.
            if (InvokeRequired)
            {
                Invoke(() =>
                {
                    btnServiceInstaller.Tag = null;
                    btnDesktopInstaller.Tag = null;
                    btnIntegradorInstaller.Tag = null;
                    btnServiceConfigInstaller.Tag = null;
                });
            }
            else
            {
                btnServiceInstaller.Tag = null;
                btnDesktopInstaller.Tag = null;
                btnIntegradorInstaller.Tag = null;
                btnServiceConfigInstaller.Tag = null;
            }

            if (files == null)
            {
                MessageLabel("Gerenciador de arquivos não inicializado.");
                return;
            }

            List<string>? middle = FileTools.ListarArquivos(files.Configuracoes?.InstallerMiddlewareDirectory, "*.7z", true)?.ToList();
            if (middle != null && middle.Count != 0)
            {
                foreach (string item in middle)
                {
                    Arquivo arquivo = new()
                    { AppType = AppType.Integrador, Name = item };
                    await Verifica7zLocal(arquivo);
                }
            }

            List<string>? desktop = FileTools.ListarArquivos(files.Configuracoes?.InstallerDesktopDirectory, "*.7z", true)?.ToList();
            if (desktop != null && desktop.Count != 0)
            {
                foreach (string item in desktop)
                {
                    Arquivo arquivo = new()
                    { AppType = AppType.Desktop, Name = item };
                    await Verifica7zLocal(arquivo);
                }
            }

            List<string>? service = FileTools.ListarArquivos(files.Configuracoes?.InstallerServiceDirectory, "*.7z", true)?.ToList();
            if (service != null && service.Count != 0)
            {
                foreach (string item in service)
                {
                    Arquivo arquivo = new()
                    { AppType = AppType.Service, Name = item };
                    await Verifica7zLocal(arquivo);
                }
            }

            // Packages in the Configs subfolder are also tagged Service. Only a name containing
            // "Config" sends them to the config installer through the check above.
            List<string>? serviceConfig = FileTools.ListarArquivos(FileTools.Combina(files?.Configuracoes?.InstallerServiceDirectory, "Configs"), "*.7z", true)?.ToList();
            if (serviceConfig != null && serviceConfig.Count != 0)
            {
                foreach (string item in serviceConfig)
                {
                    Arquivo arquivo = new()
                    { AppType = AppType.Service, Name = item };
                    await Verifica7zLocal(arquivo);
                }
            }
        }


        /// <summary>
        /// tagType is the panel's AppType description, and the config entry is matched against the
        /// same description. Only a successful Service download changes a button: it enables the
        /// config installer and stores the downloaded entry in its Tag. For other types only the
        /// success message appears.
        /// </summary>
        private async Task DownloadConfig(string tagType)
        {
            if (string.IsNullOrEmpty(tagType))
                return;

            if (files == null)
            {
                MessageLabel("Gerenciador de arquivos não inicializado.");
                return;
            }
            Arquivo? arq = configuracoesNaWeb.Find(m => m.AppType.GetDescription() == tagType);
            if (arq is not null)
            {
                // A null file name means the download or save did not complete. In that case no
                // message is shown here, since BLLFiles reports through its events.
                string? fileName = await files.DownloadAndSaveConfigsAsync(arq);
                if (fileName != null)
                {
                    MessageLabel($"Download do arquivo {arq.Name} concluído com sucesso.");
                    if (arq.AppType == AppType.Service)
                    {
                        MyButtonEnable(btnServiceConfigInstaller, true);
                        SelvatroFormRounded.SetToolTip(btnServiceConfigInstaller, $"Descompacta, substituindo, as configurações básicas do serviço.");

                        btnServiceConfigInstaller.Tag = arq;
                    }
                }
            }
        }
        /// <summary>
        /// Downloads the app listed on the web for the panel's type. On success it enables that
        /// type's install button with the web version in its tooltip, but leaves the button's Tag
        /// as it was.
        /// </summary>
        private async Task DownloadApp(string tagType)
        {
            if (string.IsNullOrEmpty(tagType))
                return;

            if (files == null)
            {
                MessageLabel("Gerenciador de arquivos não inicializado.");
                return;
            }

            Arquivo? arq = aplicativosNaWeb.Find(m => m.AppType.GetDescription() == tagType);
            if (arq is not null)
            {
                string? fileName = await files.DownloadAndSaveAppAsync(arq);
                if (fileName != null)
                {
                    MessageLabel($"Download do arquivo {arq.Name} concluído com sucesso.");
                    if (arq.AppType == AppType.Service)
                    {
                        MyButtonEnable(btnServiceInstaller, true);
                        SelvatroFormRounded.SetToolTip(btnServiceInstaller, $"Instalador do serviço: {arq.Version}");
                    }
                    else if (arq.AppType == AppType.Desktop)
                    {
                        MyButtonEnable(btnDesktopInstaller, true);
                        SelvatroFormRounded.SetToolTip(btnDesktopInstaller, $"Instalador do Desktop: {arq.Version}");
                    }
                    else if (arq.AppType == AppType.Integrador)
                    {
                        MyButtonEnable(btnIntegradorInstaller, true);
                        SelvatroFormRounded.SetToolTip(btnIntegradorInstaller, $"Instalador do Integrador: {arq.Version}");
                    }
                }
            }
        }

        /// <summary>
        /// Shared by the three panel download buttons. The panel Tag set in RefinaControles decides
        /// which app is downloaded.
        /// </summary>
        private async void btnDownloadApp_Click(object sender, EventArgs e)
        {
            if (sender is not Button btn)
                return;

            if (btn.Parent?.Tag is not string tag)
            {
                MessageLabel("Não consegui definir o tipo de aplicativo.");
                return;
            }

            await ExecuteWithGif(async () =>
            {
                await DownloadApp(tag);
            });
        }
        /// <summary>
        /// Wired only to the service panel's config download button, so tag is in practice the
        /// Service description.
        /// </summary>
        private async void btnDownloadConfig_Click(object sender, EventArgs e)
        {
            if (sender is not Button btn)
                return;

            if (btn.Parent?.Tag is not string tag)
            {
                MessageLabel("Não consegui definir o tipo de aplicativo.");
                return;
            }

            await ExecuteWithGif(async () =>
            {
                await DownloadConfig(tag);
            });
        }
        /// <summary>
        /// Shared by the three install buttons. The file to install comes from the web list matched
        /// by the panel's type, not from the button's Tag. If the last web check found no entry for
        /// this panel, the click only shows a message. Service packages go to
        /// InstallOrUpdateService; desktop and integrator packages both go to
        /// InstallMiddlewareOrDesktop.
        /// </summary>
        private async void btnAtualiza_Click(object sender, EventArgs e)
        {
            if (sender is not Button btn)
                return;


            if (btn.Parent?.Tag is not string tag)
            {
                MessageLabel("Não consegui definir o tipo de aplicativo.");
                return;
            }

            Arquivo? arq = aplicativosNaWeb.Find(m => m.AppType.GetDescription() == tag);
            if (arq == null)
            {
                MessageLabel("Arquivo de atualização desconhecido.");
                return;
            }

            if (files == null)
            {
                MessageLabel("Gerenciador de arquivos não inicializado.");
                return;
            }

            // The lambda is not async. It returns the BLLFiles task directly, and ExecuteWithGif
            // awaits it, so the gif stays up until the install finishes.
            await ExecuteWithGif(() =>
            {
                if (arq.AppType == AppType.Service)
                {
                    return files.InstallOrUpdateService(arq);
                }
                else if (arq.AppType == AppType.Desktop || arq.AppType == AppType.Integrador)
                {
                    return files.InstallMiddlewareOrDesktop(arq);
                }

                MessageLabel("Não reconheci o tipo de arquivo.");
                return Task.CompletedTask;
            });
        }

        /// <summary>
        /// Loads the saved service settings. When nothing is stored, it assigns a fresh object back
        /// to the repository so later saves have a target. It then fills the boxes and wires the
        /// Mqtt toggle so the panel ID box is editable only while the toggle is on.
        /// </summary>
        private void InitializeService()
        {
            //Carrega dados gravados
            comunicacaoServico = repoConfigService.Comunicacao;

            //Verifica se o arquivo existe.
            //Se não existir, cria um novo.
            if (comunicacaoServico == null)
            {
                comunicacaoServico = new ComunicacaoService();
                repoConfigService.Comunicacao = comunicacaoServico;
            }

            AtualizaControlesServico();


            chkUsaMqtt.Click += delegate (object? s, EventArgs e)
            {
                txtMqttID.Enabled = chkUsaMqtt.Checked;
            };

            SelvatroFormRounded.SetToolTip(txtMqttID, "Código exclusivo da unidade. Obrigatório em caso de liberação da web.");
            SelvatroFormRounded.SetToolTip(chkUsaMqtt, "Indica se o cliente usará a web para visualizar sua unidade na web");
            SelvatroFormRounded.SetToolTip(txtNomeUnidade, "Nome da unidade para aparecer em alguns recursos da web.");
            SelvatroFormRounded.SetToolTip(txtCLPAddress, "Endereço IP do CLP.");
            SelvatroFormRounded.SetToolTip(txtListeningPort, "Porta de escuta do serviço. Deverá ser a mesma para Desktop e Integrador, caso os use.\nPadrão é 7979.");
        }
        /// <summary>
        /// Copies the service boxes into comunicacaoServico, stopping at the first invalid field:
        /// CLP port, CLP IP, Mqtt ID, then listening port. On failure it shows a message box,
        /// focuses the field and returns false. Fields copied before the failure are already
        /// written into the object.
        /// </summary>
        private bool AtualizaObjetoServico()
        {
            string? erro;
            int val;
            comunicacaoServico.CLPConexao ??= new CLPConexao();
            if (int.TryParse(txtCLPPort.Text, out val))
            {
                comunicacaoServico.CLPConexao.Porta = val;
            }
            else
            {
                erro = "Apenas números são aceitos no campo Porta.";
                MessageLabel(erro);
                MyMessageBox.Show(erro, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtCLPPort.Focus();
                return false;
            }

            if (ValidaObjetos.IsIP(txtCLPAddress.Text, out _))
            {
                comunicacaoServico.CLPConexao.IP = txtCLPAddress.Text;
            }
            else
            {
                erro = "Digite um IP válido.";
                MessageLabel(erro);
                MyMessageBox.Show(erro);
                txtCLPAddress.Focus();
                return false;
            }

            comunicacaoServico.HostService ??= new HostService();

            comunicacaoServico.Mqtt ??= new MqttConfig();
            comunicacaoServico.Mqtt.UsaMqtt = chkUsaMqtt.Checked;
            // A numeric panel ID is always stored. A non-numeric one, such as "Painel", is stored
            // only when Mqtt is on and the user confirms a test setup. Mqtt on and no confirmation
            // fails validation. With Mqtt off and non-numeric text, Painel keeps its earlier
            // value.
            if (int.TryParse(txtMqttID.Text, out val))
            {
                comunicacaoServico.Mqtt.Painel = txtMqttID.Text;
            }
            else
            {
                if (chkUsaMqtt.Checked.Equals(true))
                {
                    var r = MyMessageBox.Show(this, "Esse é apenas para teste?", "ATENÇÃO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (r == DialogResult.Yes)
                    {
                        comunicacaoServico.Mqtt.Painel = txtMqttID.Text;
                    }
                    else
                    {
                        erro = "Apenas números são aceitos no campo ID do Mqtt.";
                        MessageLabel(erro);
                        MyMessageBox.Show(erro, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtMqttID.Focus();
                        return false;
                    }
                }
            }

            comunicacaoServico.SocketServerConfig ??= new Entidades.ServiceConfig.SocketServerConfig();
            if (int.TryParse(txtListeningPort.Text, out val))
            {
                comunicacaoServico.SocketServerConfig.Port = val;
            }
            else
            {
                erro = "Apenas números são aceitos no campo Listening Port.";
                MyMessageBox.Show(erro, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtListeningPort.Focus();
                return false;
            }


            // The unit name goes into both the Mqtt and the socket server sections, so the two
            // always match after a successful save.
            comunicacaoServico.Mqtt.NomeCliente = txtNomeUnidade.Text;
            comunicacaoServico.SocketServerConfig.NomeCliente = txtNomeUnidade.Text;

            return true;
        }
        /// <summary>
        /// Creates any missing sub-object first, so the reads below cannot hit null. A stored
        /// UsaMqtt of null shows as unchecked.
        /// </summary>
        private void AtualizaControlesServico()
        {
            comunicacaoServico ??= new ComunicacaoService();
            comunicacaoServico.Mqtt ??= new MqttConfig();
            comunicacaoServico.DBConfig ??= new DBConfig();
            comunicacaoServico.CLPConexao ??= new CLPConexao();
            comunicacaoServico.SocketServerConfig ??= new Entidades.ServiceConfig.SocketServerConfig();
            comunicacaoServico.HostService ??= new HostService();

            txtCLPAddress.Text = comunicacaoServico.CLPConexao.IP;
            txtCLPPort.Text = comunicacaoServico.CLPConexao.Porta.ToString();
            txtListeningPort.Text = comunicacaoServico.SocketServerConfig.Port.ToString();

            txtMqttID.Text = comunicacaoServico.Mqtt.Painel;
            txtNomeUnidade.Text = comunicacaoServico.Mqtt.NomeCliente;
            chkUsaMqtt.Checked = comunicacaoServico.Mqtt.UsaMqtt.GetValueOrDefault();
            txtMqttID.Enabled = chkUsaMqtt.Checked;
        }
        private void txtListeningPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress fires before the new character reaches the box, so the copy runs once the
            // key is in. The copy to both client port boxes happens only for values from 1 to 65534.
            if (e != null) { BeginInvoke(new Action(() => txtListeningPort_KeyPress(sender, null))); return; }
            // For example, typing 8081 sets both the Desktop and the Integrador port boxes to
            // 8081. Because this runs on every keystroke, a partial value like 8 is copied too
            // until the next key replaces it.
            if (int.TryParse(txtListeningPort.Text, out int val)
                && val > 0
                && val < 65535)
            {
                txtServicePort.Text = txtListeningPort.Text;
                txtServicePort2.Text = txtListeningPort.Text;
            }
        }
        /// <summary>
        /// Saves only after AtualizaObjetoServico accepts every field. The Configs directory is
        /// created before the assignment, and the repository's Erro flag read afterwards picks the
        /// message shown.
        /// </summary>
        private void btnServiceConfigSave_Click(object sender, EventArgs e)
        {
            if (AtualizaObjetoServico())
            {
                repoConfigService.CriaDiretorioConfigs();
                repoConfigService.Comunicacao = comunicacaoServico;
                if (!repoConfigService.Erro)
                {
                    MessageLabel("Configurações salvas com sucesso.");
                }
                else
                {
                    MessageLabel("Erro ao salvar configurações.");
                }
            }

        }

        /// <summary>
        /// Same load-or-create step as InitializeService. It also binds the production combo to the
        /// SimNao values before AtualizaControlesDesktop selects one, because selecting by value
        /// needs the data source in place.
        /// </summary>
        private void InitializeDesktop()
        {
            //Carrega dados gravados
            comunicacaoDesktop = repoConfigDesktop.Comunicacao;

            //Verifica se o arquivo existe.
            //Se não existir, cria um novo.
            if (comunicacaoDesktop == null)
            {
                comunicacaoDesktop = new ComunicacaoDesktop();
                repoConfigDesktop.Comunicacao = comunicacaoDesktop;
            }

            cmbPermiteProduzir.DisplayMember = EnumDisplay.DisplayMember;
            cmbPermiteProduzir.ValueMember = EnumDisplay.ValueMember;
            cmbPermiteProduzir.DataSource = EnumExtensions.ToDisplay<SimNao>();

            AtualizaControlesDesktop();
            SelvatroFormRounded.SetToolTip(txtServiceHost, "IP ou similar para se conectar ao serviço");
            SelvatroFormRounded.SetToolTip(txtServicePort, "Porta do serviço, complemento do Host.");
            SelvatroFormRounded.SetToolTip(cmbPermiteProduzir, "Define se essa instalação permitirá a produção de cargas.\nEvite se for acesso remoto.");
        }
        /// <summary>
        /// Validates the desktop port, then the host, the same way as the service panel, stopping
        /// at the first failure. Production is allowed only when the combo's selected value is 1.
        /// No selection, a null value or any other value stores false.
        /// </summary>
        private bool AtualizaObjetoDesktop()
        {
            comunicacaoDesktop ??= new ComunicacaoDesktop();

            string? erro;
            int val;

            comunicacaoDesktop.DBConfig ??= new DBConfig();
            comunicacaoDesktop.SocketServerConfig ??= new Entidades.DesktopConfig.SocketServerConfig();
            comunicacaoDesktop.Local ??= new LocalConfig();

            if (int.TryParse(txtServicePort.Text, out val))
            {
                comunicacaoDesktop.SocketServerConfig.Port = val;

            }
            else
            {
                erro = "Apenas números são aceitos no campo Porta.";
                MyMessageBox.Show(erro, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtServicePort.Focus();
                return false;
            }

            if (ValidaObjetos.IsIP(txtServiceHost.Text, out _))
            {
                comunicacaoDesktop.SocketServerConfig.Host = txtServiceHost.Text;
            }
            else
            {
                erro = "Digite um IP válido.";
                MessageLabel(erro);
                MyMessageBox.Show(erro);
                txtServiceHost.Focus();
                return false;
            }


            if (cmbPermiteProduzir.SelectedIndex > -1 && cmbPermiteProduzir.SelectedValue != null && (int)cmbPermiteProduzir.SelectedValue == 1)
            {
                comunicacaoDesktop.Local.HabilitaProduzir = true;
            }
            else
            {
                comunicacaoDesktop.Local.HabilitaProduzir = false;
            }

            // The desktop client always sends code 2 and a name made of "Desktop: " plus the
            // machine name. The user has no field for either.
            comunicacaoDesktop.SocketServerConfig.CodigoCliente = 2;
            comunicacaoDesktop.SocketServerConfig.NomeCliente = "Desktop: " + Environment.MachineName;

            return true;
        }
        private void AtualizaControlesDesktop()
        {
            comunicacaoDesktop ??= new ComunicacaoDesktop();
            comunicacaoDesktop.DBConfig ??= new DBConfig();
            comunicacaoDesktop.SocketServerConfig ??= new Entidades.DesktopConfig.SocketServerConfig();
            comunicacaoDesktop.Local ??= new LocalConfig();

            txtServiceHost.Text = comunicacaoDesktop.SocketServerConfig.Host;
            txtServicePort.Text = comunicacaoDesktop.SocketServerConfig.Port.ToString();
            // Maps the stored flag back onto the combo: true selects value 1, false or null
            // selects 0. This is the inverse of the check in AtualizaObjetoDesktop.
            cmbPermiteProduzir.SelectedValue = comunicacaoDesktop.Local.HabilitaProduzir.Equals(true) ? 1 : 0;
        }
        private void btnDesktopSave_Click(object sender, EventArgs e)
        {
            if (AtualizaObjetoDesktop())
            {
                repoConfigDesktop.CriaDiretorioConfigs();
                repoConfigDesktop.Comunicacao = comunicacaoDesktop;
                if (!repoConfigDesktop.Erro)
                {
                    MessageLabel("Configurações de Desktop salvas com sucesso.");
                }
                else
                {
                    MessageLabel("Erro ao salvar configurações de Desktop.");
                }
            }

        }

        /// <summary>
        /// Load-or-create for the integrator settings, then fills its host and port boxes. Its
        /// socket section reuses the DesktopConfig SocketServerConfig type.
        /// </summary>
        private void InitializeIntegrador()
        {
            //Carrega dados gravados
            comunicacaoIntegrador = repoConfigIntegrador.Comunicacao;

            //Verifica se o arquivo existe.
            //Se não existir, cria um novo.
            if (comunicacaoIntegrador == null)
            {
                comunicacaoIntegrador = new ComunicacaoIntegrador();
                repoConfigIntegrador.Comunicacao = comunicacaoIntegrador;
            }

            AtualizaControlesIntegrador();
            SelvatroFormRounded.SetToolTip(txtServiceHost2, "IP ou similar para se conectar ao serviço");
            SelvatroFormRounded.SetToolTip(txtServicePort2, "Porta do serviço, complemento do Host.");
        }
        /// <summary>
        /// Same port-then-host validation as the desktop panel. The client code is fixed at 2 and
        /// the name is "Integrador: " plus the machine name.
        /// </summary>
        private bool AtualizaObjetoIntegrador()
        {
            comunicacaoIntegrador ??= new ComunicacaoIntegrador();

            string? erro;
            int val;
            comunicacaoIntegrador.DBConfig ??= new DBConfig();
            comunicacaoIntegrador.SocketServerConfig ??= new Entidades.DesktopConfig.SocketServerConfig();

            if (int.TryParse(txtServicePort2.Text, out val))
            {
                comunicacaoIntegrador.SocketServerConfig.Port = val;
            }
            else
            {
                erro = "Apenas números são aceitos no campo Porta.";
                MyMessageBox.Show(erro, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtServicePort2.Focus();
                return false;
            }

            if (ValidaObjetos.IsIP(txtServiceHost2.Text, out _))
            {
                comunicacaoIntegrador.SocketServerConfig.Host = txtServiceHost2.Text;
            }
            else
            {
                erro = "Digite um IP válido.";
                MessageLabel(erro);
                MyMessageBox.Show(erro);
                txtServiceHost2.Focus();
                return false;
            }

            comunicacaoIntegrador.SocketServerConfig.CodigoCliente = 2;
            comunicacaoIntegrador.SocketServerConfig.NomeCliente = "Integrador: " + Environment.MachineName;
            return true;
        }
        private void AtualizaControlesIntegrador()
        {
            comunicacaoIntegrador ??= new ComunicacaoIntegrador();
            comunicacaoIntegrador.DBConfig ??= new DBConfig();
            comunicacaoIntegrador.SocketServerConfig ??= new Entidades.DesktopConfig.SocketServerConfig();
            txtServiceHost2.Text = comunicacaoIntegrador.SocketServerConfig.Host;
            txtServicePort2.Text = comunicacaoIntegrador.SocketServerConfig.Port.ToString();
        }
        /// <summary>
        /// Same save sequence as the service and desktop panels, against the integrator repository.
        /// </summary>
        private void btnIntegradorSave_Click(object sender, EventArgs e)
        {

            if (AtualizaObjetoIntegrador())
            {
                repoConfigIntegrador.CriaDiretorioConfigs();
                repoConfigIntegrador.Comunicacao = comunicacaoIntegrador;
                if (!repoConfigIntegrador.Erro)
                {
                    MessageLabel("Configurações de Integrador salvas com sucesso.");
                }
                else
                {
                    MessageLabel("Erro ao salvar configurações de Integrador.");
                }
            }

        }

        /// <summary>
        /// Runs the full rescan and settings reload, the same as the first show.
        /// </summary>
        private async void btnVerificaWeb_Click(object sender, EventArgs e)
        {
            await GetAllInfos();
        }
        /// <summary>
        /// Updates the tooltip only when RestartService reports success. Failures are left to
        /// BLLFiles' events or, if they throw, to Error through ExecuteWithGif.
        /// </summary>
        private async void btnServiceRestart_Click(object sender, EventArgs e)
        {
            if (files == null)
            {
                MessageLabel("Gerenciador de arquivos não inicializado.");
                return;
            }

            await ExecuteWithGif(async () =>
            {
                if (await files.RestartService())
                {
                    SelvatroFormRounded.SetToolTip(btnServiceRestart, $"Serviço reiniciado com sucesso às {DateTime.Now}.");
                }
            });
        }
        /// <summary>
        /// Wraps a long operation. It shows the animated line, awaits the work, passes any
        /// exception to Error instead of letting it escape an async void handler, and always hides
        /// the line in finally, even after an exception.
        /// </summary>
        private async Task ExecuteWithGif(Func<Task> asyncMethod)
        {
            try
            {
                Gif(true);
                await asyncMethod.Invoke();
            }
            catch (Exception ex)
            {
                Error(ex);
            }
            finally
            {
                Gif(false);
            }
        }


        /// <summary>
        /// Every status message in the form ends up in the bottom label. The caller attributes let
        /// it stand in for BLLFiles' message and error event handlers.
        /// </summary>
        private void MessageLabel(string msg, [CallerMemberName] string origem = "", [CallerLineNumber] int line = 0, [CallerFilePath] string path = "")
        {
            lblMsg.Text = msg;
        }
        /// <summary>
        /// BringToFront keeps the animated line above any control it overlaps while it is visible.
        /// </summary>
        private void Gif(bool ativo)
        {
            if (ativo)
            {
                pbGif.VisibleEx = true;
                pbGif.BringToFront();
            }
            else
            {
                pbGif.VisibleEx = false;
            }
        }

        /// <summary>
        /// Opens the settings window modally. files keeps the API settings it was built with in the
        /// constructor, and nothing here rebuilds it after the dialog closes.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            frmConfiguracoes f = new();
            f.ShowDialog(this);
        }

        /// <summary>
        /// Unlike the download and install clicks, this one takes its file from the button's own
        /// Tag. That Tag is set by Verifica7zLocal or by a successful config download; without one,
        /// the click only shows a message.
        /// </summary>
        private async void btnConfigInstaller_Click(object sender, EventArgs e)
        {
            if (sender is not Button btn)
                return;

            var t = btn.Tag;
            if (t is not Arquivo arq)
            {
                MessageLabel("Não consegui definir o arquivo de configuração para extração.");
                return;
            }

            if (files == null)
            {
                MessageLabel("Gerenciador de arquivos não inicializado.");
                return;
            }

            await ExecuteWithGif(() =>
            {
                return files.InstallConfigService(arq);
            });
        }

        /// <summary>
        /// Shared by the three reload buttons. The parent panel's Tag is compared
        /// case-insensitively with each AppType description, and only the matching panel's settings
        /// are reloaded from its repository, discarding unsaved edits in its boxes.
        /// </summary>
        private void btnRecarregarConfig_Click(object sender, EventArgs e)
        {
            if (sender is not Button btn)
                return;

            var parentTag = btn.Parent?.Tag;
            if (parentTag is not string app)
            {
                MessageLabel("Não consegui definir o tipo de aplicativo.");
                return;
            }

            if (string.Equals(app, AppType.Service.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                InitializeService();
                return;
            }

            if (string.Equals(app, AppType.Desktop.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                InitializeDesktop();
                return;
            }

            if (string.Equals(app, AppType.Integrador.GetDescription(), StringComparison.OrdinalIgnoreCase))
            {
                InitializeIntegrador();
                return;
            }

            MessageLabel("Não consegui definir o tipo de aplicativo.");
        }

        /// <summary>
        /// Detaches the two label handlers before disposing files, so no message can reach the
        /// label from BLLFiles once the form is closing.
        /// </summary>
        private void frmInstalador_FormClosing(object? s, FormClosingEventArgs arg)
        {
            files.MessageEvent -= MessageLabel;
            files.ErroEvent -= MessageLabel;
            files.Dispose();
        }
    }
}
