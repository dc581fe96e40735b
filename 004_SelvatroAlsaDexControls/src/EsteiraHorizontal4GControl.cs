/*
 * Draws a horizontal conveyor from a base image, a status icon and a play/pause button, and sends
 * a pause or resume write for it to the PLC. Assigning Esteira stores the entity and redraws by
 * choosing image slots that RefineComponents filled once in the constructor. Clicking the button
 * runs SendPause, which checks the entity, the host form and the error state, then wraps a
 * CLPPosicao as JSON in an Integrador and hands it to SelvatroForm.SendToService.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Selvatro.Entidades;
using Seldabex.Controls;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls
{
    public partial class EsteiraHorizontal4GControl : SelvatroUserControl, ISelvatroForm, IEsteiraControl, IControlName
    {

        private Esteira esteira;

        public Esteira Esteira
        {
            get { return esteira; }
            set
            {
                esteira = value;
                // The redraw is skipped while the control is not visible or the entity is null, so
                // images update only on an assignment made while shown.
                AtualizaSensores();
            }
        }

        public EsteiraHorizontal4GControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since the picture boxes it loads slots into are
            // created there.
            RefineComponents();
            this.HabilitaArrastar = true;
        }

        private void RefineComponents()
        {
            // Paths are relative, so all image files are looked up from the current working
            // directory.
            string path = string.Empty;

            Image erro;
            // Only the base image is tested; when it is missing no slot on any picture box gets
            // filled.
            if (FileTools.ArquivoExiste(path + "Imagens\\Esteiras\\direita.png"))
            {

                erro = Image.FromFile(path + "Imagens\\Esteiras\\direita.png");
                imgBase.ImageInsert(0, erro, "Esteira horizontal");
            }
            else
                return;



            // Slot numbers used by AtualizaSensores: imgBase 0/1 normal/error, imgPlay 0/1
            // play/pause, imgStatus 0/1/2 running/stopped/error.
            erro = Image.FromFile(path + "Imagens\\Esteiras\\direita_erro.png");
            imgBase.ImageInsert(1, erro, "Esteira horizontal em erro");

            erro = Image.FromFile(path + "Imagens\\Botoes\\play.png");
            imgPlay.ImageInsert(0, erro, "Libera esteira");

            erro = Image.FromFile(path + "Imagens\\Botoes\\pause.png");
            imgPlay.ImageInsert(1, erro, "Pausa esteira");

            erro = Image.FromFile(path + "Imagens\\Ícones de funcionamento animados\\funcionamento_nominal_pequeno.gif");
            imgStatus.ImageInsert(0, erro, "Esteira em funcionamento");

            erro = Image.FromFile(path + "Imagens\\Ícones de funcionamento estáticos\\funcionamento_nominal_estatico_pequeno.png");
            imgStatus.ImageInsert(1, erro, "Esteira não acionada");

            erro = Image.FromFile(path + "Imagens\\Ícones de funcionamento animados\\funcionamento_erro_pequeno.gif");
            imgStatus.ImageInsert(2, erro, "Esteira em erro");
        }

        private void AtualizaSensores()
        {
            if (!Visible)
                return;

            if (esteira == null)
                return;

            // Error wins over the running state and leaves the play button icon unchanged.
            if (esteira.EmErro)
            {
                imgStatus.ImageIndex = 2;
                imgBase.ImageIndex = 1;               
                return;
            }

            imgBase.ImageIndex = 0;

            // Only a boxed true counts as running; false or null shows the stopped icon and the
            // play button.
            if (true.Equals(esteira.Ligado))
            {
                imgStatus.ImageIndex = 0;
                imgPlay.ImageIndex = 1;
            }
            else
            {
                imgStatus.ImageIndex = 1;
                imgPlay.ImageIndex = 0;
            }
        }

        private async void imgPlay_MouseClick(object sender, MouseEventArgs e)
        {
            //ALTERA STATUS DA ESTEIRA
            await SendPause();
        }

        private async Task SendPause()
        {
            if (esteira == null || esteira.CoilPausa == null)
                return;

            if (SelvatroForm == null)
                return;

            // Commands are refused only when both EmErro is true and AlarmesEmCurso is non-null.
            if (esteira.EmErro && esteira.AlarmesEmCurso != null)
                return;

            //Comando
            CLPPosicao posicao = new CLPPosicao()
            {
                Valor = esteira.Pausa.Equals(true) ? 0 : 1,
                Variavel = $"M{esteira.CoilPausaUI}"
            };

            //Comando
            Integrador integrador = new Integrador
            {
                Action = Acao.ESCREVE,
                Type = typeof(CLPPosicao).AssemblyQualifiedName,
                ObjetoUtf8 = Conversores.ToJsonUtf8(posicao),
                Message = "Comando para " + esteira.Descricao + ": " + (posicao.Valor == 1 ? "acionar" : "pausar")
            };

            // Writes Valor 1 ("acionar") unless Pausa is true, which writes 0 ("pausar"), to the
            // variable "M" plus CoilPausaUI; a false send result is recorded as a warning event.
            if (!await SelvatroForm.SendToService(integrador))
                SelvatroForm.RegistraEvento("Comando de pausa não foi enviado", "SendPause", MessageBoxIcon.Warning);

        }
    }
}
