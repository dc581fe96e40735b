/*
 * Turns a weighed ingredient load (ICarga) into the records saved for it: stock movements
 * (Estoque, EstoqueCarga), outputs (Saida), movement items, produced-product rows, mixer details
 * and a CargaBase view. Most converters come in an automatic-weighing form and a manual form that
 * reads ManualPeso instead. The automatic forms take their quantity from an optional
 * ProdutoFeitoCiclo, then ProdutoFeito.QuantidadeEfetivo, then PesoNoAutomatico, and share one
 * "Produção ..." description format. Every converter returns null when its required data is
 * missing or its quantity is zero, so callers must check for null before saving.
 */
using System;

namespace Selvatro.Entidades
{
    public static class CargaExtensions
    {
        /// <summary>
        /// Converte a carga (pesagem automatica) em um objeto de estoque para ser salvo na tabela 'Estoque' do banco de dados
        /// </summary>
        /// <param name="carga">Carga</param>
        /// <param name="ciclo">Ciclo da carga</param>
        /// <returns>Objeto de estoque para ser salvo no banco de dados</returns>
        public static Estoque Estoque(this ICarga carga, ProdutoFeitoCiclo? ciclo = null)
        {
            // After the load's effective weight is saved (EfetivoSalvo), only a cycle with a
            // nonzero total can produce another movement; without such a cycle nothing is
            // returned.
            if ((ciclo is null || ciclo.QuantidadeTotal == decimal.Zero) && carga.EfetivoSalvo)
                return null;

            // The ?? chain falls through only on null, so a zero at an earlier source is kept and
            // rejected below. Example: no cycle, no ProdutoFeito, PesoNoAutomatico 120 gives 120
            // and a Movimento of -120.
            decimal quantidade = 
                ciclo?.QuantidadeTotal ??
                carga.ProdutoFeito?.QuantidadeEfetivo ??
                carga.PesoNoAutomatico ??
                decimal.Zero;

            if (quantidade == decimal.Zero)
                    return null;

            // The product is required because IDproduto is read from carga.Produto.Auto.
            if (carga.Produto is null)
                return null;

            var sb = new System.Text.StringBuilder();
            // Builds text such as "Produção 15 | description | ERP 987 | ciclo 2 de 3". A null id
            // appends nothing, which leaves just "Produção ".
            sb.Append("Produção ");
            // When there is no ProdutoFeito, the production id comes from the load's production.
            sb.Append(carga.ProdutoFeito?.IDproducao ?? carga.Producao?.Auto);

            if(!string.IsNullOrEmpty(carga.Producao?.Descricao))
            {
                sb.Append(" | ");
                sb.Append(carga.Producao.Descricao);
            }

            if(!string.IsNullOrEmpty(carga.Producao?.PedidoControle?.CodigoIntegracao))
            {
                sb.Append(" | ERP ");
                sb.Append(carga.Producao.PedidoControle.CodigoIntegracao);
            }

            if(carga.ProdutoFazer?.Ciclos is not null)
            {
                // The cycle suffix appears only when the recipe has more than one cycle and the
                // given cycle number is positive. Example: Ciclos 3 and ciclo.Ciclo 2 give " |
                // ciclo 2 de 3", while Ciclos 1 adds nothing.
                if (carga.ProdutoFazer.Ciclos > 1 && ciclo is not null && ciclo.Ciclo > 0)
                {
                    sb.Append(" | ciclo ");
                    sb.Append(ciclo.Ciclo);
                    sb.Append(" de ");
                    sb.Append(carga.ProdutoFazer.Ciclos.Value);
                }
            }

            // The movement is stored negative with motive SAIDA, so the weighed quantity is taken
            // out of stock.
            return new Estoque
            {
                Descricao = sb.ToString(),
                IDproduto = carga.Produto.Auto,
                Motivo = MotivoEstoque.SAIDA,
                Movimento = -1 * quantidade,
                Produto = carga.Produto,
            };
        }

        /// <summary>
        /// Converte a carga (pesagem manual) em um objeto de estoque para ser salvo na tabela 'Estoque' do banco de dados
        /// </summary>
        /// <param name="carga">Carga manual</param>
        /// <returns>Objeto de estoque para ser salvo no banco de dados</returns>
        public static Estoque EstoqueManual(this ICarga carga)
        {
            // A manual stock exit needs a nonzero ManualPeso and a product whose ControlaEstoque
            // is true. A null ControlaEstoque counts as not controlled.
            if (carga.ManualPeso == null || carga.ManualPeso.Value == decimal.Zero || carga.Produto is null || carga.Produto?.ControlaEstoque is null || !carga.Produto.ControlaEstoque.Value)
                return null;

            return new Estoque
            {
                Descricao = "Carga manual",
                IDproduto = carga.Produto.Auto,
                Motivo = MotivoEstoque.SAIDAMANUAL,
                Movimento = -1 * carga.ManualPeso.Value,
                Produto = carga.Produto,
            };
        }

        /// <summary>
        /// Follows the same EfetivoSalvo and quantity rules as Estoque. It is gated by the load's
        /// own ControlaEstoque instead of requiring a product, and it also records the load's id
        /// and name.
        /// </summary>
        public static EstoqueCarga? EstoqueCarga(this ICarga carga, ProdutoFeitoCiclo? ciclo = null)
        {
            if ((ciclo is null || ciclo.QuantidadeTotal == decimal.Zero) && carga.EfetivoSalvo)
                return null;

            // The != true test treats a null flag as not controlling stock.
            if (carga.ControlaEstoque != true)
                return null;

            decimal quantidade =
                ciclo?.QuantidadeTotal ??
                carga.ProdutoFeito?.QuantidadeEfetivo ??
                carga.PesoNoAutomatico ??
                decimal.Zero;

            if (quantidade == decimal.Zero)
                return null;

            var sb = new System.Text.StringBuilder();
            sb.Append("Produção ");
            sb.Append(carga.ProdutoFeito?.IDproducao ?? carga.Producao?.Auto);

            if (!string.IsNullOrEmpty(carga.Producao?.Descricao))
            {
                sb.Append(" | ");
                sb.Append(carga.Producao.Descricao);
            }

            if (!string.IsNullOrEmpty(carga.Producao?.PedidoControle?.CodigoIntegracao))
            {
                sb.Append(" | ERP ");
                sb.Append(carga.Producao.PedidoControle.CodigoIntegracao);
            }

            if (carga.ProdutoFazer?.Ciclos is not null)
            {
                if (carga.ProdutoFazer.Ciclos > 1 && ciclo is not null && ciclo.Ciclo > 0)
                {
                    sb.Append(" | ciclo ");
                    sb.Append(ciclo.Ciclo);
                    sb.Append(" de ");
                    sb.Append(carga.ProdutoFazer.Ciclos.Value);
                }
            }

            // The product may be null here, so IDproduto falls back to 0 instead of the method
            // returning null.
            return new EstoqueCarga
            {
                NomeCarga = carga.Descricao,
                IDcarga = carga.Auto,
                Carga = carga,
                Descricao = sb.ToString(),
                IDproduto = carga.Produto?.Auto ?? 0,
                Motivo = MotivoEstoque.SAIDA,
                Movimento = -1 * quantidade,
                Produto = carga.Produto,
            };
        }
        /// <summary>
        /// No product check is made, so a load with no product still yields a record with IDproduto
        /// 0.
        /// </summary>
        public static EstoqueCarga? EstoqueCargaManual(this ICarga carga)
        {
            if (carga.ManualPeso == null || carga.ManualPeso.Value == decimal.Zero)
                return null;

            if (carga.ControlaEstoque != true)
                return null;

            return new EstoqueCarga
            {
                IDcarga = carga.Auto,
                NomeCarga = carga.Descricao,
                Carga = carga,
                Descricao = "Carga manual",
                IDproduto = carga.Produto?.Auto ?? 0,
                Motivo = MotivoEstoque.SAIDAMANUAL,
                Movimento = -1 * carga.ManualPeso.Value,
                Produto = carga.Produto,
            };
        }

        /// <summary>
        /// Converte a carga (pesagem automatica) em um objeto de Saida para ser salvo na tabela 'Saida' do banco de dados
        /// </summary>
        /// <param name="carga">Carga</param>
        /// <returns>Objeto de Saida para ser salvo no banco de dados</returns>
        public static Saida? Saida(this ICarga carga, ProdutoFeitoCiclo? ciclo)
        {
            // This is the same saved-effective gate as in Estoque, so a saved load only produces
            // further output per cycle.
            if ((ciclo is null || ciclo.QuantidadeTotal == decimal.Zero) && carga.EfetivoSalvo)
                return null;

            // This check ignores the cycle. If both PesoNoAutomatico and the ProdutoFeito
            // effective quantity are null or zero, null is returned even when a cycle with a total
            // is passed.
            if ((carga.PesoNoAutomatico is null || carga.PesoNoAutomatico == decimal.Zero) && (carga.ProdutoFeito is null || carga.ProdutoFeito.QuantidadeEfetivo == decimal.Zero))
                return null;

            if (carga.Produto is null)
                return null;

            var sb = new System.Text.StringBuilder();
            sb.Append("Produção ");
            sb.Append(carga.ProdutoFeito?.IDproducao ?? carga.Producao?.Auto);

            if (!string.IsNullOrEmpty(carga.Producao?.Descricao))
            {
                sb.Append(" | ");
                sb.Append(carga.Producao.Descricao);
            }

            if (!string.IsNullOrEmpty(carga.Producao?.PedidoControle?.CodigoIntegracao))
            {
                sb.Append(" | ERP ");
                sb.Append(carga.Producao.PedidoControle.CodigoIntegracao);
            }

            if (carga.ProdutoFazer?.Ciclos is not null)
            {
                if (carga.ProdutoFazer.Ciclos > 1 && ciclo is not null && ciclo.Ciclo > 0)
                {
                    sb.Append(" | ciclo ");
                    sb.Append(ciclo.Ciclo);
                    sb.Append(" de ");
                    sb.Append(carga.ProdutoFazer.Ciclos.Value);
                }
            }

            // QuantidadeUmidade prefers the ProdutoFeito moisture readjustment, then the recipe's
            // moisture quantity, then 0.
            var saida = new Saida
            {
                Descricao = sb.ToString(),
                IDproduto = carga.Produto.Auto,
                Motivo = MotivoEstoque.SAIDA,
                Produto = carga.Produto,
                QuantidadeUmidade = carga.ProdutoFeito?.ReajusteUmidade ?? carga.ProdutoFazer?.QuantidadeUmidade ?? 0,
            };

            // Unlike the stock movement, Quantidade is positive here. With a cycle it is the cycle
            // total only, so a cycle total of 500 gives 500 even when PesoNoAutomatico is 1500.
            if (ciclo is null)
            {
                saida.Quantidade = carga.ProdutoFeito?.QuantidadeEfetivo ?? carga.PesoNoAutomatico ?? 0m;
            }
            else
                saida.Quantidade = ciclo.QuantidadeTotal;

            // The ordered quantity prefers the per-cycle amount and falls back to the total to
            // produce. It stays unset when there is no ProdutoFazer.
            if(carga.ProdutoFazer is not null)
                saida.QuantidadePedido = carga.ProdutoFazer.QuantidadePorCiclo ?? carga.ProdutoFazer.QuantidadeProduzir;

            return saida;
        }

        /// <summary>
        /// Converte a carga (pesagem manual) em um objeto de Saida para ser salvo na tabela 'Saida' do banco de dados
        /// </summary>
        /// <param name="carga">Carga</param>
        /// <returns>Objeto de Saida para ser salvo no banco de dados</returns>
        public static Saida? SaidaManual(this ICarga carga)
        {
            if (carga.ManualPeso == null || carga.ManualPeso.Value == decimal.Zero || carga.Produto is null)
                return null;

            // Once the manual weight has been saved, no second manual output is produced for the
            // same load.
            if(carga.ManualSalvo)
                return null;

            // The description is the first non-null of the integration code, the order
            // description, the production description, or "CARGA MANUAL". Empty strings are not
            // skipped, because ?? only tests for null.
            return new Saida
            {
                Descricao = carga.Producao?.PedidoControle?.CodigoIntegracao ?? carga.Producao?.PedidoControle?.Descricao ?? carga.Producao?.Descricao ?? "CARGA MANUAL",
                IDproduto = carga.Produto.Auto,
                Motivo = MotivoEstoque.SAIDAMANUAL,
                Quantidade = carga.ManualPeso.Value,
                Produto = carga.Produto,
            };
        }

        /// <summary>
        /// Returns null when EfetivoTotal is zero or there is no ProdutoFeito. The product id comes
        /// from ProdutoFeito.ID2 rather than from carga.Produto.
        /// </summary>
        public static MovimentoItens? MovimentoItemAutomatico(this ICarga carga, TipoMovimento tipoMovimento)
        {
            if (carga.EfetivoTotal == decimal.Zero)
                return null;

            if (carga.ProdutoFeito is null)
                return null;

            // IDsilo takes the load's own Auto, and Obs stamps the machine-time capture date.
            return new MovimentoItens
            {
                IDproducao = carga.Producao?.Auto,
                IDproduto = carga.ProdutoFeito.ID2,
                IDsilo = carga.Auto,
                Descricao = carga.Descricao,
                Quantidade = carga.EfetivoTotal,
                TipoMovimento = tipoMovimento,
                IDreceita = carga.Producao?.IDreceita,
                Obs = $"[Data captura automático = {Seldabex.Tools.DataPadrao.Maquina}]",
            };
        }

        public static MovimentoItens? MovimentoItemManual(this ICarga carga)
        {
            // A manual movement item needs a nonzero ManualPeso and a product, and it is always
            // typed PESAGEM_MANUAL.
            if (carga.ManualPeso == null || carga.ManualPeso.Value == decimal.Zero || carga.Produto is null)
                return null;

            return new MovimentoItens
            {
                IDproducao = carga.Producao?.Auto,
                IDproduto = carga.Produto.Auto,
                IDsilo = carga.Auto,
                Descricao = carga.Descricao,
                Quantidade = carga.ManualPeso.Value,
                TipoMovimento = TipoMovimento.PESAGEM_MANUAL,
                IDreceita = carga.Producao?.IDreceita,
                Obs = $"[Data captura manual = {Seldabex.Tools.DataPadrao.Maquina}]",
            };
        }

        public static ProdutoFeito? ProdutoFeito(this ICarga carga)
        {
            // Requires a product, a production and a non-null automatic weight; a zero weight is
            // still accepted here. The manual portion comes from ManualEmProducaoPeso and is 0
            // when that is null.
            if (carga.Produto is null || carga.PesoNoAutomatico is null || carga.Producao is null)
                return null;

            var feito = new ProdutoFeito
            {
                ID2 = carga.Produto.Auto,
                DataAlteracao = Seldabex.Tools.DataPadrao.Brasilia,
                Descricao = carga.Descricao,
                Produto = carga.Produto,
                QuantidadeAutomatico = carga.PesoNoAutomatico.GetValueOrDefault(),
                QuantidadeManual = carga.ManualEmProducaoPeso.GetValueOrDefault(),
                IDproducao = carga.Producao.Auto,
                TipoMovimento = TipoMovimento.EFETIVO,
            };

            // TempoCarga is copied only when the load flags its in-production load time as
            // changed; otherwise it keeps its default.
            if (carga.EmCargaProducaoChanged)
            {
                feito.TempoCarga = carga.EmCargaTempo;
            }

            return feito;
        }
        public static ProdutoFeito? ProdutoFeitoManual(this ICarga carga)
        {
            // Unlike the automatic form, this needs no production and sets no IDproducao, and it
            // accepts a zero ManualPeso.
            if (carga.Produto is null || carga.ManualPeso is null)
                return null;

            return new ProdutoFeito
            {
                ID2 = carga.Produto.Auto,
                DataAlteracao = Seldabex.Tools.DataPadrao.Brasilia,
                Descricao = carga.Descricao,
                Produto = carga.Produto,
                QuantidadeManual = carga.ManualPeso.Value,
                TipoMovimento = TipoMovimento.PESAGEM_MANUAL,
            };
        }

        /// <summary>
        /// Converte a ICarga para um objeto CargaBase
        /// </summary>
        /// <param name="carga">Carga</param>
        /// <returns>Retorna o objeto convertido, é null caso não seja possível a conversão</returns>
        public static CargaBase ToCargaBase(this ICarga carga)
        {
            try
            {
                // The six concrete load types are tested in order, and a match returns the same
                // instance typed as CargaBase. Any other ICarga implementation yields null.
                if (carga is AditivoCarga aditivoCarga)
                {
                    return aditivoCarga;
                }

                if (carga is AgregadoCarga agr)
                {
                    return agr;
                }

                if (carga is AguaCarga agua)
                {
                    return agua;
                }

                if (carga is CimentoCarga cimento)
                {
                    return cimento;
                }

                if (carga is FibraCarga fibra)
                {
                    return fibra;
                }

                if (carga is SilicaCarga silica)
                {
                    return silica;
                }

                return null;
            }
            catch (Exception)
            {
                // Any exception during the checks is swallowed and reported as null, the same
                // result as an unknown type.
                return null;
            }
        }

        public static MisturadorDetalhes? MisturadorDetalhes(this ICarga carga, MisturadorMovimento misturadorMovimento)
        {
            // A mixer detail needs a product, a nonzero automatic weight and a production that has
            // a Misturador.
            if (carga.Produto is null || carga.PesoNoAutomatico is null || carga.PesoNoAutomatico.Value == decimal.Zero || carga.Producao is null || carga.Producao.Misturador is null)
                return null;

            // Ciclo is the number of ProdutoFeitoCiclos recorded on the load; for example, two
            // recorded cycles give Ciclo 2.
            var feito = new MisturadorDetalhes
            {
                IDproduto = carga.Produto.Auto,
                DataAlteracao = Seldabex.Tools.DataPadrao.Brasilia,
                Descricao = carga.Descricao,
                Produto = carga.Produto,
                QuantidadeEfetivo = carga.PesoNoAutomatico.GetValueOrDefault(),
                Ciclo = carga.ProdutoFeitoCiclos.Count,
                MisturadorMovimento = misturadorMovimento,
                IDMisturadorMovimento = misturadorMovimento.Auto,
                Segundos = carga.EmCargaTempo,
            };

            // Theoretical quantity and moisture values are filled only when a recipe line
            // (ProdutoFazer) exists; otherwise they keep their defaults.
            if (carga.ProdutoFazer is not null)
            {
                feito.QuantidadeTeorico = carga.ProdutoFazer.QuantidadeProduzir;
                feito.UmidadeQuantidade = carga.ProdutoFazer.QuantidadeUmidade;
                feito.UmidadePorcentagem = carga.ProdutoFazer.PorcentagemUmidade;
            }

            return feito;
        }
    }
}
