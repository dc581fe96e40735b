/*
 * Contract the main window offers to the rest of the desktop. Scale state is pushed in through
 * write-only setters, both for single scales and for the box and silo lists. Catalog and runtime
 * collections such as products, recipes, queue, PLC setup, errors and fleet data can be both read
 * and replaced. The contract also covers PLC and service connection flags, property-change
 * notification, login and current-user handling, and asynchronous sends to a service that report
 * success as a bool.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using Selvatro.Entidades;

namespace Selvatro.Desktop.Entidades;

public interface IMainForm
{
    List<BalancaExtensao> BalancasUI { get; set; }
    /// <summary>
    /// The scale setters have no getter, so code holding only this interface can push scale state
    /// but never read it back through it.
    /// </summary>
    IBalanca BalancaAgua { set; }
    IBalanca BalancaAditivo { set; }
    IBalanca BalancaAgregado { set; }
    IBalanca BalancaCimento { set; }
    IBalanca BalancaFibra { set; }
    IBalanca BalancaSilica { set; }
    List<BalancaAgregado> BalancaCaixaAgregados { set; }
    List<BalancaCimento> BalancaSiloCimentos { set; }
    IEnumerable<Produto> Produtos { get; set; }
    IEnumerable<ReceitaCabecalho> Receitas { get; set; }
    IEnumerable<Producao> Fila { get; set; }
    IEnumerable<CLPSetup> CLPSetups { get; set; }
    IEnumerable<CLPErros> CLPErros { get; set; }
    IEnumerable<CLPPosicao> Monitoramento { get; set; }
    IEnumerable<ProdutoPainelExterno> PainelExterno { get; set; }
    IEnumerable<ProdutoUmidade> Umidades { get; set; }
    IEnumerable<Esteira> Esteiras { get; set; }
    IEnumerable<Misturador> Misturadores { get; set; }
    IEnumerable<Caminhao> Caminhoes { get; set; }
    IEnumerable<Motorista> Motoristas { get; set; }
    IEnumerable<Obra> Obras { get; set; }
    IEnumerable<Cliente> Clientes { get; set; }
    IEnumerable<CoilImagem> CoilsImagens { get; set; }
    IEnumerable<Acionador> Acionadores { get; set; }
    IEnumerable<RegisterApresenta> RegistersEmTexto { get; set; }
    IEnumerable<Alternancia> Seletores { get; set; }
    IEnumerable<AlternanciaAvancado> SeletoresAvancados { get; set; }
    CLPVariaveisGerais CLPVariaveisGerais { get; set; }
    AgregadoEmCarga AgregadoEmCarga { get; set; }
    bool CLPConectado { get; }
    bool ServicoConectado { get; }

    event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    void EnableButtons(bool? enable = null);
    void ShowLogin(bool trocaUsuario);
    System.Action<Usuario> OnUserQueryReturn { get; set; }
    ILocalConfig LocalConfig { get; }
    Usuario Usuario { get; set; }

    /// <summary>
    /// notifica defaults to false in both overloads. The first takes a target method name and an
    /// event message alongside the payload.
    /// </summary>
    Task<bool> SendToService(object obj, string metodo, string msgEvent, bool notifica = false);
    Task<bool> SendToService(Integrador integrador, bool notifica = false);
    Size MaximumSizeForForms();
}
