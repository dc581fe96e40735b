using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Seldabex.Controls;
using Seldabex.Tools;

namespace Selvatro.AlsaDex.Controls;

/// <summary>
/// Controle Selvatro Toggle.
/// </summary>
public class MyToggleSwitch : SelvatroUserControl
{
    #region Delegate e EventHandler
    /// <summary>
    /// Handler para o Evento <see cref="CheckedChanged" />
    /// </summary>
    /// <param name="sender">O objeto.</param>
    /// <param name="e">Parâmetros para o evento.</param>
    public delegate void CheckedChangeHandler(object sender, EventArgs e);

    /// <summary>
    /// Evento disparado quando a propriedade Checked é alterada
    /// </summary>
    public event CheckedChangeHandler? CheckedChanged;
    #endregion

    #region Propriedades
    /// <summary>
    /// Estou trocando a posição, posso ignorar o evento
    /// </summary>
    /// 
    /// <value>
    ///   <c>true</c> if [em transicao]; otherwise, <c>false</c>.
    /// </value>
    public bool EmTransicao { get; set; }

    /// <summary>
    /// Obtém ou define um valor que indica se o controle está selecionado.
    /// </summary>
    /// <value><c>true</c> if checked; otherwise, <c>false</c>.</value>
    /// <returns>O método <see langword="true" /> se o controle
    /// estiver marcado, <see langword="false" /> se não estiver selecionado.</returns>
    [DefaultValue(false)]
    [RefreshProperties(RefreshProperties.All)]
    [SettingsBindable(true)]
    [Bindable(true)]
    public new bool Checked { get => this.ToggleSwitch?.Checked ?? false; set { if (this.ToggleSwitch is not null) this.ToggleSwitch.Checked = value; } }

    /// <summary>
    /// Indica se o usuario pode mudar o estado do componente
    /// </summary>
    /// <value>
    ///   <c>true</c> if [allow user change]; otherwise, <c>false</c>.
    /// </value>
    [Category("Behavior")]
    [Description("Gets or sets whether the user can change the value of the button or not")]
    [DefaultValue(true)]
    [Bindable(true)]
    public bool AllowUserChange { get => this.ToggleSwitch?.AllowUserChange ?? true; set { if (this.ToggleSwitch is not null) this.ToggleSwitch.AllowUserChange = value; } }

    /// <summary>
    /// Obtém ou define o texto que está associado ao <see cref="MyToggleSwitch" />.
    /// </summary>
    /// <returns>A String que está associada ao <see cref="MyToggleSwitch" />. A
    /// pré-definição é uma cadeia de caracteres vazia ("").</returns>
    [AllowNull]
    public override string Text
    {
        get => this.myLbl is null ? string.Empty : this.myLbl.Text;
        set
        {
            if (this.myLbl is not null)
                this.myLbl.Text = value;
        }
    }
    #endregion

    #region Construtor padrão
    /// <summary>
    /// Inicializa uma nova instância da classe <see cref="MyToggleSwitch"/>.
    /// </summary>
    public MyToggleSwitch()
    {
        InitializeComponent();
        Initialize();
    }
    #endregion

    #region Métodos do construtor da classe
    private void Initialize()
    {
        if (this.ToggleSwitch is null) return;

        if (this.myLbl is not null)
            this.myLbl.HabilitaCalcularFonte = true;

        this.ToggleSwitch.CheckedChanged += ToggleSwitch_CheckedChanged;
        this.ResizingChanged += MyToggleSwitch_DimensionaChanged;
        this.HandleCreated += MyToggleSwitch_HandleCreated;
    }


    /// <summary>
    /// Waits 250 ms after the handle is made so the label has its final size before the font is
    /// scaled; the scaling resumes on the UI thread.
    /// </summary>
    async private void MyToggleSwitch_HandleCreated(object? sender, EventArgs e)
    {
        await Task.Delay(250);
        ScaleLabelFont();
    }

    /// <summary>
    /// The switch has finished moving, so the flag set on click is cleared before subscribers are
    /// told.
    /// </summary>
    private void ToggleSwitch_CheckedChanged(object? sender, EventArgs e)
    {
        EmTransicao = false;
        this.CheckedChanged?.Invoke(this, e);
    }

    /// <summary>
    /// While resizing is in progress user changes are blocked, and allowed again when it ends.
    /// </summary>
    private void MyToggleSwitch_DimensionaChanged(bool valor)
    {
        if (this.IsDisposed || !this.IsHandleCreated)
            return;

        if (this.ToggleSwitch is null) return;

        // Runs before the label checks, so the switch lock changes even when the label cannot be
        // scaled yet.
        this.ToggleSwitch.AllowUserChange = !valor;

        if (this.myLbl is null || this.myLbl.IsDisposed || !this.myLbl.IsHandleCreated)
            return;

        this.myLbl.ScaleFont();
    }

    /// <summary>
    /// Only when IsRuntime is false does a click on the switch mark the transition and raise this
    /// control's MouseClick.
    /// </summary>
    private void Toggle_MouseClick(object? sender, MouseEventArgs e)
    {
        if (!this.IsRuntime)
        {
            EmTransicao = true;
            this.OnMouseClick(e);
        }
    }
    #endregion
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
            this.components.Dispose();

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
        this.myLbl = new MyLabel();
        this.splitContainer = new SplitContainer();
        this.ToggleSwitch = new SelvatroCheckBox();

        ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
        this.splitContainer.Panel1.SuspendLayout();
        this.splitContainer.Panel2.SuspendLayout();
        this.splitContainer.SuspendLayout();
        this.SuspendLayout();
        // 
        // myLbl
        // 
        this.myLbl.AlphaForDisabled = 50;
        this.myLbl.BackColor = Color.Transparent;
        this.myLbl.Dock = DockStyle.Fill;
        this.myLbl.Font = new Font("Roboto", 19F, FontStyle.Bold, GraphicsUnit.Pixel);
        this.myLbl.ForeColor = IMyControl.AzulBase;
        this.myLbl.HabilitaCalcularFonte = true;
        this.myLbl.HabilitaDimensionar = false;
        this.myLbl.Location = new Point(3, 3);
        this.myLbl.MaximumFontSize = 72;
        this.myLbl.MinimumFontSize = 4;
        this.myLbl.Name = "myLbl";
        this.myLbl.Size = new Size(103, 20);
        this.myLbl.TabIndex = 0;
        this.myLbl.Text = "Descrição";
        this.myLbl.TextAlign = ContentAlignment.MiddleCenter;
        this.myLbl.VisibleEx = true;
        // 
        // splitContainer
        // 
        this.splitContainer.Dock = DockStyle.Fill;
        this.splitContainer.Location = new Point(3, 3);
        this.splitContainer.Name = "splitContainer";
        this.splitContainer.Orientation = Orientation.Horizontal;
        // 
        // splitContainer.Panel1
        // 
        this.splitContainer.Panel1.Controls.Add(this.myLbl);
        this.splitContainer.Panel1.Margin = new Padding(3);
        this.splitContainer.Panel1.Padding = new Padding(3);
        // 
        // splitContainer.Panel2
        // 
        this.splitContainer.Panel2.Controls.Add(this.ToggleSwitch);
        this.splitContainer.Size = new Size(109, 65);
        this.splitContainer.SplitterDistance = 26;
        this.splitContainer.TabIndex = 1;
        // 
        // ToggleSwitch
        // 
        this.ToggleSwitch.Dock = DockStyle.Fill;
        this.ToggleSwitch.Location = new Point(0, 0);
        this.ToggleSwitch.MinimumSize = new Size(45, 22);
        this.ToggleSwitch.Name = "ToggleSwitch";
        this.ToggleSwitch.Size = new Size(109, 35);
        this.ToggleSwitch.TabIndex = 0;
        this.ToggleSwitch.Text = "selvatroToggle1";
        this.ToggleSwitch.UseVisualStyleBackColor = true;
        this.ToggleSwitch.MouseClick += new MouseEventHandler(this.Toggle_MouseClick);

        // 
        // MyToggleSwitch
        // 
        this.AutoScaleDimensions = new SizeF(7F, 14F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        this.BorderStyle = BorderStyle.FixedSingle;
        this.Controls.Add(this.splitContainer);
        this.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.Name = "MyToggleSwitch";
        this.Padding = new Padding(3);
        this.Size = new Size(115, 71);
        this.splitContainer.Panel1.ResumeLayout(false);
        this.splitContainer.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
        this.splitContainer.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion
    MyLabel? myLbl;
    SelvatroCheckBox? ToggleSwitch;
    /// <summary>
    /// Checks the label is alive and has a handle, since this runs after a delay and the control
    /// may be gone.
    /// </summary>
    private void ScaleLabelFont()
    {
        if (this.myLbl is null || this.myLbl.IsDisposed || !this.myLbl.IsHandleCreated)
            return;

        this.myLbl.ScaleFont();
    }

    public SplitContainer splitContainer;
}
