// Stand-in for Seldabex.Tools.Logger and LoggerSeldabex (the maker's library, not to be had): lines
// appended to Logger.Path/Logger.File.
using Microsoft.Extensions.Logging;

namespace Seldabex.Tools
{
    public static class Logger
    {
        private static readonly object trava = new();
        public static string Path { get; set; } = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
        public static string File { get; set; } = "Seldabex.log";

        public static void LogSync(string mensagem)
        {
            try
            {
                lock (trava)
                {
                    Directory.CreateDirectory(Path);
                    System.IO.File.AppendAllText(System.IO.Path.Combine(Path, File), $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {mensagem}{Environment.NewLine}");
                }
            }
            catch
            {
                // The log never stops the caller.
            }
        }

        public static void LogSync(Exception ex) => LogSync(ex?.ToString());
    }

    public class LoggerSeldabex : ILogger
    {
        private static readonly Dictionary<string, LoggerSeldabex> instancias = new();
        private readonly string nome;

        public LoggerSeldabex(string nome)
        {
            this.nome = nome ?? string.Empty;
        }

        public static LoggerSeldabex LoggerInstance(string nome = "")
        {
            lock (instancias)
            {
                nome ??= string.Empty;
                if (!instancias.TryGetValue(nome, out var logger))
                    instancias[nome] = logger = new LoggerSeldabex(nome);
                return logger;
            }
        }

        public IDisposable BeginScope<TState>(TState state) => null;

        public bool IsEnabled(LogLevel logLevel) => logLevel != LogLevel.None;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            if (!IsEnabled(logLevel)) return;
            string texto = formatter != null ? formatter(state, exception) : state?.ToString();
            if (exception != null) texto = $"{texto} {exception}";
            Logger.LogSync($"[{logLevel}] {nome} {texto}");
        }
    }

    public static class LoggerSeldabexExtensions
    {
        public static void LogInformation(this ILogger logger, string mensagem, string origem = "", int line = 0)
            => logger?.Log(LogLevel.Information, default, $"{origem}:{line} {mensagem}", null, (s, e) => s);

        public static void LogError(this ILogger logger, string mensagem, string origem = "", int line = 0)
            => logger?.Log(LogLevel.Error, default, $"{origem}:{line} {mensagem}", null, (s, e) => s);

        public static void LogError(this ILogger logger, Exception ex, string origem = "", int line = 0)
            => logger?.Log(LogLevel.Error, default, $"{origem}:{line}", ex, (s, e) => s);
    }
}
