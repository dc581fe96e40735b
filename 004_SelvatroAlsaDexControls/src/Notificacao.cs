/*
 * Static entry points that forward to FlexibleNotification.Show with a default caption, using
 * MessageBoxIcon.None when no icon is given. The class also holds public static sizing factors and
 * a font.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Selvatro.AlsaDex.Controls
{
    public class Notificacao
    {
        public static double MAX_WIDTH_FACTOR = 0.7;

        public static double MAX_HEIGHT_FACTOR = 0.9;

        public static Font FONT = new Font("Roboto", 14);

        public static void Show(int milisecondsToDisapear, Form owner, string text, string caption = "NOTIFICAÇÃO")
        {
            FlexibleNotification.Show(milisecondsToDisapear, owner, text, caption, MessageBoxIcon.None);
        }

        /// <summary>
        /// The icon comes before the optional caption so the caption can still default.
        /// </summary>
        public static void Show(int milisecondsToDisapear, Form owner, string text, MessageBoxIcon icon, string caption = "NOTIFICAÇÃO")
        {
            FlexibleNotification.Show(milisecondsToDisapear, owner, text, caption, icon);
        }
    }
}
