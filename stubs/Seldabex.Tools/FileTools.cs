// Stand-in for Seldabex.Tools.FileTools (the maker's library, not to be had): file and folder helpers.
namespace Seldabex.Tools
{
    public static class FileTools
    {
        public static string AppFolder => AppDomain.CurrentDomain.BaseDirectory;

        private static string configFolder;
        public static string ConfigFolder
        {
            get => configFolder ?? Combina(AppFolder, "Configs");
            set => configFolder = value;
        }

        /// <summary>Joins a folder and a name; null when the folder is empty.</summary>
        public static string Combina(string diretorio, string nome)
        {
            if (string.IsNullOrEmpty(diretorio)) return null;
            return Path.Combine(diretorio, nome ?? string.Empty);
        }

        /// <summary>Creates the folder when missing; true when it exists afterwards.</summary>
        public static bool CriaDiretorio(string diretorio)
        {
            if (string.IsNullOrEmpty(diretorio)) return false;
            try
            {
                Directory.CreateDirectory(diretorio);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool PastaExiste(string diretorio) => !string.IsNullOrEmpty(diretorio) && Directory.Exists(diretorio);

        public static bool ArquivoExiste(string arquivo) => !string.IsNullOrEmpty(arquivo) && File.Exists(arquivo);

        /// <summary>Files of a folder matching the pattern; null when the folder is missing.</summary>
        public static IEnumerable<string> ListarArquivos(string diretorio, string padrao, bool recursivo)
        {
            if (!PastaExiste(diretorio)) return null;
            return Directory.GetFiles(diretorio, padrao, recursivo ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
        }

        public static string NomeArquivo(string caminho) => caminho == null ? null : Path.GetFileName(caminho.Replace('\\', Path.DirectorySeparatorChar));

        public static string NomeArquivoSemExtensao(string caminho) => caminho == null ? null : Path.GetFileNameWithoutExtension(caminho.Replace('\\', Path.DirectorySeparatorChar));
    }
}
