/*
 * Fetches the store's open invoices from the master web service, keeps them in a static list, and
 * lets the user open, print or copy the payment code of one of them by id.
 * Registro_PreencherBoletos must run first, since every other public method searches Boletos. Each
 * public method reports its outcome through the inherited RetNumero and RetTexto, with 1 meaning
 * failure, and catches exceptions instead of throwing them. Printing builds a tagged text sized to
 * the thermal printer's column count and hands it to the printing routine.
 */
using TorleRix.Util;
using JalviVan.Dispositivos;
using JalviVan.Dispositivos.Impressor;
using CyveLix.Master.Code;
using static CyveLix.Master.Code.WsMaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace JalviVan.Fit.Code
{
    public class clBoletoLicenciamento : TorleRix.Util.clPropriedades
    {
        public enum TpConsulta
        {
            Consulta = 0,
            Impressao = 1
        }

        /// <summary>
        /// Static, so the list fetched through one instance is what every instance's open, print
        /// and copy methods search. Only Registro_PreencherBoletos replaces it, and it becomes null
        /// when parsing the response fails.
        /// </summary>
        public static List<Boleto> Boletos { get; private set; }

        /// <summary>
        /// Queries the open invoices for the store document, parses them into Boletos, and leaves a
        /// user message in RetTexto stating how many were found.
        /// </summary>
        public void Registro_PreencherBoletos()
        {

            // Reset so that a value left by an earlier call cannot be mistaken for this call's
            // outcome.
            base.RetNumero = 0;
            base.RetTexto = string.Empty;

            try
            {
                WsMaster.Consultas xConsultas = new Consultas();
                
                // The store document from the configuration is passed through
                // Converte.ToAlphaNumericString before it is sent to the query.
                var xDocClean = Converte.ToAlphaNumericString(Configuracoes.Loja_Doc);
                
                XElement xElApiResponse = xConsultas.Registro_Localizar_FaturasEmAberto( xDocClean );

                // A failed query copies its message and returns before Boletos is touched, so any
                // list from an earlier successful call stays in place.
                if (xConsultas.RetNumero == 1)
                {
                    base.RetNumero = 1;
                    base.RetTexto = xConsultas.RetTexto;
                    return;
                }

                // RetornaBoletos writes RetNumero and RetTexto itself. On a parse error it returns
                // null, which is stored here before the check below stops the method.
                Boletos = RetornaBoletos(xElApiResponse);

                if (base.RetNumero == 1)
                    return;
                
                // Replaces RetornaBoletos' success text with the message shown to the user; for
                // example, three invoices give "Voce possui 3 fatura(s) vencendo!...".
                if (Boletos.Any())
                {
                    base.RetTexto = $"Voce possui {Boletos.Count} fatura(s) vencendo! Evite pagar a mais pelo nosso servico :)";
                }
                else
                {
                    base.RetTexto = $"Voce nao possui nenhuma fatura em aberto conosco! :)";
                }

            }
            catch (Exception ex)
            {
                // Any exception, including one from the web service client, becomes RetNumero 1
                // with the exception's message.
                base.RetNumero = 1;
                base.RetTexto = ex.Message;
                return;
            }
        }

        /// <summary>
        /// Sends already-built printer text to the configured thermal printer. When no thermal
        /// printer is set, nothing is printed and the success message stays.
        /// </summary>
        private void Imprimir(string xTexto)
        {
            base.RetNumero = 0;
            base.RetTexto = "Impressao realizada com sucesso";

            try
            {
                if (clDispositivos.ImpressoraTermica != null)
                {
                    int xQtdCol = clDispositivos.ImpressoraTermica.Impressor.Colunas;

                    // Uses the printer model and port taken from the device configuration.
                    Impressao.ImprimirPorta(clDispositivos.ImpressoraTermica.Impressor.Impressor, xTexto, clDispositivos.ImpressoraTermica.Impressor.Porta,1 );
                }

            }
            catch (Exception ex)
            {
                base.RetNumero = 1;
                base.RetTexto = ex.Message;
                return;
            }
        }

        /// <summary>
        /// Opens the invoice's payment page by handing its address to Process.Start.
        /// </summary>
        public void Registro_AbrirFatura(Guid? faturaId)
        {
            base.RetNumero = 0;
            base.RetTexto = "Impressao realizada com sucesso";

            try
            {
                // Requires Boletos to have been filled by Registro_PreencherBoletos. While it is
                // null, this lookup throws and the catch turns that into RetNumero 1. Ids are
                // compared as nullable Guids, so a null faturaId matches nothing.
                var xFatura = Boletos.Where(x => x.IdFatura == faturaId).FirstOrDefault();

                if (xFatura == null)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Nenhuma Fatura encontrada com essa identificacao";
                    return;
                }

                // Only a null BoletoURL falls back to the configured charge link with "&faturaId="
                // and the id appended. An empty-string URL is used as it is.
                var xLinkFatura= xFatura.BoletoURL ?? $"{Configuracoes.LinkCobranca}&faturaId={xFatura.IdFatura.ToString()}";

                System.Diagnostics.Process.Start(xLinkFatura);
            }
            catch (Exception ex)
            {
                base.RetNumero = 1;
                base.RetTexto = ex.Message;
                return;
            }
        }
        /// <summary>
        /// Builds the receipt text for the chosen invoice and prints it.
        /// </summary>
        public void Registro_ImprimirFatura(Guid? faturaId)
        {
            base.RetNumero = 0;
            base.RetTexto = "Impressao realizada com sucesso";

            try
            {
                var xFatura = Boletos.Where(x => x.IdFatura == faturaId).FirstOrDefault();
                
                if (xFatura == null)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Nenhuma Fatura encontrada com essa identificacao";
                    return;
                }

                // The column count comes from the thermal printer configuration. With no printer
                // configured, this access throws and the catch reports it before Imprimir is
                // reached. Otherwise Imprimir overwrites RetNumero and RetTexto with its own
                // outcome.
                Imprimir(RetornaImpressaoBoleto(xFatura, clDispositivos.ImpressoraTermica.Impressor.Colunas));
            }
            catch (Exception ex)
            {
                base.RetNumero = 1;
                base.RetTexto = ex.Message;
            }
        }
        /// <summary>
        /// Copies the invoice's payment code to the Windows clipboard.
        /// </summary>
        public void Registro_CopiarCodigo(Guid? faturaId)
        {
            base.RetNumero = 0;
            base.RetTexto = "Impressao realizada com sucesso";

            try
            {
                var xFatura = Boletos.Where(x => x.IdFatura == faturaId).FirstOrDefault();

                if (xFatura == null)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Nenhuma Fatura encontrada com essa identificacao";
                    return;
                }

                // The digitable line is preferred. The Pix copy-and-paste code is used only when
                // CString of the line has length zero.
                System.Windows.Clipboard.SetText(xFatura.LinhaDigitavelBoleto.CString().Length > 0 ? xFatura.LinhaDigitavelBoleto : xFatura.PixCopiaECola);
            }
            catch (Exception ex)
            {
                base.RetNumero = 1;
                base.RetTexto = ex.Message;
            }
        }

        /// <summary>
        /// Builds the tagged receipt text: beneficiary, payer, due date and amount, then a barcode
        /// or Pix QR code, the instructions, a payment note and a final cut tag. Tags such as
        /// &lt;cond&gt;, &lt;centro&gt; and &lt;grande&gt; stay in the text and travel through
        /// Imprimir to Impressao.ImprimirPorta. Dashed separator lines are built from xQtdColunas
        /// so they follow the printer width.
        /// </summary>
        private string RetornaImpressaoBoleto(Boleto xBoleto, int xQtdColunas)
        {
            StringBuilder xSB = new StringBuilder();
            xSB.Append("<cond><centro>");

            xSB.AppendLine("<centro><grande>FATURA EM ABERTO</grande>");
            xSB.Append("<cond><centro>");
            xSB.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));

            xSB.AppendLine("<centro><grande>BENEFICIARIO</grande>");
            xSB.Append("<cond><centro>");
            xSB.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
            xSB.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Nome: " + xBoleto.Beneficiario.Nome.RetiraAcentos(), xQtdColunas, " "));
            xSB.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Documento: " + xBoleto.Beneficiario.Documento.FormataDocumento(), xQtdColunas, " "));
            xSB.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Endereco: " + xBoleto.Beneficiario.Endereco.Completo.RetiraAcentos(), xQtdColunas, " "));
            // NossoNumero is zero-padded to ten digits, e.g. 4521 prints as 0000004521.
            xSB.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Nro. Documento: " + xBoleto.NossoNumero.ToString("0000000000"), xQtdColunas, " "));


            xSB.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));

            xSB.AppendLine("<centro><grande>PAGADOR</grande>");
            xSB.Append("<cond><centro>");
            xSB.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
            xSB.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Nome: " + xBoleto.Pagador.Nome.RetiraAcentos(), xQtdColunas, " "));
            xSB.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Documento: " + xBoleto.Pagador.Documento.FormataDocumento(), xQtdColunas, " "));
            // The beneficiary line uses the prebuilt Endereco.Completo, while the payer's address
            // is assembled here from its parts and includes the CEP that Completo lacks.
            xSB.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Endereco: " + xBoleto.Pagador.Endereco.Logradouro.RetiraAcentos() + ", " + xBoleto.Pagador.Endereco.Bairro.RetiraAcentos() + " - " + xBoleto.Pagador.Endereco.Cidade.RetiraAcentos() + " - " + xBoleto.Pagador.Endereco.UF + "/ CEP: " + xBoleto.Pagador.Endereco.CEP, xQtdColunas, " "));

            xSB.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));

            // The due date prints with a two-digit day and month and a four-digit year, separated
            // by slashes.
            xSB.AppendLine("<grande>Venc: " + xBoleto.Vencimento.ToString("dd/MM/yyyy") + "</grande>");
            // The amount always shows two decimals, e.g. 89.5 prints as 89.50, with the separator
            // following the current culture.
            xSB.AppendLine("<grande>Valor: R$ " + xBoleto.Valor.ToString("F2") + "</grande>");


            xSB.Append("<cond><centro>");
            xSB.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
            xSB.AppendLine(Alinhamento.AlinhaCentro("Modelo de Pagamento:" + xBoleto.FormaDePagamento, " ", xQtdColunas));

            // A barcode takes precedence, and its content is passed through CStringNumeros. The
            // Pix QR code is printed only when there is no barcode, and neither is printed when
            // both are empty.
            if (xBoleto.CodigoBarrasBoleto.CString().Length>0)
            {
                xSB.AppendLine("<barcode altura=\"25\" largura=\"0\" legenda=\"0\" orientacao=\"0\" >" + xBoleto.CodigoBarrasBoleto.CStringNumeros() + "</barcode>");
            }
            else if (xBoleto.PixCopiaECola.CString().Length > 0)
            {
                xSB.AppendLine("<qrCODE>" + xBoleto.PixCopiaECola + "</qrCODE>");
            }
            xSB.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));


            xSB.Append("<cond><centro>");
            xSB.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centro, "<n>Instrucoes:</n>", xQtdColunas, " "));

            // Descricao holds instructions separated by '|', and each piece is printed as its own
            // left-aligned block; for example, "Pagar no prazo|Depois, multa" gives two blocks.
            foreach (string xTxt in xBoleto.Descricao.Split('|'))
            {
                xSB.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, xTxt.RetiraAcentos(), xQtdColunas, " "));
            }
            xSB.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));

            xSB.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centro, "Para realizar o pagamento, efetue a leitura do Codigo de Barras ou preencha com o numero da Linha Digitavel abaixo do Codigo.", xQtdColunas, " "));
            xSB.Append("<br><n>");
            xSB.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
            xSB.Append("</n>");

            // Ends the text with the cut tag, after the closing separator.
            xSB.Append("<guilhotina>");

            return xSB.ToString();
        }

        /// <summary>
        /// Maps each FaturaEmAbertoResponse child of the response into a Boleto and reports success
        /// or the parse error through RetNumero and RetTexto, returning null on error. A missing Id
        /// element yields new Guid(), and a missing NossoNumero yields 0.
        /// </summary>
        private List<Boleto> RetornaBoletos(XElement xArqRetorno)
        {
            List<Boleto> xLista;
            base.RetNumero = 0;
            base.RetTexto = "Gerado com sucesso!";

            try
            {
                // Optional elements are read with ?., so a missing one gives a null property
                // instead of an exception. Completo joins street, number, optional complement,
                // district, city and state, adding the " - " before the complement only when the
                // complement is non-empty. For example, "Rua A", "10", no complement, "Centro",
                // "Cidade", "SP" gives "Rua A, 10 - Centro - Cidade (SP)".
                xLista = xArqRetorno.Elements("FaturaEmAbertoResponse").Select
                (Registro => new Boleto
                {
                    LinhaDigitavelBoleto = Registro.Element("BoletoNumero")?.Value,
                    CodigoBarrasBoleto = Registro.Element("BoletoCodigo")?.Value,
                    BoletoURL= Registro.Element("BoletoUrl")?.Value,
                    PixCopiaECola = Registro.Element("PixCodigo")?.Value,
                    Beneficiario = new Beneficiario { 
                        Nome = Registro.Element("BeneficiarioNome")?.Value, 
                        Documento = Registro.Element("BeneficiarioCpfCnpj")?.Value,
                        Endereco = new Endereco
                        {
                            Completo = (Registro.Element("BeneficiarioInfo")?.Element("Logradouro")?.Value + ", " +
                            Registro.Element("BeneficiarioInfo")?.Element("Numero")?.Value +
                            ((Registro.Element("BeneficiarioInfo")?.Element("Complemento")?.Value).CString().Length == 0 ? "" : " - " + Registro.Element("BeneficiarioInfo")?.Element("Complemento")?.Value) +
                                        " - " + Registro.Element("BeneficiarioInfo")?.Element("Bairro")?.Value +
                                        " - " + Registro.Element("BeneficiarioInfo")?.Element("Municipio")?.Value +
                                        " (" + Registro.Element("BeneficiarioInfo")?.Element("Uf")?.Value + ")"),
                            Bairro = Registro.Element("BeneficiarioInfo")?.Element("Bairro")?.Value,
                            CEP = Registro.Element("BeneficiarioInfo")?.Element("Cep")?.Value,
                            Cidade = Registro.Element("BeneficiarioInfo")?.Element("Municipio")?.Value,
                            Logradouro = Registro.Element("BeneficiarioInfo")?.Element("Logradouro")?.Value,
                            UF = Registro.Element("BeneficiarioInfo")?.Element("Uf")?.Value
                        }
                    },

                    IdFatura = Registro.Element("Id")?.Value.CGuidEmpty() ?? new Guid(),
                    NossoNumero = Registro.Element("NossoNumero")?.Value.CInt() ?? 0,
                    Vencimento = Registro.Element("DataVencimento").CDateElement(),
                    Valor = Registro.Element("Valor").CDecimalElement(2),
                    Competencia = Registro.Element("CompetenciaAnoMes")?.Value,
                    FormaDePagamento = Registro.Element("FormaPagamentoDescricao")?.Value,
                    Pagador = new Pagador
                    {
                        Nome = Registro.Element("PagadorNome")?.Value,
                        Documento = Registro.Element("PagadorCpfCnpj")?.Value,
                        Endereco = new Endereco
                        {
                            Completo = (Registro.Element("PagadorInfo")?.Element("Logradouro")?.Value + ", " +
                                        Registro.Element("PagadorInfo")?.Element("Numero")?.Value +
                                        ((Registro.Element("PagadorInfo")?.Element("Complemento")?.Value).CString().Length == 0 ? "" : " - " + Registro.Element("PagadorInfo")?.Element("Complemento")?.Value) +
                                        " - " + Registro.Element("PagadorInfo")?.Element("Bairro")?.Value +
                                        " - " + Registro.Element("PagadorInfo")?.Element("Municipio")?.Value +
                                        " (" + Registro.Element("PagadorInfo")?.Element("Uf")?.Value + ")"),
                            Bairro = Registro.Element("PagadorInfo")?.Element("Bairro")?.Value,
                            CEP = Registro.Element("PagadorInfo")?.Element("Cep")?.Value,
                            Cidade = Registro.Element("PagadorInfo")?.Element("Municipio")?.Value,
                            Logradouro = Registro.Element("PagadorInfo")?.Element("Logradouro")?.Value,
                            UF = Registro.Element("PagadorInfo")?.Element("Uf")?.Value
                        }
                    },
                    Descricao = Registro.Element("Descricao")?.Value
                }).ToList();
            }
            catch (Exception ex)
            {
                // On any failure the whole list is discarded, so a single bad record yields no
                // invoices at all.
                base.RetNumero = 1;
                base.RetTexto = ex.Message;
                xLista = null;
            }

            return xLista;
        }
    }
}
