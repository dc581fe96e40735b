namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>
    /// Mono's corlib keeps its MemberNotNullAttribute internal (frmCargaMenu's InitializeComponent uses it):
    /// the compiler takes this one instead; it only informs the nullable analysis.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    internal sealed class MemberNotNullAttribute : Attribute
    {
        public MemberNotNullAttribute(string member) => Members = new[] { member };

        public MemberNotNullAttribute(params string[] members) => Members = members;

        public string[] Members { get; }
    }
}
