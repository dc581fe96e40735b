/*
 * Reads values out of a sequence of PLC readings: a signed register, a coil state, a copy of the
 * sequence, and the value for a configured position, including a float built from two registers.
 * Each lookup takes the first match, so with duplicate entries only the first counts.
 */
using System.Collections.Generic;
using System.Linq;
using Seldabex.Tools;

namespace Selvatro.Entidades;

public static class CLPLeituraExtensions
{
    /// <summary>
    /// Only REGISTER readings match. A raw value above 32767 is read as 16-bit two's complement, so
    /// 65535 gives -1 and 40000 gives -25536. Returns null when the position is null or absent, or
    /// when it has no value.
    /// </summary>
    public static int? Register(this IEnumerable<CLPLeitura> _leituras, int? register)
    {
        var limite = 32767;
        var c = 65536;
        if (register != null)
        {
            CLPLeitura r = _leituras.FirstOrDefault(m => m.Posicao == register.Value && m.TipoVariavel.Equals(CoilRegister.REGISTER));
            if (r is { Valor: not null })
            {
                if (r.Valor > limite)
                    return (int)(r.Valor - c);

                return (int)r.Valor;
            }
        }
        return null;
    }

    public static bool? Coil(this IEnumerable<CLPLeitura> _leituras, int? posicao)
    {
        if (posicao != null)
        {
            CLPLeitura r = _leituras.FirstOrDefault(m => m.Posicao == posicao && m.TipoVariavel.Equals(CoilRegister.COIL));
            if (r is { Valor: not null })
            {
                return r.Valor.Value.ToBool();
            }
        }
        return null;
    }

    /// <summary>
    /// The copies are made lazily as the result is enumerated. A null source yields an empty
    /// sequence rather than null.
    /// </summary>
    public static IEnumerable<CLPLeitura> Clone(this IEnumerable<CLPLeitura> posicao)
    {
        if (posicao != null)
        {
            if (!posicao.Any())
            {
                yield break;
            }

            foreach (var p in posicao)
            {
                yield return p.Clone();
            }
        }
    }

    /// <summary>
    /// Writes into posicao.Valor and never replaces the reference. A position with address errors
    /// is left unchanged.
    /// </summary>
    public static void CLPPosicaoValor(this IEnumerable<CLPLeitura> leituras, ref CLPPosicao posicao)
    {
        var limite = 32767;
        var c = 65536;
        if (posicao != null && !posicao.ErroCadastro)
        {
            var variavem = posicao.Variavel;
            if (posicao.TipoVariavel == CoilRegister.FLOAT)
            {
                // The float's halves are the reading with this Variavel and the one right after it
                // in the sequence, which must be the next position of the same type. Otherwise, or
                // when a value does not parse as ushort, Valor keeps its old value.
                var pr = leituras.ToList().FindIndex(m => string.Equals(m.Variavel, variavem));
                if (pr > -1 && leituras.Count() > (pr + 1))
                {
                    var reg1 = leituras.ToList()[pr];
                    var reg2 = leituras.ToList()[pr + 1];
                    if (reg1.Posicao + 1 == reg2.Posicao && reg1.TipoVariavel == reg2.TipoVariavel)
                    {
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
                var leitura = leituras.FirstOrDefault(m => string.Equals(m.Variavel, variavem));
                var r = leitura?.Valor;
                if (r is { })
                {
                    if (r > limite)
                        r -= (decimal)c;
                }
                // Unlike the float branch, this branch sets Valor to null when no reading matches.
                posicao.Valor = r;
            }
        }
    }
}
