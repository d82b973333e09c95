/*
 * Order model holding header fields, store, customer, items, payments and delivery address, plus
 * sync data such as the raw integration JSON, insert and update times and integrator details.
 * Registro_IniciaClasse builds the nested objects and lists; a new order needs it before items or
 * payments are added, otherwise they are null. The type and status enums sit beside free-text
 * descriptions that nothing here keeps in sync.
 */
using MongoDB.Bson.Serialization.Attributes;
using SeltaTix.Estrutura.Models.Cliente;
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Estrutura.Models.InterfaceModels;
using SeltaTix.Estrutura.Models.Itens;
using SeltaTix.Estrutura.Models.Models.Aplicacao;
using SeltaTix.Estrutura.Models.Models.Importacao;
using System;
using System.Collections.Generic;

namespace SeltaTix.Estrutura.Models.Pedido
{ 
    public class PedidoZenlenex : IPedidoZenlenex
    {
        #region Propiedade de Pedido

            /// <summary>
            /// Nullable Guid, so an order can exist here without an id.
            /// </summary>
            public Guid? Id { get; set; }

            public Guid IdLoja { get; set; }
            public string CodigoReferecia { get; set; }

            public string CodigoPedido { get; set; }

            public string InformacaoAdicional { get; set; }

            public string CodigoLoja { get; set; }
            public string DocumentoLoja { get; set; }

            public string Cupom { get; set; }

            public DateTime? DataCriacao { get; set; }

            public bool Agendamento { get; set; }

            public DateTime? DataAgendamentoInicial { get; set; }

            public DateTime? DataAgendamentoFinal { get; set; }

            public bool Entrega { get; set; }

            public decimal DescontoEcommerce { get; set; }

            public string TpPedidoDescricao { get; set; }

            public TpPedidoEnum TpPedido { get; set; }
            public bool CpfNaNota { get; set; }

            /// <summary>
            /// Nullable, unlike TpPedido, so an order can carry no status at all. Aliases such as
            /// Novo or Aceito share their values with the base statuses, so they compare equal.
            /// </summary>
            public StatusPedidoEnum? TpStatusPedido { get; set; }

            public string TpStatusPedidoDescricao { get; set; }

            /// <summary>
            /// Order decimals lack the Decimal128 attribute used on items and payments, so they
            /// follow the serializer's default decimal mapping.
            /// </summary>
            public decimal Valor { get; set; }

            public decimal ValorTotal { get; set; }

            public decimal ValorConveniencia { get; set; }

            public decimal ValorEntrega { get; set; }

            public decimal ValorDesconto { get; set; }

            public decimal ValorTroco { get; set; }

            public decimal ValorRetirada {get; set;}

            public string PessoaAutorizadaARetirar { get; set; }

            public decimal QuantidadeItens { get; set; }
        
            public EnderecoZenlenex EnderecoEntrega { get; set; }
        #endregion

         #region Propiedade de Pedido Dados
            public LojaZenlenex Loja { get; set; }

            public ClienteZenlenex Cliente { get; set; }

            public IList<ItensZenlenex> Items { get; set; }
            public IList<PagamentoZenlenex> Pagamentos { get; set; }
        #endregion

        #region Controle Sincronização Banco
        /// <summary>
        /// Raw integration JSON kept alongside the parsed fields.
        /// </summary>
        public string JsonIntegracao { get; set; }

            public int CodigoAplicacao { get; set; }

            public decimal TaxaServico { get; set; }

            public DateTime? DUpdate { get; set; }

            public DateTime? DInsert { get; set; }

            public DadosIntegracao DadosIntegracao { get; set; }
        #endregion    
        

        /// <summary>
        /// Overwrites Loja, Cliente, Items, Pagamentos, EnderecoEntrega and DadosIntegracao with
        /// fresh empty instances and runs the customer's own initializer, so it discards data
        /// already set; DadosImportacao is left as it was.
        /// </summary>
        public void Registro_IniciaClasse()
        {            
            Loja = new LojaZenlenex();
            Cliente = new ClienteZenlenex();
            Cliente.Registro_IniciaClasse();
            Items = new List<ItensZenlenex>();
            Pagamentos = new List<PagamentoZenlenex>();
            EnderecoEntrega = new EnderecoZenlenex();
            DadosIntegracao = new DadosIntegracao();            
        }

        public DadosImportacao DadosImportacao { get; set; }

        /// <summary>
        /// Propria and Entrega equal Loja (0) in TpEntregaEnum, so a default order counts as store
        /// delivery.
        /// </summary>
        public TpEntregaEnum TpEntrega { get; set; }
    }
}
