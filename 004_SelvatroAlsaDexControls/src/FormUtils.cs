using System.Reflection;

namespace Selvatro.AlsaDex.Controls
{
    public static class FormUtils
    {
        /// <summary>
        /// Makes the icon of the running program the icon of every window that sets none: Windows
        /// Forms keeps the default in a private static field ("defaultIcon" on .NET Framework,
        /// "default_icon" on Mono). Does nothing when the program has no icon.
        /// </summary>
        public static void SetDefaultIcon()
        {
            Icon? icone;
            try
            {
                icone = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            }
            catch (Exception)
            {
                return;
            }
            if (icone is null) return;
            const BindingFlags estatico = BindingFlags.NonPublic | BindingFlags.Static;
            var campo = typeof(Form).GetField("defaultIcon", estatico) ?? typeof(Form).GetField("default_icon", estatico);
            campo?.SetValue(null, icone);
        }
    }
}
