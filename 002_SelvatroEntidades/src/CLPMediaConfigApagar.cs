/*
 * Stores per-box settings keyed by IDCaixa. AlgoDiferente reports whether a second instance
 * differs in the tracked settings. Clone returns a new instance rebuilt by a JSON round trip. The
 * string indexer reads and writes any public property by name through reflection.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Seldabex.Tools;

namespace Selvatro.Entidades;

public class CLPMediaConfigApagar : CommonColumns, IObjectStringIndexer, IClone<CLPMediaConfigApagar>
{

    [Key]
    public int IDCaixa { get; set; }
    public int PesoVooInicial { get; set; }
    public int PorcentagemPrecisao { get; set; }
    public DateTime? DataInicio { get; set; }
    public int ConsiderarHistorico { get; set; }
    public bool? IgnorarPressostato { get; set; }
    public bool? UsarPesoVooInicial { get; set; }
    public int? PorQuantasCargas { get; set; }
    /// <summary>
    /// Checks PesoVooInicial, PorcentagemPrecisao, DataInicio, ConsiderarHistorico,
    /// IgnorarPressostato and UsarPesoVooInicial in that order and returns true at the first
    /// mismatch. IDCaixa, PorQuantasCargas and the audit columns take no part. Nullable fields use
    /// lifted equality, so null against false counts as different.
    /// </summary>
    public bool AlgoDiferente(CLPMediaConfigApagar outra)
    {
        if (PesoVooInicial != outra?.PesoVooInicial) return true;
        if (PorcentagemPrecisao != outra.PorcentagemPrecisao) return true;
        if (DataInicio != outra.DataInicio) return true;
        if (ConsiderarHistorico != outra.ConsiderarHistorico) return true;
        if (IgnorarPressostato != outra.IgnorarPressostato) return true;
        if (UsarPesoVooInicial != outra.UsarPesoVooInicial) return true;
        return false;

    }

    public CLPMediaConfigApagar Clone()
    {
        var mine = this;
       var copy = new CLPMediaConfigApagar
        {
           ConsiderarHistorico = mine["ConsiderarHistorico"].ToInt(),
           DataAlteracao = mine["DataAlteracao"] as DateTime?,
           DataInclusao=DataInclusao,
           DataInicio=DataInicio,
           IDCaixa=IDCaixa,
           IgnorarPressostato=IgnorarPressostato,
           Origem=Origem,
           PesoVooInicial=PesoVooInicial,
           PorcentagemPrecisao=PorcentagemPrecisao,
           PorQuantasCargas=PorQuantasCargas,
           UsarPesoVooInicial=UsarPesoVooInicial,
           UsuarioAlteracao=UsuarioAlteracao,
           UsuarioInclusao=UsuarioInclusao

        };
        // The instance returned is the one FromJson rebuilds from this object's ToJsonUtf8 output,
        // so it carries whatever that JSON round trip preserves.
        var couple = (CLPMediaConfigApagar)(this.ToJsonUtf8().FromJson(typeof(CLPMediaConfigApagar)));
        return couple;
    }

    [BDIgnorar]
    public object this[string propertyName]
    {
        get
        {
            // Lookup is by exact public property name; an unknown or write-only name yields null
            // instead of throwing.
            var propriedade = GetType().GetProperty(propertyName);
            if (propriedade == null || !propriedade.CanRead) return null;
            return propriedade.GetValue(this, null);
        }
        set
        {
            var propriedade = GetType().GetProperty(propertyName);
            if (propriedade == null || !propriedade.CanWrite) return;
            // Nullable targets convert to their underlying type, so assigning the string "3" to
            // PorQuantasCargas stores the int 3. A value Convert.ChangeType cannot convert throws,
            // while unknown or read-only names are silently ignored.
            var tipo = Nullable.GetUnderlyingType(propriedade.PropertyType) ?? propriedade.PropertyType;
            var valor = value == null ? null : Convert.ChangeType(value, tipo);
            propriedade.SetValue(this, valor, null);
        }
    }
}
