/*
 * Holds six optional register values for one entry identified by Ordem, with change detection,
 * access to properties by name, and copying. AlgoDiferente compares only the six registers, so
 * entries that differ only in Ordem count as equal. The string indexer reads and writes public
 * properties by name through reflection. Clone and the list extension produce fresh instances.
 */
using System.ComponentModel.DataAnnotations;
using System.Reflection;

using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public class ProdutoPainelExterno : IClone<ProdutoPainelExterno>
    {
        [Key]
        public int Ordem { get; set; }
        public int? RegisterLetra1 { get; set; }
        public int? RegisterLetra2 { get; set; }
        public int? RegisterLetra3 { get; set; }
        public int? RegisterLetra4 { get; set; }
        public int? RegisterLetra5 { get; set; }
        public int? RegisterLetra6 { get; set; }

        /// <summary>
        /// Nullable Equals treats two nulls as equal and null against a value as different, so null
        /// against 0 differs; outra must not be null.
        /// </summary>
        public bool AlgoDiferente(ProdutoPainelExterno outra)
        {
            if (!RegisterLetra1.Equals(outra.RegisterLetra1))
            {
                return true;
            }
            if (!RegisterLetra2.Equals(outra.RegisterLetra2))
            {
                return true;
            }
            if (!RegisterLetra3.Equals(outra.RegisterLetra3))
            {
                return true;
            }
            if (!RegisterLetra4.Equals(outra.RegisterLetra4))
            {
                return true;
            }
            if (!RegisterLetra5.Equals(outra.RegisterLetra5))
            {
                return true;
            }
            if (!RegisterLetra6.Equals(outra.RegisterLetra6))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Names are matched case-sensitively against public properties. An unknown name returns
        /// null on get and is ignored on set, while a value of the wrong type makes SetValue throw.
        /// </summary>
        public virtual object this[string propertyName]
        {
            get
            {
                PropertyInfo prop = GetType().GetProperty(propertyName);
                if (prop == null)
                {
                    return null;
                }

                return prop.GetValue(this, null);
            }
            set
            {
                PropertyInfo prop = GetType().GetProperty(propertyName);
                if (prop == null)
                {
                    return;
                }

                prop.SetValue(this, value, null);
            }
        }
        /// <summary>
        /// Ordem is copied too, so the clone keeps the same key. The ternaries give the same
        /// nullable value as a plain assignment would.
        /// </summary>
        public ProdutoPainelExterno Clone()
        {
            return new ProdutoPainelExterno()
            {
                RegisterLetra1 = RegisterLetra1 != null ? RegisterLetra1.Value : null,
                RegisterLetra2 = RegisterLetra2 != null ? RegisterLetra2.Value : null,
                RegisterLetra3 = RegisterLetra3 != null ? RegisterLetra3.Value : null,
                RegisterLetra4 = RegisterLetra4 != null ? RegisterLetra4.Value : null,
                RegisterLetra5 = RegisterLetra5 != null ? RegisterLetra5.Value : null,
                RegisterLetra6 = RegisterLetra6 != null ? RegisterLetra6.Value : null,
                Ordem = Ordem
            };
        }

        public override string ToString()
        {
            return $"Painel Externo Ordem {Ordem}";
        }
    }

    public static class ProdutoPainelExtensions
    {
        /// <summary>
        /// Lazily yields a new clone per item each time the sequence is enumerated. A null or empty
        /// list yields nothing, and a null element throws when it is reached.
        /// </summary>
        public static IEnumerable<ProdutoPainelExterno> Clone(this IEnumerable<ProdutoPainelExterno> lista)
        {
            if (lista == null || !lista.Any())
            {
                yield break;
            }

            foreach (var painel in lista)
            {
                yield return painel.Clone();
            }
        }
    }
}
