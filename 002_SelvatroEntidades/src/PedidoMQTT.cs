/*
 * Builds the MQTT view of an order. Create copies identifiers and audit fields, and flattens the
 * linked client, truck, driver, site and recipe objects into description and address strings. It
 * converts the lines with ToPedidoControleDetalheMQTT and takes the note and dates from the
 * production when one is linked. AgregadoEmCarga pairs a product with theoretical and effective
 * amounts and a message.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public class PedidoMQTT : Basico
    {



        public int? IDproducao { get; set; }
        public string CodigoERP { get; set; }
        public string Lacre { get; set; }
        public int ReceitaID { get; set; }
        public string ReceitaDescricao { get; set; }
        public decimal Volume { get; set; }
        public string Cliente { get; set; }
        public string ClienteEndereco { get; set; }
        public string Caminhao { get; set; }
        public string Motorista { get; set; }
        public string Obra { get; set; }
        public string ObraEndereco { get; set; }
        public int? ReceitaReaproveitadaID { get; set; }
        public string ReceitaReaproveitadaDescricao { get; set; }
        public decimal? VolumeReaproveitado { get; set; }
        public bool UsarUmidade { get; set; }
        public Concluido Concluido { get; set; }
       
    
        public DateTime? DataInicio { get; set; }
        public DateTime? DataFim { get; set; }
        public string Observacao { get; set; }
        public IEnumerable<PedidoControleDetalheMQTT> Itens { get; set; }

        /// <summary>
        /// obj must not be null; absent navigation objects leave their string fields null.
        /// </summary>
        public static PedidoMQTT Create(PedidoControleMaster obj)
        {
            // Itens is null when the order has no lines, and also when the extension finds no
            // lines or no planned production items.
            var pedido = new PedidoMQTT
            {

                IDproducao = obj.IDproducao,
                Auto = obj.Auto,
                Descricao = obj.Descricao,
                CodigoERP = obj.CodigoIntegracao,
                DataAlteracao = obj.DataAlteracao,
                DataInclusao = obj.DataInclusao,
                Origem = obj.Origem,
                UsuarioAlteracao = obj.UsuarioAlteracao,
                UsuarioInclusao = obj.UsuarioInclusao,
                Lacre = obj.Lacre,
               Caminhao=obj.Caminhao?.Descricao,
               Cliente=obj.Cliente?.Descricao,
               ClienteEndereco= obj.Cliente?.Endereco,
               Itens =obj.Itens?.ToPedidoControleDetalheMQTT(obj.Producao),
               Motorista= obj.Motorista?.Descricao,
               Obra = obj.Obra?.Descricao,
               ObraEndereco= obj.Obra?.Endereco,
               ReceitaDescricao= obj.Receita?.Descricao,
               ReceitaID = obj.IDreceita,
               ReceitaReaproveitadaDescricao= obj.ReceitaReaproveitada?.Descricao,
               ReceitaReaproveitadaID= obj.IDreceitaReaproveitada,
               UsarUmidade= obj.UsarUmidade,
               Volume= obj.Volume,
               VolumeReaproveitado= obj.VolumeReaproveitado,
               Concluido = obj.Concluido,
            };
            if (obj.Producao is not null)
            {
                // A non-empty Justificativa takes precedence over Observacao; otherwise Observacao
                // is used, even if it is null.
                if (string.IsNullOrEmpty(obj.Producao.Justificativa))
                {
                    pedido.Observacao = obj.Producao.Observacao;
                }
                else
                {
                    pedido.Observacao = obj.Producao.Justificativa ?? obj.Producao.Observacao;
                }
                // Dates come only from the production; without one, DataInicio and DataFim stay
                // null.
                pedido.DataInicio = obj.Producao.DataInicio;
                pedido.DataFim = obj.Producao.DataTermino;
            }
            else
            {
                // Without a production, the note is a fixed text.
                pedido.Observacao = "Nhenhuma observação";
            }
                return pedido;
        }



    }

    public class AgregadoEmCarga
    {
        public Produto Produto { get; set; }
        public decimal? Teorico { get; set; }
        public decimal? Efetivo { get; set; }
        public string Message { get; set; }
    }
}
