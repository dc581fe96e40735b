/*
 * Creates a CargaBaseMqtt from an existing load definition by copying its general settings, coil
 * members, register members and manual load limit onto the new object. The ICarga constructor
 * forwards to the CargaBase constructor, so both paths use the same copy.
 */
using Seldabex.Tools.Enumeradores;
using Seldabex.Tools.Extensions;

namespace Selvatro.Entidades
{
    public class CargaBaseMqtt : CargaBase, ICarga
    {
        public CargaBaseMqtt() : base () { }
        /// <summary>
        /// The cast throws InvalidCastException when obj is an ICarga that is not a CargaBase. A
        /// null obj passes the cast and then fails at the first member read in the chained
        /// constructor.
        /// </summary>
        public CargaBaseMqtt(ICarga obj) : this((CargaBase)obj) { }
        /// <summary>
        /// This constructor implicitly runs CargaBase's parameterless constructor first, so any
        /// member not assigned below keeps the value that constructor leaves.
        /// </summary>
        public CargaBaseMqtt(CargaBase obj)
        {
            EmUso = obj.EmUso;
            Exibir = obj.Exibir;
            Fino = obj.Fino;
            Capacidade = obj.Capacidade;
            CasasDecimaisReajuste = obj.CasasDecimaisReajuste;
            DivideTraco = obj.DivideTraco;
            ControlaEstoque = obj.ControlaEstoque;
            Hidrometro = obj.Hidrometro;
            CimentoDirecao = obj.CimentoDirecao;
            Descricao = obj.Descricao;
            GrupoMateriais = obj.GrupoMateriais;

            HabilitaLimiteCargaManual = obj.HabilitaLimiteCargaManual;

            CoilPausa = obj.CoilPausa;
            CoilInterrupcao = obj.CoilInterrupcao;
            CoilVibrador = obj.CoilVibrador;
            CoilVibradorUI = obj.CoilVibradorUI;
            CoilAbertura = obj.CoilAbertura;
            CoilAberturaUI = obj.CoilAberturaUI;
            CoilMotobomba = obj.CoilMotobomba;
            CoilHidrometro = obj.CoilHidrometro;
            CoilEmCargaProducao = obj.CoilEmCargaProducao;

            RegisterPesoEfetivo = obj.RegisterPesoEfetivo;
            RegisterProduto = obj.RegisterProduto;
            RegisterCarga = obj.RegisterCarga;
            RegisterFino = obj.RegisterFino;
            RegisterOrdemCarga = obj.RegisterOrdemCarga;
            RegisterPesoVooEfetivo = obj.RegisterPesoVooEfetivo;
            RegisterPesoVooTeorico = obj.RegisterPesoVooTeorico;
            RegisterUmidadeReajuste = obj.RegisterUmidadeReajuste;
            RegisterUmidadeSensor = obj.RegisterUmidadeSensor;
            RegisterDivideTraco = obj.RegisterDivideTraco;

            // Both the plain manual status and weight registers and their EmProducao counterparts
            // are copied.
            RegisterStatusManual = obj.RegisterStatusManual;
            RegisterPesoManual = obj.RegisterPesoManual;

            RegisterStatusManualEmProducao = obj.RegisterStatusManualEmProducao;
            RegisterPesoManualEmProducao = obj.RegisterPesoManualEmProducao;

            LimiteCargaManualAcionamento = obj.LimiteCargaManualAcionamento;
            LimiteCargaManualValor = obj.LimiteCargaManualValor;
        }
    }
}
