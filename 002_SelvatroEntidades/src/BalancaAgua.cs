/*
 * Holds water loads for a balance in an ICarga list, exposed as AguaCarga under the JSON name
 * CaixasSilos, and compares itself with another water balance or with a list of loads matched by
 * Auto.
 */
using System;
using System.Collections.Generic;

namespace Selvatro.Entidades
{
    public class BalancaAgua : BalancaBase
    {
        private List<ICarga> _cargas;
        [System.Text.Json.Serialization.JsonIgnore]
        public override List<ICarga> Cargas { get => _cargas; set => _cargas=value; }
        [System.Text.Json.Serialization.JsonPropertyName("CaixasSilos")]
        public List<AguaCarga> CaixaSilos { get => _cargas?.ConvertAll(x => (AguaCarga)x); set=> _cargas=value?.ConvertAll(x=>(ICarga)x);  }
        
        public override bool AlgoDiferente(IBalanca outra)
        {
            if (outra is not BalancaAgua outra2)
                throw new ArgumentException("Balança estranha para comparar: " + outra.Descricao);

            return base.AlgoDiferente((BalancaBase)outra2);
        }
        public override bool AlgoDiferente(List<ICarga> lista)
        {
            if (lista == null && Cargas == null) return false;
            if ((lista?.Count ?? 0) == 0 && (Cargas?.Count ?? 0) == 0) return false;
            if (lista == null || lista.Count == 0)
            {
                return true;
            }
            if (Cargas == null || Cargas.Count != lista.Count)
            {
                return true;
            }

            foreach (var itemAux in lista)
            {

                // Every incoming load must be an AguaCarga; any other type throws
                // InvalidCastException.
                AguaCarga item = (AguaCarga)itemAux;

                var itemNaBalanca = this.Cargas.Find(m => m.Auto.Equals(item.Auto));
                if (itemNaBalanca == null)
                {
                    return true;
                }


                // Matched pairs are compared by the incoming load's own AlgoDiferente; the first
                // difference ends the loop.
                if (item.AlgoDiferente(itemNaBalanca))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
