// Stand-in for TcpSharp's client event arguments (third-party, not served).
namespace TcpSharp
{
    public class OnClientConnectedEventArgs : EventArgs
    {
    }

    public class OnClientReconnectedEventArgs : EventArgs
    {
    }

    public class OnClientDisconnectedEventArgs : EventArgs
    {
    }

    public class OnClientDataReceivedEventArgs : EventArgs
    {
        /// <summary>The payload, without length and markers.</summary>
        public byte[] Data { get; internal set; }
    }

    public class OnClientErrorEventArgs : EventArgs
    {
        public Exception Exception { get; internal set; }
    }
}
