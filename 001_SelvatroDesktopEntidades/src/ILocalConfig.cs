/*
 * Two nullable local settings flags; either may hold no value.
 */
namespace Selvatro.Desktop.Entidades;

public interface ILocalConfig
{
    bool? HabilitaProduzir { get; set; }
    bool? Demo { get; set; }
}
