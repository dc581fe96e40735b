/*
 * Shows one mixer as a WinForms tile and turns clicks on it into commands for the PLC. Assigning
 * Misturador stores the object, updates the caption, then redraws labels, the automatic switch and
 * image indexes from the mixer's current fields. The image lists those indexes select are filled
 * once from disk during construction. The pause button and the automatic switch each build a
 * CLPPosicao aimed at an "M" coil, wrap it in an Integrador update and send it through the hosting
 * form's SendToService, while the set and order buttons open child forms. EmUso ties the mixer's
 * in-use flag to the tile's visibility.
 */
using System;
using Seldabex.Tools;
using Seldabex.Controls;
using Selvatro.Entidades;
using Selvatro.Desktop.Entidades;
using Selvatro.AlsaDex.Controls.Forms;
using WinFormControls = System.Windows.Forms.Control;
using Selvatro.SocketClient;
using static Seldabex.Tools.Conversores;

namespace Selvatro.AlsaDex.Controls
{
  /// <summary>
  /// Controle para visual do misturador
  /// </summary>
  public class MixControl : SelvatroUserControl
  {
    /// <summary>
    /// Commands from the pause and automatic switches do not use this client; they go through
    /// SelvatroForm.SendToService.
    /// </summary>
    private ISocketClientService _socketClient;

    /// <summary>
    /// Misturador que esse controle representa
    /// </summary>
    public Misturador Misturador
    {
      get
      {
        return misturador;
      }
      set
      {
        misturador = value;
        //Só grava se for diferente, por isso o teste evitando loop infinito chamando propriedade no arquivo Designer
        if (!string.Equals(lblDescricao.Text, misturador?.Descricao)) lblDescricao.Text = misturador?.Descricao;
        // AtualizaSensores reads the field, so it must run after the assignment; it does nothing
        // while the control is hidden or the mixer is not in use, which leaves the previous values
        // on screen.
        AtualizaSensores();
      }
    }
    private Misturador misturador;

    /// <summary>
    /// Defini se o controle deve estar habilitado ou não
    /// </summary>
    public override bool EmUso
    {
      get
      {
        // A null mixer or an undefined in-use flag both read as false, which also makes
        // AtualizaSensores skip its refresh.
        return misturador?.EmUso ?? false;
      }
      set
      {
        // With no mixer, or a flag that already matches, only visibility is synced: hidden when
        // there is no mixer, otherwise shown according to value. A mixer whose flag is null
        // compares unequal, so it takes the path below and gets the flag written.
        if (misturador == null || value.Equals(misturador.EmUso))
        {
          VisibleEx = misturador != null && value;
          return;
        }

        misturador.EmUso = value;
        VisibleEx = value;
      }
    }

    [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden),
    System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never),
    System.ComponentModel.Browsable( false)]
    public override bool HabilitaDimensionar
    {
      get
      {
        // Resizing is locked off: the getter reports false, the setter passes false to the base
        // whatever is assigned, and the attributes keep the property out of the designer and its
        // serialized code.
        return false;
      }
      set
      {
        base.HabilitaDimensionar = false;
      }
    }

    /// <summary>
    /// Reused between clicks on the set button; ImgSet_Click recreates it when it is null, has no
    /// handle or has been disposed.
    /// </summary>
    private frmMisturadorMenu menuForm;

    private IMainForm _mainForm;

    #region Construtores
    public MixControl( IMainForm mainForm, ISocketClientService socketClient )
    {
      // The controls must exist before RefineComponents reparents them and attaches images and
      // handlers.
      InitializeComponent();

      TabStop = true;

      RefineComponents();

      // Runs once: it is attached to Load below and detaches itself on its first call. It relies
      // on frmAbreComporta, which the constructor assigns before Load can fire.
      void MixControl_VisibleChanged( object sender, EventArgs e )
      {
        Load -= MixControl_VisibleChanged;

        global::Selvatro.AlsaDex.Controls.SelvatroForm.SetToolTip( chkAutomatico, "Ativa/Desativa modo de início automático" );
        global::Selvatro.AlsaDex.Controls.SelvatroForm.SetToolTip( lblCiclo, "Repetição atual de traço" );
        global::Selvatro.AlsaDex.Controls.SelvatroForm.SetToolTip( lblTempo1, "Tempo de primeira mistura" );
        global::Selvatro.AlsaDex.Controls.SelvatroForm.SetToolTip( lblTempo2, "Tempo de segunda mistura" );
        global::Selvatro.AlsaDex.Controls.SelvatroForm.SetToolTip( lblTempo3, "Tempo de comporta aberta" );
        global::Selvatro.AlsaDex.Controls.SelvatroForm.SetToolTip( lblLevel, "Nível de mistura no pulmão" );

        //Carrego os forms filhos para deixar mais rápido o controle
        frmAbreComporta.Show();
        frmAbreComporta.Hide();
      }

      Load += MixControl_VisibleChanged;

      _socketClient = socketClient;

      _mainForm = mainForm;

      // The open-gate form gets the same socket client and main form; AtualizaSensores hands it
      // each refreshed mixer through TrataMisturador.
      frmAbreComporta = new Forms.frmMisturadorAbreComporta( _socketClient, _mainForm );
    }

    private readonly Forms.frmMisturadorAbreComporta frmAbreComporta;
    #endregion

    private void RefineComponents()
    {
      #region Devido a problemas com cor de fundo, passo os controles para imagem ser parent
      lblCiclo.Parent = imgBase;
      lblTempo1.Parent = imgBase;
      lblTempo2.Parent = imgBase;
      lblTempo3.Parent = imgBase;
      lblLevel.Parent = imgBase;
      chkAutomatico.Parent = imgBase;
      #endregion

      TabStop = true; //Se o valor do usuário for false, esse valor não vai ser alterado pela propriedade designer que chama InitializeComponent()

      //Esso para não ser necessário calcular área de click exata do controle
      imgBase.MouseHover += ( s, e ) => OnMouseHover( e );
      imgBase.MouseDown += ( s, e ) => OnMouseDown( e );
      imgBase.MouseLeave += ( s, e ) => OnMouseLeave( e );
      imgBase.MouseMove += ( s, e ) => OnMouseMove( e );
      imgBase.MouseUp += ( s, e ) => OnMouseUp( e );
      imgBase.PreviewKeyDown += ( s, e ) => OnKeyDown( new System.Windows.Forms.KeyEventArgs( e.KeyData ) );
      imgBase.ContextMenuStrip = ContextMenuStrip;

      string path = string.Empty;
      // Without the base image the method returns here, so none of the later images are loaded and
      // the pause, order and set buttons get no click handler.
      if( !FileTools.ArquivoExiste( path + @"Imagens\Misturador\Misturador.png" ) ) return;
      var img = System.Drawing.Image.FromFile( path + @"Imagens\Misturador\Misturador.png" );
      // Slot numbers matter: AtualizaSensores picks 0 when the gate is closed and 1 when it is
      // open.
      imgBase.ImageInsert( 0, img, "Misturador" );

      img = System.Drawing.Image.FromFile( path + @"Imagens\Misturador\Misturador Comporta Aberta.png" );
      imgBase.ImageInsert( 1, img, "Misturador com comporta aberta" );


      img = System.Drawing.Image.FromFile( path + @"Imagens\Misturador\Misturador Erro.png" );
      imgBase.ImageInsert( 2, img, "Misturador em erro" );

      img = System.Drawing.Image.FromFile( path + @"Imagens\Misturador\Misturador Comporta Aberta Erro.png" );
      imgBase.ImageInsert( 3, img, "Misturador aberto em erro" );
      #region Botão para Set
      img = System.Drawing.Image.FromFile( path + @"Imagens\Botoes\config.png" );
      imgSet.ImageInsert( 0, img, "Ações manuais" );
      img = System.Drawing.Image.FromFile( path + @"Imagens\Botoes\config_inativo.png" );
      // While imgSet shows index 1, ImgSet_Click ignores clicks.
      imgSet.ImageInsert( 1, img, "Ações manuais não permitidas" );
      #endregion

      #region Status
      img = System.Drawing.Image.FromFile( path + @"Imagens\Ícones de funcionamento estáticos\funcionamento_nominal_estatico_pequeno.png" );
      // AtualizaSensores shows 1 only when Ligado is true; false or null shows 0.
      imgStatus.ImageInsert( 0, img, "Parado" );

      img = System.Drawing.Image.FromFile( path + @"Imagens\Ícones de funcionamento animados\funcionamento_nominal_pequeno.gif" );
      imgStatus.ImageInsert( 1, img, "Em operação" );
      #endregion

      #region Pausa
      img = System.Drawing.Image.FromFile( path + @"Imagens\Botoes\play.png" );
      // AtualizaSensores shows index 0 (play) while the mixer is paused and 1 (pause) otherwise.
      imgPause.ImageInsert( 0, img, "Continua mistura" );

      img = System.Drawing.Image.FromFile( path + @"Imagens\Botoes\pause.png" );
      imgPause.ImageInsert( 1, img, "Pausa mistura" );
      #endregion
      #region Pedidos
      img = System.Drawing.Image.FromFile( path + @"Imagens\Botoes\Mais.png" );
      imgPedidos.ImageInsert( 0, img, "Pedido de produção" );
      // The order button has a single image, so its index is fixed here rather than in
      // AtualizaSensores.
      imgPedidos.ImageIndex = 0;
      #endregion

      imgPause.Click += ImgPause_Click;
      imgPedidos.Click += ImgPedidos_Click;
      imgSet.MouseClick += ImgSet_Click;
    }

    private void ImgSet_Click( object sender, System.Windows.Forms.MouseEventArgs e )
    {
      // Ignores the click when the mixer is missing, its use is undefined or off, on a
      // right-button click, or while the set icon shows its inactive image.
      if( misturador == null || //Se não tem ou se ele não faz mais parte do traço atual
        misturador?.EmUso == null || //Sem definição se deve usar ou não
        misturador?.EmUso == false || //Se o mexedor está marcado para não uso
        e.Button == System.Windows.Forms.MouseButtons.Right || //Click com o botão direito
        imgSet.ImageIndex == 1 )
      {
        return;
      }
      if( menuForm == null || !menuForm.IsHandleCreated || menuForm.IsDisposed )//Se foi descartado ou não foi criado
      {
        // The menu takes its socket client from the hosting SelvatroForm, not the one passed to
        // this control's constructor.
        menuForm = new frmMisturadorMenu( SelvatroForm?.SocketClientService );
      }
      // Reassigned on every open, so a reused menu gets the mixer currently bound to this tile.
      menuForm.Misturador = misturador;

      // The menu's corner is placed at the cursor's screen position.
      menuForm.SetDesktopLocation( System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y );

      menuForm.Show();
    }

    private void ImgPedidos_Click( object sender, EventArgs e )
    {
      if( _socketClient == null ||
        _mainForm == null ||
        misturador == null ) return;

      // A new order form is created on every click, receiving the same client, main form and
      // mixer.
      var auxform = new frmMisturadorPedido( _socketClient, _mainForm, misturador );

      auxform.Show();
    }

    private async void ImgPause_Click( object sender, EventArgs e )
    {
      // Nothing is sent while the mixer's use is undefined or off, it has no pause coil, there is
      // no hosting form, or it is in error.
      if( //Se não tem dado ainda ou se ele não faz mais parte do traço atual
        misturador?.EmUso == null ||
        misturador?.EmUso == false||
        misturador?.CoilPausa == null ||
        SelvatroForm == null || //Sem serviço para consulta
        misturador.EmErro ) //Em erro
      {
        return;
      }

      //Aciona a comporta do misturador
      var comando = new CLPPosicao()
      {
        Valor = true.Equals( misturador.Pausa ) ? 0 : 1,
        Variavel = $"M{misturador.CoilPausa}"
      };
      // Valor toggles the current state: with Pausa true and CoilPausa 12 the command writes 0 to
      // "M12" and the message reads "continuar"; with Pausa false or null it writes 1 and reads
      // "pausar".
      Integrador integrador = new Integrador
      {
        Action = Acao.Atualizar,
        Type = typeof( CLPPosicao ).AssemblyQualifiedName,
        ObjetoUtf8 = comando.ToJsonUtf8(),
        Message = $"Comando para {misturador.Descricao}: {( comando.Valor == 1 ? "pausar" : "continuar")}"
      };

      // A failed send only logs a warning that disappears after 5000 ms; the pause icon is not
      // changed here and follows the next refresh.
      if( !await SelvatroForm.SendToService( integrador, notificacao: false ) )
        SelvatroForm.RegistraEvento( "Comando de pausa não foi enviado", nameof( ImgPause_Click ), icon: System.Windows.Forms.MessageBoxIcon.Warning, milisecondsToDisapear: 5000 );
    }

    #region Atualização das variáveis
    /// <summary>
    /// The cycle label is filled only when RepeticaoAtual is set and the main form's EmProducao
    /// value equals the decimal 1. If Repeticoes is set, it pairs RepeticaoAtual with
    /// RepeticoesCLP, so 3 and 5 give "3 / 5"; otherwise it shows RepeticaoAtual alone. Null
    /// timings leave their labels blank.
    /// </summary>
    private void AtualizaSensores()
    {
      if( misturador == null || //O misturador não existe mais (foi descartado, etc)
        !Visible || //O controle não está mais visível
        !EmUso ) //O misturador saiu de intervale em uso, então faz desse controle estar não visível e usado
        return;

      ///Sensores básicos
      lblCiclo.Text = misturador.RepeticaoAtual != null &&
        Decimal.One.Equals( _mainForm?.CLPVariaveisGerais?.EmProducao?.Valor )
        ? ( misturador.Repeticoes != null
          ? $"{misturador.RepeticaoAtual} / {misturador.RepeticoesCLP}"
          : misturador.RepeticaoAtual.ToString() )
        : string.Empty;
      lblTempo3.Text = misturador.TempoComportaAberta?.ToString();
      lblTempo1.Text = misturador.TempoMisturaInicial?.ToString();
      lblTempo2.Text = misturador.TempoMisturaFinal?.ToString();

      // A null ComportaFechada counts as open and selects image 1.
      imgBase.ImageIndex = misturador.ComportaFechada.GetValueOrDefault() ? 0 : 1;
      // The switch is shown only for mixers with an automatic coil. Its checked state is
      // overwritten on each refresh, so it follows RepeticaoAutomatica rather than the last click.
      if( misturador.CoilAutomatico != null )
      {
        if( !chkAutomatico.Visible ) chkAutomatico.VisibleEx = true;

        chkAutomatico.Checked = misturador.RepeticaoAutomatica ?? false;
      }
      else if( chkAutomatico.Visible ) chkAutomatico.VisibleEx = false;

      imgStatus.ImageIndex = ( true.Equals( misturador.Ligado ) ) ? 1 : 0;

      // The gate form receives the mixer on every refresh, whether or not it is on screen.
      frmAbreComporta.TrataMisturador( misturador );

      imgPause.ImageIndex = ( true.Equals( misturador.Pausa ) ) ? 0 : 1;

      // Full takes precedence when both flags are true; with neither set the label is empty.
      if( true.Equals( misturador.PulmaoCheio ) )
        lblLevel.Text = "CHEIO";
      else if( true.Equals( misturador.PulmaoVazio ) )
        lblLevel.Text = "VAZIO";
      else
        lblLevel.Text = string.Empty;
    }
    #endregion

    #region Altera uso do automático
    private async void chkAutomatico_MouseClick( object sender, System.Windows.Forms.MouseEventArgs e )
    {
      if (misturador == null || //Se não tem ou se ele não faz mais parte do traço atual
        misturador?.CoilAutomatico == null ||
        SelvatroForm == null ) //Sem serviço para consulta
        return;

      //Aciona/Desaciona a reicício automático
      var comando = new CLPPosicao()
      {
        Valor = ( chkAutomatico.Checked ) ? 1 : 0
      };
      // The coil number is prefixed with "M", so coil 7 gives "M7"; Valor is the switch's Checked
      // state when the click event is raised, 1 to enable and 0 to disable.
      comando.Variavel = $"M{misturador.CoilAutomatico}";
      Integrador integrador = new Integrador
      {
        Action = Acao.Atualizar,
        Type = typeof( CLPPosicao ).AssemblyQualifiedName,
        ObjetoUtf8 = comando.ToJsonUtf8(),
        Message = $"Comando para {misturador.Descricao}: {( comando.Valor == 1 ? "ativar" : "desativar")} modo automático"
      };

      // On failure the text goes to SelvatroForm.Message and to a modal MyMessageBox; the switch
      // is not reverted here, and the next AtualizaSensores resets it from RepeticaoAutomatica.
      if( !await SelvatroForm.SendToService( integrador, notificacao: false ) )
      {
        string msg = $"Comando de alteração do modo automático do misturador não foi enviado";
        SelvatroForm.Message( msg );
        MyMessageBox.Show( msg );
      }
    }
    #endregion

    #region Designer
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel pnlLateral;
    private MyPictureBox imgPause;
    private MyPictureBox imgSet;
    private MyPictureBox imgStatus;
    private MyPictureBox imgBase;
    private SelvatroCheckBox chkAutomatico;
    private MyLabel lblCiclo;
    private MyLabel lblTempo1;
    private MyLabel lblTempo2;
    private MyLabel lblTempo3;
    private MyPictureBox imgPedidos;
    private MyLabel lblDescricao;
    private MyLabel lblLevel;

    /// <summary>
    /// Disposes the designer's component container, then lets the base class finish disposal.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Layout: a 32-pixel panel docked left stacks the status, set, pause and order icons from top
    /// to bottom. imgBase sits to its right holding the labels and the switch, and the caption is
    /// docked at the bottom. This is also where chkAutomatico.MouseClick is wired.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MixControl ) );
      pnlLateral = new System.Windows.Forms.Panel();
      imgPedidos = new MyPictureBox();
      imgPause = new MyPictureBox();
      imgSet = new MyPictureBox();
      imgStatus = new MyPictureBox();
      imgBase = new MyPictureBox();
      chkAutomatico = new SelvatroCheckBox();
      lblCiclo = new MyLabel();
      lblTempo1 = new MyLabel();
      lblTempo2 = new MyLabel();
      lblTempo3 = new MyLabel();
      lblLevel = new MyLabel();
      lblDescricao = new MyLabel();
      pnlLateral.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)imgPedidos ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)imgPause ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)imgSet ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)imgStatus ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)imgBase ).BeginInit();
      imgBase.SuspendLayout();
      SuspendLayout();
      // 
      // pnlLateral
      // 
      pnlLateral.Controls.Add( imgPedidos );
      pnlLateral.Controls.Add( imgPause );
      pnlLateral.Controls.Add( imgSet );
      pnlLateral.Controls.Add( imgStatus );
      pnlLateral.Dock = System.Windows.Forms.DockStyle.Left;
      pnlLateral.Location = new System.Drawing.Point( 3, 3 );
      pnlLateral.Margin = new System.Windows.Forms.Padding( 5 );
      pnlLateral.Name = "pnlLateral";
      pnlLateral.Size = new System.Drawing.Size( 32, 185 );
      pnlLateral.TabIndex = 14;
      // 
      // imgPedidos
      // 
      imgPedidos.Alpha = 255;
      imgPedidos.BackColor = System.Drawing.Color.Transparent;
      imgPedidos.BackgroundImage = (System.Drawing.Image)resources.GetObject( "imgPedidos.BackgroundImage" );
      imgPedidos.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      imgPedidos.HabilitaDimensionar = false;
      imgPedidos.Image = (System.Drawing.Image)resources.GetObject( "imgPedidos.Image" );
      imgPedidos.ImageIndex = null;
      imgPedidos.Imagens = null;
      imgPedidos.Location = new System.Drawing.Point( 1, 128 );
      imgPedidos.Margin = new System.Windows.Forms.Padding( 5 );
      imgPedidos.MaximumFontSize = 72;
      imgPedidos.MinimumFontSize = 4;
      imgPedidos.Name = "imgPedidos";
      imgPedidos.Size = new System.Drawing.Size( 30, 30 );
      imgPedidos.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      imgPedidos.TabIndex = 17;
      imgPedidos.TabStop = false;
      imgPedidos.TextLocation = new System.Drawing.Point( 0, 0 );
      imgPedidos.TextShow = false;
      imgPedidos.VisibleEx = true;
      // 
      // imgPause
      // 
      imgPause.Alpha = 255;
      imgPause.BackColor = System.Drawing.Color.Transparent;
      imgPause.BackgroundImage = (System.Drawing.Image)resources.GetObject( "imgPause.BackgroundImage" );
      imgPause.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      imgPause.HabilitaDimensionar = false;
      imgPause.Image = (System.Drawing.Image)resources.GetObject( "imgPause.Image" );
      imgPause.ImageIndex = null;
      imgPause.Imagens = null;
      imgPause.Location = new System.Drawing.Point( 1, 75 );
      imgPause.Margin = new System.Windows.Forms.Padding( 5 );
      imgPause.MaximumFontSize = 72;
      imgPause.MinimumFontSize = 4;
      imgPause.Name = "imgPause";
      imgPause.Size = new System.Drawing.Size( 30, 30 );
      imgPause.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      imgPause.TabIndex = 16;
      imgPause.TabStop = false;
      imgPause.TextLocation = new System.Drawing.Point( 0, 0 );
      imgPause.TextShow = false;
      imgPause.VisibleEx = true;
      // 
      // imgSet
      // 
      imgSet.Alpha = 255;
      imgSet.BackColor = System.Drawing.Color.Transparent;
      imgSet.BackgroundImage = (System.Drawing.Image)resources.GetObject( "imgSet.BackgroundImage" );
      imgSet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      imgSet.HabilitaDimensionar = false;
      imgSet.Image = (System.Drawing.Image)resources.GetObject( "imgSet.Image" );
      imgSet.ImageIndex = null;
      imgSet.Imagens = null;
      imgSet.Location = new System.Drawing.Point( 1, 39 );
      imgSet.Margin = new System.Windows.Forms.Padding( 5 );
      imgSet.MaximumFontSize = 72;
      imgSet.MinimumFontSize = 4;
      imgSet.Name = "imgSet";
      imgSet.Size = new System.Drawing.Size( 30, 30 );
      imgSet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      imgSet.TabIndex = 15;
      imgSet.TabStop = false;
      imgSet.TextLocation = new System.Drawing.Point( 0, 0 );
      imgSet.TextShow = false;
      imgSet.VisibleEx = true;
      // 
      // imgStatus
      // 
      imgStatus.Alpha = 255;
      imgStatus.BackColor = System.Drawing.Color.Transparent;
      imgStatus.BackgroundImage = (System.Drawing.Image)resources.GetObject( "imgStatus.BackgroundImage" );
      imgStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      imgStatus.HabilitaDimensionar = false;
      imgStatus.Image = (System.Drawing.Image)resources.GetObject( "imgStatus.Image" );
      imgStatus.ImageIndex = null;
      imgStatus.Imagens = null;
      imgStatus.Location = new System.Drawing.Point( 1, 3 );
      imgStatus.Margin = new System.Windows.Forms.Padding( 5 );
      imgStatus.MaximumFontSize = 72;
      imgStatus.MinimumFontSize = 4;
      imgStatus.Name = "imgStatus";
      imgStatus.Size = new System.Drawing.Size( 30, 30 );
      imgStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      imgStatus.TabIndex = 13;
      imgStatus.TabStop = false;
      imgStatus.TextLocation = new System.Drawing.Point( 0, 0 );
      imgStatus.TextShow = false;
      imgStatus.VisibleEx = true;
      // 
      // imgBase
      // 
      imgBase.Alpha = 255;
      imgBase.BackColor = System.Drawing.Color.Transparent;
      imgBase.BackgroundImage = (System.Drawing.Image)resources.GetObject( "imgBase.BackgroundImage" );
      imgBase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      imgBase.Controls.Add( chkAutomatico );
      imgBase.Controls.Add( lblCiclo );
      imgBase.Controls.Add( lblTempo1 );
      imgBase.Controls.Add( lblTempo2 );
      imgBase.Controls.Add( lblTempo3 );
      imgBase.Controls.Add( lblLevel );
      imgBase.HabilitaDimensionar = false;
      imgBase.Image = (System.Drawing.Image)resources.GetObject( "imgBase.Image" );
      imgBase.ImageIndex = null;
      imgBase.Imagens = null;
      imgBase.Location = new System.Drawing.Point( 35, 3 );
      imgBase.Margin = new System.Windows.Forms.Padding( 5 );
      imgBase.MaximumFontSize = 72;
      imgBase.MinimumFontSize = 4;
      imgBase.Name = "imgBase";
      imgBase.Size = new System.Drawing.Size( 179, 161 );
      imgBase.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      imgBase.TabIndex = 15;
      imgBase.TabStop = false;
      imgBase.TextLocation = new System.Drawing.Point( 0, 0 );
      imgBase.TextShow = false;
      imgBase.VisibleEx = true;
      // 
      // chkAutomatico
      // 
      chkAutomatico.Checked = true;
      chkAutomatico.CheckState = System.Windows.Forms.CheckState.Checked;
      chkAutomatico.Location = new System.Drawing.Point( 13, 5 );
      chkAutomatico.Margin = new System.Windows.Forms.Padding( 5 );
      chkAutomatico.MinimumSize = new System.Drawing.Size( 30, 20 );
      chkAutomatico.Name = "chkAutomatico";
      chkAutomatico.OffToggleColor = System.Drawing.Color.White;
      chkAutomatico.OnToggleColor = System.Drawing.Color.FromArgb( 100, 221, 23 );
      chkAutomatico.Size = new System.Drawing.Size( 46, 27 );
      chkAutomatico.SliderColor = System.Drawing.Color.FromArgb( 225, 212, 249 );
      chkAutomatico.TabIndex = 17;
      chkAutomatico.Text = "Automático";
      chkAutomatico.UseVisualStyleBackColor = true;
      chkAutomatico.MouseClick += chkAutomatico_MouseClick;
      // 
      // lblCiclo
      // 
      lblCiclo.AlphaForDisabled = 50;
      lblCiclo.BackColor = System.Drawing.Color.Transparent;
      lblCiclo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      lblCiclo.ForeColor = System.Drawing.Color.White;
      lblCiclo.HabilitaCalcularFonte = false;
      lblCiclo.HabilitaDimensionar = false;
      lblCiclo.Location = new System.Drawing.Point( 7, 37 );
      lblCiclo.Margin = new System.Windows.Forms.Padding( 0, 5, 0, 5 );
      lblCiclo.MaximumFontSize = 72;
      lblCiclo.MinimumFontSize = 4;
      lblCiclo.MinimumSize = new System.Drawing.Size( 10, 10 );
      lblCiclo.Name = "lblCiclo";
      lblCiclo.Size = new System.Drawing.Size( 74, 25 );
      lblCiclo.TabIndex = 16;
      lblCiclo.Text = "123";
      lblCiclo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblTempo1
      // 
      lblTempo1.AlphaForDisabled = 50;
      lblTempo1.BackColor = System.Drawing.Color.Transparent;
      lblTempo1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      lblTempo1.ForeColor = System.Drawing.Color.White;
      lblTempo1.HabilitaCalcularFonte = false;
      lblTempo1.HabilitaDimensionar = false;
      lblTempo1.Location = new System.Drawing.Point( 13, 69 );
      lblTempo1.Margin = new System.Windows.Forms.Padding( 0, 3, 0, 3 );
      lblTempo1.MaximumFontSize = 72;
      lblTempo1.MinimumFontSize = 4;
      lblTempo1.MinimumSize = new System.Drawing.Size( 20, 10 );
      lblTempo1.Name = "lblTempo1";
      lblTempo1.Size = new System.Drawing.Size( 63, 27 );
      lblTempo1.TabIndex = 16;
      lblTempo1.Text = "01:23";
      lblTempo1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblTempo2
      // 
      lblTempo2.AlphaForDisabled = 50;
      lblTempo2.BackColor = System.Drawing.Color.Transparent;
      lblTempo2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      lblTempo2.ForeColor = System.Drawing.Color.White;
      lblTempo2.HabilitaCalcularFonte = false;
      lblTempo2.HabilitaDimensionar = false;
      lblTempo2.Location = new System.Drawing.Point( 13, 101 );
      lblTempo2.Margin = new System.Windows.Forms.Padding( 0, 3, 0, 3 );
      lblTempo2.MaximumFontSize = 72;
      lblTempo2.MinimumFontSize = 4;
      lblTempo2.MinimumSize = new System.Drawing.Size( 20, 10 );
      lblTempo2.Name = "lblTempo2";
      lblTempo2.Size = new System.Drawing.Size( 63, 27 );
      lblTempo2.TabIndex = 17;
      lblTempo2.Text = "01:23";
      lblTempo2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblTempo3
      // 
      lblTempo3.AlphaForDisabled = 50;
      lblTempo3.BackColor = System.Drawing.Color.Transparent;
      lblTempo3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      lblTempo3.ForeColor = System.Drawing.Color.White;
      lblTempo3.HabilitaCalcularFonte = false;
      lblTempo3.HabilitaDimensionar = false;
      lblTempo3.Location = new System.Drawing.Point( 13, 132 );
      lblTempo3.Margin = new System.Windows.Forms.Padding( 0, 3, 0, 3 );
      lblTempo3.MaximumFontSize = 72;
      lblTempo3.MinimumFontSize = 4;
      lblTempo3.MinimumSize = new System.Drawing.Size( 20, 10 );
      lblTempo3.Name = "lblTempo3";
      lblTempo3.Size = new System.Drawing.Size( 63, 27 );
      lblTempo3.TabIndex = 18;
      lblTempo3.Text = "01:23";
      lblTempo3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblLevel
      // 
      lblLevel.AlphaForDisabled = 50;
      lblLevel.BackColor = System.Drawing.Color.Transparent;
      lblLevel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      lblLevel.Font = new System.Drawing.Font( "Roboto", 19F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
      lblLevel.ForeColor = System.Drawing.Color.White;
      lblLevel.HabilitaCalcularFonte = false;
      lblLevel.HabilitaDimensionar = false;
      lblLevel.Location = new System.Drawing.Point( 93, 75 );
      lblLevel.Margin = new System.Windows.Forms.Padding( 0, 3, 0, 3 );
      lblLevel.MaximumFontSize = 72;
      lblLevel.MinimumFontSize = 4;
      lblLevel.MinimumSize = new System.Drawing.Size( 20, 10 );
      lblLevel.Name = "lblLevel";
      lblLevel.Size = new System.Drawing.Size( 65, 27 );
      lblLevel.TabIndex = 17;
      lblLevel.Text = "CHEIO";
      lblLevel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblDescricao
      // 
      lblDescricao.AlphaForDisabled = 50;
      lblDescricao.BackColor = System.Drawing.Color.Transparent;
      lblDescricao.Dock = System.Windows.Forms.DockStyle.Bottom;
      lblDescricao.HabilitaCalcularFonte = false;
      lblDescricao.HabilitaDimensionar = false;
      lblDescricao.Location = new System.Drawing.Point( 35, 166 );
      lblDescricao.MaximumFontSize = 72;
      lblDescricao.MinimumFontSize = 4;
      lblDescricao.MinimumSize = new System.Drawing.Size( 20, 10 );
      lblDescricao.Name = "lblDescricao";
      lblDescricao.Size = new System.Drawing.Size( 179, 22 );
      lblDescricao.TabIndex = 16;
      lblDescricao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // MixControl
      // 
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      BackColor = System.Drawing.Color.Transparent;
      BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      Controls.Add( lblDescricao );
      Controls.Add( imgBase );
      Controls.Add( pnlLateral );
      Font = new System.Drawing.Font( "Roboto", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
      Margin = new System.Windows.Forms.Padding( 5 );
      Name = "MixControl";
      Size = new System.Drawing.Size( 217, 191 );
      pnlLateral.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)imgPedidos ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)imgPause ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)imgSet ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)imgStatus ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)imgBase ).EndInit();
      imgBase.ResumeLayout( false );
      ResumeLayout( false );
    }
    #endregion
  }
}
