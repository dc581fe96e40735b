/*
 * Carries an alarm as an MQTT message, published under a topic built from the shared base topic
 * and panel. Create copies an Alarme's identifiers, timestamps, user fields, answer fields and
 * linked order and production into a new message. The CLPErros, AcoesSim, AcoesNao and
 * EscolhaSimNao fields have no counterpart here and are not carried over.
 */
using System.Text.Json.Serialization;

using Selvatro.Entidades;

namespace Selvatro.Entidades
{
    public class AlarmeMqtt : MqttBaseClass
    {
        /// <summary>
        /// The topic is TopicoBase/Alarme/Painel: base "s" and panel "P1" give "s/Alarme/P1". It is
        /// left out of the JSON, so it never appears in the payload.
        /// </summary>
        [JsonIgnore]
        [BDIgnorar]
        public override string TopicPub { get => $"{TopicoBase}/Alarme/{Painel}"; }

        public int CodigoErro { get; set; }
        public string User { get; set; }
        public int? IDproducao { get; set; }
        public int? IDpedido { get; set; }
        public string AcaoExecutada { get; set; }
        public DateTime? Resolvido { get; set; }

        [BDIgnorar]
        public IEnumerable<CLPPosicao> Executar { get; set; }
        public DateTime? DataResposta { get; set; }
        public bool? Autorizado { get; set; }
        public string UsuarioResposta { get; set; }

        [BDIgnorar]
        public PedidoControleMaster Pedido { get; set; }

        [BDIgnorar]
        public Producao Producao { get; set; }

        /// <summary>
        /// alarme must not be null, because every field is read from it directly.
        /// </summary>
        public static AlarmeMqtt Create(Alarme alarme)
        {
            var retorno = new AlarmeMqtt
            {
                Auto = alarme.Auto,
                CodigoErro = alarme.CodigoErro,
                Descricao = alarme.Descricao,
                Pedido = alarme.Pedido,
                Producao = alarme.Producao,
                Executar = alarme.Executar,
                AcaoExecutada = alarme.AcaoExecutada,
                Autorizado = alarme.Autorizado,
                DataAlteracao = alarme.DataAlteracao,
                DataInclusao = alarme.DataInclusao,
                DataResposta = alarme.DataResposta,
                IDpedido = alarme.IDpedido,
                IDproducao = alarme.IDproducao,
                Resolvido = alarme.Resolvido,
                User = alarme.User,
                UsuarioAlteracao = alarme.UsuarioAlteracao,
                UsuarioInclusao = alarme.UsuarioInclusao,
                UsuarioResposta = alarme.UsuarioResposta
            };
            return retorno;
        }
    }
}
