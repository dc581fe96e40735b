// Stand-in for Seldabex.Tools.Conversores (the maker's library, not to be had): JSON conversions
// over System.Text.Json.
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Seldabex.Tools
{
    public static class Conversores
    {
        public static readonly JsonSerializerOptions Opcoes = new()
        {
            PropertyNameCaseInsensitive = true,
            NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals,
            ReferenceHandler = ReferenceHandler.IgnoreCycles,
        };

        private static readonly JsonSerializerOptions OpcoesIndentadas = new(Opcoes) { WriteIndented = true };

        /// <summary>JSON of the object as its runtime type.</summary>
        public static string ToJson(this object objeto, bool indentado = false)
            => JsonSerializer.Serialize(objeto, objeto?.GetType() ?? typeof(object), indentado ? OpcoesIndentadas : Opcoes);

        public static byte[] ToJsonUtf8(this object objeto)
            => JsonSerializer.SerializeToUtf8Bytes(objeto, objeto?.GetType() ?? typeof(object), Opcoes);

        /// <summary>The object read from JSON; default for empty or bad input.</summary>
        public static T FromJson<T>(this string json) => (T)FromJson(json, typeof(T));

        public static T FromJson<T>(this byte[] json) => (T)FromJson(json, typeof(T));

        public static dynamic FromJson(this string json, Type tipo)
        {
            if (string.IsNullOrWhiteSpace(json) || tipo == null) return Padrao(tipo);
            try
            {
                return JsonSerializer.Deserialize(json, tipo, Opcoes) ?? Padrao(tipo);
            }
            catch (Exception)
            {
                return Padrao(tipo);
            }
        }

        public static dynamic FromJson(this byte[] json, Type tipo)
            => json == null ? Padrao(tipo) : FromJson(Encoding.UTF8.GetString(json), tipo);

        /// <summary>The object read from JSON as the type named (assembly-qualified); null when unknown.</summary>
        public static dynamic FromJson(this byte[] json, string tipo)
        {
            Type t = string.IsNullOrEmpty(tipo) ? null : Type.GetType(tipo);
            return t == null ? null : FromJson(json, t);
        }

        public static int ToInt(this string valor) => int.TryParse(valor, out int i) ? i : 0;

        private static object Padrao(Type tipo) => tipo != null && tipo.IsValueType ? Activator.CreateInstance(tipo) : null;
    }
}
