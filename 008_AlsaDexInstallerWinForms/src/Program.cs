/*
 * Starts the installer's WinForms UI by preparing the config and log folders, then building a
 * generic host and running the main form it resolves from the container. The host's configuration
 * base path reads FileTools.ConfigFolder, so ConfiguracoesIniciais has to run before
 * CreateHostBuilder. Startup exceptions are logged, not rethrown.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Selvatro.AlsaDex.Controls;
using Seldabex.Tools;

namespace AlsaDex.Installer.WinForms
{
    static class Program
    {

        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            try
            {
                ConfiguracoesIniciais();
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                FormUtils.SetDefaultIcon();
                // A null args array gives the default builder no command-line settings. Because
                // the form is registered as a singleton, this one instance lives for the whole
                // run.
                Application.Run(CreateHostBuilder(null).Build().Services.GetRequiredService<frmInstalador>());
            }
            catch (Exception ex)
            {
                // A logger is requested again here because the failure may have happened before
                // one existed. The null-conditional call skips logging if no instance comes back.
                var logger = LoggerSeldabex.LoggerInstance("");
                logger?.LogError(ex, "Erro ao iniciar aplicação.");
            }
        }

        public static IHostBuilder CreateHostBuilder(string[] args)
        {
            return Host.CreateDefaultBuilder(args)
                .ConfigureAppConfiguration((hostContext, config) =>
                {
                    // The JSON file is optional, so a missing file raises no error. Environment
                    // variables are added after it, so they override matching keys from the file.
                    config.SetBasePath(FileTools.ConfigFolder)
                    .AddJsonFile("ConfiguracoesAPI.json", optional: true, reloadOnChange: true);
                    config.AddEnvironmentVariables();
                }).ConfigureServices((hostContext, services) =>
                {
                    DIService.ResolveDependencies(services, hostContext.Configuration);
                    services.AddSingleton<frmInstalador>();
                });
        }

        private static bool TestaPermissaoEscrita(string pasta)
        {
            try
            {
                var tmp = Path.Combine(pasta, "permissao_teste.tmp");
                File.WriteAllText(tmp, "teste");
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static LoggerSeldabex ConfiguracoesIniciais()
        {

            var sb = new System.Text.StringBuilder();
            sb.AppendLine("Iniciando aplicação!");
            string pastaApp = FileTools.AppFolder;
            FileTools.ConfigFolder = FileTools.Combina(pastaApp, "Configs");
            sb.AppendLine($"{FileTools.ConfigFolder}");
            bool criouConfig = FileTools.CriaDiretorio(FileTools.ConfigFolder);
            // A failed directory creation is only recorded in the startup message, and startup
            // still continues.
            sb.AppendLine($"Pasta de configurações existe/criada: {(criouConfig ? "Ok" : "Erro")}");

            Logger.Path = FileTools.Combina(pastaApp, "Log");
            Logger.File = "BATCHInstaller.log";
            sb.AppendLine($"{Logger.Path}");
            bool criouLog = FileTools.CriaDiretorio(Logger.Path);
            sb.Append($"Pasta de log existe/criado: {(criouLog ? "Ok" : "Erro")}");
            var logger = LoggerSeldabex.LoggerInstance("");
            // The collected startup lines go out as one information entry. The returned logger is
            // ignored by Main.
            logger.LogInformation($"{sb.ToString()}");
            return logger;
        }
    }
}
