/*
 * Movement kinds, each with a Description label; NONE's label is empty.
 */
namespace Selvatro.Entidades;

using System.ComponentModel;

public enum TipoMovimento
{
    [Description("")]
    NONE = 0
    , [Description("Fuga S.T.")]
    FUGAST = 1
    , [Description("Fuga C.A.")]
    FUGACA = 2
}
