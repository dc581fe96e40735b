/*
 * Lists the kinds of installable application; Integrador is another name for Middleware.
 */
namespace AlsaDex.Installer.Entidades
{
    public enum AppType
    {
        None = 0,
        Service,
        Desktop,
        Middleware,
        Integrador = Middleware
    }
}
