/*
 * Holds the PLC addresses (CLPPosicao) of the general plant signals together with a few option
 * flags. CLPLeituras turns every position that is set and valid into a CLPLeitura request;
 * Atualize_se then copies values back from the static CLPLeitura.Leituras into the same positions
 * and does nothing while that collection is empty. The string indexer gets and sets any public
 * property by name through reflection, and Diferencas compares two instances property by property
 * into a readable summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public class CLPVariaveisGerais : IObjectStringIndexer
    {
        #region Propriedades
        public CLPPosicao PreInicio { get; set; }
        public CLPPosicao TudoCerto { get; set; }
        public CLPPosicao EmProducao { get; set; }
        public CLPPosicao CargaPausa { get; set; }
        public CLPPosicao DescargaPausa { get; set; }
        public CLPPosicao ErroPercepcao { get; set; }
        public CLPPosicao ErroInformacao { get; set; }

        public CLPPosicao ProcessoNormal { get; set; }
        public CLPPosicao FilaQti { get; set; }
        public CLPPosicao VolumeProducao { get; set; }
        /// <summary>
        /// The bool? and int? options here are not touched by CLPLeituras or Atualize_se; they are
        /// reached only through the indexer, Diferencas and direct use.
        /// </summary>
        public bool? MostrarVolumeProducao { get; set; }
        public CLPPosicao Emergencia { get; set; }
        public CLPPosicao PingCLP { get; set; }
        public CLPPosicao Towgo { get; set; }
        public CLPPosicao TowgoHabilitaCiclos { get; set; }
        public CLPPosicao AgregadoEmCarga { get; set; }
        public CLPPosicao HabilitaCiclos { get; set; }
        public bool? MesmosCiclosParaAgregadoECimento { get; set; }
        public CLPPosicao SiloCimento { get; set; }
        public CLPPosicao HabilitaEscolhaCimento { get; set; }
        public bool? MostrarEscolhaSilo { get; set; }
        /// <summary>
        /// Retorna índice do silo de caimento que a carga solicitou. Ou -1 se a posição meta não foi definida na parametrização
        /// </summary>
        /// <returns></returns>
        public int SiloCimentoDefinido()
        {
            // Example: SiloCimento.Valor holding 2 returns 2; a null SiloCimento or a null Valor
            // both give -1.
            return (SiloCimento?.Valor!=null) ? (int)SiloCimento.Valor : -1;
        }
        public CLPPosicao MetrosCubicosAcumulador { get; set; }
        public int? MetrosCubicosAcumularAte { get; set; }

        public CLPPosicao ManualAutomatico { get; set; }
        public bool? ManualEncerraCargaAutomatica { get; set; }
        public bool? PermiteMenuCargaDescarga { get; set; }
        public bool? UsarAlarmesNovos { get; set; }
        /// <summary>
        /// Starts as false rather than null, so Diferencas reports a difference against an instance
        /// where it was set to null.
        /// </summary>
        public bool? UsarOrdemCargaPadrao { get; set; } = false;
        /// <summary>
        /// Diferencas compares this only through PerfilAtual.
        /// </summary>
        public CLPPerfil CLPPerfil { get; set; }
        public CLPPosicao CancelaProducao { get; set; }
        
        #endregion


        #region IObjectStringIndexer

        public virtual object this[string propertyName]
        {
            get
            {
                // GetProperty uses the runtime type and an exact, case-sensitive public name, so
                // properties of a subclass are reachable too.
                PropertyInfo prop = this.GetType().GetProperty(propertyName);
                // An unknown name returns null, which a caller cannot tell apart from a property
                // whose value is null.
                if (prop == null) return null;
                return prop.GetValue(this, null);
            }

            set
            {
                PropertyInfo outroprop = this.GetType().GetProperty(propertyName);
                // An unknown name is ignored without any error.
                if (outroprop == null) return;
                // Nullable targets are unwrapped so a value converts to the inner type; e.g.
                // setting "MetrosCubicosAcumularAte" to the string "50" converts it to int 50 and
                // stores it in the int? property.
                var targetType = Nullable.GetUnderlyingType(outroprop.PropertyType) ?? outroprop.PropertyType;
                // Convert.ChangeType needs an IConvertible value or one already of the target
                // type, so a CLPPosicao must be assigned as a CLPPosicao; a null value is stored
                // as null without conversion.
                var convertedValue = value == null ? null : Convert.ChangeType(value, targetType);
                outroprop.SetValue(this, convertedValue, null);
            }
        }
        #endregion


        /// <summary>
        /// Builds the list of readings to request from the PLC, in a fixed order, adding a position
        /// only when it is assigned and its Erros() text is null or empty.
        /// </summary>
        public IEnumerable<CLPLeitura> CLPLeituras()
        {
            List<CLPLeitura> ret = new List<CLPLeitura>();

            if (PreInicio != null && string.IsNullOrEmpty(PreInicio.Erros())) ret.Add(new CLPLeitura { Descricao = "Envio de carga concluído", Variavel = PreInicio.Variavel });
            if (TudoCerto != null && string.IsNullOrEmpty(TudoCerto.Erros())) ret.Add(new CLPLeitura { Descricao = "Envio de carga aceito", Variavel = TudoCerto.Variavel });
            if (EmProducao != null && string.IsNullOrEmpty(EmProducao.Erros())) ret.Add(new CLPLeitura { Descricao = "Em producção", Variavel = EmProducao.Variavel });

            if (CargaPausa != null && string.IsNullOrEmpty(CargaPausa.Erros())) ret.Add(new CLPLeitura { Descricao = "Carga em pausa", Variavel = CargaPausa.Variavel });
            if (DescargaPausa != null && string.IsNullOrEmpty(DescargaPausa.Erros())) ret.Add(new CLPLeitura { Descricao = "Descarga em pausa", Variavel = DescargaPausa.Variavel });
            if (ManualAutomatico != null && string.IsNullOrEmpty(ManualAutomatico.Erros())) ret.Add(new CLPLeitura { Descricao = "Manual ou Automático", Variavel = ManualAutomatico.Variavel });

            if (ErroPercepcao != null && string.IsNullOrEmpty(ErroPercepcao.Erros())) ret.Add(new CLPLeitura { Descricao = "Erro (flag)", Variavel = ErroPercepcao.Variavel });
            if (ErroInformacao != null && string.IsNullOrEmpty(ErroInformacao.Erros())) ret.Add(new CLPLeitura { Descricao = "Código de Erro", Variavel = ErroInformacao.Variavel });
            if (ProcessoNormal != null && string.IsNullOrEmpty(ProcessoNormal.Erros())) ret.Add(new CLPLeitura { Descricao = "Processo terminou normal, sem erros?", Variavel = ProcessoNormal.Variavel });



            if (FilaQti != null && string.IsNullOrEmpty(FilaQti.Erros())) ret.Add(new CLPLeitura { Descricao = "Produções na fila", Variavel = FilaQti.Variavel });
            if (AgregadoEmCarga != null && string.IsNullOrEmpty(AgregadoEmCarga.Erros())) ret.Add(new CLPLeitura { Descricao = "Qual agregado está em carga (Towgo)?", Variavel = AgregadoEmCarga.Variavel });
            if (VolumeProducao != null && string.IsNullOrEmpty(VolumeProducao.Erros())) ret.Add(new CLPLeitura { Descricao = "Volume do traço em produção", Variavel = VolumeProducao.Variavel });
            if (SiloCimento != null && string.IsNullOrEmpty(SiloCimento.Erros())) ret.Add(new CLPLeitura { Descricao = "Qual silo de cimento usar", Variavel = SiloCimento.Variavel });
            if (HabilitaEscolhaCimento != null && string.IsNullOrEmpty(HabilitaEscolhaCimento.Erros())) ret.Add(new CLPLeitura { Descricao = "Indica ao CLP se permite mudar silo do cimento", Variavel = HabilitaEscolhaCimento.Variavel });

            if (MetrosCubicosAcumulador != null && string.IsNullOrEmpty(MetrosCubicosAcumulador.Erros())) ret.Add(new CLPLeitura { Descricao = "Qual silo de cimento usar", Variavel = MetrosCubicosAcumulador.Variavel });

            if (Emergencia != null && string.IsNullOrEmpty(Emergencia.Erros())) ret.Add(new CLPLeitura { Descricao = "Emergência", Variavel = Emergencia.Variavel });
            if (Towgo != null && string.IsNullOrEmpty(Towgo.Erros())) ret.Add(new CLPLeitura { Descricao = "Towgo?", Variavel = Towgo.Variavel });
            if (TowgoHabilitaCiclos != null && string.IsNullOrEmpty(TowgoHabilitaCiclos.Erros())) ret.Add(new CLPLeitura { Descricao = "Towgo Habilita Ciclos", Variavel = TowgoHabilitaCiclos.Variavel });
            if (HabilitaCiclos != null && string.IsNullOrEmpty(HabilitaCiclos.Erros())) ret.Add(new CLPLeitura { Descricao = "Habilita o uso de ciclos", Variavel = HabilitaCiclos.Variavel });
            
            if (PingCLP != null && string.IsNullOrEmpty(PingCLP.Erros())) ret.Add(new CLPLeitura { Descricao = "Informar CLP de que serviço está ativo", Variavel = PingCLP.Variavel });

            // CancelaProducao is filtered by its ErroCadastro flag instead of by Erros().
            if (CancelaProducao != null && !CancelaProducao.ErroCadastro) ret.Add(new CLPLeitura { Descricao = "Cancela produção", Variavel = CancelaProducao.Variavel });

            return ret.ToList();
        }

        public void Atualize_se()
        {
            // With no readings available every position is left as it was.
            if (CLPLeitura.Leituras == null || CLPLeitura.Leituras.Count() == 0) return;
            // Each assignment replaces the position with what CLPLeitura.CLPPosicaoValor returns
            // for it, covering the same positions CLPLeituras lists.
            PreInicio = CLPLeitura.CLPPosicaoValor(PreInicio); TudoCerto = CLPLeitura.CLPPosicaoValor(TudoCerto); EmProducao = CLPLeitura.CLPPosicaoValor(EmProducao);
            CargaPausa = CLPLeitura.CLPPosicaoValor(CargaPausa); DescargaPausa = CLPLeitura.CLPPosicaoValor(DescargaPausa); ManualAutomatico = CLPLeitura.CLPPosicaoValor(ManualAutomatico);
            ErroPercepcao = CLPLeitura.CLPPosicaoValor(ErroPercepcao); ErroInformacao = CLPLeitura.CLPPosicaoValor(ErroInformacao);
            ProcessoNormal = CLPLeitura.CLPPosicaoValor(ProcessoNormal);

            FilaQti = CLPLeitura.CLPPosicaoValor(FilaQti);
            VolumeProducao = CLPLeitura.CLPPosicaoValor(VolumeProducao);
            Emergencia = CLPLeitura.CLPPosicaoValor(Emergencia);
            Towgo = CLPLeitura.CLPPosicaoValor(Towgo);
            AgregadoEmCarga = CLPLeitura.CLPPosicaoValor(AgregadoEmCarga);
            TowgoHabilitaCiclos = CLPLeitura.CLPPosicaoValor(TowgoHabilitaCiclos);
            HabilitaCiclos = CLPLeitura.CLPPosicaoValor(HabilitaCiclos);
            SiloCimento = CLPLeitura.CLPPosicaoValor(SiloCimento);
            HabilitaEscolhaCimento = CLPLeitura.CLPPosicaoValor(HabilitaEscolhaCimento);
            MetrosCubicosAcumulador = CLPLeitura.CLPPosicaoValor(MetrosCubicosAcumulador);
            PingCLP = CLPLeitura.CLPPosicaoValor(PingCLP);
            CancelaProducao = CLPLeitura.CLPPosicaoValor(CancelaProducao);
        }


        /// <summary>
        /// Walks the public properties of CLPVariaveisGerais, building one "Name: value1 !=
        /// value2|" entry per difference; an empty string means no difference was found.
        /// </summary>
        public static string Diferencas(CLPVariaveisGerais c1, CLPVariaveisGerais c2)
        {
            StringBuilder sb = new StringBuilder();
            // Uses typeof rather than GetType, so properties added by a subclass are not compared.
            foreach (var item in typeof(CLPVariaveisGerais).GetProperties())
            {
                // Skips the string indexer, which GetValue could not read without an index
                // argument.
                if (item.GetIndexParameters().Length > 0) continue;                

                var vlor1 = item.GetValue(c1);
                var vlor2 = item.GetValue(c2);
                if (vlor1 == null && vlor2 == null) continue;
                // One side null: e.g. MostrarEscolhaSilo true against null yields
                // "MostrarEscolhaSilo: True != |".
                if (vlor1==null || vlor2==null)
                {
                    sb.Append($"{item.Name}: {vlor1} != {vlor2}|");
                    continue;
                }

                // Positions are equal when both Valor and Variavel match; other CLPPosicao fields
                // are ignored.
                if (vlor1 is CLPPosicao p1 && vlor2 is CLPPosicao p2)
                {
                    if (p1.Valor == p2.Valor && p1.Variavel == p2.Variavel ) continue;
                    sb.Append($"{item.Name}: {vlor1} != {vlor2}|");
                    continue;
                }

                if(vlor1 is Selvatro.Entidades.CLPPerfil perfil1 && vlor2 is Selvatro.Entidades.CLPPerfil perfil2)
                {
                    // Only PerfilAtual is compared, and the entry carries a fixed message instead
                    // of the property name and values.
                    if (object.Equals( perfil1.PerfilAtual, perfil2.PerfilAtual)) continue;
                    sb.Append($"Perfil da unidade ou perfis disponíveis são diferentes|");
                    continue;
                }

                // Remaining values, such as boxed bool and int options, are compared with Equals.
                if (!vlor1.Equals(vlor2))
                {
                    sb.Append($"{item.Name}: {vlor1} != {vlor2}|");
                }
            }
            return sb.ToString();
        }
    }
}
