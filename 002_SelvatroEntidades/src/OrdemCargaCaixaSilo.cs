/*
 * Models a load order with its detail rows. Each detail is keyed by IDordemCarga and IDcaixaSilo
 * together, with Ordem giving its position and CaixaSilo the loaded record. OrdemCargaPadrao adds
 * a flag for using the standard load.
 */
using System.ComponentModel.DataAnnotations;

using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public class OrdemCarga : Basico
    {
        [BDIgnorar]
        public IEnumerable<OrdemCargaDetalhes> ListaDetalhes { get; set; }
    }
    public class OrdemCargaPadrao : OrdemCarga
    {
        public bool UsarCargaPadrao { get; set; }
        public override string ToString()
        {
            return "Ordem de carga padrão";
        }
    }


    public class OrdemCargaDetalhes
    {
        [Key]
        public int IDordemCarga { get; set; }
        [Key]
        public int IDcaixaSilo { get; set; }
        public int Ordem { get; set; }

        /// <summary>
        /// Posição na tabela balanças para consultar
        /// </summary>
        [BDIgnorar]
        public CargaBase CaixaSilo { get; set; }
    }
}
