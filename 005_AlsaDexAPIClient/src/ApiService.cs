using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Seldabex.Tools;
using AlsaDex.Installer.Entidades;
using System.Text.Json;

namespace AlsaDex.APIClient
{
    public class ApiService : EventBaseClass
    {
        /// <summary>
        /// Created once per service and reused for every request. Authentication later changes its
        /// default headers, so each call made after that carries the same Accept and Authorization
        /// values.
        /// </summary>
        private readonly HttpClient _httpClient;
        private readonly ConfiguracoesAPI config;
        /// <summary>
        /// Raw access token from the last successful authentication. It is null until then, and
        /// IsAuthenticated decodes it on every check.
        /// </summary>
        private string _jwtToken;

        public ApiService(ConfiguracoesAPI configuracoesAPI)
        {
            // Both a null settings object and a null BaseUri end here, before any client is
            // created.
            if (configuracoesAPI?.BaseUri == null)
                throw new ArgumentNullException("Sem configurações para instalação");
            // Relative paths such as "Auth" or "File/list" resolve against this base. Under
            // standard Uri rules, a base whose path lacks a trailing slash has its last segment
            // replaced rather than extended.
            _httpClient = new HttpClient
            {
                BaseAddress = new Uri(configuracoesAPI.BaseUri)
            };

            // If a request runs past 20 seconds, HttpClient cancels it with a
            // TaskCanceledException. The catch blocks below handle that case.
            _httpClient.Timeout = TimeSpan.FromSeconds(20);
            config = configuracoesAPI;
        }

        private async Task<DateTime?> GetServerTimeAsync()
        {
            var response = await GetRespostaAsync("Time/current-time");

            if (response != null && response.success)
            {
                // Without an offset, the parsed text has an unspecified kind, and ToUniversalTime
                // treats it as local time before converting. An unparsable value falls through to
                // return null, and no message is raised for it.
                if (response.data != null && DateTime.TryParse(response.data.ToString(), out var serverTime))
                    return serverTime.ToUniversalTime();
            }
            else
                Message("Erro ao obter hora do servidor");

            return null;
        }

        private async Task<Resposta> GetRespostaAsync(string url)
        {
            // Yields null on a non-success status or on any exception, so this method returns null
            // in those cases, as it does for an empty body. Callers must check for null before
            // reading success.
            var bytes = await GetBytesAsync(url);

            if (bytes == null || bytes.Length == 0)
                return null;

            return bytes.FromJson<Resposta>();
        }

        private async Task<string> GetAsync(string url)
        {
            try
            {
                var result = await _httpClient.GetAsync(url);

                if (result.IsSuccessStatusCode)
                    return await result.Content.ReadAsStringAsync();
                else
                    Message($"Erro HTTP: {result.StatusCode} - {result.ReasonPhrase}");
            }
            catch (HttpRequestException httpEx)
            {
                Error(httpEx);
            }
            catch (TaskCanceledException timeoutEx)
            {
                Error(timeoutEx);
            }
            catch (Exception ex)
            {
                Error(ex);
            }

            return null;
        }

        private async Task<byte[]> GetBytesAsync(string url)
        {
            try
            {
                // Shared by the JSON calls and the file downloads. A failed request is reported
                // through Message or Error and returns null instead of throwing.
                var result = await _httpClient.GetAsync(url);

                if (result.IsSuccessStatusCode)
                    return await result.Content.ReadAsByteArrayAsync();
                else
                    Message($"Erro HTTP: {result.StatusCode} - {result.ReasonPhrase}");
            }
            catch (HttpRequestException httpEx)
            {
                Error(httpEx);
            }
            catch (TaskCanceledException timeoutEx)
            {
                Error(timeoutEx);
            }
            catch (Exception ex)
            {
                Error(ex);
            }

            return null;
        }

        public async Task<bool> AuthenticateAsync()
        {
            try
            {
                // The payload is built from the server clock rather than the local one, so the two
                // machines' clocks need not agree.
                var serverTime = await GetServerTimeAsync();

                if (!serverTime.HasValue)
                {
                    Message("Falha ao obter a hora do servidor.");
                    return false;
                }

                // The time is shifted one minute ahead and then cut to minute precision. For
                // example, a server time of 13:59:30 becomes 14:00:30 and is sent as the date
                // followed by "1400". At 23:59 the date part also rolls over.
                var token = new
                {
                    AlsaDex = serverTime.Value.AddMinutes(1).ToString("yyyyMMdd HHmm")
                };

                var json = JsonSerializer.Serialize(token);
                var content = new StringContent(json, Encoding.UTF8, "application/json");

                // These Accept settings persist on the shared client and apply to every later GET
                // as well.
                _httpClient.DefaultRequestHeaders.Accept.Clear();
                _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("*/*"));

                var response = await _httpClient.PostAsync("Auth", content);

                if (!response.IsSuccessStatusCode)
                {
                    Message($"Erro na autenticação: {response.StatusCode} - {response.ReasonPhrase}");
                    return false;
                }

                var responseContent = await response.Content.ReadAsStringAsync();
                // Success, a non-null data value and a non-empty string form are all required
                // before the token is used.
                var responseAPI = JsonSerializer.Deserialize<Resposta>(responseContent);

                if (responseAPI == null || !responseAPI.success || responseAPI.data == null)
                {
                    Message("Resposta inválida ou falha na autenticação.");
                    return false;
                }

                var tokenJWT = responseAPI.data.ToString();

                if (string.IsNullOrEmpty(tokenJWT))
                {
                    Message("Token de autenticação vazio.");
                    return false;
                }

                try
                {
                    // The data's string form is itself JSON. It is parsed a second time to reach
                    // AccessToken, and a parse failure lands in the inner catch.
                    var jwtAuth = tokenJWT.FromJson<JWTAuthenticated>();

                    if (jwtAuth?.AccessToken == null)
                    {
                        Message("Token de acesso inválido.");
                        return false;
                    }

                    _jwtToken = jwtAuth.AccessToken;

                    // From here on, every request on the shared client sends this bearer token,
                    // including requests made by the download methods.
                    _httpClient.DefaultRequestHeaders.Authorization =
                        new AuthenticationHeaderValue("Bearer", _jwtToken);

                    return true;
                }
                catch (Exception ex)
                {
                    Error(ex);
                }
            }
            catch (HttpRequestException httpEx)
            {
                Error(httpEx);
            }
            catch (TaskCanceledException ex)
            {
                Error(ex);
            }
            catch (JsonException ex)
            {
                Error(ex);
            }
            catch (Exception ex)
            {
                Error(ex);
            }

            return false;
        }

        public bool IsAuthenticated()
        {
            if (string.IsNullOrEmpty(_jwtToken))
                return false;

            var tokenHandler = new JwtSecurityTokenHandler();
            // The token is only decoded here, not validated. The check succeeds only if the token
            // is readable and has a numeric exp claim later than the current UTC clock. A missing
            // or unparsable exp counts as not authenticated.
            if (tokenHandler.CanReadToken(_jwtToken))
            {
                var jwtToken = tokenHandler.ReadJwtToken(_jwtToken);
                var expClaim = jwtToken.Claims.FirstOrDefault(c => c.Type == "exp");
                if (expClaim != null && long.TryParse(expClaim.Value, out var expSeconds))
                {
                    // exp holds Unix seconds. For instance, 3600 seconds past the epoch maps to
                    // 01:00 UTC on the epoch day.
                    var expDate = DateTimeOffset.FromUnixTimeSeconds(expSeconds).UtcDateTime;
                    return expDate > DateTime.UtcNow;
                }
            }
            return false;
        }

        public async Task<List<Arquivo>> GetFileListAsync()
        {
            // The result of AuthenticateAsync is ignored; the check is repeated instead. A login
            // that returns a token without a readable exp claim therefore still fails the second
            // check.
            if (!IsAuthenticated())
                await AuthenticateAsync();

            if (!IsAuthenticated())
            {
                Message("Não foi possível autenticar na nuvem");
                return null;
            }

            var resposta = await GetRespostaAsync("File/list");

            if (resposta?.data != null && resposta.success)
                return ((string)resposta.data.ToString()).FromJson(typeof(List<Arquivo>));

            return null;
        }

        public async Task<List<Arquivo>> GetConfigListAsync()
        {
            if (!IsAuthenticated())
                await AuthenticateAsync();

            if (!IsAuthenticated())
            {
                Message("Não foi possível autenticar na nuvem");
                return null;
            }

            // This follows the same sequence as GetFileListAsync but uses the configs endpoint.
            // Its items are parsed into the same Arquivo type.
            var resposta = await GetRespostaAsync("Configs/list");

            if (resposta?.data != null && resposta.success)
                return ((string)resposta.data.ToString()).FromJson(typeof(List<Arquivo>));

            return null;
        }

        public async Task<byte[]> DownloadFileAsync(string fileName)
        {
            if (!IsAuthenticated())
                await AuthenticateAsync();

            if (!IsAuthenticated())
            {
                Message("Não foi possível autenticar na nuvem");
                return null;
            }

            // The fileName goes into the path exactly as given. A null result means the HTTP
            // failure was already reported by GetBytesAsync.
            return await GetBytesAsync($"File/download/{fileName}");
        }

        public async Task<byte[]> DownloadConfigAsync(string fileName)
        {
            if (!IsAuthenticated())
                await AuthenticateAsync();

            if (!IsAuthenticated())
            {
                Message("Não foi possível autenticar na nuvem");
                return null;
            }

            return await GetBytesAsync($"Configs/download/{fileName}");
        }

        public async Task<List<Arquivo>> GetInstallerListAsync()
        {
            if (!IsAuthenticated())
                await AuthenticateAsync();

            if (!IsAuthenticated())
            {
                Message("Não foi possível autenticar na nuvem");
                return null;
            }

            var resposta = await GetRespostaAsync("InstallerFiles/InstallerInfos");

            if (resposta?.data != null && resposta.success)
            {
                string json = resposta.data.ToString();

                // Conversion failures are caught here, reported through both Error and Message,
                // and turned into a null result.
                try
                {
                    return json.FromJson(typeof(List<Arquivo>));
                }
                catch (Exception ex)
                {
                    Error(ex);
                    Message("Erro ao converter resposta JSON: " + ex.Message);
                }
            }

            return null;
        }

        public async Task<byte[]> Download7zAsync()
        {
            // Unlike the other downloads, this one runs no authentication check first. It sends
            // whatever Authorization header the shared client currently holds, which may be none.
            return await GetBytesAsync("InstallerFiles/Download7z");
        }

        public async Task<byte[]> DownloadUACAsync()
        {
            if (!IsAuthenticated())
                await AuthenticateAsync();

            if (!IsAuthenticated())
            {
                Message("Não foi possível autenticar na nuvem");
                return null;
            }

            // This runs only after the authenticate-and-recheck sequence has succeeded, so the
            // request always carries a bearer token.
            return await GetBytesAsync("InstallerFiles/DownloadUAC");
        }
    }
}
