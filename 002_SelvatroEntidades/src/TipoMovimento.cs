using System.ComponentModel;
using Seldabex.Tools.Extensions;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Definição de origem de movimento
    /// </summary>
    public enum TipoMovimento
    {
        /// <summary>
        /// Não definido
        /// </summary>
        [Description("Nenhum")]
        NONE = 0,

        /// <summary>
        /// Quando o movimento for do balaceiro fazendo ajuste real de campo encaminhando para Produto.Auxiliar.IncAdit
        /// </summary>
        [Description("Ajuste pelo balanceiro")]
        AJUSTE_BALANCEIRO = 1,

        /// <summary>
        /// Usuário fazendo ajuste nos cálculos de aditivo quatidade para o traço atual com ajuste de umidade conforme pertinente.
        /// </summary>
        [Description("Ajuste pelo cálculo de umidade")]
        AJUSTE_UMIDADE = 2,

        /// <summary>
        /// Usuário fazendo ajusta na quantidade de estoque
        /// </summary>
        [Description("Ajuste de estoque")]
        AJUSTE_ESTOQUE = 3,

        /// <summary>
        /// Usuário faz um cancelamento antecipado da produção
        /// </summary>
        [Description("Cancelamento da produção")]
        CANCELAMENTO = 4,

        /// <summary>
        /// Usuário remove um item da "Lista de espera" de receber traço em qualquer misturador. Origem IIntegrador.
        /// </summary>
        [Description("Retirada da lista")]
        RETIRA_LISTA = 5,

        /// <summary>
        /// A informação foi enviada ao CLP para ser realizada. Método IIntegrador.Traco.
        /// </summary>
        [Description("CLP Informado")]
        ENVIO_AO_CLP = 6,

        /// <summary>
        /// O CLP capturou as quantidades pesadas (todos materiais ou alguns que antecederam o cancelamento).
        /// </summary>
        [Description("Efetivo capturado")]
        EFETIVO = 7,

        /// <summary>
        /// Usuário fazendo ajustes na barra de materiais manualmente quando mode = PesagemManual.
        /// </summary>
        [Description("Pesagem manual")]
        PESAGEM_MANUAL = 8,

        /// <summary>
        /// O traço foi concluído e não é a última carga.
        /// </summary>
        [Description("Concluído")]
        CONCLUIDO = 9,

        /// <summary>
        /// A carga foi enviada de ERP, com Producao.IDexterno preenchido e encaminhada via integrador.
        /// </summary>
        [Description("Recebido de ERP")]
        DE_ERP = 10,

        /// <summary>
        /// Começou a carga pelo botão físico do misturador.
        /// </summary>
        [Description("Recebido de botão físico")]
        DE_BOTAO = 11,

        /// <summary>
        /// Usuário clicou em um item da tabela Saldo a produzir. Produtos sob demanda.
        /// </summary>
        [Description("Recebido de 'Fazer Traco'")]
        DE_FAZER_TRACO = 12,

        /// <summary>
        /// Usuário pausou a carga e aguarda um Ciclo execução onde a carga é continuada.
        /// </summary>
        [Description("Pausa")]
        PAUSA = 13,

        /// <summary>
        /// Continuação do movimento pausado, pois o usuário clicou para continuar a carga.
        /// </summary>
        [Description("Continua")]
        CONTINUA = 14,

        /// <summary>
        /// Quando o misturador, com viewmixerdosador ativo, registra um traco em Pedidos=Producao. Informado ProdutoSelecionado e mode = Manual.
        /// </summary>
        [Description("Efetivo manual")]
        EFETIVO_MANUAL = 15,

        /// <summary>
        /// Entrou uma lista de pedidos para demanda diária em Pedidos-Produzir.
        /// </summary>
        [Description("Recebido de 'Pedidos - Produzir'")]
        DE_PEDIDOS_CONTROLE = 16,
    }
}
