using System;
using System.Collections.Generic;

namespace JalviVan.Fit.Classe.code.touchone.promocoes.Models
{
    /// <summary>
    /// One sale line sent for promotion evaluation.
    /// </summary>
    public class MovProdTouchone
    {
        /// <summary>
        /// Id => Chave da tabela
        /// <br /> Proibido editar (exceto na geração do pedido)
        /// </summary>
        public Guid? Id { get; set; }
        /// <summary>ProdutoGradeId</summary>
        public Guid ProdutoGradeId { get; set; }
        /// <summary>Id do vendedor responsável</summary>
        public Guid? VendedorId { get; set; }
        /// <summary>Id do depósito do produto</summary>
        public Guid? DepositoId { get; set; }
        /// <summary>Código do produto</summary>
        public string CProd { get; set; }
        /// <summary>Código de barras (GTIN)</summary>
        public string Cean { get; set; }
        /// <summary>Descrição</summary>
        public string XProd { get; set; }
        /// <summary>Unidade comercial</summary>
        public string UCom { get; set; }
        /// <summary>Quantidade comercial</summary>
        public decimal? QCom { get; set; }
        /// <summary>Valor unitário comercial</summary>
        public decimal? VUnCom { get; set; }
        /// <summary>Valor total do produto</summary>
        public decimal? VProd { get; set; }
        /// <summary>Valor do frete</summary>
        public decimal? VFrete { get; set; }
        /// <summary>Valor do seguro</summary>
        public decimal? VSeg { get; set; }
        /// <summary>Valor de desconto (rateado item X item)</summary>
        public decimal? VDesc { get; set; }
        /// <summary>Outros valores</summary>
        public decimal? VOutro { get; set; }
        /// <summary>Valor do desconto embutido no valor de venda</summary>
        public decimal? VDescEmbutido { get; set; }
        /// <summary>Valor de outra despesa embutida no valor de venda</summary>
        public decimal? VOutroEmbutido { get; set; }
        /// <summary>infAdic</summary>
        public string InfAdic { get; set; }
        /// <summary>
        /// Produto cancelado
        /// <br /> <strong>AVISO:</strong>
        /// O produto é cancelado, mas este não é removido da transação.
        /// </summary>
        public bool Cancelado { get; set; }
        /// <summary>TabelaPrecoId</summary>
        public Guid TabelaPrecoId { get; set; }
        /// <summary>TaxaServico</summary>
        public decimal? TaxaServico { get; set; }
        /// <summary>ValorServico</summary>
        public decimal? ValorServico { get; set; }
        /// <summary>
        /// Id do produto pai
        /// <br />PRODUTOS QUE COMPÕEM UMA COMBINAÇÃO TEM REFERÊNCIA DO PRODUTO PAI
        /// </summary>
        public Guid? ProdutoPaiId { get; set; }
        /// <summary>
        /// The nullable flags and type are sent as null when not known.
        /// </summary>
        public bool? IndFin { get; set; }
        public bool? IndEstoque { get; set; }
        public int? TpProduto { get; set; }
        public Guid? SetorId { get; set; }
        /// <summary>Enviar o Produto pra cozinha/setor?</summary>
        public bool EnviarSetor { get; set; }

        /// <summary>Codigo da mesa, caso seja uso restaurante</summary>
        public string MesaCodigo { get; set; }
        /// <summary>Descrição da posição da mesa</summary>
        public string PosicaoMesa { get; set; }
        /// <summary>Codigo da Comanda, caso seja uso restaurante</summary>
        public string CodigoComanda { get; set; }
        /// <summary>Id do identificador do salão</summary>
        public Guid? SalaoId { get; set; }
        /// <summary>Descrioção do identificador do salão</summary>
        public string Salao { get; set; }
        /// <summary>Id do Pedido (Controle)</summary>
        public Guid? PedidoId { get; set; }
        /// <summary>
        /// Stock quantity at the moment of the sale, when provided.
        /// </summary>
        public decimal? QtdEstoqueAtual { get; set; }
        public DateTime? DataHoraLancamento { get; set; }
        /// <summary>
        /// Discounts already applied to this line. Each one names its origin as a promotion, a
        /// payment or an item.
        /// </summary>
        public List<MovProdDescontoTouchone> Descontos { get; set; }
    }
}
