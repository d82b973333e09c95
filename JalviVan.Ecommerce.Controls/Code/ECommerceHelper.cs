/*
 * Caches the list of e-commerce integrations as JSON in an "Integracao" folder under the current
 * directory, with one PNG per integration code in its "Imagens" subfolder. ToIntegracaoName and
 * GetImageIntegracao read this cache. When a lookup misses, they call GerarDados to rebuild it
 * from SessionEcommerce.ECommerce.GetAplicacao and image downloads, then look again a bounded
 * number of times. ToEntregaName builds a delivery label. ToPossivelAlterarStatusEmOutrasOpcoes
 * decides from the integration code and order status whether the status may be changed elsewhere.
 */
using JalviVan.Ecommerce.Controls.Model;
using JalviVan.Ecommerce.Controls.Session;
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Estrutura.Models.InterfaceModels;
using SeltaTix.Models;
using SeltaTix.Models.Aplicacao;
using SeltaTix.Shared.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace JalviVan.Ecommerce.Controls.Code
{
    public static class ECommerceHelper
    {
        private static List<AplicacaoZenlenex> _aplicacao;
        private const string _dadosEcommerceArquivoNome = "dadosEcommerce.json";
        private const string _pastaLocal = "Integracao";

        /// <summary>
        /// Looks up the description of the integration whose CodigoAplicacao equals the given code
        /// in the cached JSON. If the file is missing on the first pass, GerarDados runs and the
        /// loop restarts. If the code is still not found, GerarDados runs once more and the loop
        /// checks one last time before breaking. So at most two rebuilds happen per call, and any
        /// exception is logged instead of thrown.
        /// </summary>
        public static string ToIntegracaoName(this int tpIntegracao)
        {
            try
            {
                var tentativas = false;
                var BuscarDados = 0;
                for (; ; )
                {
                    string pastaLocalAplicacao = Path.Combine(Environment.CurrentDirectory, _pastaLocal);

                    if (!Directory.Exists(pastaLocalAplicacao))
                        Directory.CreateDirectory(pastaLocalAplicacao);

                    var arquivoNomePasta = Path.Combine(pastaLocalAplicacao, _dadosEcommerceArquivoNome);

                    string dados = string.Empty;
                    if (File.Exists(arquivoNomePasta))
                    {
                        dados = File.ReadAllText(arquivoNomePasta);
                    }
                    else if (BuscarDados == 0)
                    {
                        // The counter limits the missing-file rebuild to one, and continue
                        // restarts the loop without setting tentativas. A file that is still
                        // missing afterwards falls through with empty data.
                        BuscarDados++;
                        GerarDados();
                        continue;
                    }

                    var aplicacao = new List<AplicacaoDadosEcommerce>();

                    if (!Converte.IsNullOrWhiteSpace(dados))
                        aplicacao = dados.ToDeserializeJson<List<AplicacaoDadosEcommerce>>();

                    // Empty or whitespace file content leaves the list empty, which counts as a
                    // miss and leads to the retry below.
                    if (!Converte.IsNullOrEmpty(aplicacao))
                    {
                        var integracao = aplicacao.FirstOrDefault(s => s.CodigoAplicacao == tpIntegracao);

                        if (integracao != null)
                            return integracao.Descricacao;
                    }

                    // The second miss after a rebuild ends the loop, so a code absent from the
                    // source data cannot loop forever.
                    if (tentativas)
                        break;

                    GerarDados();

                    tentativas = true;
                }
            }
            catch (Exception ex)
            {
                Log.SalvarLog($"Erro: ToIntegracaoName \r\n {ex.Message} \n\r\n\r {ex.ToString()} ");
            }

            // Reached on a final miss or after a logged exception.
            return "NÃO LOCALIZADO";
        }

        /// <summary>
        /// Returns a fixed label for TpEntregaEnum.Propria; every other value is labelled with the
        /// given integration name.
        /// </summary>
        public static string ToEntregaName(this TpEntregaEnum tpEntrega, string integracaoName)
        {
            if (tpEntrega == TpEntregaEnum.Propria)
                return "Entrega própria";

            return $"Entrega via {integracaoName}";
        }

        /// <summary>
        /// Rebuilds both caches: it downloads each integration's image to Imagens/&lt;code&gt;.png
        /// and then overwrites the JSON file with code, image URI and description.
        /// </summary>
        private static void GerarDados()
        {
            var aplicacaoDB = new List<AplicacaoZenlenex>();

            try
            {
                // If this call throws, the list stays empty, and the JSON file is still rewritten
                // below with an empty list.
                aplicacaoDB = SessionEcommerce.ECommerce.GetAplicacao();
            }
            catch (Exception ex)
            {
                Log.SalvarLog($"Erro: Obeter aplicações \r\n {ex.Message} \n\r\n\r {ex.ToString()} ");
                SessionEcommerce.LogEcommerce(ex, "Gerar Dados Aplicação");
            }

            string pastaLocalAplicacao = Path.Combine(Environment.CurrentDirectory, _pastaLocal);

            if (!Directory.Exists(pastaLocalAplicacao))
                Directory.CreateDirectory(pastaLocalAplicacao);

            var aplicacao = new List<AplicacaoDadosEcommerce>();

            var arquivoNomePasta = Path.Combine(pastaLocalAplicacao, _dadosEcommerceArquivoNome);

            foreach (var aplicacaoBD in aplicacaoDB)
            {
                using (WebClient client = new WebClient())
                {
                    // Integrations without an image URI get no image and no JSON entry, so later
                    // name lookups for them miss.
                    if (aplicacaoBD.UriImagem == null)
                        continue;

                    try
                    {
                        var pastaLocalImagens = Path.Combine(pastaLocalAplicacao, "Imagens");

                        if (!Directory.Exists(pastaLocalImagens))
                            Directory.CreateDirectory(pastaLocalImagens);

                        var pastaLocalOperadora = Path.Combine(pastaLocalImagens, $"{aplicacaoBD.CodigoAplicacao}.png");

                        if (!File.Exists(pastaLocalOperadora))
                            File.Create(pastaLocalOperadora).Close();
                        else
                            File.Open(pastaLocalOperadora, FileMode.Open).Close();

                        client.DownloadFile(aplicacaoBD.UriImagem, pastaLocalOperadora);
                    }
                    catch (Exception ex)
                    {
                        // A failed download is only logged; the entry is still added to the JSON
                        // below.
                        SessionEcommerce.LogEcommerce(ex, $"Erro ao gerar Imagem Aplicacao {aplicacaoBD.CodigoAplicacao}");
                    }

                    aplicacao.Add(new AplicacaoDadosEcommerce
                    {
                        CodigoAplicacao = aplicacaoBD.CodigoAplicacao,
                        UriImagem = aplicacaoBD.UriImagem,
                        Descricacao = aplicacaoBD.DescricaoAplicacao
                    });
                }
            }

            var dadosSerealizados = Converte.ToSerializeJson(aplicacao); ;

            // WriteAllText replaces the whole file, so entries from earlier runs that the source
            // no longer returns disappear.
            File.WriteAllText(arquivoNomePasta, dadosSerealizados);
        }

        /// <summary>
        /// Writes a daily log line for every call, then switches on the integration code. Ifood and
        /// SiteMercado allow a change while the order is PedidoGerado, PedidoAceito or EmPreparo.
        /// The other listed codes allow it only for PedidoGerado or PedidoAceito, and any unlisted
        /// code returns false.
        /// </summary>
        public static bool ToPossivelAlterarStatusEmOutrasOpcoes(this IPedidoZenlenex pedido)
        {
            SeltaTix.Shared.Util.Log.SalvarLogDia("AlterarStatus", $"Pedido: {pedido.Id} Status: {pedido.TpStatusPedido} Aplicacao: {pedido.CodigoAplicacao}");
            switch (pedido.CodigoAplicacao)
            {
                case AplicacaoEstrutura.Ifood:
                    if (pedido.TpStatusPedido == StatusPedidoEnum.PedidoGerado || pedido.TpStatusPedido == StatusPedidoEnum.PedidoAceito || pedido.TpStatusPedido == StatusPedidoEnum.EmPreparo)
                        return true;

                    break;
                case 100001:
                case AplicacaoEstrutura.MercadoNow:
                case AplicacaoEstrutura.LojaIntegrada:
                    if (pedido.TpStatusPedido == StatusPedidoEnum.PedidoGerado || pedido.TpStatusPedido == StatusPedidoEnum.PedidoAceito)
                        return true;

                    break;

                case AplicacaoEstrutura.OSuper:
                case AplicacaoEstrutura.Pido:
                case AplicacaoEstrutura.ClickMix:
                    if (pedido.TpStatusPedido == StatusPedidoEnum.PedidoGerado || pedido.TpStatusPedido == StatusPedidoEnum.PedidoAceito)
                        return true;

                    break;

                case AplicacaoEstrutura.SiteMercado:
                    if (pedido.TpStatusPedido == StatusPedidoEnum.PedidoGerado || pedido.TpStatusPedido == StatusPedidoEnum.PedidoAceito || pedido.TpStatusPedido == StatusPedidoEnum.EmPreparo)
                        return true;

                    break;

            }

            return false;
        }

        /// <summary>
        /// Returns a file URI to Imagens/&lt;code&gt;.png for the order's integration. If the file
        /// is absent, GerarDados runs once and the path is checked again.
        /// </summary>
        public static Uri GetImageIntegracao(this IPedidoZenlenex pedido)
        {
            try
            {
                var tentativas = false;
                for (; ; )
                {
                    string pastaLocalOperadoraLogo = Path.Combine(Environment.CurrentDirectory, _pastaLocal, "Imagens");

                    if (!Directory.Exists(pastaLocalOperadoraLogo))
                        Directory.CreateDirectory(pastaLocalOperadoraLogo);

                    var pastaLocalOperadora = Path.Combine(pastaLocalOperadoraLogo, $"{pedido.CodigoAplicacao}.png");

                    if (File.Exists(pastaLocalOperadora))
                    {
                        return new Uri(pastaLocalOperadora ?? "");
                    }

                    if (tentativas)
                        break;

                    GerarDados();

                    tentativas = true;
                }

                // Falls back to an application pack resource when the image is still missing or
                // any exception occurs.
                return new Uri("pack://application:,,,/Images/SemImagem.png");
            }
            catch
            {
                return new Uri("pack://application:,,,/Images/SemImagem.png");
            }
        }
    }
}
