using System.Text.Json.Serialization;
using Seldabex.Tools.Extensions;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Message envelope exchanged between clients and the server. The payload travels as UTF-8
    /// bytes in ObjetoUtf8 and Type names it.
    /// </summary>
    public interface IIntegrador
    {
        DateTime Timestamp { get; set; }

        Acao Action { get; set; }

        byte[] ObjetoUtf8 { get; set; }

        string Type { get; set; }

        bool? Ok { get; set; }

        string Message { get; set; }

        string Metodo { get; set; }

        Guid ID { get; set; }

        int IDUsuario { get; set; }

        string UserName { get; set; }

        List<Parametros> Parametros { get; set; }

        string ObjectName { get; set; }

        /// <summary>
        /// Propriedade utilizada para sinalizar que o IIntegrador e que todas as conexões da origem devem receber o IIntegrador de resposta.
        /// </summary>
        [JsonIgnore]
        bool ToAll { get; set; }

        /// <summary>
        /// Propriedade utilizada para passar a propriedade de origem
        /// </summary>
        [JsonIgnore]
        string ToAllProperty { get; set; }

        /// <summary>
        /// Propriedade utilizada para passar o tipo da propriedade de origem na resposta inicial
        /// </summary>
        [JsonIgnore]
        System.Type ToAllType { get; set; }

        /// <summary>
        /// Propriedade utilizada para passar o objeto em json da propriedade de origem na resposta inicial
        /// </summary>
        [JsonIgnore]
        object ToAllObject { get; set; }

        /// <summary>
        /// ToDisplay gives a readable form, separate from ToString.
        /// </summary>
        string ToDisplay();

        string ToString();
    }
}
