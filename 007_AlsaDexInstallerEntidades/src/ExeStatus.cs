namespace AlsaDex.Installer.Entidades
{
    /// <summary>
    /// State of an installed executable or service; N when it can't be told.
    /// </summary>
    public enum ExeStatus
    {
        N = 0,
        NotInstalled,
        Time,
        Forbidden,
        ErrorInstalling,
        Running,
        Stopped,
        Paused,
        StartPending,
        StopPending,
        ContinuePending,
        PausePending
    }
}
