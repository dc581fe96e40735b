using R = Selvatro.AlsaDex.Controls.Properties.Resources;

namespace Selvatro.AlsaDex.Controls;

using SocketClient;
using Entidades;
using Desktop.Entidades;
using System.Threading.Tasks;
using Seldabex.Tools;
using Seldabex.Controls;
using System.ComponentModel;

/// <summary>
/// Formulário de login do sistema AlsaDex
/// </summary>
public class frmLogin : ToolSenderForm
{
	#region [ Publicos, Propriedades ... ]

	/// <summary>
	/// Retorna usuário utilizado na consulta
	/// </summary>
	public static Usuario Usuario { get; private set; }
	#endregion [ Publicos, Propriedades ... ]

	#region [ Privados, Campos... ]

	/// <summary>
	/// Socket client
	/// </summary>
	private readonly ISocketClientService socketClient;
	
	/// <summary>
	/// Retorna instância da janela principal
	/// </summary>
	private readonly IMainForm mainForm;

	/// <summary>
	/// Instância do formulário
	/// </summary>
	private static frmLogin _frm;

	/// <summary>
	/// Indica chamada por troca de usuário. Se indefinido, chamada por teste de senha
	/// </summary>
	private bool trocaUsuario;

	/// <summary>
	/// Caption de entrada de usuário
	/// </summary>
	private const string ok = "&Ok";

	private MyTextBox txtUser;
	private MyTextBox txtSenha;
	private MyButton btnOk;
	private IContainer components;
	private PictureBox pictureBox1;
	private MyLabel lblResponse;

	#endregion [ Privados, Campos... ]

	#region [ Construtor(es) ... ]
	/// <summary>
	/// Retorna instância do formulário
	/// </summary>
	/// <param name="socketClient">Instância do SocketClient</param>
	/// <param name="mainForm">Retorna instância da janela principal</param>
	/// <returns>Formilário</returns>
	public static frmLogin Form(ISocketClientService socketClient, IMainForm mainForm)
	{
		// A single shared instance is reused until it is disposed; later arguments are ignored
		// while it is alive.
		if (_frm == null || _frm.IsDisposed)
		{
			// In the designer no instance is built, and null may be returned.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return _frm;

			_frm = new frmLogin(socketClient, mainForm);
		}

		return _frm;
	}

	/// <summary>
	/// Construtor da classe
	/// </summary>
	/// <param name="socketClientService">Instância do SocketClient</param>
	/// <param name="mainForm">Retorna instância da janela principal</param>
	private frmLogin(ISocketClientService socketClientService, IMainForm mainForm) :
		base(socketClientService)
	{
		InitializeComponent();
		FormBorderStyle = FormBorderStyle.None;

		socketClient = socketClientService;
		this.mainForm = mainForm;

		VisibleChanged += OnVisibleChanged;
	}
	#endregion [ Construtor(es) ... ]

	#region [ Eventos ... ]

	/// <summary>
	/// Evento de Visible do formulario recebendo retorno do login
	/// </summary>
	/// <param name="sender">Em branco</param>
	/// <param name="e">Dados do evento</param>
	/// <exception cref="NotImplementedException">Nunca</exception>
	private void OnVisibleChanged(object sender, EventArgs e)
	{
		// The handler also fires when the form is hidden; controls are reset only when it becomes
		// visible.
		if (_frm != null && _frm.Visible)
		{
			// Verifica se é necessário trocar a thread
			if (_frm.InvokeRequired)
			{
				_frm.Invoke(new Action(() =>
				{
					// Executa novamente o método na thread principal
					DefineControles();
				}));
				return;
			}

			// Executa a inicialização na thread principal
			DefineControles();
		}
	}
	#endregion

	#region [ Métodos ... ]

	/// <summary>
	/// Método para definir controles de acordo com status do form (Login ou Logoff)
	/// </summary>
	private void DefineControles()
	{
		if (_frm == null)
			return;

		// In user-change mode with no logged-in user neither branch runs, so the fields keep
		// whatever they held before.
		if (_frm.trocaUsuario && mainForm.Usuario is not null)
		{
			txtUser.Text = mainForm.Usuario.UserName;
			txtUser.Enabled = false;
			txtSenha.Enabled = false;
			btnOk.Text = "&Logoff";
		}
		else if (!_frm.trocaUsuario)
		{
			txtUser.Text = string.Empty;
			txtSenha.Text = string.Empty;
			btnOk.Text = ok;
		}

		lblResponse.Text = string.Empty;
	}
	#endregion [ Métodos ... ]

	#region [ Publicos, Métodos... ]

	/// <summary>
	/// Mostra o formulário
	/// </summary>
	/// <param name="trocaUsuario">Indica chamada por troca de usuário</param>
	public void Show(bool trocaUsuario)
	{
		if (_frm == null || _frm.IsDisposed)
		{
			_frm = new frmLogin(socketClient, mainForm);
		}

		// The mode is set before Visible changes, because OnVisibleChanged reads trocaUsuario to
		// choose between login and logoff layout.
		_frm.trocaUsuario = trocaUsuario;

		if (!_frm.Visible)
			_frm.Visible = true;

		_frm.Focus();
	}

	/// <summary>
	/// Método para tratar o evento onReceive do socket
	/// </summary>
	/// <param name="recebido">Dados recebidos do servidor</param>
	public override async Task SocketClient_OnReceive(IIntegrador recebido)
	{
		// The base handler runs first for every message; only "ConsultaUsuario" replies are
		// handled here, other methods are ignored.
		await base.SocketClient_OnReceive(recebido);

		if (string.Equals("ConsultaUsuario", recebido.Metodo))
		{
			try
			{
				// Usuario is cleared first so an empty reply or a failed conversion is never taken
				// as the previous user; with no payload AnalisaUser reports "not found".
				Usuario = null;
				if (recebido.ObjetoUtf8 != null)
				Usuario = (Usuario)Conversores.FromJson(recebido.ObjetoUtf8, recebido.Type);
				await AnalisaUser();
			}
			catch (Exception ex)
			{
				Error(ex);
				lblResponse.Text = ex.Message;
			}
		}
	}
	#endregion [ Publicos, Métodos... ]

	#region [ Privados, Métodos... ]

	/// <summary>
	/// Analisa o objeto retornado pela consulta
	/// </summary>
	private async Task AnalisaUser()
	{
		if (Usuario is not null && _frm is not null)
		{
			if (_frm.trocaUsuario)
			{
				// Only a user-change call replaces the logged-in user of the main window.
				mainForm.Usuario = Usuario;
			}
			else
			{
				// On a plain password check the main window is not switched to the user; the
				// result is only handed to OnUserQueryReturn, which may be null, in which case
				// nothing is notified.
				mainForm.OnUserQueryReturn?.Invoke(Usuario);
			}

			// The window stays open 2 seconds so the result can be read before it hides.
			await CloseWithDelay();
		}
		else
		{
			string msg = "Usuário e senha não encontrados!";
			lblResponse.Text = msg;      
      RegistraEvento(msg);
		}
	}

  /// <summary>
  /// Fecha o formulario aguardando 2 segundos
  /// </summary>
  private async Task CloseWithDelay()
  {
    // aguarda 2 segundos
    await Task.Delay(2000);

    // CloseWithDelay resumes after the 2000 ms delay, possibly off the UI thread, so hiding is
    // marshalled when required.
    if (InvokeRequired)
      Invoke(new Action(() =>
      {
        base.Hide();
      }));
    else
      Hide();
  }

  /// <summary>
  /// Envia solicitação de consulta
  /// </summary>
  private async Task Consulta(string user, string senha)
	{
		try
		{
			Usuario usuario = new() { UserName = user, Senha = senha };
			string descricao = "Consulta de usuário " + user;
			// Shown before sending: the answer, through SocketClient_OnReceive, may come before
			// the send returns. A false result means the request was not sent.
			lblResponse.Text = "Consultando usuário";
			if (!await SendToService(usuario, "ConsultaUsuario", descricao))
			{
				lblResponse.Text = "Não foi possível consultar usuário";
				return;
			}
		}
		catch (Exception ex)
		{
			Error(ex);
			lblResponse.Text = ex.Message;
		}
	}

	#endregion [ Privados, Métodos... ]

  #region [ Eventos (formulário) ... ]

  /// <summary>
  /// Evento de clique do botão OK
  /// </summary>
  /// <param name="sender">Em branco</param>
  /// <param name="e">Dados do evento</param>
  /// <exception cref="NotImplementedException">Nunca</exception>
  private async void btnOk_Click(object sender, EventArgs e)
	{
		// The button caption doubles as the form's mode: any caption other than "&Ok" means the
		// form was set up for logoff by DefineControles, so this branch clears the fields and sets
		// mainForm.Usuario to null.
		if (!btnOk.Text.Equals(ok))
		{
			// Caption de acesso: Logoff
			txtUser.Text = string.Empty;
			txtUser.Enabled = true;
			txtSenha.Text = string.Empty;
			txtSenha.Enabled = true;
			btnOk.Text = ok;
			// Logoff only clears the main window's user; the static Usuario keeps its last value.
			mainForm.Usuario = null;

			txtUser.Focus();
			lblResponse.Text = $"Usuário desconectado";
		}
		else if (string.IsNullOrEmpty(txtUser.Text))
		{
			// Caption de acesso: Login

			lblResponse.Text = $"Preencha usuário";
			txtUser.Focus();
		}
		else if (string.IsNullOrEmpty(txtSenha.Text))
		{
			// Caption de acesso: Login

			lblResponse.Text = $"Preencha senha";
			txtSenha.Focus();
		}
		else if (txtUser.Text == Usuario.UsuarioMaster.UserName && txtSenha.Text == Usuario.UsuarioMaster.Senha)
		{
			// Usuario master
			Usuario = Usuario.UsuarioMaster;
			// The master account is checked locally and never sent to the service.
			await AnalisaUser();
		}
		else
			await Consulta(txtUser.Text, txtSenha.Text);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

  private void InitializeComponent()
  {
    components = new Container();
    ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmLogin));
    txtUser = new MyTextBox();
    txtSenha = new MyTextBox();
    pictureBox1 = new PictureBox();
    btnOk = new MyButton();
    lblResponse = new MyLabel();
    ((ISupportInitialize)pictureBox1).BeginInit();
    SuspendLayout();
    btnClose.BackgroundImage = R.X;
    btnClose.FlatAppearance.BorderSize = 0;
    btnClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 64, 0);
    btnClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(140, 160, 177);
    btnClose.Location = new Point(326, 5);
    txtUser.BorderSize = 1f;
    txtUser.BorderStyle = BorderStyle.FixedSingle;
    txtUser.DisabledBorderColor = Color.Empty;
    txtUser.EnabledBorderColor = Color.FromArgb(140, 160, 177);
    txtUser.FocusedBorderColor = Color.FromArgb(0, 41, 81);
    txtUser.Location = new Point(81, 189);
    txtUser.Margin = new Padding(3, 4, 3, 4);
    txtUser.MaxLength = 32767;
    txtUser.Multiline = false;
    txtUser.Name = "txtUser";
    txtUser.Padding = new Padding(2);
    txtUser.PlaceholderText = "Usuário";
    txtUser.ReadOnly = false;
    txtUser.ScrollBars = ScrollBars.None;
    txtUser.Size = new Size(193, 30);
    txtUser.TabIndex = 2;
    txtUser.TextAlign = HorizontalAlignment.Center;
    txtUser.UseSystemPasswordChar = false;
    txtSenha.BorderSize = 1f;
    txtSenha.BorderStyle = BorderStyle.FixedSingle;
    txtSenha.DisabledBorderColor = Color.Empty;
    txtSenha.EnabledBorderColor = Color.FromArgb(140, 160, 177);
    txtSenha.FocusedBorderColor = Color.FromArgb(0, 41, 81);
    txtSenha.Location = new Point(81, 227);
    txtSenha.Margin = new Padding(3, 4, 3, 4);
    txtSenha.MaxLength = 32767;
    txtSenha.Multiline = false;
    txtSenha.Name = "txtSenha";
    txtSenha.Padding = new Padding(2);
    txtSenha.PlaceholderText = "Senha";
    txtSenha.ReadOnly = false;
    txtSenha.ScrollBars = ScrollBars.None;
    txtSenha.Size = new Size(193, 30);
    txtSenha.TabIndex = 3;
    txtSenha.TextAlign = HorizontalAlignment.Center;
    txtSenha.UseSystemPasswordChar = true;
    pictureBox1.BackgroundImage = (Image)componentResourceManager.GetObject("pictureBox1.BackgroundImage");
    pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
    pictureBox1.Location = new Point(81, 45);
    pictureBox1.Name = "pictureBox1";
    pictureBox1.Size = new Size(193, 137);
    pictureBox1.TabIndex = 12;
    pictureBox1.TabStop = false;
    btnOk.Location = new Point(113, 264);
    btnOk.MinimumSize = new Size(30, 30);
    btnOk.Name = "btnOk";
    btnOk.Size = new Size(121, 42);
    btnOk.TabIndex = 10;
    btnOk.Tag = "Habilita";
    btnOk.Text = ok;
    btnOk.UseVisualStyleBackColor = false;
    btnOk.Click += btnOk_Click;
    lblResponse.AlphaForDisabled = 50;
    lblResponse.BackColor = Color.Transparent;
    lblResponse.Dock = DockStyle.Bottom;
    lblResponse.Font = new Font("Roboto", 14F, FontStyle.Regular, GraphicsUnit.Point);
    lblResponse.HabilitaCalcularFonte = false;
    lblResponse.HabilitaDimensionar = false;
    lblResponse.Location = new Point(3, 339);
    lblResponse.MaximumFontSize = 72;
    lblResponse.MinimumFontSize = 4;
    lblResponse.MinimumSize = new Size(20, 10);
    lblResponse.Name = "lblResponse";
    lblResponse.Size = new Size(350, 34);
    lblResponse.TabIndex = 1002;
    lblResponse.TextAlign = ContentAlignment.MiddleCenter;
    lblResponse.VisibleEx = true;
    AcceptButton = btnOk;
    AutoScaleMode = AutoScaleMode.None;
    ClientSize = new Size(356, 377);
    Controls.Add(lblResponse);
    Controls.Add(pictureBox1);
    Controls.Add(btnOk);
    Controls.Add(txtUser);
    Controls.Add(txtSenha);
    Margin = new Padding(3, 4, 3, 4);
    Name = "frmLogin";
    Padding = new Padding(3, 4, 3, 4);
    StartPosition = FormStartPosition.CenterScreen;
    Text = "Login";
    MouseDown += Form_MouseDown;
    MouseMove += Form_MouseMove;
    MouseUp += Form_MouseUp;
    Controls.SetChildIndex(txtSenha, 0);
    Controls.SetChildIndex(txtUser, 0);
    Controls.SetChildIndex(btnOk, 0);
    Controls.SetChildIndex(pictureBox1, 0);
    Controls.SetChildIndex(btnClose, 0);
    Controls.SetChildIndex(lblResponse, 0);
    ((ISupportInitialize)pictureBox1).EndInit();
    ResumeLayout(false);
  }

  #endregion [ Eventos ... ]

}
