/*
 * Holds a discharge sequence: a header with detail lines per scale type and a separate water
 * split, where the details and the water split point back to the header. Details store delays and
 * percentages, and a null assignment becomes zero. Each part has an IsOk check on how its
 * percentages add up. A string indexer reads and writes detail properties by name through
 * reflection.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    [POCOtoDB(Tipo = POCOType.Configuracao)]
    public class SequenciaDescarga : Basico
    {
        [BDIgnorarAttribute()]
        public IEnumerable<SequenciaDescargaDetahes> Sequencias { get; set; }
        [BDIgnorarAttribute()]
        public AguaDescarga Agua { get; set; }
    }

    [POCOtoDB(Tipo = POCOType.Configuracao)]
    public class SequenciaDescargaDetahes
    {
        /// <summary>
        /// Backing fields for the nullable Delay and TotalPercent properties. They hold 0 in place
        /// of null, so those properties never read back null.
        /// </summary>
        private int _delay1;
        private int _delay2;
        private int _delay3;
        private int _delay4;
        private int _delay5;
        private int _totalPercent2;
        private int _totalPercent3;
        private int _totalPercent4;
        private int _totalPercent5;

        [Key]
        public int IDsequenciaDescarga { get; set; }
        [Key]
        public BalancaTipo IDBalanca { get; set; }
        /// <summary>
        /// Para evitar conflito com propriedades comuns entre água e dos demais
        /// </summary>

        [BDIgnorarAttribute()]
        [JsonIgnore]
        public IBalanca Balanca { get; set; }
        public int AGpercent { get; set; }

        /// <summary>
        /// Assigning null stores 0, so Delay1 = null reads back as 0.
        /// </summary>
        public int? Delay1 { get => _delay1; set => _delay1 = (value ?? 0); }
        public int? Delay2 { get => _delay2; set => _delay2 = (value ?? 0); }
        public int? Delay3 { get => _delay3; set => _delay3 = (value ?? 0); }
        public int? Delay4 { get => _delay4; set => _delay4 = (value ?? 0); }
        public int? Delay5 { get => _delay5; set => _delay5 = (value ?? 0); }

        public int TotalPercent1 { get; set; }
        public int? TotalPercent2 { get => _totalPercent2; set => _totalPercent2 = (value ?? 0); }
        public int? TotalPercent3 { get => _totalPercent3; set => _totalPercent3 = (value ?? 0); }
        public int? TotalPercent4 { get => _totalPercent4; set => _totalPercent4 = (value ?? 0); }
        public int? TotalPercent5 { get => _totalPercent5; set => _totalPercent5 = (value ?? 0); }


        /// <summary>
        /// Looks the property up by exact public name on the runtime type. An unknown or unreadable
        /// name reads as null, and an unknown or read-only name is ignored on write. A value of the
        /// wrong type makes PropertyInfo.SetValue throw.
        /// </summary>
        [BDIgnorarAttribute()]
        [JsonIgnore]
        public object this[string propertyName]
        {
            get
            {
                PropertyInfo propertyInfo = GetType().GetProperty(propertyName);
                if (propertyInfo != null && propertyInfo.CanRead)
                {
                    return propertyInfo.GetValue(this, null);
                }
                return null;
            }
            set
            {
                PropertyInfo propertyInfo = GetType().GetProperty(propertyName);
                if (propertyInfo != null && propertyInfo.CanWrite)
                {
                    propertyInfo.SetValue(this, value, null);
                }
            }
        }
        [BDIgnorarAttribute()]
        public bool IsOk
        {
            // True when the five percentages total 0 or exactly 100: 40 + 60 passes and 50 + 30
            // fails.
            get => (TotalPercent1 + _totalPercent2 + _totalPercent3 + _totalPercent4 + _totalPercent5) == 0 || (TotalPercent1 + _totalPercent2 + _totalPercent3 + _totalPercent4 + _totalPercent5) == 100;
        }

        [BDIgnorarAttribute()]
        public SequenciaDescarga Sequencia { get; set; }
    }

    [POCOtoDB(Tipo = POCOType.Configuracao)]
    public class AguaDescarga
    {
        [Key]
        public int IDsequenciaDescarga { get; set; }
        public int? InicialPercent { get; set; }
        public int? AgregadoPercent { get; set; }
        public int? MeioPercent { get; set; }
        public int? FinalPercent { get; set; }
        [BDIgnorarAttribute()]
        public bool IsOk
        {
            // Only the initial, middle and final parts count, nulls as 0, and they must total
            // exactly 100. AgregadoPercent is left out, and unlike the detail check a total of 0
            // fails. 20 + 50 + 30 passes.
            get => InicialPercent.GetValueOrDefault() + MeioPercent.GetValueOrDefault() + FinalPercent.GetValueOrDefault() == 100;
        }
        [BDIgnorarAttribute()]
        public SequenciaDescarga Sequencia { get; set; }
    }
}
