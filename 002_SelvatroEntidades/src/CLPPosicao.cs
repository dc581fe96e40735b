using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Seldabex.Tools;

namespace Selvatro.Entidades;
/// <summary>
/// A PLC address such as M155, MW5 or MF10 with an optional value; type and position are derived
/// from the text.
/// </summary>
public class CLPPosicao : IEquatable<CLPPosicao>, IToString, IClone<CLPPosicao>
{
    private protected string _variavel;
    private int _posicao = -1;
    private CoilRegister? _tipo;
    private decimal? _valor;

    /// <summary>
    /// É uma posição que define um registro no clp
    /// </summary>
    public CLPPosicao()
    {

    }

    /// <summary>
    /// Se este cara está vazio ou não é o seguinte padrão "MW?????" sendo ? um número inteiro
    /// </summary>
    [Key]
    public string Variavel
    {
        get => _variavel;
        set
        {
            _variavel = value;
            if (string.IsNullOrEmpty(_variavel))
            {
                _posicao = -1;
                _tipo = null;
            }
            else
            {
                // An invalid string keeps the previous _tipo, so ErroCadastro depends on _posicao
                // being -1 here.
                if (!IsCLPVariable(_variavel))
                    _posicao = -1;
                else if (_variavel.ToUpper().StartsWith("MW"))
                    _tipo = CoilRegister.REGISTER;
                else if (_variavel.ToUpper().StartsWith("MF"))
                    _tipo = CoilRegister.FLOAT;
                else if (_variavel.ToUpper().StartsWith("M"))
                    _tipo = CoilRegister.COIL;

                // Removes every M, W and F and parses the remaining digits. Example: "MW12" gives
                // 12. Up to 5 digits, so the range is 0..99999.
                if (!IsCLPVariable(_variavel) || !int.TryParse(_variavel.ToUpper().Replace("M", string.Empty).Replace("W", string.Empty).Replace("F", string.Empty), out _posicao))
                    _posicao = -1;
            }
        }
    }

    /// <summary>
    /// É uma posição que define um registro no clp
    /// </summary>
    /// <param name="variavel">variavel</param>
    public CLPPosicao(string variavel)
    {
        this.Variavel = variavel;
    }
    /// <summary>
    /// É uma posição que define um registro no clp
    /// </summary>
    public CLPPosicao(string variavel, int valor) : this(variavel)
    { Valor = valor; }
    /// <summary>
    /// Tipo de variável cóil ou register
    /// </summary>
    public CoilRegister? TipoVariavel => _tipo;
    /// <summary>
    /// A posição que engloba o mw ou m do campo variável
    /// </summary>
    public int Posicao => _posicao;
    /// <summary>
    /// Valor que irá ser escrito ou lido
    /// </summary>
    [BDIgnorar]
    public decimal? Valor { get => _valor; set => _valor = value; }

    /// <summary>
    /// Verifica se a variável é válida. Por exemplo M155, MW5
    /// </summary>
    public static bool IsCLPVariable(string variavel)
    {
        // Only this upper or lower case combination is accepted, so "Mw5" fails; there are no
        // spaces or signs.
        var geral = "^(MW|mw|MF|mf|M|m)\\d{1,5}$";
        return Regex.Match(variavel, geral).Success;
    }
    public static bool IsRegister(string variavel)
    {
        var register = "^(MW|mw)\\d{1,5}$";
        return Regex.Match(variavel, register).Success;
    }
    public static bool IsMF(string variavel)
    {
        var mf = "^(MF|mf)\\d{1,5}$";
        return Regex.Match(variavel, mf).Success;
    }
    public static bool IsCoil(string variavel)
    {
        var coil = "^(M|m)\\d{1,5}$";
        return Regex.Match(variavel, coil).Success;
    }
    /// <summary>
    /// Compara se os endereços e valores são os mesmos
    /// </summary>
    public bool Equals(CLPPosicao other)
    {
        if (other == null)
            return false;
        if (!string.Equals(Variavel, other.Variavel))
            return false;

        // Addresses already match at this point; from here, two missing values count as equal.
        if (!Valor.HasValue && !other.Valor.HasValue)
            return true;

        if (Valor.HasValue != other.Valor.HasValue)
            return false;

        if (Valor.HasValue)
            return Valor.Value.Equals(other.Valor);
        else if (other.Valor.HasValue)
            return other.Valor.Value.Equals(Valor);

        return false;
    }
    /// <summary>
    /// Valida se o endereço foi escrito conforme o esperado
    /// </summary>
    public virtual string Erros()
    {
        var erros = new StringBuilder();
        if (string.IsNullOrEmpty(_variavel))
            erros.AppendLine($"Variável é obrigatório");
        else if (!_tipo.HasValue)
            erros.AppendLine($"Variável {_variavel} precisa começar com M ou MW ou MF e não pode conter espaços");
        else if (_posicao == -1)
            erros.AppendLine($"Variável {_variavel} deve conter números");
        return erros.ToString();
    }
    /// <summary>
    /// Valida o endereço
    /// </summary>
    public virtual bool ErroCadastro
    {
        get
        {
            if (string.IsNullOrEmpty(_variavel))
                return true;
            if (!_tipo.HasValue)
                return true;
            if (_posicao == -1)
                return true;

            return false;
        }
    }
    /// <summary>
    /// Valida se o endereço foi escrito corretamente e se o valor foi definido
    /// </summary>
    public virtual string ErrosComValor()
    {
        var erros = new StringBuilder(Erros());
        if (!Valor.HasValue)
            erros.AppendLine($"Sem valor definido para enviar ao CLP na variável {_variavel}");
        return erros.ToString();
    }
    /// <summary>
    /// Valida o endereço e se o valor foi definido
    /// </summary>
    public virtual bool ErroValor
    {
        get
        {
            if (ErroCadastro)
                return true;
            if (Valor == null)
                return true;
            return false;
        }
    }
    public override string ToString()
    {
        return _variavel + ": " + (Valor != null ? Valor.Value.ToString() : "Sem valor");
    }

    /// <summary>
    /// The new object parses Variavel again, so its type and position are rebuilt; throws if
    /// Variavel is null.
    /// </summary>
    public virtual CLPPosicao Clone() => new()
    {
        Valor = Valor != null ? Valor.Value : null,
        Variavel = Variavel.AsSpan().ToString()
    };
}

public static class CLPPosicaoExtensions
{
    public static IEnumerable<CLPPosicao> Clone(this IEnumerable<CLPPosicao> posicao)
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
    /// Called as a static method, or through another overload, since the instance
    /// Equals(CLPPosicao) wins on a plain call. Without valueToo only the address is compared.
    /// </summary>
    public static bool Equals(this CLPPosicao posicao, CLPPosicao other, bool valueToo = false)
    {
        if (other == null)
            return false;
        if (!string.Equals(posicao.Variavel, other.Variavel))
            return false;
        if (!valueToo)
            return true;

        if (!posicao.Valor.HasValue && !other.Valor.HasValue)
            return true;

        if (posicao.Valor.HasValue != other.Valor.HasValue)
            return false;

        if (posicao.Valor.HasValue)
            return posicao.Valor.Value.Equals(other.Valor);
        else if (other.Valor.HasValue)
            return other.Valor.Value.Equals(posicao.Valor);

        return false;
    }
}
public class CLPPosicaoVariavelComparer : IEqualityComparer<CLPPosicao>
{
    public bool Equals(CLPPosicao x, CLPPosicao y)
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

    public int GetHashCode(CLPPosicao obj) => obj.Variavel.GetHashCode();
}

/// <summary>
/// Equal when the address matches or when the value matches, so only a constant hash keeps every
/// pair of equal positions in the same bucket.
/// </summary>
public class CLPPosicaoValorComparer : IEqualityComparer<CLPPosicao>
{
    public bool Equals(CLPPosicao x, CLPPosicao y)
    {
        if (x == null && y == null)
            return true;
        else if (x == null || y == null)
            return false;
        else if (string.Equals(x.Variavel, y.Variavel))
            return true;
        else if (object.Equals(x.Valor, y.Valor))
            return true;
        else
            return false;
    }

    public int GetHashCode(CLPPosicao obj) => 0;
}
