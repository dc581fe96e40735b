// Example: an aggregate scale with two boxes, as the plant service sees it. It lists the PLC
// addresses to poll, refreshes the scale from PLC readings, prints the theoretical vs effective
// rows of the production and the scale's JSON as it is saved.
using Selvatro.Desktop.Entidades;
using Selvatro.Entidades;
using Seldabex.Tools;

var balanca = new BalancaAgregado
{
    Auto = (int)BalancaTipo.AGREGADO, Descricao = "Agregados", CasasDecimais = 1,
    RegisterPeso = 100, RegisterEtapa = 101, RegisterCodigoProducao = 102, RegisterCicloAtual = 103, CoilValvula = 10,
};
var areia = new AgregadoCarga { Auto = 1, Descricao = "Caixa 1", RegisterPesoEfetivo = 200, CoilAbertura = 20 };
var brita = new AgregadoCarga { Auto = 2, Descricao = "Caixa 2", RegisterPesoEfetivo = 210, CoilAbertura = 21 };
balanca.Cargas = new List<ICarga> { areia, brita };

var leituras = balanca.CLPLeituras().ToList();
Console.WriteLine($"{leituras.Count} endereços a ler do CLP em {CLPLeitura.ListaLeituraOrganizada(leituras).Count()} lote(s): {string.Join(", ", leituras.Select(l => l.Variavel))}");

// What the PLC answers: raw weights in tenths (CasasDecimais = 1), stage 2 (discharging), run 42.
var clp = new Dictionary<string, decimal> { ["MW100"] = 15021, ["MW101"] = 2, ["MW102"] = 42, ["MW103"] = 1, ["M10"] = 1, ["MW200"] = 6021, ["MW210"] = 9000, ["M20"] = 1 };
foreach (var l in leituras) l.Valor = clp.TryGetValue(l.Variavel, out var v) ? v : 0;
CLPLeitura.Leituras = leituras;

balanca.Producao = new Producao { Auto = 42, Descricao = "Pedido 42 - 1,5 m³" };
areia.ProdutoFazer = new ProdutoFazer { ID2 = 7, Descricao = "Areia", IDproducao = 42, QuantidadePedido = 600 };
brita.ProdutoFazer = new ProdutoFazer { ID2 = 8, Descricao = "Brita 1", IDproducao = 42, QuantidadePedido = 940 };
balanca.Atualize_se();
Console.WriteLine($"{balanca.Descricao}: peso {balanca.Peso} kg, produção {balanca.ProducaoID}, descarregando {balanca.Descarregando}, válvula {balanca.Valvula}");

Console.WriteLine("Produto    Teórico   Efetivo  Desvio%  Produzido");
foreach (var linha in balanca.ToDGVTeoricoEfetivo(new List<Produto>()))
{
    var feito = balanca.Cargas.First(c => c.ProdutoFazer.ID2 == linha.IDProduto).ProdutoFeito;
    var fazer = balanca.Cargas.First(c => c.ProdutoFazer.ID2 == linha.IDProduto).ProdutoFazer;
    Console.WriteLine($"{linha.DescricaoProduto,-8} {linha.Teorico,9} {linha.Efetivo,9} {feito.DesvioPorcentagem(fazer),8}  {feito.ConsideraProduzido(fazer)}");
}

Console.WriteLine("JSON salvo: " + balanca.ToSaveJson().ToJson());
