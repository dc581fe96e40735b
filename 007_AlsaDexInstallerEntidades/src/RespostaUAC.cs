namespace AlsaDex.Installer.Entidades
{
    /// <summary>
    /// Reply of the elevated helper to one request.
    /// </summary>
    public class RespostaUAC
    {
    }
}
