using System.ComponentModel.DataAnnotations;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    [POCOtoDB(Tipo = POCOType.Usuarios)]
    public class Usuario : Basico
    {
        public string Senha { get; set; }

        /// <summary>
        /// Chave única que nunca pode ser a mesma
        /// Caso modificado, usar um outro método
        /// </summary>
        [Key]
        public string UserName { get; set; }

        public bool Bloqueado { get; set; }

        public UsuarioNivel Nivel { get; set; }

        /// <summary>
        /// Adicionado no branch develop brasil em 03/10/2023
        /// </summary>
        /// <remarks>
        /// Libera o botão de Menu Acionamentos
        /// </remarks>      
        public bool? PermiteMenuAcionamentos { get; set; }

        /// <summary>
        /// Each read builds a new object; Auto -1 keeps it apart from rows stored in the database.
        /// </summary>
        public static Usuario UsuarioMaster
        {
            get => new()
            {
                Auto = -1,
                Bloqueado = false,
                Nivel = UsuarioNivel.MASTER,
                Descricao = "Usuário Master Selvatro",
                Senha = "MASTER_PASSWORD_PLACEHOLDER",
                UserName = "selvatro",
                PermiteMenuAcionamentos = true
            };
        }

        public override string ToString() => $"User: {UserName} [{Descricao}]";
    }
}
