using System.Windows.Forms;
using AlsaDex.Controles.Exemplo;
using AlsaDex.Tests.Socket;
using PlantService;
using Selvatro.AlsaDex.Controls;
using Selvatro.Entidades;
using Selvatro.SocketClient;
using static AlsaDex.Tests.Installer.Janelas;

namespace AlsaDex.Tests.Controles
{
    /// <summary>
    /// The plant-service stand-in on a free port, a client of 003 identified to it and, on the tests' UI
    /// thread, the example's main window (the IMainForm the library's caller hands in) with its plant bound.
    /// Message boxes are answered OK while it lives.
    /// </summary>
    public sealed class Planta : IDisposable
    {
        public Sessao Sessao { get; }
        public frmExemplo Janela { get; private set; }
        public ISocketClientService Cliente => Sessao.Cliente;
        Respostas respostas;

        public Planta(string usuarios = null)
        {
            var servico = new ServicoPlanta(0) { IntervaloPing = 0 };
            if (usuarios != null) Usuarios.Registra(servico, usuarios);
            servico.Start();
            Sessao = new Sessao(nameof(SocketClientService), servico: servico);
            Sessao.Identifica().GetAwaiter().GetResult();
            NaJanela(() =>
            {
                SelvatroForm.User = null;
                respostas = new Respostas(DialogResult.OK);
                Janela = new frmExemplo(Cliente);
                Janela.Show();
                Assert.True(Espera(() => Janela.CargaAgregado.Visible), "janela não vinculou a planta");
            });
        }

        /// <summary>What the client sent to the stand-in, in order.</summary>
        public Integrador[] Recebidos => Sessao.Identificada.Recebidos.ToArray();

        /// <summary>Pumps until the stand-in has the CLPPosicao write of <paramref name="variavel"/>; the last one.</summary>
        public CLPPosicao Escrita(string variavel)
        {
            CLPPosicao achada = null;
            Espera(() => (achada = Recebidos.Where(i => i.Type == typeof(CLPPosicao).AssemblyQualifiedName)
                .Select(i => Conversores.FromJson<CLPPosicao>(i.ObjetoUtf8)).LastOrDefault(p => p.Variavel == variavel)) != null, 8000);
            return achada;
        }

        public void Dispose()
        {
            NaJanela(() =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != Janela && f is not frmEventos).ToList()) f.Dispose();
                Janela.Dispose();
                respostas.Dispose();
                SelvatroForm.User = null;
            });
            Sessao.Dispose();
        }
    }
}
