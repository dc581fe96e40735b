/*
 * Holds one row keyed jointly by production and silo-box IDs, pairing Carga and PesoVoo with their
 * effective counterparts and an optional EstoqueAtual.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades;

public class CLPMediaApagar : Basico
{
    [Key]
    public int IDproducao { get; set; }

    [Key]
    public int IDCaixaSilo { get; set; }

    public decimal Carga { get; set; }
    public int PesoVoo { get; set; }
    public decimal Efetivo { get; set; }
    public int PesoVooEfetivo { get; set; }
    public decimal? EstoqueAtual { get; set; }
}
