using Selvatro.Entidades;

namespace Selvatro.AlsaDex.Controls
{
    /// <summary>
    /// Controle de carga (agregado, cimento, água, aditivo) com o tipo de material que mostra.
    /// </summary>
    public interface ICargaControl
    {
        TipoMaterial? TipoMaterial { get; set; }
    }

    /// <summary>
    /// Controle de descarga de balança com o tipo de material que mostra.
    /// </summary>
    public interface IDescargaControl
    {
        TipoMaterial? MaterialTipo { get; set; }
    }

    /// <summary>
    /// Controle que mostra uma esteira.
    /// </summary>
    public interface IEsteiraControl
    {
        Esteira Esteira { get; set; }
    }

    /// <summary>
    /// Controle que alcança o formulário Selvatro onde está (serviço, eventos, dicas).
    /// </summary>
    public interface ISelvatroForm
    {
        SelvatroForm? SelvatroForm { get; }
    }

    /// <summary>
    /// Nome pelo qual o controle é identificado no leiaute da usina.
    /// </summary>
    public interface IControlName
    {
        string ControlName { get; }
    }

    /// <summary>
    /// Controle de silo de cimento que o operador pode escolher.
    /// </summary>
    public interface ISiloEscolhido
    {
        bool SiloEscolhido { get; set; }
        bool PermiteEscolherSilo { get; set; }
        event EventHandler CimentoEscolhido;
    }
}
