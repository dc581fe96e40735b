/*
 * Shows one IEsteira in a small, always-on-top panel with three toggles that send UpdateCLP
 * requests through the socket service. Assigning Esteira switches to the UI thread and refreshes,
 * in order, the title, whether the on/off toggle is enabled, and the toggle states. A toggle click
 * turns its checked state into a CLPPosicao holding 1 or 0 for variable "M" plus the coil number.
 * That value is wrapped in an Integrador and sent. A failed send is logged and shown in an error
 * box, while a successful one is only logged.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using Selvatro.Entidades;
using Selvatro.SocketClient;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls;

public partial class frmEsteiraMenu : SelvatroForm
{
    private readonly ISocketClientService socketClientService;

    /// <summary>
    /// With this constructor socketClientService stays null, so every toggle click returns before
    /// sending anything.
    /// </summary>
    public frmEsteiraMenu()
	{
		InitializeComponent();
	}
	public frmEsteiraMenu(ISocketClientService socketClientService) : base(socketClientService)
	{
		InitializeComponent();
		this.socketClientService = socketClientService;
	}

	/// <summary>
	/// Puts btnClose in the top-right corner inside pnlForm and raises it above the docked panel.
	/// With zero margin and padding, X 4, width 196 and button width 24 give x = 4 + 196 - 24 =
	/// 176.
	/// </summary>
	public override void MyForm_Shown(Object sender, EventArgs e)
	{
		int x = pnlForm.Location.X + pnlForm.Size.Width - btnClose.Width - pnlForm.Margin.Right - Padding.Right;
        int y = pnlForm.Location.Y + pnlForm.Margin.Top + Padding.Top;
		btnClose.Location = new(x, y);
		btnClose.BringToFront();
	}

    private IEsteira _esteira;
    public IEsteira Esteira 
    { 
        get => _esteira; 
        // The refresh runs on every assignment, even of the same instance, so re-assigning is the
        // shown way to pick up changed entity fields.
        set 
        {
            _esteira = value;
            SetEsteira();
        }
    }

    private void SetTitle()
    {
        String text = _esteira?.Descricao;
        // When the description equals the current window text, the update is skipped, and so is
        // the visibility update of the Livre row.
        if (!String.Equals(text, this.Text))
        {
            if (this.InvokeRequired)
                this.Invoke(() => SetTitleControls(text));
            else
                SetTitleControls(text);
        }
    }

    private void SetTitleControls(String text)
    {
        this.Text = text;
        lbltop.Text = text;
        // The Livre row appears only when CoilLeitura and BoolGenerico both have values. Without
        // BoolDescricao its label falls back to the coil, so coil 12 reads "M12".
        if (_esteira is not null && _esteira.CoilLeitura.HasValue && _esteira.BoolGenerico.HasValue)
        {
            lblLivre.Text = _esteira.BoolDescricao ?? $"M{_esteira.CoilLeitura}";
            lblLivre.Visible = true;
            tglLivre.Visible = true;
        }
        else
        {
            lblLivre.Visible = false;
            tglLivre.Visible = false;
        }
        SetToolTip(btnClose, "Fechar " + text);
    }
    
    private void EmProducao()
    {
        bool habilita;
        // A null entity or a null EmProducao counts as not in production. Enabled is written only
        // when it would change; otherwise the method returns early.
        if (true.Equals(_esteira?.EmProducao))
        {
            if (!tglAciona.Enabled)
                habilita = true;
            else
                return;
        }
        else
        {
            if (tglAciona.Enabled)
                habilita = false;
            else
                return;
        }
        if (tglAciona.InvokeRequired)
            tglAciona.Invoke(() => tglAciona.Enabled = habilita);
        else
            tglAciona.Enabled = habilita;
    }

    private void SetEsteira()
	{
		if (this.InvokeRequired)
			this.Invoke(() => SetEsteiraThread());
		else
		    SetEsteiraThread();
	}
	/// <summary>
	/// A null entity clears all three toggles after the title and enablement have been updated.
	/// </summary>
	private void SetEsteiraThread()
    {
        SetTitle();
        EmProducao();
        if (_esteira is null)
        {
            tglPausa.Checked = false;
            tglAciona.Checked = false;
            tglLivre.Checked = false;
            return;
        }
        // The == true comparison maps a null UI flag to unchecked.
        tglPausa.Checked = _esteira.PausaUI == true;
        tglAciona.Checked = _esteira.LigadoUI == true;
        // When the Livre row is hidden, tglLivre keeps its previous checked state.
        if (_esteira.CoilLeitura.HasValue && _esteira.BoolGenerico.HasValue)
            tglLivre.Checked = _esteira.BoolGenerico.Value;
    }

    /// <summary>
    /// Sends the Checked value as it reads when the handler runs. A missing coil or a missing
    /// service makes the click do nothing.
    /// </summary>
    private async void tglPausa_Click(object sender, EventArgs e)
    {
		if (_esteira?.CoilPausaUI is null || socketClientService is null)
			return;
        await EnviaComando(tglPausa.Checked, _esteira.CoilPausaUI.Value, "pausa");
    }

    private async void tglLivre_Click(object sender, EventArgs e)
    {
		if (_esteira?.CoilLeitura is null || socketClientService is null)
			return;
        await EnviaComando(tglLivre.Checked, _esteira.CoilLeitura.Value, _esteira.BoolDescricao ?? "livre");
    }

    private async void tglAciona_Click(object sender, EventArgs e)
    {
		if (_esteira?.CoilLigaDesligaUI is null || socketClientService is null)
			return;
        await EnviaComando(tglAciona.Checked, _esteira.CoilLigaDesligaUI.Value, "liga ou desliga");
    }

    /// <summary>
    /// For example, valor true with coil 305 gives Valor 1 and Variavel "M305", serialized as UTF-8
    /// JSON.
    /// </summary>
    private async Task EnviaComando(Boolean valor, Int32 coil, String mecanismo)
    {
        const Int32 valorOn = 1;
        var posicao = new CLPPosicao()
        {
            Valor = valor ? valorOn : 0,
            Variavel = $"M{coil}"
        };
        var integrador = new Integrador()
        {
            Action = Acao.UpdateCLP,
            Type = typeof(CLPPosicao).AssemblyQualifiedName,
            ObjetoUtf8 = Conversores.ToJsonUtf8(posicao)
        };
        // A failure is logged with the Information icon but shown to the user as an error.
        if (!await SendToService(integrador, false))
        {
            String erro = $"Comando de {(posicao.Valor == valorOn ? "acionar" : "desligar")} {mecanismo} NÃO enviado ao Serviço";
            RegistraEvento(erro, nameof(EnviaComando), MessageBoxIcon.Information);
            MyMessageBox.Show(erro, "ERRO", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else
        {
            String erro = $"Comando de {(posicao.Valor == valorOn ? "ligar" : "desligar")} {mecanismo} enviado ao Serviço";
            RegistraEvento(erro, nameof(EnviaComando), MessageBoxIcon.Information);
        }
    }

	/// <summary>
	/// The form hides instead of closing, so the instance and its Esteira stay available for reuse.
	/// </summary>
	protected internal override void btnClose_Click(object sender, EventArgs e)
	{
		base.Hide();
	}
}
