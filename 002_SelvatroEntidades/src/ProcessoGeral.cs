namespace Selvatro.Entidades
{
    /// <summary>
    /// Status geral do sistema
    /// </summary>
    public enum ProcessoGeral
    {
        /// <summary>
        /// Todos os misturadores parados
        /// </summary>
        PARADO,

        /// <summary>
        /// Ao menos um misturador recebendo traços
        /// </summary>
        RECEBENDO,

        /// <summary>
        /// Não há misturador recebendo e há misturador(es) calculando umidade
        /// </summary>
        CALCULANDO,

        /// <summary>
        /// Acionamento das válvulas e locomoção da(s) esteira(s)
        /// </summary>
        EMPROCESSO,

        /// <summary>
        /// Produção completa
        /// </summary>
        FINALIZADO,

        /// <summary>
        /// Erro, necessita de intervenção ADM
        /// </summary>
        ERRO,
    }

    /// <summary>
    /// Evento encaminhado quando um produto é criado ou alterado
    /// </summary>
    /// <param name="produto"></param>
    /// <returns></returns>
    public delegate Task ProdutoEventChanged(Produto produto);
}
