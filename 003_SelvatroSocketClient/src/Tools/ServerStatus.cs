namespace Selvatro.SocketClient.Tools
{
    public enum ServerStatus
    {
        /// <summary>
        /// Default value, meaning no status has been determined yet.
        /// </summary>
        NONE = 0,

        /// <summary>
        /// Returned 200 success status code
        /// </summary>
        AVALIABLE = 1,

        /// <summary>
        /// The server returned a 404 or 500 or any other status code that excludes it
        /// </summary>
        REFUSED = 2,

        /// <summary>
        /// The pre-defined waiting time for the request to complete is over, the request is so not completed
        /// </summary>
        TIMEOUT = 3,

        /// <summary>
        /// If any exception that differ from the stated above accours, the server is indicated as UNKNOW
        /// </summary>
        UNKNOW = 4,
    };
}
