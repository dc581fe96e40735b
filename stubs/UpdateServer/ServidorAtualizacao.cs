// Stand-in for the AlsaDex update server (not to be had), answering what AlsaDex.APIClient.ApiService
// asks on 127.0.0.1. What it lists and serves is what its folder holds:
//   <folder>/File/*.7z                  File/list, File/download/{name}        (the apps' archives)
//   <folder>/Configs/*.7z               Configs/list, Configs/download/{name}  (the config archives)
//   <folder>/InstallerFiles/*           InstallerFiles/InstallerInfos
//   <folder>/InstallerFiles/7z/<file>   InstallerFiles/Download7z (the first file there)
//   <folder>/InstallerFiles/UAC/<file>  InstallerFiles/DownloadUAC (the first file there)
// Replies are {"success","data","errors"}; Auth takes {"AlsaDex":"yyyyMMdd HHmm"} = server time + 1 minute
// and gives a JWT that every call other than Time and Download7z must carry as Bearer.
using System.Diagnostics;
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using AlsaDex.Installer.Entidades;
using Microsoft.IdentityModel.Tokens;
using SharpCompress.Archives;

namespace AlsaDex.UpdateServer
{
    public sealed class ServidorAtualizacao : IDisposable
    {
        private readonly HttpListener listener = new();
        private readonly string pasta;
        private readonly SymmetricSecurityKey chave;

        /// <summary>Lifetime of the tokens Auth issues.</summary>
        public TimeSpan ValidadeToken { get; set; } = TimeSpan.FromHours(1);

        /// <summary>Added to the time Time/current-time reports: a server clock that is off.</summary>
        public TimeSpan DesvioHora { get; set; }

        public ServidorAtualizacao(int porta, string pasta)
        {
            this.pasta = pasta;
            byte[] segredo = new byte[32];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(segredo);
            chave = new SymmetricSecurityKey(segredo);
            listener.Prefixes.Add($"http://127.0.0.1:{porta}/");
            listener.Start();
            Task.Run(Atende);
        }

        private async Task Atende()
        {
            while (listener.IsListening)
            {
                HttpListenerContext contexto;
                try { contexto = await listener.GetContextAsync(); }
                catch { return; }
                _ = Task.Run(() => Responde(contexto));
            }
        }

        private void Responde(HttpListenerContext contexto)
        {
            var resposta = contexto.Response;
            try
            {
                string[] partes = contexto.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
                string rota = string.Join("/", partes.Take(2));
                string nome = partes.Length > 2 ? Path.GetFileName(partes[2]) : "";

                if (rota == "Time/current-time")
                    Envia(resposta, 200, DateTime.UtcNow.Add(DesvioHora).ToString("yyyy-MM-ddTHH:mm:ssZ"));
                else if (rota == "Auth" && contexto.Request.HttpMethod == "POST")
                    Autentica(contexto);
                else if (rota == "InstallerFiles/Download7z")
                    EnviaArquivo(resposta, PrimeiroArquivo("InstallerFiles", "7z"));
                else if (!Autorizado(contexto.Request))
                    Envia(resposta, 401, null, "Token ausente, inválido ou vencido.");
                else if (rota == "File/list" || rota == "Configs/list")
                    Envia(resposta, 200, Lista(partes[0]));
                else if (rota == "InstallerFiles/InstallerInfos")
                    Envia(resposta, 200, Lista("InstallerFiles"));
                else if ((rota == "File/download" || rota == "Configs/download") && nome != "")
                    EnviaArquivo(resposta, Path.Combine(pasta, partes[0], nome));
                else if (rota == "InstallerFiles/DownloadUAC")
                    EnviaArquivo(resposta, PrimeiroArquivo("InstallerFiles", "UAC"));
                else
                    Envia(resposta, 404, null, "Rota desconhecida.");
            }
            catch (Exception ex)
            {
                try { Envia(resposta, 500, null, ex.Message); } catch { }
            }
        }

        private void Autentica(HttpListenerContext contexto)
        {
            using var leitor = new StreamReader(contexto.Request.InputStream, Encoding.UTF8);
            using var corpo = JsonDocument.Parse(leitor.ReadToEnd());
            bool horaCerta = corpo.RootElement.TryGetProperty("AlsaDex", out var hora)
                && DateTime.TryParseExact(hora.GetString(), "yyyyMMdd HHmm", System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal, out var enviada)
                && Math.Abs((enviada - DateTime.UtcNow.AddMinutes(1)).TotalMinutes) <= 2;
            if (!horaCerta)
            {
                Envia(contexto.Response, 401, null, "Hora inválida.");
                return;
            }

            var token = new JwtSecurityToken(claims: [new Claim("sub", "AlsaDex")], expires: DateTime.UtcNow.Add(ValidadeToken),
                signingCredentials: new SigningCredentials(chave, SecurityAlgorithms.HmacSha256));
            Envia(contexto.Response, 200, new { accessToken = new JwtSecurityTokenHandler().WriteToken(token) });
        }

        private bool Autorizado(HttpListenerRequest pedido)
        {
            string? cabecalho = pedido.Headers["Authorization"];
            if (cabecalho == null || !cabecalho.StartsWith("Bearer "))
                return false;
            try
            {
                new JwtSecurityTokenHandler().ValidateToken(cabecalho.Substring(7), new TokenValidationParameters
                {
                    ValidateIssuer = false,
                    ValidateAudience = false,
                    IssuerSigningKey = chave,
                    ClockSkew = TimeSpan.Zero
                }, out _);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>The files at the top of a subfolder, each with the version of the exe it is or holds.</summary>
        private List<Arquivo> Lista(string subpasta)
        {
            string diretorio = Path.Combine(pasta, subpasta);
            if (!Directory.Exists(diretorio))
                return [];

            return Directory.GetFiles(diretorio).Select(caminho =>
            {
                var info = new FileInfo(caminho);
                var arquivo = new Arquivo { Name = info.Name, Modified = info.LastWriteTime, Size = info.Length, AppType = Arquivo.AppTypeByString(info.Name) };
                FileVersionInfo? versao = VersaoDoExe(caminho);
                if (!string.IsNullOrEmpty(versao?.FileVersion))
                    arquivo.Version = versao.FileVersion;
                arquivo.Descricao = versao?.FileDescription;
                return arquivo;
            }).ToList();
        }

        /// <summary>The version resource of the file, or of the first exe inside it when it is an archive.</summary>
        private static FileVersionInfo? VersaoDoExe(string caminho)
        {
            if (caminho.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                return FileVersionInfo.GetVersionInfo(caminho);

            string temp = Path.GetTempFileName();
            try
            {
                using var arquivo = ArchiveFactory.Open(caminho);
                var exe = arquivo.Entries.FirstOrDefault(e => !e.IsDirectory && e.Key.EndsWith(".exe", StringComparison.OrdinalIgnoreCase));
                if (exe == null)
                    return null;
                exe.WriteToFile(temp);
                return FileVersionInfo.GetVersionInfo(temp);
            }
            catch
            {
                return null;
            }
            finally
            {
                File.Delete(temp);
            }
        }

        private string? PrimeiroArquivo(params string[] subpastas)
        {
            string diretorio = Path.Combine(new[] { pasta }.Concat(subpastas).ToArray());
            return Directory.Exists(diretorio) ? Directory.GetFiles(diretorio).OrderBy(f => f).FirstOrDefault() : null;
        }

        private static void EnviaArquivo(HttpListenerResponse resposta, string? caminho)
        {
            if (caminho == null || !File.Exists(caminho))
            {
                Envia(resposta, 404, null, "Arquivo não encontrado.");
                return;
            }
            Escreve(resposta, 200, "application/octet-stream", File.ReadAllBytes(caminho));
        }

        private static void Envia(HttpListenerResponse resposta, int status, object? dados, string? erro = null)
        {
            var envelope = new { success = erro == null, data = dados, errors = erro == null ? Array.Empty<string>() : new[] { erro } };
            Escreve(resposta, status, "application/json", JsonSerializer.SerializeToUtf8Bytes(envelope));
        }

        private static void Escreve(HttpListenerResponse resposta, int status, string tipo, byte[] corpo)
        {
            resposta.StatusCode = status;
            resposta.ContentType = tipo;
            resposta.ContentLength64 = corpo.Length;
            resposta.OutputStream.Write(corpo, 0, corpo.Length);
            resposta.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
