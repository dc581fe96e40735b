/*
 * Plain property-bag implementation of ILocalConfig; both flags start null.
 */
namespace Selvatro.Desktop.Entidades;

public class LocalConfig : ILocalConfig
{
    public bool? HabilitaProduzir { get; set; }
    public bool? Demo { get; set; }
}
