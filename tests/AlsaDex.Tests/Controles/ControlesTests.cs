/*
 * Drives the AlsaDex forms and controls against a Planta fixture, always inside NaJanela, and
 * checks two things: what the controls show, and what the fixture records as sent to it
 * (Recebidos, Escrita). Private controls and handlers are reached by their member names through
 * Campo and Chama, so renaming a field or handler in the controls breaks these tests at run time,
 * not at build. Results that arrive later are polled with Espera instead of being asserted at
 * once.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Selvatro.AlsaDex.Controls;
using Selvatro.AlsaDex.Controls.Forms;
using Selvatro.Entidades;
using static AlsaDex.Tests.Installer.Janelas;

namespace AlsaDex.Tests.Controles
{
    public class ControlesTests
    {
        [Fact]
        public void Login_UsuarioDoServico_SenhaErradaRecusada_MasterLocal()
        {
            var usuarios = Path.GetTempFileName();
            File.WriteAllText(usuarios, "[{\"Auto\":7,\"UserName\":\"operador\",\"Senha\":\"1234\",\"Nivel\":1,\"PermiteMenuAcionamentos\":true}]");
            using var planta = new Planta(usuarios);
            NaJanela(() =>
            {
                var login = frmLogin.Form(planta.Cliente, planta.Janela);
                login.Show(true);
                void Entra(string usuario, string senha)
                {
                    Campo<Control>(login, "txtUser").Text = usuario;
                    Campo<Control>(login, "txtSenha").Text = senha;
                    Chama(login, "btnOk_Click", null);
                }
                var resposta = Campo<Control>(login, "lblResponse");

                // A wrong password must leave the window with no user and show the not-found text.
                Entra("operador", "errada");
                Assert.True(Espera(() => resposta.Text == "Usuário e senha não encontrados!"), resposta.Text);
                Assert.Null(planta.Janela.Usuario);

                Entra("operador", "1234");
                Assert.True(Espera(() => planta.Janela.Usuario != null), resposta.Text);
                Assert.Equal(7, planta.Janela.Usuario.Auto);
                Assert.Equal(UsuarioNivel.BALANCEIRO, SelvatroForm.User.Nivel);

                int consultas = planta.Recebidos.Count(i => i.Metodo == "ConsultaUsuario");
                Entra(Usuario.UsuarioMaster.UserName, Usuario.UsuarioMaster.Senha);
                Assert.True(Espera(() => planta.Janela.Usuario?.Nivel == UsuarioNivel.MASTER));
                Assert.Equal(consultas, planta.Recebidos.Count(i => i.Metodo == "ConsultaUsuario"));
                login.Dispose();
            });
            File.Delete(usuarios);
        }

        [Fact]
        public void PopUps_EnviamAEscritaDoCLPPosicao()
        {
            using var planta = new Planta();
            NaJanela(() =>
            {
                var j = planta.Janela;
                // Each case gives how to open the pop-up, the control to activate, the CLP
                // variable it must write and the value expected.
                var casos = new (Func<Form> cria, string controle, string variavel, decimal valor)[]
                {
                    (() => new frmCargaMenu(planta.Cliente, j.Agregado.CaixaSilo), "tglPausa", "M101", 1),
                    (() => new frmDescargaMenu(planta.Cliente) { Descarga = j.Balanca.Balanca }, "tglPausa", "M251", 1),
                    (() => new frmEsteiraMenu(planta.Cliente) { Esteira = j.Esteira }, "tglPausa", "M302", 1),
                    (() => new frmMisturadorMenu(planta.Cliente) { Misturador = j.Misturador }, "tglPausa", "M401", 1),
                    (() => new frmMisturadorPedido(planta.Cliente, j, j.Misturador), "btnEnviar", "MW410", 3),
                };
                foreach (var (cria, controle, variavel, valor) in casos)
                {
                    var popUp = cria();
                    popUp.Show();
                    Espera(() => popUp.Visible);
                    var alvo = popUp.Controls.Find(controle, true).Single();
                    // Setting CheckBox.Checked raises CheckedChanged but not Click, so for
                    // checkboxes the _Click handler is invoked by name after checking.
                    if (alvo is Button botao) botao.PerformClick();
                    else
                    {
                        ((CheckBox)alvo).Checked = true;
                        Chama(popUp, controle + "_Click", alvo);
                    }
                    // Escrita gives null when the variable was never written, and the ?. turns
                    // that into a failed assertion instead of an exception.
                    Assert.True(planta.Escrita(variavel)?.Valor == valor, $"{popUp.Name}: {variavel} não escrito");
                }
            });
        }

        [Fact]
        public void PlayPause_EscreveACoilDePausa_ExcetoEmErroComAlarme()
        {
            using var planta = new Planta();
            NaJanela(() =>
            {
                var carga = planta.Janela.CargaAgregado;
                // With the silo not paused, the click must write 1 to M101.
                Chama(carga, "imgPause_Click", null);
                Assert.Equal(1, planta.Escrita("M101")?.Valor);

                planta.Janela.Agregado.CaixaSilo.Pausa = true;
                // Reassigning Carga makes the control read the paused state; the next click must
                // then write 0.
                carga.Carga = planta.Janela.Agregado;
                Chama(carga, "imgPause_Click", null);
                Assert.True(Espera(() => planta.Escrita("M101")?.Valor == 0));

                // Counts writes to M101 by deserialising every received payload whose Type is
                // CLPPosicao.
                int Escritas() => planta.Recebidos.Count(i => i.Type == typeof(CLPPosicao).AssemblyQualifiedName
                    && Conversores.FromJson<CLPPosicao>(i.ObjetoUtf8).Variavel == "M101");
                int escritas = Escritas();
                planta.Janela.Agregado.CaixaSilo.EmErro = true;
                // An empty list is still non-null, which is enough for the error-with-alarm case
                // where the click must write nothing.
                planta.Janela.Agregado.CaixaSilo.AlarmesEmCurso = new List<Alarme>();
                Chama(carga, "imgPause_Click", null);
                // The condition never holds, so the full 500 ms pass and give any stray write time
                // to arrive before counting.
                Espera(() => false, 500);
                Assert.Equal(escritas, Escritas());

                // The mixer control's handler is spelled ImgPause_Click, with a capital I.
                Chama(planta.Janela.MixControl, "ImgPause_Click", null);
                Assert.Equal(1, planta.Escrita("M401")?.Valor);
            });
        }

        [Fact]
        public void Controles_MostramOEstadoDosObjetosVinculados()
        {
            using var planta = new Planta();
            NaJanela(() =>
            {
                var j = planta.Janela;
                var carga = j.CargaAgregado;
                // These texts and indexes come from the state the fixture starts with: not paused
                // shows image 1, and status 0.
                Assert.Equal("Areia média", Campo<MyLabel>(carga, "lblMaterial").Text);
                Assert.Equal("02:05", Campo<MyLabel>(carga, "lblTempo").Text);
                Assert.Equal(1, Campo<MyPictureBox>(carga, "imgPause").ImageIndex);
                Assert.Equal(0, Campo<MyPictureBox>(carga, "imgStatus").ImageIndex);
                Assert.Equal("30", Campo<MyLabel>(j.MixControl, "lblTempo1").Text);

                j.Agregado.CaixaSilo.Pausa = true;
                j.Agregado.CaixaSilo.Valvula = false;
                carga.Carga = j.Agregado;
                // Paused shows image 0, and a closed valve turns the status to 1.
                Assert.Equal(0, Campo<MyPictureBox>(carga, "imgPause").ImageIndex);
                Assert.Equal(1, Campo<MyPictureBox>(carga, "imgStatus").ImageIndex);

                // EmUso alone decides whether the control is visible, in both directions.
                j.Agregado.CaixaSilo.EmUso = false;
                carga.Carga = j.Agregado;
                Assert.False(carga.Visible);
                j.Agregado.CaixaSilo.EmUso = true;
                carga.Carga = j.Agregado;
                Assert.True(carga.Visible);
            });
        }

        [Fact]
        public void ChaveJCS_DesenhadaPeloRenderer_CliqueLiga()
        {
            using var planta = new Planta();
            NaJanela(() =>
            {
                // Find searches nested controls, and Single fails if there is no tglJCS or more
                // than one.
                var chave = (JCS.ToggleSwitch)planta.Janela.Controls.Find("tglJCS", true).Single();
                // Draws the switch to a bitmap and samples the centre pixel of the button
                // rectangle the renderer reports, so the colour comes from the renderer's own
                // drawing.
                Color Botao()
                {
                    using var imagem = new Bitmap(chave.Width, chave.Height);
                    chave.DrawToBitmap(imagem, new Rectangle(Point.Empty, chave.Size));
                    var r = chave.Renderer.GetButtonRectangle();
                    return imagem.GetPixel(r.X + r.Width / 2, r.Y + r.Height / 2);
                }
                Assert.Equal(Color.White.ToArgb(), Botao().ToArgb());
                // OnMouseUp is protected, so it is invoked by reflection with a left-button
                // release at (5, 5).
                chave.GetType().GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chave, [new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)]);
                Assert.True(chave.Checked);
                // Once checked, the button is drawn in the colour (98, 0, 238) instead of white.
                Assert.Equal(Color.FromArgb(98, 0, 238).ToArgb(), Botao().ToArgb());
            });
        }

        [Fact]
        public void Alternancia2Rotulos_TextosLadoALado_CliqueRecolore()
        {
            NaJanela(() =>
            {
                using var form = new Form { ClientSize = new Size(400, 100) };
                var chave = new SelvatroAlternancia2Rotulos { TextLeft = "Manual", TextRight = "Automático" };
                form.Controls.Add(chave);
                form.Show();
                chave.Size = new Size(320, 40);
                var (esquerda, direita, toggle) = (Campo<MyLabel>(chave, "leftLbl"), Campo<MyLabel>(chave, "rightLbl"), Campo<SelvatroCheckBox>(chave, "tglSelvatro"));
                Assert.Equal(("Manual", "Automático"), (esquerda.Text, direita.Text));
                Assert.True(direita.Visible);
                // The right label is 133 by 40 and starts exactly at the toggle's right edge, so
                // the texts sit beside it.
                Assert.Equal((new Size(133, 40), toggle.Right), (direita.Size, direita.Left));

                // A left click as the window system sends it: button down, then up, inside the toggle.
                foreach (int mensagem in new[] { 0x0201, 0x0202 })
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(toggle, [Message.Create(toggle.Handle, mensagem, (IntPtr)(mensagem == 0x0201 ? 1 : 0), (IntPtr)(10 << 16 | 10))]);
                Assert.True(chave.Checked);
                // After checking, the right text turns black and the left one grey (164, 164,
                // 164).
                Assert.Equal((Color.Black.ToArgb(), Color.FromArgb(164, 164, 164).ToArgb()), (direita.ForeColor.ToArgb(), esquerda.ForeColor.ToArgb()));
            });
        }

        [Fact]
        public void MensagensEToasts_AparecemEOToastSomeSozinho()
        {
            using var planta = new Planta();
            NaJanela(() =>
            {
                Notificacao.Show(400, planta.Janela, "Toast de teste");
                Form Toast() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FlexibleNotification);
                // The toast is found among the open forms by its type, FlexibleNotification.
                Assert.True(Espera(() => Toast()?.Visible == true));
                Assert.Contains(Toast().Controls.Cast<Control>(), c => c.Text.Contains("Toast de teste"));
                // Nothing closes the toast here, so it must disappear on its own within 3000 ms.
                Assert.True(Espera(() => Toast() == null, 3000), "o toast não se fechou");

                planta.Janela.RegistraEvento("Evento de teste", "Teste");
                var grade = Campo<DataGridView>(frmEventos.Form(), "dgvEventos");
                // The registered text is expected in the second cell of some row of the events
                // grid.
                Assert.Contains(grade.Rows.Cast<DataGridViewRow>(), r => Equals(r.Cells[1].Value, "Evento de teste"));
            });
        }
    }
}
