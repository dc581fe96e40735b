// Stand-in for the byte[] search of Seldabex.Tools.Extensions (the maker's library, not to be had).
namespace Seldabex.Tools.Extensions
{
    public static class ByteArrayExtensions
    {
        /// <summary>
        /// Index of the first whole occurrence of the pattern inside the count bytes from start (to the end
        /// when count is negative); -1 when absent or out of range.
        /// </summary>
        public static int FindIndex(this byte[] origem, byte[] padrao, int start = 0, int count = -1)
        {
            if (origem == null || padrao == null || padrao.Length == 0 || start < 0 || start >= origem.Length) return -1;
            int fim = count < 0 ? origem.Length : Math.Min(origem.Length, start + count);
            for (int i = start; i <= fim - padrao.Length; i++)
            {
                int j = 0;
                while (j < padrao.Length && origem[i + j] == padrao[j]) j++;
                if (j == padrao.Length) return i;
            }
            return -1;
        }
    }
}
