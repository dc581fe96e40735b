// Stand-in for Seldabex.Tools.FileRepository<T> (the maker's library, not to be had): one object kept
// as a JSON file.
namespace Seldabex.Tools
{
    public class FileRepository<T> where T : class
    {
        private readonly string caminho;

        public FileRepository(string caminho)
        {
            this.caminho = caminho;
        }

        /// <summary>The object read from the file; null when the file is missing.</summary>
        public T Ler()
        {
            if (!File.Exists(caminho)) return null;
            return File.ReadAllText(caminho).FromJson<T>();
        }

        /// <summary>Writes the object to the file; true when it was written.</summary>
        public bool Salvar(T objeto)
        {
            try
            {
                File.WriteAllText(caminho, objeto.ToJson(true));
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogSync(ex);
                return false;
            }
        }
    }
}
