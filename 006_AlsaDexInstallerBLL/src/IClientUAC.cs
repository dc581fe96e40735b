/*
 * Declares the asynchronous, disposable contract for a client that defines, starts, stops and
 * registers services, stops apps and creates shortcuts.
 */
using System.Security.Cryptography;
using AlsaDex.Installer.Entidades;

namespace AlsaDex.Installer.BLL {
    public interface IClientUAC : IDisposable {
        Task<RespostaUAC> DefineServiceByExeFile(string caminhoExecutavel);
        Task<RespostaUAC> CloseServer();
        /// <summary>
        /// Both start and stop default nomeServico to null.
        /// </summary>
        Task<RespostaUAC> StartService(string nomeServico = null);
        Task<RespostaUAC> StopService(string nomeServico = null);
        Task<RespostaUAC> RegisterService(string serviceName, string pathService);
        /// <summary>
        /// UACStart alone returns a bool rather than a RespostaUAC.
        /// </summary>
        Task<bool> UACStart();
        Task<RespostaUAC> DefineServiceByName(string name);
        Task<RespostaUAC> StopApp(string fullFileName);
        Task<RespostaUAC> CreateShortcut(string nameShortcut, string exePath, bool startWithWindows);
    }
}
