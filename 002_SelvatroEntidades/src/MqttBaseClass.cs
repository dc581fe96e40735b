/*
 * Defines how records travel as MQTT messages. An interface exposes the timestamp, sender, topic
 * and payload, and a base class serializes itself to JSON with its own options. ToPayload stamps
 * the sender and machine time before serializing. FromPayload reads a JSON array back into a
 * sequence and returns null for empty or unreadable input. The topic base and panel are static, so
 * every instance in the process shares them and they must be set before topics are built. Two
 * converters read dates and time spans leniently, falling back to minimum values, and write fixed
 * text formats.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public interface IBaseTransmissao
    {
        public const string ORIGEM_CLP = "clp";
        public const string ORIGEM_WEB = "web";

        [JsonPropertyName("hora")]
        [BDIgnorar]
        DateTime DataTransmissao { get; set; }

        [JsonPropertyName("sender")]
        [BDIgnorar]
        string Sender { get; set; }

        [JsonIgnore]
        [BDIgnorar]
        string TopicPub { get; }

        [BDIgnorar]
        string ToPayload();

        /// <summary>
        /// Wraps each item's payload in braces inside brackets, then appends the sender and time:
        /// two items give [{p1},{p2},"sender": "clp", "hora": "..."]. A null list or any exception
        /// yields an empty string.
        /// </summary>
        [BDIgnorar]
        public static string ToPayload<T>(ref List<T> lista) where T : IBaseTransmissao
        {
            if (lista == null)
            {
                return string.Empty;
            }

            try
            {
                var sb = new System.Text.StringBuilder();
                sb.Append('[');
                for (int i = 0, ie = lista.Count; i < ie; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(',');
                    }

                    sb.Append('{');
                    sb.Append(lista[i].ToPayload());
                    sb.Append('}');
                }

                // This comma separates the last item from the trailing sender and time pair; with
                // no items, no comma is written.
                if (lista.Count > 0)
                {
                    sb.Append(',');
                }

                sb.Append($"\"sender\": \"{ORIGEM_CLP}\", \"hora\": \"{DataPadrao.Maquina:yyyy-MM-dd HH:mm:ss}\"");
                sb.Append(']');

                return sb.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        [BDIgnorar]
        public static DateTime MaisRecente(IEnumerable<IBaseTransmissao> lista)
        {
            // The Any check is needed because Max throws on an empty sequence.
            if (lista == null || !lista.Any())
            {
                return DataPadrao.MinValue;
            }
            return lista.Max(m => m.DataTransmissao);
        }
    }
    public class MqttBaseClass : Basico, IBaseTransmissao
    {
        /// <summary>
        /// IgnoreCycles makes the serializer write null at a repeated reference instead of throwing
        /// on object graphs with cycles.
        /// </summary>
        private JsonSerializerOptions options = new()
        {
            ReferenceHandler = ReferenceHandler.IgnoreCycles,
        };
        /// <summary>
        /// Each instance gets its own options object with both converters; assigning
        /// SerializerOptions replaces the whole object, converters included.
        /// </summary>
        public MqttBaseClass()
        {
            options.Converters.Add(new DateTimeConverterUsingDateTimeParse());
            options.Converters.Add(new TimeSpanConverterUsingTimeSpanParse());
        }

        [JsonIgnore]
        [BDIgnorar]
        public virtual JsonSerializerOptions SerializerOptions
        {
            get => options;
            set => options = value;
        }

        [JsonPropertyName("hora")]
        [BDIgnorar]
        public DateTime DataTransmissao { get; set; }

        [JsonPropertyName("sender")]
        [BDIgnorar]
        public string Sender { get; set; }

        /// <summary>
        /// The default topic is TopicoBase/runtime type name/Painel: a subclass named Foo, with
        /// base "s" and panel "1", gives "s/Foo/1".
        /// </summary>
        [JsonIgnore]
        [BDIgnorar]
        public virtual string TopicPub => $"{TopicoBase}/{GetType().Name}/{Painel}";

        [BDIgnorar]
        public static string TopicoBase { get; set; }

        [JsonIgnore]
        [BDIgnorar]
        public static string Painel { get; set; }

        /// <summary>
        /// Changes the instance: Sender and DataTransmissao are overwritten on every call. The
        /// runtime type is then passed to the serializer, so subclass properties are included.
        /// </summary>
        [BDIgnorar]
        public virtual string ToPayload()
        {
            Sender = IBaseTransmissao.ORIGEM_CLP;
            DataTransmissao = DataPadrao.Maquina;
            return JsonSerializer.Serialize(this, GetType(), options);
        }

        [BDIgnorar]
        public virtual IEnumerable<T> FromPayload<T>(string payload)
        {
            try
            {
                // A payload made of exactly two quote characters, an empty JSON string, is treated
                // like no payload.
                if (string.IsNullOrEmpty(payload) || "\"\"".Equals(payload))
                {
                    return null;
                }

                return JsonSerializer.Deserialize<IEnumerable<T>>(payload, options);
            }
            catch (Exception ex)
            {
                // The raw payload is attached to the exception data for the log, then execution
                // falls through to return null.
                ex.Data.Add("Mensagem", payload);
                LoggerSeldabex.LoggerInstance("").LogError(ex);
            }
            return null;
        }
    }
    public class DateTimeConverterUsingDateTimeParse : JsonConverter<DateTime>
    {
        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // A null or unparseable string yields DataPadrao.MinValue instead of an error; parsing
            // uses the current culture.
            if (typeToConvert == typeof(DateTime) && DateTime.TryParse(reader.GetString(), out DateTime data))
                return data;
            return DataPadrao.MinValue;

        }

        /// <summary>
        /// Writes to the second with no time zone, so milliseconds and Kind do not survive a round
        /// trip.
        /// </summary>
        public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
        {
            var valor = value.ToString("yyyy-MM-dd HH:mm:ss");
            writer.WriteStringValue(valor);
        }
    }
    public class TimeSpanConverterUsingTimeSpanParse : JsonConverter<TimeSpan>
    {
        public override TimeSpan Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // A failed parse returns TimeSpan.MinValue. Write uses the invariant constant format,
            // such as 01:30:00, which TryParse reads back.
            if (typeToConvert == typeof(TimeSpan) && TimeSpan.TryParse(reader.GetString(), out TimeSpan data))
                return data;
            return TimeSpan.MinValue;
        }

        public override void Write(Utf8JsonWriter writer, TimeSpan value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value.ToString());
        }
    }
}
