/*
 * Links one production to one scale, keyed on IDproducao plus ID2, and records when the job was
 * sent to the CLP, started and finished. The related Producao, Balanca and item lists are kept out
 * of the database and the JSON. The IProducaoControle load lives only in the explicitly
 * implemented CaixaSilo. Carga reads it back through ToCargaBase and writes straight into
 * CaixaSilo, so both interface views share one stored value.
 */
namespace Selvatro.Entidades;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Seldabex.Tools;
using System.Text.Json.Serialization;

/// <summary>
/// Produção na balança.
/// </summary>
[POCOtoDB(Tipo = POCOType.AutoIncremento)]
public class ProducaoBalanca : Basico, IToString, IProducaoControle, IAuto
{
    /// <summary>
    /// ID da produção.
    /// </summary>
    [Key]
    public int IDproducao { get; set; }

    /// <summary>
    /// ID da balança.
    /// </summary>
    [Key]
    [DisplayName("IDbalanca")]
    public int ID2 { get; set; }

    public DateTime? DataEnviadoAoCLP { get; set; }

    public DateTime? DataInicio { get; set; }

    public DateTime? DataTermino { get; set; }

    [BDIgnorar]
    [JsonIgnore]
    public Producao? Producao { get; set; }

    [BDIgnorar]
    [JsonIgnore]
    public IBalanca? Balanca { get; set; }

    ICarga IProducaoControle.CaixaSilo { get; set; }

    CargaBase IProducaoControle.Carga { get => ((IProducaoControle)this).CaixaSilo.ToCargaBase(); set => ((IProducaoControle)this).CaixaSilo = value; }
    
    [BDIgnorar]
    [JsonIgnore]
    public List<ProdutoFazer>? ItensFazer { get; set; }

    [BDIgnorar]
    [JsonIgnore]
    public IEnumerable<ProdutoFeito>? ItensFeitos { get; set; }

    [BDIgnorar]
    public override string ToString()
    {
        // The scale label falls back from this Descricao to the linked Balanca's Descricao, then
        // to the raw ID2. The item count prints empty when ItensFazer is null.
        StringBuilder sB = new (
            $"ProducaoBalanca [" +
            $"Produção: {this.IDproducao}, " +
            $"Balança: {this.Descricao ?? this.Balanca?.Descricao ?? this.ID2.ToString()}, " +
            $"AoCLP: {this.DataEnviadoAoCLP}"
        );

        sB.Append($", Inicio: {this.DataInicio}, Termino: {this.DataTermino}, Itens: {this.ItensFazer?.Count}]");
        return sB.ToString();
    }
}
