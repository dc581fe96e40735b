using System.Reflection;
using System.Windows.Forms;
using AlsaDex.Controles.Exemplo;
using AlsaDex.Tests.Socket;
using PlantService;
using Selvatro.AlsaDex.Controls;
using Selvatro.Entidades;
using Selvatro.SocketClient;

namespace AlsaDex.Tests.Controles
{
    /// <summary>
    /// The plant-service stand-in on a free port, a client of 003 identified to it and the example's main
    /// window (the IMainForm the library's caller hands in) shown with its plant objects bound.
    /// </summary>
    public sealed class Planta : IDisposable
    {
        public Sessao Sessao { get; }
        public frmExemplo Janela { get; }
        public ISocketClientService Cliente => Sessao.Cliente;

        public Planta(string usuarios = null)
        {
            var servico = new ServicoPlanta(0) { IntervaloPing = 0 };
            if (usuarios != null) Usuarios.Registra(servico, usuarios);
            servico.Start();
            Sessao = new Sessao(nameof(SocketClientService), servico: servico);
            Sessao.Identifica().GetAwaiter().GetResult();
            SelvatroForm.User = null;
            Janela = new frmExemplo(Cliente);
            Janela.Show();
            Assert.True(Espera(() => Janela.CargaAgregado.Visible), "janela não vinculou a planta");
            // Message boxes are modal: each is noted and closed, so the test goes on.
            fechaCaixas.Tick += (s, e) =>
            {
                foreach (var caixa in MyMessageBox.Boxes.Values.Where(c => c.Visible))
                {
                    Caixas.Add(string.Join(" ", caixa.Controls.Cast<Control>().Select(c => c.Text)));
                    caixa.Close();
                }
            };
            fechaCaixas.Start();
        }

        readonly System.Windows.Forms.Timer fechaCaixas = new() { Interval = 200 };

        /// <summary>The texts of the message boxes shown.</summary>
        public List<string> Caixas { get; } = new();

        /// <summary>What the client sent to the stand-in, in order.</summary>
        public Integrador[] Recebidos => Sessao.Identificada.Recebidos.ToArray();

        /// <summary>Waits for the stand-in to receive the CLPPosicao write of <paramref name="variavel"/>.</summary>
        public CLPPosicao Escrita(string variavel)
        {
            CLPPosicao achada = null;
            Espera(() => (achada = Recebidos.Where(i => i.Type == typeof(CLPPosicao).AssemblyQualifiedName)
                .Select(i => Conversores.FromJson<CLPPosicao>(i.ObjetoUtf8)).LastOrDefault(p => p.Variavel == variavel)) != null);
            return achada;
        }

        /// <summary>Runs the message loop until <paramref name="condicao"/> holds (replies are marshalled to it).</summary>
        public static bool Espera(Func<bool> condicao, int ms = 8000)
        {
            var fim = DateTime.Now.AddMilliseconds(ms);
            while (!condicao())
            {
                if (DateTime.Now > fim) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static T Campo<T>(object objeto, string nome)
        {
            for (var tipo = objeto.GetType(); tipo != null; tipo = tipo.BaseType)
            {
                var campo = tipo.GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (campo != null) return (T)campo.GetValue(objeto);
            }
            throw new MissingFieldException(objeto.GetType().Name, nome);
        }

        /// <summary>Calls a handler the control wires itself (private or protected), as a click would.</summary>
        public static void Chama(object objeto, string metodo, params object[] argumentos)
        {
            for (var tipo = objeto.GetType(); tipo != null; tipo = tipo.BaseType)
            {
                var m = tipo.GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m == null) continue;
                m.Invoke(objeto, argumentos);
                return;
            }
            throw new MissingMethodException(objeto.GetType().Name, metodo);
        }

        public void Dispose()
        {
            fechaCaixas.Dispose();
            foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != Janela && f is not frmEventos).ToList()) f.Dispose();
            Janela.Dispose();
            SelvatroForm.User = null;
            Sessao.Dispose();
        }
    }
}
