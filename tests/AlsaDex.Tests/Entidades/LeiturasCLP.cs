using Selvatro.Entidades;

namespace AlsaDex.Tests.Entidades
{
    /// <summary>PLC readings shared through CLPLeitura.Leituras for one test; cleared on Dispose.</summary>
    internal sealed class LeiturasCLP : IDisposable
    {
        public LeiturasCLP(params (string variavel, decimal valor)[] valores)
        {
            CLPLeitura.Leituras = valores.Select(v => new CLPLeitura(v.variavel) { Valor = v.valor }).ToList();
        }

        public void Dispose() => CLPLeitura.Leituras = null;
    }
}
