// Stand-in for the maker's library Seldabex.Tools (not to be had): the attributes that mark entity
// classes and members for its database mapper.
namespace Seldabex.Tools
{
    /// <summary>What kind of table a class marked with POCOtoDB is.</summary>
    public enum POCOType
    {
        Table,
        AutoIncremento,
        Configuracao,
        MySql,
        CadastroPessoas,
        ProdutoFeito,
        SELVATRO,
        CRUD,
        Inalteravel,
        Usuarios
    }

    /// <summary>The member is not a database column.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Field, Inherited = true)]
    public class BDIgnorarAttribute : Attribute
    {
    }

    /// <summary>The column is filled by the database.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AutoIncrementAttribute : Attribute
    {
    }

    /// <summary>Size of the column, as written in its SQL type, e.g. "512" or "(6)".</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class TamanhoAttribute : Attribute
    {
        public TamanhoAttribute(string tamanho)
        {
            Tamanho = tamanho;
        }

        public string Tamanho { get; }
    }
}

namespace System
{
    using Seldabex.Tools;

    /// <summary>The class is a table of the database mapper.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class POCOtoDBAttribute : Attribute
    {
        public POCOtoDBAttribute()
        {
        }

        public POCOtoDBAttribute(POCOType tipo)
        {
            Tipo = tipo;
        }

        public POCOType Tipo { get; set; }
    }
}
