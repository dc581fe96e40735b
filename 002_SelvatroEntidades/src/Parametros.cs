namespace Selvatro.Entidades
{
    /// <summary>
    /// One argument of an Integrador request: the object as JSON and the type to read it back as.
    /// </summary>
    public class Parametros
    {
        public string AssemblyQualifiedName { get; set; }

        public string Valor { get; set; }
    }
}
