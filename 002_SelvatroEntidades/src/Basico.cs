using System.Reflection;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Base of the plant records: a database key, a description, who and when changed it, and read
    /// and write access to the properties by name.
    /// </summary>
    public class Basico : CommonColumns, IAuto, IDescricao, IObjectStringIndexer
    {
        [AutoIncrement]
        public int Auto { get; set; }

        public virtual string Descricao { get; set; }

        [BDIgnorar]
        public static string DisplayMember => nameof(Descricao);

        [BDIgnorar]
        public static string ValueMember => nameof(Auto);

        /// <summary>
        /// Looks up public properties by exact name; an unknown name reads as null and writes are
        /// ignored. Values are converted to the underlying type of the property.
        /// </summary>
        [BDIgnorar]
        public virtual object this[string propertyName]
        {
            get
            {
                PropertyInfo prop = GetType().GetProperty(propertyName);
                if (prop == null || !prop.CanRead) return null;
                return prop.GetValue(this, null);
            }
            set
            {
                PropertyInfo prop = GetType().GetProperty(propertyName);
                if (prop == null || !prop.CanWrite) return;
                var tipo = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                prop.SetValue(this, value == null ? null : Convert.ChangeType(value, tipo), null);
            }
        }
    }
}
