namespace Selvatro.Desktop.Entidades;

public enum TipoControle
{
    /// <summary>
    /// None is the default value, so an unassigned control reads as None.
    /// </summary>
    None,
    Carga,
    Descarga,
    CoilImagem,
    Acionador,
    RegisterEmTexto,
    Toggle,
    Button
}

public enum CimentoDirecao
{
    /// <summary>
    /// CENTRO is the default value of this enum.
    /// </summary>
    CENTRO, ESQUERDA, DIREITA,

    /// <summary>
    /// Names used by the controls: gravity is the centre outlet.
    /// </summary>
    Gravidade = CENTRO, Esquerda = ESQUERDA, Left = ESQUERDA, Direita = DIREITA, Right = DIREITA
}
