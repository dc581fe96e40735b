/*
 * Copies a sequence of ProdutoFeito into a new list of new ProdutoFeito objects, field by field.
 * CaixaSilo is copied through its own Clone call, while Producao, Produto and Carga are assigned
 * as the same references.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selvatro.Entidades
{
    public static class  ProdutoFeitoExtensions
    {
        public static IEnumerable<ProdutoFeito> Clone(this IEnumerable<ProdutoFeito> lista)
        {
            // A null or empty input returns null rather than an empty list, so callers must check
            // the result for null. Count() walks the sequence once here, and the loop walks it
            // again.
            if (lista == null || lista.Count() == 0) return null;

            List<ProdutoFeito> retorno = new();

            foreach (ProdutoFeito produto in lista)
            {
                // Nullable dates, humidity values and user names go through explicit null checks,
                // so a null in the source stays null in the copy. Descricao, Origem and the user
                // names are rebuilt through AsSpan().ToString().
                ProdutoFeito novo = new()
                {
                    Auto = produto.Auto,
                    CaixaSilo = produto.CaixaSilo?.Clone(),
                    Carga = produto.Carga,
                    CicloAtual = produto.CicloAtual,
                    DataAlteracao = produto.DataAlteracao == null ? null :  produto.DataAlteracao.Value,
                    DataInclusao = produto.DataInclusao == null ? null : produto.DataInclusao.Value,
                    DataTermino = produto.DataTermino == null ? null : produto.DataTermino.Value,
                    Descricao = produto.Descricao.AsSpan().ToString(),
                    ID2 = produto.ID2,
                    IDproducao = produto.IDproducao,
                    Producao = produto.Producao,
                    Origem = produto.Origem.AsSpan().ToString(),
                    Produto = produto.Produto,
                    ReajusteUmidade = produto.ReajusteUmidade == null ? null : produto.ReajusteUmidade.Value,
                    TempoCarga = produto.TempoCarga,
                    QuantidadeManual = produto.QuantidadeManual,
                    QuantidadeAutomatico = produto.QuantidadeAutomatico,
                    TipoMovimento = produto.TipoMovimento,
                    UmidadeSensor = produto.UmidadeSensor == null ? null : produto.UmidadeSensor.Value,
                    UsuarioAlteracao = produto.UsuarioAlteracao == null ? null : produto.UsuarioAlteracao.AsSpan().ToString(),
                    UsuarioInclusao = produto.UsuarioInclusao == null ? null : produto.UsuarioInclusao.AsSpan().ToString(),
                };

                retorno.Add(novo);
            }
            return retorno;
        }
    }
}
