/*
 * Describes a product record for persistence and JSON, and a trimmed copy of it for publishing
 * over MQTT. Produto keeps its scale and load links in interface-typed fields and exposes each one
 * twice. One property is for server-side code and is skipped by JSON. The second reads the same
 * field through a conversion to a base class and is the one JSON writes, under the older name.
 * ProdutosToMqtt maps a product list into ProdutoToMqtt items and builds the topic they are
 * published on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    [System.POCOtoDBAttribute(Tipo = POCOType.Configuracao)]
    public class Produto : Basico, IToString
    {
        [BDIgnorarAttribute()]
        public override string ToString() => Conversores.ToJson(this, false);

        public int? IDcaixaSilo { get; set; }
        public string Procedencia { get; set; }
        public string UnidadeMedida { get; set; }
        public double? Densidade { get; set; }
        public string Marca { get; set; }
        public bool? ControlaUmidade { get; set; }
        public bool? ControlaEstoque { get; set; }
        public UsuarioNivel NivelUsuario { get; set; }
        private string _painelExterno;

        [Tamanho("(6)")]
        public string PainelExterno
        {
            get => _painelExterno;
            set
            {
                // Null or empty is stored as given, which clears the panel code without the
                // cleaning step.
                if (string.IsNullOrEmpty(value))
                {
                    _painelExterno = value;
                    return;
                };
                // A value over six characters, matching the "(6)" in Tamanho, is ignored and the
                // previous value stays: "ABCDEFG" leaves it unchanged. The limit is checked before
                // RemoveCaracteresEspeciais runs.
                if (value.Length > 6) return;
                var temp = value.RemoveCaracteresEspeciais(true, true, true);
                if (!_painelExterno.AreEqual(temp))
                {
                    _painelExterno = temp;
                }
            }
        }

        /// <summary>
        /// INICIO - Redefinição completa da propriedade
        /// De Balanca (IBalanca) para Descarga (BalancaBase ou null)
        /// </summary>
        private IBalanca _balanca;
        // --- Propriedade "oficial", usada pelo servidor e comparações (Privada para o Client) ---
        // Ignora totalmente na serialização interna/comunicação
        [BDIgnorarAttribute()]
        [JsonIgnore]
        public IBalanca Balanca
        {
            get => _balanca;
            set => _balanca = value;
        }

        // --- Propriedade "pública" ---
        [JsonPropertyName("Balanca")]
        [BDIgnorarAttribute()]
        public BalancaBase? Descarga
        {
            // Reads the same _balanca field as Balanca, converted by ToBalancaBase on each read,
            // and gives null when _balanca is null. JSON writes it as "Balanca" because the
            // Balanca property itself is skipped.
            get => _balanca?.ToBalancaBase();
            // Storing a BalancaBase replaces whatever Balanca held, since both properties share
            // one field.
            set => _balanca = value;
        }
        /// <summary>
        /// FIM
        /// </summary>

        public bool Bloqueado { get; set; }
        public TipoMaterial TipoMaterial { get; set; }

        /// <summary>
        /// INICIO - Redefinição completa da propriedade
        /// De CaixaSilo (ICarga) para Carga (CargaBase ou null)
        /// </summary>
        private ICarga _carga;

        // --- Propriedade "oficial" ---
        [BDIgnorarAttribute()]
        [JsonIgnore]
        public ICarga CaixaSilo
        {
            get => _carga;
            set => _carga = value;
        }

        // --- Propriedade "pública" (Nova definição) ---
        [JsonPropertyName("CaixasSilo")]
        [BDIgnorarAttribute()]
        public CargaBase? Carga
        {
            // Same pattern as Descarga: reads _carga through ToCargaBase and is serialized as
            // "CaixasSilo" while CaixaSilo is skipped, so assigning here also changes CaixaSilo.
            get => _carga?.ToCargaBase();
            set => _carga = value;
        }
        /// <summary>
        /// FIM
        /// </summary>

        [BDIgnorarAttribute()]
        public ProdutoUmidade? Umidade { get; set; }

    }

    public class ProdutoToMqtt
    {
        public ProdutoToMqtt()
        {
        }
        /// <summary>
        /// Copies only the published fields, and the product's Auto value becomes CodigoProduto.
        /// </summary>
        public ProdutoToMqtt(Produto produto)
        {
            IDcaixaSilo = produto.IDcaixaSilo;
            PainelExterno = produto.PainelExterno;
            Bloqueado = produto.Bloqueado;
            Descricao = produto.Descricao;
            CodigoProduto = produto.Auto;
        }
        public int CodigoProduto { get; set; }
        public string Descricao { get; set; }
        public int? IDcaixaSilo { get; set; }
        public string PainelExterno { get; set; }
        public bool Bloqueado { get; set; }
    }
    public class ProdutosToMqtt : MqttBaseClass
    {
        public ProdutosToMqtt()
        {
        }

        /// <summary>
        /// A null list leaves Produtos null rather than empty.
        /// </summary>
        public ProdutosToMqtt(IEnumerable<Produto> produtos) => Produtos = produtos?.Select(m => new ProdutoToMqtt(m)).ToList();

        /// <summary>
        /// The topic is TopicoBase + "/Produtos/" + Painel, so Painel "2" ends in "/Produtos/2". It
        /// is left out of JSON and the database.
        /// </summary>
        [JsonIgnore]
        [BDIgnorarAttribute()]
        public override string TopicPub => TopicoBase + "/Produtos/" + Painel;
        public IEnumerable<ProdutoToMqtt> Produtos { get; set; }
    }
}
