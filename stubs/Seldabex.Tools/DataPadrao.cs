// Stand-in for Seldabex.Tools.DataPadrao (the maker's library, not to be had): the clocks the
// entities stamp their records with.
namespace Seldabex.Tools
{
    public static class DataPadrao
    {
        /// <summary>This machine's local time.</summary>
        public static DateTime Maquina => DateTime.Now;

        /// <summary>Now in Brasília (UTC-3, no daylight saving time).</summary>
        public static DateTime Brasilia => DateTime.SpecifyKind(DateTime.UtcNow.AddHours(-3), DateTimeKind.Unspecified);

        /// <summary>The date that stands for "no date".</summary>
        public static DateTime MinValue => DateTime.MinValue;
    }
}
