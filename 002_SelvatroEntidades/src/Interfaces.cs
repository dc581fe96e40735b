using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Async handler raised with the load that changed.
    /// </summary>
    public delegate Task CargaEventChanged(ICarga carga);

    #region Balanca
    /// <summary>
    /// V3.9 - 04/10/2022
    /// </summary>
    public interface ICLPBalanca : IAuto, IDescricao, IClone<ICLPBalanca>, ICommonColumns
    {
        /// <summary>
        /// V3.9 - 04/10/2022
        /// Coil: Informa que se pode enviar a receita em qualquer etapa. [ID21]
        /// </summary>
        public int? CoilBalancaLivre { get; set; }

        /// <summary>
        /// eCot: 04/10/2022 V3.9
        ///  Coil: Código necessário para escala zerar o peso acumulado no CLP (Peso Manual). [ID20]
        /// </summary>
        public int? CoilCapturaManual { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        ///  Coil: Informa se o carregamento foi interrompido no meio. [ID5]
        /// </summary>
        public int? CoilInterrupcao { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        ///  Coil: Alarme informando a balança parada durante o carregamento. [ID6]
        /// </summary>
        public int? CoilPausa { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        ///  Coil: Telemetria que envia a escala que a receita foi recebida pelo CLP. [ID18]
        /// </summary>
        public int? CoilReceitaEnviada { get; set; }

        /// <summary>
        /// eCot: 04/10/2022 V3.9
        /// Não é usado no momento.
        /// Coil: Valvula aberta [ID19]
        /// </summary>
        public int? CoilValvula { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        ///  Coil: Comando para permitir abrir liberar a caixa automáticamente. [ID19]
        /// </summary>
        public int? CoilAberturaUI { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        ///  Coil: Informa se o vibrador está ligado. [ID15]
        /// </summary>
        public int? CoilVibrador { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Coil: Comando para vibrador ON/OFF
        /// </summary>
        public int? CoilVibradorUI { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        ///  Coil: Informa se o insuflador está ligado. [ID16]
        /// </summary>
        public int? CoilInsuflador { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Coil: Comando para insuflador ON/OFF
        /// </summary>
        public int? CoilInsufladorUI { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        ///  Coil: Ordem de efetivar a captura de peso. [ID11]
        /// </summary>
        public int? CoilCapturaEfetivo { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Register: Número total de ciclos. [Reg1]
        /// </summary>
        public int? RegisterCiclo { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Register: Número do ciclo atual. [Reg2]
        /// </summary>
        public int? RegisterCicloAtual { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Register: Prioridade na determinação de dosar o material. [Reg7]
        /// </summary>
        public int? RegisterOrdemCarga { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Register: Código de Produção (nº carga) [Reg26]
        /// </summary>
        public int? RegisterCodigoProducao { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Register: Última Produção Estouro/Cancelada. [Reg27]
        /// </summary>
        public int? RegisterCodigoProducaoEstouro { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Register: Informa a etapa que a escala se encontra no momento. [Reg8]
        /// </summary>
        public int? RegisterEtapa { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Register: Peso da amostra [Reg1]
        /// </summary>
        /// <remarks>
        /// V3.9b
        /// Trocado o endereço anterior para o atual pelo fato do endereço anterior estar incoerente com o novo lay-out
        /// Endereço Anterior Reg4
        /// Endereço Atual Reg1
        /// </remarks>
        public int? RegisterPeso { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Leitura do peso da balança durante a amostragem.
        /// </summary>
        public CLPPosicao RegistradorPeso { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Escala de valor máximo para comando de descarga manual.
        /// </summary>
        public CLPPosicao LimiteDescargaManualValor { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Escala de acionamento do comando de descarga manual
        /// </summary>
        public CLPPosicao LimiteDescargaManualAcionamento { get; set; }
    }
    #endregion


    #region Carga
    /// <summary>
    /// Classe para mapear endereços de Memória interna do CLP de Coils e Holds Register - Pode ser usado em qualquer CLP
    /// </summary>
    /// <remarks>
    /// V3.9b
    /// Trocado os nomes das propriedades para facilitar o entendimento e uso pelo programador.
    /// 
    /// </remarks>
    public interface ICLPCarga : IAuto, IDescricao, IClone<ICLPCarga>, ICommonColumns
    {   
        /// <summary>
        /// Coil: Quem indica que comporta está aberta I01
        /// </summary>
        public int? CoilAbertura { get; set; }

        /// <summary>
        /// Coil: Comando para liberar a comporta
        /// </summary>
        public int? CoilAberturaUI { get; set; }

        /// <summary>
        /// Coil: Código necessário para o software cancelar um dosador
        /// </summary>
        public int? CoilInterrupcao { get; set; }

        /// <summary>
        /// Coil: Ordenar o CLP pausar a descarga de material
        /// </summary>
        public int? CoilPausa { get; set; }

        /// <summary>
        /// Coil: Quem indica que o vibrador está ligado I15
        /// </summary>
        public int? CoilVibrador { get; set; }

        /// <summary>
        /// Coil: Comando para ligar o vibrador
        /// </summary>
        public int? CoilVibradorUI { get; set; }

        /// <summary>
        /// Coil: Quem indica que o hidrometro está ligado I14
        /// </summary>
        public int? CoilHidrometro { get; set; }

        /// <summary>
        /// Coil: Quem indica que a motobomba está ligada
        /// </summary>
        public int? CoilMotobomba { get; set; }

        /// <summary>
        /// Coil: Indica que o material atual está em processo de dosagem por Produção CLP
        /// </summary>
        public int? CoilEmCargaProducao { get; set; }

        /// <summary>
        /// Register: Endereço de memória onde está quantidade de fino
        /// </summary>
        public int? RegisterCarga { get; set; }

        /// <summary>
        /// Register: Código indicando que o material é fino
        /// </summary>
        public int? RegisterFino { get; set; }

        /// <summary>
        /// Register: Endereço de memória para guardar o estado atual do dosador
        /// </summary>
        public int? RegisterOrdemCarga { get; set; }

        /// <summary>
        /// Register: Endereço de memória onde está a quantidade de material dosado pelo dosador
        /// </summary>
        public int? RegisterPesoEfetivo { get; set; }

        /// <summary>
        /// Register: Endereço de memória onde está o peso alvo do dosador, conforme foi configurado para produção manual
        /// </summary>
        public int? RegisterPesoManual { get; set; }

        /// <summary>
        /// Register: Endereço de memória onde está o peso do voo efetivo
        /// </summary>
        public int? RegisterPesoVooEfetivo { get; set; }

        /// <summary>
        /// Register: Endereço de memória onde está o peso do voo teórico do dosador
        /// </summary>
        public int? RegisterPesoVooTeorico { get; set; }

        /// <summary>
        /// Register: Endereço de memória onde está o código do produto a ser dosou
        /// </summary>
        public int? RegisterProduto { get; set; }

        /// <summary>
        /// Register: Endereço de memória onde está o nivel de reajuste na umidade
        /// podendo ser ajustado pelo operador
        /// </summary>
        public int? RegisterUmidadeReajuste { get; set; }

        /// <summary>
        /// Register: Endereço de memória onde está o leitor de umidade automático configurado para este dosador
        /// </summary>
        public int? RegisterUmidadeSensor { get; set; }
        
        /// <summary>
        /// Register: Código indicando se o dosador que faz 1 com 2 dividir seu material 
        /// </summary>
        public int? RegisterDivideTraco { get; set; }

        /// <summary>
        /// Register: Registrador para seleção do dosador para produção manual
        /// Prologica
        /// </summary>
        public int? RegisterStatusManual { get; set; }

        /// <summary>
        /// Register: Registrador para seleção do dosador para produção manual em produção
        /// Prologica
        /// </summary>
        public int? RegisterStatusManualEmProducao { get; set; }

        /// <summary>
        /// Register: Registrador para informar a quantidade que deve ser dosada em produção manual em produção
        /// Prologica
        /// </summary>
        public int? RegisterPesoManualEmProducao { get; set; }

        /// <summary>
        /// Escala de valor máximo para comando de descarga manual.
        /// </summary>
        public CLPPosicao LimiteCargaManualValor { get; set; }

        /// <summary>
        /// Escala de acionamento do comando de descarga manual
        /// </summary>
        public CLPPosicao LimiteCargaManualAcionamento { get; set; }

        /// <summary>
        /// V3.9k
        /// </summary>
        public int? RegisterV4A1 { get; set; }

        /// <summary>
        /// V3.9k
        /// </summary>
        public int? RegisterV4A2 { get; set; }

        /// <summary>
        /// V3.9k
        /// </summary>
        public int? RegisterV4A3 { get; set; }

        /// <summary>
        /// V3.9k
        /// </summary>
        public int? RegisterV4A4 { get; set; }

        /// <summary>
        /// V3.9k
        /// </summary>
        public int? RegisterV4M { get; set; }

        /// <summary>
        /// V3.9k
        /// </summary>
        public int? RegisterV8A1 { get; set; }

        /// <summary>
        /// V3.9k
        /// </summary>
        public int? RegisterV8A2 { get; set; }

        /// <summary>
        /// V3.9k
        /// </summary>
        public int? RegisterV8A3 { get; set; }

        /// <summary>
        /// V3.9k
        /// </summary>
        public int? RegisterV8A4 { get; set; }

        /// <summary>
        /// V3.9k
        /// </summary>
        public int? RegisterV8M { get; set; }
    }
    #endregion

    #region Esteira
    /// <summary>
    /// Addresses for one conveyor. CoilLigaDesliga is the only address here that is not nullable,
    /// so every conveyor must have it.
    /// </summary>
    public interface ICLPEsteira : IAuto, IDescricao, IClone<ICLPEsteira>, ICommonColumns
    {
        /// <summary>
        /// V3.9 - 04/10/2022
        /// Coil: Comando para pausar esteira.
        /// </summary>
        public int? CoilPausa { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Coil: Comando para indicar na interface se o comando está pausado.
        /// </summary>
        public int? CoilPausaUI { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Coil: Comando para ligar ou desligar esteira.
        /// </summary>
        public int CoilLigaDesliga { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Coil: Comando para indicar na interface se a esteira está ligada.
        /// </summary>
        public int? CoilLigaDesligaUI { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Coil: Comando para atualizar a leitura da balança da esteira
        /// </summary>
        public int? CoilLeitura { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Register: Quantidade capturada pela balança da esteira.
        /// </summary>
        public int? RegisterLeitura { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Tempo que a esteira vai usar o motor MIX.
        /// </summary>
        public CLPPosicao TempoLigadoConfig { get; set; }

        /// <summary>
        /// V3.9 - 04/10/2022
        /// Register: Tempo em segundos que a esteira vai usar o motor MIX.
        /// </summary>
        public int? RegisterTempoLigado { get; set; }
    }
    #endregion
}
