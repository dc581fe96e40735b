/*
 * Declares a Modbus connection that connects, reports status changes through an event, and reads
 * or writes coils, registers and floats. Static helpers split floats into 16-bit words, join them
 * back, and find the local IP. The float helpers copy raw bytes in host byte order, which puts the
 * low word first on little-endian hosts.
 */
using System.Net;
using System.Net.Sockets;

namespace Seldabex.Tools
{
    public interface IModbusConexao : IEventBaseClass
    {
        event BoolChanged ConexaoStatus;
        void Desconectar();
        void Conectar();
        bool Conectado();
        string IPlocal { get; }
        bool? Escreve(int posicao, bool valor, int times = 0, TimeSpan? delay = null);
        int? Escreve(int posicao, int valor, int times = 0, TimeSpan? delay = null);
        float? Escreve(int posicao, float valor, int times = 0, TimeSpan? delay = null);
        bool? LerCoil(int posicao);
        bool[] LerCoil(int posicao, int matriz);
        int LerRegistro(int posicao);
        int[] LerRegistro(int posicao, int matriz);

        /// <summary>
        /// On a little-endian host, 1.0f has the bytes 00 00 80 3F, giving the words 0 and 16256.
        /// </summary>
        public static short[] ToModbusWords(float valor)
        {
            byte[] floatBytes = BitConverter.GetBytes(valor);
            short[] modbusWords = new short[2];
            Buffer.BlockCopy(floatBytes, 0, modbusWords, 0, floatBytes.Length);
            return modbusWords;
        }

        /// <summary>
        /// The inverse of ToModbusWords: the words 0 and 16256 give 1.0f on a little-endian host.
        /// </summary>
        public static float? MF(short valor1, short valor2)
        {
            try
            {
                short[] shortArray = new short[] { valor1, valor2 };
                byte[] byteArray = new byte[4];
                Buffer.BlockCopy(shortArray, 0, byteArray, 0, byteArray.Length);
                return BitConverter.ToSingle(byteArray, 0);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The same split as ToModbusWords but unsigned: -1.0f gives 0 and 49024.
        /// </summary>
        public static ushort[] ConvertFloatToRegisters(float value)
        {
            byte[] floatBytes = BitConverter.GetBytes(value);
            return new ushort[]
            {
                BitConverter.ToUInt16(floatBytes, 0),
                BitConverter.ToUInt16(floatBytes, 2)
            };
        }

        /// <summary>
        /// Anything other than exactly two registers returns null.
        /// </summary>
        public static float? ConvertRegistersToFloat(ushort[] registers)
        {
            if (registers == null || registers.Length != 2)
                return null;
            byte[] floatBytes = new byte[4];
            BitConverter.GetBytes(registers[0]).CopyTo(floatBytes, 0);
            BitConverter.GetBytes(registers[1]).CopyTo(floatBytes, 2);
            return BitConverter.ToSingle(floatBytes, 0);
        }

        /// <summary>
        /// Connecting a UDP socket sends no packet, but it makes the OS choose the local address
        /// for that route. Any failure, such as a host that cannot be resolved, returns null.
        /// </summary>
        public static IPAddress IPLocalConectado(string ipRemoto, int portaRemota)
        {
            IPAddress IP = null;
            try
            {
                using Socket socket = new(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                socket.Connect(ipRemoto, portaRemota);
                IP = (socket.LocalEndPoint as IPEndPoint)?.Address;
            }
            catch { }

            return IP;
        }


    }
}
