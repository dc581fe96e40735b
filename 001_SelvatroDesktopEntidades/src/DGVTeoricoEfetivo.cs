namespace Selvatro.Desktop.Entidades;

/// <summary>
/// One row of the theoretical vs effective grid: a product (or a scale's merged cement) of a
/// production, the amount planned and the amount weighed.
/// </summary>
public class DGVTeoricoEfetivo
{
    public string DescricaoProduto { get; set; }
    public string DescricaoProducao { get; set; }
    public decimal Teorico { get; set; }
    public decimal Efetivo { get; set; }
    public int IDbalanca { get; set; }
    public int IDproducao { get; set; }
    public int IDProduto { get; set; }
    public int Ciclo { get; set; }
}
