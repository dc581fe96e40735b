using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades;
/// <summary>
/// Reading entry with a description and an auto key; the static members work over the shared
/// snapshot held in Leituras.
/// </summary>
public class CLPLeitura : CLPPosicao, IAuto, IDescricao, IToString
{
    private static IEnumerable<CLPLeitura> _leituras;
    /// <summary>
    /// Shared across calls and cleared on each call, so a result from ListaLeituraOrganizada is
    /// emptied by the next call.
    /// </summary>
    private static List<IEnumerable<CLPLeitura>> final = [];
    public CLPLeitura() : base() { }
    public CLPLeitura(string posicao) : base(posicao)
    {
    }
    [AutoIncrement]
    public int Auto { get; set; }
    public string Descricao { get; set; }
    [BDIgnorar]
    public string Labels => _variavel + " - " + Descricao;
    [BDIgnorar]
    public static IEnumerable<IEnumerable<CLPLeitura>> ListaLeituraOrganizada(IEnumerable<CLPLeitura> lista)
    {
        final.Clear();
        // Types are grouped before positions, so a batch starts within one type and stays in it.
        var c = lista.OrderBy(m => m.TipoVariavel).ThenBy(m => m.Posicao).ToList();
        List<CLPLeitura> k = default;
        var max = 125;
        for (int j = 0; j < c.Count; j++)
        {
            if (j == 0)
            {
                k = new()
                {
                    c[j]
                };
                // The limit is a count inside the batch, so it is only set from the batch's first
                // entry.
                max = c[j].TipoVariavel == CoilRegister.COIL ? 899 : 125;//Para caso o usuário deseje ler várias variáveis em sequencia 0..899. Coils as vezes o acesso e rápido já p/ register tem que ser pequeno. 0..125 para register
                continue;
            }
            var atual = c[j];
            var anterior = c[j - 1];


            // An entry joins the batch when its position is the previous one plus one, its type is
            // the same, and the batch still holds fewer than max entries. Example: positions 1, 2
            // and 10 give the batches 1..2 and 10.
            if (atual.Posicao - 1 == anterior.Posicao && atual.TipoVariavel == anterior.TipoVariavel && k.Count < max)
                k.Add(atual);
            else
            {
                final.Add(k);
                k = new()
                {
                    atual
                };
                max = atual.TipoVariavel == CoilRegister.COIL ? 899 : 125;//Para caso o usuário deseje ler várias variáveis em sequencia 0..899. Coils as vezes o acesso e rápido já p/ register tem que ser pequeno. 0..125 para register
            }
        }

        // Adds the last open batch, which the loop never closes itself.
        if (k is { Count: > 0 })
            final.Add(k);

        return final;
    }
    [BDIgnorar]
    [JsonIgnore]
    public static IEnumerable<CLPLeitura> Leituras { get => _leituras; set => _leituras = value; }
    /// <summary>
    /// Reads a non-coil value from Leituras as signed 16 bits. Example: 65535 gives 65535 - 65536 =
    /// -1, and 32767 stays as it is. Throws if Leituras was never set.
    /// </summary>
    public static int? Register(int? register)
    {
        var limite = 32767;
        var c = 65536;
        if (register != null)
        {
            var r = _leituras.FirstOrDefault(m => m.Posicao == register.Value && m.TipoVariavel != CoilRegister.COIL);
            if (r is { Valor: not null })
            {
                if (r.Valor > limite)
                    return (int)(r.Valor - c);

                return (int)r.Valor;
            }
        }
        return null;
    }
    public static bool? Coil(int? posicao)
    {
        if (posicao != null)
        {
            var r = _leituras.FirstOrDefault(m => m.Posicao == posicao.Value && m.TipoVariavel == CoilRegister.COIL);
            if (r is { Valor: not null })
            {
                // Any stored number is turned into a bool by ToBool, so the coil state depends on
                // that conversion.
                return r.Valor.Value.ToBool();
            }
        }
        return null;
    }
    /// <summary>
    /// Fills posicao.Valor from Leituras and returns the same object; a null or badly formed
    /// address comes back untouched.
    /// </summary>
    public static CLPPosicao CLPPosicaoValor(CLPPosicao posicao)
    {
        var limite = 32767;
        var c = 65536;
        if (posicao == null || posicao.ErroCadastro) return posicao;
        if (posicao.TipoVariavel == CoilRegister.FLOAT)
        {
            var leituras = _leituras.ToList();
            // A float takes two consecutive registers, found at the register with the float's
            // position and the entry that follows it in list order.
            var pr = leituras.FindIndex(m => m.TipoVariavel == CoilRegister.REGISTER && m.Posicao == posicao.Posicao);
            if (pr > -1 && leituras.Count > (pr + 1))
            {
                var reg1 = leituras[pr];
                var reg2 = leituras[pr + 1];
                // The pair is used only if the next entry really is position + 1 with the same
                // type; otherwise Valor is left as it was.
                if (reg1.Posicao + 1 == reg2.Posicao && reg1.TipoVariavel == reg2.TipoVariavel)
                {
                    // Going through the text form rejects null, negative, fractional or
                    // out-of-range values, and then Valor is not changed.
                    if (ushort.TryParse(reg1.Valor.ToString(), out ushort a) && ushort.TryParse(reg2.Valor.ToString(), out ushort b))
                    {
                        var modbus = new ushort[] { a, b };
                        posicao.Valor = (decimal?)IModbusConexao.ConvertRegistersToFloat(modbus);
                    }
                }
            }
        }
        else
        {
            var leitura = _leituras.FirstOrDefault(m => string.Equals(m.Variavel, posicao.Variavel));
            var r = leitura?.Valor;
            if (r is { })
            {
                // Same signed 16-bit conversion as Register: values above 32767 become value -
                // 65536.
                if (r > limite)
                    r -= (decimal)c;
            }
            // Overwrites Valor even with null when no match is found, unlike the float branch.
            posicao.Valor = r;
        }
        return posicao;
    }
    /// <summary>
    /// Copies the address through Variavel, so position and type are parsed again; this throws if
    /// Descricao or Variavel is null.
    /// </summary>
    public new CLPLeitura Clone() => new()
    {
        Auto = Auto,
        Descricao = Descricao.AsSpan().ToString(),
        Valor = Valor != null ? Valor.Value : null,
        Variavel = Variavel.AsSpan().ToString()
    };
}

public class CLPLeituraAutoComparer : IEqualityComparer<CLPLeitura>
{
    /// <summary>
    /// Two readings are equal when their Auto keys are equal; both null counts as equal.
    /// </summary>
    public bool Equals(CLPLeitura x, CLPLeitura y)
    {
        if (x == null && y == null)
            return true;
        else if (x == null || y == null)
            return false;
        else if (x.Auto == y.Auto)
            return true;
        else
            return false;
    }

    public int GetHashCode(CLPLeitura obj) => obj.Auto.GetHashCode();
}

/// <summary>
/// Equality by address text only, case-sensitive, so "MW5" and "mw5" differ.
/// </summary>
public class CLPLeituraPosicaoComparer : IEqualityComparer<CLPLeitura>
{
    public bool Equals(CLPLeitura x, CLPLeitura y)
    {
        if (x == null && y == null)
            return true;
        else if (x == null || y == null)
            return false;
        else if (string.Equals(x.Variavel, y.Variavel))
            return true;
        else
            return false;
    }

    public int GetHashCode(CLPLeitura obj) => obj.Variavel.GetHashCode();
}
