/*
 * Describes a stock movement header with its volume, type, date and optional recipe, production
 * and control links, plus the per-product, per-silo item lines that go with it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades;

[POCOtoDB(Tipo = POCOType.MySql)]
public class Movimento : CommonColumns, IAuto
{
    /// <summary>
    /// Identity filled by auto-increment.
    /// </summary>
    [AutoIncrement]
    public int Auto { get; set; }
    public int? IDreceita { get; set; }
    public int? IDproducao { get; set; }
    public int? IDcontrole { get; set; }
    public decimal Volume { get; set; }
    public TipoMovimento TipoMovimento { get; set; }
    public string Obs { get; set; }
    public DateTime Data { get; set; }

    #region NaoSerializaveis

    /// <summary>
    /// Members in this region are marked BDIgnorar and hold related objects next to the header's
    /// own fields.
    /// </summary>
    [BDIgnorar]
    public Producao Producao { get; set; }
    [BDIgnorar]
    public ReceitaCabecalho Receita{ get; set; }
        [BDIgnorar] 
    public IEnumerable<MovimentoItens> Itens { get;set; }
    #endregion

   
}

[POCOtoDB(Tipo = POCOType.MySql)]
public class MovimentoItens : Basico
{
    /// <summary>
    /// One line per product and silo, with its quantity and movement type; the recipe and
    /// production links are optional.
    /// </summary>
    public int IDmovimento { get; set; }
    public int IDproduto { get; set; }
    public int IDsilo { get; set; }
    public int? IDreceita { get; set; }
    public int? IDproducao { get; set; }
    public decimal Quantidade { get; set; }
    public TipoMovimento TipoMovimento { get; set; }
    public string Obs { get; set; }


    #region NaoSerializaveis
  
    [BDIgnorar]
    [JsonIgnore]
    public Produto Produto{ get; set; }
    #endregion



}
