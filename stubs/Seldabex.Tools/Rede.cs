// Stand-in for Seldabex.Tools.Rede (the maker's library, not to be had): network helpers.
using System.Net;

namespace Seldabex.Tools
{
    public static class Rede
    {
        /// <summary>The address written in the text, else the first one the name resolves to; null when none.</summary>
        public static IPAddress GetIP(string host)
        {
            if (string.IsNullOrWhiteSpace(host)) return null;
            if (IPAddress.TryParse(host.Trim(), out var ip)) return ip;
            try
            {
                return Dns.GetHostAddresses(host.Trim()).FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
