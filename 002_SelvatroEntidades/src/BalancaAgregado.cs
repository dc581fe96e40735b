/*
 * Holds aggregate loads for a balance as a plain ICarga list, with a typed AgregadoCarga view
 * serialized as CaixasSilos, and compares itself with another aggregate balance or with a list of
 * loads matched by Auto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public class BalancaAgregado : BalancaBase
    {
        private List<ICarga> _cargas = new List<ICarga>();
        [System.Text.Json.Serialization.JsonIgnore]
        public override List<ICarga> Cargas { get => _cargas; set => _cargas = value; }
        [System.Text.Json.Serialization.JsonPropertyName("CaixasSilos")]
        public List<AgregadoCarga> CaixaSilos
        {
            // Returns a new list with each element cast to AgregadoCarga; a load of another type
            // throws InvalidCastException.
            get => _cargas.ConvertAll(x => (AgregadoCarga)x)?.ToList();
            set => _cargas = value.ConvertAll(x => (ICarga)x);
        }
        public override bool AlgoDiferente(IBalanca outra)
        {
            if (outra is BalancaAgregado outra2)
            {
                return AlgoDiferente(outra2);
            }
            throw new ArgumentException("Balança estranha para comparar: " + outra.Descricao);
        }
        public bool AlgoDiferente(BalancaAgregado outra)
        {

            return base.AlgoDiferente((BalancaBase)outra);
        }
        public override bool AlgoDiferente(List<ICarga> lista)
        {
            if (lista == null && Cargas == null) return false;
            if ((lista?.Count ?? 0) == 0 && (Cargas?.Count ?? 0) == 0) return false;
            if (lista == null || lista.Count == 0)
            {
                return true;
            }

            // Example: this balance holds 2 loads and lista holds 3, so the counts differ and the
            // method returns true without comparing contents.
            if (Cargas == null || Cargas.Count != lista.Count)
            {
                return true;
            }

            foreach (AgregadoCarga item in lista)
            {
                // Find returns the first load with an equal Auto.
                var itemNaBalanca = this.Cargas.Find(m => m.Auto.Equals(item.Auto));

                if (itemNaBalanca == null)
                {
                    return true;
                }

                if (item.AlgoDiferente(itemNaBalanca))
                {
                    return true;
                }
            }

            return false;

        }
    }
}
