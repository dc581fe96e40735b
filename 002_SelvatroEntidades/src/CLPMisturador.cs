using Seldabex.Tools;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Representa uma máquina misturadora pronta para ser usada em uma planta.
    /// Com seus sensores de estado e atuadores que podem ser acionanodos pelo CLP ou aplicação em C#.
    /// Os comandos a serem enviados ao CLP são compostos por register e coil que serão descritos logo abaixo:<br/>
    /// Os registers são destinados as configurações dos tempos de mistura 1 e 2 e ao tempo que a comporta poderá ficar aberta.<br/>
    /// Tambem será passado os registers de leitura dos mesmo tempos informados nos registers de miscelanea.<br/>
    /// A lista de coils é destinada ao acionamento de eventos no CLP e nesta classe serão guardados os números dos coils que seram relacionados a cada evento a ser controlado pela aplicação.<br/>
    /// Definições dos tipos de coils a seguir:<br/>
    /// É o evento que a aplicação envia para o CLP liga (0/1) o misturador mesmo que esse não esteja em automático, o CLP verificará se pode ligar o misturador e caso desligue o CLP muda para 0 automaticamente.<br/>
    /// Comando enviado pela aplicação, quando estiver 1 caso o misturador esteja em automático ele começa a rodar caso já esteja em execução ele responde com dois e CLP inicia o ciclo e muda para 0 automaticamente.<br/>
    /// Com esse comando o CLP envia 2 caso a mistura atingiu o tempo de mistura1 e isse comando permanece zero quando passa o tempo da mistura 2.<br/>
    /// Ação do comamdo que fica 0, quando a aplicação responde com 2 para o CLP e abrir a comporta.<br/>
    /// Responde com 2 para o CLP quando a comporta esta fechada<br/>
    /// Responde com 2 para o CLP quando a comporta esta Aberta<br/>
    /// Quando a aplicação envia 1 para esse comando, o CLP pausa o misturador enquanto tiver com o comando em 1<br/>
    /// </summary>
    public class CLPMisturador : Basico, ICLPMisturador
    {
        /// <summary>
        /// Controle de comporta fechada
        /// </summary>
        public int CoilFechada { get; set; }

        /// <summary>
        /// Liga o misturador forçado, mas o CLP só liga se não tiver alarme de erro por comporta ou nivel de pulmão caso esteja no automático
        /// </summary>
        public int CoilLigado { get; set; }

        /// <summary>
        /// Coil que abre a comporta vindo da interface do usuário. A ApiMisturadores deverá concatenar à expressao
        /// "CoilLigado > 0 && CoilAberturaUI > 0" para poder tambem ordenar a abertura da comporta pelo botao manual
        /// </summary>
        public int? CoilAberturaUI { get; set; }
        
        /// <summary>
        /// Coil de pausa do CLP que deve ser concatenada à expressão "CoilPausa != 1"
        /// </summary>
        public int? CoilPausa { get; set; }

        /// <summary>
        /// Register de escrita do tempo de mistura inicial
        /// </summary>
        public int? RegisterTempoMisturaInicial { get; set; }

        /// <summary>
        /// Register de escrita do tempo de mistura final
        /// </summary>
        public int? RegisterTempoMisturaFinal { get; set; }

        /// <summary>
        /// Tempo que a comporta fica aberta antes de fechar automaticamente
        /// </summary>
        public int? RegisterTempoComportaAberta { get; set; }

        /// <summary>
        /// Quantidade de repetições que o CLP fará em manual ou automático
        /// </summary>
        public int? RegisterRepeticoes { get; set; }

        /// <summary>
        /// Número da repetição atual 
        /// </summary>
        public int? RegisterRepeticaoAtual { get; set; }

        /// <summary>
        /// Coil que informa se está em modo automático do CLP
        /// </summary>
        public int? CoilAutomatico { get; set; }

        /// <summary>
        /// Coil que informa ao CLP que tudo já foi pesado
        /// </summary>
        public int? CoilMassaPronta { get; set; }

        /// <summary>
        /// Coil de pedido para abrir a comporta
        /// </summary>
        public int? CoilAbrirComporta { get; set; }
        
        /// <summary>
        /// Pedido de final de carga do misturador
        /// </summary>
        public int? CoilFinalCarga { get; set; }

        /// <summary>
        /// Alarme de pulmão vazio no CNSE
        /// </summary>
        public int? CoilPulmaoVazio { get; set; }

        /// <summary>
        /// Alarme de pulmão cheio no CNSE
        /// </summary>
        public int? CoilPulmaoCheio { get; set; }

        /// <summary>
        /// Coil do tipo de comporta como CLP sabe se ele espera um pulso ou mantém em um loop enquanto comporta não tem sinal
        /// </summary>
        public CLPPosicao TipoComporta { get; set; }
        /// <summary>
        /// Definição do tempo da mistura inicial com barititca ligada e comporta fechada
        /// </summary>
        public CLPPosicao ConfigTempoMisturaInicial { get; set; }
        /// <summary>
        /// Definição do tempo da mistura final com basculantes ligadas e comporta fechada
        /// </summary>
        public CLPPosicao ConfigTempoMisturaFinal { get; set; }
        /// <summary>
        /// Definição de mistura com comporta aberta é indepentende, só depois de liberar a comporta é que ela se contará
        /// </summary>
        public CLPPosicao ConfigTempoComportaAberta { get; set; }
        /// <summary>
        /// Tempo alarme ativado se a comporta não fechar depois do sinal de solicitação de fechamento do CLP
        /// </summary>
        public CLPPosicao TempoComportaNaoFechou { get; set; }
        /// <summary>
        /// Tempo alarme ativado se a comporta não abrir depois do sinal de solicitação de abertura do CLP
        /// </summary>
        public CLPPosicao TempoComportaNaoAbriu { get; set; }

        /// <summary>
        /// Se algo é diferente para efetuar atualizações no banco de dados
        /// </summary>
        public virtual bool AlgoDiferente(ICLPMisturador outra)
        {
            // Reports true at the first differing field, so the order of checks only affects
            // speed.
            if (!string.Equals(this.Descricao, outra.Descricao))
                return true;
            if (!this.CoilPausa.Equals(outra.CoilPausa))
                return true;
            // CoilFechada and CoilLigado are plain ints, so 0 and an unset value compare equal.
            // The nullable coils and registers, by contrast, treat null and 0 as different values.
            if (!this.CoilFechada.Equals(outra.CoilFechada))
                return true;
            if (!this.CoilAberturaUI.Equals(outra.CoilAberturaUI))
                return true;
            if (!this.CoilLigado.Equals(outra.CoilLigado))
                return true;
            if (!this.RegisterTempoComportaAberta.Equals(outra.RegisterTempoComportaAberta))
                return true;
            if (!this.RegisterTempoMisturaFinal.Equals(outra.RegisterTempoMisturaFinal))
                return true;
            if (!this.RegisterTempoMisturaInicial.Equals(outra.RegisterTempoMisturaInicial))
                return true;
            // These CLPPosicao fields are compared with object.Equals, so a null on only one side
            // counts as a difference. Unless CLPPosicao overrides Equals, two separately loaded
            // objects with the same content count as different.
            if (!object.Equals(this.ConfigTempoComportaAberta, outra.ConfigTempoComportaAberta))
                return true;
            if (!object.Equals(this.TempoComportaNaoFechou, outra.TempoComportaNaoFechou))
                return true;
            if (!object.Equals(this.TempoComportaNaoAbriu, outra.TempoComportaNaoAbriu))
                return true;
            if (!object.Equals(this.ConfigTempoMisturaFinal, outra.ConfigTempoMisturaFinal))
                return true;
            if (!object.Equals(this.ConfigTempoMisturaInicial, outra.ConfigTempoMisturaInicial))
                return true;
            if (!this.RegisterRepeticoes.Equals(outra.RegisterRepeticoes))
                return true;
            if (!this.CoilAutomatico.Equals(outra.CoilAutomatico))
                return true;
            if (!this.RegisterRepeticaoAtual.Equals(outra.RegisterRepeticaoAtual))
                return true;
            if (!object.Equals(this.TipoComporta, outra.TipoComporta))
                return true;
            if (!this.CoilMassaPronta.Equals(outra.CoilMassaPronta))
                return true;
            if (!this.CoilAbrirComporta.Equals(outra.CoilAbrirComporta))
                return true;
            if (!this.CoilFinalCarga.Equals(outra.CoilFinalCarga))
                return true;
            if (!this.CoilPulmaoVazio.Equals(outra.CoilPulmaoVazio))
                return true;
            if (!this.CoilPulmaoCheio.Equals(outra.CoilPulmaoCheio))
                return true;
            return false;
        }

        /// <summary>
        /// Deep copy by a JSON round trip of the runtime type. Only serializable public state
        /// survives, so private fields and JsonIgnore members come back at their defaults.
        /// </summary>
        public virtual ICLPMisturador Clone()
        {
            // GetType is virtual, so base.GetType() still yields the derived runtime type. A
            // Misturador therefore clones as a Misturador, and the dynamic result is cast back on
            // return.
            dynamic? jm = Conversores.FromJson(Conversores.ToJsonUtf8(this), base.GetType());
            return jm;
        }
    }
}
