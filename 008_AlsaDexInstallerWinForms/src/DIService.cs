/*
 * Extends service registration at startup by adding a shared non-generic ILogger and setting the
 * static themes for controls, context menus and tooltips.
 */
namespace AlsaDex.Installer.WinForms
{
    using System.Drawing;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Logging;
    using Selvatro.AlsaDex.Controls;
    using Seldabex.Controls;

    public static class DIService
    {

        /// <summary>
        /// Returns the same collection so calls can chain; the theme settings change static state,
        /// so they apply even if the result is ignored.
        /// </summary>
        public static IServiceCollection ResolveDependencies(
                    this IServiceCollection services,
                    IConfiguration configuration)
        {
            // Logger Services
            services.LoggerServices<Seldabex.Tools.EventBaseClass>();

            // Controls Settings
            CurrentTheme.BackColor = Color.White;
            CurrentTheme.Font = IMyControl.Font;
            CurrentTheme.ForeColor = Color.Black;
            CurrentTheme.DraggingBorderColor = IMyControl.Laranja;
            CurrentTheme.CorPadrao1 = IMyControl.AzulBase;
            CurrentTheme.CorPadrao2 = IMyControl.AzulIcone;
            CurrentContextMenuTheme.BackColor = Color.White;
            CurrentContextMenuTheme.ForeColor = Color.Black;
            CurrentContextMenuTheme.BorderColor = IMyControl.AzulBase;
            CurrentContextMenuTheme.Font = IMyControl.Font;
            CurrentTooltipTheme.Font = IMyControl.Font;
            CurrentTooltipTheme.BackColor = IMyControl.AzulBase;
            CurrentTooltipTheme.ForeColor = Color.White;
            CurrentTooltipTheme.ArrowColor = IMyControl.Laranja;

            return services;
        }

        public static IServiceCollection LoggerServices<T>(this IServiceCollection services) where T : class
        {
            // Builds a separate provider from the registrations so far, so ILogger<T> resolves
            // only if logging was added before this call; otherwise nothing is registered.
            var logger = services.BuildServiceProvider()
                                 .GetService<ILogger<T>>();

            if (logger is not null)
            {
                // Registers this one instance, so every ILogger request gets the logger whose
                // category is T.
                services.AddSingleton(typeof(ILogger), logger);
            }

            return services;
        }
    }
}
