/*
 * Tests for the scale and load entities. They cover reading state from PLC readings, change
 * detection, comparers, JSON and save copies, and the static scale registry. Agregados and
 * LeiturasAgregados build a shared fixture that ProducaoTests also uses. The readings are
 * published through the static CLPLeitura.Leituras and cleared when LeiturasCLP is disposed.
 * Atualize_se must therefore run inside that using block.
 */
using Selvatro.Desktop.Entidades;
using Selvatro.Entidades;

namespace AlsaDex.Tests.Entidades
{
    public class BalancaTests
    {
        /// <summary>
        /// The registers here match the variable names in LeiturasAgregados: 100 is MW100, 10 is
        /// M10, 200 is MW200. Each load's RegisterPesoEfetivo selects its own reading.
        /// </summary>
        internal static BalancaAgregado Agregados() => new BalancaAgregado
        {
            Auto = (int)BalancaTipo.AGREGADO, Descricao = "Agregados", CasasDecimais = 1, RegisterPeso = 100, RegisterEtapa = 101,
            RegisterCodigoProducao = 102, RegisterCodigoProducaoEstouro = 104, CoilValvula = 10,
            Cargas = new List<ICarga>
            {
                new AgregadoCarga { Auto = 1, Descricao = "Caixa 1", RegisterPesoEfetivo = 200, ProdutoFazer = new ProdutoFazer { ID2 = 7, Descricao = "Areia", QuantidadePedido = 600 } },
                new AgregadoCarga { Auto = 2, Descricao = "Caixa 2", RegisterPesoEfetivo = 210, ProdutoFazer = new ProdutoFazer { ID2 = 8, Descricao = "Brita", QuantidadePedido = 940 } },
            },
        };

        /// <summary>
        /// MW100 at 15021 with one decimal place gives the weight 1502.1. MW102 and MW104 hold the
        /// production code and its overflow. M10 at 1 sets the valve.
        /// </summary>
        internal static LeiturasCLP LeiturasAgregados() => new LeiturasCLP(("MW100", 15021), ("MW101", (int)EtapasDaBalanca.Descarregando), ("MW102", 100),
            ("MW104", 2), ("M10", 1), ("MW200", 6021), ("MW210", 9000));

        [Fact]
        public void AtualizeSe_LeEstadoDaBalancaEDasCargas()
        {
            var balanca = Agregados();
            using (LeiturasAgregados())
                balanca.Atualize_se();

            // The expected ProducaoID 65636 equals 2 × 65536 + 100, which joins MW104 (2) to MW102
            // (100). Descarregando follows from the stage reading.
            Assert.Equal((1502.1m, 65636, (int)EtapasDaBalanca.Descarregando, true, true),
                (balanca.Peso, balanca.ProducaoID, balanca.Etapa, balanca.Descarregando, balanca.Valvula));
            // Each load scales its own register by one decimal place: MW200 6021 gives 602.1 and
            // MW210 9000 gives 900.
            Assert.Equal(new decimal?[] { 602.1m, 900m }, balanca.Cargas.Select(c => c.PesoNoAutomatico));
            Assert.Same(balanca, balanca.Cargas[0].Balanca);

            // Without readings the last state stays.
            balanca.Atualize_se();
            // A call with Leituras null leaves the previous ProducaoID in place and does not zero
            // it.
            Assert.Equal(65636, balanca.ProducaoID);
            // The weight is PesoBruto shifted by CasasDecimais: 12345 with 2 decimal places gives
            // 123.45. With no gross weight it gives 0.
            Assert.Equal(123.45m, new BalancaAgua { PesoBruto = 12345, CasasDecimais = 2 }.Peso);
            Assert.Equal(0m, new BalancaAgua { CasasDecimais = 2 }.Peso);
        }

        [Fact]
        public void AlgoDiferente_ComparaConfiguracaoERecusaOutroTipo()
        {
            var balanca = Agregados();
            // Clone makes a deep copy. The loads are new objects, so changing the copy below
            // cannot change the original.
            var copia = (BalancaAgregado)balanca.Clone();
            Assert.NotSame(balanca.Cargas[0], copia.Cargas[0]);
            Assert.False(balanca.AlgoDiferente((IBalanca)copia));

            // A change in one load's configuration, or in a scale field such as CoilValvula, is
            // enough for AlgoDiferente to return true.
            copia.Cargas[1].Capacidade = 3;
            Assert.True(balanca.AlgoDiferente((IBalanca)copia));
            copia = (BalancaAgregado)balanca.Clone();
            copia.CoilValvula = 11;
            Assert.True(balanca.AlgoDiferente((IBalanca)copia));

            // Comparing against a different scale or load type throws ArgumentException instead of
            // returning true.
            Assert.Throws<ArgumentException>(() => balanca.AlgoDiferente((IBalanca)new BalancaAgua { Descricao = "Água" }));
            Assert.Throws<ArgumentException>(() => new BalancaCimento().AlgoDiferente((IBalanca)new BalancaFibra()));
            Assert.Throws<ArgumentException>(() => balanca.Cargas[0].AlgoDiferente(new AguaCarga { Descricao = "Água" }));
            // A CargaBaseMqtt that wraps a CargaBase is compared by its content, so the differing
            // Fino makes the result true.
            Assert.True(new CargaBase { Fino = 1 }.AlgoDiferente((ICarga)new CargaBaseMqtt(new CargaBase { Fino = 2 })));
            Assert.False(new Misturador().AlgoDiferente(new Misturador()));
            Assert.True(new Misturador { CoilPausa = 5 }.AlgoDiferente(new Misturador()));

            // A box against its saved copy: the manual registers and limits come along.
            var caixa = new AgregadoCarga { Auto = 1, RegisterPesoManualEmProducao = 402, RegisterStatusManualEmProducao = 403, LimiteCargaManualValor = new CLPPosicao("MW420", 50) };
            // ToSaveJson keeps the manual registers and the limit position, so a change to the
            // limit shows up afterwards.
            var salva = caixa.ToSaveJson();
            Assert.False(caixa.AlgoDiferente(salva));
            salva.LimiteCargaManualValor = new CLPPosicao("MW421", 80);
            Assert.True(caixa.AlgoDiferente(salva));
        }

        [Fact]
        public void Comparadores_DeVariaveisCargasEProducao()
        {
            var c1 = new CLPVariaveisGerais { PreInicio = new CLPPosicao("MW1", 1), MostrarVolumeProducao = true };
            var c2 = new CLPVariaveisGerais { PreInicio = new CLPPosicao("MW1", 2), MostrarVolumeProducao = true, CancelaProducao = new CLPPosicao("M9") };
            // The report lists each differing field as "Name: left != right|". A null position on
            // one side prints as empty, and equal objects give "".
            Assert.Equal("PreInicio: MW1: 1 != MW1: 2|CancelaProducao:  != M9: Sem valor|", CLPVariaveisGerais.Diferencas(c1, c2));
            Assert.Equal("", CLPVariaveisGerais.Diferencas(c1, c1));

            var cargas = new CargaComparer();
            ICarga a = new AguaCarga { Auto = 1, RegisterCarga = 5 }, b = new AguaCarga { Auto = 1, RegisterCarga = 7 }, c = new AguaCarga { Auto = 2, RegisterCarga = 7 };
            // Across these three pairs, two loads compare equal when either Auto or RegisterCarga
            // matches. They differ only when both differ.
            Assert.Equal((true, true, false), (cargas.Equals(a, b), cargas.Equals(b, c), cargas.Equals(a, c)));

            var producao = new ProducaoControleComparer<ProdutoFazer>();
            // An unset IDproducao does not break equality between items with the same ID2. Two
            // different IDproducao values do.
            Assert.True(producao.Equals(new ProdutoFazer { ID2 = 7 }, new ProdutoFazer { IDproducao = 3, ID2 = 7 }));
            Assert.False(producao.Equals(new ProdutoFazer { IDproducao = 4, ID2 = 7 }, new ProdutoFazer { IDproducao = 3, ID2 = 7 }));
        }

        [Fact]
        public void Json_DaBalancaIdaEVolta()
        {
            var cimento = new BalancaCimento
            {
                Auto = (int)BalancaTipo.CIMENTO, Descricao = "Cimento", RegisterPeso = 7,
                Cargas = new List<ICarga> { new CimentoCarga { Auto = 4, CimentoDirecao = (int)CimentoDirecao.Esquerda }, new CimentoCarga { Auto = 5 } },
            };
            string json = cimento.ToJson();
            // The loads serialize under the name CaixasSilos, and reading them back restores the
            // concrete CimentoCarga type.
            Assert.Contains("\"CaixasSilos\":[", json);
            var lida = json.FromJson<BalancaCimento>();
            Assert.Equal(new[] { 4, 5 }, lida.Cargas.Select(c => c.Auto));
            Assert.IsType<CimentoCarga>(lida.Cargas[0]);
            Assert.Equal((int)CimentoDirecao.ESQUERDA, lida.Cargas[0].CimentoDirecao);
            Assert.False(cimento.AlgoDiferente((IBalanca)lida));

            var caixa = Agregados();
            caixa.Auto = (int)BalancaTipo.AGREGADO_CAIXA2;
            caixa.PesoBruto = 10;
            var salvar = caixa.ToSaveJson();
            // For AGREGADO_CAIXA2 the save copy is a BalancaCaixaAgregado2. It keeps the registers
            // but drops the live weight (PesoBruto 10 becomes Peso 0) and the production plan. An
            // unknown Auto falls back to BalancaBase.
            Assert.IsType<BalancaCaixaAgregado2>(salvar);
            Assert.Equal((100, 0m), (salvar.RegisterPeso.Value, salvar.Peso));
            Assert.Equal(new[] { typeof(AgregadoCarga), typeof(AgregadoCarga) }, salvar.Cargas.Select(c => c.GetType()));
            Assert.Null(salvar.Cargas[0].ProdutoFazer);
            Assert.IsType<BalancaBase>(new BalancaBase { Auto = 99, Cargas = new List<ICarga>() }.ToSaveJson());
        }

        [Fact]
        public void CLPData_IdaEVoltaAtualizaAsBalancasDoDesktop()
        {
            var data = new CLPData
            {
                BalancaAgregado = Agregados(),
                BalancaCaixaAgregados = new List<BalancaAgregado> { new BalancaCaixaAgregado1 { Auto = 11 } },
                Esteiras = new[] { new Esteira { CoilLigaDesliga = 181 } },
                Misturadores = new[] { new Misturador { Auto = 1, CoilLigado = 3 } },
            };
            var lida = data.ToJson().FromJson<CLPData>();
            Assert.Equal(2, lida.BalancaAgregado.Cargas.Count);
            // The belt's ControlName is built from CoilLigaDesliga.
            Assert.Equal("esteira181", lida.Esteiras.Single().ControlName);
            try
            {
                // ComparaEAtualizaBalancas returns true when it installs changed scales into the
                // static CLPDataStatic. An empty CLPData returns false.
                Assert.True(CLPDataStatic.ComparaEAtualizaBalancas(lida));
                Assert.Same(lida.BalancaAgregado, CLPDataStatic.BalancaAgregado);
                Assert.Equal(7, CLPDataStatic.Balancas.Count());
                Assert.False(CLPDataStatic.ComparaEAtualizaBalancas(new CLPData()));
            }
            finally
            {
                // CLPDataStatic is static and shared by every test, so it is reset even when an
                // assertion fails.
                CLPDataStatic.BalancaAgregado = null;
                CLPDataStatic.BalancaCaixaAgregados = null;
            }
        }

        [Fact]
        public void BalancaExtensao_EspelhaABalancaEscolhida()
        {
            var balanca = Agregados();
            using (LeiturasAgregados())
                balanca.Atualize_se();
            var tela = new BalancaExtensao { Descricao = "Tela", Balanca = balanca };
            // The extension takes its ID, weight and gate from the linked scale but keeps its own
            // Descricao.
            Assert.Equal((1, "Tela", 1502.1m, true), (tela.IDbalanca, tela.Descricao, tela.Peso, tela.Comporta));
            Assert.Equal("balanca1", tela.ControlName);

            var copia = tela.Clone();
            Assert.NotSame(balanca, copia.Balanca);
            Assert.Equal(2, copia.Balanca.Cargas.Count);

            // Assigning JsonBalanca drops the linked scale and copies the new Descricao, while
            // IDbalanca keeps 1 rather than 5.
            tela.JsonBalanca = new BalancaBase { Auto = 5, Descricao = "Outra" };
            Assert.Null(tela.Balanca);
            Assert.Equal("Outra", tela.Descricao);
            // Saved without a scale ("Balanca": null), it reads back.
            var lida = System.Text.Json.JsonSerializer.Deserialize<BalancaExtensao>(System.Text.Json.JsonSerializer.Serialize(tela));
            Assert.Equal((1, "Outra", null), (lida.IDbalanca, lida.Descricao, lida.Balanca));

            // BalancaExtensao is listed as a POCO class and the grid row type DGVTeoricoEfetivo is
            // not.
            var pocos = GetAssembly.POCOClasses.ToList();
            Assert.Contains(typeof(BalancaExtensao), pocos);
            Assert.DoesNotContain(typeof(DGVTeoricoEfetivo), pocos);
        }
    }
}
