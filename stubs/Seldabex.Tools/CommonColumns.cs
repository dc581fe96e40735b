// Stand-in for Seldabex.Tools.CommonColumns (the maker's library, not to be had): who and when
// included or changed a record.
namespace Seldabex.Tools
{
    public class CommonColumns : ICommonColumns
    {
        public virtual DateTime? DataAlteracao { get; set; }
        public DateTime? DataInclusao { get; set; }
        public string UsuarioAlteracao { get; set; }
        public string UsuarioInclusao { get; set; }
        public string Origem { get; set; }
    }
}
