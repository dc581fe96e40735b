using System.ComponentModel.DataAnnotations;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Guarda as ações que o usuário executou no app.
    /// </summary>
    [POCOtoDB(Tipo = POCOType.ProdutoFeito)]
    public class UsersActions : Basico
    {
        public string UserName { get; set; }

        public string Metodo { get; set; }

        public string Acao { get; set; }

        public bool? Success { get; set; }

        public string ReceivedMsg { get; set; }

        public string SendMsg { get; set; }
    }
}
