/*
 * Groups the nested classes that make up an order. Pedido holds its items, one payment form, the
 * customer, the transaction kind and status, and QR code data. PedidoResponse pairs a Pedido with
 * a return text. Customer addresses use Endereco, while phones, e-mails and cards share the plain
 * Registro shape of a text plus an insert time. Only properties are declared, so nothing here
 * computes or checks a value.
 */
using System;
using System.Collections.Generic;

namespace JalviVan.Fit.Classe.code.Integracoes.S2Pay
{
    public class ModelPedido
    {
        /// <summary>
        /// One order line: the original, unit and final values and the quantity are stored as
        /// given, and nothing enforces a relation between them.
        /// </summary>
        public class Item
        {
            public Guid Id { get; set; }

            public string Codigo { get; set; }

            public string Descricao { get; set; }

            public decimal VOriginal { get; set; }

            public decimal VUnCom { get; set; }

            public decimal Qtde { get; set; }

            public decimal VFinal { get; set; }

            public string Unidade { get; set; }
        }

        public class FormaDePagamento
        {
            /// <summary>
            /// Nullable, so a payment form can exist without a transaction type, whereas
            /// Pagamento.TpTransacao uses the same enum and cannot be null.
            /// </summary>
            public S2PayEnums.TpTransacaoPagamento? TpTransacao { get; set; }
            public Guid IdFaturaPag { get; set; }
            public int ModPagamento { get; set; }
            public int QtdParcelas { get; set; }
            public decimal ValorPagamento { get; set; }
            public string External_id { get; set; }

        }

        public class Cliente
        {
            public Guid? id { get; set; }
            public string XNome { get; set; }
            public string Fantasia { get; set; }
            public string Documento { get; set; }
            public List<Endereco> Enderecos { get; set; }
            /// <summary>
            /// Phones, e-mails and cards all use Registro, so the list an entry sits in is the only
            /// thing that tells them apart.
            /// </summary>
            public List<Registro> Telefones { get; set; }
            public List<Registro> Emails { get; set; }
            public List<Registro> Cartoes { get; set; }
        }

        public class Endereco
        {
            public string CEP { get; set; }
            public string Logradouro { get; set; }
            public string Nro { get; set; }
            public string XCpl { get; set; }
            public string XMun { get; set; }
            public int CMun { get; set; }
            public string UF { get; set; }
            public DateTime DInsert { get; set; }
        }

        public class Registro
        {
            public string DescRegistro { get; set; }
            public DateTime DInsert { get; set; }
        }

        public class PedidoResponse
        {
            public string retTexto { get; set; }
            public Pedido response { get; set; }
        }

        public class Pedido
        {
            public Guid IdPedido { get; set; }
            public int NPedido { get; set; }
            public string Vendedor { get; set; }
            public List<Item> Itens { get; set; }
            /// <summary>
            /// Each order has a single payment form, unlike Itens, which is a list.
            /// </summary>
            public FormaDePagamento FormaPagamento { get; set; }
            public Cliente Cliente { get; set; }
            /// <summary>
            /// Marks the order as a payment (Pagamento) or a reversal (Estorno).
            /// </summary>
            public S2PayEnums.TpTransacaoPedido Transacao { get; set; }
            public S2PayEnums.IndStatusPedido IndStatus { get; set; }
            public System.Guid ChavePDV { get; set; }
            public string ChavePublica { get; set; }
            public Guid? IdPinPad { get; set; }
            public DateTime DInsert { get; set; }
            public DateTime DUpdate { get; set; }
            public string QrCode { get; set; }
            public DateTime? QrCodeExpiracao { get; set; }
            public string DadosQrCode { get; set; } //Usado para salvar os dados do  Qr Code antes de converter a imagem do QrCode folha pedido

        }

    }
}
