using System.ComponentModel;

namespace Selvatro.Entidades
{
    public enum Acao
    {
        NONE = 0,
        [Description("Enviar ao CLP")] SEND = 1,
        [Description("Ler do CLP")] GET = 2,
        [Description("Salvar em banco")] SAVE = 3,
        [Description("Excluir item")] DELETE = 4,
        READ = 5,
        WR = 6,
        INFO = 7,
        /// <summary>
        /// Imprimir relatório
        /// </summary>
        [Description("Relatório")] REPORT = 8,
        /// <summary>
        /// Atualizar base de dados
        /// </summary>
        UPDATE = 9,
        AKNOWLEDGE = 10,

        /// <summary>
        /// Other names the clients and controls use: a CLPPosicao written to the CLP is SEND, and
        /// the identity handshake carries NONE.
        /// </summary>
        Write = SEND, Escrever = SEND, Atualizar = SEND, Command = SEND, ENVIAR_COMANDO = SEND, ESCREVE = SEND,
        Position = SEND, UpdateCLP = SEND, WriteCLP = SEND, EnviarComando = SEND, Configurar = SEND, Definir = SEND,
        posicionar = SEND, Consultar = SEND,
        Perfil = NONE, Identidade = NONE, Desconhecido = NONE,
    }

    /// <summary>
    /// Values from 11 to 15 are aggregate boxes and 51 to 52 cement silos; the values are fixed
    /// numbers, not positions in a list.
    /// </summary>
    public enum BalancaTipo
    {
        AGREGADO = 1,
        CIMENTO = 2,
        ADITIVO = 3,
        AGUA = 4,
        FIBRA = 5,
        SILICA = 6,
        AGREGADO_CAIXA1 = 11,
        AGREGADO_CAIXA2 = 12,
        AGREGADO_CAIXA3 = 13,
        AGREGADO_CAIXA4 = 14,
        AGREGADO_CAIXA5 = 15,
        CIMENTO_SILO1 = 51,
        CIMENTO_SILO2 = 52,
    }

    public enum GrupoMateriais
    {
        [Description("Nenhum selecionado")] NONE = 0,
        AGREGADO = 1,
        CIMENTO = 2,
        AGUA = 3,
        ADITIVO = 4,
    }

    /// <remarks>
    /// Não alterar o número da seguinte ordem.
    /// O index é usado como índice em CLPEtapaDescricao
    /// </remarks>
    public enum CLPEtapa
    {   
        PARADO = 0,
        RECEBENDO = 1,
        CALCULANDO = 2,
        EMPROCESSO = 3,
        FINALIZADO = 4,
        ERRO = 5,
    }

    public enum Concluido
    {
        [Description("Nenhum")] NONE = 0,
        [Description("Produção concluída")] CONCLUIDO = 1,
        [Description("Produção não iniciada e excluída")] IGNORADO = 2,
        [Description("Produção cancelada")] CANCELADO = 3,
        [Description("Produção em manual")] MANUAL = 4,
        [Description("Em produção no momento")] EMPRODUCAO = 5,
    }

    /// <summary>
    /// V4 - 03/10/23 Adicionado controle por integração
    /// </summary>
    public enum FormaImportacao
    {
        NONE = 0,
        MANUAL = 1,
        ARQUIVOTEXTO = 2,
        BOTAO = 3,
        PEDIDOSEMCONTROLE = 4,
        INTEGRADOR = 5,
        PEDIDOCONTROLE = 6
    }

    /// <summary>
    /// Kind of controller memory point: coil is boolean, register is integer, FLOAT is a floating
    /// point value.
    /// </summary>
    public enum CoilRegister
    {
        [Description("BOOL")]
        COIL = 0, 

        [Description("INTEIRO")]
        REGISTER = 1,

        [Description("FLOAT")]
        FLOAT = 2,
    }    
}
