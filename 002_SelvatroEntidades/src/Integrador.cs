using System.Text.Json.Serialization;
using Seldabex.Tools;
using Seldabex.Tools.Extensions;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Integration message passed between services and serialized to JSON. Members marked
    /// JsonIgnore are never sent.
    /// </summary>
    public class Integrador : IIntegrador
    {
        byte[] utf8;
        public Guid ID { get; set; }
        public DateTime Timestamp { get; set; }
        public string Type { get; set; }
        public string ObjectName { get; set; }
        public Acao Action { get; set; }
        public byte[] ObjetoUtf8
        {
            // Setting the payload overwrites Timestamp with the local time, so assign Timestamp
            // afterwards if a different value is needed.
            set
            {
                utf8 = value;
                Timestamp = DateTime.Now;
            }
            get
            {
                return utf8;
            }
        }
        public bool? Ok { get; set; }
        public string Message { get; set; }
        public int IDUsuario { get; set; }
        public string UserName { get; set; }
        [JsonIgnore]
        public bool ToAll { get; set; }
        //
        // Resumo:
        //     Token é o que está no Destino.Propriedade, sendo o destino o que esto buscando.
        [JsonIgnore]
        public string ToAllProperty { get; set; }
        //
        // Resumo:
        //     Tipo aonde está a Propriedade
        [JsonIgnore]
        public Type ToAllType { get; set; }
        [JsonIgnore]
        public object ToAllObject { get; set; }
        /// <summary>
        /// Método invocado via reflexão
        /// </summary>
        public string Metodo { get; set; }
        /// <summary>
        /// Lista de parametros a serem passados para o método invocado via reflexão
        /// </summary>
        public List<Parametros> Parametros { get; set; }

        /// <summary>
        /// Formata em uma string amigável para IU. Passe Integrador.ToString() para testes e ToDisplay para exibição.
        /// </summary>
        /// <returns></returns>
        [BDIgnorar]
        public string ToDisplay()
        {
            // Output has the form "Action|Metodo|Class|Timestamp". Empty parts are skipped, except
            // the action and the timestamp.
            var str = new System.Text.StringBuilder(Action.GetDescription());

            // 1) Inclui o Metodo
            if (!string.IsNullOrEmpty(Metodo))
            {
                str.Append($"|{Metodo}");
            }

            // 2) Inclui o Type/namespace
            //    Em vez de mostrar a classe inteira, mostra só o nome
            //    da classe: ex: "Maquina" em vez de "Selvatro.Entidades.Maquina, Selvatro.Entidades"
            if (!string.IsNullOrEmpty(Type))
            {
                // "Selvatro.Entidades.Maquina, Selvatro.Entidades"
                var splitTypeNamespace = Type.Split(',');
                // Split always returns at least one element, so in practice only the first branch
                // runs. For "A.B.Maquina, A" the result is "Maquina".
                if (splitTypeNamespace.Length > 0)
                {
                    // "Selvatro.Entidades.Maquina"
                    var fullClassName = splitTypeNamespace[0];
                    // quer o nome da classe: "Maquina"
                    var splitName = fullClassName.Split('.');
                    if (splitName.Length > 0)
                    {
                        str.Append($"|{splitName[splitName.Length - 1]}");
                    }
                    else
                    {
                        str.Append($"|{fullClassName}");
                    }
                }
                else
                {
                    str.Append($"|{Type}");
                }
            }

            // 3) Inclui timestamp
            str.Append($"|{Timestamp}");

            return str.ToString();
        }

        //
        // Resumo:
        //     Construtor padrão.
        public Integrador()
        {
            Timestamp = DataPadrao.Maquina;
            ID = Guid.NewGuid();
        }
        //
        // Resumo:
        //     Construtor com determinado ID.
        //
        // Parâmetros:
        //   guid:
        public Integrador(Guid guid)
        {
            Timestamp = DataPadrao.Maquina;
            ID = guid;
        }
        //
        // Resumo:
        //     Cria um Integrador de informação contendo a mensagem informada
        //
        // Parâmetros:
        //   msg:
        //     Mensagem de informação
        public static Integrador FromString(string msg)
        {
            // Informational message. The text is stored both as a JSON payload and in Message.
            // Since ObjetoUtf8 is assigned in the initializer, Timestamp becomes the current time.
            return new Integrador()
            {
                Type = typeof(string).AssemblyQualifiedName,
                ObjetoUtf8 = Conversores.ToJsonUtf8(msg),
                Action = Acao.INFO,
                Message = msg,
            };
        }

        //
        // Resumo:
        //     String com formatação de Json. Comando enviado via socket deve ser a forma como
        //     string
        public override string ToString()
        {
            // Socket commands are sent as this JSON string.
            return this.ToJson();
        }
    }
}
