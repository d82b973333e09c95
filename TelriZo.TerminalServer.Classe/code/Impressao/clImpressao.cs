/*
 * Builds the printer markup for one order. It loads the order, its items whose status is not 3,
 * and its payments with status 0 through the local connection string. It then appends the header,
 * seller, tab or table, customer and detail sections. Each section is rendered by the caller's
 * IImpressao when that object and the section are non-null, and by the default ImpPrincipal
 * otherwise. Products are rendered first because they fill the seller list and totals that later
 * sections receive. Failure is reported as xRetNumero 1, a message and an empty string.
 */
using TorleRix.Util;
using TelriZo.TerminalServer.Classe.code.Impressao.Impressoes;
using TelriZo.TerminalServer.Classe.linq;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TelriZo.TerminalServer.Classe.code.Impressao
{
    public class clImpressao
    {
        #region Impressao Config
        /// <summary>
        /// Default renderer, used for every section when the caller passes a null IImpressao, or
        /// for a single section the caller leaves null.
        /// </summary>
        private readonly IImpressao _impPrincipal;

        public clImpressao()
        {
            _impPrincipal = new ImpPrincipal();
        }
        #endregion

        #region Impressões

        /// <summary>
        /// qtdColunas is the line width handed to every section and to the centred separator lines.
        /// cobrarCouvert is only forwarded to the detail section.
        /// </summary>
        public string Registro_RetornarLayoutImpressaoPedido(IImpressao impressao, int idPedido, int qtdColunas, bool cobrarCouvert, out string xRetTexto, out int xRetNumero)
        {
            xRetNumero = 0;
            xRetTexto = string.Empty;

            // An order id of 0 is rejected before any database access, with xRetNumero 1.
            if (idPedido == 0)
            {
                xRetNumero = 1;
                xRetTexto = "Informe um Pedido para a Impressão";
                return "";
            }

            try
            {
                #region Consulta Pedido
                var pedido = new PedidoDados { StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal, IdPedido = idPedido };
                // The lookup reports failure through RetNumero 1 rather than by throwing, so its
                // RetTexto is copied out and the method stops.
                pedido.Registro_LocalizarID();

                if (pedido.RetNumero == 1)
                {
                    xRetNumero = 1;
                    xRetTexto = pedido.RetTexto;
                    return "";
                }
                #endregion
                #region Consulta Itens
                var itens = new PedidoItens { StringConexao = pedido.StringConexao };
                List<vwPedidoItens> xPedidoItens = new List<vwPedidoItens>();
                // With CfgAgrupaItens 0 each item is listed on its own, ordered by ped_idItem. Any
                // other value uses the grouped view, and no ordering is set for it here.
                if (Configuracoes.CfgTerminal.CfgAgrupaItens == 0)
                {
                    xPedidoItens = itens.Registro_ConsultaView(x => x.ped_idPedido == pedido.IdPedido && x.ped_indStatus != 3, o=> o.ped_idItem);
                }
                else
                {
                    xPedidoItens = itens.Registro_ConsultaViewGroup(x => x.ped_idPedido == pedido.IdPedido && x.ped_indStatus != 3);
                }
                // One check covers whichever of the two queries ran, since both report through the
                // same itens object.
                if (itens.RetNumero == 1)
                {
                    xRetNumero = 1;
                    xRetTexto = itens.RetTexto;
                    return "";
                }
                #endregion
                #region Consulta Pagamento
                // Payments are scoped by the order's Id_LojaMaster and Id_Master and sorted by
                // sys_dInsert, so they print in insertion order.
                var pedPagamento = new PedidoPagamento { StringConexao = pedido.StringConexao, Id_LojaMaster = pedido.Id_LojaMaster, Id_Master = pedido.Id_Master };
                List<tbPedidoPagamentos> lstPedidoPagamentos = pedPagamento.Registro_Consulta(x => x.ped_indStatus == 0 && x.ped_idPedido == pedido.IdPedido, x => x.sys_dInsert);
                #endregion
                #region Layout Impressao Pedido

                StringBuilder impress = new StringBuilder();
                // The output is tag markup read by the printing layer, opened with <centro> and
                // closed with </cond>.
                impress.Append("<centro>");
                #region Cabeçalho da Impressão
                /*Nome Fantasia, Endereço, Produtos etc....*/
                if (impressao != null && impressao.Cabecalho!=null)
                {
                    impress.Append(impressao.Cabecalho.RetCabecalho(qtdColunas, pedido));
                }
                else
                {
                    impress.Append(_impPrincipal.Cabecalho.RetCabecalho(qtdColunas, pedido));
                }

                #endregion

                #region Produtos
                //Lista de Vendedores
                decimal qtdTotalItens = 0, valorTotalCobranca = 0;
                // The totals, the couvert value and the seller list start empty and are filled
                // only through the ref arguments of RetProdutos.
                int taxaCouvert = 0;
                var lstVendedores = new List<string>();
                StringBuilder produtosImpressao = new StringBuilder();
                // Product lines go into their own builder, not into impress. They reach the output
                // only inside the detail section, which receives produtosImpressao as an argument.
                if (impressao != null && impressao.Produto!=null)
                {
                    //Renderiza os Produtos do Pedido de Venda
                    produtosImpressao = impressao.Produto.RetProdutos(xPedidoItens, pedido, qtdColunas, ref lstVendedores, ref qtdTotalItens, ref valorTotalCobranca, ref taxaCouvert);
                }
                else
                {
                    //Renderiza os Produtos do Pedido de Venda
                    produtosImpressao = _impPrincipal.Produto.RetProdutos(xPedidoItens, pedido, qtdColunas, ref lstVendedores, ref qtdTotalItens, ref valorTotalCobranca, ref taxaCouvert);
                }
                #endregion

                #region Vendedor
                // This section runs after the products so that lstVendedores already holds the
                // sellers collected from the items.
                if (impressao != null && impressao.Vendedor!=null)
                {
                    //Renderiza os Vendedores
                    impress.Append(impressao.Vendedor.RetVendedor(lstVendedores, pedido, qtdColunas));
                }
                else
                {
                    //Renderiza os Vendedores
                    impress.Append(_impPrincipal.Vendedor.RetVendedor(lstVendedores, pedido, qtdColunas));
                }

                #endregion

                #region Comanda ou Mesa
                if(impressao != null && impressao.ComandaMesa!=null)
                {
                    impress.Append(impressao.ComandaMesa.RetDadosComandaMesa(pedido, qtdColunas));
                }
                else
                {
                    impress.Append(_impPrincipal.ComandaMesa.RetDadosComandaMesa(pedido, qtdColunas));
                }
                #endregion

                #region Cliente
                if (impressao != null && impressao.DadosCliente != null)
                {
                    impress.Append(impressao.DadosCliente.RetDadosCliente(pedido, qtdColunas));
                }
                else
                {
                    impress.Append(_impPrincipal.DadosCliente.RetDadosCliente(pedido, qtdColunas));
                }
                #endregion

                #region Detalhes do Pedido
                // The detail section receives the product text, the payments and the totals
                // accumulated by RetProdutos. Moving it before the products section would pass
                // zero totals.
                if (impressao != null && impressao.DetalhePedido!=null)
                {
                    impress.Append(impressao.DetalhePedido.RetDetalhesPedido(pedido, produtosImpressao, lstPedidoPagamentos, cobrarCouvert, qtdColunas, qtdTotalItens, valorTotalCobranca, taxaCouvert));
                }
                else
                {
                    impress.Append(_impPrincipal.DetalhePedido.RetDetalhesPedido(pedido, produtosImpressao, lstPedidoPagamentos, cobrarCouvert, qtdColunas, qtdTotalItens, valorTotalCobranca, taxaCouvert));
                }
                #endregion

                #region Incluindo Prefixo de Pedido no layout (2017-01-05)
                // When enabled, a separator and a barcode of "K" followed by the order id are
                // added. For example, order 1234 encodes K1234.
                if (Configuracoes.CfgTerminal.CfgPrefixoPedido)
                {
                    impress.AppendLine(Alinhamento.AlinhaCentro("-", "-", qtdColunas));
                    impress.AppendLine(string.Format("<barcode altura=\"25\" largura=\"0\" legenda=\"0\" orientacao=\"0\">K{0}</barcode>",
                                                     pedido.IdPedido));
                }
                #endregion

                // The footer and its separator are added only when the configured text is not
                // blank.
                if (!string.IsNullOrWhiteSpace(Configuracoes.CfgTerminal.CfgRodapeImpressao))
                {
                    impress.AppendLine(Alinhamento.AlinhaCentro("-", "-", qtdColunas));
                    impress.AppendLine("<centro>" + Configuracoes.CfgTerminal.CfgRodapeImpressao);
                }
                impress.AppendLine(" ");
                impress.AppendLine(" ");
                impress.AppendLine("<guilhotina>");
                impress.Append("</cond>");

                #endregion

                xRetTexto = "Gerado com Sucesso Layout Impressão";

                // Special characters are removed from the whole assembled text. On this path
                // xRetNumero stays 0, as set at the start.
                return ImpressaoHelper.Registro_RetirarCaractersEspeciais(impress.ToString());
            }
            catch (System.Exception ex)
            {
                // Any exception yields an empty string, with the exception message appended to a
                // fixed prefix.
                xRetNumero = 1;
                xRetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + ex.Message;
                return "";

            }
        }

        #endregion
    }
}
