namespace Selvatro.Entidades
{
    /// <summary>
    /// Todos os campos necessários para conversa do CLP para balança de Aditivo
    /// </summary>
    public class CLPBalancaAditivo : CLPBalanca
    {
    }
}
