/*
 * Displays one aggregate discharge scale and turns operator clicks into commands for it. Assigning
 * Descarga runs OnDescargaChanged, which hides the control when there is no scale or it is not in
 * use, passes the scale to an open menu form, and maps the scale's flags to image indexes. The
 * image fields must be set before RefineComponents runs, because it uses them without null checks
 * to wire mouse forwarding and load the image pairs that those indexes select. The play and
 * vibrator clicks write the inverse of the current state to a CLP coil through
 * SelvatroForm.SendToService and log a warning if sending fails.
 */
using System.ComponentModel;

using Seldabex.Controls;
using Seldabex.Tools;

using Selvatro.Desktop.Entidades;
using Selvatro.Entidades;

using Selvatro.AlsaDex.Controls;
using Selvatro.AlsaDex.Controls.Controls;

namespace Selvatro.AlsaDex.Controls.Controls;

public class DescargaAgregadosBase : SelvatroUserControl, IDescargaControl
{
    /// <summary>
    /// Menu form kept between clicks; imgSet_Click builds a new one when it is null, has no handle
    /// or is disposed, and OnDescargaChanged passes the current scale to it while it is shown.
    /// </summary>
    protected frmDescargaMenu iu;
    #region Controles de layout
    protected MyPictureBox imgSimbolo;
    protected MyPictureBox imgBase;
    protected MyPictureBox imgStatus;
    protected MyPictureBox imgSet;
    protected MyPictureBox imgPlay;
    protected MyLabel lblPeso;
    protected MyLabel lblDescricao;
    protected MyPictureBox imgVibrador;
    #endregion Controles de layout

    protected BalancaExtensao descarga;
    /// <summary>
    /// Starts as Agregado, and RefineComponents sets it back to Agregado even if MaterialTipo was
    /// changed earlier.
    /// </summary>
    private TipoMaterial? tipoMaterial = TipoMaterial.Agregado;
    protected Esteira esteira;
    private bool PermiteMenu
    {
        get
        {
            bool PermiteMenu = true;
            // True only when a user exists and PermiteMenuAcionamentos equals true; a null user or
            // a null flag gives false.
            return PermiteMenu.Equals(SelvatroForm.User?.PermiteMenuAcionamentos);
        }
    }
    public virtual BalancaExtensao Descarga
    {
        get => descarga;
        // OnDescargaChanged runs on every assignment, even of the same instance, so reassigning
        // the value refreshes the display.
        set
        {
            descarga = value;
            OnDescargaChanged();
        }
    }
    public TipoMaterial? MaterialTipo
    {
        get => tipoMaterial;
        // Redraws the material symbol at once, so imgSimbolo must already exist when this is set.
        set { tipoMaterial = value; this.DefineSimboloMaterial(imgSimbolo); }
    }
    public Esteira Esteira
    {
        get => esteira;
        set
        {
            esteira = value;
            OnEsteiraChanged();
        }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public override string ControlName
    {
        get
        {
            // With no discharge the control's own Name is used, so a control without data still
            // has a name.
            if (Descarga != null)
            {
                return Descarga.ControlName;
            }
            else
            {
                return base.Name;
            }
        }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public override bool HabilitaDimensionar
    {
        // Resizing is always off; the setter ignores the given value and forces the base to false.
        get => false;
        set => base.HabilitaDimensionar = false;
    }

    public event EventHandler AlarmeDisparado;
    public DescargaAgregadosBase()
    {
        // Starts hidden; OnDescargaChanged can hide the control but does not show it.
        Visible = false;
        HabilitaArrastar = true;
        // Menu permission is checked again whenever SelvatroForm reports a change to its User
        // property.
        SelvatroForm.PropertyChanged += SelvatroForm_UserChanged;
    }
    protected virtual void RefineComponents()
    {
        var imagePath = "";

        #region Carrega componentes visuais

        // The base image covers the control, so its mouse events are passed on to let hover,
        // dragging and the control's own handlers work over it.
        imgBase.MouseHover += (s, e) => { OnMouseHover(e); };
        imgBase.MouseDown += (s, e) => { OnMouseDown(e); };
        imgBase.MouseLeave += (s, e) => { OnMouseLeave(e); };
        imgBase.MouseMove += (s, e) => { OnMouseMove(e); };
        imgBase.MouseUp += (s, e) => { OnMouseUp(e); };

        // Uses the control's context menu, so a right-click on the image opens the same menu.
        imgBase.ContextMenuStrip = ContextMenuStrip;

        imgVibrador.LocationChanged += ImgVibrador_LocationUpdated;

        #region Carrega imagens e adequa estilo de layout padrão
        tipoMaterial = TipoMaterial.Agregado;
        // Resets the material before loading its symbol, so the symbol shown is always the
        // aggregate one.
        this.CarregaSimboloMaterial(imgSimbolo);
        #endregion
        // Each picture box gets an image pair: index 0 and index 1 are chosen later by
        // OnDescargaChanged and HabilitaMenu. Image.FromFile throws if a file is missing.
        imgSet.ImageInsert(0, Image.FromFile(imagePath + "Imagens\\Botoes\\config.png"), "Atuação manual");
        imgSet.ImageInsert(1, Image.FromFile(imagePath + "Imagens\\Botoes\\config_inativo.png"), "Atuação manual não permitida");
        imgPlay.ImageInsert(0, Image.FromFile(imagePath + "Imagens\\Botoes\\play.png"), "Libera descarga");
        imgPlay.ImageInsert(1, Image.FromFile(imagePath + "Imagens\\Botoes\\pause.png"), "Pausa descarga");
        imgStatus.ImageInsert(0, Image.FromFile(imagePath + "Imagens\\Ícones de funcionamento animados\\funcionamento_nominal_pequeno.gif"), "Descarga em funcionamento");
        imgStatus.ImageInsert(1, Image.FromFile(imagePath + "Imagens\\Ícones de funcionamento estáticos\\funcionamento_nominal_estatico_pequeno.png"), "Descarga não acionada");
        imgVibrador.ImageInsert(0, Image.FromFile(imagePath + "Imagens\\Vibrador\\Vertical 1.png"), "Vibrador desligado");
        imgVibrador.ImageInsert(1, Image.FromFile(imagePath + "Imagens\\Vibrador\\VibradorVerticalAzul.gif"), "Vibrador ligado");
        imgVibrador.Visible = true;
        SelvatroForm.SetToolTip(lblPeso, "Indicador de peso");

        #endregion Carrega componentes visuais
    }

    private void ImgVibrador_LocationUpdated(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Places the vibrator at the base image's top-right in parent coordinates: with Left 10, Width
    /// 80 and a vibrator 20 wide, X = 70.
    /// </summary>
    private void PosicionaVibrador()
    {
        if (imgBase == null || imgVibrador == null)
        {
            return;
        }

        var X = imgBase.Left + imgBase.Width - imgVibrador.Width;
        var Y = imgBase.Top;
        imgVibrador.Location = new System.Drawing.Point(X, Y);

        imgVibrador.BringToFront();
    }
    /// <summary>
    /// Uses local coordinates: with a base width of 80 and a vibrator width of 20, left = 81 - 20 =
    /// 61 and top = 0. It returns early when X already matches, so the control is not moved again.
    /// </summary>
    private void ImgVibradorPosition()
    {
        // O vibrador deve aparecer na superfície direita da descarga
        var baseVisibleRightBoundary = imgBase.Width + 1; // extremidade direita da imgBase
        var desiredVibradorWidth = imgVibrador.Width; // largura desejada
        var desiredVibradorLeft = baseVisibleRightBoundary - desiredVibradorWidth;
        var desiredVibradorTop = 0;
        if (imgVibrador.Location.X == desiredVibradorLeft) return;
        var newPos = new XYHL { X = desiredVibradorLeft, Y = desiredVibradorTop, H = imgVibrador.Height, L = imgVibrador.Width };
        imgVibrador.Location = newPos.Location;
        imgVibrador.BringToFront();
    }
    public void SetVibradorPosition()
    {
    }
    private void SelvatroForm_UserChanged(object sender, PropertyChangedEventArgs e)
    {
        // The event can arrive before the handle exists or after disposal, and HabilitaMenu
        // changes imgSet, so those cases are ignored.
        if (!IsHandleCreated || IsDisposed)
        {
            return;
        }

        if (e.PropertyName == nameof(SelvatroForm.User))
        {
            HabilitaMenu(PermiteMenu);
        }
    }
    protected virtual void OnDescargaChanged()
    {
        // Without a scale the control is hidden and nothing else is updated.
        if (descarga?.Balanca == null)
        {
            if (Visible)
            {
                VisibleEx = false;
            }
            return;
        }
        // Anything other than true counts as not in use, so the control is hidden but the menu
        // form still receives the scale below.
        EmUso = (descarga.Balanca.EmUso).Equals(true);
        if (!EmUso)
        {
            if (Visible)
            {
                VisibleEx = false;
            }
        }

        // Runs before the visibility check, so an open menu is updated even while this control is
        // hidden.
        if (iu != null && iu.IsHandleCreated && iu.Visible)
        {
            iu.Descarga = descarga.Balanca;
        }

        // Everything after this only updates visuals, so it is skipped while the control is
        // hidden.
        if (!Visible)
        {
            return;
        }

        lblPeso.Text = descarga.Peso.ToString();
        SetVibradorPosition();
        if (descarga.Balanca.EmErro)
        {
            imgBase.ImageIndex = 1;
        }
        else
        {
            imgBase.ImageIndex = 0;
        }

        // Valvula selects the animated running icon (0) or the still icon (1).
        if (descarga.Balanca.Valvula)
        {
            imgStatus.ImageIndex = 0;
        }
        else
        {
            imgStatus.ImageIndex = 1;
        }

        // Vibrador
        if (!true.Equals(descarga.Balanca.UsaVibrador))
        {
            imgVibrador.VisibleEx = false;
        }
        else
        {
            if (!imgVibrador.Visible)
            {
                imgVibrador.VisibleEx = true;
            }
            if (descarga.Balanca.Vibrador)
            {
                imgVibrador.ImageIndex = 1;
            }
            else
            {
                imgVibrador.ImageIndex = 0;
            }
        }
        // Paused shows the play image (0, release). Not paused or unknown shows the pause image
        // (1).
        if (descarga.Balanca.Pausa != null)
        {
            if (descarga.Balanca.Pausa.Value)
            {
                imgPlay.ImageIndex = 0;
            }
            else
            {
                imgPlay.ImageIndex = 1;
            }
        }
        else
        {
            imgPlay.ImageIndex = 1;
        }
    }

    protected virtual void OnEsteiraChanged()
    {

    }
    protected virtual void HabilitaMenu(bool habilita)
    {
        // Index 1 is the inactive config image, which marks manual actuation as not allowed.
        imgSet.ImageIndex = !habilita ? 1 : 0;
    }
    protected virtual async void imgVibrador_Click(object sender, EventArgs e)
    {
        // A command is sent only when the discharge is in use, has a vibrator coil and a form is
        // available to send it.
        if (EmUso && descarga?.Balanca?.CoilVibradorUI != null && SelvatroForm != null)
        {
            // Comando (inverso do atual) de vibrador
            if (descarga.Balanca.EmErro && descarga.Balanca.AlarmesEmCurso != null)
            {
                // Está em alarme, não enviará comandos
            }
            else
            {
                // Writes the inverse of VibradorUI: if it is currently on, Valor is 0. Coil 120
                // gives Variavel "M120".
                var posicao = new CLPPosicao { Valor = descarga.Balanca.VibradorUI ? 0 : 1, Variavel = $"M{descarga.Balanca.CoilVibradorUI}" };
                var integrador = new Integrador { Action = Acao.Write, Type = typeof(CLPPosicao).AssemblyQualifiedName, ObjetoUtf8 = posicao.ToJsonUtf8(), Message = $"Comando de vibrador para {descarga.Balanca.Descricao}: {(posicao.Valor == 1 ? "acionar" : "desligar")}" };

                // The handler is async void, so a false result is reported only through the logged
                // warning.
                if (!await SelvatroForm.SendToService(integrador))
                {
                    SelvatroForm.RegistraEvento("Comando de vibrador não foi enviado", "imgVibrador_Click", MessageBoxIcon.Warning, 5000);
                }
            }
        }
    }
    protected virtual void imgSet_Click(object sender, MouseEventArgs e)
    {
        // A right-click returns so the context menu can open instead of the form.
        if (!EmUso || e.Button == MouseButtons.Right)
        {
            return;
        }
        if (!PermiteMenu)
        {
            return;
        }
        // The menu form receives the form's socket service, which is how the form sends its
        // commands.
        if (iu == null || !iu.IsHandleCreated || iu.IsDisposed)
        {
            iu = new frmDescargaMenu(SelvatroForm?.SocketClientService);
        }
        // The menu opens at the cursor's screen position.
        iu.SetDesktopLocation(Cursor.Position.X, Cursor.Position.Y);
        iu.Show();
    }
    protected virtual async void imgPlay_Click(object sender, EventArgs e)
    {
        if (EmUso && descarga?.Balanca?.CoilPausa != null && SelvatroForm != null)
        {
            // Comando (inverso do atual) de pausa
            if (descarga.Balanca.EmErro && descarga.Balanca.AlarmesEmCurso != null)
            {
                // Está em alarme, não enviará comandos de pausa/continuação
            }
            else
            {
                // Pausa true gives 0 (continue); false or null gives 1 (pause), so an unknown
                // state sends a pause.
                var posicao = new CLPPosicao { Valor = descarga.Balanca.Pausa == true ? 0 : 1, Variavel = $"M{descarga.Balanca.CoilPausa}" };
                var integrador = new Integrador { Action = Acao.Write, Type = typeof(CLPPosicao).AssemblyQualifiedName, ObjetoUtf8 = posicao.ToJsonUtf8(), Message = $"Comando para {descarga.Balanca.Descricao}: {(posicao.Valor == 1 ? "pausar" : "continuar")}" };

                // If sending fails the coil is not written, and a warning is logged with the
                // handler's name as its source.
                if (!await SelvatroForm.SendToService(integrador))
                {
                    SelvatroForm.RegistraEvento("Comando de pausa não foi enviado", "imgPlay_Click", MessageBoxIcon.Warning, 5000);
                }
            }
        }
    }
}
