// Stand-in for Seldabex.Tools.EventBaseClass (the maker's library, not to be had): the base of the
// classes that report messages, errors and exceptions through events and the log.
using System.Runtime.CompilerServices;

namespace Seldabex.Tools
{
    public delegate void MyMessage(string mensagem, string origem, int line, string path);
    public delegate void MyError(string mensagem, string origem, int line, string path);
    public delegate void MyException(Exception e, string origem, int line, string path);
    public delegate void MyRows(float registros);
    public delegate void MyProgress(float valor);
    public delegate void BoolChanged(bool valor);

    public interface IEventBaseClass
    {
        event MyError ErroEvent;
        event MyException ExceptionEvent;
        event MyMessage MessageEvent;
        event MyRows ProgressMax;
        event MyProgress ProgressValue;
    }

    public class EventBaseClass : IEventBaseClass
    {
        public event MyError ErroEvent;
        public event MyException ExceptionEvent;
        public event MyMessage MessageEvent;
        public event MyRows ProgressMax;
        public event MyProgress ProgressValue;

        /// <summary>Last message passed to Message or Error.</summary>
        protected string _msg;

        protected virtual void Message(string mensagem, [CallerMemberName] string origem = "", [CallerLineNumber] int line = 0, [CallerFilePath] string path = "")
        {
            if (string.IsNullOrEmpty(mensagem)) return;
            _msg = mensagem;
            path = FileTools.NomeArquivoSemExtensao(path);
            LoggerSeldabex.LoggerInstance("").LogInformation(mensagem, $"{path}.{origem}", line);
            MessageEvent?.Invoke(mensagem, origem, line, path);
        }

        protected virtual void Error(string mensagem, [CallerMemberName] string origem = "", [CallerLineNumber] int line = 0, [CallerFilePath] string path = "")
        {
            if (string.IsNullOrEmpty(mensagem)) return;
            _msg = mensagem;
            path = FileTools.NomeArquivoSemExtensao(path);
            LoggerSeldabex.LoggerInstance("").LogError(mensagem, $"{path}.{origem}", line);
            ErroEvent?.Invoke(mensagem, origem, line, path);
        }

        protected virtual void Error(Exception e, [CallerMemberName] string subGrupo = "", [CallerLineNumber] int line = 0, [CallerFilePath] string path = "")
        {
            if (e == null) return;
            _msg = e.Message;
            path = FileTools.NomeArquivoSemExtensao(path);
            LoggerSeldabex.LoggerInstance("").LogError(e, $"{path}.{subGrupo}", line);
            ExceptionEvent?.Invoke(e, subGrupo, line, path);
            ErroEvent?.Invoke(e.Message, subGrupo, line, path);
        }

        protected void Rows(float registros) => ProgressMax?.Invoke(registros);

        protected void Progress(float valor) => ProgressValue?.Invoke(valor);
    }
}
