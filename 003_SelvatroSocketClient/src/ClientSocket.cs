/*
 * Implements a TCP client that frames outgoing data and reassembles incoming frames. Each frame is
 * a 4-byte length followed by the payload wrapped between the configured start and end tags, and
 * AddSoOEoOSize builds it for both Send and SendAsyncWithTimeout. Receiving is a chain of
 * callbacks. WaitForDataNew reads the header, OnReceivingCallback reads the body, and
 * OnDataReceivedCheckCallback appends it to _received. IsCompleteNew then cuts the payload into
 * _concluido, which is answered as ping or pong or raised through MensagemRecebida before
 * WaitForDataNew re-arms. These steps share the buffer and counter fields, and a timer reports
 * silence while receive errors either re-arm or end in Desconecta.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Selvatro.SocketClient.Tools;
using Seldabex.Tools;
using Seldabex.Tools.Extensions;

namespace Selvatro.SocketClient
{
    /// <summary>
    /// Classe para conexão de cliente socket. Eventos disponíveis para uso: MensagemRecebida e ConnectionFailed
    /// </summary>
    public class ClientSocket : EventBaseClass, IDisposable
    {
        /// <summary>
        /// Start and end tags as UTF-8 bytes, built once from the config and used both to wrap
        /// outgoing payloads and to locate incoming ones.
        /// </summary>
        private readonly byte[] EoO;
        private readonly byte[] SoO;
        /// <summary>
        /// Payloads that IsPing and IsPong recognise, so keep-alive frames are answered or logged
        /// instead of reaching MensagemRecebida.
        /// </summary>
        private readonly byte[] Ping;
        private readonly byte[] Pong;
        private readonly SocketServerConfig _serverConfig;
        private IPEndPoint? _remoteEndPoint;
        private AsyncCallback? pfnRequests;
        private AsyncCallback? sizeOfCallback;
        private AsyncCallback? allContentCallback;
        /// <summary>
        /// Holds whatever is being read at the moment: first the 4 header bytes, then a body of
        /// exactly the announced size, or a chunk during ReceiveSync.
        /// </summary>
        private byte[] _bufferTmp;
        /// <summary>
        /// Payload of the last complete frame, with tags removed; it is what MensagemRecebida
        /// receives and what IsPing and IsPong inspect.
        /// </summary>
        private byte[] _concluido;
        /// <summary>
        /// Body length read from the header, which counts the tags but not the 4 header bytes
        /// themselves.
        /// </summary>
        private int _bufferExpected;
        /// <summary>
        /// Bytes gathered so far for the current header or body; it is reset when the header
        /// completes and again in WaitForDataNew.
        /// </summary>
        private int _totalReceived;
        private bool disposedValue;

        /// <summary>
        /// Text forms of the tags, used by IsCompleteByString, which searches decoded text rather
        /// than bytes.
        /// </summary>
        private readonly string _stringEoO;
        private readonly string _stringSoO;

        /// <summary>
        /// Identificação interna
        /// </summary>
        public Guid Guid { get; internal set; }

        /// <summary>
        /// Comunicação ConnectionFailed
        /// </summary>
        public Func<DateTime, Task>? OnSemComunicacao { get; set; }

        /// <summary>
        /// Raised with _concluido for each complete frame whose payload is neither ping nor pong.
        /// </summary>
        public event MessageReceived? MensagemRecebida;

        /// <summary>
        /// Raised when WaitForDataNew finds no active socket, or when a receive error leaves the
        /// socket inactive.
        /// </summary>
        public event ConnectionFailed? ConnectionFailedEvent;

        /// <summary>
        /// Raised by Desconecta after the socket is shut down, just before this client disposes
        /// itself.
        /// </summary>
        public event EventHandler? Disconnected;

        /// <summary>
        /// Informa se o disposed foi acionado
        /// </summary>
        public bool IsDisposed => disposedValue;

        /// <summary>
        /// true.Equals accepts only a literal true from IsSocketConnected, so any other result
        /// counts as inactive.
        /// </summary>
        public bool IsActive => this.Socket != null && !this.Socket.IsDisposed() && true.Equals(this.Socket.IsSocketConnected());

        /// <summary>
        /// The timer is wired here but left disabled. WaitForDataNew starts it, and WaitForDataNew
        /// must also run before any receive callback because it allocates _bufferTmp.
        /// </summary>
        public ClientSocket(SocketServerConfig serverConfig)
        {
            _serverConfig = serverConfig;
            EoO = Encoding.UTF8.GetBytes(serverConfig.EoO);
            SoO = Encoding.UTF8.GetBytes(serverConfig.SoO);
            Ping = Encoding.UTF8.GetBytes("ping");
            Pong = Encoding.UTF8.GetBytes("pong");
            _bufferToSend = Array.Empty<byte>();
            _received = Array.Empty<byte>();
            _stringEoO = serverConfig.EoO;
            _stringSoO = serverConfig.SoO;
            _timer.Elapsed += TimerDisparo;
            // Ticks every 2 seconds; TimerDisparo compares against a 5-second window, so silence
            // is first reported between 5 and 7 seconds after the last receive.
            _timer.Interval = 2000;
            _timer.Enabled = false;
        }

        /// <summary>
        /// Field initialisers run before the constructor body, so the timer already exists when the
        /// constructor subscribes to it.
        /// </summary>
        private System.Timers.Timer _timer = new System.Timers.Timer();

        private void TimerDisparo(object? sender, System.Timers.ElapsedEventArgs e)
        {
            // Example: if the last receive was at 10:00:00, ticks at :02 and :04 do nothing, and
            // from :06 onward each tick invokes OnSemComunicacao with 10:00:00 until data arrives
            // again.
            if (_lastReceived.AddSeconds(5) < DateTime.Now)
            {
                OnSemComunicacao?.Invoke(_lastReceived);
            }
        }

        public MySocket? Socket { get; set; }

        /// <summary>
        /// Endereço de IP + Porta do servidor
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public IPEndPoint RemoteEndPoint()
        {
            // The endpoint is resolved once and cached, so later changes to Host or Port in the
            // config are not picked up.
            if ( _remoteEndPoint is not null )
                return _remoteEndPoint;

            var ipAddress = Rede.GetIP(_serverConfig.Host);
            if (ipAddress == null)
                throw new Exception("Endereço inválido para o serviço: " + _serverConfig.Host);

            // A port of 0 means not configured; 7979 is written back into the shared config
            // object, not just used locally.
            if (_serverConfig.Port == 0)
                _serverConfig.Port = 7979;
            
            _remoteEndPoint = new IPEndPoint(ipAddress, _serverConfig.Port);

            return _remoteEndPoint;
        }

        /// <summary>
        /// Buffer que será enviado
        /// </summary>
        public byte[] BufferToSend
        {
            // Write-only default payload used by Send and SendAsyncWithTimeout when they are
            // called without data; SendCallback clears it after any completed BeginSend.
            set => _bufferToSend = value;
        }

        private byte[] _bufferToSend = Array.Empty<byte>();

        private byte[] _received = Array.Empty<byte>();

        /// <summary>
        /// Set at construction and refreshed by each receive callback, including the zero-byte one
        /// that precedes a disconnect.
        /// </summary>
        private DateTime _lastReceived = DateTime.Now;

        public DateTime LastReceived => _lastReceived;

        /// <summary>
        /// Prevê start e end para informação (Ex <OBJETO> + _buffer + </OBJETO>)
        /// </summary>
        private byte[] AddSoOEoOSize(byte[] dados)
        {
            //Adiciona tags de início e fim de objeto
            byte[] _concluido = new byte[dados.Length + SoO.Length + EoO.Length];
            // Example: with a 3-byte start tag, a 5-byte payload and a 4-byte end tag, the tagged
            // block is 12 bytes and the result is 16 bytes, with the value 12 in the first four.
            Buffer.BlockCopy(SoO, 0, _concluido, 0, SoO.Length);
            Buffer.BlockCopy(dados, 0, _concluido, SoO.Length, dados.Length);
            Buffer.BlockCopy(EoO, 0, _concluido, SoO.Length + dados.Length, EoO.Length);
            //Adiciona o tamanho da mensagem na frente
            byte[] sizeOf = new byte[4];
            // BitConverter uses the machine's byte order, matching the BitConverter.ToInt32 read
            // in OnReceivingCallback, so both ends must share that order.
            sizeOf = BitConverter.GetBytes(_concluido.Length);
            var buffer = new byte[_concluido.Length + 4];
            Buffer.BlockCopy(sizeOf, 0, buffer, 0, 4);
            Buffer.BlockCopy(_concluido, 0, buffer, 4, _concluido.Length);
            return buffer;
        }

        /// <summary>
        /// Frames dados (or BufferToSend) into a buffer of its own, so a ping, pong or other send
        /// running meanwhile does not change what this one sends.
        /// </summary>
        public async Task<int> SendAsyncWithTimeout(byte[]? dados = null)
        {
            // Returns 0 for an empty payload, 0 after a timeout or error, -1 when the loop stopped
            // short, and otherwise the full framed length, including the 4-byte prefix and tags.
            dados ??= _bufferToSend;
            if (dados == null || dados.Length == 0)
                return 0; // Nada para enviar

            // The token is cancelled after 5 seconds of the whole send, not per call, so a slow
            // multi-part send can be cut off midway.
            var timeout = TimeSpan.FromSeconds(5); // Timeout fixo
            var cts = new CancellationTokenSource();
            try
            {
                cts.CancelAfter(timeout); // Configura o timeout
                var buffer = AddSoOEoOSize(dados); // Adiciona start/end ao buffer

                try
                {
                    var sended = 0;
                    // SendAsync may accept fewer bytes than offered. Example: of 16 bytes, 10 are
                    // sent first, then a segment starting at offset 10 with length 6.
                    while (sended < buffer.Length)
                    {
                        if (Socket == null || !Socket.Connected)
                        {
                            break;
                        }

                        sended += await Socket.SendAsync(new ArraySegment<byte>(buffer, sended, buffer.Length - sended), SocketFlags.None, cts.Token);
                    }

                    // Reached with a shortfall only when the socket vanished or disconnected
                    // midway, which broke the loop.
                    if (sended != buffer.Length)
                    {
                        Message($"Envio de bytes enviados difere do armazenado. Original: {buffer.Length} | Enviado: {sended}");
                        return -1; // Indica que falhou
                    }

                    return sended;
                }
                catch (OperationCanceledException)
                {
                    Message("O envio foi cancelado (timeout).");
                    return 0;
                }
                catch (SocketException se)
                {
                    se.Data.Add("IP:Porta", Socket.LocalEndPoint);
                    Error(se);
                    return 0;
                }
                catch (Exception e)
                {
                    e.Data.Add("IP:Porta", Socket.LocalEndPoint);
                    Error(e);
                    return 0;
                }
            }
            finally
            {
                cts?.Dispose();
            }
        }

        /// <summary>
        /// Fire-and-forget variant: it frames the payload, starts BeginSend, and leaves the result
        /// check to SendCallback.
        /// </summary>
        public void Send(byte[]? dados = null)
        {
            dados ??= _bufferToSend;
            if (dados == null || dados.Length == 0)
                return;

            var buffer = AddSoOEoOSize(dados);
            // The framed buffer is passed as the async state so SendCallback can compare the sent
            // count with its length.
            var pfnSendAsyncCallback = new AsyncCallback(SendCallback);

            //Verifica se a conexão está ativa, nas enviando
            if (Socket != null && Socket.IsSocketConnected() is true)
                Socket.BeginSend(buffer, 0, buffer.Length, SocketFlags.None, pfnSendAsyncCallback, buffer);
            else
                Message("Soquete está desconectado!");
        }

        /// <summary>
        /// Frames the fixed ping payload like any other message; the peer is expected to answer
        /// with a pong frame.
        /// </summary>
        public void SendPing()
        {
            Send(Ping);
        }

        public void SendPong()
        {
            Send(Pong);
        }

        //Calback de envio 
        private void SendCallback(IAsyncResult ar)
        {
            var _Client = this;
            // This is the framed buffer handed to BeginSend in Send, including prefix and tags.
            var buffer = (byte[])ar.AsyncState;
            int sendSize;
            SocketError responseCode;

            // A non-success code or a short count is only reported through Error; nothing is
            // retried.
            sendSize = _Client.Socket.EndSend(ar, out responseCode);
            if (responseCode != SocketError.Success)
            {
                var e = new Exception("Erro com mensagem para Socket");
                e.Data.Add("IP:Porta", _Client.Socket.LocalEndPoint);
                Error(e);
            }
            else if (sendSize != buffer.Length)
                Error($"Envio de bytes enviados difere do armazenado: {sendSize} / {buffer.Length}");

            // Any completed send, including a ping or pong, clears the default payload, so a later
            // Send() without data sends nothing until BufferToSend is set again.
            _Client._bufferToSend = Array.Empty<byte>();
        }

        /// <summary>
        /// Verifica se o que foi recebido contém um objeto completo entre as TAGs de início e fim
        /// </summary>
        /// <returns></returns>
        private bool? IsComplete()
        {
            try
            {
                // Tag-search variant that returns the payload of one frame in _concluido. Every
                // failure path clears _received, so any partial data is dropped rather than kept
                // for the next read.
                if (_received.Length == 0)
                    return false;

                //Procura o Fim de Objeto primeiro
                var ixFim = _received.FindIndex(EoO);
                // An end tag found at index 0 is treated the same as a missing one, since no start
                // tag can come before it.
                if (ixFim <= 0)
                {
                    var e = new Exception($"Fim de Objeto {_serverConfig.EoO} não encontrado");
                    e.Data.Add("Tamanho", _received.Length);
                    if (_serverConfig.Debug == true)
                    {
                        var recebidoString = Encoding.UTF8.GetString(_received);
                        e.Data.Add("Recebido", recebidoString);
                    }

                    TrataReceivedException(e);
                    _received = Array.Empty<byte>();
                    return false;
                }

                //Agora tenta achar o início
                var ixInicio = _received.FindIndex(SoO);
                if (ixInicio < 0)
                {
                    var recebidoString = Encoding.UTF8.GetString(_received);
                    var e = new Exception($"Início de Objeto <SoO> não encontrado");
                    e.Data.Add("Recebido", recebidoString);
                    TrataReceivedException(e);
                    _received = Array.Empty<byte>();
                    return false;
                }

                //Ou fim é antes do início?
                if (ixInicio > ixFim)
                {
                    // Bytes up to the late start tag are dropped, and the method calls itself on
                    // the remainder; that earlier end tag is no longer in the data.
                    Message("SoO veio depois de EoO");
                    //Descarta o que veio antes do ixInicio
                    _concluido = new byte[_received.Length - ixInicio];
                    Buffer.BlockCopy(_received, ixInicio, _concluido, 0, _concluido.Length);
                    _received = new byte[_concluido.Length];
                    Buffer.BlockCopy(_concluido, 0, _received, 0, _concluido.Length);
                    _concluido = Array.Empty<byte>();

                    return IsComplete();
                }

                //Copia para _concluido somente a informação que está entre as TAGs
                var size = ixFim - (ixInicio + SoO.Length);
                _concluido = new byte[size];
                Buffer.BlockCopy(_received, ixInicio + SoO.Length, _concluido, 0, size);

                //Caso tenha vindo repetido o início, pegará o último
                ixInicio = _concluido.FindIndex(SoO, ixFim);
                if (ixInicio > -1)
                {
                    var cpTemp = new byte[_concluido.Length - ixInicio];
                    Buffer.BlockCopy(_concluido, ixInicio, cpTemp, 0, cpTemp.Length);
                    _concluido = new byte[cpTemp.Length];
                    Buffer.BlockCopy(cpTemp, 0, _concluido, 0, cpTemp.Length);
                }

                // Bytes after the end tag are discarded together with _received, so only one frame
                // is taken from each buffer.
                _received = Array.Empty<byte>();
                return true;
            }
            catch (Exception e)
            {
                TrataReceivedException(e);
                _received = Array.Empty<byte>();
                return false;
            }
        }

        /// <summary>
        /// Returns the index unchanged so the caller decides what to do; on a miss it only reports
        /// through Error, adding the data size and, in debug mode, the decoded content.
        /// </summary>
        private int FimDeObjeto(int start = 0)
        {
            //Procura o Fim de Objeto primeiro
            var ixFim = _received.FindIndex(EoO, start);
            if (ixFim <= 0)
            {
                var erro = new Exception($"Fim de Objeto {_stringEoO} não encontrado");
                erro.Data.Add("Tamanho", _received.Length);

                if (true.Equals(_serverConfig.Debug))
                {
                    string recebido = Encoding.UTF8.GetString(_received);
                    erro.Data.Add("Recebido", recebido);
                }

                Error(erro);
            }

            return ixFim;
        }

        /// <summary>
        /// Same reporting as FimDeObjeto, for the start tag, but always searching from the
        /// beginning of _received.
        /// </summary>
        private int InicioDeObjeto()
        {
            //Agora tenta achar o início
            var ixInicio = _received.FindIndex(SoO);
            if (ixInicio < 0)
            {
                var erro = new Exception($"Início de Objeto <SoO> não encontrado");
                erro.Data.Add("Tamanho", _received.Length);

                if (true.Equals(_serverConfig.Debug))
                {
                    string recebido = Encoding.UTF8.GetString(_received);
                    erro.Data.Add("Recebido", recebido);
                }

                Error(erro);
            }

            return ixInicio;
        }

        /// <summary>
        /// Used by both receive paths. On success the payload lies between the first start tag and
        /// the end tag found, and _received is cleared either way.
        /// </summary>
        public bool IsCompleteNew()
        {
            try
            {
                if (_received.Length == 0)
                    return false;

                int ixFim = FimDeObjeto();
                if (ixFim <= 0)
                {
                    _received = Array.Empty<byte>();
                    return false;
                }

                var ixInicio = InicioDeObjeto();
                if (ixInicio < 0)
                {
                    _received = Array.Empty<byte>();
                    return false;
                }

                //Ou fim é antes do início?
                if (ixInicio > ixFim)
                {
                    // Reported as an error but not fatal: the end tag is searched again from the
                    // start tag's position, and only a second miss gives up.
                    var e = new Exception("Fim de Objeto <EoO> veio antes de Início de Objeto <SoO>. Tentando descobrir outra TAG EoO.");
                    e.Data.Add("Tamanho", _received.Length);

                    if (true.Equals(_serverConfig.Debug))
                    {
                        string recebidoString = Encoding.UTF8.GetString(_received);
                        e.Data.Add("Recebido", recebidoString);
                    }

                    Error(e);

                    ixFim = FimDeObjeto(ixInicio);
                    if (ixFim <= 0)
                    {
                        _received = Array.Empty<byte>();
                        return false;
                    }
                }
                

                //Copia para _concluido somente a informação que está entre as TAGs
                var size = ixFim - (ixInicio + SoO.Length);
                // Example: start tag (3 bytes) at 0, a 5-byte payload, end tag at 8; size = 8 - (0
                // + 3) = 5, copied from offset 3.
                _concluido = new byte[size];
                Buffer.BlockCopy(_received, ixInicio + SoO.Length, _concluido, 0, size);

                _received = Array.Empty<byte>();
                return true;
            }
            catch (Exception e)
            {
                TrataReceivedException(e);
                _received = Array.Empty<byte>();
                return false;
            }
        }


        /// <summary>
        /// Text-based variant that, unlike IsCompleteNew, keeps a partial frame in _received
        /// between calls and keeps what follows a frame for the next call.
        /// </summary>
        public bool? IsCompleteByString()
        {
            try
            {
                if (_received.Length == 0)
                    return false;

                var recebidoTexto = Encoding.UTF8.GetString(_received);

                // Positions are in characters of the decoded text, while later steps work on bytes
                // of the re-encoded tail.
                var ixInicio = recebidoTexto.IndexOf(_stringSoO);
                //Procura o Fim de Objeto primeiro
                var ixFim = recebidoTexto.IndexOf(_stringEoO);
                if (ixFim < 0)
                {
                    // With no end tag yet, the text from the start tag onward is kept as bytes so
                    // a later read can complete the frame.
                    if (ixInicio > -1)
                    {
                        var textoDeVoltaSubstring = recebidoTexto.Substring(ixInicio);
                        _received = Encoding.UTF8.GetBytes(textoDeVoltaSubstring);
                    }
                    return false;
                }

                //Agora tenta achar o início
                if (ixInicio < 0)
                {
                    // Without a start tag the data cannot be framed and is dropped.
                    _received = Array.Empty<byte>();
                    return false;
                }

                //Descarta o que veio antes do ixInicio
                if (ixInicio > 0)
                {
                    // After this trim the start tag sits at index 0, which is why the copy below
                    // uses offset 0 plus the tag length.
                    var textoDeVoltaSubstring = recebidoTexto.Substring(ixInicio);
                    _received = Encoding.UTF8.GetBytes(textoDeVoltaSubstring);
                }

                //Ou fim é antes do início?
                if (ixFim < ixInicio)
                {
                    // Here _received has already been trimmed to begin at the start tag, so this
                    // data is left for the next call.
                    return false;
                }

                // The end tag is searched again in the trimmed bytes, because the character
                // position found above does not apply to them.
                var concluido = _received.FindIndex(EoO);

                //Copia para _concluido somente a informação que está entre as TAGs
                var ix = 0;
                // Example: start tag of 3 bytes at 0 and end tag at 8 give a payload of 8 - 3 = 5
                // bytes.
                var size = concluido - (ix + SoO.Length);
                _concluido = new byte[size];
                Buffer.BlockCopy(_received, ix + SoO.Length, _concluido, 0, size);

                //Caso tenha vindo repetido o início, pegará o último
                ix = _received.FindIndex(SoO, concluido);
                // A start tag after the end tag marks a following frame; from there on it is kept
                // in _received for the next call, otherwise the buffer is emptied.
                if (ix > -1)
                {
                    var _tmp = new byte[_received.Length - ix];
                    Buffer.BlockCopy(_received, ix, _tmp, 0, _tmp.Length);
                    _received = new byte[_tmp.Length];
                    Buffer.BlockCopy(_tmp, 0, _received, 0, _tmp.Length);
                }
                else
                {
                    _received = Array.Empty<byte>();
                }
                return true;
            }
            catch (Exception e)
            {
                Error(e);
                _received = Array.Empty<byte>();
                return false;
            }
        }

        /// <summary>
        /// Appends _bufferTmp to _received and empties _bufferTmp. Errors go to
        /// TrataReceivedException, which may re-arm the receive.
        /// </summary>
        public void TmpToReceived()
        {
            if(_bufferTmp.Length == 0)
                return;

            try
            {
                byte[] _tmp;
                var arraySendSize = _bufferTmp.Length;
                // Trailing zero bytes are not copied. Example: [5, 6, 0, 0] appends only [5, 6],
                // and a buffer of only zeros appends nothing.
                while (arraySendSize > 0 && _bufferTmp[arraySendSize - 1] == 0)
                    arraySendSize--;
                _tmp = new byte[_received.Length + arraySendSize];
                Buffer.BlockCopy(_received, 0, _tmp, 0, _received.Length);

                Buffer.BlockCopy(_bufferTmp, 0, _tmp, _received.Length, arraySendSize);

                _received = new byte[_tmp.Length];
                Buffer.BlockCopy(_tmp, 0, _received, 0, _tmp.Length);

                _bufferTmp = Array.Empty<byte>();
            }
            catch (Exception e)
            {
                TrataReceivedException(e);
            }
        }

        /// <summary>
        /// Prepara para receber informações
        /// </summary>
        public void WaitForDataNew()
        {
            try
            {
                // Each cycle starts clean: earlier received bytes are dropped and a new 4-byte
                // header buffer is used for reading the length.
                _received = Array.Empty<byte>();
                _bufferTmp = new byte[4];
                _totalReceived = 0;
                sizeOfCallback = new AsyncCallback(OnReceivingCallback); //Retorno contendo o tamanho da mensagem

                // The silence timer starts on the first call and stays on until Dispose.
                if (!_timer.Enabled)
                    _timer.Start();
                
                // With no active socket nothing is read; listeners learn of it through
                // ConnectionFailedEvent.
                if (Socket == null || IsActive == false)
                {
                    ConnectionFailedEvent?.Invoke();
                    return;
                }
                    
                Socket.BeginReceive(_bufferTmp, 0, _bufferTmp.Length, SocketFlags.None, sizeOfCallback, null);
            }
            catch (Exception e)
            {
                TrataReceivedException(e);
            }
        }

        /// <summary>
        /// Callback que recebeu os bytes do cabeçalho do pacote de informação
        /// </summary>
        /// <param name="ar"></param>
        private void OnReceivingCallback(IAsyncResult ar)
        {
            int _bytesReceived = 0;
            try
            {
                _lastReceived = DateTime.Now;
                // The timestamp is refreshed before the byte count is checked, so even the
                // zero-byte read counts as contact.
                _bytesReceived = Socket?.EndReceive(ar) ?? 0;

                //Caso a quantidade de byte enviado é igual a 0, então a comunicação caiu
                if (_bytesReceived == 0)
                {
                    Message("Servidor enviou zero byte. Provavelmente comunicação caiu.");
                    Desconecta();
                    return;
                }

                // A header split across reads: the rest of its 4 bytes is read into the same buffer.
                _totalReceived += _bytesReceived;
                // Example: if only 1 byte arrives, the next read asks for 3 bytes at offset 1 of
                // the same buffer.
                if (_totalReceived < 4)
                {
                    Socket.BeginReceive(_bufferTmp, _totalReceived, 4 - _totalReceived, SocketFlags.None, sizeOfCallback, null);
                    return;
                }

                // Reads never ask for more than the missing header bytes, so a total above 4 is
                // only handled defensively here.
                if (_totalReceived != 4)
                {
                    var recebido = Encoding.UTF8.GetString(_bufferTmp);
                    var e = new Exception($"Era para receber tamanho da transmissão, de apenas 4 bytes. Recebeu outra coisa, de tamanho {_bufferTmp.Length}.");
                    if (true.Equals(_serverConfig.Debug))
                        e.Data.Add("Recebido", recebido);

                    TrataReceivedException(e);
                    return;
                }

                if (_bufferTmp.Length == 0)
                {
                    var e = new Exception("Não foi possível identificar o que tinha no buffer temporário. Estava como 0 byte.");

                    TrataReceivedException(e);
                    return;
                }

                _totalReceived = 0;
                // The header is the block length written by AddSoOEoOSize, so it counts both tags
                // but not itself.
                _bufferExpected = BitConverter.ToInt32(_bufferTmp, 0);

                //Retorna para realizar a ação conforme o cabeçalho
                if (_bufferExpected <= 0 || _bufferExpected >= 900000000)
                {
                    //Caso o expected seja inválido ou maior que 900MB, ele ignora o recebimento para não entupir
                    ReceiveSync();
                    // WaitForDataNew resets _received and the counters, so whatever ReceiveSync
                    // gathered is dropped after being handled.
                    WaitForDataNew();
                    return;
                }

                // The body buffer is sized exactly to the header, so a full read of it holds one
                // framed block.
                _bufferTmp = new byte[_bufferExpected];
                _received = Array.Empty<byte>();
                Socket.BeginReceive(_bufferTmp, //local que será armazenado os dados recebidos
                    0, //a partir de qual posição do Buffer serão armazenados os dados
                    _bufferExpected, //qtd de bytes que serão armazenados a partir da posição informada no parametro anterior
                    SocketFlags.None, //Op. entre as opções que podem ser utilizadas pelos sockets neste caso nenhuma delas.
                    new AsyncCallback(OnDataReceivedCheckCallback), null);
            }
            catch (Exception e)
            {
                TrataReceivedException(e);
            }
        }

        /// <summary>
        /// Continues reading until the announced number of body bytes is in _bufferTmp, then
        /// processes one frame and starts the next header read.
        /// </summary>
        private void OnDataReceivedCheckCallback(IAsyncResult ar)
        {
            try
            {
                int _newBytesReceived = 0;
                int availableBytes;
                //Verifica se a conexão caiu
                _newBytesReceived = Socket?.EndReceive(ar) ?? 0;
                _lastReceived = DateTime.Now;
                //Caso a quantidade de byte enviado é igual a 0, então a comunicação caiu
                if (_newBytesReceived == 0)
                {
                    Message("Servidor enviou zero byte. Provavelmente comunicação caiu.");
                    Desconecta();
                    return;
                }

                // Example: expected 100, first read 60, so the next read asks for 40 at offset 60;
                // when 40 arrive the total equals 100.
                _totalReceived += _newBytesReceived;
                if (_totalReceived < _bufferExpected)
                {
                    //Caso o expected seja maior que 900MB, ele ignora o recebimento para não entupir
                    if (_bufferExpected >= 900000000)
                    {
                        // Same oversized-frame escape as in OnReceivingCallback: drain what is
                        // waiting synchronously, then restart at a header.
                        ReceiveSync();
                        WaitForDataNew();
                        return;
                    }
                    // Reading continues at the current offset of the same buffer, asking only for
                    // the missing count.
                    availableBytes = _bufferExpected - _totalReceived;
                    Socket.BeginReceive(_bufferTmp, _totalReceived, availableBytes, SocketFlags.None, new AsyncCallback(OnDataReceivedCheckCallback), null);
                }
                else if (_totalReceived == _bufferExpected)
                {
                    TmpToReceived();
                    // An incomplete or untagged body is dropped without any event, because
                    // IsCompleteNew has already reported and cleared it.
                    if (IsCompleteNew() is true)
                    {
                        if (IsPing())
                        {
                            Message("Recebido ping. Enviando pong.");
                            SendPong();
                        }
                        else if (IsPong())
                            Message("Recebido pong");
                        else
                            MensagemRecebida?.Invoke(_concluido);
                    }

                    // Re-arming after each frame is what keeps the loop alive; without it no
                    // further data would be read.
                    WaitForDataNew();
                }
                else
                {
                    // This path does not call WaitForDataNew itself; TrataReceivedException
                    // re-arms only while the socket is active.
                    TrataReceivedException(new Exception("Tamanho recebido é diferente do informado"));
                }
            }
            catch (Exception e)
            {
                TrataReceivedException(e);
            }
        }

        /// <summary>
        /// Fallback for a header that is out of range: it reads whatever the socket reports as
        /// available and appends it after the bytes already in _bufferTmp.
        /// </summary>
        private void ReceiveSync()
        {
            try
            {
                // The append comes before each read, so the header or earlier chunk is kept and
                // the new chunk is added by the next pass or by the call after the loop.
                while (Socket.Available > 0)
                {
                    TmpToReceived();
                    _bufferTmp = new byte[Socket.Available];
                    Socket.Receive(_bufferTmp);
                }

                // Only the first frame is taken from the drained data; IsCompleteNew clears
                // _received afterwards.
                TmpToReceived();
                if (IsCompleteNew() is true)
                {
                    if (IsPing())
                    {
                        Message("Recebido ping. Enviando pong.");
                        SendPong();
                    }
                    else if (IsPong())
                        Message("Recebido pong");
                    else
                        MensagemRecebida?.Invoke(_concluido);
                }
                else
                {
                    // If IsCompleteNew cleared _received, the decoded text attached here is empty.
                    var recebidoString = Encoding.UTF8.GetString(_received);
                    var e = new Exception("Não foi possível identificar tamanho da informação a ser recebida");
                    e.Data.Add("Recebido", recebidoString);
                    Error(e);
                    return;
                }
            }
            catch (Exception ex)
            {
                TrataReceivedException(ex);
            }
        }

        /// <summary>
        /// Passes offset 0 and the ping length to FindIndex, and any non-negative index marks the
        /// payload as a ping to be answered with a pong.
        /// </summary>
        private bool IsPing()
        {
            var ix = _concluido.FindIndex(Ping, 0, Ping.Length);
            return ix >= 0;
        }

        /// <summary>
        /// Same check for pong; a pong is only logged and never forwarded to MensagemRecebida.
        /// </summary>
        private bool IsPong()
        {
            var ix = _concluido.FindIndex(Pong, 0, Pong.Length);
            return ix >= 0;
        }

        /// <summary>
        /// Central error sink for the receive chain. The origem and line parameters are filled in
        /// automatically with the calling member and line, and are passed to Error.
        /// </summary>
        private void TrataReceivedException(Exception ex, [System.Runtime.CompilerServices.CallerMemberName] string origem = "", [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
        {
            if (ex == null) return;

            if (ex is SocketException se)
            {
                // These socket error codes produce only a fixed message; other socket errors log
                // their description; non-socket exceptions go to Error.
                if (se.ErrorCode == 10054 || se.ErrorCode == 10060) //Cliente foi desconectado
                {
                    Message("Serviço de comunicação não está acessível ou não está respondendo");
                }
                else if (se.ErrorCode == 995)
                {
                    Message("Desconectado no meio de uma thread");
                }
                else
                {
                    Message(se.SocketErrorCode.GetDescription());
                }
            }
            else
            {
                Error(ex, origem, line);
            }

            // Every handled error ends in one of two ways: re-arm the receive while the socket is
            // active, or raise ConnectionFailedEvent and disconnect.
            if (this.IsActive)
                WaitForDataNew();
            else
            {
                ConnectionFailedEvent?.Invoke();
                Desconecta();
            }
        }

        /// <summary>
        /// Desconecta, libera recursos e dispara evento
        /// </summary>
        public void Desconecta()
        {
            // Shutdown runs only while connected; the socket is disposed whenever it is not
            // already disposed.
            if (Socket.IsDisposed() is not true)
            {
                if (Socket.Connected)
                    Socket.Shutdown(SocketShutdown.Both);
                Socket.Dispose();
            }

            // Listeners are notified before this object disposes itself, so they can still read
            // its state, such as Guid and LastReceived.
            Disconnected?.Invoke(this, EventArgs.Empty);
            // Disposing stops the silence timer; a disconnected client is not reused and needs a
            // new instance.
            this.Dispose();
        }

        #region IDisposable

#pragma warning disable CA1063 // Implement IDisposable Correctly
        protected virtual void Dispose(bool disposing)
        {
            // Guarded by disposedValue, so calling it again, as Desconecta followed by an outside
            // Dispose would, does nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (_timer != null)
                    {
                        _timer.Elapsed -= TimerDisparo;
                        _timer.Stop();
                        _timer.Dispose();
                    }

                    // Runs even after Desconecta has already disposed the socket, since this path
                    // does not check the socket's state.
                    Socket?.Dispose();
                }

                disposedValue = true;
            }
        }
#pragma warning restore CA1063 // Implement IDisposable Correctly

        /// <summary>
        /// Always disposes managed resources and suppresses finalisation.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
