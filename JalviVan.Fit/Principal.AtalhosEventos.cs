/*
 * Turns a configured keyboard shortcut's command string into actions on the main sales screen, and
 * reacts to the events its child panels raise when they finish or close. AcaoAtalhoFuncao runs
 * each command in order: it either replays a key press through ManipulaTeclaForm or opens a panel
 * or register operation. Many handlers end by calling MostrarDadosPadrao to bring the screen back
 * to its default view. The finish-sale, fidelity and client-search handlers are linked: a fidelity
 * request may open client search with an XML marker, and the client-search handlers read that
 * marker to resume the fidelity or finish-sale flow. State such as IdMov, IdMovAnterior, TpMov,
 * Tag and the fidelity document is shared across these handlers through the partial class.
 */
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels;
using JalviVan.Fit.Classe.linq;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Code.clDispositivos;
using JalviVan.Fit.Code.Models;
using JalviVan.Fit.Controls;
using JalviVan.Fit.Controls.Inicial;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Xml.Linq;

namespace JalviVan.Fit
{
    /// <summary>
    /// Interaction logic for Principal.xaml
    /// </summary>
    public partial class Principal
    {
        /// <summary>
        /// Runs every command in the shortcut's Funcao, from left to right. A command containing
        /// TECLA: becomes a synthetic key press; any other command must match a case name below
        /// exactly, and an unknown name does nothing. A return inside the switch ends the whole
        /// method, so the remaining commands are skipped. Example: 'QTDE;TECLA:F5' opens quantity
        /// entry and then handles F5 as a KeyDown.
        /// </summary>
        private void AcaoAtalhoFuncao(AtalhoTeclado xAtalho)
        {
            // RemoveEmptyEntries drops blank parts, so 'SAIR;;' yields only SAIR and an empty
            // Funcao runs no command.
            var comandos = xAtalho.Funcao.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string com in comandos)
            {
                // Contains matches the marker anywhere in the command, and Replace removes every
                // occurrence of it before the rest is parsed as a Key name.
                if (com.Contains("TECLA:"))
                {
                    this.Executando = false;
                    try
                    {
                        // Enum.Parse ignores case here, so 'TECLA:f5' and 'TECLA:F5' both give
                        // Key.F5. A name that is not a Key member throws, and the empty catch
                        // skips that command.
                        System.Windows.Input.Key tecla = (Key)Enum.Parse(typeof(Key), com.Replace("TECLA:", ""), true);
                        PresentationSource source = PresentationSource.FromDependencyObject(this);

                        // Builds a KeyDown event from the primary keyboard, with timestamp 0 and
                        // this window's presentation source. It is passed straight to
                        // ManipulaTeclaForm instead of being raised through the WPF input system.
                        var evento = new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, tecla) { RoutedEvent = Keyboard.KeyDownEvent };
                        ManipulaTeclaForm(evento);
                    }
                    catch { }
                    // continue skips the switch, so a key command is never also matched as a named
                    // command.
                    continue;
                }
                switch (com)
                {
                    case "SAIR":
                        // xClicouVoltar is set to true only while Registro_Voltar runs and is
                        // reset right after it.
                        xClicouVoltar = true;
                        Registro_Voltar();
                        xClicouVoltar = false;
                        break;
                    case "COD-LETRA":
                        // The toggle is offered only when the store enables letter codes. The
                        // question says "desativar" or "ativar" depending on the current
                        // Codigo_Texto, and the mode flips only when the answer is "Sim".
                        if (Configuracoes.ProdutosComCodigoLetra)
                        {
                            if (Configuracoes.MostrarMensagem("Produto com Código Letra", $"Deseja {(this.Codigo_Texto ? "desativar" : "ativar") } o modo de inserção de códigos com letras?", Mensagem.TpMensagem.Pergunta) == "Sim")
                            {
                                this.Codigo_Texto = !this.Codigo_Texto;
                            }
                        }
                        break;
                    case "QTDE":
                        MostrarDigitarQuantidade();
                        break;
                    case "PESQ-PRECO":
                        MostrarPesquisarPreco();
                        break;
                    case "RECEBIMENTO":
                        // Outside SP, when an ECF printer exists and the first printer's default
                        // movement type is 80, an alert is shown. The return then ends the whole
                        // command list. In SP, or with no ECF printer, the check is skipped.
                        if (Configuracoes.Loja_UF != "SP")
                        {
                            if (clDispositivos.ImpressoraECF != null)
                            {
                                if (clDispositivos.Impressoras[0].TpMovPadrao == 80)
                                {
                                    Configuracoes.MostrarMensagem("Aviso", "NÃO FOI POSSÍVEL FINALIZAR A VENDA.\nMotivo: modelo de emissão selecionado se encontra bloqueado no Estado de " + Configuracoes.Loja_UF, Mensagem.TpMensagem.Alerta);
                                    return;
                                }
                            }
                        }
                        // Finishes the sale with the first configured printer.
                        MostrarFinalizaVenda(clDispositivos.Impressoras[0], false, null, true, true, true);
                        break;
                    case "RECEBIMENTO-CONT":
                        // The contingency finish requires contingency to be allowed and at least
                        // two printers. It uses Impressoras[1] and applies the same SP, ECF and 80
                        // rule as RECEBIMENTO. Otherwise the command does nothing.
                        if (Configuracoes.PermiteContingencia && clDispositivos.Impressoras.Count > 1)
                        {
                            if (Configuracoes.Loja_UF != "SP")
                            {
                                if (clDispositivos.ImpressoraECF != null)
                                {
                                    if (clDispositivos.Impressoras[1].TpMovPadrao == 80)
                                    {
                                        Configuracoes.MostrarMensagem("Aviso", "NÃO FOI POSSÍVEL FINALIZAR A VENDA.\nMotivo: modelo de emissão selecionado se encontra bloqueado no Estado de " + Configuracoes.Loja_UF, Mensagem.TpMensagem.Alerta);
                                        return;
                                    }
                                }
                            }
                            MostrarFinalizaVenda(clDispositivos.Impressoras[1], false, null, true, true, true);
                        }
                        break;
                    case "VENDA-ESPERA":
                        Registro_PedidoEmEspera();
                        break;
                    case "BUSCAR-VENDEDOR":
                        MostrarBuscarVendedores();
                        break;
                    case "BUSCAR-PRODUTO":
                        MostrarBuscarProduto();
                        break;
                    case "NOVO-VALE":
                        MostrarAdicionarValeAutomatico();
                        break;
                    case "NOVO-VASILHAME":
                        MostrarAdicionarVale(Vale.TpVale.ValeVasilhame);
                        break;
                    case "DIGITAR-PRECO":
                        MostrarDigitarValor("");
                        break;
                    case "SUPRIMENTO":
                        MostrarAdicionarSuprimento();
                        break;
                    case "SANGRIA":
                        MostrarAdicionarSangria();
                        break;
                    case "DESPESA":
                        MostrarAdicionarDespesa();
                        break;
                    case "RECEITA":
                        MostrarAdicionarReceita();
                        break;
                    case "ULTIMA-VENDA":
                        // Imports the last sale with search type -1 and movement type 0, unlike
                        // REABRIR-CUPOM, which passes numCupom and Orcamento_PreVenda with
                        // TransformarFiscal.
                        Registro_ImportarUltimaVenda(BuscarVendas.TpConfirmacao.Importar, -1, 0, false);
                        break;
                    case "CONTINGENCIA":
                        // This is a return, not a break: with no NFC-e printer, this command and
                        // every later command in the shortcut are skipped.
                        if (clDispositivos.ImpressoraNFCe == null) return;
                        MostarEmissaoContingenciaNFCe();
                        break;
                    case "REABRIR-CUPOM":
                        Registro_ImportarUltimaVenda(BuscarVendas.TpConfirmacao.TransformarFiscal, (int)clMovimentacao.TipoPesquisaVenda.numCupom, (int)clMovimentacao.Movimentacao_Tipo.Orcamento_PreVenda, false);
                        break;
                    case "ADD-ACRESCIMO":
                        MostrarAcrescDesc(false);
                        break;
                    case "ADD-DESCONTO":
                        MostrarAcrescDesc(true);
                        break;
                    case "BUSCAR-CLIENTE":
                        MostrarBuscarClientes();
                        break;
                    case "BUSCAR-TRANSPORTADORA":
                        if (Configuracoes.Utilizar_Transportadora) MostrarBuscarTransportadora();
                        break;
                    case "TABELA-PRECOS":
                        if (Configuracoes.Qtde_TabPrecos > 1) MostrarBuscarTabPreco();
                        break;
                    case "TEF":
                        // Opens the TEF reversal panel with a null movement id;
                        // FinalizarVenda1_OnFinalizou instead passes IdMovAnterior.
                        Guid? idMovTef = null;
                        MostrarEstornoTefs(idMovTef);
                        break;
                    case "STATUS-ULTIMA-VENDA":
                        MostrarDadosUltimaVenda();
                        break;
                    case "CALCULADORA":
                        MostrarCalculadora();
                        break;
                    case "BUSCAR-PEDIDO-LOCAL":
                        MostrarBuscarTerminalServer(false);
                        break;
                    case "GRADE-PRODUTO":
                        MostrarGradeProduto();
                        break;
                    case "ETIQUETAGEM":
                        MostrarImprimirEtiqueta();
                        break;
                    case "NFE":
                        if (Configuracoes.PermiteEmissaoNFe)
                            MostrarFinalizaVenda(clDispositivos.ImpressoraTermica, false, 10, true, true, true);
                        break;
                    case "NFE-FIT":
                        if (Configuracoes.PermiteIntegracaoFit)
                            MostrarExportarVenda();
                        break;
                    case "OBSERVACOES":
                        MostrarEditarObservacoes();
                        break;
                    case "COMANDAS_TERMINAL":
                        MostrarBuscarComandas(true);
                        break;
                    case "PEDIDOST1":
                        MostrarBuscarPedidosTouchone();
                        break;
                    case "COMANDAS":
                        // COMANDAS opens the TouchOne orders when that integration is on and the
                        // local comandas list otherwise. COMANDAS_TERMINAL and PEDIDOST1 each open
                        // one of them without any check.
                        if (Configuracoes.IntegracaoTouchone)
                            MostrarBuscarPedidosTouchone();
                        else
                            MostrarBuscarComandas(true);
                        break;
                    case "LEITURA-CAIXA":
                        bool RetornoOperacao = false;
                        int xTelaLeituraX = 1;
                        int AcC = 0;
                        Guid? Id_Mov = null;
                        // The X reading is printed with fixed arguments: false, screen type 1 cast
                        // to TpTelaConfiguracaoLeituraX, 0, and a null movement id.
                        Configuracoes.Registro_ImprimirLeituraX(RetornoOperacao, (Configuracoes.TpTelaConfiguracaoLeituraX)xTelaLeituraX, AcC, Id_Mov);
                        break;
                    case "CANCELAR-VENDA":
                        // Reuses the cancel button's click handler, passing a null sender and null
                        // event args.
                        BtnCancelarVendaAtual_Click(sender: null, e: null);
                        break;
                    case "BUSCAR-PEDIDO-ONLINE":
                        if (Configuracoes.PermitePedidoOnline)
                            MostrarBuscarPedidosV4(true);
                        break;
                    case "ECOMMERCE":
                        MostrarEcommerce();
                        break;
                    case "PRODUTO-GENERICO":
                        // Acts only when a generic product code is configured. If a last product
                        // is pending, it is cleared first, and then the generic code is inserted
                        // with product id 0.
                        if (Configuracoes.Cod_Produto_Generico.Length > 0)
                        {
                            if (Id_Prod_Ultimo != null)
                            {
                                Id_Prod_Ultimo = null;
                                Registro_Limpar_Produto(true);
                            }
                            Registro_InserirProduto(0, Configuracoes.Cod_Produto_Generico, "", 0, true);
                        }
                        break;
                    case "IMPRIMIR-VENDA":
                        Registro_ImprimirVenda();
                        break;
                    case "REIMPRIMIR-VIA-PRESENTE":
                        Registro_ReimprimirViaPresente();
                        break;
                    case "GAVETA":
                        Configuracoes.Registro_AbrirGaveta(false);
                        break;
                    case "BAIXA-CONTAS-RECEBER":
                        MostrarBaixaContasCarteira(null, 0);
                        break;
                    case "BAIXA-CONTAS-PAGAR":
                        MostrarBaixaContasCarteira(null, 1);
                        break;
                    case "RECARGA-CELULAR":
                        MostrarRecargaCelular();
                        break;
                    case "AJUDA":
                        // Executando is cleared before the help panel opens, as it is for TECLA
                        // commands.
                        this.Executando = false;
                        MostrarAjudaComandos();
                        break;
                }
            }
        }

        /// <summary>
        /// Closing the command help restores the default view.
        /// </summary>
        private void AjudaComandos1_OnFechar()
        {
            MostrarDadosPadrao();
        }

        #region Controles

        /// <summary>
        /// Handles the end of the finish-sale panel. If xFuncionou is false, the screen just
        /// returns to the default view. If the sale worked with no emission error, the movement
        /// becomes IdMovAnterior, the screen resets for a new pre-sale, sync is scheduled and any
        /// TEF payments still to reverse are shown. With an emission error, the movement is either
        /// reverted to a pre-sale or, when it has TEF payments, its coupon is cancelled.
        /// </summary>
        private void FinalizarVenda1_OnFinalizou(bool xFuncionou, bool xErroEmissao)
        {
            // The sale identification and any pending exchange voucher are cleared before the try
            // block, whatever the outcome.
            this.IdentificacaoVenda = string.Empty;
            bool corrigirTela = false;

            if (ValePendente.InserirValeTroca)
            {
                ValePendente.NroVale = string.Empty;
                ValePendente.InserirValeTroca = false;
            }

            try
            {
                if (!xFuncionou)
                {
                    MostrarDadosPadrao();
                }
                else
                {
                    if (!xErroEmissao)
                    {
                        // IdMovAnterior must be captured before IdMov is cleared, because the TEF
                        // reversal query and Registro_ConfirmarFinalizacaoOrigemVenda below both
                        // read it.
                        IdMovAnterior = IdMov;
                        IdMov = null;
                        // TpMov goes back to Orcamento_PreVenda before the grid, totals and
                        // product are cleared.
                        TpMov = (int)clMovimentacao.Movimentacao_Tipo.Orcamento_PreVenda;
                        Registro_LimparGrid_Produtos();
                        Registro_Limpar_Totais();
                        Registro_Limpar_Produto(true);
                        Registro_Validar_StatusPDV();
                        Registro_CorrigirTagControleTelaInicial();
                        clSincronizacao.AgendarEnvioServidor(true, true, true, true, 0);
                        MonstrarMensagemFinalizacaoAutoAtendimento();
                        MostrarDadosPadrao();
                        MostrarDadosUltimaVenda();
                        // In comandas view, if Registro_Validar_StatusPDV has left the PDV in
                        // Aguardando, the comandas search reopens.
                        if (Status == Status_PDV.Aguardando && Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Comandas)
                            MostrarBuscarComandas(true);

                        Movimentacao_Pagamento.Fatura_Tefs fatura = new Movimentacao_Pagamento.Fatura_Tefs
                        {
                            StringConexao = Configuracoes.StringConexao,
                            Id_Master = Configuracoes.Id_Master,
                            Id_LojaMaster = Configuracoes.Id_Loja
                        };

                        // Lists the finished movement's TEF payments, using DateTime.Now for both
                        // date bounds. A non-empty list shows a warning and opens the reversal
                        // panel for that movement.
                        List<fn_tbEstornoTefResult> tefs = fatura.Registro_ListaTefsEstorno(DateTime.Now, DateTime.Now, IdMovAnterior);

                        if (tefs.Count > 0)
                        {
                            Configuracoes.MostrarMensagem("Atenção", "Existem pagamentos dessa venda a serem estornados.", Mensagem.TpMensagem.Alerta);
                            MostrarEstornoTefs(IdMovAnterior);
                        }

                        // Confirms the sale's origin for the finished movement, after any TEF
                        // warning.
                        Configuracoes.Registro_ConfirmarFinalizacaoOrigemVenda(IdMovAnterior);
                    }
                    else
                    {
                        bool falhou = false;

                        Movimentacao_Pagamento.Fatura_Tefs fatura2 = new Movimentacao_Pagamento.Fatura_Tefs
                        {
                            StringConexao = Configuracoes.StringConexao,
                            Id_Master = Configuracoes.Id_Master,
                            Id_LojaMaster = Configuracoes.Id_Loja
                        };

                        // When the movement has no TEF payments, Registro_AlterarTpMov turns it
                        // back into a pre-sale, and falhou records a failed change.
                        if (!fatura2.Registro_ExisteTefMov(IdMov))
                        {
                            int lbRetorno;
                            string xDsErro = string.Empty;
                            int xtpRetorno = 0;

                            if (!Configuracoes.Registro_AlterarTpMov(IdMov, (int)clMovimentacao.Movimentacao_Tipo.Orcamento_PreVenda, false, out lbRetorno, out xtpRetorno, out xDsErro))
                            {
                                falhou = true;
                            }
                        }
                        else
                        {
                            var result = false;
                            // When the movement has TEF payments, the coupon is cancelled with a
                            // fixed reason. The attempt repeats for as long as it throws
                            // UnauthorizedAccessException; any other exception goes to the outer
                            // catch.
                            while (!result)
                            {
                                try
                                {
                                    Registro_CancelarCupom(false, true, "Cancelado pelo JalviVan - Problemas de Emissão (Não Permite Reabertura)");
                                    result = true;
                                }
                                catch (UnauthorizedAccessException)
                                {
                                    
                                }
                            }
                            // This return skips the ECF check, the default view and
                            // AgendarRecebimento, but the finally block still runs.
                            return;
                        }

                        // Looks for an inconsistent ECF record. If one is found, it is cancelled
                        // with the printer for the current TpMov, an error is shown only when
                        // RetNumero is 1, and the method returns without restoring the default
                        // view.
                        Guid? idECFInconsistente = clEmissaoFiscal.Registro_CorrigirECFInconsistente();

                        if (idECFInconsistente != null)
                        {
                            var retCancelamento = clEmissaoFiscal.Registro_CancelarCupom(idECFInconsistente, clDispositivos.RetornaImpressoraTpMov(TpMov), false, Configuracoes.Id_Master, "Cancelado pelo JalviVan - Problemas de Emissão (Não Permite Reabertura)");
                            if (retCancelamento.RetNumero == 1)
                                Configuracoes.MostrarMensagem("Cancelamento de Cupom", retCancelamento.RetTexto, Mensagem.TpMensagem.Erro);
                            return;
                        }

                        // This is the path after a reverted sale: the default view, plus the
                        // comandas search when in comandas view and Aguardando.
                        MostrarDadosPadrao();

                        if (Status == Status_PDV.Aguardando && Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Comandas)
                            MostrarBuscarComandas(true);
                    }

                    // Runs after both the success path and the emission-error path, but not after
                    // the early returns above.
                    clSincronizacao.AgendarRecebimento();
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown above is shown as an alert with its message and does not
                // propagate.
                Configuracoes.MostrarMensagem("Erro", "Erro ao concluir a finalização da venda.\n" + ex.Message, Mensagem.TpMensagem.Alerta);
            }
            finally
            {
                // The product photo is always reset and the loading overlay always hidden, even
                // after the early returns and the caught exceptions above.
                Registro_CarregarFotoProduto(null, true);
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Decides how fidelity data is collected for a payment. With offline fidelity, the default
        /// client and no valid document, client search opens and its handlers continue the flow.
        /// Otherwise, domain activation with authentication type 1 opens the card panel; in any
        /// other case the stored document, reduced to alphanumerics, confirms fidelity at once.
        /// Online fidelity always ends in the card panel, except that authentication type 2 first
        /// requires a client, as above.
        /// </summary>
        private void FinalizarVenda1_OnSolicitaDadosFidadelidade(JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento xPag)
        {
            if (!Configuracoes.FidelidadeOnline)
            {
                if (this.Id_Cadastro == Configuracoes.Id_Cliente_Padrao && !Funcoes.ValidaDocumento(this.DocumentoFidelidade))
                {
                    // The XML is root > fidelidade > idFaturaPag. The client-search handlers read
                    // the first descendant's name, fidelidade, to route back to this flow.
                    this.MostrarBuscarClientes(new XElement("root", new XElement("fidelidade", new XElement("idFaturaPag", xPag.IdFaturaPag.ToString()))));
                    return;
                }
                else if (Configuracoes.TpAtivacaoPDV == Configuracoes.TpAtivacao.Dominio && Configuracoes.TpAutenticacaoFidelidade == 1)
                {
                    MostrarCartaoFidelidade(xPag);
                }
                else
                {
                    // Calls the card confirmation handler directly with empty card data instead of
                    // showing the card panel.
                    CartaoFidelidade_OnConfirmou(xPag, Converte.ToAlphaNumericString(this.DocumentoFidelidade), "", 0, string.Empty);
                }
            }
            else
            {
                if (Configuracoes.TpAutenticacaoFidelidade == 2)
                {
                    if (this.Id_Cadastro == Configuracoes.Id_Cliente_Padrao && !Funcoes.ValidaDocumento(this.DocumentoFidelidade))
                    {
                        this.MostrarBuscarClientes(new XElement("root", new XElement("fidelidade", new XElement("idFaturaPag", xPag.IdFaturaPag.ToString()))));
                        return;
                    }
                }
                MostrarCartaoFidelidade(xPag);
            }
        }

        /// <summary>
        /// Handles a chosen client. Registro_TentarUsarClienteCupom may reject the client, which
        /// ends the handler, or return a replacement document that is used from then on. With no
        /// XML, the client is simply set on the sale. With XML, the name of the first descendant
        /// element selects which pending operation resumes with this client. Afterwards the PDV
        /// status is validated, the card number is stored and, in self-service, the finish panel
        /// may reopen.
        /// </summary>
        private void BuscarClientes1_OnSelecionou(int xIdCadastro, string xDocumento, string xNome, bool xLocalizou, XElement xXml, string xCartao)
        {
            if (!Configuracoes.Registro_TentarUsarClienteCupom(xIdCadastro, xDocumento, out string ss))
                return;

            xDocumento = ss;

            MostrarDadosPadrao();
            if (xXml != null)
            {
                // Descendants().First() is the first element below the root. For root > fidelidade
                // > idFaturaPag, it is fidelidade.
                switch (xXml.Descendants().First().Name.ToString())
                {
                    case "prod":
                        Registro_AlterarCliente(xIdCadastro, xDocumento, xLocalizou);
                        // The qtd attribute is read with Casas_Qtde decimals. Only a positive
                        // value goes into TxtQCom: as text with that many decimals, and as the Tag
                        // after passing through Converte.ToNumericString.
                        decimal qtd = Converte.CDecimalAtributo(xXml.Element("prod").Attribute("qtd"), Configuracoes.Casas_Qtde);
                        if (qtd > 0)
                        {
                            TxtQCom.Tag = Converte.ToNumericString(qtd.ToString("F" + Configuracoes.Casas_Qtde.ToString()));
                            TxtQCom.Text = qtd.ToString("F" + Configuracoes.Casas_Qtde.ToString());
                        }
                        // infAdProd is optional; when it is absent, null goes to Converte.CString.
                        // idProduto is read with ?. on Value, so it may also be missing.
                        Registro_InserirProduto(Converte.CInt(xXml.Element("prod").Attribute("idProduto")?.Value), Converte.CString(xXml.Element("prod").Attribute("codProduto").Value), Converte.CString(xXml?.Element("prod")?.Attribute("infAdProd") is XAttribute infAdProd ? Converte.ParseString(infAdProd.Value) : null));
                        break;
                    case "cupom":
                        Registro_AlterarCliente(xIdCadastro, xDocumento, xLocalizou);
                        // Both cupom and tbPostoAbast confirm an auto-posto import with their id
                        // element and the whole element serialized without formatting.
                        AutoPostosInicial1.Registro_ConfirmarImportacao(Converte.CGuid(xXml.Element("cupom").Element("idOperacao").Value), xXml.Element("cupom").ToString(SaveOptions.DisableFormatting));
                        break;
                    case "tbPostoAbast":
                        Registro_AlterarCliente(xIdCadastro, xDocumento, xLocalizou);
                        AutoPostosInicial1.Registro_ConfirmarImportacao(Converte.CGuid(xXml.Element("tbPostoAbast").Element("idAbastecida").Value), xXml.Element("tbPostoAbast").ToString(SaveOptions.DisableFormatting));
                        break;
                    case "vendaPdv":
                        Registro_AlterarCliente(xIdCadastro, xDocumento, xLocalizou);
                        BuscarVendas_OnSelecionouImportacao(Converte.CGuid(xXml.Element("vendaPdv").Attribute("id").Value));
                        break;
                    case "env":
                        Registro_AlterarCliente(xIdCadastro, xDocumento, xLocalizou);
                        InstanciarPedidoTerminalServer();
                        // Confirms the terminal-server order using the sale's current ids and the
                        // coupon number from env/numcupom, then processes the returned XML as
                        // products.
                        XElement el = Configuracoes.TerminalServer.Registro_ConfirmarImportacao(IdMov, xIdCadastro, Documento, Id_Transportadora, Id_TabPreco, Id_Vendedor, Converte.ToInt(xXml.Element("env").Element("numcupom").Value), xXml.Element("env").ToString(SaveOptions.DisableFormatting));
                        Registro_TratarRetornoXmlProduto(el);
                        break;
                    case "touchone":
                        Registro_AlterarCliente(xIdCadastro, xDocumento, xLocalizou);
                        BuscarPedidosTouchone1.Registro_ConfirmarImportacao(IdMov, xIdCadastro, Documento, Id_Transportadora, Id_TabPreco, Id_Vendedor, xXml.Element("touchone"));
                        break;
                    case "fidelidade":

                        // For fidelity, the chosen client is stored as the fidelity document and
                        // id. It becomes the sale's client only when VincularParceiroVenda is 1;
                        // otherwise only Selecionou_Cliente is set.
                        DocumentoFidelidade = xDocumento;
                        IdCadastroFidelidade = xIdCadastro;

                        if (Configuracoes.VincularParceiroVenda == 1)
                        {
                            Registro_AlterarCliente(xIdCadastro, xDocumento, xLocalizou);
                        }
                        else
                        {
                            Selecionou_Cliente = true;
                        }

                        // The payment is reloaded by the IdFaturaPag from the XML, and then the
                        // fidelity request runs again. Now that DocumentoFidelidade is set, the
                        // client-search branch there is skipped whenever that document passes
                        // Funcoes.ValidaDocumento.
                        JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento pag = new JalviVan.Fit
                            .Classe.code.clMovimentacao.Movimentacao_Pagamento
                        {
                            StringConexao = Configuracoes.StringConexao,
                            Id_LojaMaster = Configuracoes.Id_Loja,
                            Id_Master = Configuracoes.Id_Master,
                            IdFaturaPag = Converte.ToGuid(xXml.Element("fidelidade").Element("idFaturaPag").Value)
                        };

                        pag.Registro_LocalizarID();

                        FinalizarVenda1_OnSolicitaDadosFidadelidade(pag);
                        break;
                    case "microterminal":
                        // Reopens comandas, restores their screens from the XML and sets the
                        // client on the order given by idPedido.
                        MostrarBuscarComandas(false);
                        BuscarComandas1.SetXMLTelas(xXml);
                        BuscarComandas1.MicroTerminal1.Registro_AlterarClientePedido(Converte.ToInt(xXml.Element("microterminal").Element("pedido").Element("idPedido").Value), xDocumento, xNome, xLocalizou);
                        break;
                    case "baixaContasCarteira":
                        // Appends the chosen client as a dadosCadastro element with id, doc and
                        // razao, then reopens the settlement with the XML's tpLancamento. This
                        // case does not set the client on the sale.
                        xXml.Element("baixaContasCarteira").Add(new XElement("dadosCadastro", new XAttribute("id", xIdCadastro), new XAttribute("doc", xDocumento), new XAttribute("razao", xNome)));
                        MostrarBaixaContasCarteira(xDadosProc: xXml,
                                                   xTpLancamento: Converte.ToInt(xXml.Element("baixaContasCarteira").Attribute("tpLancamento").Value));
                        break;
                }
            }
            else
            {
                Registro_AlterarCliente(xIdCadastro, xDocumento, xLocalizou);
            }

            Registro_Validar_StatusPDV();

            this.NumCartao = xCartao;

            // In self-service, when a client was picked and no client is requested at opening, the
            // finish panel reopens with the stored parametrosFinalizacao.
            if (Configuracoes.AutoAtendimento && Selecionou_Cliente && !Configuracoes.SolicitarClienteAbertura)
            {
                this.MostrarFinalizaVenda(parametrosFinalizacao.Item1, parametrosFinalizacao.Item2, parametrosFinalizacao.Item3, false, true);
            }
        }

        /// <summary>
        /// Handles client search closing without a choice. For fidelity, the pending payment named
        /// by idFaturaPag is deleted; if that succeeds, the finish panel reopens with its last
        /// printer and TpMov. For micro-terminal, the comandas screens return. Any other case
        /// clears the product and shows the default view.
        /// </summary>
        private void BuscarClientes1_OnFechar(XElement xXml)
        {
            // With a null xXml the null-conditional chain yields null, which falls to the default
            // case.
            switch (xXml?.Descendants()?.First()?.Name.ToString())
            {
                case "fidelidade":
                    JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento pag = new JalviVan.Fit
                        .Classe.code.clMovimentacao.Movimentacao_Pagamento
                    {
                        StringConexao = Configuracoes.StringConexao,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        Id_Master = Configuracoes.Id_Master,
                        IdFaturaPag = Converte.ToGuid(xXml.Element("fidelidade").Element("idFaturaPag").Value)
                    };
                    pag.Registro_Deletar();
                    // When RetNumero is 1 after Registro_Deletar, only the alert is shown and the
                    // finish panel is not reopened.
                    if (pag.RetNumero == 1)
                    {
                        Configuracoes.MostrarMensagem("Cancelamento de Pagamento", "Não foi possível deletar o pagamento", Mensagem.TpMensagem.Alerta);
                    }
                    else
                    {
                        MostrarFinalizaVenda(FinalizarVenda1.ImpressoraUtilizada, false, FinalizarVenda1.TpMov, true, true);
                    }
                    break;
                case "microterminal":
                    Registro_Limpar_Produto(true);
                    MostrarDadosPadrao();
                    MostrarBuscarComandas(false);
                    BuscarComandas1.SetXMLTelas(xXml);
                    break;
                default:
                    Registro_Limpar_Produto(true);
                    MostrarDadosPadrao();
                    break;
            }
        }

        private void Calculadora_OnFechar()
        {
            MostrarDadosPadrao();
        }

        /// <summary>
        /// Returning a value from the calculator restores the default view, just as closing it
        /// does.
        /// </summary>
        private void Calculadora_OnRetorno(decimal xValor)
        {
            MostrarDadosPadrao();
        }

        /// <summary>
        /// Closes the last-sale panel at once when xTime is 0, or after xTime milliseconds (10000
        /// by default). Any pending close thread is aborted first, so only the latest timer acts.
        /// The delayed close sleeps on its own thread, then dispatches to the UI thread and shows
        /// the default view only if Tag is still DadosUltimaVenda1, so a screen opened in the
        /// meantime is left alone.
        /// </summary>
        private void DadosUltimaVenda1_OnFechar(int xTime = 10000)
        {
            try
            {
                if (xtFecharUltimaVenda != null)
                {
                    xtFecharUltimaVenda.Abort();
                    xtFecharUltimaVenda = null;
                }

                if (xTime == 0)
                {
                    MostrarDadosPadrao();
                }
                else
                {
                    xtFecharUltimaVenda = new Thread(() =>
                    {
                        Thread.Sleep(xTime);
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            if (Tag == DadosUltimaVenda1)
                                MostrarDadosPadrao();
                        }));
                        // The thread clears the field itself after queuing the UI action.
                        xtFecharUltimaVenda = null;
                    });
                    xtFecharUltimaVenda.Start();
                }
            }
            catch
            {

            }
        }

        private void AdicionarValores_OnFechar()
        {
            // Tag is reset before the default view is restored; the delayed last-sale close also
            // checks Tag before acting.
            this.Tag = null;
            MostrarDadosPadrao();
        }

        #endregion
    }
}
