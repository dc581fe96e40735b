/*
 * Converts a sequence of one ICarga type to and from JSON: reading materializes a List of
 * TCargaClass, so the JSON must be an array of that type, and writing serializes the sequence with
 * the same options.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Selvatro.Entidades
{
    // Converter generico para uma IEnumerable
    public class CargaJsonTypeConverter<TCargaClass> : JsonConverter<IEnumerable<TCargaClass>> where TCargaClass : ICarga
    {
        public override IEnumerable<TCargaClass> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            return JsonSerializer.Deserialize<List<TCargaClass>>(ref reader, options);
        }

        public override void Write(Utf8JsonWriter writer, IEnumerable<TCargaClass> value, JsonSerializerOptions options)
        {
            JsonSerializer.Serialize(writer, value, options);
        }
    }
}
