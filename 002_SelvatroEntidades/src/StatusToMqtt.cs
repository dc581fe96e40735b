/*
 * Keeps one shared status object for the running service and publishes it on a STATUS topic for
 * each Painel. Callers set its fields through Instance. Each ToPayload call refreshes the process
 * memory and CPU meters, copies every value into a StatusJson snapshot and serializes that
 * snapshot with ToJson.
 */
using System;
using System.Diagnostics;
using System.Text.Json;
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public class StatusToMqtt : MqttBaseClass
    {
        public int? Port { get; set; } = 7979;

        private double memory = 0;
        private double cpu = 0;

        public static StatusToMqtt _me;

        private StatusToMqtt()
        {
            ServicoIniciou = DateTime.Now;
        }
        /// <summary>
        /// Creates the single instance on first access, so ServicoIniciou records the time of that
        /// first access rather than the time the process started.
        /// </summary>
        public static StatusToMqtt Instance
        {
            get
            {
                if (_me == null)
                {
                    _me = new StatusToMqtt();
                }
                return _me;
            }
        }

        public string NomeCliente { get; set; }
        public DateTime CLPAnalisado { get; set; }
        public string Conectados { get; set; }
        public DateTime CLPSetado { get; set; }
        public DateTime ServicoIniciou { get; private set; }
        public DateTime CLPScan { get; set; }
        public bool? Manual { get; set; }
        public bool? EmProducao { get; set; }
        public string IP { get; set; }

        public override string ToPayload() => new StatusJson(this).ToJson(true);

        [JsonIgnore]
        [BDIgnorar]
        public override string TopicPub => TopicoBase + "/STATUS/" + Painel;

        private void UpdateProcessMeters()
        {
            using var p = Process.GetCurrentProcess();

            // Private memory in megabytes, at 1048576 bytes each, rounded to two decimals.
            memory = Math.Round((p.PrivateMemorySize64 / 1048576.0), 2);

            // This is the average share of total CPU capacity over the whole process lifetime, not
            // a current reading. For example, 2000 ms of CPU time over 10000 ms since start on 4
            // cores gives 0.05.
            var cpuUsage = p.TotalProcessorTime.TotalMilliseconds / (DateTime.Now - p.StartTime).TotalMilliseconds / Environment.ProcessorCount;
            cpu = Math.Round(cpuUsage, 5);
        }

        internal class StatusJson
        {
            public DateTime CLPSetado { get; set; }
            public DateTime ServicoIniciou { get; set; }
            public DateTime DataHora { get; set; }
            public DateTime CLPScan { get; set; }
            public DateTime CLPAnalisado { get; set; }

            public string IP { get; set; }
            public int? Port { get; set; } = 7979;

            public bool? Manual { get; set; }
            public bool? EmProducao { get; set; }
            public string Conectados { get; set; }

            public double Memoria { get; set; }
            public double CPU { get; set; }

            public string NomeCliente { get; set; }

            public StatusJson(StatusToMqtt obj)
            {
                // Refreshes the meters first so that Memoria and CPU reflect the moment the
                // payload is built.
                obj.UpdateProcessMeters();

                ServicoIniciou = obj.ServicoIniciou;
                CLPSetado = obj.CLPSetado;
                CLPScan = obj.CLPScan;
                CLPAnalisado = obj.CLPAnalisado;

                IP = obj.IP;

                // Uses DataPadrao.Maquina when no DataAlteracao has been set.
                DataHora = (obj.DataAlteracao ?? DataPadrao.Maquina);
                Manual = obj.Manual;
                EmProducao = obj.EmProducao;

                Conectados = obj.Conectados;

                Memoria = obj.memory;
                CPU = obj.cpu;

                NomeCliente = obj.NomeCliente;
            }
        }
    }
}
