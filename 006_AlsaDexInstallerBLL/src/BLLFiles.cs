using AlsaDex.APIClient;
using AlsaDex.Installer.Entidades;
using SharpCompress.Archives;
using SharpCompress.Archives.SevenZip;
using SharpCompress.Common;

namespace AlsaDex.Installer.BLL
{
    /// <summary>
    /// The installer's files: the lists and downloads of the update server, the .7z archives kept in
    /// the install folders and the executables already installed there.
    /// </summary>
    public partial class BLLFiles : EventBaseClass, IDisposable
    {
        private readonly ApiService api;

        public ConfiguracoesAPI? Configuracoes { get; }

        public BLLFiles(ConfiguracoesAPI configuracoes)
        {
            Configuracoes = configuracoes;
            api = new ApiService(configuracoes);
            api.MessageEvent += Message;
            api.ErroEvent += Error;
        }

        /// <summary>
        /// The executables at the top of the three install folders, each marked with its folder's app type.
        /// </summary>
        public Task<IEnumerable<Arquivo>?> DadosDeExecutaveis()
        {
            return Task.Run<IEnumerable<Arquivo>?>(() =>
            {
                List<Arquivo> lista = [];
                AdicionaExecutaveis(lista, Configuracoes?.InstallerServiceDirectory, AppType.Service);
                AdicionaExecutaveis(lista, Configuracoes?.InstallerDesktopDirectory, AppType.Desktop);
                AdicionaExecutaveis(lista, Configuracoes?.InstallerMiddlewareDirectory, AppType.Middleware);
                return lista;
            });
        }

        private void AdicionaExecutaveis(List<Arquivo> lista, string? pasta, AppType tipo)
        {
            try
            {
                foreach (string exe in FileTools.ListarArquivos(pasta, "*.exe", false) ?? [])
                    lista.Add(new Arquivo(new FileInfo(exe)) { AppType = tipo });
            }
            catch (Exception ex)
            {
                Error(ex);
            }
        }

        public Task<List<Arquivo>?> GetWebFileListAsync() => api.GetFileListAsync();

        public Task<List<Arquivo>?> GetWebConfigListAsync() => api.GetConfigListAsync();

        /// <summary>
        /// Local archives carry their full path in Name. A web entry goes to the install folder of its
        /// app type, and a service archive with "Config" in its name to that folder's Configs.
        /// </summary>
        public string? FullFileName7z(Arquivo arquivo)
        {
            if (string.IsNullOrEmpty(arquivo?.Name))
                return null;
            if (Path.IsPathRooted(arquivo.Name))
                return arquivo.Name;

            string? pasta = arquivo.AppType switch
            {
                AppType.Service => Configuracoes?.InstallerServiceDirectory,
                AppType.Desktop => Configuracoes?.InstallerDesktopDirectory,
                AppType.Middleware => Configuracoes?.InstallerMiddlewareDirectory,
                _ => null
            };
            if (arquivo.AppType == AppType.Service && arquivo.Name.Contains("Config", StringComparison.OrdinalIgnoreCase))
                pasta = FileTools.Combina(pasta, "Configs");

            return FileTools.Combina(pasta, FileTools.NomeArquivo(arquivo.Name));
        }

        /// <summary>
        /// The metadata of the executable inside the archive (of its first file when it holds no
        /// executable, as the config archives); null when the archive can't be read.
        /// </summary>
        public async Task<Arquivo?> GetExe7zMetadata(string arquivo7z)
        {
            string temp = Path.Combine(Path.GetTempPath(), "AlsaDex" + Guid.NewGuid().ToString("N"));
            try
            {
                if (!await Task.Run(() => Extrai7z(arquivo7z, temp)))
                    return null;

                string[] arquivos = Directory.GetFiles(temp, "*", SearchOption.AllDirectories);
                string? exe = arquivos.FirstOrDefault(a => a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)) ?? arquivos.FirstOrDefault();
                return exe == null ? null : new Arquivo(new FileInfo(exe));
            }
            catch (Exception ex)
            {
                Error(ex);
                return null;
            }
            finally
            {
                try { Directory.Delete(temp, true); } catch { }
            }
        }

        /// <summary>
        /// Extracts the whole archive into the folder, replacing what is there; false on failure.
        /// </summary>
        internal bool Extrai7z(string arquivo7z, string destino)
        {
            try
            {
                FileTools.CriaDiretorio(destino);
                using var arquivo = SevenZipArchive.Open(arquivo7z);
                arquivo.WriteToDirectory(destino, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
                return true;
            }
            catch (Exception ex)
            {
                Error(ex);
                Message($"Erro ao extrair o arquivo {FileTools.NomeArquivo(arquivo7z)}.");
                return false;
            }
        }

        public async Task<string?> DownloadAndSaveAppAsync(Arquivo arquivo)
        {
            return Salva(arquivo, await api.DownloadFileAsync(FileTools.NomeArquivo(arquivo.Name)));
        }

        public async Task<string?> DownloadAndSaveConfigsAsync(Arquivo arquivo)
        {
            return Salva(arquivo, await api.DownloadConfigAsync(FileTools.NomeArquivo(arquivo.Name)));
        }

        /// <summary>
        /// Writes a download where FullFileName7z puts the web entry; the path, or null on failure.
        /// </summary>
        private string? Salva(Arquivo arquivo, byte[]? dados)
        {
            string? destino = FullFileName7z(new Arquivo { Name = FileTools.NomeArquivo(arquivo.Name), AppType = arquivo.AppType });
            if (dados == null || dados.Length == 0 || destino == null)
            {
                Message($"Falha no download do arquivo {arquivo.Name}.");
                return null;
            }

            try
            {
                FileTools.CriaDiretorio(Path.GetDirectoryName(destino));
                File.WriteAllBytes(destino, dados);
                return destino;
            }
            catch (Exception ex)
            {
                Error(ex);
                return null;
            }
        }

        public void Dispose()
        {
            uac?.Dispose();
            api.MessageEvent -= Message;
            api.ErroEvent -= Error;
        }
    }
}
