// Stand-in for the plant service (the maker's server, not to be had): the "ConsultaUsuario" method, answered
// from a users file (a JSON list of Usuario: UserName, Senha, Nivel, Descricao, PermiteMenuAcionamentos, ...).
using Seldabex.Tools;
using Selvatro.Entidades;

namespace PlantService
{
    public static class Usuarios
    {
        /// <summary>
        /// Answers "ConsultaUsuario" with the user of <paramref name="arquivo"/> whose UserName and Senha match
        /// the Usuario sent (Parametros[0]); none matching (or blocked): Ok = false and no object.
        /// </summary>
        public static void Registra(ServicoPlanta servico, string arquivo)
        {
            var usuarios = Conversores.FromJson<List<Usuario>>(File.ReadAllText(arquivo)) ?? new List<Usuario>();
            servico.Metodos["ConsultaUsuario"] = pedido =>
            {
                var valor = pedido.Parametros?.FirstOrDefault()?.Valor;
                var consulta = valor == null ? null : Conversores.FromJson<Usuario>(valor);
                var usuario = consulta == null ? null
                    : usuarios.FirstOrDefault(u => u.UserName == consulta.UserName && u.Senha == consulta.Senha && !u.Bloqueado);
                return new Integrador
                {
                    Metodo = pedido.Metodo,
                    Action = pedido.Action,
                    UserName = pedido.UserName,
                    IDUsuario = pedido.IDUsuario,
                    Ok = usuario != null,
                    Type = typeof(Usuario).AssemblyQualifiedName,
                    ObjetoUtf8 = usuario?.ToJsonUtf8(),
                    Message = usuario != null ? $"Usuário {usuario.UserName} encontrado" : $"Usuário {consulta?.UserName} não encontrado",
                };
            };
        }
    }
}
