/*
 * Generic response envelope holding a success flag, a payload and error messages.
 */
namespace AlsaDex.Installer.Entidades
{
    public class Resposta
    {
        public bool success { get; set; }
        public object data { get; set; }
        public IEnumerable<string> errors { get; set; }
    }
}
