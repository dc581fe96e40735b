/*
 * Defines the identity shared by production items, which is IDproducao plus ID2. It also provides
 * a base class that exposes CaixaSilo and Carga as two views over one field, and an equality
 * comparer built on those two IDs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public interface IProducaoControle : IAuto
    {
        public int IDproducao { get; set; }

        public int ID2 { get; set; }

        [BDIgnorar]
        public Producao Producao { get; set; }

        [BDIgnorar]
        [JsonIgnore]
        public ICarga CaixaSilo { get; set; }

        [BDIgnorar]
        public CargaBase Carga { get; set; }
    }

    public abstract class ProdutoProducaoBase : Basico, IToString, IProducaoControle
    {
        [Key]
        public int IDproducao { get; set; }

        [Key]
        [DisplayName("CodigoProduto")]
        public int ID2 { get; set; }

        [BDIgnorar]
        [JsonIgnore]
        public Produto Produto { get; set; }

        [BDIgnorar]
        [JsonIgnore]
        public Producao Producao { get; set; }

        /// <summary>
        /// CaixaSilo and Carga share this single backing field, so setting either one replaces what
        /// the other returns.
        /// </summary>
        private ICarga _carga = null;

        [BDIgnorar]
        [JsonIgnore]
        public ICarga CaixaSilo
        {
            get => _carga;
            set => _carga = value;
        }

        [BDIgnorar]
        [JsonIgnore]
        public CargaBase Carga
        {
            // Converts the stored ICarga with ToCargaBase on every read.
            get => _carga.ToCargaBase();
            set => _carga = value;
        }
    }

    public class ProducaoControleComparer<T> : IEqualityComparer<T> where T : class, IProducaoControle
    {
        public bool Equals(T x, T y)
        {
            if (x == null && y == null) return true;
            if (x == null || y == null) return false;

            // When both sides carry a production ID, both IDs must match; otherwise ID2 alone
            // decides. For example, x with IDproducao 0 and ID2 5 equals y with IDproducao 12 and
            // ID2 5.
            if (x.IDproducao > 0 && y.IDproducao > 0)
            {
                return x.IDproducao == y.IDproducao && x.ID2 == y.ID2;
            }
            else
            {
                if (x.ID2 == y.ID2) return true;
            }

            return false;
        }

        public int GetHashCode(T obj)
        {
            // Hashes on ID2 only, because every pair that Equals matches has the same ID2, while
            // IDproducao is sometimes ignored.
            return obj.ID2.GetHashCode();
        }
    }
}
