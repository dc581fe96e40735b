/*
 * Shows one conveyor's state through three picture boxes and turns a click on the play icon into a
 * pause or resume write command. The constructor loads indexed images into each box. Assigning
 * Esteira calls AtualizaSensores, which picks those indices from EmErro, Ligado and Pausa. A click
 * runs SendPause, which serialises a CLPPosicao for SelvatroForm.SendToService.
 */
using Seldabex.Controls;
using Selvatro.Entidades;

namespace Selvatro.AlsaDex.Controls
{
  public partial class EsteiraControl : SelvatroUserControl, ISelvatroForm, IEsteiraControl
  {
    Esteira esteira;
    public Esteira Esteira
    {
      get
      {
        return esteira;
      }
      set
      {
        esteira = value;
        AtualizaSensores();
      }
    }

    public EsteiraControl()
    {
      InitializeComponent();
      RefineComponents();

      // The menu hand-off is repeated at load, so a ContextMenuStrip assigned after construction
      // also reaches imgBase.
      Load += (s, e) => { imgBase.ContextMenuStrip = ContextMenuStrip; };
      Visible = true;
      this.HabilitaArrastar = true;
    }

    void RefineComponents()
    {
      TabStop = true;
      // imgBase fills the control and receives its mouse input, so these events are re-raised on
      // this control.
      imgBase.MouseHover += (s, e) => { OnMouseHover(e); };
      imgBase.MouseDown += (s, e) => { OnMouseDown(e); };
      imgBase.MouseLeave += (s, e) => { OnMouseLeave(e); };
      imgBase.MouseMove += (s, e) => { OnMouseMove(e); };
      imgBase.MouseUp += (s, e) => { OnMouseUp(e); };
      imgBase.PreviewKeyDown += (s, e) => { OnKeyDown(new KeyEventArgs(e.KeyData)); };
      imgBase.ContextMenuStrip = ContextMenuStrip;

      // With an empty prefix, paths are relative to the current directory. Only the first file is
      // checked, and if it is missing no image is loaded.
      string diretorioExecutavel = string.Empty;

      if (!Seldabex.Tools.FileTools.ArquivoExiste(diretorioExecutavel + @"Imagens\Esteiras\direita30.png"))
        return;
      System.Drawing.Image img = System.Drawing.Image.FromFile(diretorioExecutavel + @"Imagens\Esteiras\direita30.png");
      imgBase.ImageInsert(0, img, "Esteira inclinada");

      img = System.Drawing.Image.FromFile(diretorioExecutavel + @"Imagens\Esteiras\direita30_erro.png");
      imgBase.ImageInsert(1, img, "Esteira inclinada em erro");

      img = System.Drawing.Image.FromFile(diretorioExecutavel + @"Imagens\Botoes\play.png");
      imgPlay.ImageInsert(0, img, "Libera esteira");

      img = System.Drawing.Image.FromFile(diretorioExecutavel + @"Imagens\Botoes\pause.png");
      imgPlay.ImageInsert(1, img, "Pausa esteira");

      img = System.Drawing.Image.FromFile(diretorioExecutavel + @"Imagens\Ícones de funcionamento animados\funcionamento_nominal_pequeno.gif");
      imgStatus.ImageInsert(0, img, "Esteira em funcionamento");

      img = System.Drawing.Image.FromFile(diretorioExecutavel + @"Imagens\Ícones de funcionamento estáticos\funcionamento_nominal_estatico_pequeno.png");
      imgStatus.ImageInsert(1, img, "Esteira não acionada");

      img = System.Drawing.Image.FromFile(diretorioExecutavel + @"Imagens\Ícones de funcionamento animados\funcionamento_erro_pequeno.gif");
      imgStatus.ImageInsert(2, img, "Esteira em erro");
    }


    void AtualizaSensores()
    {
      if (!Visible)
        return;

      if (esteira == null)
        return;

      // Error takes precedence over Ligado. Indices match the slots filled in RefineComponents;
      // for imgStatus, 0 is running, 1 is idle and 2 is error.
      if (esteira.EmErro)
      {
        imgStatus.ImageIndex = 2;
        imgBase.ImageIndex = 1;
      }
      else if (esteira.Ligado.Equals(true))
      {
        imgStatus.ImageIndex = 0;
        imgBase.ImageIndex = 0;
      }
      else
      {
        imgStatus.ImageIndex = 1;
        imgBase.ImageIndex = 0;
      }
      // While paused, the play image (0) is shown; otherwise the pause image (1) is shown.
      imgPlay.ImageIndex = esteira.Pausa.Equals(true) ? 0 : 1;
    }

    async private void imgPlay_MouseClick(object sender, MouseEventArgs e)
    {
      await SendPause();
    }

    async Task SendPause()
    {
      if (esteira == null || esteira.CoilPausa == null || SelvatroForm == null) return;
      if (esteira.EmErro && esteira.AlarmesEmCurso != null) return;
      CLPPosicao clpPosicao = new();
      // The value toggles the current state: a paused conveyor gets 1 and the message reads
      // acionar.
      clpPosicao.Valor = esteira.Pausa.Equals(true) ? 0 : 1;
      clpPosicao.Variavel = $"M{esteira.CoilPausaUI}";

      Integrador integrador = new Integrador();
      integrador.Message = $"Comando para {esteira.Descricao}: {(clpPosicao.Valor == 1 ? "acionar" : "desligar")}";
      integrador.Action = Acao.Write;
      integrador.Type = clpPosicao.GetType().AssemblyQualifiedName;
      integrador.ObjetoUtf8 = Seldabex.Tools.Conversores.ToJsonUtf8(clpPosicao);
      // A false result is only logged; the icons change when Esteira is next assigned.
      if (!await SelvatroForm.SendToService(integrador, false))
        SelvatroForm.RegistraEvento("Comando de pausa não foi enviado", "SendPause");
    }
  }
}
