// Stand-in for Seldabex.Tools.MySocket (the maker's library, not to be had): a Socket that tells
// whether it was disposed.
using System.Net.Sockets;

namespace Seldabex.Tools
{
    public class MySocket : Socket
    {
        public MySocket(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType)
            : base(addressFamily, socketType, protocolType)
        {
        }

        public bool IsDisposed { get; private set; }

        protected override void Dispose(bool disposing)
        {
            IsDisposed = true;
            base.Dispose(disposing);
        }
    }
}
