/*
 * Writes an ICarga-typed value as the JSON of its concrete class, so the members of that class
 * appear rather than only the interface's; reading is not supported and throws.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Selvatro.Entidades
{
    public class ICargaJsonConverter : JsonConverter<ICarga>
    {
        /// <summary>
        /// Only interface types match, so the concrete runtime type passed to Serialize in Write
        /// goes to the default converter instead of back here.
        /// </summary>
        public override bool CanConvert(Type typeToConvert) => typeToConvert.IsInterface && typeof(ICarga).IsAssignableFrom(typeToConvert);



        public override ICarga Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            throw new NotSupportedException("Leitura de ICarga não suportada");
        }

        public override void Write(Utf8JsonWriter writer, ICarga value, JsonSerializerOptions options)
        {
            if (value == null)
            {
                JsonSerializer.Serialize<ICarga>(writer, null, options);
                return;
            }

            Type runtimeType = value.GetType();
            JsonSerializer.Serialize(writer, value, runtimeType, options);
        }
    }


    [AttributeUsage(System.AttributeTargets.Interface, AllowMultiple = false)]
    public class JsonInterfaceConverterAttribute : JsonConverterAttribute
    {
        public JsonInterfaceConverterAttribute(Type converterType)
            : base(converterType)
        {
        }
    }
}
