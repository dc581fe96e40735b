/*
 * Shows a horizontal conveyor as three picture boxes (belt, status gear, play/pause button) and
 * sends a pause or resume command for it. The constructor loads indexed image sets into each box.
 * Assigning Esteira picks indices from its error and running flags. Clicking the button wraps a
 * CLPPosicao write in an Integrador for the host form's SendToService and logs a warning when that
 * returns false.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using Selvatro.Entidades;
using Seldabex.Controls;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls;

/// <summary>
/// UserControl de esteira horizontal 5G.
/// Mostra a esteira, o status de funcionamento e o botão para acionar ou pausar a esteira.
/// </summary>
public partial class EsteiraHorizontal5GControl : SelvatroUserControl, ISelvatroForm, IEsteiraControl, IControlName
{
    public EsteiraHorizontal5GControl()
    {
        // Must run before RefineComponents, which inserts images into the imgBase, imgStatus and
        // imgPlay boxes created here.
        InitializeComponent();
        RefineComponents();
        HabilitaArrastar = true;
    }

    private void RefineComponents()
    {
        var pathImagensRaiz = "";

        // Only the belt image's existence is checked; if it is absent the method returns before
        // inserting any image.
        if (FileTools.ArquivoExiste(pathImagensRaiz + @"Imagens\Esteiras\direita.png"))
        {
            var imgIma = System.Drawing.Image.FromFile(pathImagensRaiz + @"Imagens\Esteiras\direita.png");
            // These indices are the ones AtualizaSensores selects: belt 0 normal, 1 error; button
            // 0 play, 1 pause; status 0 animated, 1 static, 2 error.
            imgBase.ImageInsert(0, imgIma, "Esteira horizontal");
        }
        else
            return;

        var imgEsteiraErro = System.Drawing.Image.FromFile(pathImagensRaiz + @"Imagens\Esteiras\direita_erro.png");
        imgBase.ImageInsert(1, imgEsteiraErro, "Esteira horizontal em erro");

        // Imagens do botão play/pause
        var imgPlay = System.Drawing.Image.FromFile(pathImagensRaiz + @"Imagens\Botoes\play.png");
        this.imgPlay.ImageInsert(0, imgPlay, "Libera esteira");

        var imgPause = System.Drawing.Image.FromFile(pathImagensRaiz + @"Imagens\Botoes\pause.png");
        this.imgPlay.ImageInsert(1, imgPause, "Pausa esteira");

        // Imagens de status (engrenagem)
        var imgEngrenagem = System.Drawing.Image.FromFile(pathImagensRaiz + @"Imagens\Ícones de funcionamento animados\funcionamento_nominal_pequeno.gif");
        imgStatus.ImageInsert(0, imgEngrenagem, "Esteira em funcionamento");

        var imgEngrenagemEstatica = System.Drawing.Image.FromFile(pathImagensRaiz + @"Imagens\Ícones de funcionamento estáticos\funcionamento_nominal_estatico_pequeno.png");
        imgStatus.ImageInsert(1, imgEngrenagemEstatica, "Esteira não acionada");

        var imgEngrenagemErro = System.Drawing.Image.FromFile(pathImagensRaiz + @"Imagens\Ícones de funcionamento animados\funcionamento_erro_pequeno.gif");
        imgStatus.ImageInsert(2, imgEngrenagemErro, "Esteira em erro");
    }

    // ------------------------ Propriedades e métodos Esteira ---------------------------

    /// <summary>
    /// Esteira que atua no controle
    /// </summary>
    private Selvatro.Entidades.Esteira esteira;
    public Esteira Esteira
    {
        get => esteira;
        set
        {
            esteira = value;
            AtualizaSensores();
        }
    }

    private void AtualizaSensores()
    {
        // The setter is the caller here, so a hidden control keeps its previous icons until
        // Esteira is assigned again.
        if (!Visible)
            return;
        if (esteira == null)
            return;

        // Em erro
        if (esteira.EmErro)
        {
            // The button index is left unchanged in error, so it keeps the play or pause icon it
            // last showed.
            imgStatus.ImageIndex = 2;  // ícone de falha
            imgBase.ImageIndex = 1;  // esteira em erro
            return;
        }

        imgBase.ImageIndex = 0;  // esteira normal

        // Operacional
        if (true.Equals(esteira.Ligado))
        {
            // true.Equals(Ligado) makes a null Ligado count as off, so only an explicit true
            // reaches this branch.
            imgStatus.ImageIndex = 0;  // engrenagem animada
            imgPlay.ImageIndex = 1;  // pause (próxima ação)
        }
        else
        {
            imgStatus.ImageIndex = 1;  // engrenagem estática
            imgPlay.ImageIndex = 0;  // play (próxima ação)
        }
    }

    private async void imgPlay_MouseClick(object sender, MouseEventArgs e)
    {
        await SendPause();
    }

    private async Task SendPause()
    {
        if (esteira?.CoilPausa != null && SelvatroForm != null)
        {
            // Se em erro via display, não envia comando (operador deve resolver via display)
            if (!esteira.EmErro || esteira.AlarmesEmCurso == null)
            {
                // Skipped when the belt is in error and has an AlarmesEmCurso list; EmErro with a
                // null list still sends. Pausa true gives Valor 0 and the message "pausar",
                // otherwise Valor 1 and "acionar".
                var p = new CLPPosicao { Valor = true.Equals(esteira.Pausa) ? 0 : 1, Variavel = $"M{esteira.CoilPausaUI}" };
                var integrador = new Integrador
                {
                    Action = Acao.Position,
                    Type = typeof(CLPPosicao).AssemblyQualifiedName,
                    ObjetoUtf8 = Conversores.ToJsonUtf8(p),
                    Message = $"Comando para {esteira.Descricao}: {(p.Valor == 1 ? "acionar" : "pausar")}",
                };
                var r = await SelvatroForm.SendToService(integrador, false);
                // Only an explicit false result logs the warning.
                if (r == false)
                    SelvatroForm.RegistraEvento("Comando de pausa não foi enviado", nameof(SendPause), MessageBoxIcon.Warning, 5000);
            }
        }
    }
}
