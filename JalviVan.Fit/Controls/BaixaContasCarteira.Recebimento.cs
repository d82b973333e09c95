/*
 * Handles the card (TEF) and reversal steps of receiving invoice payments in this user control,
 * and builds and wires its confirmation panels. The constructor creates one clTef and one
 * CancelamentoTEF and subscribes to their events, so it must run before any charge or reversal
 * starts. Confirmation handlers first fill FaturasParaBaixar and PagamentosParaRealizar and then
 * call Registro_IniciarBaixaFaturas, which reads those lists. After payment, the grouped or single
 * finalizer saves the payment to the back office, records a session movement, and then prints the
 * receipt on the UI thread. The control's Tag holds whichever panel is open, and xCancelamento
 * holds the pending reversal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Models;
using static JalviVan.Fit.Classe.code.clPagamento;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento;
using ValroLin.Fit.Modelos;
using static JalviVan.Fit.Code.Configuracoes;
using static TorleRix.Util.Converte;
using static TorleRix.Util.Log;

namespace JalviVan.Fit.Controls
{
    public partial class BaixaContasCarteira : UserControl
    {
        #region Pagamento Cartao

        #region Faturar TEF

        /// <summary>
        /// Chooses between two ways of starting a charge. The file-exchange path receives only the
        /// total, the number of installments, the module and the acquiring network. All the other
        /// arguments are used only by the library path.
        /// </summary>
        private void Registro_Faturar_TEF(int xIdPag, string xDescrPag, int xQParc, string xNumDoc, string xHistorico, DateTime xDataPag, decimal xVTotal, decimal xMulta, decimal xJuros, decimal xValorFaturas, int xIdResponsavel, int xIdOperador, XElement xXmlFinanceiro, int xTpMod, string xRedeCredenciadora, string xDocCliente)
        {
            // The file-exchange methods (clTef.ComunicacaoArquivo) run on a new thread so the UI
            // thread is not held while it waits for the terminal. Every other method goes through
            // the library path.
            if (tef.ComunicacaoArquivo)
            {
                new Thread(() =>
                {
                    Registro_Faturar_TEF_Arquivo(xVTotal, xQParc, xTpMod, xRedeCredenciadora);
                }).Start();
            }
            else
            {
                Registro_Faturar_TEF_DLL(xIdPag, xDescrPag, xQParc, xNumDoc, xHistorico, xDataPag, xVTotal, xMulta, xJuros, xValorFaturas, xIdResponsavel, xIdOperador, xXmlFinanceiro, xTpMod, xRedeCredenciadora, xDocCliente);
            }
        }

        private void Registro_Faturar_TEF_DLL(int xIdPag, string xDescrPag, int xQParc, string xNumDoc, string xHistorico, DateTime xDataPag, decimal xVTotal, decimal xMulta, decimal xJuros, decimal xValorFaturas, int xIdResponsavel, int xIdOperador, XElement xXmlFinanceiro, int xTpMod, string xRedeCredenciadora, string xDocCliente)
        {
            try
            {
                // The overlay is shown before the charge starts. tef.PermiteAborto() decides
                // whether the operator is offered an abort option.
                ToggleTelaTEF(true, "Iniciando Comunicação", tef.PermiteAborto());

                // The payment data travels to clTef as one session object. The module type and the
                // acquiring network are not part of it; they are passed separately to FaturarTEF
                // together with SiTEF_TpModuloRecebimento.
                DadosSessaoValores DadosSessao = new DadosSessaoValores()
                {
                    IdPag = xIdPag,
                    DescrPag = xDescrPag,
                    NumDoc = xNumDoc,
                    Historico = xHistorico,
                    DataPag = xDataPag,
                    QParc = xQParc,
                    VTotal = xVTotal,
                    Multa = xMulta,
                    Juros = xJuros,
                    ValorFaturas = xValorFaturas,
                    IdResponsavel = xIdResponsavel,
                    IdOperador = xIdOperador,
                    XmlFinanceiro = xXmlFinanceiro,
                    Doc = xDocCliente
                };

                // The method returns nothing itself. The clTef instance behind this call has its
                // finish, status and save-return events subscribed in the constructor.
                tef.FaturarTEF(DadosSessao, xTpMod, xRedeCredenciadora, SiTEF_TpModuloRecebimento);
            }
            catch (Exception ex)
            {
                // If the transaction cannot be started, the overlay is hidden and xRetornoTEF is
                // filled with code 1 and the exception text. The xRetTef copy carries the same
                // code and text, and releases the thread waiting for it.
                ToggleTelaTEF(false, "Iniciando Comunicação");
                xRetornoTEF.xRetNumero = 1;
                xRetornoTEF.xRetTexto = ex.Message;
                xRetornoTEF.xRetTef = new Fatura_Tefs
                {
                    RetTexto = ex.Message,
                    RetNumero = 1
                };
            }
        }

        /// <summary>
        /// Writes a TEF transaction result onto the existing Fatura_Tefs record identified by
        /// IdFaturaTef. It reloads that record, overwrites the authorization, receipt, card and
        /// status fields, saves, and returns the reloaded object. If the save fails, it throws with
        /// the storage message so the caller never gets a failed record.
        /// </summary>
        private Fatura_Tefs Registro_GravarTef(DadosRetornoTransacao retornoTransacao)
        {
            Fatura_Tefs xTef = new Fatura_Tefs()
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                IdFaturaTef = retornoTransacao.IdFaturaTef
            };

            // This first lookup loads the stored record, so any field not assigned below keeps its
            // stored value when Registro_Salvar runs.
            xTef.Registro_LocalizarID();

            // Every record written here gets TpTransacao 1, and its operator message is cleared.
            xTef.TpTransacao = 1;
            xTef.TpComando = (int)retornoTransacao.TipoComunicacao;
            xTef.IdTef = retornoTransacao.Identificacao;
            xTef.CodNSU = retornoTransacao.NSU;
            xTef.CodAut = retornoTransacao.CodigoAutorizacao;
            xTef.DRetorno = retornoTransacao.DataAutorizacao;
            xTef.CodControle = retornoTransacao.CodigoControle;
            xTef.MsgOperador = string.Empty;
            xTef.ViaCliente = retornoTransacao.ReciboCliente;
            xTef.ViaEstabelecimento = retornoTransacao.ReciboEstabelecimento;
            xTef.TpConfirmacao = retornoTransacao.StatusConf;
            xTef.NumCartao = retornoTransacao.NumeroCartao;
            xTef.Bandeira = CString(retornoTransacao.Bandeira);
            // The whole return XML is kept as text, so retornoTransacao.Xml must be present at
            // this point.
            xTef.ArqRetorno = retornoTransacao.Xml.ToString();
            xTef.Rede = retornoTransacao.Rede;
            xTef.Financiamento = retornoTransacao.Financiamento;
            // The enum status and communication type (set above) are stored as their integer
            // values.
            xTef.IndStatus = (int)retornoTransacao.statusTransacao;

            xTef.Registro_Salvar();

            // RetNumero 1 is the failure code. The charge catch block above uses the same code.
            if (xTef.RetNumero == 1)
            {
                throw new Exception("Não foi possível gravar o TEF. Detalhe: " + xTef.RetTexto);
            }

            // The record is reloaded after saving so the returned object reflects what was stored.
            xTef.Registro_LocalizarID();

            return xTef;
        }

        #endregion Faturar TEF
        #region Estorno TEF

        /// <summary>
        /// Closes the reversal panel and puts Tag back to the loyalty lookup border. It then
        /// continues the reversal with the payment method and reason chosen on the panel.
        /// </summary>
        private void ConfirmacaoEstornoCarteira_OnConfirmarEstorno(int xIdFormaPag, string xFormaPag, string xMotivo)
        {
            ConfirmacaoEstornoCarteira.Visibility = Visibility.Collapsed;
            Tag = BrdConsultarFidelidade;

            Registro_RetornoSelecaoPagamentoEstorno(xIdFormaPag, xFormaPag, xMotivo);
        }

        private void ConfirmacaoEstornoCarteira_OnCancelar()
        {
            // Resetting the tuple to default leaves no pending reversal for the next attempt.
            xCancelamento = default;

            ConfirmacaoEstornoCarteira.Visibility = Visibility.Collapsed;
            Tag = BrdConsultarFidelidade;
        }

        public void Registro_Preencher_FormaPags()
        {
            try
            {
                // xCancelamento must already be set, because its second item feeds the panel. The
                // panel becomes visible before Registro_Inicial runs, so it stays visible if that
                // call throws. The error is only written to the "_Estorno" log.
                ConfirmacaoEstornoCarteira.Visibility = Visibility.Visible;
                ConfirmacaoEstornoCarteira.Registro_Inicial(xCancelamento.Item2);

                // Tag tracks the open panel. The confirm and cancel handlers above put it back to
                // BrdConsultarFidelidade.
                Tag = ConfirmacaoEstornoCarteira;
            }
            catch (Exception ex)
            {
                TorleRix.Util.Log.SalvarLog(nameof(BaixaContasCarteira) + "_Estorno", "Erro ao preencher formas de pagamento. Motivo: " + ex.Message);
            }
        }

        #endregion Estorno TEF
        #endregion Pagamento Cartao
        #region Funções TECLADO

        private void ConfirmacaoEstornoCarteira_OnTecladoVirtual(int xTpTeclado)
        {
            // Passes the keyboard type from the reversal panel up to this control's subscriber.
            // Nothing happens when there is no subscriber.
            if (OnTecladoVirtual != null)
                OnTecladoVirtual(xTpTeclado);
        }

        private void ConfirmacaoValoresContasCarteira_OnTecladoVirtual(int xTpTeclado)
        {
            // Same forwarding as the reversal panel, for both value-confirmation panels.
            if(OnTecladoVirtual != null)
                OnTecladoVirtual(xTpTeclado);
        }

        #endregion Funções TECLADO
        #region Inicializar configurações e Elementos
        /// <summary>
        /// Inicializar o User Control de baixas
        /// </summary>
        public BaixaContasCarteira()
        {
            // Must run first so that the named panels and images used below exist.
            InitializeComponent();

            // Both images take the tertiary theme color when they load.
            ImgVoltar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgDescAcresc.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;

            Cor_PDV.InicializarCores(this);

            // The first panel and the V2 panel share the cancel and keyboard handlers. They differ
            // only in confirm: the first reports one payment's values, while V2 reports ready-made
            // invoice and payment lists.
            ConfirmacaoValoresContasCarteira.OnConfirmarVenda += new ConfirmacaoValoresContasCarteira.ConfirmarVendas(ConfirmacaoValoresContasCarteira_OnConfirmarVenda);
            ConfirmacaoValoresContasCarteira.OnCancelar += new ConfirmacaoValoresContasCarteira.Cancelar(ConfirmacaoValoresContasCarteira_OnCancelar);
            ConfirmacaoValoresContasCarteira.OnTecladoVirtual += new ConfirmacaoValoresContasCarteira.TecladoVirtual(ConfirmacaoValoresContasCarteira_OnTecladoVirtual);

            ConfirmacaoValoresContasCarteira_V2.OnConfirmarVenda += new ConfirmacaoValoresContasCarteira_V2.ConfirmarVendas(ConfirmacaoValoresContasCarteira_V2_OnConfirmarVenda);
            ConfirmacaoValoresContasCarteira_V2.OnCancelar += new ConfirmacaoValoresContasCarteira_V2.Cancelar(ConfirmacaoValoresContasCarteira_OnCancelar);
            ConfirmacaoValoresContasCarteira_V2.OnTecladoVirtual += new ConfirmacaoValoresContasCarteira_V2.TecladoVirtual(ConfirmacaoValoresContasCarteira_OnTecladoVirtual);

            ConfirmacaoEstornoCarteira.OnCancelar += new ConfirmacaoEstornoCarteira.Cancelar(ConfirmacaoEstornoCarteira_OnCancelar);
            ConfirmacaoEstornoCarteira.OnConfirmarEstorno += new ConfirmacaoEstornoCarteira.ConfirmarEstorno(ConfirmacaoEstornoCarteira_OnConfirmarEstorno);
            ConfirmacaoEstornoCarteira.OnTecladoVirtual += ConfirmacaoEstornoCarteira_OnTecladoVirtual;

            // One charge object and one reversal object exist per control. Both report status
            // through TEF_OnStatus, so the same status display serves charges and reversals.
            tef = new clTef();
            tef.OnFinalizouTransacao += TEF_OnFinalizouTransacao;
            tef.OnStatusTEFAlterado += TEF_OnStatus;
            tef.OnGravarRetornoTransacao += TEF_OnGravarRetornoTransacao;

            estorno = new CancelamentoTEF();
            estorno.OnFinalizouTransacao += Estorno_OnFinalizouTransacao;
            estorno.OnGravarRetorno += Estorno_OnGravarRetornoTransacao;
            estorno.OnStatusTEFAlterado += TEF_OnStatus;
            estorno.OnApresentarS2Pay += Estorno_OnApresentarS2Pay;

            // The loading flag is cleared only after all handlers are wired.
            xCarregandoTela = false;
        }
        #endregion Inicializar configurações e Elementos
        #region Funções Extras

        #region Recebe de faturas

        /// <summary>
        /// Fechar as telas de confirmação de valores
        /// </summary>
        private void ConfirmacaoValoresContasCarteira_OnCancelar()
        {
            // Both confirmation panels are hidden whichever one was open, and Tag is cleared
            // rather than set back to a border.
            ConfirmacaoValoresContasCarteira.Visibility = Visibility.Collapsed;
            ConfirmacaoValoresContasCarteira_V2.Visibility = Visibility.Collapsed;
            Tag = null;
        }

        private void ConfirmacaoValoresContasCarteira_V2_OnConfirmarVenda(List<BaixaFatura> xFaturas, List<BaixaPagamento> xPags)
        {
            // These two lists are the input Registro_IniciarBaixaFaturas reads, so they must be
            // assigned before it is called.
            FaturasParaBaixar = xFaturas;
            PagamentosParaRealizar = xPags;

            Registro_IniciarBaixaFaturas();
        }

        /// <summary>
        /// Finalizar a transação agrupada caso seja selecionado mais de um titulo para baixa em vários processos
        /// </summary>
        private void FinalizarTransacaoAgrupada(int? xIdLoginFinanceiro, int? xIdLoginSuprimento, List<BaixaFaturaAgrupado> xFaturas)
        {
            try
            {
                // Sends one fin element per grouped row under root/dups to the back office, which
                // answers with finPag elements. Each answer is matched back to the sent rows by
                // IdFin. A session movement and a receipt entry are then built from the first
                // matching row, and finally the receipt is printed and a success message is shown.
                XElement XmlConsulta = new XElement("root");

                XElement xElementos = new XElement("dups");
                XmlConsulta.Add(xElementos);

                foreach (var xFatGru in xFaturas)
                {
                    XElement xDup = new XElement("fin");
                    // Rows that share an IdFin produce fin elements with the same id. The matching
                    // below links every one of them to the same returned finPag.
                    xDup.Add(new XElement("id", xFatGru.IdFin));
                    xDup.Add(new XElement("IdFinPag", xFatGru.IdFinPag));
                    xDup.Add(new XElement("IdTef", xFatGru.IdTef));
                    xDup.Add(new XElement("IdPag", xFatGru.IdPag));
                    xDup.Add(new XElement("DescPag", xFatGru.DescPag));
                    xDup.Add(new XElement("DescLanc", xFatGru.DescLanc));
                    xDup.Add(new XElement("Valor", xFatGru.Valor));
                    xDup.Add(new XElement("Juros", xFatGru.Juros));
                    xDup.Add(new XElement("Multa", xFatGru.Multa));

                    xElementos.Add(xDup);
                }

                string xRetTexto = string.Empty;
                //Salvar os Pagamentos e receber os IDs de ContasPagar, ContasPagarPagamento
                XElement XPag = Registro_SalvarPagamentoRetaguardaAgrupada(xIdLoginFinanceiro, XmlConsulta, out xRetTexto);

                // A null answer means the save failed, and xRetTexto holds the reason.
                if (XPag == null) throw new Exception(xRetTexto);

                XElement xPags = new XElement("Pagamentos");

                foreach (XElement xItem in XPag.Elements("finPag"))
                {
                    //Salvar as movimentações de Suprimento
                    Guid? xIdFinPagAtual = Converte.ToGuid(xItem.Element("Id").Value);

                    Guid? xIdFinPag = Converte.ToGuid(xItem.Element("IdFinPag").Value);
                    string xInstrucoes = Converte.CString(xItem.Element("InstrucoesPagamento")?.Value);

                    // Every returned finPag must refer to an id that was sent. Otherwise the whole
                    // batch stops with an error before any later movement is written.
                    if (!XmlConsulta.Element("dups").Elements("fin").Any(cs => Converte.ToGuid(cs.Element("id").Value) == xIdFinPag))
                    {
                        throw new Exception("Erro de interpretação do retorno da Retaguarda. Detalhe: Registro de relacionamento não identificado.");
                    }

                    // Several rows can share one IdFin. Value, interest, fine, payment method, TEF
                    // id and group come from the first of them, while Registro_RetXmlFaturas
                    // receives all of them.
                    List<BaixaFaturaAgrupado> xFaturasAg = xFaturas.Where(cs => cs.IdFin == xIdFinPag).ToList();

                    int? xSeq;
                    // A null movement id means failure. The out sequence becomes the receipt's
                    // sequence number, and xRetTexto is overwritten on each pass.
                    if (Registro_SalvarMovSessaoValores(xIdLoginSuprimento, xIdLoginFinanceiro, Converte.ToDecimal(xFaturasAg.FirstOrDefault().Valor), Converte.ToInt(xFaturasAg.FirstOrDefault().IdPag), xIdFinPagAtual, xFaturasAg.FirstOrDefault().DescLanc, TpTransacao.Venda, xFaturasAg.FirstOrDefault().IdTef, Registro_RetXmlFaturas(xFaturasAg), xFaturasAg.FirstOrDefault().IdGrupoPag, out xSeq, out xRetTexto) == null)
                        throw new Exception(xRetTexto);

                    xPags.Add(Registro_RetXmlPagamentoComprovante(xIdFinPagAtual, xFaturasAg.FirstOrDefault().IdTef, Converte.ToInt(xFaturasAg.FirstOrDefault().IdPag), xFaturasAg.FirstOrDefault().DescPag, Converte.ToDecimal(xFaturasAg.FirstOrDefault().Valor), Converte.ToDecimal(xFaturasAg.FirstOrDefault().Juros), Converte.ToDecimal(xFaturasAg.FirstOrDefault().Multa), Converte.ToInt(xSeq), xFaturasAg.FirstOrDefault().DescLanc, xInstrucoes));
                }

                // Printing and messages are sent to the UI thread, so this method also works when
                // it is called from a worker thread.
                Dispatcher.Invoke(() =>
                {
                    ImpressaoComprovante(TpTransacao.Venda, xPags, Registro_RetXmlFaturas(xFaturas));
                });
                Dispatcher.Invoke(() =>
                {
                    // The text shown is whatever the last save call left in xRetTexto. That is the
                    // last movement's text, or the payment save's text when no finPag came back.
                    Configuracoes.MostrarMensagem("Receber Faturas", xRetTexto, Mensagem.TpMensagem.Sucesso); 
                }); 
            }
            catch (Exception ex)
            {
                throw ex;
            }   
        }

        /// <summary>
        /// Finalizar a transação de uma única fatura sem necessidade de agrupar registros da fatura
        /// </summary>
        /// <param name="xFaturas">Faturas pode ser qualquer uma para extrair os valores referente ao tef</param>
        private void FinalizarTransacaoUnica(int xIdPag, string xDescFormaPag, string xNumDoc, string xHistorico, decimal xValorTotal, decimal xValorDescAcres, decimal xJuros, int? xIdLoginFinanceiro, int? xIdLoginSuprimento, List<BaixaFaturaAgrupado> xFaturas, Guid? xIdFaturaTef)
        {
            try
            {
                // This XML holds only id, valor and juros per row, written in lowercase, unlike
                // the grouped form.
                XElement XmlFaturas = new XElement("root");
                XElement xElementos = new XElement("dups");
                XmlFaturas.Add(xElementos);

                foreach (var xFatGru in xFaturas)
                {
                    XElement xDup = new XElement("fin");
                    xDup.Add(new XElement("id", xFatGru.IdFin));
                    xDup.Add(new XElement("valor", xFatGru.Valor));
                    xDup.Add(new XElement("juros", xFatGru.Juros));

                    xElementos.Add(xDup);
                }

                string xRetTexto = string.Empty;
                
                //Salvar os Pagamentos e receber os IDs de ContasPagar, ContasPagarPagamento
                Guid? xIdPagFin = this.Registro_SalvarPagamentoRetaguarda(xIdPag, xNumDoc, xHistorico, xValorTotal - xValorDescAcres, xValorDescAcres, 0, xIdLoginFinanceiro, XmlFaturas, out xRetTexto);

                // A missing id means the save failed, with the reason in xRetTexto.
                if (!xIdPagFin.HasValue) throw new Exception(xRetTexto);

                int? xSeq;
                //Salvar as movimentações de Suprimento
                Guid? xIdMovCaixaAtual = this.Registro_SalvarMovSessaoValores(xIdLoginSuprimento, xIdLoginFinanceiro, xValorTotal, xIdPag, xIdPagFin, xHistorico, TpTransacao.Venda, xIdFaturaTef, Registro_RetXmlFaturas(xFaturas), null, out xSeq, out xRetTexto);

                if (!xIdMovCaixaAtual.HasValue) throw new Exception(xRetTexto);

                Dispatcher.Invoke(() =>
                {
                    // The discount or surcharge is passed in the receipt slot where the grouped
                    // flow passes the fine.
                    XElement xPags = new XElement("Pagamentos",
                        Registro_RetXmlPagamentoComprovante(xIdPagFin, xIdFaturaTef, xIdPag, xDescFormaPag, xValorTotal, xJuros, xValorDescAcres, Converte.ToInt(xSeq), xHistorico, string.Empty));

                    ImpressaoComprovante(TpTransacao.Venda, xPags, Registro_RetXmlFaturas(xFaturas));

                    Configuracoes.MostrarMensagem("Receber Faturas", xRetTexto, Mensagem.TpMensagem.Sucesso);
                });
                              
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Recebe a forma e o pagamento para ser pago as Faturas e encerrar a venda
        /// </summary>
        private void ConfirmacaoValoresContasCarteira_OnConfirmarVenda(int xIdFormaPag, string xDescFormaPag, string xNumDoc, string xHistorico, decimal xValorSuprimento, decimal xValorDescAcres, decimal xJuros, decimal xVTotal)
        {
            try
            {
                // The payment method record is loaded so its TpTransacao can be copied into the
                // payment entry.
                Pagamento_Dados xPag = new Pagamento_Dados()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdPag = xIdFormaPag
                };

                xPag.Registro_LocalizarID();

                // The first panel pays the currently selected invoices with a single payment built
                // from the confirmed values. It then follows the same baixa flow as V2.
                FaturasParaBaixar = FaturasSelecionadas;
                PagamentosParaRealizar = new List<BaixaPagamento>()
                {
                    new BaixaPagamento
                    {
                        IdFPag = xIdFormaPag,
                        DescFPag = xDescFormaPag,
                        TpTransacao = xPag.TpTransacao,
                        VTotal = xVTotal,
                        Valor = xValorSuprimento,
                        Historico = xHistorico,
                        NumDoc = xNumDoc,
                        VDescAcresc = xValorDescAcres,
                        VJuros = xJuros,
                    }
                };

                Registro_IniciarBaixaFaturas();
            }
            catch (Exception ex)
            {
                // Failures are shown to the operator as an alert and are not passed up to the
                // caller.
                Configuracoes.MostrarMensagem("Receber Faturas", "Erro ao realizar a baixa das Faturas. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }

        /// <summary>
        /// Trata as informações que serão utilizada para realizar os pagamentos de fatura ou recebimento de parcela crediario
        /// </summary>
        private (int xQParc, int xTpMod, string xRedeCredenciadora) Registro_RetornaPagamentoInfs(int xIdFormaPag, decimal xValor)
        {
            // Returns the number of installments, the module and the network for a payment method.
            // When ParcMax is 1, it uses 1 without asking. Otherwise it blocks on a UI-thread
            // dialog prefilled with "1". For example, with ParcMax 6, an answer of "3" gives 3,
            // while empty, "0" or "7" gives 0.
            Pagamento_Dados xPagDados = RetornarPagamentoDados(xIdFormaPag);
            int xQParc = 1;
            int? xTpMod = xPagDados?.TpMod;

            if (xPagDados.ParcMax == 1)
                xQParc = xPagDados.ParcMax;
            else
            {
                // Placeholder value, replaced by the dialog's answer.
                string xRet = "NAO_INFORMADO";
                this.Dispatcher.Invoke(() =>
                {
                    xRet = Configuracoes.MostrarMensagem("Parcelamento", "Informe a Quantidade de Parcelas para o pagamento de " + Configuracoes.RetornaValor(xValor, 2) + " - " + xPagDados.DescPag, Mensagem.TpMensagem.Pergunta, new string[] { "OK", "TextBox" }, "1", null, true);

                    if (string.IsNullOrEmpty(xRet) || Converte.ToInt(xRet) <= 0 || Converte.ToInt(xRet) > xPagDados.ParcMax)
                        xQParc = 0;
                    else
                        xQParc = Converte.ToInt(xRet);
                });
            }

            return (xQParc, xPagDados.TpMod, xPagDados.RedeCredenciadora);
        }
#endregion Recebe de faturas

#region Botões

        /// <summary>
        /// Cancelar pagamento de fatura antes de ficar pendente ou o recebimento do crediario
        /// </summary>
        private void btnCancelarPagamento_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button's Tag must be an object array with at least eight items in this
                // order: id, number, text, date, text, text, amount rounded to 2 places, text.
                var xTags = (sender as Button).Tag as object[];

                CancelarPagamento(Converte.ToGuid(xTags[0]), Converte.ToInt(xTags[1]), Converte.ParseString(xTags[2]),
                    Converte.ToDate(xTags[3], false), Converte.ParseString(xTags[4]), Converte.ParseString(xTags[5]), Converte.ToDecimal(xTags[6], 2), Converte.ParseString(xTags[7]));
            }
            catch (Exception ex)
            {
                // Any failure, including a malformed Tag, is only written to the daily log.
                SalvarLogDia(nameof(BaixaContasCarteira), "Cancelar pagamento: " + ex.Message);
            }
        }

        /// <summary>
        /// Controla o click do Botao pagar caso aconteca algum erro para dar continuidade.
        /// </summary>
        private void BtnPagar_Click(object sender, RoutedEventArgs e)
            => Registro_PagarFaturas();

        /// <summary>
        /// Evento para sair da janela de receber faturas na venda
        /// </summary>
        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            // Closing is left to whoever subscribed to OnFechar.
            if (OnFechar != null)
                OnFechar();
        }

        /// <summary>
        /// Seleciona uma fatura em aberto para baixa na data de vencimento do titulo
        /// </summary>
        private void btnSelecaoFatura_Click(object sender, RoutedEventArgs e)
        {
            // The selection state lives in the Tag of the second child image inside the button's
            // Grid. A value of 0 switches it to 1 with the filled check, and any other value
            // switches it to 0 with the empty check. After that, the selected invoice list is
            // rebuilt.
            if (Converte.ToInt(((Image)((Grid)((Button)sender).Content).Children[1]).Tag) == 0)
            {
                ((Image)((Grid)((Button)sender).Content).Children[1]).Tag = 1;
                ((Image)((Grid)((Button)sender).Content).Children[1]).Source = new BitmapImage(new Uri("pack://application:,,,/Images/CheckCheio.png"));
            }
            else
            {
                ((Image)((Grid)((Button)sender).Content).Children[1]).Tag = 0;
                ((Image)((Grid)((Button)sender).Content).Children[1]).Source = new BitmapImage(new Uri("pack://application:,,,/Images/CheckVazio.png"));
            }

            Registro_RetornaFaturaSelecionadas();
        }
        
        #region Filtros
        /// <summary>
        /// Botão Cancelar na geração da venda na tela de baixa Faturas
        /// </summary>
        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            // With loyalty authentication type 2, the modal view is switched instead of closing
            // the control.
            if (Configuracoes.TpAutenticacaoFidelidade == 2)
                MudarVisaoModal(false);
            else
                OnFechar?.Invoke();
        }

        /// <summary>
        /// Filtrar listagem de faturas por intervalo de datas e referencia
        /// </summary>
        private void BtnAplicar_Click(object sender, RoutedEventArgs e)
            => Registro_AplicarFiltro();
        #endregion
#endregion Botões

#endregion Funções Extras
    }
}
