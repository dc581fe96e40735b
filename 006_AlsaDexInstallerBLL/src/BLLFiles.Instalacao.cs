using AlsaDex.Installer.Entidades;

namespace AlsaDex.Installer.BLL
{
    /// <summary>
    /// Install, update and restart through the elevated helper (IClientUAC): the helper stops, registers
    /// and starts the service, ends the running app and creates its shortcut; the archives are extracted
    /// here.
    /// </summary>
    public partial class BLLFiles
    {
        private IClientUAC? uac;

        /// <summary>
        /// The helper's client, created on first use; the helper is kept in Configs\UAC.
        /// </summary>
        private IClientUAC ClienteUAC
        {
            get
            {
                if (uac == null)
                {
                    var cliente = new ClientUAC(api, FileTools.Combina(FileTools.ConfigFolder, "UAC"));
                    cliente.MessageEvent += Message;
                    cliente.ErroEvent += Error;
                    uac = cliente;
                }
                return uac;
            }
        }

        /// <summary>
        /// Stops the service of the executable in the archive, extracts the archive into the service
        /// folder, registers the service when it is not installed and starts it.
        /// </summary>
        public async Task InstallOrUpdateService(Arquivo arquivo)
        {
            string? pasta = Configuracoes?.InstallerServiceDirectory;
            string? arquivo7z = FullFileName7z(arquivo);
            string? executavel = await ExecutavelInstalado(arquivo7z, pasta);
            if (executavel == null || !await ClienteUAC.UACStart())
                return;

            bool instalado = ClientUAC.Status(await ClienteUAC.DefineServiceByExeFile(executavel)) != ExeStatus.NotInstalled;
            if (instalado && !Confere(await ClienteUAC.StopService()))
                return;
            if (!await Task.Run(() => Extrai7z(arquivo7z, pasta)))
                return;
            if (!instalado && !Confere(await ClienteUAC.RegisterService(Path.GetFileNameWithoutExtension(executavel), executavel)))
                return;
            if (Confere(await ClienteUAC.StartService()))
                Message($"Serviço {arquivo.Name} instalado e iniciado.");
        }

        /// <summary>
        /// Ends the running executable of the archive, extracts the archive into the Desktop or Integrador
        /// folder and creates the shortcut; the Integrador's also starts with Windows.
        /// </summary>
        public async Task InstallMiddlewareOrDesktop(Arquivo arquivo)
        {
            string? pasta = arquivo.AppType == AppType.Desktop ? Configuracoes?.InstallerDesktopDirectory : Configuracoes?.InstallerMiddlewareDirectory;
            string? arquivo7z = FullFileName7z(arquivo);
            string? executavel = await ExecutavelInstalado(arquivo7z, pasta);
            if (executavel == null || !await ClienteUAC.UACStart())
                return;

            if (!Confere(await ClienteUAC.StopApp(executavel)) || !await Task.Run(() => Extrai7z(arquivo7z, pasta)))
                return;
            if (Confere(await ClienteUAC.CreateShortcut(Path.GetFileNameWithoutExtension(executavel), executavel, arquivo.AppType == AppType.Integrador)))
                Message($"Aplicativo {arquivo.Name} instalado.");
        }

        /// <summary>
        /// Extracts the config archive over the service's Configs folder, replacing what is there.
        /// </summary>
        public async Task InstallConfigService(Arquivo arquivo)
        {
            string? arquivo7z = FullFileName7z(arquivo);
            string? destino = FileTools.Combina(Configuracoes?.InstallerServiceDirectory, "Configs");
            if (arquivo7z == null || destino == null)
            {
                Error($"Não foi possível localizar o arquivo {arquivo?.Name}.");
                return;
            }

            if (await Task.Run(() => Extrai7z(arquivo7z, destino)))
                Message($"Configurações {arquivo.Name} extraídas em {destino}.");
        }

        /// <summary>
        /// Stops and starts the service of the executable in the service folder; true when both worked.
        /// </summary>
        public async Task<bool> RestartService()
        {
            Arquivo? servico = (await DadosDeExecutaveis())?.FirstOrDefault(a => a.AppType == AppType.Service);
            if (servico == null)
            {
                Error("Nenhum serviço instalado para reiniciar.");
                return false;
            }

            return await ClienteUAC.UACStart()
                && Confere(await ClienteUAC.DefineServiceByExeFile(servico.Name))
                && Confere(await ClienteUAC.StopService())
                && Confere(await ClienteUAC.StartService());
        }

        /// <summary>
        /// Where the executable inside the archive lands in the folder; null, reported, when the archive
        /// can't be read.
        /// </summary>
        private async Task<string?> ExecutavelInstalado(string? arquivo7z, string? pasta)
        {
            Arquivo? exe = arquivo7z == null ? null : await GetExe7zMetadata(arquivo7z);
            string? executavel = exe == null ? null : FileTools.Combina(pasta, FileTools.NomeArquivo(exe.Name));
            if (executavel == null)
                Error($"Não foi possível ler o instalador {FileTools.NomeArquivo(arquivo7z)}.");
            return executavel;
        }

        /// <summary>
        /// Shows the helper's reply: its message, as an error when the request failed.
        /// </summary>
        private bool Confere(RespostaUAC resposta)
        {
            if (resposta.Sucesso)
                Message(resposta.Mensagem);
            else
                Error(resposta.Mensagem);
            return resposta.Sucesso;
        }
    }
}
