using System.ServiceProcess;
using AlsaDex.Installer.Entidades;

namespace AlsaDex.Installer.BLL {
    /// <summary>
    /// Checks a Windows service's state without elevation and turns failures into ExeStatus values
    /// instead of throwing, except on unsupported platforms.
    /// </summary>
    public class ServiceToolsNoUAC : EventBaseClass {
        private string serviceName = string.Empty;
        public string ServiceName { get => serviceName; set => serviceName = value; }

        private int milliSeconds = 10000;
        /// <summary>
        /// A null name falls back to ServiceName; an empty string does not fall back and returns N.
        /// </summary>
        public async Task<ExeStatus> Status(string? nomeServico = null) {
            if (nomeServico == null) {
                nomeServico = this.serviceName;
            }
            if (string.IsNullOrEmpty(nomeServico)) {
                Message("Nome do serviço não pode ser nulo ou vazio.");
                return ExeStatus.N;
            }
            try {
                // The token only stops the work if it is still queued when the timeout fires; once
                // running, the ServiceController call is not interrupted. A cancelled start
                // surfaces as OperationCanceledException, mapped to Time.
                return await Task.Run(() => {
                    try {
                        // Constructing the controller does not touch the service; reading Status
                        // does, and throws InvalidOperationException when the service is not
                        // installed.
                        using var serviceController = new ServiceController(nomeServico);
                        return serviceController.Status.ToServiceStatus();
                    } catch (Exception ex) {
                        return DealWithExceptions(ex);
                    }
                }, new CancellationTokenSource(this.milliSeconds).Token);
            } catch (Exception ex) {
                return DealWithExceptions(ex);
            }
        }

        /// <summary>
        /// Logs the exception, then maps it to an installer status. Branch order matters:
        /// ArgumentNullException derives from ArgumentException, so it must come first to be
        /// matched on its own.
        /// </summary>
        public ExeStatus DealWithExceptions(Exception ex) {
            Error(ex);
            switch (ex) {
                case ArgumentNullException:
                    return ExeStatus.N;
                case ArgumentException:
                    return ExeStatus.N;
                // ServiceController reports a missing service this way, so this maps to
                // NotInstalled.
                case InvalidOperationException:
                    return ExeStatus.NotInstalled;
                // TaskCanceledException also derives from OperationCanceledException and lands
                // here.
                case OperationCanceledException:
                    return ExeStatus.Time;
                // Codes here duplicate ByWin32Code; both switches must be changed together to keep
                // the same mapping.
                case System.ComponentModel.Win32Exception win32Ex:
                    switch (win32Ex.NativeErrorCode) {
                        case 5: // Acesso negado
                            return ExeStatus.Forbidden;
                        case 87: // Parâmetro inválido
                            return ExeStatus.ErrorInstalling;
                        case 193: // Serviço não é um EXE Win32
                            return ExeStatus.ErrorInstalling;
                        case 1051: // Outros serviços em execução dependem deste serviço
                            return ExeStatus.ErrorInstalling;
                        case 1053: // O serviço não respondeu em tempo hábil
                            return ExeStatus.Time;
                        // A start request found the service already running, so it is treated as
                        // Running.
                        case 1056: // Já existe uma instância deste serviço em execução
                            return ExeStatus.Running;
                        case 1062: // O serviço não foi iniciado
                            return ExeStatus.Stopped;
                        case 1058: // O serviço não pode ser iniciado, pois está desativado
                        case 1068: // O serviço ou grupo do qual depende não pôde ser iniciado
                        case 1070: // Após iniciar, o serviço travou em início pendente
                            return ExeStatus.ErrorInstalling;
                        case 1060: // O serviço especificado não existe
                            return ExeStatus.NotInstalled;
                        case 1061: // O serviço não pode aceitar mensagens de controle agora
                            return ExeStatus.N;
                        case 1063: // O processo do serviço não conseguiu se conectar ao controlador
                            return ExeStatus.Stopped;
                        default:
                            return ExeStatus.N;
                    }
                case PlatformNotSupportedException:
                    // Rethrowing with "throw ex" resets the stack trace; the caller gets the
                    // exception instead of a status.
                    throw ex;
                case UnauthorizedAccessException:
                    return ExeStatus.Forbidden;
                default:
                    return ExeStatus.N;
            }
        }
    }

    public static class ServiceStatusExtensions {
        public static ExeStatus ToServiceStatus(this ServiceControllerStatus serviceControllerStatus) {
            return serviceControllerStatus switch {
                ServiceControllerStatus.Running => ExeStatus.Running,
                ServiceControllerStatus.Stopped => ExeStatus.Stopped,
                ServiceControllerStatus.Paused => ExeStatus.Paused,
                ServiceControllerStatus.StartPending => ExeStatus.StartPending,
                ServiceControllerStatus.StopPending => ExeStatus.StopPending,
                ServiceControllerStatus.ContinuePending => ExeStatus.ContinuePending,
                ServiceControllerStatus.PausePending => ExeStatus.PausePending,
                _ => ExeStatus.N
            };
        }

        /// <summary>
        /// Matches exact, case-sensitive text with a space in pending states, e.g. "Start Pending";
        /// any other spelling, including "StartPending", gives N.
        /// </summary>
        public static ExeStatus ToServiceStatus(this string state) {
            return state switch {
                "Running" => ExeStatus.Running,
                "Stopped" => ExeStatus.Stopped,
                "Paused" => ExeStatus.Paused,
                "Start Pending" => ExeStatus.StartPending,
                "Stop Pending" => ExeStatus.StopPending,
                "Continue Pending" => ExeStatus.ContinuePending,
                "Pause Pending" => ExeStatus.PausePending,
                _ => ExeStatus.N
            };
        }

        /// <summary>
        /// Maps a raw Windows error code to a status; unknown codes give N.
        /// </summary>
        public static ExeStatus ByWin32Code(int win32Code) {
            switch (win32Code) {
                case 5: // Acesso negado
                    return ExeStatus.Forbidden;
                case 87: // Parâmetro inválido
                    return ExeStatus.ErrorInstalling;
                case 193: // Serviço não é um EXE Win32
                    return ExeStatus.ErrorInstalling;
                case 1051: // Outros serviços em execução dependem deste serviço
                    return ExeStatus.ErrorInstalling;
                case 1053: // O serviço não respondeu em tempo hábil
                    return ExeStatus.Time;
                case 1056: // Já existe uma instância deste serviço em execução
                    return ExeStatus.Running;
                case 1062: // O serviço não foi iniciado
                    return ExeStatus.Stopped;
                case 1058: // O serviço não pode ser iniciado, pois está desativado
                case 1068: // O serviço ou grupo do qual depende não pôde ser iniciado
                case 1070: // Após iniciar, o serviço travou em início pendente
                    return ExeStatus.ErrorInstalling;
                case 1060: // O serviço especificado não existe
                    return ExeStatus.NotInstalled;
                case 1061: // O serviço não pode aceitar mensagens de controle agora
                    return ExeStatus.N;
                case 1063: // O processo do serviço não conseguiu se conectar ao controlador
                    return ExeStatus.Stopped;
                default:
                    return ExeStatus.N;
            }
        }
    } 
}
