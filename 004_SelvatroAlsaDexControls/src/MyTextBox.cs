using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Seldabex.Controls;

namespace Selvatro.AlsaDex.Controls;

/// <summary>
/// Controle de TextBox personalizado.
/// </summary>
public class MyTextBox : Panel, IText, IEnabled, ITag
{
    /// <summary>
    /// Last colour chosen by OnPaint; every paint overwrites it from the enabled, read-only and
    /// focused state, so setting it elsewhere has no lasting effect.
    /// </summary>
    private Color borderColor;

    /// <summary>
    /// Set by both Enter/Leave and GotFocus/LostFocus so the border tracks focus whether it lands
    /// on the panel or on the inner text box.
    /// </summary>
    private bool focused;

    /// <summary>
    /// Becomes true once any site is assigned and is never reset, even when the site is later set
    /// to null.
    /// </summary>
    private bool isDesignTime;

    private bool init;

    private TextBox txt;

    /// <summary>
    /// Raised from OnTextChanged, which the inner text box's TextChanged feeds, so subscribers see
    /// typing in the inner box with this control as sender.
    /// </summary>
    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    public event EventHandler? TextChanged;

    /// <summary>
    /// Evento quando o objeto perde o foco.
    /// </summary>
    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    public new event EventHandler Leave
    {
        // Leave, DoubleClick, MouseDoubleClick and KeyPress handlers are attached to the inner
        // text box, so the sender they receive is that box, not this panel.
        add
        {
            txt.Leave += value;
        }
        remove
        {
            txt.Leave -= value;
        }
    }

    /// <summary>
    /// Evento quando o usuario clica 2 vezes no botao do mouse.
    /// </summary>
    public new event EventHandler DoubleClick
    {
        add
        {
            txt.DoubleClick += value;
        }
        remove
        {
            txt.DoubleClick -= value;
        }
    }

    /// <summary>
    /// Evento quando o usuario clica 2 vezes no botao do mouse.
    /// </summary>
    public new event MouseEventHandler MouseDoubleClick
    {
        add
        {
            txt.MouseDoubleClick += value;
        }
        remove
        {
            txt.MouseDoubleClick -= value;
        }
    }

    /// <summary>
    /// Evento quando o usuario pressionar algum botão.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new event KeyPressEventHandler? KeyPress
    {
        add
        {
            txt.KeyPress += value;
        }
        remove
        {
            txt.KeyPress -= value;
        }
    }

    /// <summary>
    /// Habilita o arraste da janela mesmo clicando no componente.
    /// </summary>
    private bool _enableDrag = true;

    /// <summary>
    /// Obtém ou define a espessura da borda do componente
    /// </summary>
    private float borderSize = 1.0f;

    /// <summary>
    /// Initializes a new instance of the <see cref="MyTextBox" /> class.
    /// </summary>
    public MyTextBox()
        : base()
    {
        // Double buffering plus the styles in Initialize keep the full-window clear in OnPaint
        // from flickering.
        DoubleBuffered = true;
        // The 2-pixel padding keeps the docked text box off the border that OnPaint draws at the
        // client edge.
        Padding = new Padding(2);
        BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

        BorderSize = 1f;

        EnabledBorderColor = IMyControl.AzulTexto;
        DisabledBorderColor = SystemColors.InactiveBorder;
        FocusedBorderColor = IMyControl.AzulBase;
        // Starting colour only; OnPaint reassigns it before every border draw.
        borderColor = IMyControl.AzulTexto;

        this.txt = new TextBox();
        // With AutoSize off the inner box can fill the panel's height; with it on, a single-line
        // box keeps its font height.
        txt.AutoSize = false;
        txt.BorderStyle = System.Windows.Forms.BorderStyle.None;
        txt.Dock = System.Windows.Forms.DockStyle.Fill;
        // Forwarding here means a Text set on this control, which goes straight to the inner box,
        // still raises this control's TextChanged.
        txt.TextChanged += (object? s, EventArgs e) => OnTextChanged(e);
        // Focus leaving the inner box calls this control's OnLeave, which clears the focus flag
        // and repaints the border.
        txt.Leave += (object? s, EventArgs e) => OnLeave(e);
        txt.MouseDoubleClick += (object? s, MouseEventArgs e) =>
        {
            // Raised through the panel's base handler so MouseDoubleClick fires for the panel as
            // well as for the inner box.
            base.OnMouseDoubleClick(e);
        };

        Initialize();

        Controls.Add(this.txt);

        // The site is assigned after the constructor, so this check only sees the value set by an
        // earlier assignment.
        if (isDesignTime is true)
        {
            Text = "myTextBox";
        }

        Invalidate();
    }

    /// <summary>
    /// Inicializar o componente.
    /// </summary>
    private void Initialize()
    {
        // UserPaint is needed for OnPaint to draw the border; the other styles cut flicker on
        // resize.
        SetStyle(ControlStyles.UserPaint, true); // Desenho por si próprio.
        SetStyle(ControlStyles.ResizeRedraw, true); // Redesenhar quando redimensionar.
        SetStyle(ControlStyles.AllPaintingInWmPaint, true); // Pintar todo o formulário na Message WM_PAINT.
        SetStyle(ControlStyles.SupportsTransparentBackColor, true); // Suporta transparência para o fundo.
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true); // Desenho com buffer duplo.
    }

    /// <summary>
    /// Obtém ou define a cor da borda quando este controle estiver desativado.
    /// </summary>
    /// <value>A cor da borda quando este controle estiver desativado.</value>
    /// <returns>Um <see cref="Color" /> que é a cor da borda quando desativado.</returns>
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Customs")]
    public Color DisabledBorderColor { get; set; }

    /// <summary>
    /// Obtém ou define a cor da borda quando este controle estiver ativado.
    /// </summary>
    /// <value>A cor da borda quando este controle for ativado.</value>
    /// <returns>Um <see cref="Color" /> que é a cor quando a borda esta ativado.</returns>
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Customs")]
    public Color EnabledBorderColor { get; set; }

    /// <summary>
    /// Obtém ou define a cor da borda quando este controle tiver o foco.
    /// </summary>
    /// <value>A cor da borda quando este controle tiver o foco.</value>
    /// <returns>Um <see cref="Color" /> que é a cor da borda com o foco.</returns>
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Customs")]
    public Color FocusedBorderColor { get; set; }

    /// <summary>
    /// Obtém ou define a espessura da borda do componente.
    /// </summary>
    /// <value>A espessura da borda.</value>
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Customs")]
    public float BorderSize
    {
        // Border width in pixels for the pen in OnPaint; 0 turns the border and the background
        // clear off.
        get => borderSize;
        set
        {
            borderSize = value;
        }
    }

    /// <summary>
    /// Obtém ou define um valor que indica se senhas encerradas na caixa de texto
    /// são exibidos como caracteres padrão.
    /// </summary>
    /// <returns><see langword="true" /> se as senhas inseridas para o controle <see cref="T:System.Windows.Forms.TextBox" /> são exibidos
    /// como caracteres padrão; caso contrário, <see langword="false" />
    /// O valor padrão é <see langword="false" />.</returns>
    [DefaultValue(false)]
    [RefreshProperties(RefreshProperties.Repaint)]
    public bool UseSystemPasswordChar
    {
        get { return txt.UseSystemPasswordChar; }
        set { txt.UseSystemPasswordChar = value; }
    }

    /// <summary>
    /// Obtém ou define um valor que indica se o texto no controle pode ser alterado.
    /// </summary>
    /// <returns><see langword="true" /> para informar que o texto não pode ser editado; <see langword="false" />
    /// para informar que o texto pode ser editado. O padrão é false.</returns>
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ReadOnly
    {
        get { return txt.ReadOnly; }
        set
        {
            txt.ReadOnly = value;
            // Read-only counts as disabled for the border colour, so the border is repainted on
            // change.
            Invalidate();
        }
    }

    /// <summary>
    /// Obtém ou define o alinhamento de texto do controle <see cref="MyTextBox" />.
    /// </summary>
    /// <returns>Um dos valores de <see cref="T:System.Windows.Forms.HorizontalAlignment" />. O padrão é Left.</returns>
    [DefaultValue(HorizontalAlignment.Left)]
    [Localizable(true)]
    public HorizontalAlignment TextAlign
    {
        get { return txt.TextAlign; }
        set { txt.TextAlign = value; }
    }

    /// <summary>
    /// Obtém ou define um valor que indica se esse é um multiline <see cref="T:System.Windows.Forms.TextBox" />
    /// control.
    /// </summary>
    /// <value><c>true</c> se o campo multilinha; caso contrário, <c>false</c>.</value>
    /// <returns><see langword="true" /> if this is a multiline <see cref="T:System.Windows.Forms.TextBox" /> control; otherwise,
    /// <see langword="false" />. O padrão é <see langword="false" />.</returns>
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Multiline
    {
        get { return txt.Multiline; }
        set
        {
            txt.Multiline = value;
            // Scrolling of the panel follows multiline mode, so tall content can scroll inside the
            // border.
            AutoScroll = value;
            Invalidate();
        }
    }

    /// <summary>
    /// Obtém ou define o número máximo de caracteres permitido na caixa de texto.
    /// </summary>
    /// <returns>O número máximo de caracteres que podem ser inseridos no controle.
    /// Se essa propriedade for definida como 0, então não será limitado a quantidade de caracteres que será possível digitar
    /// no controle .</returns>
    [DefaultValue(32767)]
    [Localizable(true)]
    public int MaxLength
    {
        get { return txt.MaxLength; }
        set { txt.MaxLength = value; Invalidate(); }
    }

    /// <summary>
    /// Obtém ou define o texto exibido no controle quando ele não tem foco.
    /// </summary>
    /// <returns>O espaço reservado do texto para o controle <see cref="T:System.Windows.Forms.TextBox" />.
    /// O padrão é uma cadeia de caracteres vazia ("").</returns>
    [AllowNull]
    [Localizable(true)]
    [DefaultValue("")]
    public string PlaceholderText
    {
        // Mono's TextBox has no PlaceholderText: the text is kept here.
        get
        {
            return placeholderText;
        }
        set
        {
            placeholderText = value ?? string.Empty;
        }
    }
    private string placeholderText = string.Empty;

    [AllowNull]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Browsable(true)]
    public override string Text
    {
        get
        {
            return txt.Text;
        }

        set
        {
            // Marshals the assignment to the inner box's UI thread, so Text can be set from a
            // worker thread.
            if (txt.InvokeRequired)
            {
                // Invoke blocks until the UI thread has applied the value and queued the
                // repaint.
                txt.Invoke(() =>
                {
                    txt.Text = value;
                    Invalidate();
                });
            }
            else
            {
                txt.Text = value;
                Invalidate();
            }
        }
    }

    [DefaultValue((string?)null)]
    [TypeConverter(typeof(StringConverter))]
    [Bindable(true)]
    [Localizable(false)]
    public new object Tag
    {
        // Returns the last value set here, which may differ from base.Tag if that was set by
        // another route.
        get
        {
            return tag;
        }
        set
        {
            // The value is copied to the inner box and to the base, so handlers that get either as
            // sender read the same Tag.
            txt.Tag = value;
            base.Tag = value;

            tag = value;
        }
    }

    private object tag;

    /// <summary>
    /// Does not call the base, so Enter and Leave subscribers on the panel itself are not raised by
    /// these overrides.
    /// </summary>
    protected override void OnEnter(EventArgs e)
    {
        focused = true;
        Invalidate();
    }

    protected override void OnLeave(EventArgs e)
    {
        focused = false;
        Invalidate();
    }

    protected override void OnGotFocus(EventArgs e)
    {
        focused = true;
        Invalidate();
    }

    protected override void OnLostFocus(EventArgs e)
    {
        focused = false;
        Invalidate();
    }

    /// <summary>
    /// Only repaints, without calling the base, so the panel's own Resize subscribers are not
    /// raised.
    /// </summary>
    protected override void OnResize(EventArgs eventargs)
    {
        Invalidate();
    }

    protected override void OnBackColorChanged(EventArgs e)
    {
        if (Parent is not null)
        {
            // Repaints the area behind this control, so a transparent or partly transparent back
            // colour shows the parent.
            Parent.Invalidate(Bounds, true);
        }

        base.OnBackColorChanged(e);
    }

    protected override void OnParentBackColorChanged(EventArgs e)
    {
        this.Invalidate();
        base.OnParentBackColorChanged(e);
    }

    public override ISite? Site
    {
        get
        {
            return base.Site;
        }
        set
        {
            base.Site = value;
            isDesignTime = true;
        }
    }

    public ScrollBars ScrollBars
    {
        get { return txt.ScrollBars; }
        set
        {
            txt.ScrollBars = value;
            Invalidate();
        }
    }
    #region Methods for repaint painting component
    /// <summary>
    /// Repinta o componente.
    /// </summary>
    /// <param name="e">A propriedade <see cref="P:System.Windows.Forms.PaintEventArgs.Graphics" />, que contém o
    /// o gráfico usado para desenhar o controle.</param>
    protected override void OnPaint(PaintEventArgs e)
    {
        // With no border the background is not cleared either, only base painting runs.
        if (borderSize == 0)
        {
            base.OnPaint(e);
            return;
        }
        else
        {
            // Disabled or read-only comes before focus, so a focused read-only box still shows the
            // disabled colour.
            if (!Enabled || txt.ReadOnly)
            {
                borderColor = DisabledBorderColor;
            }
            else if (focused)
            {
                borderColor = FocusedBorderColor;
            }
            else
            {
                borderColor = EnabledBorderColor;
            }
        }

        // Clears to the system window colour, not BackColor, so the area behind the text box
        // matches its default background.
        e.Graphics.Clear(SystemColors.Window);
        using Pen p = new Pen(borderColor, borderSize);
        // Width and height less one keep the right and bottom edges inside the client area; a
        // 100x30 client gets a 99x29 rectangle from (0,0).
        e.Graphics.DrawRectangle(p, new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1));
        base.OnPaint(e);
    }
    #endregion

    protected override void OnTextChanged(EventArgs e)
    {
        //Propagate Event
        base.OnTextChanged(e);

        //Raise the TextChanged Event
        TextChanged?.Invoke(this, e);
    }
}
