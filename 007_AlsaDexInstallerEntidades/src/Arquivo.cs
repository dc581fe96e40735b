/*
 * Describes one file on disk, serialized to JSON under lower-case property names. The FileInfo
 * constructor fills in the path, last-write time, size and version details, then classifies the
 * file into an AppType from its path. The classification rules exist twice, as an instance method
 * and as a static method, so the two must be kept in step. IsVersionNewerThan compares two
 * instances by parsing their version text as System.Version.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace AlsaDex.Installer.Entidades
{
    public class Arquivo
    {
        /// <summary>
        /// Leaves every property at its default, so Version keeps its placeholder text and AppType
        /// is None.
        /// </summary>
        public Arquivo()
        {
        }

        public Arquivo(FileInfo fileInfo)
        {
            // This is the full path, so classification also matches directory names: any file
            // under a folder named Desktop classifies as Desktop.
            Name = fileInfo.FullName;

            Modified = fileInfo.LastWriteTime;
            Size = fileInfo.Length;            

            var infoBuild = FileVersionInfo.GetVersionInfo(fileInfo.FullName);

            // Version and Descricao change only when the file reports a non-empty value; otherwise
            // Version keeps its placeholder and Descricao stays null.
            if(!string.IsNullOrEmpty(infoBuild.FileVersion))
            {
                Version = infoBuild.FileVersion;
            }

            if (!string.IsNullOrEmpty(infoBuild.FileDescription))
            {
                Descricao = infoBuild.FileDescription;
            }

            // Must run after Name is assigned, because it reads Name.
            SetAppTypeByName();
        }

        [JsonPropertyName("name")]
        public string Name { get; set; }

        [JsonPropertyName("modified")]
        public DateTime? Modified { get; set; }

        [JsonPropertyName("size")]
        public long Size { get; set; }

        [JsonPropertyName("appType")]
        public AppType AppType { get; set; }

        [JsonPropertyName("descricao")]
        public string Descricao { get; set; }

        [JsonPropertyName("version")]
        public string Version { get; set; } = "Indisponível";
        /// <summary>
        /// Tests run in a fixed order and the first match wins. A path containing both "Servi" and
        /// "Desktop" classifies as Service. Any text containing "Servi", such as Service or
        /// Servico, matches.
        /// </summary>
        public void SetAppTypeByName()
        {
            if (string.IsNullOrEmpty(Name))
            {
                AppType = AppType.None;
                return;
            }

            if(Name.Contains("Servi", StringComparison.OrdinalIgnoreCase))
            {
                AppType = AppType.Service;
                return;
            }

            if (Name.Contains("Desktop", StringComparison.OrdinalIgnoreCase))
            {
                AppType = AppType.Desktop;
                return;
            }

            if (Name.Contains("Middleware", StringComparison.OrdinalIgnoreCase) || Name.Contains("Integrador", StringComparison.OrdinalIgnoreCase))
            {
                AppType = AppType.Middleware;
                return;
            }


            AppType = AppType.None;
        }

        /// <summary>
        /// Applies the same ordered rules as SetAppTypeByName to any string, without changing an
        /// instance.
        /// </summary>
        public static AppType AppTypeByString(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return AppType.None;
            }

            if (name.Contains("Servi", StringComparison.OrdinalIgnoreCase))
            {
                return AppType.Service;
            }

            if (name.Contains("Desktop", StringComparison.OrdinalIgnoreCase))
            {
                return AppType.Desktop;
            }

            if (name.Contains("Middleware", StringComparison.OrdinalIgnoreCase) || name.Contains("Integrador", StringComparison.OrdinalIgnoreCase))
            {
                return AppType.Middleware;
            }

            return AppType.None;
        }

        public bool IsVersionNewerThan(Arquivo arquivo)
        {
            if(arquivo == null)
            {
                return false;
            }

            try 
            {
                if (!System.Version.TryParse(arquivo.Version, out System.Version arquivoVersion))
                {
                    return false;
                }

                if (!System.Version.TryParse(this.Version, out System.Version thisVersion))
                {
                    return false;
                }

                return thisVersion > arquivoVersion;
            } 
            catch
            {
                return false;
            }
        }
    }
}
