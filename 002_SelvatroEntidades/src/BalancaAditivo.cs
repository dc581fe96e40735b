/*
 * Holds additive loads for a balance as AditivoCarga, offering them as a generic ICarga list and,
 * under the JSON name CaixasSilos, as the typed list that gets serialized. Load comparison matches
 * entries by Auto and lets each load report its own differences.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selvatro.Entidades
{
    public class BalancaAditivo : BalancaBase
    {


        private List<AditivoCarga> _cargas;
        [System.Text.Json.Serialization.JsonIgnore]
        public override List<ICarga> Cargas
        {
            // Builds a new list on every read, so changes to the returned list do not reach
            // _cargas.
            get => _cargas?.ConvertAll(x => (ICarga)x)?.ToList();
            // Each element is cast to AditivoCarga, so any other ICarga type throws
            // InvalidCastException.
            set => _cargas = value.ConvertAll(x => (AditivoCarga)x);
        }
        [System.Text.Json.Serialization.JsonPropertyName("CaixasSilos")]
        public List<AditivoCarga> CaixaSilos
        {
            get => _cargas;
            set => _cargas = value;
        }
        public override bool AlgoDiferente(IBalanca outra)
        {
            if (outra is BalancaAditivo outra2)
            {
                return AlgoDiferente(outra2);
            }
            throw new ArgumentException("Balança estranha para comparar: " + outra.Descricao);
        }
        public bool AlgoDiferente(BalancaAditivo outra)
        {

            return base.AlgoDiferente((BalancaBase)outra);
        }
        public override bool AlgoDiferente(List<ICarga> lista)
        {
            if (lista == null && Cargas == null) return false;
            // Null and empty count as the same: both null, both empty, or one of each means no
            // difference.
            if ((lista?.Count ?? 0) == 0 && (Cargas?.Count ?? 0) == 0) return false;
            if (lista == null || lista.Count == 0)
            {
                return true;
            }

            if (Cargas == null || Cargas.Count != lista.Count)
            {
                return true;
            }

            foreach (var item in lista)
            {
                var itemConvertido = (AditivoCarga)item;

                var itemNaBalanca = this.Cargas.Find(m => m.Auto.Equals(item.Auto)) as AditivoCarga;

                if (itemNaBalanca == null)
                {
                    return true;
                }

                if (itemConvertido.AlgoDiferente((CargaBase)itemNaBalanca))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
