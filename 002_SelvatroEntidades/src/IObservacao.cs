namespace Selvatro.Entidades
{
    /// <summary>
    /// Record with a free-text note.
    /// </summary>
    public interface IObservacao
    {
        string Observacao { get; set; }
    }
}
