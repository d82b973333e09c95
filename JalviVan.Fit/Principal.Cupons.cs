/*
 * Handles the sale-lookup flows of the point-of-sale main window: reprinting a gift copy, printing
 * or e-mailing a receipt, opening the sale search modal, importing a sale's items into the current
 * sale, cancelling a receipt, and reopening a receipt by importing its items and then cancelling
 * it. It also formats product extra information for the grid. Most flows refuse to run while a
 * sale is open (IdMov not null). Otherwise they offer either the latest sale, found through
 * Movimentacao_Dados with tpMov 2, or the shared BuscarVendas modal, whose TipoConfirmacao decides
 * what the chosen sale is used for. Cancellation and reopening both go through
 * clEmissaoFiscal.Registro_CancelarCupom, and a successful cancellation resets the window's sale
 * state, totals and product grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using TorleRix.Util;
using System.Data.SqlClient;
using ObvaVan.Models;
using ObvaVan.Reciever;
using Microsoft.Azure.Devices;
using Microsoft.Azure.Devices.Common;
using System.Net.Http;
using Newtonsoft.Json;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Classe.linq;
using JalviVan.Fit.Code;
using static TorleRix.Util.Converte;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Code.clDispositivos;
using JalviVan.Fit.Code.Integracoes;
using Microsoft.IdentityModel.Tokens;
using System.Runtime.Remoting.Lifetime;
using System.Windows.Automation.Text;
using JalviVan.Fit.Controls;
using JalviVan.Ecommerce.Controls;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex;
using SeltaTix.Estrutura.Models;
using static TorleRix.Util.Converte;
using System.Numerics;
using System.IO.Ports;
using System.ServiceModel;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels;
using TorleRix;

namespace JalviVan.Fit
{
    /// <summary>
    /// Lógica interna para Principal.xaml
    /// </summary>
    public partial class Principal : Window
    {

        #region Registro Outros Tipos de Busca de Venda e Importação de Venda

        // Verifica a última venda e chama propriedade para ver a via de prsente da venda
        private void Registro_ReimprimirViaPresente()
        {
            // A non-null IdMov means a sale is in progress, so the gift copy is refused and the
            // method ends before any query runs.
            if (IdMov != null)
            {
                Configuracoes.MostrarMensagem("Via de Presente", "Não é possível reimprimir vias com uma venda aberta. Finalize a venda atual e tente novamente.", Mensagem.TpMensagem.Erro);
                return;
            }

            // The dialog returns the caption of the pressed button, or "COMMAND_EXIT" when it is
            // closed, which the branches below compare against.
            string xResp = Configuracoes.MostrarMensagem("Via de Presente", "Deseja selecionar os itens da última venda ou consultar vendas anteriores?", Mensagem.TpMensagem.Pergunta, new string[] { "Última Venda", "Consultar Vendas Anteriores" }, "Última Venda");

            if (xResp == "Última Venda")
            {
                var VendaObj = new Movimentacao_Dados()
                {
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    StringConexao = Configuracoes.StringConexao,
                    IdSessao = Configuracoes.Id_Sessao
                };

                // Queries the sales of the current session for this master and store, using the
                // same tpMov 2 filter as the cancellation flow.
                List<Movimentacao_Dados.PesquisaDados> xLst = VendaObj.Registro_LocalizarListDados(tpMov: 2);

                // RetNumero 1 marks a failed query; together with a null or empty list it ends the
                // flow with an alert instead of indexing into nothing.
                if (VendaObj.RetNumero == 1 || xLst == null || xLst.Count == 0)
                {
                    Configuracoes.MostrarMensagem("Via de Presente", "Nenhuma venda foi localizada na sessão atual.", Mensagem.TpMensagem.Alerta);
                    return;
                }

                // The first entry of the list is taken as the latest sale, and its IdMov and NNf
                // identify which gift copy to show.
                MostrarViaPresente(xLst.First().IdMov, xLst.First().NNf);
            }
            else if (xResp != "COMMAND_EXIT")
            {
                // The modal is instantiated before TipoConfirmacao is set, so the ViaPresente mode
                // is applied to the instance that Registro_AbrirBuscaVenda then shows.
                InstanciarBuscarVendas();
                BuscarVendas.TipoConfirmacao = BuscarVendas.TpConfirmacao.ViaPresente;
                Registro_AbrirBuscaVenda(tpMov: -1, xConsultarVendasEspera: false);
                return;
            }
        }

        // Verifica a última venda e chama propriedade para imprimir a venda
        private void Registro_ImprimirVenda()
        {
            //Valida se existe venda em aberto é excuta caso não exista venda aberta
            if (IdMov != null)
            {
                // Printing is blocked while a sale is open, the same rule as the gift copy.
                Configuracoes.MostrarMensagem("Impressão de Venda", "Não é possível imprimir a última venda. Finalize a venda atual e peça a impressão novamente.", Mensagem.TpMensagem.Erro);
                return;
            }
            //Valida se o envio de e-mail está configurado, caso esteja, exibe mensagem de Reimprimir Venda ou enviar E-Mail
            if (Configuracoes.TpEnvioEmailEnum.NaoEnviar != Configuracoes.TipoEnvioEmail)
            {
                // This three-way menu appears only when e-mail sending is configured; otherwise
                // the flow goes straight to the print prompt below.
                string xResp = Configuracoes.MostrarMensagem("Comprovante do Cupom", "Selecione a ação que deseja realizar: ", Mensagem.TpMensagem.Pergunta, new string[] { "Enviar E-Mail", "Reimprimir Venda", "Cancelar" }, "Reimprimir Venda");

                // Choosing e-mail either sends the latest sale directly or opens the search in
                // EnviarEmail mode; every path in this branch returns, so it never reaches
                // printing.
                if (xResp == "Enviar E-Mail")
                {
                    // Valida se deseja enviar o email da venda ou abrir a consulta para selecionar a venda
                    string xRespVenda = Configuracoes.MostrarMensagem("Enviar Comprovante", "Deseja enviar email da última venda ou deseja selecionar vendas anteriores através de uma consulta?", Mensagem.TpMensagem.Pergunta, new string[] { "Enviar Última Venda", "Consultar Vendas Anteriores" }, "Enviar Última Venda");

                    // The latest sale is resolved inside Configuracoes, not here, so no IdMov is
                    // passed.
                    if (xRespVenda == "Enviar Última Venda")
                    {
                        Configuracoes.Registro_EnviarEmailUltimaVenda();
                        return;
                    }
                    else if (xRespVenda == "COMMAND_EXIT")
                    {
                        // Closing the second dialog cancels the whole action rather than falling
                        // through to the search.
                        return;
                    }

                    // Any other answer, i.e. "Consultar Vendas Anteriores", opens the search so
                    // the user picks which sale's receipt is e-mailed.
                    InstanciarBuscarVendas();
                    BuscarVendas.TipoConfirmacao = BuscarVendas.TpConfirmacao.EnviarEmail;
                    Registro_AbrirBuscaVenda(tpMov: -1, xConsultarVendasEspera: false);

                    return;
                }
                else if (xResp != "Reimprimir Venda")
                {
                    // "Cancelar" or closing the menu ends here; only "Reimprimir Venda" falls
                    // through to the print prompt.
                    return;
                }
            }
            // Valida se deseja imprimir ultima venda ou abrir a consulta
            string xRespImpressao = Configuracoes.MostrarMensagem("Impressão de Venda", "Deseja imprimir a última venda ou deseja selecionar vendas anteriores através de uma consulta?", Mensagem.TpMensagem.Pergunta, new string[] { "Imprimir Última Venda", "Consultar Vendas Anteriores" }, "Imprimir Última Venda");

            // Printing the latest sale is delegated entirely to Configuracoes; the method ends
            // after it because no other branch follows.
            if (xRespImpressao == "Imprimir Última Venda")
            {
                Configuracoes.Registro_ImprimirUltimaVenda();
            }
            else if (xRespImpressao == "COMMAND_EXIT")
            {
                // Closing the dialog aborts without opening the search.
                return;
            }
            else
            {
                // The search opens in Imprimir mode with tpMov -1 and without the waiting-sales
                // view.
                InstanciarBuscarVendas();
                BuscarVendas.TipoConfirmacao = BuscarVendas.TpConfirmacao.Imprimir;
                Registro_AbrirBuscaVenda(tpMov: -1, xConsultarVendasEspera: false);
                return;
            }
        }

        // Abre a busca de Venda para trazer comprovante de cancelamento de venda com itens da venda cancelada
        private void Registro_BuscaCupomCancelamentoVenda(List<Movimentacao_Dados.PesquisaDados> xLst)
        {
            // Garanto que todos os modais estejam ocultos para poder mostrar a busca de venda
            OcultarTodosModais();

            // Instanciado BuscarVendas e preparado ele com todos os dados iniciais
            InstanciarBuscarVendas();
            // The background overlay is shown together with the modal so the rest of the window is
            // covered while it is open.
            BrdMdlBackground.Visibility = Visibility.Visible;
            BuscarVendas.Visibility = Visibility.Visible;
            BuscarVendas.TxtFiltro.Text = string.Empty;
            // Abertura is set to true before the status, mode and results are assigned, as
            // Registro_AbrirBuscaVenda also does.
            BuscarVendas.Abertura = true;

            // Status 2 is fixed here, unlike Registro_AbrirBuscaVenda, which takes the status as a
            // parameter defaulting to -1.
            BuscarVendas.IndStatus = 2;

            BuscarVendas.TipoConfirmacao = BuscarVendas.TpConfirmacao.Cancelar;

            // The list already located by Registro_CancelarCupom is handed to the modal, and
            // Registro_PreencherCupom fills it from that list, so no new search runs here.
            BuscarVendas.QueryResultado = xLst;
            BuscarVendas.Registro_PreencherCupom();

            // Atribuído BuscarVendas como modal atual para poder seja processado eventos de close
            Tag = BuscarVendas;
        }

        //Open Buscar Venda
        private void Registro_AbrirBuscaVenda(int xIndStatus = -1, int tpMov = 0, bool xConsultarVendasEspera = false)
        {
            // Garanto que todos os modais estejam ocultos para poder mostrar a busca de venda
            OcultarTodosModais();

            // Instanciado BuscarVendas e preparado ele com todos os dados iniciais
            InstanciarBuscarVendas();

            // Same preparation as the cancellation search, but the results come from a fresh query
            // below instead of a preloaded list.
            BrdMdlBackground.Visibility = Visibility.Visible;
            BuscarVendas.Visibility = Visibility.Visible;
            BuscarVendas.TxtFiltro.Text = string.Empty;

            BuscarVendas.Abertura = true;

            // The defaults -1 for status and 0 for tpMov are replaced by callers; the print,
            // e-mail and gift flows all pass tpMov -1.
            BuscarVendas.IndStatus = xIndStatus;
            BuscarVendas.TpMov = tpMov;
            // The filter text box is cleared a second time here, after the status and tpMov are
            // assigned.
            BuscarVendas.TxtFiltro.Text = string.Empty;

            // The company-name filter holds a single space while Show and the initial search run,
            // and is reset to an empty string right after them.
            BuscarVendas.Filtro_RazaoSocial = " ";
            BuscarVendas.Filtro_Documento = "";
            // Receipt number 0 and BuscarEmTodasSessoes false leave the initial search limited to
            // the current session.
            BuscarVendas.Filtro_NroCupom = 0;
            BuscarVendas.BuscarEmTodasSessoes = false;

            // Mostrando modal de busca de venda
            BuscarVendas.Show(Converte.ToBoolean(xConsultarVendasEspera) ? BuscarVendas.TipoTelaPesquisaEnum.Espera : BuscarVendas.TipoTelaPesquisaEnum.Normal);

            // Runs the initial search with the argument 20 before the filters are reset for later
            // user searches.
            BuscarVendas.Registro_LocalizarVendas(20);

            // After the first search the name filter is emptied, so later searches start without
            // the single-space value.
            BuscarVendas.Filtro_RazaoSocial = "";

            // Atribuído BuscarVendas como modal atual para poder seja processado eventos de close
            Tag = BuscarVendas;
        }

        //Importar o cupomo selecionado na busca de venda
        //xIdMov = Guid.Empty significa que o método importará o última venda.
        private void Registro_ImportarCupom(Guid? xIdMov, bool reexecutado = false, int? idMaster = null)
        {
            // Every failure inside, including the explicit throw below, is shown as an alert, and
            // the loading modal is always hidden in finally.
            try
            {
                // Mostrando modal de carrando
                Configuracoes.MostrarCarregando("Importando Produtos", "Aguarde enquanto importamos os produtos da venda selecionada.");

                // A new importer is filled from Configuracoes and the window's current sale,
                // customer, price table, carrier and seller each time; nothing is reused between
                // imports.
                Movimentacao_Importacoes importacoesObj = new Movimentacao_Importacoes();
                importacoesObj.StringConexao = Configuracoes.StringConexao;

                // A positive idMaster overrides the configured master. In that case the seller is
                // first taken from id_vendedor, which the seller rule below may then replace with
                // Id_Vendedor or 0.
                if (idMaster > 0 && idMaster != null)
                {
                    importacoesObj.Id_Master = ToInt(idMaster);
                    importacoesObj.IdVendedor = id_vendedor;
                }
                else
                {
                    importacoesObj.Id_Master = Configuracoes.Id_Master;
                }

                importacoesObj.Id_LojaMaster = Configuracoes.Id_Loja;
                importacoesObj.IdSessao = Configuracoes.Id_Sessao;
                // IdMov is the sale currently open in the window, or null, so the imported items
                // go into that sale or start a new one.
                importacoesObj.IdMov = IdMov;

                // Without a selected customer the destination is id 0 with an empty document; with
                // one, only the alphanumeric characters of Documento are sent.
                if (Selecionou_Cliente)
                {
                    importacoesObj.IdDest = Id_Cadastro;
                    importacoesObj.DocDest = ToAlphaNumericString(Documento);
                }
                else
                {
                    importacoesObj.IdDest = 0;
                    importacoesObj.DocDest = "";
                }

                importacoesObj.TabPreco = Id_TabPreco;
                importacoesObj.IdTransp = Id_Transportadora;

                // The seller is kept when one was selected, or when this is a re-execution with a
                // positive idMaster. For example, reexecutado true and idMaster 5 keep Id_Vendedor
                // even if no seller was picked; any other case sends 0.
                if (Selecionou_Vendedor || (reexecutado && idMaster > 0 && idMaster != null))
                    importacoesObj.IdVendedor = Id_Vendedor;
                else
                    importacoesObj.IdVendedor = 0;

                // Imports in comanda mode; per the comment above the method, an xIdMov of
                // Guid.Empty means the latest sale.
                importacoesObj.Registro_ImportacaoVendaPDV(Movimentacao_Importacoes.TpImportacaoVenda.comanda, xIdMov);

                // Only RetNumero 1 without any XML is treated as fatal; RetNumero 1 with XML still
                // goes on to the XML handling below.
                if (importacoesObj.RetNumero == 1 && importacoesObj.RetXml == null)
                    throw new Exception(importacoesObj.RetTexto);

                // The returned XML is handed to the product handler along with the source xIdMov
                // and the master actually used, which may be the overriding idMaster.
                Registro_TratarRetornoXmlProduto(importacoesObj.RetXml, null, true, true, xIdMov, importacoesObj.Id_Master);
                
                // The default screen data is refreshed only on a clean return (RetNumero 0), not
                // after the partial case.
                if (importacoesObj.RetNumero == 0)
                    MostrarDadosPadrao();
            }
            catch (Exception Exception)
            {
                Configuracoes.MostrarMensagem("Importação de Venda", "Não foi possível realizar a importação do cupom selecionado. Motivo: " + Exception.Message, Mensagem.TpMensagem.Alerta);
            }
            finally
            {
                //Escondendo modal de carregando
                Configuracoes.OcultarCarregando();
            }
        }

        //Cancelar um cupom
        /// <param name="xValidaPermissao">Indica se o sistema deve validar a permissão</param>
        /// <param name="xMostrarMensagem">Indica se o sistema deve mostrar mensagem de sucesso</param>
        /// <param name="xMotivo">Texto que será utilizado como motivo.</param>
        /// <param name="xIdLoginAutorizado">Indica o ID do login que autorizou o cancelamento do cupom.</param>
        private void Registro_CancelarCupom(bool xValidaPermissao, bool xMostrarMensagem, string xMotivo = "", int xIdLoginAutorizado = 0)
        {
            //Colocando dispositivos em modo de transação
            Registro_AlterarTransacaoImpressoras(true);

            // Everything after the printer transaction switch is inside try, so the finally block
            // always switches the devices back, even on an early return.
            try
            {
                Guid? xIdMovTmp = IdMov;
                // 40 is the printer type used for the currently open sale; it is replaced by the
                // found sale's TpMov when the latest sale is chosen instead.
                int xTpMovTmp = 40;
                // A positive authorized login id takes the place of the configured master, so the
                // cancellation is attributed to whoever authorized it.
                int xMasterID = xIdLoginAutorizado > 0 ? xIdLoginAutorizado : Configuracoes.Id_Master;

                //Valida se não existe nenhuma movimentação aberta
                if (xIdMovTmp == null)
                {
                    //Caso não exista, abre a busca de venda pedindo ou usa a última venda
                    Movimentacao_Dados MovimentacaoObj = new Movimentacao_Dados
                    {
                        StringConexao = Configuracoes.StringConexao,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        Id_Master = Configuracoes.Id_Master,
                        IdSessao = Configuracoes.Id_Sessao
                    };

                    // The loading modal shown here stays visible through the question dialogs
                    // below and is hidden in finally.
                    Configuracoes.MostrarCarregando("Localizando Última Venda", "Por favor aguarde enquanto localizamos a última venda realizada.");

                    var xLstMov = MovimentacaoObj.Registro_LocalizarListDados(tpMov: 2);

                    // A failed query or an empty list ends the cancellation with an alert.
                    if (MovimentacaoObj.RetNumero == 1 || xLstMov?.Count == 0)
                    {
                        Configuracoes.MostrarMensagem("Cancelamento de Venda", "Nenhum Cupom foi Localizado para realizar o Cancelamento", Mensagem.TpMensagem.Alerta);
                        return;
                    }

                    // The question shows the first listed sale's number and type description so
                    // the user confirms which receipt would be cancelled.
                    string xRespVenda = Configuracoes.MostrarMensagem("Cancelamento de Venda", "Deseja Cancelar a última Venda realizada?\nNúmero " + xLstMov[0].NNf + "\nTipo de Venda: " + clMovimentacao.RetornaDescricaoTipo(xLstMov[0].TpMov, false, false, "semPrefixo"), Mensagem.TpMensagem.Pergunta, new string[] { "Não Cancelar", "Sim", "Selecionar outro Cupom" }, "Sim");

                    switch(xRespVenda)
					{
                        // "Sim" switches the target to the latest sale; "Selecionar outro Cupom"
                        // hands the located list to the search modal in Cancelar mode and returns;
                        // any other answer returns.
                        case "Sim":
                            xIdMovTmp = xLstMov[0].IdMov;
                            xTpMovTmp = xLstMov[0].TpMov;
                            break;
                        case "Selecionar outro Cupom":
                            Registro_BuscaCupomCancelamentoVenda(xLstMov);
                            return;
                        default:
                            return;
					}
                }

                // A caller-supplied reason skips this block; self-service mode uses a fixed text
                // instead of prompting.
                if (string.IsNullOrWhiteSpace(xMotivo))
                {
                    if (Configuracoes.AutoAtendimento)
                    {
                        xMotivo = "Compra cancelada pelo Cliente.";
                    }
                    else
                    {
                        //Solicitando o Motivo do Cancelamento
                        xMotivo = Configuracoes.MostrarMensagem("Cancelamento de Venda", "Digite o Motivo do Cancelamento do Cupom - Informe o Motivo do Cancelamento deste Cupom (15 Caracteres ou Mais)", Mensagem.TpMensagem.Vazio, new string[] { "COMMAND_EXIT-Voltar", "Confirmar Cancelamento", "TextBox" }, xMotivo, this);

                        //Valida se clicou em voltar para não cancelar o cupom
                        if (xMotivo == "COMMAND_EXIT")
                            return;
                    }
                }

                // Repeats the fiscal cancellation while the user picks "Tentar Novamente"; success
                // and any other choice both reach a break, so the loop never repeats without a
                // prompt.
                while (true)
				{
                    // The printer is derived from the sale type, and the permission check,
                    // authorizing id and reason are passed straight to the fiscal layer.
                    var ret = clEmissaoFiscal.Registro_CancelarCupom(xIdMovTmp, RetornaImpressoraTpMov(xTpMovTmp), xValidaPermissao, xMasterID, xMotivo, true);
                    if (ret.Resultado == false)
					{
                        var msgErro = Configuracoes.MostrarMensagem("Cancelamento de Venda", "Não foi possível cancelar o Cupom.\n\nMotivo: " + ret.RetTexto, Mensagem.TpMensagem.Pergunta, new string[] { "Não Cancelar", "Tentar Novamente" }, "Tentar Novamente");

                        if (msgErro == "Tentar Novamente")
						{
                            continue;
						}
                    }
                    else
                    {
                        Configuracoes.MostrarCarregando("Cancelando Cupom", "Finalizando processo de Cancelamento");

                        // The cancelled sale's id is kept in IdMovAnterior before the window
                        // returns to no open sale with the pre-sale type.
                        IdMovAnterior = IdMov;
                        IdMov = null;
                        TpMov = (int)clMovimentacao.Movimentacao_Tipo.Orcamento_PreVenda;

                        // A pending exchange voucher is printed only if its number is exactly 20
                        // characters and it belongs to the current customer.
                        if (ValePendente != null && !string.IsNullOrEmpty(ValePendente.NroVale) && ValePendente.NroVale.Length == 20 && Id_Cadastro == ValePendente.IdCadastro)
                        {
                            Configuracoes.MostrarCarregando("Vale-Troca", "Buscando informações do vale-troca pendente para impressão");
                            ZenlenexVale sv = new ZenlenexVale(Configuracoes.UrlAPIVale);
                            var valeObj = sv.LocalizarVale(Converte.ParseString(ValePendente.NroVale));

                            if (valeObj != null && sv.RetNumero == 0)
                            {
                                Configuracoes.Registro_ImprimirVale(valeObj, false);
                            }

                            // The pending voucher is cleared even when the lookup fails or returns
                            // nothing, so it is not retried on the next cancellation.
                            ValePendente.NroVale = string.Empty;
                            ValePendente.InserirValeTroca = false;
                        }

                        // Limpando todos os produtos da venda
                        Registro_LimparGrid_Produtos();
                        // Grid, totals and product entry are cleared before the PDV status is
                        // re-validated, so the status reflects an empty sale.
                        Registro_Limpar_Totais();
                        Registro_Limpar_Produto(true);

                        Registro_Validar_StatusPDV();
                        MostrarDadosPadrao();

                        if (xMostrarMensagem)
                        {
                            Configuracoes.MostrarMensagem("Cancelamento de Venda", ret.RetTexto, Mensagem.TpMensagem.Sucesso);
                        }

                        // Schedules sending to the server and a receive, so the cancellation is
                        // synchronized.
                        clSincronizacao.AgendarEnvioServidor(false, true, false, false, 0);
                        clSincronizacao.AgendarRecebimento();

                        // In the comandas view, an idle PDV goes straight back to the comanda
                        // search.
                        if (Status == Status_PDV.Aguardando && Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Comandas)
                            MostrarBuscarComandas(true);

                        var VendaObj = new Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs();
                        VendaObj.StringConexao = Configuracoes.StringConexao;
                        VendaObj.Id_Master = Configuracoes.Id_Master;
                        VendaObj.Id_LojaMaster = Configuracoes.Id_Loja;

                        // Looks up today's card transactions of the cancelled sale that can be
                        // reversed; if any exist, the reversal screen opens for that sale.
                        var xLstTef = VendaObj.Registro_ListaTefsEstorno(DateTime.Now, DateTime.Now, xIdMovTmp);

                        if (xLstTef.Count > 0)
                            MostrarEstornoTefs(xIdMovTmp);

                        break;
                    }
                    // Reached only after a failed cancellation where the user declined to retry.
                    break;
                }
            }
            catch (UnauthorizedAccessException) when (true)
            {
                // The exception filter is always true, so access-denied errors are rethrown to the
                // caller instead of becoming the generic message below; finally still runs first.
                throw;
            }
            catch (Exception Exception)
            {
                Configuracoes.MostrarMensagem("Cancelamento de Venda", "Não foi Possível realizar o cancelamento da Venda. Detalhe: " + Exception.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {
                Configuracoes.OcultarCarregando();

                //Colocando dispositivos em modo de NÃO transação
                Registro_AlterarTransacaoImpressoras(false);
            }
        }

        //Transformar um CF-e em NFC-e
        private void Registro_TransformarCupomFiscal(Guid? xIdMov)
        {
            // Reopening a receipt imports its items into the current sale first and cancels the
            // original only afterwards.
            try
            {
                string Login;
                bool SolicitarCliente = false;
                int Id_Login = Configuracoes.Id_Master;

                // Keeps asking for a login until the returned text converts to true. After the
                // first failed attempt SolicitarCliente is true, and a null Login aborts with an
                // error.
                while (true)
                {
                    Id_Login = Configuracoes.ValidarPermissao(540128, SolicitarCliente, Configuracoes.Login_Master, Id_Login, "Confirme seu Login para realizar a Reabrir o Cupom", out Login);

                    if (Login == null)
                    {
                        throw new Exception("O usuário não tem permissão para Reabrir o Cupom");
                    }
                    else if (CBool(CInt(Login)) == true)
                    {
                        break;
                    }

                    SolicitarCliente = true;
                }

                // Mostrando modal de carrando
                Configuracoes.MostrarCarregando("Importando Produtos", "Aguarde enquanto importamos os produtos da venda selecionada.");

                // The importer uses the login id that authorized the reopening as its master, not
                // the configured one.
                Classe.code.clMovimentacao.Movimentacao_Importacoes importacoesObj = new Classe.code.clMovimentacao.Movimentacao_Importacoes();
                importacoesObj.StringConexao = Configuracoes.StringConexao;
                importacoesObj.Id_Master = Id_Login;
                importacoesObj.Id_LojaMaster = Configuracoes.Id_Loja;
                importacoesObj.IdSessao = Configuracoes.Id_Sessao;
                importacoesObj.IdMov = IdMov;

                if (Selecionou_Cliente)
                {
                    importacoesObj.IdDest = Id_Cadastro;
                    importacoesObj.DocDest = ToAlphaNumericString(Documento);
                }
                else
                {
                    importacoesObj.IdDest = 0;
                    importacoesObj.DocDest = "";
                }

                importacoesObj.TabPreco = Id_TabPreco;
                importacoesObj.IdTransp = Id_Transportadora;

                // Unlike Registro_ImportarCupom, the seller here depends only on whether one was
                // selected.
                if (Selecionou_Vendedor)
                    importacoesObj.IdVendedor = Id_Vendedor;
                else
                    importacoesObj.IdVendedor = 0;

                // Imports in comprar mode for the given receipt; the same RetNumero 1 without XML
                // rule decides whether to stop.
                importacoesObj.Registro_ImportacaoVendaPDV(Movimentacao_Importacoes.TpImportacaoVenda.comprar, xIdMov);

                if (importacoesObj.RetNumero == 1 && importacoesObj.RetXml == null)
                    throw new Exception(importacoesObj.RetTexto);

                // Any error from the cancel, including UnauthorizedAccessException and RetNumero
                // 1, leaves the loop and reaches the outer catch
                // after the items were already imported.
                while (true)
                {
                    try
                    {
                        // The cancellation skips the permission check, because permission was
                        // already confirmed above, and records a fixed reopening reason under the
                        // authorizing login.
                        var ret = clEmissaoFiscal.Registro_CancelarCupom(xIdMov, RetornaImpressoraTpMov(40), false, Id_Login, "Reabertura de Cupom", false);
                        if (ret.RetNumero == 1)
                            throw new Exception(ret.RetTexto);

                        break;
                    }
                    catch (UnauthorizedAccessException ex) { throw; }
                }

                // The imported XML is processed only after the original receipt was cancelled, so
                // a failed cancel leaves the items unprocessed.
                Registro_TratarRetornoXmlProduto(importacoesObj.RetXml, null, true, false);
            }
            catch (Exception Exception)
            {
                Configuracoes.MostrarMensagem("Importação de Venda", "Não foi possível realizar a importação do cupom selecionado. Motivo: " + Exception.Message, Mensagem.TpMensagem.Alerta);
            }
            finally
            {
                //Escondendo modal de carregando
                Configuracoes.OcultarCarregando();
                //Colocando dispositivos em modo de NÃO transação
                Registro_AlterarTransacaoImpressoras(false);
            }
        }

        #endregion

        #region Formatar InformacoesAdicionais Produtos

        /// <summary>
        /// Formata Informações Adicionais dos Produtos para serem visualizadas na Grid dos Produtos
        /// </summary>
        /// <param name="xInfAdProd">Informação Adicional a ser formatada</param>
        /// <returns>Informações Adicionais formatados, caso xInfAdProd seja null, retorna string.Empty</returns>
        private string Registro_FormatarInfAdProdGrid(string xInfAdProd)
        {
            /// Informações Adicionais normalmente vem da seguinte forma: decreto;espera;observacao
            /// É necessário trocar o delimitador por barra de nova linha e adicionar 4 espaços no começo
            if (string.IsNullOrWhiteSpace(xInfAdProd)) return string.Empty;

            // Splits on pipe, semicolon and newline, trims each part, drops blank parts and
            // indents each by four spaces. For example, "Dec 1;  espera |obs" becomes three lines,
            // "    Dec 1", "    espera" and "    obs"; a trailing carriage return left by a
            // Windows newline is removed by the trim.
            return string.Join(Environment.NewLine, xInfAdProd.Split(new char[] { '|', ';', '\n' }, StringSplitOptions.RemoveEmptyEntries)// Separar por delimitador
                                                              .Select(x => x.Trim())                                              // Para cada registro, trimar e passar para o próximo
                                                              .Where(x => !string.IsNullOrWhiteSpace(x))                          // Retirar registros em branco
                                                              .Select(x => $"    {x}"));                                          // Para cada registro, adicionar quatro espaços no começo
        }

        #endregion

    }
}
