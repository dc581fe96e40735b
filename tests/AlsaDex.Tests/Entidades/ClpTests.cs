/*
 * Tests of the PLC model in Selvatro.Entidades, from parsing an address such as MW12 into a type
 * and position, through decoding shared readings and batching reads, to what equipment entities
 * list to read and to write, how error entries and alarms follow the readings, and how stored
 * integers become displayed values. Readings come from the static CLPLeitura.Leituras, which
 * LeiturasCLP fills and its Dispose clears, so each `using var _` keeps them only until the end of
 * its own test.
 */
using Selvatro.Entidades;

namespace AlsaDex.Tests.Entidades
{
    public class ClpTests
    {
        [Fact]
        public void CLPPosicao_LeTipoEPosicaoDoEndereco()
        {
            var mw = new CLPPosicao("MW12");
            // MW gives a register whose position is the number after the prefix, and a well-formed
            // address leaves ErroCadastro false.
            Assert.Equal((CoilRegister.REGISTER, 12, false), (mw.TipoVariavel.Value, mw.Posicao, mw.ErroCadastro));
            Assert.Equal(CoilRegister.FLOAT, new CLPPosicao("MF10").TipoVariavel);
            // A lowercase single m is still read as a coil, while the mixed "Mw5" below is
            // refused.
            Assert.Equal(CoilRegister.COIL, new CLPPosicao("m155").TipoVariavel);
            // Built from the address alone the position has no value, which ErroValor flags; the
            // second constructor argument supplies one.
            Assert.True(new CLPPosicao("MW12").ErroValor);
            Assert.False(new CLPPosicao("MW12", 3).ErroValor);
        }

        [Fact]
        public void CLPPosicao_EnderecoInvalido_MarcaErro()
        {
            var misto = new CLPPosicao("Mw5");
            Assert.True(misto.ErroCadastro);
            Assert.Contains("precisa começar com M ou MW ou MF", misto.Erros());
            Assert.Contains("obrigatório", new CLPPosicao("").Erros());

            // A valid address edited into an invalid one is an error too, not the old type at a new position.
            var editado = new CLPPosicao("MW12") { Variavel = "MW 5" };
            Assert.True(editado.ErroCadastro);
            Assert.Equal(-1, editado.Posicao);
            Assert.Contains("deve conter números", editado.Erros());
        }

        [Fact]
        public void CLPLeitura_DecodificaRegistersCoilsEFloat()
        {
            // 12.5f is split into two 16-bit words stored at MW100 and MW101, the pair that the
            // float address MF100 reads back below.
            ushort[] palavras = IModbusConexao.ConvertFloatToRegisters(12.5f);
            using var _ = new LeiturasCLP(("MW1", 65535), ("MW2", 32767), ("M3", 1), ("M4", 0), ("MW100", palavras[0]), ("MW101", palavras[1]));

            // 65535 in MW1 comes back as -1: a register is read as a signed 16-bit value, while
            // 32767, the largest positive one, is unchanged.
            Assert.Equal(-1, CLPLeitura.Register(1));
            Assert.Equal(32767, CLPLeitura.Register(2));
            // A position absent from the readings gives null rather than 0.
            Assert.Null(CLPLeitura.Register(9));
            Assert.True(CLPLeitura.Coil(3));
            Assert.False(CLPLeitura.Coil(4));
            Assert.Equal(12.5m, CLPLeitura.CLPPosicaoValor(new CLPPosicao("MF100")).Valor);
            Assert.Equal(-1m, CLPLeitura.CLPPosicaoValor(new CLPPosicao("MW1")).Valor);
            Assert.Equal(-1, CLPLeitura.Leituras.Register(1));
            var gerais = new CLPVariaveisGerais { HabilitaCiclos = new CLPPosicao("M3"), Emergencia = new CLPPosicao("MW2") };
            // Atualize_se copies the current readings into its configured positions, M3 as 1 and
            // MW2 as 32767.
            gerais.Atualize_se();
            Assert.Equal((1m, 32767m), (gerais.HabilitaCiclos.Valor, gerais.Emergencia.Valor));

            short[] words = IModbusConexao.ToModbusWords(-3.25f);
            Assert.Equal(-3.25f, IModbusConexao.MF(words[0], words[1]));
            // A single register is too short for a float, so the conversion gives null.
            Assert.Null(IModbusConexao.ConvertRegistersToFloat(new ushort[] { 1 }));
        }

        [Fact]
        public void ListaLeituraOrganizada_AgrupaPorTipoESequencia()
        {
            CLPLeituraEscrita le(CoilRegister tipo, int posicao, bool ler = true) => new() { Tipo = tipo, Posicao = posicao, Ler = ler };
            var lotes = CLPLeituraEscrita.ListaLeituraOrganizada(new[]
            {
                le(CoilRegister.REGISTER, 5), le(CoilRegister.REGISTER, 1), le(CoilRegister.COIL, 0), le(CoilRegister.REGISTER, 2), le(CoilRegister.REGISTER, 9, false),
            }).Select(l => l.Select(m => m.Posicao).ToArray()).ToArray();
            // Position 9 is dropped as not to be read; the coil at 0 gets a batch of its own;
            // registers 1 and 2 are consecutive and share one, and 5 stands alone.
            Assert.Equal(new[] { new[] { 0 }, new[] { 1, 2 }, new[] { 5 } }, lotes);
            // With nothing to read the result is null, not an empty list.
            Assert.Null(CLPLeituraEscrita.ListaLeituraOrganizada(new[] { le(CoilRegister.COIL, 1, false) }));

            // Only a sequence of one type shares a request, of at most 125 registers.
            var registers = Enumerable.Range(0, 130).Select(i => new CLPLeitura($"MW{i * 2}"));
            Assert.All(CLPLeitura.ListaLeituraOrganizada(registers), l => Assert.Single(l));
            var sequencia = Enumerable.Range(0, 130).Select(i => new CLPLeitura($"MW{i}")).Append(new CLPLeitura("M5"));
            // MW0 to MW129 are consecutive: the coil M5 makes a batch of 1, then the 130 registers
            // split into 125 (MW0 to MW124) and the remaining 5.
            Assert.Equal(new[] { 1, 125, 5 }, CLPLeitura.ListaLeituraOrganizada(sequencia).Select(l => l.Count()).ToArray());
        }

        [Fact]
        public void CLPLeiturasECLPSetups_ListamOsEnderecosConfigurados()
        {
            var carga = new AguaCarga
            {
                Descricao = "Água", CoilPausa = 120, RegisterPesoEfetivo = 40, RegisterOrdemCarga = 0, RegisterDivideTraco = 7, DivideTraco = 10,
                LimiteCargaManualValor = new CLPPosicao("MW9", 5), LimiteCargaManualAcionamento = new CLPPosicao("Mw9"),
            };
            // CoilPausa 120 and RegisterPesoEfetivo 40 appear as M120 and MW40, while
            // RegisterOrdemCarga at 0 and the invalid "Mw9" are left out.
            Assert.Equal(new[] { "M120", "MW40", "MW7", "MW9" }, carga.CLPLeituras().Select(l => l.Variavel));
            Assert.Equal(new[] { "MW7: 10", "MW9: 5" }, carga.CLPSetups().Select(p => p.ToString()));

            var balanca = new BalancaAgua { Descricao = "B", RegisterPeso = 1, RegistradorPeso = new CLPPosicao("MF20"), Cargas = new List<ICarga> { carga } };
            // The balance lists its own MW1, then MF20 as the two registers MW20 and MW21 a float
            // spans, then its load's readings in order.
            Assert.Equal(new[] { "MW1", "MW20", "MW21", "M120", "MW40", "MW7", "MW9" }, balanca.CLPLeituras().Select(l => l.Variavel));
            Assert.Equal(2, balanca.CLPSetups().Count());
            // With no loads the balance gives null rather than an empty sequence.
            Assert.Null(new BalancaAgua { Cargas = new List<ICarga>() }.CLPSetups());

            IEsteira esteira = new Esteira { CoilLigaDesliga = 181, RegisterLeitura = 5, TempoLigadoConfig = new CLPPosicao("MW30", 12) };
            Assert.Equal(new[] { "MW5", "M181" }, esteira.CLPLeituras().Select(l => l.Variavel));
            Assert.Equal(new[] { "MW30: 12" }, esteira.CLPSetups().Select(p => p.ToString()));

            var mix = new Misturador { CoilLigado = 3, CoilFechada = 0, RegisterRepeticoes = 8, CoilMassaPronta = 4, ConfigTempoMisturaFinal = new CLPPosicao("MW50", 30), TipoComporta = new CLPPosicao("MW51") };
            // CoilFechada at 0 is not read, and TipoComporta, having no value, is neither read nor
            // listed among the setups below.
            Assert.Equal(new[] { "MW8", "M3", "M4" }, mix.CLPLeituras().Select(l => l.Variavel));
            var lidas = mix.CLPLeituras().ToList();
            lidas.ForEach(l => l.Valor = 1);
            mix.Atualize_se(lidas);
            Assert.Equal((true, 1), (mix.MassaPronta, mix.RepeticoesCLP));
            Assert.Equal(new[] { "MW50: 30" }, mix.CLPSetups().Select(p => p.ToString()));
        }

        [Fact]
        public void CLPErros_AtualizemSe_MarcamOsAlarmesAtivos()
        {
            var porRegister = new CLPErros { Auto = 5, CodigoErro = 17, RegisterErro = new CLPPosicao("MW1034") };
            var porCoil = new CLPErros { Auto = 6, CoilErro = new CLPPosicao("M60") };
            var generico = new CLPErros { Auto = 7, CodigoErro = 23 };
            var inativo = new CLPErros { Auto = 8, CodigoErro = 18, RegisterErro = new CLPPosicao("MW1034") };
            using var _ = new LeiturasCLP(("MW1034", 17), ("M60", 1));

            // porRegister finds its code 17 in MW1034 and porCoil sees M60 at 1; generico, with no
            // address of its own, matches 23 against the MW71 passed in; inativo expects 18 where
            // MW1034 holds 17, so it stays clear.
            var erros = new[] { porRegister, porCoil, generico, inativo }.Atualizem_se(new CLPPosicao("M70", 1), new CLPPosicao("MW71", 23)).ToList();
            Assert.Equal(new[] { true, true, true, false }, erros.Select(e => e.EmErro));
            Assert.Equal(new[] { "M0: 0", "M60: 0" }, porCoil.AcoesNao.Select(p => p.ToString()));
            // Without the general positions the generic entry has nothing to match and is not in
            // error.
            Assert.False(new[] { generico }.Atualizem_se().Single().EmErro);

            var naoCadastrado = CLPErros.ErroNaoCadastrado(99);
            Assert.Contains("99", naoCadastrado.Descricao);
            Assert.Equal(new[] { "M52", "M62", "M0" }, naoCadastrado.AcoesNao.Select(p => p.Variavel));
        }

        [Fact]
        public void CLPErros_JsonInvalido_Recusado()
        {
            var erro = new CLPErros { MErro = "{\"Variavel\":\"M60\"}" };
            Assert.Equal("M60", erro.CoilErro.Variavel);
            // Malformed JSON is refused at assignment with ArgumentException, for MErro and for
            // Sim alike.
            Assert.Throws<ArgumentException>(() => erro.MErro = "{não é json");
            Assert.Throws<ArgumentException>(() => erro.Sim = "[{");
        }

        [Fact]
        public void CargaBase_VerificaAlarmes_AbreEResolve()
        {
            var erro = new CLPErros { Auto = 5, Descricao = "Comporta", EmErro = true };
            var carga = new CimentoCarga { CLPErros = new[] { erro } };
            // Checking twice while the error persists must still leave a single alarm, not one per
            // check.
            carga.VerificaAlarmes(null);
            carga.VerificaAlarmes(null);
            var alarme = Assert.Single(carga.AlarmesEmCurso);
            Assert.Equal((5, "Comporta", true), (alarme.CodigoErro, alarme.Descricao, carga.EmErro));

            // Once the error clears, the alarm leaves AlarmesEmCurso, the load leaves error, and
            // the same alarm object gets its Resolvido value.
            erro.EmErro = false;
            carga.VerificaAlarmes(null);
            Assert.Empty(carga.AlarmesEmCurso);
            Assert.False(carga.EmErro);
            Assert.NotNull(alarme.Resolvido);
        }

        [Fact]
        public void ValoresApresentados_UsamAsCasasDecimais()
        {
            // 4123 with 4 decimal places reads as 0.4123; without RegisterLeitura there is no
            // value to show.
            Assert.Equal(0.4123, new Esteira { RegisterLeitura = 1, IntGenerico = 4123, CasasDecimais = 4 }.ValorCalculado);
            Assert.Null(new Esteira { IntGenerico = 4123 }.ValorCalculado);

            var register = new RegisterApresenta { CLPPosicao = new CLPPosicao("MW10", 12345), CasasDecimais = 2 };
            Assert.Equal(123.45m, register.ValorCalculado);
            register.ValorComboLido = 7;
            // A value picked from the combo replaces the scaled 123.45.
            Assert.Equal(7m, register.ValorCalculado);
            Assert.Equal("lblRegister0_MW10", register.ControlName);

            Assert.Equal(6, new SocketConfigUnidade().Erros().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Length);
            var socket = new SocketConfigUnidade { Host = "127.0.0.1", Descricao = "Local", Port = 5020, EoO = "[EoO]", SoO = "[SoO]", NomeCliente = "Selvatro Desktop" };
            Assert.Equal("", socket.Erros());
            socket.Port = 70000;
            // 70000 is above the 65535 that TCP ports allow.
            Assert.Contains("Porta", socket.Erros());
        }
    }
}
