namespace AlsaDex.Installer.Entidades
{
    /// <summary>
    /// Data of the server's reply to Auth.
    /// </summary>
    public class JWTAuthenticated
    {
        public string AccessToken { get; set; }
    }
}
