/*
 * Models a recipe as a header keyed by its description, plus detail lines keyed by recipe code and
 * product code. The header's two AlgoDiferente overloads report whether its fields, or its detail
 * list, differ from another copy. The list overload first rewrites the details' recipe code to the
 * header's Auto, then uses ReceitaDetalhe.AlgoDiferente for each matched pair. DetalhesRepetidos
 * finds product codes that appear more than once among the details.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    [System.POCOtoDBAttribute(Tipo = POCOType.Configuracao)]
    public class ReceitaCabecalho : Basico, IDescricao, IAuto
    {
        [Key]
        public override string Descricao { get => base.Descricao; set => base.Descricao = value; }
        public int? SlumpDesejado { get; set; }
        public int? SlumpTolerancia { get; set; }
        public int? ResistenciaDesejado { get; set; }
        public int? ResistenciaTolerancia { get; set; }
        public string Observacao { get; set; }
        public bool? Bloqueado { get; set; }
        [BDIgnorarAttribute()]
        public IEnumerable<ReceitaDetalhe> ReceitaDetalhes { get; set; }

        /// <summary>
        /// Groups details by CodigoProduto and returns the first detail of each group with more
        /// than one entry: products 5, 7, 5 yield one detail for product 5. It returns null both
        /// when there are no details and when nothing repeats.
        /// </summary>
        public IEnumerable<ReceitaDetalhe> DetalhesRepetidos()
        {
            if (ReceitaDetalhes == null) return null;

            // nao funciona se fizer assim direto no ReceitaDetalhes:
            var d = ReceitaDetalhes.ToList().GroupBy(x => x.CodigoProduto).Where(g => g.Count() > 1).Select(x => x.First()).ToList();
            if (d != null && d.Count() > 0)
                return d.ToList();
            return null;
        }
        public bool? OrdemPadrao { get; set; }

        /// <summary>
        /// Valida se os cabeçalhos são iguais
        /// </summary>
        /// <param name="outro"></param>
        /// <returns></returns>
        public bool AlgoDiferente(ReceitaCabecalho outro)
        {
            // Returns true at the first differing field, with null against a value counted as
            // different and two nulls as equal. Auto is compared too, so identical data under
            // another recipe code counts as different.
            if ((!SlumpDesejado.HasValue && outro.SlumpDesejado.HasValue) || (SlumpDesejado.HasValue && !outro.SlumpDesejado.HasValue) || SlumpDesejado != outro.SlumpDesejado) return true;
            if ((!SlumpTolerancia.HasValue && outro.SlumpTolerancia.HasValue) || (SlumpTolerancia.HasValue && !outro.SlumpTolerancia.HasValue) || SlumpTolerancia != outro.SlumpTolerancia) return true;
            if ((!ResistenciaDesejado.HasValue && outro.ResistenciaDesejado.HasValue) || (ResistenciaDesejado.HasValue && !outro.ResistenciaDesejado.HasValue) || ResistenciaDesejado != outro.ResistenciaDesejado) return true;
            if ((!ResistenciaTolerancia.HasValue && outro.ResistenciaTolerancia.HasValue) || (ResistenciaTolerancia.HasValue && !outro.ResistenciaTolerancia.HasValue) || ResistenciaTolerancia != outro.ResistenciaTolerancia) return true;
            if (!string.Equals(Observacao, outro.Observacao)) return true;
            if (!string.Equals(Descricao, outro.Descricao)) return true;
            if (!Bloqueado.Equals(outro.Bloqueado)) return true;
            if (Auto != outro.Auto) return true;
            return false;
        }

        /// <summary>
        /// Valida se a lista de detalhes são iguais
        /// </summary>
        /// <param name="outros"></param>
        /// <returns></returns>
        public bool AlgoDiferente(IEnumerable<ReceitaDetalhe> outros)
        {
            // Two null lists are equal and a single null list differs. After that, unequal counts
            // mean a difference before any item is examined.
            if (ReceitaDetalhes == null && outros == null)
                return false;
            if (ReceitaDetalhes == null && outros != null)
                return true;
            if (ReceitaDetalhes != null && outros == null)
                return true;
            if (ReceitaDetalhes.Count() != outros.Count())
                return true;
            // Side effect: if any detail carries another recipe code, every detail gets this
            // header's Auto and ReceitaDetalhes is replaced by a new list, so the lookups below
            // can match on Auto.
            if (ReceitaDetalhes.Any(m => m.CodigoReceita != Auto))
                ReceitaDetalhes = ReceitaDetalhes.Select(m => { m.CodigoReceita = Auto; return m; }).ToList();

            foreach (var item in ReceitaDetalhes)
            {
                var outro = outros.FirstOrDefault(m => m.CodigoReceita == Auto && m.CodigoProduto == item.CodigoProduto);
                if (outro == null)
                    return true;
                if (item.AlgoDiferente(outro))
                    return true;
            }
            // The reverse pass catches products found only in outros: own {5,5} against outros
            // {5,7} passes the first loop, but product 7 finds no match here.
            foreach (var item in outros)
            {
                // Here the recipe code tested is the outros item's, compared against Auto, while
                // the product code is matched against this header's details.
                var outro = ReceitaDetalhes.FirstOrDefault(m => Auto == item.CodigoReceita && m.CodigoProduto == item.CodigoProduto);
                if (outro == null)
                    return true;
                if (item.AlgoDiferente(outro))
                    return true;
            }
            return false;
        }

    }
    [System.POCOtoDBAttribute(Tipo = POCOType.Configuracao)]
    public class ReceitaDetalhe : Basico
    {
        [Key]
        public int CodigoReceita { get; set; }
        [Key]
        public int CodigoProduto { get; set; }
        public decimal Quantidade { get; set; }
        [BDIgnorarAttribute()]
        public int? OrdemCarga { get; set; }
        [System.Text.Json.Serialization.JsonIgnore]
        [BDIgnorarAttribute()]
        public Produto Produto { get; set; }

        /// <summary>
        /// A null other detail counts as different. Otherwise the keys, Quantidade and OrdemCarga
        /// are compared, with a missing OrdemCarga differing from any set value. Produto is not
        /// compared.
        /// </summary>
        public bool AlgoDiferente(ReceitaDetalhe outro)
        {
            if (outro == null) return true;
            if (CodigoReceita != outro.CodigoReceita) return true;
            if (CodigoProduto != outro.CodigoProduto) return true;
            if (Quantidade != outro.Quantidade) return true;
            if (!OrdemCarga.HasValue && outro.OrdemCarga.HasValue) return true;
            if (OrdemCarga.HasValue && !outro.OrdemCarga.HasValue) return true;
            if (!Equals(OrdemCarga, outro.OrdemCarga)) return true;
            return false;
        }
    }

}
