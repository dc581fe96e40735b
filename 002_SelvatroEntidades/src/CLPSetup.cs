/*
 * Extends a PLC position with setup data: a name, a group, an option list, decimal places and two
 * nullable flags. Clone makes an independent copy, and Erros puts a name check ahead of the
 * address checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text;
using Seldabex.Tools;

namespace Selvatro.Entidades;

public class CLPSetup : CLPPosicao, IAuto, IDescricao, IClone<CLPSetup>
{
    [AutoIncrement]
    public int Auto { get; set; }
    public string Grupo { get; set; }
    public Dictionary<int, string> Opcoes { get; set; }
    public string Descricao { get; set; }
    public int? CasasDecimais { get; set; }
    public bool? PermitirUsuario { get; set; }
    public bool? EnviarComProducao { get; set; }
    /// <summary>
    /// AsSpan on a null string gives an empty span, so a null Descricao or Variavel comes back as
    /// an empty string. An empty Variavel still leaves the copy with no type and position -1.
    /// </summary>
    public CLPSetup Clone()
    {
        var novo = new CLPSetup()
        {
            Auto = Auto,
            Grupo = Grupo,
            Descricao = Descricao.AsSpan().ToString(),
            CasasDecimais = CasasDecimais != null ? CasasDecimais.Value : null,
            EnviarComProducao = EnviarComProducao != null ? EnviarComProducao.Value : null,
            PermitirUsuario = PermitirUsuario != null ? PermitirUsuario.Value : null,
            Valor = Valor != null ? Valor.Value : null,
            Variavel = Variavel.AsSpan().ToString()
        };
        // When Opcoes is null or empty, the copy's Opcoes stays null.
        if (Opcoes != null)
        {
            if (Opcoes.Count > 0)
            {
                var opcoes = new Dictionary<int, string>();
                foreach (var op in Opcoes)
                {
                    opcoes.Add(op.Key, op.Value);
                }
                novo.Opcoes = opcoes;
            }
        }
        return novo;
    }
    public override string Erros()
    {
        var erros = new StringBuilder();
        if (string.IsNullOrEmpty(Descricao))
            erros.AppendLine($"Nome é obrigatório");
        erros.Append(base.Erros());
        return erros.ToString();
    }
    [BDIgnorar]
    public static string DisplayMember => nameof(Descricao);
    [BDIgnorar]
    public static string ValueMember => nameof(Auto);
    /// <summary>
    /// Example: Descricao Temp, Grupo Forno and MW10 holding 5 give "SETUP Temp [Forno] | MW10: 5".
    /// </summary>
    public override string ToString()
    {
        return $"SETUP {Descricao} [{Grupo}] | {base.ToString()}";
    }
}
