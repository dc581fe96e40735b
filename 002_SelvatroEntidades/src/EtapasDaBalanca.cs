namespace Selvatro.Entidades
{
    /// <summary>
    /// Stage of a scale as its RegisterEtapa reports it; up to Carregando the scale is still
    /// taking its loads.
    /// </summary>
    public enum EtapasDaBalanca
    {
        Parada = 0,
        Carregando = 1,
        Descarregando = 2,
    }
}
