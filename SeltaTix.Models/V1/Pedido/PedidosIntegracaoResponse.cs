/*
 * V1 order response shapes: PedidosZenlenexResponse is the root and nests the delivery address,
 * the store with its network, the customer, items, payments and integrator data. Items can hold
 * SubItens of the same type, so an item tree can go to any depth. Among these types only
 * LojaZenlenexResponse builds nested objects in a constructor; the other lists and references stay
 * null until assigned.
 */
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Models.V1.Loja;
using System;
using System.Collections.Generic;

namespace SeltaTix.Models.V1.Pedido
{
	/// <summary>
	/// Identifies the integrator by name and CNPJ along with the client credential string.
	/// </summary>
	public class DadosIntegracaoResponse
	{
		public string NomeIntegrador { get; set; }
		public string CnpjIntegrador { get; set; }
		public string CredencialCliente { get; set; }
		
	}

	/// <summary>
	/// Address kept both as separate parts and as one full text; EnderecoCompleto is stored as
	/// given, not built from the parts, and latitude and longitude read 0 when unset.
	/// </summary>
	public class EnderecoZenlenexResponse
	{
		public string Logradouro { get; set; }
		public string Numero { get; set; }
		public string Bairro { get; set; }
		public string Municipio { get; set; }
		public string Uf { get; set; }
		public string Cep { get; set; }
		public decimal Latitude { get; set; }
		public decimal Longitude { get; set; }
		public string Complemento { get; set; }
		public string EnderecoCompleto { get; set; }
		public string Pais { get; set; }
		public string PontoReferencia { get; set; }
		public string CodigoMunicipio { get; set; }
	}

	/// <summary>
	/// Order line with codes, quantity and amounts; ValorTotal, ValorAdicional and ValorSubItem are
	/// stored as given, with no calculation here.
	/// </summary>
	public class ItensZenlenexResponse
	{
		public string Id { get; set; }
		public int NItem { get; set; }
		public string CodigoReferencia { get; set; }
		public string Descricao { get; set; }
		public string CodigoLoja { get; set; }
		public bool PesoVariavel { get; set; }
		public string CodigoBarra { get; set; }
		public string Plu { get; set; }
		public string Observacao { get; set; }
		public decimal Quantidade { get; set; }
		/// <summary>
		/// Same type as the parent, so lines nest recursively; the list is null until assigned.
		/// </summary>
		public List<ItensZenlenexResponse> SubItens { get; set; }
		public decimal Valor { get; set; }
		public decimal ValorTotal { get; set; }
		public decimal ValorAdicional { get; set; }
		public decimal ValorSubItem { get; set; }
		public bool Indisponivel { get; set; }
		public bool Desistencia { get; set; }
		public decimal ValorDesconto { get; set; }
	}

	public class LojaZenlenexResponse
	{
		/// <summary>
		/// Endereco and Rede start as empty objects so their fields can be set directly without
		/// null checks.
		/// </summary>
		public LojaZenlenexResponse()
		{
			Endereco = new EnderecoZenlenexResponse();
			Rede = new Models.V1.Pedido.RedeResponse();
		}
		public string Id { get; set; }
		public string Nome { get; set; }
		public string Cnpj { get; set; }
		public string Status { get; set; }
		public RedeResponse Rede { get; set; }
		public EnderecoZenlenexResponse Endereco { get; set; }
	}

	public class RedeResponse
	{
		public string Id { get; set; }
		public string Nome { get; set; }
	}

	public class PagamentoZenlenexResponse
	{
		public int Id { get; set; }
		public string Nome { get; set; }
		public string Tipo { get; set; }
		public decimal Valor { get; set; }
		public decimal ValorTroco { get; set; }
		public bool PagamentoRealizado { get; set; }
		/// <summary>
		/// Typed as object, so transaction entries keep whatever shape was assigned, with no typed
		/// access.
		/// </summary>
		public List<object> Transacoes { get; set; }
	}

	public class PedidosZenlenexResponse
	{
		public Guid? id { get; set; }
		/// <summary>
		/// Stored text set alongside TpPedido, not derived from it; TpStatusPedidoDescricao
		/// likewise is not derived from TpStatusPedido.
		/// </summary>
		public string TpPedidoDescricao { get; set; }
		public TpPedidoEnum TpPedido { get; set; }
		public string InformacaoAdicional { get; set; }
		public string CodigoPedido { get; set; }
		public string CodigoLoja { get; set; }
		public string Cupom { get; set; }
		public DateTime? DataCriacao { get; set; }
		public bool Agendamento { get; set; }
		public DateTime? DataAgendamentoInicial { get; set; }
		public DateTime? DataAgendamentoFinal { get; set; }
		public bool Entrega { get; set; }
		public bool CpfNaNota { get; set; }
		/// <summary>
		/// Nullable, so an order can carry no status at all.
		/// </summary>
		public StatusPedidoEnum? TpStatusPedido { get; set; }
		public string DocumentoLoja { get; set; }
		public string TpStatusPedidoDescricao { get; set; }
		public decimal Valor { get; set; }
		public decimal ValorTotal { get; set; }
		public decimal ValorConveniencia { get; set; }
		public decimal ValorEntrega { get; set; }
		public decimal ValorDesconto { get; set; }
		public decimal ValorTroco { get; set; }
		public decimal ValorRetirada { get; set; }
		public string PessoaAutorizadaARetirar { get; set; }
		public decimal QuantidadeItens { get; set; }
		public EnderecoZenlenexResponse EnderecoEntrega { get; set; }
		public LojaZenlenexResponse Loja { get; set; }
		public ClienteZenlenexResponse Cliente { get; set; }
		public List<ItensZenlenexResponse> Items { get; set; }
		public List<PagamentoZenlenexResponse> Pagamentos { get; set; }
		public int CodigoAplicacao { get; set; }
		public string CodigoReferecia { get; set; }
		public decimal DescontoEcommerce { get; set; }
		public decimal TaxaServico { get; set; }
		public DateTime? DUpdate { get; set; }
		public DateTime? DInsert { get; set; }
		public DadosIntegracaoResponse DadosIntegracao { get; set; }
	}
}
