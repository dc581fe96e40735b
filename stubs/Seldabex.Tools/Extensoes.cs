// Stand-in for Seldabex.Tools.Extensoes and Compara (the maker's library, not to be had): the small
// conversions and comparisons the entities call.
using System.Globalization;
using System.Text;

namespace Seldabex.Tools
{
    public static class Extensoes
    {
        /// <summary>True for any value but zero.</summary>
        public static bool ToBool(this decimal valor) => valor != decimal.Zero;

        /// <summary>The value as an int; 0 when it is null or not a number.</summary>
        public static int ToInt(this object valor)
        {
            if (valor == null) return 0;
            try
            {
                return Convert.ToInt32(valor, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Keeps letters and, when asked, digits and spaces; accented letters lose their accents
        /// when semAcentos is set, otherwise they are kept as they are.
        /// </summary>
        public static string RemoveCaracteresEspeciais(this string texto, bool semAcentos, bool manterNumeros, bool manterEspacos)
        {
            if (string.IsNullOrEmpty(texto)) return texto;
            var sb = new StringBuilder();
            foreach (char c in texto.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark)
                {
                    if (!semAcentos) sb.Append(c);
                }
                else if (char.IsLetter(c) || (manterNumeros && char.IsDigit(c)) || (manterEspacos && c == ' '))
                    sb.Append(c);
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }
    }

    public static class Compara
    {
        /// <summary>Same bytes in the same order; two nulls are equal.</summary>
        public static bool AreEqual(byte[] a, byte[] b)
        {
            if (a == null || b == null) return a == b;
            return a.SequenceEqual(b);
        }

        /// <summary>Ordinal comparison; two nulls are equal.</summary>
        public static bool AreEqual(this string a, string b) => string.Equals(a, b, StringComparison.Ordinal);
    }
}
