/*
 * Prints a customer's pending invoices or payment history on the thermal or ECF printer, switches
 * the control between its filter and query panels, and turns the chosen filter into a date range
 * for the invoice query. It also runs the reversal of a received payment. The query results come
 * from XmlConsulta, and FaturasSelecionadas can narrow which invoices get printed.
 * CancelarPagamento validates two logins and loads the shared xCancelamento object. It then either
 * lists payment forms or asks for a reason, which leads to
 * Registro_RetornoSelecaoPagamentoEstorno. That method checks the reversal permissions again and
 * sends the work to the cash or TEF reversal depending on the transaction type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Code.Configuracoes;
using JalviVan.Fit.Style;
using TorleRix.Util;
using System.Xml.Linq;
using System.Diagnostics.Eventing.Reader;
using System.Linq.Expressions;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Sessao_Valor;
using TorleRix;
using System.Net.NetworkInformation;
using JalviVan.Fit.Classe;
using System.Data.Sql;
using System.Data;
using JalviVan.Fit.Code.Models;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interação lógica para BaixaContasCarteira.xaml
    /// </summary>
    public partial class BaixaContasCarteira : UserControl
    {
        /// <summary>
        /// Builds the receipt text in a StringBuilder and sends it to the available printer. Any
        /// exception, including having no printer, is caught at the end and shown as an error
        /// message, so callers never see it thrown.
        /// </summary>
        private void Registro_ImprimirPendencias()
        {
            try
            {
                // The thermal printer is preferred and the ECF printer is the fallback. With
                // neither one, the throw below ends in the error message.
                Code.clDispositivos.Impressora imp = Code.clDispositivos.ImpressoraTermica;
                if (imp == null)
                    imp = Code.clDispositivos.ImpressoraECF;
                if (imp == null)
                    throw new Exception("Nenhuma Impressora disponível para Impressão");


                // A visible history panel means payments are printed instead of pending invoices.
                // This one flag picks the title, the column header, the XML source, the row layout
                // and the label of the total.
                bool TipoIntimacao = this.ScrollHistorico.Visibility == Visibility.Visible;

                // Every alignment call below pads to this column width, so the layout follows the
                // device's character width.
                int Col = imp.ColunasEquipamento;

                System.Text.StringBuilder pg = new System.Text.StringBuilder();

                var modelo = new Classe.code.clConfiguracao.Loja_Dados()
                {
                    StringConexao = Code.Configuracoes.StringConexao,
                    Id_Master = Code.Configuracoes.Id_Master,
                    Id_LojaMaster = Code.Configuracoes.Id_Loja,
                    IdLoja = Code.Configuracoes.Id_Loja
                };
                // Loads the store record. RetNumero equal to 1 means the lookup failed, and
                // printing stops with RetTexto as the message.
                modelo.Registro_LocalizarID();
                if (modelo.RetNumero == 1) throw new Exception(modelo.RetTexto);

                // The angle-bracket tags are formatting markers embedded in the text. They travel
                // with the text to the print call at the end.
                pg.Append("<centro>");
                pg.Append("<expandido>");
                pg.AppendLine(Code.Configuracoes.Cabecalho1);
                pg.Append("</expandido><centro>");
                pg.Append("<cond>");

                // The second header line is printed only when it is configured and non-empty.
                if (Code.Configuracoes.Cabecalho2.Length > 0)
                    pg.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Esquerda, Code.Configuracoes.Cabecalho2, Col, " "));
                pg.AppendLine();
                pg.AppendLine("<n>" + Alinhamento.Alinha(Alinhamento.Orientacao.Esquerda, "Demonstrativo de " + (TipoIntimacao ? "Pagamentos" : "Pendencias"), Col, " ") + "</n>");
                pg.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Esquerda, "Informacoes extraidas em " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), Col, " "));
                pg.AppendLine();

                if (TipoIntimacao)
                    pg.AppendLine("<n>" + Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Histórico de Pagamento dos Últimos " + Configuracoes.DiasHistoricoPagamentos + " dias", Col, " ") + "</n>");
                else
                {
                    // In pending mode the subtitle follows the selected radio button. When RdTodos
                    // is the checked one, none of these branches match and no subtitle line is
                    // printed.
                    if (this.RdVencido.IsChecked.Value)
                        pg.AppendLine("<n>" + Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Faturas em Aberto", Col, " ") + "</n>");
                    else if (this.RdAVencer.IsChecked.Value)
                        pg.AppendLine("<n>" + Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Faturas a Vencer", Col, " ") + "</n>");
                    else if (this.RdOutros.IsChecked.Value)
                        pg.AppendLine("<n>" + Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Com vencimento de: " + this.txtDataInicial.Text.ToDate().ToString("dd/MM/yyyy") + " ate " + this.txtDataFinal.Text.ToDate().ToString("dd/MM/yyyy"), Col, " ") + "</n>");
                }

                // The card number, name and formatted document are read from direct children of
                // the XmlConsulta root.
                pg.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Nro. Cartao: " + XmlConsulta.Element("cad_numCartao").CStringElement(), Col, " "));
                pg.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Nome: " + XmlConsulta.Element("cad_xNome").CStringElement(), Col, " "));
                pg.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Documento: " + XmlConsulta.Element("cad_doc").CStringElement().FormataDocumento(), Col, " "));
                pg.AppendLine();


                // The header pads its first part to Col-16 or Col-15 so that the date and value
                // captions land at the right edge. For example, with Col 48 the history header
                // pads "FORMA|HISTORICO" to 32 characters before "|DT PAG|VALOR" is appended.
                if (TipoIntimacao)
                    pg.AppendLine(Alinhamento.AlinhaEsquerda("FORMA|HISTORICO", " ", Col - 16) + "|DT PAG|VALOR " + Code.Configuracoes.Moeda);
                else
                    pg.AppendLine(Alinhamento.AlinhaEsquerda("EMIS.|HISTORICO", " ", Col - 15) + "|VENC.|VALOR " + Code.Configuracoes.Moeda);

                pg.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "-", Col, "-"));

                // These three strings are overwritten for each row. A row is printed as coluna2 +
                // coluna3 + coluna1.
                string coluna1 = "";
                string coluna2 = "";
                string coluna3 = "";

                // In history mode this accumulates the paid values. In pending mode it accumulates
                // the remaining values, and the total line prints it.
                decimal Pago = 0;

                if (TipoIntimacao)
                {
                    // A missing cad_pagamentos element makes the null-conditional yield null, so a
                    // single "no payments" line is printed instead of rows.
                    if (XmlConsulta.Element("cad_pagamentos")?.Elements("retHistoricoPag") == null)
                    {
                        pg.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Sem pagamentos nos últimos " + Configuracoes.DiasHistoricoPagamentos, Col, " "));
                    }
                    else
                    {
                        // Payment rows are printed in ascending order of payment date.
                        foreach (var e in XmlConsulta.Element("cad_pagamentos").Elements("retHistoricoPag").OrderBy(x => x.Attribute("dPag").Value.ToDate()))
                        {
                            DateTime Dpag = e.Attribute("dPag").Value.ToDate();
                            string descPag = e.Attribute("descPag").Value;
                            decimal VPag = e.Attribute("vPago").ToDecimal();
                            string Historico = e.Attribute("historico").Value;

                            // coluna1 is a space, the day and month, a space, and the value
                            // right-aligned in 8 characters, which gives 15 characters. For
                            // example, " 05/03" + " " + "   12.50". With Col 48 and a payment form
                            // of "DINHEIRO " (9 characters), the history text is padded to 48 - 15
                            // - 9 = 24.
                            coluna1 = " " + Dpag.ToString("dd/MM") + " " + VPag.ToString("F2").AlinhaDireita(" ", 8);
                            coluna2 = descPag + " ";
                            coluna3 = Historico.AlinhaEsquerda(" ", Col - coluna1.Length - coluna2.Length);

                            // The joined row is right-aligned to the full width, so the value
                            // column ends at the right margin.
                            pg.AppendLine((coluna2 + coluna3 + coluna1).AlinhaDireita(" ", Col));

                            Pago = Pago + VPag;
                        }
                    }

                }
                else
                {
                    // Same null check as in history mode, this time on the cad_transacoes element.
                    if(XmlConsulta.Element("cad_transacoes")?.Elements("retFinDados") == null)
                    {
                        pg.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "Sem pendencias no periodo informado", Col, " "));
                    }
                    else 
                    {
                        // Invoice rows are printed in ascending order of due date.
                        foreach (var e in XmlConsulta.Element("cad_transacoes").Elements("retFinDados").OrderBy(x => x.Attribute("dVenc").Value.ToDate()))
                        {
                            string numdoc = e.Attribute("numDoc").Value.ToString();
                            // When the user has selected invoices, only those document numbers are
                            // printed. With an empty selection every invoice is printed.
                            if (FaturasSelecionadas.Count > 0)
                            {
                                if (!FaturasSelecionadas.Exists(x => x.NumDocumento == numdoc))
                                    continue;
                            }

                            DateTime Dvencto = e.Attribute("dVenc").Value.ToDate();
                            DateTime Dpag = e.Attribute("dEmi").Value.ToDate();
                            decimal Vrest = e.Attribute("vRestante").ToDecimal();
                            string FPag = e.Attribute("descLanc").Value;

                            // In pending mode coluna1 holds the due date and the remaining value
                            // (14 characters), and coluna2 holds the issue date and a space (6
                            // characters). With Col 48, that leaves 28 characters for the entry
                            // description.
                            coluna1 = Dvencto.ToString("dd/MM") + " " + Vrest.ToString("F2").AlinhaDireita(" ", 8);
                            coluna2 = Dpag.ToString("dd/MM") + " ";
                            coluna3 = FPag.AlinhaEsquerda(" ", Col - coluna1.Length - coluna2.Length);

                            pg.AppendLine((coluna2 + coluna3 + coluna1).AlinhaDireita(" ", Col));

                            Pago = Pago + Vrest;
                        }
                    }
                    
                }

                pg.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Centro, "-", Col, "-"));
                // The total label reads "Pago" in history mode and "da Divida" in pending mode.
                // The value is formatted with two decimals.
                pg.AppendLine(Alinhamento.Alinha(Alinhamento.Orientacao.Direita, "Total " + (TipoIntimacao ? " Pago: " : " da Divida: ") + Code.Configuracoes.RetornaValor(Pago, 2), Col, " "));
                pg.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", Col));

                pg.AppendLine(Alinhamento.AlinhaCentro(Code.Configuracoes.Rodape1, " ", Col));
                // The second footer line is printed only when it is non-empty.
                if (Code.Configuracoes.Rodape2.Length > 0)
                    pg.AppendLine(Alinhamento.AlinhaCentro(Code.Configuracoes.Rodape2, " ", Col));

                pg.Append("</cond>");
                pg.Append("<guilhotina>");

                // A non-ECF printer receives the marked-up text directly through its port. The ECF
                // printer first gets the text converted by RetornaImpressao with the "GENERICO"
                // profile, which is then printed as a management report.
                if (imp != null && imp != Code.clDispositivos.ImpressoraECF)
                    TorleRix.Util.Impressao.ImprimirPorta(imp.Impressor.Impressor, pg.ToString(), imp.Impressor.Porta, 1);
                else if (imp != null && imp == Code.clDispositivos.ImpressoraECF)
                {
                    string ImpPdv = TorleRix.Util.Impressao.RetornaImpressao("GENERICO", pg.ToString());

                    imp.Impressor.RelatorioGerencial(ImpPdv);
                }
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Imprimir Pendências", "Houve um Erro ao Imprimir as Faturas Pendentes. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }

        }
        /// <summary>
        /// Asks Configuracoes.ValidarPermissao for the permission. A null xRetorno, returned when
        /// the dialog is abandoned, gives null to the caller. A denied result retries recursively
        /// with the popup forced on, so the user is asked to log in until the permission is granted
        /// or the dialog returns null. The retry passes no login, so 0 is sent from then on.
        /// </summary>
        private int? ValidaPermissao(int xIdPermissao, string xMensagem, bool xPopUp, int? xIdLogin = null)
        {
            string xRetorno = string.Empty;
            // When no login is supplied, 0 is passed as the login id.
            int xUsuario = Code.Configuracoes.ValidarPermissao(xIdPermissao, xPopUp, Code.Configuracoes.Login_Master, xIdLogin ?? 0, xMensagem, out xRetorno, null);
            if (xRetorno == null)
                return null;

            if (xRetorno.ToInt().ToBoolean() == false)
                return ValidaPermissao(xIdPermissao, xMensagem, true);
            return xUsuario;
        }
        /// <summary>
        /// Shows either the filter border or the query border and stores the visible one in Tag. In
        /// filter mode the title depends on TpLancamento: 0 gives receitas, and any other value
        /// gives despesas.
        /// </summary>
        private void MudarVisaoModal(bool xMostrarFiltros)
        {
            if (xMostrarFiltros)
            {
                BrdConsultarFidelidade.Visibility = Visibility.Collapsed;
                BrdFiltros.Visibility = Visibility.Visible;
                LblTitulo.Text = (TpLancamento == 0) ? "Localizar Receitas" : "Localizar Despesas";

                this.Tag = BrdFiltros;
            }
            else
            {
                BrdConsultarFidelidade.Visibility = Visibility.Visible;
                BrdFiltros.Visibility = Visibility.Collapsed;

                this.Tag = BrdConsultarFidelidade;
            }
        }
        /// <summary>
        /// Opens the filter panel and runs the radio handler with null arguments to bring the
        /// dependent controls in line with the current selection.
        /// </summary>
        private void Registro_SelecionarFiltro()
        {
            MudarVisaoModal(true);
            RdCheck_Checked(null, null);

            // A background thread waits 100 ms and then posts the focus calls through the
            // Dispatcher. WPF controls may only be touched on their UI thread.
            new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.Focus();
                    txtBuscaCartao.Focus();
                }));
            }).Start();
        }

        /// <summary>
        /// Validates the identification and turns the selected radio button into an optional date
        /// range for Registro_PreencherFaturas. A null bound leaves that side of the range open.
        /// </summary>
        private void Registro_AplicarFiltro()
        {
            // A card or identification is required, except when fidelity is local or the
            // authentication type is 2.
            if (!Configuracoes.FidelidadeLocal && string.IsNullOrWhiteSpace(txtBuscaCartao.Text) && Configuracoes.TpAutenticacaoFidelidade != 2)
            {
                Configuracoes.MostrarMensagem("Consultar Faturas", "A identificação é obrigatória.", Mensagem.TpMensagem.Alerta);
                return;
            }


            DateTime? Di = null;
            DateTime? Df = null;

            // "A vencer" starts the range now with no end. "Vencido" ends the range now with no
            // start.
            if (RdAVencer.IsChecked == true)
            {
                Di = DateTime.Now;
            }
            else if (RdVencido.IsChecked == true)
            {
                Df = DateTime.Now;
            }
            else if (RdTodos.IsChecked == true)
            {
                Df = DateTime.Parse("01/01/2129");
                Di = DateTime.Parse("01/01/1951");
            }
            else
            {

                // A custom range must pass the shared start/end validation. If it fails, the
                // method returns without querying.
                if (!Configuracoes.ValidarDataInicialFinal(txtDataInicial, this.txtDataFinal, true, "Validação de Data"))
                    return;

                Di = this.txtDataInicial.Text.ToDate();
                DateTime dfa = this.txtDataFinal.Text.ToDate();
                // The end date is pushed to the last second of its day so that invoices due on
                // that day are included. For example, 10/03 00:00 becomes 10/03 23:59:59.
                dfa = dfa.AddHours(23);
                dfa = dfa.AddMinutes(59);
                Df = dfa.AddSeconds(59);

            }

            // With authentication type 2 the text box is not copied, so the CartaoCliente already
            // set stays in use.
            if (Configuracoes.TpAutenticacaoFidelidade != 2)
            {
                CartaoCliente = txtBuscaCartao.Text;
            }

            Registro_PreencherFaturas(Di, Df);
        }
        /// <summary>
        /// Toggles between the open-invoices view and the payment-history view. The labels always
        /// name the view the user can switch to, and they also name the print that matches the view
        /// now shown.
        /// </summary>
        private void TrocarVisualizacaoPagOuHistorico()
        {
            if (this.ScrollHistorico.Visibility == Visibility.Collapsed)
            {
                this.LblHistorico.Text = "Faturas em Aberto";
                this.LblImpressao.Text = "Imprimir Pagamentos";
                this.BtnPagar.Visibility = System.Windows.Visibility.Collapsed;

                this.BtnTodos.Visibility = System.Windows.Visibility.Collapsed;
                this.ScrollFaturas.Visibility = System.Windows.Visibility.Collapsed;
                this.lblQtdSel.Visibility = System.Windows.Visibility.Collapsed;
                this.lblVlrSel.Visibility = System.Windows.Visibility.Collapsed;
                this.txtQtdSelec.Visibility = System.Windows.Visibility.Collapsed;
                this.txtVSelec.Visibility = System.Windows.Visibility.Collapsed;

                // Showing the history hides the payment and selection controls and swaps the count
                // and value fields to their payment versions.
                this.ScrollHistorico.Visibility = System.Windows.Visibility.Visible;
                this.txtQtdPagamentos.Visibility = System.Windows.Visibility.Visible;
                this.txtQtdFaturas.Visibility = System.Windows.Visibility.Collapsed;
                this.txtVPago.Visibility = System.Windows.Visibility.Visible;
                this.txtVAberto.Visibility = System.Windows.Visibility.Collapsed;

            }
            else
            {
                this.LblHistorico.Text = "Histórico de Pagamentos";
                this.LblImpressao.Text = "Imprimir Faturas";
                this.BtnPagar.Visibility = System.Windows.Visibility.Visible;

                this.BtnTodos.Visibility = System.Windows.Visibility.Visible;
                this.ScrollFaturas.Visibility = System.Windows.Visibility.Visible;
                this.lblQtdSel.Visibility = System.Windows.Visibility.Visible;
                this.lblVlrSel.Visibility = System.Windows.Visibility.Visible;
                this.txtQtdSelec.Visibility = System.Windows.Visibility.Visible;
                this.txtVSelec.Visibility = System.Windows.Visibility.Visible;

                this.ScrollHistorico.Visibility = System.Windows.Visibility.Collapsed;
                this.txtQtdPagamentos.Visibility = System.Windows.Visibility.Collapsed;
                this.txtQtdFaturas.Visibility = System.Windows.Visibility.Visible;
                this.txtVPago.Visibility = System.Windows.Visibility.Collapsed;
                this.txtVAberto.Visibility = System.Windows.Visibility.Visible;
            }
        }
        /// <summary>
        /// Starts reversing one received payment. It logs the payment, validates two logins, copies
        /// the data into xCancelamento, and then either lists payment forms or asks for the reason
        /// for the reversal.
        /// </summary>
        private void CancelarPagamento(Guid? xIdFinPag, int xIdPag, string xDescPag, DateTime xDPag, string xNumDoc, string xHistorico, decimal xVPago, string xUsuario)
        {
            #region Responsável pelo cancelamento de pagamento
            try
            {
                Configuracoes.MostrarCarregando("Cancelamento de Pagamentos", "Realizando cancelamento da Fatura.", null, false);

                // Each logged line goes to the BaixaContasCarteira_Estorno log, one line per
                // field, followed by a separator line.
                Log.SalvarLog("BaixaContasCarteira_Estorno", "Cancelando Pagamento - Estorno");
                Log.SalvarLog("BaixaContasCarteira_Estorno", "IdFinPag: " + xIdFinPag.ToString());
                Log.SalvarLog("BaixaContasCarteira_Estorno", "Id Pagamento: " + xIdPag.ToString());
                Log.SalvarLog("BaixaContasCarteira_Estorno", "Descr Pagamento: " + xDescPag.ToString());
                Log.SalvarLog("BaixaContasCarteira_Estorno", "Data Pagamento: " + xDPag.ToString());
                Log.SalvarLog("BaixaContasCarteira_Estorno", "Nro Documento: " + xNumDoc.ToString());
                Log.SalvarLog("BaixaContasCarteira_Estorno", "Valor Pago: " + xVPago.ToString());
                Log.SalvarLog("BaixaContasCarteira_Estorno", "--------------------------------------------------------");

                // The first login must hold the delete-payment permission. The second is checked
                // against permission 540132. A null from either check ends the method quietly, and
                // the finally block hides the loading screen.
                int? xIdLogin = ValidaPermissao((int)CodPermissoes.DeletarpagamentoFinanceiroV4, "Confirme seu Login para cancelar o Pagamento", false);
                if (xIdLogin == null) return;
                int? xIdLoginVendedor = ValidaPermissao(540132, "Confirme seu Login para Inserir um Movimento", false);
                if (xIdLoginVendedor == null) return;

                // xCancelamento is shared state read later by
                // Registro_RetornoSelecaoPagamentoEstorno. It must be fully filled before either
                // branch below starts.
                xCancelamento.DescPag = xDescPag;
                xCancelamento.DPag = xDPag;
                xCancelamento.Historico = xHistorico;
                xCancelamento.IdFinPag = xIdFinPag;
                xCancelamento.IdLogin = xIdLogin;
                xCancelamento.IdLogin2 = xIdLoginVendedor;
                xCancelamento.IdPag = xIdPag;
                xCancelamento.NumDoc = xNumDoc;
                xCancelamento.Usuario = xUsuario;
                xCancelamento.VPago = xVPago;

                if (Configuracoes.EstornoFidelidadeOutrasFPags)
                {
                    // With EstornoFidelidadeOutrasFPags on, the payment forms are listed so that
                    // another one can be chosen for the reversal.
                    this.Registro_Preencher_FormaPags();
                }
                else // Montar Motivo
                {
                    // The dialog has a Voltar button, a confirm button and a text box. Voltar
                    // returns "COMMAND_EXIT". Otherwise the returned text is used as the reason,
                    // and the original payment form is kept.
                    string xVl = Configuracoes.MostrarMensagem("Estorno de Faturas", "Digite o Motivo do estorno da Fatura Selecionada.",
                        Mensagem.TpMensagem.Vazio, new string[] { "COMMAND_EXIT-Voltar", "Confirmar Cancelamento", "TextBox" });
                    if (xVl == "COMMAND_EXIT") return;

                    Registro_RetornoSelecaoPagamentoEstorno(xCancelamento.IdPag, xCancelamento.DescPag, xVl);
                }

            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Cancelamento de Pagamentos", "Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
            #endregion
        }
        /// <summary>
        /// Finishes the reversal with the chosen payment form and reason. It updates xCancelamento
        /// and sends the work to the cash or TEF reversal.
        /// </summary>
        private void Registro_RetornoSelecaoPagamentoEstorno(int xIdFPag, string xDescPag, string xMotivo)
        {
            try
            {
                // Validates reversal rights starting from the second login collected in
                // CancelarPagamento. A result of 0 is turned into UnauthorizedAccessException,
                // which the handler below reports as a missing permission.
                int xIdLogin = Registro_ValidarPermissoesParaEstornoDePagamentos(xCancelamento.IdLogin2.ToInt());
                if (xIdLogin == 0)
                    throw new UnauthorizedAccessException();

                Configuracoes.MostrarCarregando("Cancelamento de Pagamentos", "Realizando cancelamento da Fatura.", null, false);

                //Atualizando o Id da FormaPag
                xCancelamento.IdPag = xIdFPag;
                //Obtendo a descricao da formapag
                xCancelamento.DescPag = xDescPag;
                //Atualizando o motivo do estorno
                xCancelamento.Historico = "Motivo: " + xMotivo;

                //Verificar tipo de operação
                int? xTpPg = Registro_VerificarTransacao(xIdFPag);//0-Dinheiro, 1-Tef
                // Registro_VerificarTransacao gives 0 for cash and 1 for TEF. Any other value,
                // null included, only shows a "not allowed" message.
                switch (xTpPg)
                {
                    case 0: //DINHEIRO
                        // The cash reversal receives both the login that authorized the
                        // cancellation and the login returned by the reversal permission check.
                        EstornarPagamentoDinheiro(xCancelamento.IdFinPag, xCancelamento.IdPag, xCancelamento.DescPag, xCancelamento.Historico, xCancelamento.VPago, xCancelamento.IdLogin, xIdLogin);
                        break;
                    case 1: //TEF
                        // The TEF reversal receives only the payment id and the reason text.
                        EstornarPagamentoTEF(xCancelamento.IdFinPag, xCancelamento.Historico);
                        break;
                    default:
                        Configuracoes.MostrarMensagem("Cancelamento de Pagamentos", "Tipo de Operacão não Liberado para essa Fatura.", Mensagem.TpMensagem.Erro);
                        break;
                }
            }
            catch (UnauthorizedAccessException unEx)
            {
                Configuracoes.MostrarMensagem("Cancelamento de Pagamentos", "O Usuário atual não tem as permissões necessárias para o cancelamento dos pagamentos." + "\nMotivo: " + unEx.Message, Mensagem.TpMensagem.Erro);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Cancelamento de Pagamentos", "Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }
        /// <summary>
        /// Returns the login allowed to reverse. In online fidelity mode, the cancelling login must
        /// first hold DeletarpagamentoFinanceiroV4. The reversing login must hold
        /// EstornoDeValoresMovimentados. Each missing permission prompts for another login until it
        /// is granted, and a null answer from a prompt throws UnauthorizedAccessException.
        /// </summary>
        private int Registro_ValidarPermissoesParaEstornoDePagamentos(int xIdLogin)
        {
            try
            {
                Configuracoes.MostrarCarregando("Validando Permissões", "Verificando permissões do usuário para estorno de movimentações...");

                // A login of 0 is rejected before any permission call is made.
                if (xIdLogin == 0)
                    throw new UnauthorizedAccessException("O usuário não foi informado.");

                string RetWS = string.Empty;
                bool? IsSupervisor = false;

                // IsSupervisor is set to true only right before a return. The loop therefore ends
                // either by returning a login or by an exception.
                while (!IsSupervisor.Value)
                {
                    // Every pass of the loop starts again from the original login. Logins picked
                    // in an earlier, rejected pass are discarded.
                    int xIdLoginEstorno = xIdLogin, xIdLoginCancelamento = xIdLogin;

                    if (Configuracoes.FidelidadeOnline)
                    {
                        Configuracoes.MostrarCarregando("Validando Permissões", "Verificando permissões do usuário para cancelar pagamentos na retaguarda...");

                        Configuracoes.ValidarPermissao((int)CodPermissoes.DeletarpagamentoFinanceiroV4, false, Configuracoes.Login_Master, xIdLoginCancelamento, string.Empty, out RetWS);
                        // The web-service answer is converted to int and then to bool. While the
                        // result is false, the user is asked for a login that holds the
                        // permission.
                        while (!Converte.CBool(Converte.CInt(RetWS)))
                        {
                            int xSolicitarLogin = Configuracoes.ValidarPermissao((int)CodPermissoes.DeletarpagamentoFinanceiroV4, true, Configuracoes.Login_Master, xIdLoginCancelamento, "Permissão para cancelar pagamentos na retaguarda.", out RetWS);
                            if (RetWS == null)
                            {
                                throw new UnauthorizedAccessException("O usuário não tem permissão para cancelar pagamentos na retaguarda.");
                            }

                            // On a grant, the login typed in the prompt replaces the cancelling
                            // login.
                            if (Converte.CBool(Converte.CInt(RetWS)))
                                xIdLoginCancelamento = xSolicitarLogin;
                        }
                    }

                    Configuracoes.ValidarPermissao((int)CodPermissoes.EstornoDeValoresMovimentados, false, Configuracoes.Login_Master, xIdLoginEstorno, string.Empty, out RetWS);
                    while (!Converte.CBool(Converte.CInt(RetWS)))
                    {
                        Configuracoes.MostrarCarregando("Validando Permissões", "Verificando permissões do usuário para estorno da movimentação...");

                        int xSolicitarLogin = Configuracoes.ValidarPermissao((int)CodPermissoes.EstornoDeValoresMovimentados, true, Configuracoes.Login_Master, xIdLoginEstorno, "Permissão para estornar receitas recebidas no pdv.", out RetWS);
                        if (RetWS == null)
                        {
                            throw new UnauthorizedAccessException("O usuário não tem permissão para realizar o estorno solicitado.");
                        }

                        // On a grant, the login typed in the prompt becomes the reversing login.
                        if (Converte.CBool(Converte.CInt(RetWS)))
                            xIdLoginEstorno = xSolicitarLogin;
                    }


                    // In online mode, a reversing login that differs from the cancelling one must
                    // also hold the delete permission. For example, if login 5 lacks reversal
                    // rights and supervisor 9 logs in, then 9 is checked for delete rights. If 9
                    // has them, 9 is returned. If not, a warning is shown and the loop repeats.
                    if (Configuracoes.FidelidadeOnline && xIdLoginEstorno != xIdLoginCancelamento)
                    {
                        Configuracoes.ValidarPermissao((int)CodPermissoes.DeletarpagamentoFinanceiroV4, false, Configuracoes.Login_Master, xIdLoginEstorno, string.Empty, out RetWS);
                        if (Converte.CBool(Converte.CInt(RetWS)))
                        {
                            IsSupervisor = true;
                            return xIdLogin = xIdLoginEstorno;
                        }

                        Configuracoes.MostrarMensagem("Cancelamento de Pagamentos", "O Supervisor informado para realizar o estorno não tem permissão \npara cancelar pagamentos no Financeiro na Retaguarda.\nVerifique as permissões e tente novamente.", Mensagem.TpMensagem.Alerta);
                    }
                    else
                    {
                        // When the logins match, or in offline mode, the reversing login is
                        // returned directly.
                        IsSupervisor = true;
                        return xIdLoginEstorno;
                    }
                }

                return 0;
            }
            catch (UnauthorizedAccessException)
            {
                // Both handlers rethrow with throw, so the caller receives the original exception
                // and stack trace.
                throw;
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Reports whether a reversal was already recorded for the given value id. It looks for a
        /// session-value movement whose XmlAdic root is named "Estorno" and whose IdOrigem child
        /// converts to a Guid equal to idValor.
        /// </summary>
        private bool ValidarEstornoRealizado(Guid? idValor)
        {
            List<Classe.code.clMovimentacao.Movimentacao_Sessao_Valor.fn_tbMovSessoesValores> lstRetornoConsulta = RetornarMovSessoesValores();
            var result = lstRetornoConsulta.Where(x => x.XmlAdic != null && x.XmlAdic.Name.LocalName.Equals("Estorno") && x.XmlAdic.Element("IdOrigem").Value.ToGuid() == idValor).ToList();

            // Any matching entry gives true. No match gives false.
            if (result.Count() == 0)
                return false;
            else
                return true;
        }
    }
}
