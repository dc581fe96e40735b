/*
 * Silica scale whose boxes live in one list, seen as ICarga through Cargas and as SilicaCarga
 * through CaixaSilos; only the CaixasSilos name reaches JSON. Comparison checks the kind first,
 * then defers to BalancaBase.
 */
using System;
using System.Collections.Generic;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Silica scale; its boxes are SilicaCarga. Both Cargas and CaixaSilos accept null.
    /// </summary>
    public class BalancaSilica : BalancaBase
    {
        /// <summary>
        /// Each CaixaSilos read returns a new converted list, so changes to it don't reach _cargas;
        /// a load that isn't SilicaCarga makes the read throw InvalidCastException.
        /// </summary>
        private List<ICarga> _cargas;
        [System.Text.Json.Serialization.JsonIgnore]
        public override List<ICarga> Cargas { get => _cargas; set => _cargas = value; }
        [System.Text.Json.Serialization.JsonPropertyName("CaixasSilos")]
        public List<SilicaCarga> CaixaSilos { get => _cargas?.ConvertAll(x => (SilicaCarga)x); set => _cargas = value?.ConvertAll(x => (ICarga)x); }

        public override bool AlgoDiferente(IBalanca outra)
        {
            if (outra is not BalancaSilica outra2)
                throw new ArgumentException("Balança estranha para comparar: " + outra.Descricao);

            return base.AlgoDiferente((BalancaBase)outra2);
        }
    }
}
