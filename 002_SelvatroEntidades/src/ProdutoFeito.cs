/*
 * Records what a scale actually delivered for one product, with automatic plus manual weight
 * forming QuantidadeEfetivo, alongside timing, moisture readings and the movement type. The
 * deviation methods compare that figure with the target from a matching ProdutoFazer, raised by
 * ReajusteUmidade when set. They report the result either as an absolute difference or as a
 * percentage rounded to one decimal place. ConsideraProduzido applies a threshold to the
 * percentage, and Converte starts a made record from a to-make item.
 */
namespace Selvatro.Entidades;

using System.ComponentModel;
using Seldabex.Tools;

/// <summary>
/// Produto do produzido na balança.
/// </summary>
[POCOtoDB(Tipo = POCOType.AutoIncremento)]
public class ProdutoFeito : ProdutoProducaoBase
{
    public TipoMovimento TipoMovimento { get; set; }

    public DateTime? DataTermino { get; set; }

    public double? TempoCarga { get; set; }
    
    /// <summary>
    /// Reajuste na produção, %.
    /// </summary>
    public decimal? ReajusteUmidade { get; set; }

    /// <summary>
    /// Umidade do sensor em %.
    /// </summary>
    public decimal? UmidadeSensor { get; set; }

    public decimal QuantidadeEfetivo => this.QuantidadeAutomatico + this.QuantidadeManual;

    /// <summary>
    /// Produzido manual.
    /// </summary>
    [DefaultValue(0)]
    public decimal QuantidadeManual { get; set; }

    /// <summary>
    /// Produzido automatico.
    /// </summary>
    [DefaultValue(0)]
    public decimal QuantidadeAutomatico { get; set; }

    [BDIgnorar]
    public int CicloAtual { get; set; }

    [BDIgnorar]
    public override string ToString()
    {
        return $"ProdutoFeito " +
            $"{this.Produto?.Descricao ?? this.Descricao}" +
            $", Tipo: {EnumExtensions.GetDescription(this.TipoMovimento)}" +
            $", ID2: {this.ID2}" +
            $", IDproducao: {this.IDproducao}" +
            $", Efetivo: {this.QuantidadeEfetivo}" +
            $", Produção: {this.IDproducao}";
    }

    [BDIgnorar]
    public decimal? CalculaTeorico(ProdutoFazer? fazer)
    {
        if (fazer is null)
        {
            return default;
        }

        decimal teorico = fazer.Teorico();

        // ReajusteUmidade is added directly to the target as a quantity. For example, a target of
        // 1000 with a reajuste of 20 gives 1020.
        if (this.ReajusteUmidade is not null)
        {
            teorico += this.ReajusteUmidade.Value;
        }

        return teorico;
    }

    [BDIgnorar]
    public decimal? Desvio(ProdutoFazer? fazer)
    {
        // When nothing has been delivered yet, the result is null instead of a deviation equal to
        // the whole target.
        if (this.QuantidadeEfetivo == decimal.Zero)
        {
            return default;
        }

        decimal? teorico = this.CalculaTeorico(fazer);
        return Desvio(teorico);
    }

    [BDIgnorar]
    public decimal? Desvio(decimal? teorico)
    {
        if (teorico is null)
        {
            return default;
        }

        decimal? val = this.QuantidadeEfetivo;
        decimal? teo = teorico;

        // A positive result means the scale went over target: delivering 1030 against 1000 gives
        // 30.
        return val - teo;
    }

    [BDIgnorar]
    public decimal? DesvioPorcentagem(ProdutoFazer? fazer)
    {
        decimal? teorico = this.CalculaTeorico(fazer);
        return DesvioPorcentagem(this.QuantidadeEfetivo, teorico);
    }

    [BDIgnorar]
    public bool ConsideraProduzido(ProdutoFazer? fazer)
    {
        bool ehConsideradoProduzido = false;

        // The item counts as produced only when something was delivered and the percentage
        // deviation exists and is above -98, so any over-delivery qualifies. For example, 15 of
        // 1000 gives -98.5 and fails, while 25 of 1000 gives -97.5 and passes. A null percentage,
        // from a zero target, leaves the result false.
        if (this.QuantidadeEfetivo > 0 && fazer is not null)
        {
            var desvio = this.DesvioPorcentagem(fazer);
            if ( desvio.HasValue)
            {
                if (desvio.Value < 0)
                {
                    if (desvio.Value > -98)
                    {
                        ehConsideradoProduzido = true;
                    }
                }
                else
                {
                    ehConsideradoProduzido = true;
                }
            }
        }

        return ehConsideradoProduzido;
    }

    [BDIgnorar]
    public static decimal? DesvioPorcentagem(decimal quantidade, decimal? teorico)
    {
        if (quantidade == decimal.Zero)
        {
            return default;
        }

        if (teorico is null || teorico == decimal.Zero)
        {
            return default;
        }

        // For example, 1025 against 1000 gives (25 / 1000) * 100 = 2.5. decimal.Round with only a
        // decimals argument rounds midpoints to even.
        return decimal.Round(((quantidade - teorico.Value) / teorico.Value) * 100M, 1);
    }

    [BDIgnorar]
    public static ProdutoFeito? Converte(ProdutoFazer? item)
    {
        if (item is null)
        {
            return null;
        }

        // Quantities, dates and moisture fields are not copied, so the new record starts with
        // nothing delivered and a TipoMovimento of NONE.
        return new ProdutoFeito()
        {
            CaixaSilo = item.CaixaSilo,
            ID2 = item.ID2,
            Descricao = item.Descricao,
            IDproducao = item.IDproducao,
            Produto = item.Produto,
            Carga = item.Carga,
            TipoMovimento = TipoMovimento.NONE,
        };
    }
}
