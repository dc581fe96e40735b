// Framing of the plant service, for the TcpSharp stand-in (and linked into the plant-service stand-in):
// a 4-byte length (BitConverter, little-endian) counting SoO + payload + EoO, then SoO, the payload, EoO.
using System.IO;

namespace TcpSharp
{
    internal static class Quadro
    {
        /// <summary>Largest frame accepted; a bigger length is taken as garbage.</summary>
        public const int TamanhoMaximo = 64 * 1024 * 1024;

        public static byte[] Monta(byte[] payload, byte[] soo, byte[] eoo)
        {
            int tamanho = soo.Length + payload.Length + eoo.Length;
            var quadro = new byte[4 + tamanho];
            Buffer.BlockCopy(BitConverter.GetBytes(tamanho), 0, quadro, 0, 4);
            Buffer.BlockCopy(soo, 0, quadro, 4, soo.Length);
            Buffer.BlockCopy(payload, 0, quadro, 4 + soo.Length, payload.Length);
            Buffer.BlockCopy(eoo, 0, quadro, 4 + soo.Length + payload.Length, eoo.Length);
            return quadro;
        }

        /// <summary>
        /// The payload of the next frame, however the bytes are split across reads; null when the peer
        /// closed. A length out of range or missing markers throw InvalidDataException (the stream can't be
        /// trusted any more).
        /// </summary>
        public static async Task<byte[]> LeAsync(Stream stream, byte[] soo, byte[] eoo)
        {
            var cabecalho = await LeExatoAsync(stream, 4);
            if (cabecalho == null) return null;
            int tamanho = BitConverter.ToInt32(cabecalho, 0);
            if (tamanho < soo.Length + eoo.Length || tamanho > TamanhoMaximo)
                throw new InvalidDataException($"Tamanho de quadro inválido: {tamanho}");
            var corpo = await LeExatoAsync(stream, tamanho);
            if (corpo == null) return null;
            if (!Contem(corpo, soo, 0) || !Contem(corpo, eoo, tamanho - eoo.Length))
                throw new InvalidDataException("Quadro sem início (SoO) ou fim (EoO)");
            var payload = new byte[tamanho - soo.Length - eoo.Length];
            Buffer.BlockCopy(corpo, soo.Length, payload, 0, payload.Length);
            return payload;
        }

        public static bool Igual(byte[] payload, byte[] texto) => payload.Length == texto.Length && Contem(payload, texto, 0);

        private static bool Contem(byte[] dados, byte[] marca, int posicao)
        {
            for (int i = 0; i < marca.Length; i++)
                if (dados[posicao + i] != marca[i]) return false;
            return true;
        }

        private static async Task<byte[]> LeExatoAsync(Stream stream, int quantidade)
        {
            var buffer = new byte[quantidade];
            int lidos = 0;
            while (lidos < quantidade)
            {
                int n = await stream.ReadAsync(buffer, lidos, quantidade - lidos);
                if (n == 0) return null;
                lidos += n;
            }
            return buffer;
        }
    }
}
