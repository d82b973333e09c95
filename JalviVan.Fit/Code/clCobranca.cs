/*
 * Fetches the caller's open invoices (boletos) from a remote billing page and prints a chosen one
 * as a receipt on the thermal printer. Iniciar is the entry point: a Consulta run does an HTTP
 * GET, parses the XML reply into Boleto objects and stores them in the static Boletos list. An
 * Impressao run then looks up IdFatura in that list, builds a marked-up receipt and sends it to
 * the printer port. The query must run first, because printing reads only the list that the query
 * left behind. Every step reports through the inherited RetNumero and RetTexto, with 0 meaning
 * success and 1 meaning failure, and each step returns early once RetNumero becomes 1.
 */
#region "Using's"

using Newtonsoft.Json;
using JalviVan.Fit;
using JalviVan.Fit.Code;
using JalviVan.Fit.Service;
using TorleRix.Util;
using JalviVan.Dispositivos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Xml.Linq;

#endregion

namespace JalviVan.Fit.Code
{
    public class clCobranca : TorleRix.Util.clPropriedades
    {
        #region "Atributes..."

        /// <summary>
        /// The getter is private, so callers can only set the invoice to print. Null and 0 both
        /// count as "no invoice given".
        /// </summary>
        public int? IdFatura { private get; set; }
        /// <summary>
        /// Static, so the list is shared by every instance and lasts between calls. It is replaced
        /// on each query and is null after a failed parse.
        /// </summary>
        public static List<Boleto> Boletos { get; private set; }

        public enum TpConsulta
        {
            Consulta,
            Impressao
        }


        #endregion

        #region "Metodos..."

        /// <summary>
        /// Values other than the two enum members fall through the switch and do nothing, leaving
        /// RetNumero and RetTexto unchanged.
        /// </summary>
        public void Iniciar(TpConsulta xTpConsulta)
        {
            switch (xTpConsulta)
            {
                case TpConsulta.Consulta:
                    Registro_RetornaConsulta();
                    break;

                case TpConsulta.Impressao:
                    Registro_RetornaImpressao();
                    break;
            }
        }

        private void Registro_RetornaImpressao()
        {
            // Rejects a missing id before the static list is touched.
            if (IdFatura == null || IdFatura == 0)
            {
                RetNumero = 1;
                RetTexto = "Nenhuma Fatura informada";
                return;
            }
            Registro_IniciarImpressao();
        }
        private void Registro_RetornaConsulta()
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                var arquivoRetornado = Registro_RetornaHttpClient();
                // The HTTP step signals failure through RetNumero and returns an empty string,
                // which XElement.Parse would reject. Stopping here keeps the HTTP error message
                // instead of a parse error.
                if (RetNumero == 1) return;

                Boletos = TratarArquivo(XElement.Parse(arquivoRetornado));
                // TratarArquivo returns null on failure, so this check also keeps Boletos.Any()
                // from running on a null list.
                if (RetNumero == 1) return;

                if (Boletos.Any())
                {
                    RetTexto = "Voce possui " + Boletos.Count + " fatura(s) vencendo! Evite pagar a mais pelo nosso servico :)";
                    return;
                }

                // Reached only when the reply parsed and held zero fatura elements.
                RetTexto = "Voce nao possui nenhuma fatura em aberto conosco! :)";


            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
        }

        /// <summary>
        /// RetTexto is set to success before the try. If no thermal printer is configured, nothing
        /// is printed and the success text stays.
        /// </summary>
        private void Imprimir(string xTexto)
        {
            RetNumero = 0;
            RetTexto = "Impressao realizada com sucesso";
            try
            {

                if (clDispositivos.ImpressoraTermica != null)
                {
                    var colunas = ((JalviVan.Dispositivos.Impressor.clPropriedadesImpressor)clDispositivos.ImpressoraTermica.Impressor).Colunas;
                    // Sends the text to the port with the printer-specific driver taken from the
                    // printer's properties. Any exception from the cast or the port ends up in
                    // RetTexto.
                    TorleRix.Util.Impressao.ImprimirPorta(((JalviVan.Dispositivos.Impressor.clPropriedadesImpressor)clDispositivos.ImpressoraTermica.Impressor).Impressor, xTexto, clDispositivos.ImpressoraTermica.Impressor.Porta, 1);
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
        }

        private void Registro_IniciarImpressao()
        {
            RetNumero = 0;
            RetTexto = "Impressao realizada com sucesso";
            try
            {
                // Boletos comes from the last query. If no query has run, the list is null, and
                // the resulting exception is reported by the catch below.
                if (!Boletos.Where(x => x.IdFatura == IdFatura).Any())
                {
                    RetNumero = 1;
                    RetTexto = "Nenhuma Fatura encontrada com essa identificacao";
                    return;
                }

                // Uses the first invoice with a matching id and the printer's column count as the
                // line width. A missing printer or a failed cast throws here and is reported
                // through the catch.
                Imprimir(RetornaImpressaoBoleto(Boletos.Where(x => x.IdFatura == IdFatura).First(), ((JalviVan.Dispositivos.Impressor.clPropriedadesImpressor)clDispositivos.ImpressoraTermica.Impressor).Colunas));

            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
        }


        /// <summary>
        /// Builds the receipt as one string of inline tags such as &lt;cond&gt;, &lt;centro&gt;,
        /// &lt;grande&gt;, &lt;n&gt;, &lt;barcode&gt; and &lt;guilhotina&gt;, which the print
        /// routine interprets. Sections follow a fixed order: header, beneficiary, payer, due date
        /// and amount, barcode with its digit line, instructions, and a final cut. Multi-line text
        /// is wrapped to xQtdColunas by Alinhamento. Null sub-objects or null text fields surface
        /// as exceptions in the caller's catch.
        /// </summary>
        private string RetornaImpressaoBoleto(Boleto xBoleto, int xQtdColunas)
        {
            #region "Construção do cupom"

            var texto = new StringBuilder();
            texto.Append("<cond><centro>");
            texto.AppendLine("<centro><grande>FATURA EM ABERTO</grande>");
            texto.Append("<cond><centro>");
            // Separator row built at the paper's column width, repeated between each section.
            texto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));

            #region "BENEFICIARIO"

            texto.AppendLine("<centro><grande>BENEFICIARIO</grande>");
            texto.Append("<cond><centro>");
            texto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
            texto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Nome: " + ZenlenexXml.RetiraAcentos(xBoleto.Beneficiario.Nome), xQtdColunas));
            texto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Documento: " + Funcoes.FormataDocumento(xBoleto.Beneficiario.Documento), xQtdColunas));
            texto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Endereco: " + ZenlenexXml.RetiraAcentos(xBoleto.Beneficiario.Endereco.Completo), xQtdColunas));
            texto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Agencia: " + xBoleto.Beneficiario.Agencia, xQtdColunas));
            texto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Codigo: " + xBoleto.Beneficiario.Codigo, xQtdColunas));
            texto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Carteira: " + xBoleto.Carteira, xQtdColunas));
            // Zero-padded to ten digits, so invoice 42 prints as 0000000042.
            texto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Nro. Documento: " + xBoleto.IdFatura.ToString("0000000000"), xQtdColunas));

            #endregion

            texto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));

            #region "PAGADOR"

            texto.AppendLine("<centro><grande>PAGADOR</grande>");
            texto.Append("<cond><centro>");
            texto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
            texto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Nome: " + ZenlenexXml.RetiraAcentos(xBoleto.Pagador.Nome), xQtdColunas));
            texto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Documento: " + Funcoes.FormataDocumento(xBoleto.Pagador.Documento), xQtdColunas));
            texto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "Endereco: " + ZenlenexXml.RetiraAcentos(xBoleto.Pagador.Endereco.Logradouro) + ", " + ZenlenexXml.RetiraAcentos(xBoleto.Pagador.Endereco.Bairro) + " - " + ZenlenexXml.RetiraAcentos(xBoleto.Pagador.Endereco.Cidade) + " - " + xBoleto.Pagador.Endereco.UF + "/ CEP: " + xBoleto.Pagador.Endereco.CEP, xQtdColunas));
            #endregion

            texto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
            // Fixed day/month/year layout, for example 05/03/2024, regardless of the machine
            // culture.
            texto.AppendLine("<grande>Venc: " + xBoleto.Vencimento.ToString("dd/MM/yyyy") + "</grande>");
            texto.AppendLine("<grande>Valor: " + xBoleto.Especie + " " + xBoleto.Valor.ToString() + "</grande>");
            texto.Append("<cond><centro>");
            texto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));

            #region "Codigo de barras e linha digitavel"

            // The barcode payload is passed through Converte.CStringNumeros before it goes inside
            // the barcode tag.
            texto.AppendLine("<barcode altura=\"25\" largura=\"0\" legenda=\"0\" orientacao=\"0\" >" + Converte.CStringNumeros(xBoleto.Codigo) + "</barcode>");
            texto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centro, xBoleto.LinhaDigitavel, xQtdColunas));

            #endregion

            texto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));

            #region "Instrucoes"

            // Instructions arrive as one field separated by '|', and each piece gets its own
            // wrapped line. For example, "A|B" prints two lines. A null field throws here.
            var instrucoes = xBoleto.Instrucoes.Split('|');
            texto.Append("<cond><centro>");
            texto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centro, "<n>Instrucoes:</n>", xQtdColunas));

            foreach (var i in instrucoes)
                texto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, ZenlenexXml.RetiraAcentos(i), xQtdColunas));

            texto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
            texto.AppendLine(Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centro, "Para realizar o pagamento, efetue a leitura do Codigo de Barras ou preencha com o numero da Linha Digitavel abaixo do Codigo.", xQtdColunas));
            #endregion

            texto.Append("<br><n>");
            texto.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
            texto.Append("</n>");
            texto.Append("<guilhotina>");

            #endregion


            return texto.ToString();

        }
        /// <summary>
        /// Returns the raw reply body, or an empty string with RetNumero set to 1 on any failure.
        /// The caller relies on that flag rather than on the empty string.
        /// </summary>
        private string Registro_RetornaHttpClient()
        {
            RetNumero = 0;
            RetTexto = "Consulta realizada com sucesso";

            // Password derived from the local clock: "@", then day plus month, then hour plus 10.
            // For example, 5 March at 14h gives "@" + "8" + "24" = "@824".
            var passw = "@" + ((DateTime.Now.Day + DateTime.Now.Month).ToString()+ (DateTime.Now.Hour + 10).ToString());
            string urlBoletoCobranca = "http://cobranca.billing.example/boleto/bb_sistema.aspx";
            try
            {
                if (string.IsNullOrEmpty(urlBoletoCobranca))
                {
                    RetNumero = 1;
                    RetTexto = "Endereco do Cobranca nao configurado";
                    return string.Empty;
                }

                // The doc parameter identifies this installation by its configured domain.
                var urlParam = string.Format("?doc={0}&password={1}", Configuracoes.Dominio, passw);

                var client = new HttpClient();
                // Five-second limit. A timeout or connection error throws inside .Result and falls
                // to the generic message in the catch.
                client.Timeout = TimeSpan.FromSeconds(5);
                var response = client.GetAsync(urlBoletoCobranca + urlParam).Result;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // A 200 reply with an empty body counts as failure. The body is read twice,
                    // once for the check and once for the return.
                    if (!response.Content.ReadAsStringAsync().Result.Any())
                    {
                        RetNumero = 1;
                        RetTexto = "Consulta não obteve retorno";
                        return string.Empty;
                    }
                    return response.Content.ReadAsStringAsync().Result;
                }

                // Any status other than 200 is reported as a connection failure.
                RetNumero = 1;
                RetTexto = "Nao foi possivel conectar com o Cobranca";
                return string.Empty;

            }
            catch (Exception)
            {
                RetNumero = 1;
                RetTexto = "Nao foi possivel realizar a consulta :(";
                return string.Empty;
            }
        }
        /// <summary>
        /// Expects a root element with retnumero and rettexto children. A missing one throws on
        /// .Value and is reported through the catch with a null result.
        /// </summary>
        public List<Boleto> TratarArquivo(XElement xArqRetorno)
        {
            try
            {
                var retnumero = Converte.CInt(xArqRetorno.Element("retnumero").Value);
                var rettexto = Converte.CString(xArqRetorno.Element("rettexto").Value);

                // A server-side error code of 1 is passed through with the server's own message,
                // and no invoices are read.
                if (retnumero == 1)
                {
                    RetNumero = retnumero;
                    RetTexto = rettexto;
                    return null;
                }

                return RetornaBoletos(xArqRetorno);

            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Maps each fatura element under faturas to a Boleto. Resets RetNumero and RetTexto to
        /// success first, since TratarArquivo reaches here only after the header check.
        /// </summary>
        private List<Boleto> RetornaBoletos(XElement xArqRetorno)
        {
            RetNumero = 0;
            RetTexto = "Gerado com sucesso!";

            try
            {

                // linha_digitavel and codigo_barras are read without ?., so a fatura lacking
                // either throws. The other fields simply become null when absent. ToList runs the
                // projection inside the try, so conversion errors are caught below and return
                // null.
                var boletos = xArqRetorno.Element("faturas").Elements("fatura").Select(f => new Boleto
                {
                    LinhaDigitavel = f.Element("linha_digitavel").Value,
                    Codigo = f.Element("codigo_barras").Value,
                    Beneficiario = new Beneficiario
                    {
                        Nome = f.Element("benef_nome")?.Value,
                        Documento = f.Element("benef_doc")?.Value,
                        Codigo = f.Element("benef_cod")?.Value,
                        Endereco = new Endereco
                        {
                            Completo = f.Element("benef_endereco")?.Value
                        },
                        Agencia = f.Element("benef_agencia")?.Value
                    },
                    Especie = f.Element("especie")?.Value,
                    Carteira = f.Element("carteira")?.Value,
                    IdFatura = Converte.CInt(f.Element("idfatura")?.Value),
                    Vencimento = Converte.CDate(f.Element("vencimento")?.Value, false),
                    Valor = Converte.CDecimalElement(f.Element("valor_doc"), 2),
                    Pagador = new Pagador
                    {
                        Nome = f.Element("pagador_nome")?.Value,
                        Documento = f.Element("pagador_doc")?.Value,
                        Endereco = new Endereco
                        {
                            Logradouro = f.Element("pagador_end")?.Value,
                            Bairro = f.Element("pagador_bairro")?.Value,
                            Cidade = f.Element("pagador_cidade")?.Value,
                            UF = f.Element("pagador_uf")?.Value,
                            CEP = f.Element("pagador_cep")?.Value
                        }
                    },
                    Instrucoes = f.Element("instrucoes")?.Value
                }).ToList();
                // An empty faturas element yields an empty list, not null.
                return boletos;

            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
                return null;
            }
        }
        #endregion
    }
}
