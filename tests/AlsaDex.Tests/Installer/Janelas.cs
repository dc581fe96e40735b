using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Selvatro.AlsaDex.Controls;

namespace AlsaDex.Tests.Installer
{
    /// <summary>Drives the installer's windows under Xvfb: private members, message pumping, answers to MyMessageBox.</summary>
    public static class Janelas
    {
        const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Instance;

        static readonly BlockingCollection<Action> fila = [];

        static Janelas()
        {
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (var acao in fila.GetConsumingEnumerable()) acao();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Runs <paramref name="acao"/> on the one thread that holds every window of the tests, as a
        /// program's UI thread would (the event list frmEventos, shared by all forms, lives there).
        /// </summary>
        public static void NaJanela(Action acao)
        {
            ExceptionDispatchInfo erro = null;
            using var feito = new ManualResetEventSlim();
            fila.Add(() =>
            {
                try { acao(); }
                catch (Exception e) { erro = ExceptionDispatchInfo.Capture(e); }
                finally { feito.Set(); }
            });
            feito.Wait();
            erro?.Throw();
        }

        public static T Campo<T>(object form, string nome) => (T)form.GetType().GetField(nome, Privado).GetValue(form);

        /// <summary>Calls the private event handler <paramref name="nome"/> as the control <paramref name="sender"/> would.</summary>
        public static void Chama(object form, string nome, object sender, EventArgs e = null) =>
            form.GetType().GetMethod(nome, Privado).Invoke(form, [sender, e ?? EventArgs.Empty]);

        /// <summary>Pumps messages until <paramref name="condicao"/> holds (at most <paramref name="ms"/>).</summary>
        public static bool Espera(Func<bool> condicao, int ms = 15000)
        {
            var fim = DateTime.Now.AddMilliseconds(ms);
            while (!condicao() && DateTime.Now < fim)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condicao();
        }

        /// <summary>Shows the installer window and waits until its first load is over.</summary>
        public static void MostraEEspera(Form form)
        {
            bool mostrado = false;
            form.Shown += (s, e) => mostrado = true;
            form.Show();
            Assert.True(Espera(() => mostrado && !Campo<Control>(form, "pbGif").Visible), $"mostrado {mostrado}, {Campo<Control>(form, "lblMsg").Text}");
        }

        /// <summary>
        /// While alive, answers every MyMessageBox that opens with <paramref name="resposta"/> and
        /// keeps the texts it showed.
        /// </summary>
        public sealed class Respostas : IDisposable
        {
            readonly System.Windows.Forms.Timer timer = new() { Interval = 50 };
            public List<string> Textos { get; } = [];

            public Respostas(DialogResult resposta)
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var caixa in MyMessageBox.Boxes.Values.ToList())
                    {
                        if (caixa.DialogResult != DialogResult.None) continue;
                        Textos.Add(string.Join(" ", caixa.Controls.OfType<Label>().Select(l => l.Text)));
                        caixa.DialogResult = resposta;
                    }
                };
                timer.Start();
            }

            public void Dispose() => timer.Dispose();
        }
    }
}
