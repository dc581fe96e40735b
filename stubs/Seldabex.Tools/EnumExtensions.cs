// Stand-in for Seldabex.Tools enum helpers (the maker's library, not to be had).
using System.ComponentModel;
using System.Reflection;

namespace Seldabex.Tools
{
    public enum SimNao
    {
        Nao = 0,
        Sim = 1
    }

    /// <summary>One enum value for a list control: DisplayMember and ValueMember name its properties.</summary>
    public class EnumDisplay
    {
        public const string DisplayMember = nameof(Descricao);
        public const string ValueMember = nameof(Valor);

        public string Descricao { get; set; }
        public int Valor { get; set; }
    }

    public static class EnumExtensions
    {
        /// <summary>The [Description] text of the value, else its name.</summary>
        public static string GetDescription(this Enum valor)
        {
            if (valor == null) return string.Empty;
            // The first field declared with this value, so a later alias shows the original's text.
            var campo = valor.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => Equals(f.GetValue(null), valor));
            var descricao = campo?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return descricao?.Description ?? campo?.Name ?? valor.ToString();
        }

        public static List<EnumDisplay> ToDisplay<TEnum>() where TEnum : Enum
            => Enum.GetValues(typeof(TEnum)).Cast<Enum>()
                   .Select(v => new EnumDisplay { Descricao = v.GetDescription(), Valor = Convert.ToInt32(v) })
                   .ToList();
    }
}
