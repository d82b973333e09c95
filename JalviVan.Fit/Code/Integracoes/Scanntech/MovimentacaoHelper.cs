/*
 * Builds the sale model for the external sales API from a stored movement. It loads the movement
 * header, its coupon products and its invoices, then each invoice's payment lines and each
 * payment's definition. Products with status 0 become detail lines and the totals are summed from
 * them. Each payment line is mapped to a payment type, and PIX payments also get bank data. It
 * throws when a lookup reports RetNumero 1, when any detail amount is zero, or when item and
 * payment totals differ, logging the data first in the last two cases. Every data object gets the
 * same connection string and store id, and a master id of zero or less falls back to 1.
 */
using Newtonsoft.Json;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Classe.linq;
using JalviVan.Fit.Code.Integracoes.Scanntech.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JalviVan.Fit.Code.Integracoes.Scanntech
{
    public static class MovimentacaoHelper
    {
        /// <summary>
        /// idMov selects the header, products and invoices. indStatus 3 marks a cancellation:
        /// Cancelacion becomes true and the number gets a leading minus, so NNf 1234 is sent as
        /// "-1234".
        /// </summary>
        internal static MovimentacaoModel ObterMovimentacao(Guid? idMov, int indStatus)
        {
            Movimentacao_Dados oDados = new Movimentacao_Dados
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1, IdMov = idMov
            };
            // RetNumero 1 is read as "not found" here and after each later lookup.
            oDados.Registro_LocalizarID();
            if (oDados.RetNumero == 1)
                throw new Exception("A movimentação não foi localizada no Banco de Dados ou foi deletada");

            Movimentacao_Prod movProd = new Movimentacao_Prod
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1, IdMov = idMov
            };
            List<vwMovProd> mov = movProd.Registro_Consulta_ProdutosCupom().ToList();
            if (mov == null)
                throw new Exception("A movimentação não foi localizada no Banco de Dados ou foi deletada");

            Movimentacao_Pagamento.Faturas faturas = new Movimentacao_Pagamento.Faturas
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1
            };
            // Each row of this invoice table has an idFatura that drives the payment loop below.
            DataTable oTable = faturas.Registro_Consulta(" AND idMov = '" + idMov + "'", "", 0);

            if (faturas.RetNumero == 1)
                throw new Exception("A movimentação não foi localizada no Banco de Dados ou foi deletada");

            var model = new MovimentacaoModel
            {
                CodigoCanalVenta = EnumCodigoCanalVenta.VendaLoja,
                DescripcionCanalVenta = "VENDA NA LOJA",
                Fecha = oDados.DhEmi.ToString("yyyy-MM-ddTHH:mm:ss.000zz")+"00",
                Numero = indStatus == 3 ? "-" + oDados.NNf : oDados.NNf.ToString(),
                Cancelacion = indStatus == 3,
                Detalles = mov.Where(x => x.prod_indStatus == 0).Select(s => new DetalheModel
                {
                    Importe = (s.vFinal).CDecimal(2),
                    Recargo = s.vOutro.CDecimal(2),
                    ClasificacionDescuento = null,
                    Descuento = s.vDesc.CDecimal(2),
                    CodigoBarras = string.IsNullOrEmpty(s.prod_cEan) ? s.prod_cProd.CString(15) : s.prod_cEan.CString(20),
                    CodigoArticulo = s.prod_cProd.CString(15),
                    Cantidad = s.prod_qCom.CDecimal(3),
                    ImporteUnitario = ((s.vFinal.ToDecimal() + s.vDesc.ToDecimal() - s.vOutro.ToDecimal()) / s.prod_qCom.ToDecimal(3)).CDecimal(4),
                    DescripcionArticulo = s.prod_xProd
                }).ToList(),
                Pagos = new List<PagoModel>()
            };

            // A single zero-amount detail rejects the whole sale, and the raw product list is
            // logged first so the offending row can be found.
            if (model.Detalles.Any(x => x.Importe == 0))
            {
                Log.SalvarLog(Log.LocalLog, "Scantech-Importe0", DateTime.Now.ToString("HH:mm:ss.fff") + " " + JsonConvert.SerializeObject(mov), false, true);
                throw new Exception("Produto com Valor Zerado Identificado.");
            }

            // Totals come only from the filtered details, so excluded items never reach them.
            model.Total = model.Detalles.Sum(x => x.Importe);
            model.DescuentoTotal = model.Detalles.Sum(x => x.Descuento);
            model.RecargoTotal = model.Detalles.Sum(x => x.Recargo);

            // An invoice can hold several payment lines, and each becomes one PagoModel, appended
            // in invoice-row order.
            foreach (DataRow row in oTable.Rows)
            {
                Movimentacao_Pagamento movPag = new Movimentacao_Pagamento
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1
                };
                // A fresh payment object is used for each invoice row, keyed by that row's
                // idFatura.
                movPag.IdFatura = Converte.ToGuid(row["idFatura"]);
                List<Movimentacao_Pagamento.fn_tbMovFaturaPags> movFatPag = movPag.Registro_LocalizarListFaturaPags(null);
                foreach (Movimentacao_Pagamento.fn_tbMovFaturaPags fatura in movFatPag)
                {
                    JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados pgDados = new JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados
                    {
                        StringConexao = Configuracoes.StringConexao,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1
                    };
                    pgDados.IdPag = fatura.IdPag;
                    // The payment definition supplies the description and the modality and
                    // transaction types that choose the payment code below.
                    pgDados.Registro_LocalizarID();
                    if (pgDados.RetNumero == 1)
                        throw new Exception("Não foi possível localizar o pagamento");

                    // The card and customer fields are sent as null, and the amount is rounded to
                    // 2 places.
                    var pag = new PagoModel
                    {
                        CodigoTarjeta = null,
                        Importe = fatura.VPago.ToDecimal(2),
                        DocumentoCliente = null,
                        Bin = null,
                        UltimosDigitosTarjeta = null,
                        NumeroAutorizacion = null,
                        DetalleFinalizadora = pgDados.DescPag
                    };

                    // Cheque, debit and credit map directly, transport cards count as credit, and
                    // four modalities count as voucher. Any other modality, PIX included, falls to
                    // cash here and is overwritten by the PIX branch below.
                    switch ((JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpMod)pgDados.TpMod)
                    {
                        case JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpMod.CHEQUE:
                            pag.CodigoTipoPago = EnumCodigoTipoPago.Cheque;
                            break;

                        case JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpMod.DEBITO:
                            pag.CodigoTipoPago = EnumCodigoTipoPago.Debito;
                            break;

                        case JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpMod.CARTAO_CREDITO:
                        case JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpMod.CARTAO_TRANSPORTE:
                            pag.CodigoTipoPago = EnumCodigoTipoPago.Credito;
                            break;

                        case JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpMod.SUPLEMENTAR:
                        case JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpMod.CACOM:
                        case JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpMod.ALELO:
                        case JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpMod.TICKET:
                            pag.CodigoTipoPago = EnumCodigoTipoPago.Vale;
                            break;

                        default:
                            pag.CodigoTipoPago = EnumCodigoTipoPago.Efetivo;
                            break;
                    }

                    // For the two PIX modalities, the transaction type sets the PIX code, QR
                    // provider 1 and possibly the bank data. Two transaction types use fixed bank
                    // codes and names, the terminal one reads them from its stored response, and
                    // any other leaves the bank fields unset.
                    if (pgDados.TpMod == (int)JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpMod.PIX_QRCODE
                        || pgDados.TpMod == (int)JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpMod.PIX_WHATSAPP)
                        {

                        switch ((JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpTransacao)pgDados.TpTransacao)
                        {
                            case JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpTransacao.PIX_MP:
                                pag.CodigoBanco = "10573521";
                                pag.DescripcionBanco = "MERCADO PAGO IP LTDA.";
                                pag.CodigoTipoPago = EnumCodigoTipoPago.Pix;
                                pag.CodigoProveedorQR = 1;
                                break;
                            case JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpTransacao.PIX_SAFRA:
                            case JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpTransacao.MANUAL_SAFRA:
                                pag.CodigoBanco = "58160789";
                                pag.DescripcionBanco = "BCO SAFRA S.A.";
                                pag.CodigoTipoPago = EnumCodigoTipoPago.Pix;
                                pag.CodigoProveedorQR = 1;
                                break;
                            // If the terminal record is not found, the lookup values are logged
                            // and the payment is still added without bank data. A blank tag value
                            // keeps the matching field null.
                            case JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados.tpTransacao.SITEF:
                                //Buscar dados do Pix por ArqRetorno
                                pag.CodigoTipoPago = EnumCodigoTipoPago.Pix;
                                pag.CodigoProveedorQR = 1;

                                var itef = new Movimentacao_Pagamento.Fatura_Tefs
                                {
                                    Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1,
                                    Id_LojaMaster = Configuracoes.Id_Loja,
                                    StringConexao = Configuracoes.StringConexao
                                };
                                itef.IdFaturaPag = fatura.IdFaturaPag;
                                itef.Registro_LocalizarIDOriginal();

                                if (itef.RetNumero == 1)
                                {
                                    Log.SalvarLog(Log.LocalLog, "Scantech-TefNaoLocalizado", DateTime.Now.ToString("HH:mm:ss.fff") +
                                    $" idMov={idMov}" +
                                    $" idFaturaPag={fatura.IdFaturaPag}" +
                                    $" idPag={fatura.IdPag}" +
                                    $" Id_Master={Configuracoes.Id_Master}" +
                                    $" Id_MasterUsado={itef.Id_Master}" +
                                    " RetTexto=" + itef.RetTexto, false, true);
                                }
                                else if (!String.IsNullOrEmpty(itef.ArqRetorno))
                                {
                                    var ispb = ObterValorTagArqRetorno(itef.ArqRetorno, "ispbpagador");
                                    var bancoPagador = ObterValorTagArqRetorno(itef.ArqRetorno, "bancopagador");

                                    if (!String.IsNullOrWhiteSpace(ispb))
                                        pag.CodigoBanco = ispb;

                                    if (!String.IsNullOrWhiteSpace(bancoPagador))
                                        pag.DescripcionBanco = bancoPagador;
                                }
                                break;
                            default:
                                pag.CodigoTipoPago = EnumCodigoTipoPago.Pix;
                                pag.CodigoProveedorQR = 1;
                                break;
                        }
                    }


                    model.Pagos.Add(pag);
                }
            }

            // Amounts are compared exactly after rounding, so details of 10.00 + 5.50 against
            // payments of 15.49 fail. The whole model is logged before throwing.
            if (model.Detalles.Sum(x => x.Importe) != model.Pagos.Sum(x => x.Importe))
            {
                Log.SalvarLog(Log.LocalLog, "Scantech-DiferencaPag", DateTime.Now.ToString("HH:mm:ss.fff") + " " + JsonConvert.SerializeObject(model), false, true);
                throw new Exception("Venda com Diferença nos Valores vendidos.");
            }

            return model;
        }

        /// <summary>
        /// Returns the trimmed text of a direct child of the XML root named tag. It returns null
        /// for blank input, for text that is not valid XML, or when no such child exists; Element
        /// does not search deeper descendants.
        /// </summary>
        private static string ObterValorTagArqRetorno(string arqRetorno, string tag)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(arqRetorno))
                    return null;

                var x = System.Xml.Linq.XElement.Parse(arqRetorno);
                return x.Element(tag)?.Value?.Trim();

            }
            catch
            {
                return null;
            }
        }
    }
}
