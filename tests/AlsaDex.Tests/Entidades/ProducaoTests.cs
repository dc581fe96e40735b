/*
 * Tests for production bookkeeping. They check theoretical against actual quantities per cycle,
 * and stock, outflow, movement and made-product records built from a load. They also check order
 * and mixer detail rollups, grid rows from a scale, and MQTT topics, payloads and converters. The
 * scale fixture comes from BalancaTests. MqttBaseClass.TopicoBase and Painel are static, so the
 * MQTT test resets them in a finally block.
 */
using System.Text.Json;
using Selvatro.Desktop.Entidades;
using Selvatro.Entidades;

namespace AlsaDex.Tests.Entidades
{
    public class ProducaoTests
    {
        /// <summary>
        /// The plan is 900 over 3 cycles, so 300 is expected per cycle. PesoNoAutomatico 302 and
        /// ManualPeso 5 feed the records checked below.
        /// </summary>
        private static AgregadoCarga Carga() => new AgregadoCarga
        {
            Auto = 1, Descricao = "Caixa 1", PesoNoAutomatico = 302, ManualPeso = 5,
            Produto = new Produto { Auto = 7, Descricao = "Areia", ControlaEstoque = true },
            ProdutoFazer = new ProdutoFazer { ID2 = 7, IDproducao = 42, QuantidadePedido = 900, Ciclos = 3 },
            Producao = new Producao { Auto = 42, Descricao = "Pedido 42", IDreceita = 3 },
        };

        [Fact]
        public void TeoricoEEfetivo_DoProdutoDaProducao()
        {
            var fazer = new ProdutoFazer { QuantidadePedido = 900, Ciclos = 3 };
            // Teorico returns QuantidadePedido (900) until AjusteBalanceiro is set, then 930.
            // QuantidadePorCiclo is 900 / 3 = 300.
            Assert.Equal((900m, 300m), (fazer.Teorico(), fazer.QuantidadePorCiclo.Value));
            fazer.AjusteBalanceiro = 930;
            Assert.Equal(930m, fazer.Teorico());

            var feito = new ProdutoFeito { QuantidadeAutomatico = 1000, QuantidadeManual = 30, ReajusteUmidade = 15 };
            // The adjusted 930 plus ReajusteUmidade 15 gives 945. Automatic 1000 plus manual 30
            // minus 945 gives a deviation of 85, and 85 / 945 ≈ 8.99% is expected as 9.0.
            Assert.Equal((945m, 85m, 9.0m), (feito.CalculaTeorico(fazer).Value, feito.Desvio(fazer).Value, feito.DesvioPorcentagem(fazer).Value));
            Assert.True(feito.ConsideraProduzido(fazer));
            // With this plan an automatic quantity of 18 does not count as produced and 28 does.
            Assert.False(new ProdutoFeito { QuantidadeAutomatico = 18 }.ConsideraProduzido(fazer));
            Assert.True(new ProdutoFeito { QuantidadeAutomatico = 28 }.ConsideraProduzido(fazer));

            ICarga carga = Carga();
            carga.ProdutoFeitoCiclos = new List<ProdutoFeitoCiclo> { new() { QuantidadeAutomatico = 300 }, new() { Ciclo = 2, QuantidadeAutomatico = 302, QuantidadeManual = 2 } };
            var acumulado = carga.ProdutoFeitoCicloAcumulado;
            // The accumulated view reports the last cycle (2), sums automatic 300 + 302 = 602 and
            // manual 2, and takes the theoretical 900 from the plan.
            Assert.Equal((2, 602m, 2m, 900m), (acumulado.Ciclo, acumulado.QuantidadeAutomatico, acumulado.QuantidadeManual, acumulado.Teorico));
            // Read again, the totals stay, and the last cycle keeps its own quantities.
            acumulado = carga.ProdutoFeitoCicloAcumulado;
            // A second read gives the same totals, so accumulating does not add onto the stored
            // cycles.
            Assert.Equal((602m, 2m, 302m), (acumulado.QuantidadeAutomatico, acumulado.QuantidadeManual, carga.ProdutoFeitoCiclos[1].QuantidadeAutomatico));

            // The order quantity is volume plus moisture minus reused material: 1000 + 30 − 200 =
            // 830. It is floored at 0 when reuse exceeds volume.
            Assert.Equal(830m, new PedidoControleDetalhe { QuantidadeVolume = 1000, QuantidadeUmidade = 30, QuantidadeReaproveitado = 200 }.QuantidadePedido);
            Assert.Equal(0m, new PedidoControleDetalhe { QuantidadeVolume = 1000, QuantidadeReaproveitado = 1200 }.QuantidadePedido);
            // 302 − 300 = 2, and 2 / 300 ≈ 0.67% is expected as 0.7.
            Assert.Equal((2m, 0.7m), (new Saida { Quantidade = 302, QuantidadePedido = 300 }.Desvio, new Saida { Quantidade = 302, QuantidadePedido = 300 }.DesvioPorcentagem));
        }

        [Fact]
        public void RegistrosDaCarga_EstoqueSaidaMovimentoEProdutoFeito()
        {
            var carga = Carga();
            var ciclo = new ProdutoFeitoCiclo { Ciclo = 2, QuantidadeAutomatico = 300, QuantidadeManual = 2 };

            var estoque = carga.Estoque(ciclo);
            // The description joins production, order and "ciclo 2 de 3". The movement is the
            // negative of automatic plus manual, −(300 + 2) = −302.
            Assert.Equal(("Produção 42 | Pedido 42 | ciclo 2 de 3", -302m, MotivoEstoque.SAIDA), (estoque.Descricao, estoque.Movimento, estoque.Motivo));
            Assert.Equal((-5m, MotivoEstoque.SAIDAMANUAL), (carga.EstoqueManual().Movimento, carga.EstoqueManual().Motivo));
            var saida = carga.Saida(ciclo);
            // The outflow's QuantidadePedido is the per-cycle plan, 900 / 3 = 300.
            Assert.Equal((302m, 300m), (saida.Quantidade, saida.QuantidadePedido));
            var movimento = carga.MovimentoItemAutomatico(TipoMovimento.EFETIVO);
            // The automatic movement uses PesoNoAutomatico 302, the product Auto 7 and the load's
            // Auto 1 as silo, with IDreceita 3 taken from the production.
            Assert.Equal((302m, 7, 1, 3), (movimento.Quantidade, movimento.IDproduto, movimento.IDsilo, movimento.IDreceita.Value));
            Assert.Equal(TipoMovimento.PESAGEM_MANUAL, carga.MovimentoItemManual().TipoMovimento);
            var feito = carga.ProdutoFeito();
            Assert.Equal((TipoMovimento.EFETIVO, 302m, 42), (feito.TipoMovimento, feito.QuantidadeAutomatico, feito.IDproducao));

            var semPlano = new AgregadoCarga { PesoNoAutomatico = 10, Produto = new Produto { Auto = 7 }, Producao = new Producao { Auto = 42 } };
            // Without a ProdutoFazer the description holds only the production part.
            Assert.Equal("Produção 42", semPlano.Estoque().Descricao);

            carga.EfetivoSalvo = true;
            // Once EfetivoSalvo is set, Estoque returns null. A load with nothing set gets no
            // ProdutoFeito.
            Assert.Null(carga.Estoque());
            Assert.Null(new AgregadoCarga().ProdutoFeito());
        }

        [Fact]
        public void DetalhesDoPedidoEDoMisturador()
        {
            var lista = new[] { new PedidoControleDetalhe { CodigoProduto = 7, IDpedido = 10, QuantidadeVolume = 900 } };
            var producao = new Producao
            {
                ItensFazer = new[] { new ProdutoFazer { ID2 = 7, QuantidadePedido = 900 }, new ProdutoFazer { ID2 = 8, Descricao = "Brita", QuantidadePedido = 400 } },
                ItensFeito = new[] { new ProdutoFeito { ID2 = 7, QuantidadeAutomatico = 905 } },
            };
            var detalhes = lista.ToPedidoControleDetalheMQTT(producao).ToList();
            // There is one row per planned product. IDpedido comes from the order list even for
            // product 8, which is not in it. Actual quantities come from ItensFeito by ID2, and 0
            // when no item is made.
            Assert.Equal(new[] { (7, 10, 900m, 905m), (8, 10, 400m, 0m) }, detalhes.Select(d => (d.CodigoProduto, d.IDpedido, d.QuantidadeTeorico, d.QuantidadeEfetivo)));
            // A production with no planned items gives null, not an empty sequence.
            Assert.Null(lista.ToPedidoControleDetalheMQTT(new Producao()));

            MisturadorDetalhes detalhe(int produto, decimal quantidade, double segundos) => new() { IDproduto = produto, QuantidadeEfetivo = quantidade, Segundos = segundos };
            var consolidados = MisturadorMovimento.DetalhesConsolidados(new[]
            {
                new MisturadorMovimento { Detalhes = new[] { detalhe(7, 300, 10) } },
                new MisturadorMovimento { Detalhes = new[] { detalhe(7, 302, 12), detalhe(8, 50, 3) } },
            });
            // Details are grouped by product, with quantities (300 + 302 = 602) and seconds (10 +
            // 12 = 22) summed. Ciclo counts the movements that contain the product.
            Assert.Equal(new[] { (7, 602m, 22d, 2), (8, 50m, 3d, 1) }, consolidados.Select(d => (d.IDproduto, d.QuantidadeEfetivo.Value, d.Segundos.Value, d.Ciclo)));
            var inicial = MisturadorMovimento.MisturadorMovimentoInicial(new Producao { Auto = 42, IDPedido = 10, Misturador = new Misturador(), PedidoControle = new PedidoControleMaster() });
            Assert.Equal((10, 42), (inicial.IDpedido, inicial.IDproducao));
        }

        [Fact]
        public void TeoricoEfetivo_LinhasDaBalanca()
        {
            var balanca = BalancaTests.Agregados();
            balanca.Producao = new Producao { Auto = 42, Descricao = "Pedido 42" };
            using (BalancaTests.LeiturasAgregados())
                balanca.Atualize_se();
            var linhas = balanca.ToDGVTeoricoEfetivo(new List<Produto>()).ToList();
            // Theoretical values come from the plan and actual values from the loads' PLC
            // readings, so 602.1 and 900 match MW200 and MW210.
            Assert.Equal(new[] { ("Areia", 600m, 602.1m, 7), ("Brita", 940m, 900m, 8) }, linhas.Select(l => (l.DescricaoProduto, l.Teorico, l.Efetivo, l.IDProduto)));
            Assert.All(linhas, l => Assert.Equal((1, 42, "Pedido 42"), (l.IDbalanca, l.IDproducao, l.DescricaoProducao)));

            CimentoCarga silo(decimal teorico, decimal efetivo) => new() { ProdutoFazer = new ProdutoFazer { QuantidadePedido = teorico }, PesoNoAutomatico = efetivo, Producao = new Producao() };
            var cimento = new BalancaCimento { Auto = (int)BalancaTipo.CIMENTO, Cargas = new List<ICarga> { silo(300, 298), silo(250, 251), silo(100, 0) } };
            var linha = Assert.Single(cimento.ToDGVTeoricoEfetivo(null));
            // The cement scale gives a single row. Its actual value sums the silos, 298 + 251 + 0
            // = 549, while the theoretical value is 300.
            Assert.Equal(("CIMENTO", 300m, 549m, -2), (linha.DescricaoProduto, linha.Teorico, linha.Efetivo, linha.IDProduto));

            var aFazer = new[] { new ProdutoFazer { Descricao = "Areia", ID2 = 7, IDproducao = 42, QuantidadePedido = 600, Ciclos = 2 } }.ToDGVTeoricoEfetivo().Single();
            // Rows built from plan items start with an actual value of 0 and carry the cycle
            // count.
            Assert.Equal((600m, 0m, 2), (aFazer.Teorico, aFazer.Efetivo, aFazer.Ciclo));
        }

        [Fact]
        public void Mqtt_TopicosPayloadEConversores()
        {
            MqttBaseClass.TopicoBase = "usina";
            MqttBaseClass.Painel = "P1";
            try
            {
                // Each topic is TopicoBase/name/Painel.
                Assert.Equal(new[] { "usina/Alarme/P1", "usina/CONFIG/P1", "usina/STATUS/P1", "usina/Saida/P1", "usina/PedidoConcluido/P1" },
                    new IBaseTransmissao[] { new AlarmeMqtt(), new CLPData(), StatusToMqtt.Instance, new Saida(), new PedidoControleMaster() }.Select(m => m.TopicPub));
            }
            finally
            {
                MqttBaseClass.TopicoBase = null;
                MqttBaseClass.Painel = null;
            }

            var mqtt = new MqttBaseClass();
            Assert.Contains("\"sender\":\"clp\"", mqtt.ToPayload());
            var nenhuma = new List<Saida>();
            // An empty list still yields a payload header with sender and time.
            Assert.StartsWith("[\"sender\": \"clp\", \"hora\": \"", IBaseTransmissao.ToPayload(ref nenhuma));
            var lidas = mqtt.FromPayload<Saida>("[{\"hora\":\"2024-05-01 10:20:30\",\"sender\":\"web\",\"Quantidade\":5}]").Single();
            Assert.Equal((new DateTime(2024, 5, 1, 10, 20, 30), "web", 5m), (lidas.DataTransmissao, lidas.Sender, lidas.Quantidade));
            // A "hora" value that cannot be parsed gives DataPadrao.MinValue. Malformed JSON or a
            // payload that is not an array gives null.
            Assert.Equal(DataPadrao.MinValue, mqtt.FromPayload<Saida>("[{\"hora\":\"ontem\"}]").Single().DataTransmissao);
            Assert.Null(mqtt.FromPayload<Saida>("[{\"hora\":"));
            Assert.Null(mqtt.FromPayload<Saida>("\"\""));
            // The options write a TimeSpan as an hh:mm:ss string: 90 minutes is "01:30:00".
            Assert.Equal("\"01:30:00\"", JsonSerializer.Serialize(TimeSpan.FromMinutes(90), mqtt.SerializerOptions));

            var opcoes = new JsonSerializerOptions();
            opcoes.Converters.Add(new ICargaJsonConverter());
            Assert.Contains("\"DivideTraco\":10", JsonSerializer.Serialize<ICarga>(new AguaCarga { DivideTraco = 10 }, opcoes));
            // The ICarga converter writes the concrete type's fields but does not support reading,
            // so Deserialize throws.
            Assert.Throws<NotSupportedException>(() => JsonSerializer.Deserialize<ICarga>("{}", opcoes));
        }
    }
}
