/*
 * Contract for MQTT broker settings: address, port, credentials, QoS level, secure-connection
 * switch, base topic, an on/off flag and a client name. Biblioteca is typed as object, so it
 * accepts any value.
 */
namespace AlsaDex.Installer.Entidades.ServiceConfig
{
    public interface IMqttConfig
    {
        string BrokerAddress { get; set; }

        int BrokerPort { get; set; }

        string User { get; set; }

        string Password { get; set; }

        string Painel { get; set; }

        int QOS_LEVEL { get; set; }

        bool UseSecureConnection { get; set; }

        bool Debug { get; set; }

        string TopicoBase { get; set; }

        bool? UsaMqtt { get; set; }

        object Biblioteca { get; set; }

        string NomeCliente { get; set; }
    }
}
