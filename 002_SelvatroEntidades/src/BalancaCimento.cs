using System;
using System.Collections.Generic;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Cement scale; its silos are CimentoCarga. Not sealed: the silo scales derive from it. Both Cargas and CaixaSilos accept null.
    /// </summary>
    public class BalancaCimento : BalancaBase
    {
        private List<ICarga> _cargas;
        [System.Text.Json.Serialization.JsonIgnore]
        public override List<ICarga> Cargas { get => _cargas; set => _cargas = value; }
        [System.Text.Json.Serialization.JsonPropertyName("CaixasSilos")]
        public List<CimentoCarga> CaixaSilos { get => _cargas?.ConvertAll(x => (CimentoCarga)x); set => _cargas = value?.ConvertAll(x => (ICarga)x); }

        public override bool AlgoDiferente(IBalanca outra)
        {
            if (outra is not BalancaCimento outra2)
                throw new ArgumentException("Balança estranha para comparar: " + outra.Descricao);

            return base.AlgoDiferente((BalancaBase)outra2);
        }
    }
}
