/*
 * Extends the stock entry with the load it belongs to. It stores the load's ID and name, and shows
 * the load's description when the load object is attached, else NomeCarga.
 */
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades;

[POCOtoDB(Tipo = POCOType.MySql)]
public class EstoqueCarga : Estoque, IAuto
{


    #region Serializaveis
    public int IDcarga { get; set; }
    public string NomeCarga { get; set; }


    #endregion


    #region NaoSerializaveis
    [BDIgnorar]
    [JsonIgnore]
    public ICarga Carga { get; set; }

    [BDIgnorar]
    [JsonIgnore]
    public override string ToDisplayMember => Carga != null ? Carga.Descricao : NomeCarga;
    #endregion

    #region Construtor

    public EstoqueCarga() : base()
    {

    }
    public EstoqueCarga(ICarga carga) : base()
    {
        Carga = carga;
        // carga must not be null; only IDcarga and Descricao are taken from it, so NomeCarga stays
        // unset.
        IDcarga = carga.Auto;
        Descricao = carga.Descricao;

    }


    #endregion





}
