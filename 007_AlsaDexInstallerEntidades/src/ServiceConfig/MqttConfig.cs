/*
 * Default MQTT settings: QoS level 1, secure connection on, and MQTT turned off because UsaMqtt is
 * false. Painel starts as null.
 */
namespace AlsaDex.Installer.Entidades.ServiceConfig
{
    public class MqttConfig : IMqttConfig
    {
        public string BrokerAddress { get; set; } = "batch.example:7284";

        public int BrokerPort { get; set; } = 7284;

        public string User { get; set; } = "batchuser";

        public string Password { get; set; } = "<MQTT_PASSWORD>";

        public string Painel { get; set; }

        public int QOS_LEVEL { get; set; } = 1;

        public bool UseSecureConnection { get; set; } = true;

        public bool Debug { get; set; }

        public string TopicoBase { get; set; } = "CONDUTIVA/CONCRETO";

        public bool? UsaMqtt { get; set; } = false;

        /// <summary>
        /// Holds a boxed int, since the contract types it as object.
        /// </summary>
        public object Biblioteca { get; set; } = 1;

        public string NomeCliente { get; set; } = "Cliente Service";
    }
}
