/*
 * Provides a screen for settling a customer's open credit invoices: it loads the customer's open
 * invoices and payment history from the back-office service, shows them as rows of buttons with
 * totals and available balance, and passes the invoices the user selects to a confirmation
 * control. Registro_Inicial resets the customer fields and either runs the search at once or opens
 * the filter step. Registro_PreencherFaturas fills XmlConsulta, the customer fields and both
 * grids, then calls Registro_ObterLimite, which reads balances from that same XmlConsulta.
 * Registro_RetornaFaturaSelecionadas rebuilds FaturasSelecionadas from the invoice buttons, and
 * Registro_PagarFaturas hands that list to one of two confirmation controls.
 */
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Models;
using TorleRix.WPF.Toolkit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using clTef = JalviVan.Fit.Code.clTef;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento;
using static JalviVan.Fit.Classe.code.clSync;
using System.Windows.Threading;
using TorleRix;
using static JalviVan.Fit.Classe.code.clCadastro;

namespace JalviVan.Fit.Controls
{
    public partial class BaixaContasCarteira : UserControl
    {
        /// <summary>
        /// Raised when the invoice lookup fails while TpAutenticacaoFidelidade is 2, so the caller
        /// can return to the card search screens.
        /// </summary>
        public event Fechar OnFechar;
        public event TecladoVirtual OnTecladoVirtual;
        public event EstornoOperacoesFinanceiras.EmTransacao OnEmTransacao;

        #region [ Propriedade ]
        /// <summary>
        /// Created with the control so that Clear, Count and Sum never run on null; it holds only
        /// the invoices read from the grid by the last call to Registro_RetornaFaturaSelecionadas.
        /// </summary>
        List<BaixaFatura> FaturasSelecionadas = new List<BaixaFatura>();
        List<BaixaFatura> FaturasParaBaixar;
        List<BaixaPagamento> PagamentosParaRealizar;
        int TpLancamento;
        /// <summary>
        /// Nullable, so the check "IdCliente &gt; 0" in Registro_Inicial is false when no id was
        /// given.
        /// </summary>
        int? IdCliente;
        string DocCliente, XNomeCliente, CartaoCliente;

        /// <summary>
        /// Last reply from Registro_RetornarFinanceiroAberto; Registro_ObterLimite reads
        /// cad_saldoAtual and cad_totalLimite from it, so it must be set before that method runs.
        /// </summary>
        XElement XmlConsulta;
        bool xCarregandoTela = true;
        clTef tef;
        Configuracoes.CancelamentoTEF estorno = null;

        /// <summary>
        /// Set together by Registro_ObterLimite: SaldoDevedor is the sum of open invoices, and
        /// SaldoDisponivel is either the value the server sends or ValorLimite minus that debt.
        /// </summary>
        decimal ValorLimite, SaldoDisponivel, SaldoDevedor;
        (Guid? IdFinPag, int IdPag, string DescPag, DateTime DPag, string NumDoc, string Historico, decimal VPago, string Usuario, int? IdLogin, int? IdLogin2) xCancelamento;
        (int xRetNumero, string xRetTexto, Fatura_Tefs xRetTef) xRetornoTEF;
        #endregion

        #region [ Registro ]
        /// <summary>
        /// Clears the customer fields first, so the check below sees only what this call's
        /// xDadosProc supplies and never a previous customer's id or document.
        /// </summary>
        public void Registro_Inicial(XElement xDadosProc, int xTpLancamento)
        {
            this.DocCliente = null;
            this.IdCliente = null;
            this.XNomeCliente = null;
            this.CartaoCliente = null;
            this.XmlConsulta = null;

            txtDataInicial.Text = string.Empty;
            txtDataFinal.Text = string.Empty;
            txtBuscaCartao.Text = string.Empty;
            // The card search filter is hidden only when TpAutenticacaoFidelidade is 2; every
            // other value shows it.
            grdFiltroCartao.Visibility = Configuracoes.TpAutenticacaoFidelidade != 2 ? Visibility.Visible : Visibility.Collapsed;
            RdTodos.IsChecked = true;
            // Calling the handler directly applies the "all" state even when RdTodos was already
            // checked, because in that case WPF raises no Checked event.
            RdCheck_Checked(null, null);

            //Tipo de lançamento a ser realizado:
            //0 - Lançamento unico selecionado pelo usuario
            //1 - Lançamento com todos do Caixa
            this.TpLancamento = xTpLancamento;

            //Dados do Processo:
            //-------------------------------------------------
            // Retornar o Xml Padrão
            // "ConsultarParcelamentoPrazo"
            // "BaixaContasCarteira"
            // "EstornarPagamentoCarteria"
            //-------------------------------------------------
            if (xDadosProc != null)
            {
                // xDadosProc must contain baixaContasCarteira/dadosCadastro with doc, razao and id
                // attributes; if any of them is missing this throws, and nothing in this method
                // catches it.
                this.DocCliente = xDadosProc.Element("baixaContasCarteira").Element("dadosCadastro").Attribute("doc").Value;
                this.XNomeCliente = xDadosProc.Element("baixaContasCarteira").Element("dadosCadastro").Attribute("razao").Value;
                this.IdCliente = Converte.ToInt(xDadosProc.Element("baixaContasCarteira").Element("dadosCadastro").Attribute("id").Value);
            }

            //Verifica se cliente foi selecionado.
            //Se sim, ele busca todas faturas em aberto e carrega na tela.
            //Se não, ele abre a tela de filtros.
            if (this.IdCliente > 0 || Converte.ParseString(this.DocCliente).Length > 0)
            {
                //Aciona o pesquisar Já carregando os dados pelo Cliente na tela.
                Registro_AplicarFiltro();
            }
            else
            {
                Registro_SelecionarFiltro();
            }
        }

        /// <summary>
        /// Resets every summary label to zero or a placeholder, so a failed lookup does not leave
        /// the figures of an earlier customer on screen.
        /// </summary>
        void Registro_LimparTelaPrincipal()
        {
            //Atualiza os Textos na Tela:
            TxtCliente.Text = "Nenhum Selecionado";
            lblTituloValor.Text = "";
            lblTituloDesc.Text = "Cliente Selecionado";

            lblLimite.Text = Configuracoes.RetornaValor(0, 2);
            txtQtdPagamentos.Text = "Nenhum";
            txtQtdFaturas.Text = "Nenhum";
            txtVAberto.Text = Configuracoes.RetornaValor(0, 2);
            txtVPago.Text = Configuracoes.RetornaValor(0, 2);
            txtQtdSelec.Text = " - ";
            txtVSelec.Text = Configuracoes.RetornaValor(0, 2);

            ScrollHistorico.Visibility = Visibility.Visible;
            TrocarVisualizacaoPagOuHistorico();
        }

        /// <summary>
        /// Runs the lookup for the current customer fields and the optional date range, then fills
        /// the invoice grid, the history grid and the totals.
        /// </summary>
        void Registro_PreencherFaturas(DateTime? xDInicial, DateTime? xDFinal)
        {
            try
            {
                Registro_LimparTelaPrincipal();
                // The loading overlay is hidden as soon as the remote call returns, and again in
                // finally, so it also closes when an exception is thrown.
                Configuracoes.MostrarCarregando("Localizando Pendentes", "Por favor aguarde enquanto localizamos as Faturas em Aberto", null, false);

                //Monta o Objeto da Classe clSync.cs:
                clSync.Retaguarda clR = new clSync.Retaguarda(Configuracoes.Chave, Configuracoes.Dominio, Configuracoes.WsRetaguarda) { Id_LojaMaster = Configuracoes.Id_Loja, Id_Master = Configuracoes.Id_Master, StringConexao = Configuracoes.StringConexao };

                //Retorna as Faturas em Aberto do Cliente:
                XmlConsulta = clR.Registro_RetornarFinanceiroAberto(this.TpLancamento, this.IdCliente, this.DocCliente, this.CartaoCliente, xDInicial, xDFinal, Configuracoes.Chave, Configuracoes.Id_Master);

                Configuracoes.OcultarCarregando();

                // Both a RetNumero of 1 and a null reply count as failure. The invoice grid then
                // shows a placeholder, and in card mode 2 the control asks to be closed.
                if (clR.RetNumero == 1 || XmlConsulta == null)
                {
                    Configuracoes.MostrarMensagem("Localizar Pendências", clR.RetTexto, Mensagem.TpMensagem.Erro);

                    GridExtensao.Limpar(GridScrollFaturas, "Nenhuma Fatura foi Localizada", GridExtensao.TpPadraoCor.Terciaria);

                    //Se foi informado um cartão incorreto, é esperado que volte às telas de busca por cartão.
                    if (Configuracoes.TpAutenticacaoFidelidade == 2) OnFechar?.Invoke();

                    return;
                }
                else MudarVisaoModal(false);

                //Atualiza os dados do Cliente encontrado:
                this.IdCliente = XmlConsulta.Element("cad_idCadastro")?.Value.ToIntNullable() ?? this.IdCliente;
                // Values from the reply replace the current ones only when their element exists;
                // for example, if cad_doc is absent, DocCliente keeps the value taken from
                // xDadosProc.
                XNomeCliente = XmlConsulta.Element("cad_xNome")?.Value ?? this.XNomeCliente;
                DocCliente = XmlConsulta.Element("cad_doc")?.Value ?? this.DocCliente;
                CartaoCliente = XmlConsulta.Element("cad_numCartao")?.Value ?? this.CartaoCliente;

                // The header shows the formatted document followed by " - name" when there is a
                // name, or only the name when the document formats to an empty string.
                if (Funcoes.FormataDocumento(DocCliente).Length > 0)
                    TxtCliente.Text = Funcoes.FormataDocumento(DocCliente) + (string.IsNullOrEmpty(XNomeCliente) ? "" : " - " + XNomeCliente);
                else
                    TxtCliente.Text = XNomeCliente;

                // With no card number, the title shows the document and name and the status border
                // is hidden; with a card, the card number is shown and the border appears.
                if (string.IsNullOrEmpty(CartaoCliente))
                {
                    lblTituloDesc.Text = "Documento e Razão Social";
                    lblTituloValor.Text = TxtCliente.Text;
                    bdStatusCli.Visibility = Visibility.Collapsed;
                }
                else
                {
                    lblTituloDesc.Text = "Cartão";
                    lblTituloValor.Text = CartaoCliente;
                    bdStatusCli.Visibility = Visibility.Visible;
                }

                //Atualiza Grid com os lançamentos em Aberto:
                ushort xPendentes = 0, xPagos = 0;
                // xVlTot adds up vRestante over all open invoices and becomes the debt passed to
                // Registro_ObterLimite; xVlPago adds up the history amounts.
                decimal xVlTot = 0, xVlPago = 0;

                //Verifica se foi trazido dados do Não Baixado:
                if (XmlConsulta.Element("cad_transacoes") != null && XmlConsulta.Element("cad_transacoes").Elements("retFinDados").Count() > 0)
                {
                    //Limpa os Controles da Tela:
                    GridExtensao.Limpar(GridScrollFaturas);
                    // Each retFinDados element adds a new row, and its button is placed at index
                    // Count - 1, which is the row just added.
                    foreach (XElement s in XmlConsulta.Element("cad_transacoes").Elements("retFinDados"))
                    {
                        //Atualiza os Dados da Tela:
                        RowDefinition xRowDef = new RowDefinition();
                        GridScrollFaturas.RowDefinitions.Add(xRowDef);

                        Guid? xIdFin = Converte.ToGuid(s.Attribute("idFin").Value);
                        string xNumDocumento = Converte.ParseString(s.Attribute("numDoc").Value);
                        string xDescLanc = Converte.ParseString(s.Attribute("descLanc").Value);
                        decimal xVRestante = Converte.ToDecimal(s.Attribute("vRestante"), 2);
                        decimal? xVJuros = s.Attribute("vJuros")?.ToDecimal(2);
                        string xNParc = s.Attribute("nParc")?.Value.ParseString();

                        Button xBtn = RetornaGridReg_Faturas(xIdFin, xNumDocumento, xDescLanc, xVRestante, xVJuros, xNParc, Converte.ToDate(s.Attribute("dVenc").Value), Converte.ToDate(s.Attribute("dEmi").Value));
                        GridScrollFaturas.Children.Add(xBtn);
                        Grid.SetRow(xBtn, GridScrollFaturas.RowDefinitions.Count - 1);
                        Grid.SetColumn(xBtn, 0);

                        xVlTot += Converte.ToDecimal(s.Attribute("vRestante"));
                        xPendentes++;
                    }

                    // Children[0] always exists here, because this branch runs only when at least
                    // one retFinDados element was found; the first button becomes the initial
                    // focus target.
                    GridScrollFaturas.Tag = GridScrollFaturas.Children[0];
                    Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollFaturas, GridScrollFaturas, GridScrollFaturas.Children[0] as Button, true, this);
                }
                else
                    GridExtensao.Limpar(GridScrollFaturas, "Nenhuma Fatura Localizada.", GridExtensao.TpPadraoCor.Terciaria);

                // Runs even when there are no invoices, in which case the debt passed in is 0.
                Registro_ObterLimite(xVlTot);

                //Atualiza os totais em Pendentes:
                switch (xPendentes)
                {
                    // Zero shows " - ", one uses the singular, and any other count uses the
                    // plural; for example, 3 gives "3 Faturas".
                    case 0: txtQtdFaturas.Text = " - "; break;
                    case 1: txtQtdFaturas.Text = "1 Fatura"; break;
                    default: txtQtdFaturas.Text = xPendentes.ToString() + " Faturas"; break;
                }

                //verifica se existe baixados retornado
                if (XmlConsulta.Element("cad_pagamentos") != null && XmlConsulta.Element("cad_pagamentos").Elements("retHistoricoPag").Count() > 0)
                {
                    //Limpa os Controles da Tela:
                    GridExtensao.Limpar(GridScrollHistorico);
                    // History rows are sorted by dPag with the newest first, so the first button,
                    // which becomes the focus target below, is the most recent payment.
                    foreach (XElement s in XmlConsulta?.Element("cad_pagamentos")?.Elements("retHistoricoPag")?.OrderByDescending(x => x.Attribute("dPag").Value.ToDate(false)))
                    {
                        //Atualiza os Dados da Tela:
                        RowDefinition xRowDef = new RowDefinition();
                        GridScrollHistorico.RowDefinitions.Add(xRowDef);

                        // Every history element needs idFinPag, idPag, descPag, dPag, numDoc,
                        // historico, vPago and usuario; a missing attribute throws and ends in the
                        // catch below, with the grids only partly filled.
                        Button xBtn = RetornaBtnGrid_Historico(s.Attribute("idFinPag").Value.ToGuid(), s.Attribute("idPag").Value.ToInt(), 
                            s.Attribute("descPag").Value.ParseString(), s.Attribute("dPag").Value.ToDate(false), s.Attribute("numDoc").Value.ParseString(), 
                            s.Attribute("historico").Value.ParseString(), Converte.ToDecimal(s.Attribute("vPago"), 2), s.Attribute("usuario").Value.ParseString());
                        GridScrollHistorico.Children.Add(xBtn);
                        Grid.SetRow(xBtn, GridScrollHistorico.RowDefinitions.Count - 1);
                        Grid.SetColumn(xBtn, 0);

                        xVlPago += Converte.ToDecimal(s.Attribute("vPago"));
                        xPagos++;
                    }

                    GridScrollHistorico.Tag = GridScrollHistorico.Children[0];
                    Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollHistorico, GridScrollHistorico, GridScrollHistorico.Children[0] as Button, true, this);
                }
                //Caso não retorne nada do xml, limpa os pagamentos na tela
                else
                {
                    GridExtensao.Limpar(GridScrollHistorico, "Nenhum Pagamento foi Localizado", GridExtensao.TpPadraoCor.Terciaria);
                }

                //Atualiza os totais em Pagos:
                switch (xPagos)
                {
                    case 0: txtQtdPagamentos.Text = " - "; break;
                    case 1: txtQtdPagamentos.Text = "1 Pagamento"; break;
                    default: txtQtdPagamentos.Text = xPagos.ToString() + " Pagamentos"; break;
                }

                //Atualiza os totais em Pagos:
                txtVPago.Text = Configuracoes.RetornaValor(xVlPago, 2);
            }
            catch (Exception xErro)
            {
                // Any failure during the lookup or while filling the grids is reported with the
                // exception message and not thrown again.
                Configuracoes.MostrarMensagem("Localizar Faturas2", "Houve um Erro ao Localizar as Faturas. Detalhe: " + xErro.Message, Mensagem.TpMensagem.Erro);
            } finally {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Online mode takes both balances from the server reply. Offline mode reads the credit
        /// limit locally and clamps the difference at zero: with a limit of 500 and a debt of 620,
        /// disp is -120 and becomes 0; with a debt of 120 it is 380.
        /// </summary>
        void Registro_ObterLimite(decimal xVlTot)
        {
            SaldoDevedor = xVlTot;
            if (Configuracoes.FidelidadeOnline)
            {
                SaldoDisponivel = XmlConsulta.Element("cad_saldoAtual").ToDecimal(2);
                ValorLimite = XmlConsulta.Element("cad_totalLimite").ToDecimal(2);
            }
            else
            {
                Cadastro_Dados c = new Cadastro_Dados() { StringConexao = Configuracoes.StringConexao };
                ValorLimite = c.Registro_ObterLimiteCredito(IdCliente.CInt());
                decimal disp = ValorLimite - SaldoDevedor;
                if (disp < 0) disp = 0;
                SaldoDisponivel = disp;
            }

            //Atualiza os totais em Faturas Abertas:
            txtVAberto.Text = Configuracoes.RetornaValor(SaldoDevedor, 2);
            // This label shows the available balance, not the total limit.
            lblLimite.Text = Configuracoes.RetornaValor(SaldoDisponivel, 2);
        }
        #endregion













        #region [ Retorno Xml ]
        /// <summary>
        /// Reads the selection back from each invoice button's visual children: the Image at index
        /// 1 with Tag 1 marks the button as selected, and the TextBlocks at indexes 0, 2, 3, 4, 5,
        /// 7 and 9 hold the id, document, description, due date (in its Tag), interest, value and
        /// installment.
        /// </summary>
        private void Registro_RetornaFaturaSelecionadas()
        {
            // Rebuilt from scratch each time, so invoices that were deselected are removed and
            // none are added twice.
            FaturasSelecionadas.Clear();

            //Busca as Faturas Informadas no Grid:
            foreach (Button xBtn in GridScrollFaturas.Children)
            {
                // A button whose content does not match this layout, or whose text fails to
                // convert, is skipped silently instead of stopping the scan.
                try
                {
                    //Verifica se o Botão está selecionado:
                    if (((Image)((Grid)xBtn.Content).Children[1]).Tag.CInt() == 1)
                        FaturasSelecionadas.Add(new BaixaFatura()
                        {
                            IdFin = (((TextBlock)((Grid)xBtn.Content).Children[0]).Text.CGuid()),
                            NumDocumento = (((TextBlock)((Grid)xBtn.Content).Children[2]).Text.CString()),
                            Descricao = (((TextBlock)((Grid)xBtn.Content).Children[3]).Text.CString()),
                            Cliente = (string.IsNullOrWhiteSpace(DocCliente) ? "" : DocCliente + " - ") + (string.IsNullOrWhiteSpace(XNomeCliente) ? "" : XNomeCliente),
                            DVenc = ((TextBlock)((Grid)xBtn.Content).Children[4]).Tag.CDate(false),
                            Valor = ((TextBlock)((Grid)xBtn.Content).Children[7]).Text.Replace(Configuracoes.Moeda, "").CDecimal(2),
                            Juros = ((TextBlock)((Grid)xBtn.Content).Children[5]).Text.Replace(Configuracoes.Moeda, "").CDecimal(2),
                            VDesc = 0,
                            NParc = ((TextBlock)((Grid)xBtn.Content).Children[9]).Text.CString()
                        }
                    );
                }
                catch { }
            }

            // The selected total adds up only Valor, not Juros; two selected invoices of 100.00
            // and 50.00 with 5.00 of interest show 150.00.
            txtVSelec.Text = Configuracoes.RetornaValor(FaturasSelecionadas.Sum(x => x.Valor), 2);

            switch (FaturasSelecionadas.Count)
            {
                case 0: txtQtdSelec.Text = " - "; break;
                case 1: txtQtdSelec.Text = "1 Fatura"; break;
                default: txtQtdSelec.Text = FaturasSelecionadas.Count.ToString() + " Faturas"; break;
            }
        }

        /// <summary>
        /// Builds a Faturas element with one Fatura per grouped invoice. Null text fields and a
        /// missing IdFin are written as empty strings, because XAttribute rejects a null value.
        /// </summary>
        XElement Registro_RetXmlFaturas(List<BaixaFaturaAgrupado> xFaturas)
        {
            XElement xElemBaixar = new XElement("Faturas",
                xFaturas.Select(s => new XElement("Fatura",
                    new XAttribute("IdFin", (!s.IdFin.HasValue ? "" : s.IdFin.ToString())),
                    new XAttribute("NumDocumento", (s.NumDocumento == null ? "" : s.NumDocumento)),
                    new XAttribute("InfAdicionais", (s.InfAdicionais == null ? "" : s.InfAdicionais)),
                    new XAttribute("Descricao", (s.DescLanc == null ? "" : s.DescLanc)),
                    new XAttribute("Cliente", (s.Cliente == null ? "" : s.Cliente)),
                    new XAttribute("NParc", (s.NParc == null ? "" : s.NParc.ToString())),
                    new XAttribute("DVenc", s.DVenc),
                    new XAttribute("Valor", s.Valor),
                    new XAttribute("Juros", s.Juros)
                ))
            );
            return xElemBaixar;
        }
        #endregion













        #region [ Registros ]

        /// <summary>
        /// Works on FaturasSelecionadas as it was at the last refresh; with an empty list it warns
        /// the user and opens no confirmation screen.
        /// </summary>
        void Registro_PagarFaturas()
        {
            if (FaturasSelecionadas.Count == 0)
            {
                Configuracoes.MostrarMensagem("Pagamento de Faturas", "Nenhuma Fatura foi selecionada para realizar o pagamento.", Mensagem.TpMensagem.Alerta);
                return;
            }

            //V3 da rota
            if (Configuracoes.TipoBaixaFidelidade == 0)
            {
                // A TipoBaixaFidelidade of 0 uses the first confirmation control, and any other
                // value uses the V2 one. Tag records which one is active, and both receive the
                // same list and launch type.
                Tag = ConfirmacaoValoresContasCarteira;
                ConfirmacaoValoresContasCarteira.Visibility = Visibility.Visible;
                ConfirmacaoValoresContasCarteira.Registro_Inicial(FaturasSelecionadas, this.TpLancamento);
            }
            else
                // V2 da rota
            {
                Tag = ConfirmacaoValoresContasCarteira_V2;
                ConfirmacaoValoresContasCarteira_V2.Visibility = Visibility.Visible;
                ConfirmacaoValoresContasCarteira_V2.Registro_Inicial(FaturasSelecionadas, this.TpLancamento);
            }
        }

        #endregion
    }
}
