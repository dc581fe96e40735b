/*
 * Shared palette and Roboto fonts, sized in pixels, kept as static interface members.
 */
using System.Drawing;

namespace Selvatro.AlsaDex.Controls;

public interface IMyControl
{
    public static readonly Color AzulTexto = Color.FromArgb(140, 160, 177);
    public static readonly Color BackColor = Color.White;
    public static readonly Color AditivoColor = Color.FromArgb(48, 176, 199);
    public static readonly Color AguaColor = Color.FromArgb(61, 154, 255);
    public static readonly Color CimentoColor = Color.FromArgb(119, 81, 94);
    public static readonly Color AzulIcone = Color.FromArgb(140, 160, 177);

    /// <summary>
    /// Builds a new Color on each read, unlike the readonly fields, with the same value every time.
    /// </summary>
    public static Color Laranja => Color.FromArgb(236, 133, 0);

    public static Color AzulBase => Color.FromArgb(0, 41, 81);

    public static Color Disabled => Color.FromArgb(240, 240, 240);

    /// <summary>
    /// One Font object is shared by every caller, so disposing it affects all of them.
    /// </summary>
    public static readonly Font Font = new Font("Roboto", 19F, GraphicsUnit.Pixel);

    public static readonly Font TitleFont = new Font("Roboto", 29F, GraphicsUnit.Pixel);
}
