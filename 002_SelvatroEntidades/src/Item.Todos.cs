/*
 * Defines the concrete load types. Each type derived from CargaBase overrides AlgoDiferente so
 * that it compares only against an object of its own class. Any other object makes it throw
 * ArgumentException naming that object's description. Matching types delegate to the CargaBase
 * comparison; the cement type checks CimentoDirecao first, and the water type adds a multiplier
 * taken from its scale.
 */
using System;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public class AditivoCarga : CargaBase
    {
        /// <summary>
        /// Comparing with a load of another type throws instead of returning true.
        /// </summary>
        public override bool AlgoDiferente(ICarga outra) => outra is AditivoCarga ? base.AlgoDiferente(outra as CargaBase) : throw new ArgumentException("Objeto estranho para comparar: " + outra.Descricao);
    }
    public class AgregadoCarga : CargaBase
    {
        public override bool AlgoDiferente(ICarga outra) => outra is AgregadoCarga ? base.AlgoDiferente(outra as CargaBase) : throw new ArgumentException("Objeto estranho para comparar: " + outra.Descricao);
    }

    /// <summary>
    /// Pode não existir - Todo agregado será Agregado (CargaBase)
    /// </summary>
    public class CLPAgregadoCaixa : CLPCarga
    {
    }
    public class AguaCarga : CargaBase
    {
        [BDIgnorarAttribute()]
        [System.Text.Json.Serialization.JsonIgnore]
        public double MultiplicaPor
        {
            // Gives 10 raised to the scale's CasasDecimais, so 2 gives 100. It stays 1 when there
            // is no scale or CasasDecimais is null, and the zero check keeps the factor from being
            // 0.
            get
            {
                double multiplicador = 1;
                if (Balanca != null)
                {
                    if (Balanca.CasasDecimais != null)
                    {
                        //Água no PLC trabalha com 0 casa decimal, mas o resultado da água deve respeitar a casa decimal, caso tenha casas decimais definidas.
                        multiplicador = Math.Pow(10, Balanca.CasasDecimais.GetValueOrDefault());
                        if (multiplicador == 0)
                            multiplicador = 1;
                    }
                }
                return multiplicador;
            }
        }

        public override bool AlgoDiferente(ICarga outra) => outra is AguaCarga ? base.AlgoDiferente(outra as CargaBase) : throw new ArgumentException("Objeto estranho para comparar: " + outra.Descricao);
    }
    public class CimentoCarga : CargaBase
    {
        /// <summary>
        /// A differing CimentoDirecao returns true without running the base comparison. Equal
        /// directions fall through to CargaBase.
        /// </summary>
        public override bool AlgoDiferente(ICarga outra) => outra is CimentoCarga ? (!Equals(CimentoDirecao, outra.CimentoDirecao)) ? true : base.AlgoDiferente(outra as CargaBase) : throw new ArgumentException("Objeto estranho para comparar: " + outra.Descricao);
    }
    public class FibraCarga : CargaBase
    {
        public override bool AlgoDiferente(ICarga outra) => outra is FibraCarga ? base.AlgoDiferente(outra as CargaBase) : throw new ArgumentException("Objeto estranho para comparar: " + outra.Descricao);
    }
    public class SilicaCarga : CargaBase
    {
        public override bool AlgoDiferente(ICarga outra) => outra is SilicaCarga ? base.AlgoDiferente(outra as CargaBase) : throw new ArgumentException("Objeto estranho para comparar: " + outra.Descricao);
    }
}
