// Stand-in for Seldabex.Tools.ValidaObjetos (the maker's library, not to be had).
using System.Net;

namespace Seldabex.Tools
{
    public static class ValidaObjetos
    {
        /// <summary>True when the text is an IPv4 (four parts) or IPv6 address.</summary>
        public static bool IsIP(string texto, out IPAddress ip)
        {
            ip = null;
            if (string.IsNullOrWhiteSpace(texto) || !IPAddress.TryParse(texto.Trim(), out var lido)) return false;
            if (lido.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && texto.Split('.').Length != 4) return false;
            ip = lido;
            return true;
        }
    }
}
