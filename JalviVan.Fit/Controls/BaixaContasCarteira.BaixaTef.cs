/*
 * Settles open invoices from a set of payments. It first collects permission confirmations, then
 * runs a background worker. For each card payment the worker starts a TEF transaction and waits on
 * the shared xRetornoTEF result: the worker clears xRetTef and polls it, and the TEF callbacks or
 * the file-based sale fill in number and text and then set xRetTef, which releases the wait.
 * Approved payments are then matched to invoices, oldest due date first, and the rows are
 * finalised singly or grouped depending on Configuracoes.TipoBaixaFidelidade. The file also holds
 * the TEF and reversal callbacks, and ToggleTelaTEF, which moves every screen update onto the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Models;
using JalviVan.Fit.Service;
using TorleRix.Util;
using ValroLin.Fit;
using ValroLin.Fit.Modelos;
using static ValroLin.Fit.PayGo.CustomObjects;
using static ValroLin.Fit.Transacoes;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interação lógica para BaixaContasCarteira.xam
    /// </summary>
    public partial class BaixaContasCarteira : UserControl
    {
        #region Operacoes Gerais

        /// <summary>
        /// Runs on the UI thread up to the point where the worker thread is started. Cancelling any
        /// login confirmation ends the method before any payment is processed.
        /// </summary>
        private void Registro_IniciarBaixaFaturas()
        {
            ConfirmacaoValoresContasCarteira.Visibility = Visibility.Collapsed;
            ConfirmacaoValoresContasCarteira_V2.Visibility = Visibility.Collapsed;

            // The permission checks are chained. Each check gets the id returned by the previous
            // one, and a null result means the operator declined, so the method returns.
            var xIdMaster = ValidaPermissao(600506, "Confirme seu Login para Realizar o pagamento", false);
            if (!xIdMaster.HasValue)
                return;
            xIdMaster = ValidaPermissao(540132, "Confirme seu Login para Inserir um Movimento", false, xIdMaster);
            if (!xIdMaster.HasValue)
                return;

            // A payment counts as partial when Valor minus VDescAcresc is less than VTotal. For
            // example, VTotal 100, Valor 80 and VDescAcresc 0 gives 80 < 100, so permission 600513
            // is also required.
            if (PagamentosParaRealizar.Any(x => x.Valor - x.VDescAcresc < x.VTotal))
            {
                xIdMaster = ValidaPermissao(600513, "Confirme seu Login para Pagamentos Parciais", false, xIdMaster);
                if (!xIdMaster.HasValue)
                    return;
            }

            // A negative VDescAcresc is a discount. Valor 90 with VDescAcresc -10 settles 100 of
            // invoices, and it needs permission 600514.
            if (PagamentosParaRealizar.Any(x => x.VDescAcresc < 0))
            {
                xIdMaster = ValidaPermissao(600514, "Confirme seu Login para Pagamentos com Desconto", false,
                    xIdMaster);
                if (!xIdMaster.HasValue)
                    return;
            }

            ConfirmacaoValoresContasCarteira.Visibility = Visibility.Collapsed;
            // The worker blocks while it polls for TEF results, so it runs off the UI thread.
            // Screen changes and dialogs from the worker go through ToggleTelaTEF or
            // Dispatcher.Invoke.
            var xThread = new Thread(() =>
            {
                try
                {
                    ToggleTelaTEF(true, "Iniciando Verificação dos Pagamentos", false, "Processando Pagamentos");
                    Thread.Sleep(300);
                    int index = 0;
                    // Only payments with TpTransacao 1 go through the TEF terminal. The others
                    // keep their values and go straight to invoice allocation.
                    foreach (var pag in PagamentosParaRealizar.Where(x => x.TpTransacao == 1))
                    {
                        index++;
                        // Retry loop for a single payment: continue repeats the same payment, and
                        // the break at the end moves on to the next one.
                        while (true)
                        {
                            ToggleTelaTEF(true, "Iniciando Transação TEF", false,
                                "Processando Pagamento\n" + index.ToString() + " de " +
                                PagamentosParaRealizar.Where(x => x.TpTransacao == 1).Count().ToString()
                                + " - " + Configuracoes.Moeda + " " + pag.Valor.ToString("F2") + " - " + pag.DescFPag);
                            (int xQParc, int xTpMod, string xRede) = Registro_RetornaPagamentoInfs(pag.IdFPag, pag.Valor);
                            // An instalment count of 0 means the installment data could not be
                            // resolved. If the operator declines to retry, the payment is zeroed,
                            // as a failed or cancelled card payment is.
                            if (xQParc == 0)
                            {
                                // Dispatcher.Invoke waits until the operator answers, so
                                // tentaNovamente is already set when it is read below.
                                var tentaNovamente = false;

                                Dispatcher.Invoke(() =>
                                {
                                    if (Configuracoes.MostrarMensagem("Parcelamento",
                                            "Não foi possível identificar o parcelamento da forma de pagamento '" +
                                            pag.DescFPag + "'. Deseja tentar novamente?",
                                            Mensagem.TpMensagem.Pergunta) == "Sim")
                                    {
                                        tentaNovamente = true;
                                    }
                                });
                                if (tentaNovamente)
                                    continue;
                                pag.VTotal = 0;
                                pag.Valor = 0;
                                pag.VDescAcresc = 0;
                                pag.VJuros = 0;
                            }
                            else
                            {
                                // Resets the shared result before the call. A null xRetTef is what
                                // the loop below waits on, and number 1 with its text stays as the
                                // failure result unless a callback overwrites it.
                                xRetornoTEF.xRetTef = null;
                                xRetornoTEF.xRetNumero = 1;
                                xRetornoTEF.xRetTexto = "Transação não Realizada";
                                Registro_Faturar_TEF(pag.IdFPag, pag.DescFPag, xQParc.ToInt(), pag.NumDoc, pag.Historico,
                                    DateTime.Now, pag.Valor, pag.VDescAcresc, pag.VJuros, pag.Valor, xIdMaster.Value,
                                    xIdMaster.Value, null, xTpMod, xRede, DocCliente);
                                // Polls every 200 ms with no timeout. It ends only when
                                // TEF_OnFinalizouTransacao or Registro_Faturar_TEF_Arquivo assigns
                                // xRetTef, and both assign it after number and text.
                                while (xRetornoTEF.xRetTef == null)
                                {
                                    Thread.Sleep(200);
                                }

                                if (xRetornoTEF.xRetNumero != 0)
                                {
                                    // Code -2491 is handled as a cancellation by the user. No
                                    // retry is offered and a status message stays on screen for
                                    // two seconds before the payment is zeroed.
                                    if (xRetornoTEF.xRetNumero != -2491)
                                    {
                                        var xResultado = Dispatcher.Invoke(() =>
                                        {
                                            return Configuracoes.MostrarMensagem("Transação TEF",
                                                "Não foi possível efetuar a transação." +
                                                (!string.IsNullOrWhiteSpace(xRetornoTEF.xRetTexto)
                                                    ? "Detalhe: " + xRetornoTEF.xRetTexto
                                                    : string.Empty) + "\n\nDeseja tentar novamente?",
                                                Mensagem.TpMensagem.Pergunta);
                                        });
                                        if (xResultado == "Sim")
                                            continue;
                                    }
                                    else
                                    {
                                        ToggleTelaTEF(true, "Transação Cancelada pelo usuário", false);
                                        Thread.Sleep(2000);
                                    }

                                    // Setting Valor to 0 leaves this payment out of the allocation
                                    // below, which takes only payments with Valor > 0.
                                    pag.VTotal = 0;
                                    pag.Valor = 0;
                                    pag.VDescAcresc = 0;
                                    pag.VJuros = 0;
                                }
                                else
                                {
                                    // Keeps the approved TEF record so its IdFaturaTef is written
                                    // on every invoice row this payment settles.
                                    pag.Tef = xRetornoTEF.xRetTef;
                                }
                            }

                            break;
                        }
                    }

                    ToggleTelaTEF(true, "Iniciando Baixa dos Registros", false, "Processando Pagamentos");


                    #region Faturamento baixa

                    // Works on a new list, so removing settled invoices here does not remove them
                    // from FaturasParaBaixar.
                    var faturas = FaturasParaBaixar.ToArray().ToList();
                    List<BaixaFaturaAgrupado> xFaturasBaixadas = new List<BaixaFaturaAgrupado>();
                    // Payments are spent in order of descending TpTransacao, then descending
                    // Valor. Each payment takes invoices from whatever the payments before it
                    // left.
                    foreach (var pagamento in PagamentosParaRealizar.Where(x => x.Valor > 0).OrderByDescending(x => x.TpTransacao).ThenByDescending(x => x.Valor))
                    {
                        var xLstFatAgrupados = new List<BaixaFaturaAgrupado>();
                        // One group id per payment, shared by all the invoice rows that payment
                        // settles.
                        Guid idGrupoPag = Guid.NewGuid();
                        // The amount to cover is Valor - VDescAcresc, so a discount enlarges it.
                        // The loop stops once the rows reach that amount or no invoices remain.
                        while (xLstFatAgrupados.Sum(x => x.Valor) < pagamento.Valor - pagamento.VDescAcresc)
                        {
                            // Takes the invoice with the earliest due date, and among equal dates
                            // the smaller value.
                            var xFatPendente = faturas.OrderBy(x => x.DVenc).ThenBy(x => x.Valor).FirstOrDefault();
                            // Runs out of invoices. Any part of the payment still uncovered is
                            // left unallocated.
                            if (xFatPendente == null)
                                break;
                            var xTotalBaixar = pagamento.Valor - pagamento.VDescAcresc -
                                               xLstFatAgrupados.Sum(x => x.Valor);
                            // A whole invoice fits. For a payment of 150 and invoices of 100 (due
                            // first) and 80, the 100 is settled in full and removed, leaving 50 to
                            // cover.
                            if (xFatPendente.Valor <= xTotalBaixar)
                            {
                                xLstFatAgrupados.Add(new BaixaFaturaAgrupado()
                                {
                                    IdFin = xFatPendente.IdFin,
                                    IdFinPag = Guid.NewGuid(),
                                    IdGrupoPag = idGrupoPag,
                                    IdPag = pagamento.IdFPag,
                                    DescPag = pagamento.DescFPag,
                                    NumDocumento = xFatPendente.NumDocumento,
                                    Cliente = xFatPendente.Cliente,
                                    NParc = xFatPendente.NParc,
                                    DVenc = xFatPendente.DVenc,
                                    IdTef = pagamento?.Tef?.IdFaturaTef,
                                    DescLanc = xFatPendente.Descricao,
                                    Valor = xFatPendente.Valor,
                                    Juros = xFatPendente.Juros,
                                    Multa = xFatPendente.VDesc * -1,
                                    InfAdicionais = pagamento.NumDoc
                                });
                                faturas.Remove(xFatPendente);
                            }
                            else
                            {
                                // Partial settlement. Continuing the example, 50 of the 80 invoice
                                // is settled and 30 stays in the list. This row takes all of the
                                // invoice's interest and discount, and the remainder is left with
                                // zero interest and discount.
                                var xJuros = xFatPendente.Juros;
                                var xMulta = xFatPendente.VDesc;
                                xLstFatAgrupados.Add(new BaixaFaturaAgrupado()
                                {
                                    IdFin = xFatPendente.IdFin,
                                    IdFinPag = Guid.NewGuid(),
                                    IdPag = pagamento.IdFPag,
                                    IdGrupoPag = idGrupoPag,
                                    DescPag = pagamento.DescFPag,
                                    NumDocumento = xFatPendente.NumDocumento,
                                    Cliente = xFatPendente.Cliente,
                                    NParc = xFatPendente.NParc,
                                    DVenc = xFatPendente.DVenc,
                                    IdTef = pagamento?.Tef?.IdFaturaTef,
                                    DescLanc = xFatPendente.Descricao,
                                    Valor = xTotalBaixar,
                                    Juros = xJuros,
                                    Multa = xMulta * -1,

                                });
                                xFatPendente.Valor = xFatPendente.Valor - xTotalBaixar;
                                xFatPendente.Juros = xFatPendente.Juros - xJuros;
                                xFatPendente.VDesc = xFatPendente.VDesc - xMulta;

                            }
                        }

                        // Adds this payment's rows to the combined list passed to the finalisation
                        // step.
                        xFaturasBaixadas.AddRange(xLstFatAgrupados.ToArray());
                    }

                    try
                    {
                        // Nothing was allocated, for example because every card payment failed or
                        // was cancelled. Only a message is shown and nothing is finalised.
                        if (xFaturasBaixadas.Count == 0)
                        {
                            Dispatcher.Invoke(() =>
                            {
                                Configuracoes.MostrarMensagem("Receber Faturas", "Nenhum pagamento aprovado foi encontrado.", Mensagem.TpMensagem.Sucesso);
                            });
                        }
                        else
                        {
                            // With TipoBaixaFidelidade 0, all rows are finalised as one
                            // transaction. It takes the form, description, document, history,
                            // amounts and TEF id of the first entry in PagamentosParaRealizar,
                            // whether or not that entry was zeroed.
                            if (Configuracoes.TipoBaixaFidelidade == 0)
                            {
                                FinalizarTransacaoUnica(
                                    PagamentosParaRealizar.FirstOrDefault().IdFPag,
                                    PagamentosParaRealizar.FirstOrDefault().DescFPag,
                                    PagamentosParaRealizar.FirstOrDefault().NumDoc,
                                    PagamentosParaRealizar.FirstOrDefault().Historico,
                                    PagamentosParaRealizar.FirstOrDefault().Valor,
                                    PagamentosParaRealizar.FirstOrDefault().VDescAcresc,
                                    PagamentosParaRealizar.FirstOrDefault().VJuros,
                                    xIdMaster,
                                    xIdMaster,
                                    xFaturasBaixadas,
                                    PagamentosParaRealizar.FirstOrDefault().Tef?.IdFaturaTef
                                    );

                            }
                            else
                            {
                                // Any other TipoBaixaFidelidade value finalises the rows grouped,
                                // using only the allocated rows and the confirming login.
                                FinalizarTransacaoAgrupada(
                                    xIdMaster,
                                    xIdMaster,
                                    xFaturasBaixadas);
                            }
                        }


                    }
                    catch (Exception ex)
                    {
                        // A finalisation error is reported here and the worker continues to the
                        // cleanup below.
                        Dispatcher.Invoke(() =>
                        {
                            Configuracoes.MostrarMensagem("Receber Faturas",
                                "Erro ao realizar a baixa dos Registros. Detalhe: " + ex.Message,
                                Mensagem.TpMensagem.Sucesso);
                        });
                    }

                    #endregion


                    // Final cleanup on the UI thread. Tag is cleared because ToggleTelaTEF set it
                    // to the transaction grid, then the list is refreshed and the TEF screen is
                    // hidden.
                    Dispatcher.Invoke(() =>
                    {
                        Tag = null;
                        ToggleTelaTEF(true, "Finalizando. Por favor aguarde...");
                        Registro_AplicarFiltro();
                        ToggleTelaTEF(false);
                    });
                }
                catch (Exception ex)
                {
                    // Catches failures in the TEF phase or allocation. It hides the screen, clears
                    // Tag and shows the error.
                    Dispatcher.Invoke(() =>
                    {
                        ToggleTelaTEF(false);
                        Tag = null;
                        Configuracoes.MostrarMensagem("Receber Faturas",
                            "Erro ao realizar a baixa das Faturas. Detalhe: " + ex.Message,
                            Mensagem.TpMensagem.Alerta);
                    });
                }
            });
            xThread.Start();
        }


        #region Interfaces

        /// <summary>
        /// Applies its changes synchronously on the UI thread through Dispatcher.Invoke, so the
        /// worker can call it. A null xPermiteCancelamento leaves the cancel button as it is, and a
        /// null xTitulo leaves the title. Hiding the grid does not reset Tag, so callers clear it
        /// themselves.
        /// </summary>
        private void ToggleTelaTEF(bool mostraTelaTef, string xTexto = "Iniciando Comunicação",
            bool? xPermiteCancelamento = null, string xTitulo = null)
        {
            Dispatcher.Invoke(() =>
            {
                if (xPermiteCancelamento != null)
                    BtCancelarTransacaoAtual.Visibility = xPermiteCancelamento.Value
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                if (xTitulo != null)
                    lblTitulo.Text = xTitulo;
                if (mostraTelaTef)
                {
                    GridTransacao.Visibility = Visibility.Visible;
                    lblStatus.Text = xTexto;
                    Tag = GridTransacao;
                }
                else
                {
                    GridTransacao.Visibility = Visibility.Collapsed;
                }
            });
        }

        #endregion


        #region Operacoes TEF

        private void Estorno_OnApresentarS2Pay(Guid? xIdFaturaPag, int xTpTransacao, string QrCode = null,
            DateTime? Date = null)
        {

            Configuracoes.MostrarMensagem("Estorno Não Implementado", "O Estorno da Operação selecionada não foi Implementado.", Mensagem.TpMensagem.Erro);
        }

        /// <summary>
        /// Reversal completion handler. The screen updates are queued with BeginInvoke, so they may
        /// run after the rest of this method. It hides the grid, raises OnEmTransacao(false) and
        /// shows the cancel button again.
        /// </summary>
        private void Estorno_OnFinalizouTransacao(int xRetNumero, string xRetTexto, Guid? xIdFaturaTef)
        {
            Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    GridTransacao.Visibility = Visibility.Collapsed;
                    OnEmTransacao?.Invoke(false);
                    BtCancelarTransacaoAtual.Visibility = Visibility.Visible;
                }));
           
            // A nonzero code or a missing TEF id is treated as a failed reversal, and the detail
            // text is appended only when present. On success the list is refreshed and the loading
            // indicator is hidden, with no message.
            if (xRetNumero != 0 || !xIdFaturaTef.HasValue)
            {
                Dispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        Configuracoes.MostrarMensagem("Estornar Operação",
                            "Erro ao estornar a Operação selecionada." +
                            (!string.IsNullOrEmpty(xRetTexto) ? " Detalhe: " + xRetTexto : ""),
                            Mensagem.TpMensagem.Erro);
                    }));
            }
            else
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    Registro_AplicarFiltro();
                    Configuracoes.OcultarCarregando();
                }));
        }

        /// <summary>
        /// Passes the TEF id from the returned data to FinalizarEstornoTEF to complete the reversal
        /// record.
        /// </summary>
        private void Estorno_OnGravarRetornoTransacao(DadosRetornoTransacao dadosRetorno)
        {
            FinalizarEstornoTEF(dadosRetorno.IdFaturaTef);
        }
        
        /// <summary>
        /// Shows the terminal's status text on the TEF screen and leaves the cancel button and
        /// title unchanged.
        /// </summary>
        private void TEF_OnStatus(string mensagem)
        {
            ToggleTelaTEF(true, mensagem);
        }

        /// <summary>
        /// Ignores the data. The TEF record is saved in TEF_OnFinalizouTransacao through
        /// Registro_GravarTef.
        /// </summary>
        private void TEF_OnGravarRetornoTransacao(DadosRetornoTransacao dadosRetorno)
        {
            return;
        }

        /// <summary>
        /// Sale completion handler. It sets the shared result that the worker thread is polling.
        /// </summary>
        private void TEF_OnFinalizouTransacao(Fatura_Tefs xtef, int xRetNumero, string xRetTexto,
            DadosRetornoTransacao retornoTransacao, List<PW_Parameter> retornoParametros)
        {
            // Number and text are stored first. Assigning xRetTef, at the end of either branch,
            // releases the worker's wait, so the worker must find these already in place.
            xRetornoTEF.xRetNumero = xRetNumero;
            xRetornoTEF.xRetTexto = xRetTexto;

            // Code -2599 or a positive pending count leads to reconciling pending transactions.
            // The pending count is read through ?., so a null retornoTransacao does not enter on
            // that condition.
            if (xRetNumero == -2599 || retornoTransacao?.QuantidadeTransacoesPendentes > 0)
            {
                var clTef = new Fatura_Tefs()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja
                };
                var xLstTef = clTef.VerificaIntegridadeTef();
                // If any stored TEF has IndStatus 3, each of those is confirmed with the terminal
                // and then reloaded and saved with IndStatus 1. The cancel path below is skipped.
                if (xLstTef.FindAll(x => x.IndStatus == 3).Count > 0)
                {
                    foreach (var xtefPendente in xLstTef.FindAll(x => x.IndStatus == 3))
                    {
                        tef.ConfirmarTransacaoPendente(xtefPendente.NumeroTef.ToString(),
                            xtefPendente.DataTransacao, retornoParametros);
                        clTef.IdFaturaTef = xtefPendente.IdFaturaTef;
                        clTef.Registro_LocalizarID();
                        clTef.IndStatus = 1;
                        clTef.Registro_Salvar();
                    }
                }
                else
                {
                    // Otherwise the open transaction is cancelled with an empty number. Then every
                    // stored TEF with IndStatus 0 and every open transaction listed in
                    // retornoTransacao is cancelled.
                    tef.CancelarTransacaoPendente(string.Empty, DateTime.Now, retornoParametros);
                    if (xLstTef.FindAll(x => x.IndStatus == 0).Count > 0)
                    {
                        foreach (var xtefPendente in xLstTef.FindAll(x => x.IndStatus == 0))
                        {
                            tef.CancelarTransacaoPendente(xtefPendente.NumeroTef.ToString(),
                                xtefPendente.DataTransacao, retornoParametros);
                        }
                    }

                    // The count falls back to 0 for a null retornoTransacao, so the arrays are not
                    // read. Date and time are joined and parsed exactly as "yyyyMMdd HHmmss" with
                    // the invariant culture, and a value in any other format throws.
                    for (int i = 0; i < (retornoTransacao?.QuantidadeTransacoesPendentes ?? 0); i++)
                    {
                        tef.CancelarTransacaoPendente(retornoTransacao.CupomTransacoesAbertas[i],
                            DateTime.ParseExact(
                                retornoTransacao.DataTransacoesAbertas[i] + " " + retornoTransacao.HoraTransacoesAbertas[i],
                                "yyyyMMdd HHmmss",
                                System.Globalization.CultureInfo.InvariantCulture), retornoParametros);
                    }
                }

                xRetornoTEF.xRetTef = Registro_GravarTef(retornoTransacao);
            }
            else
            {
                // A success code together with XML return data marks the transaction as confirmed
                // before it is saved.
                if (xRetNumero == 0 && retornoTransacao != null && retornoTransacao.Xml != null)
                {
                    retornoTransacao.StatusConf = 1;
                    retornoTransacao.statusTransacao = StatusTransacao.Confirmada;
                }
                else
                {
                    // Otherwise the TEF record passed in, if there is one, is deleted.
                    // Registro_GravarTef still runs with the returned data.
                    if (xtef != null)
                    {
                        xtef.Registro_Deletar();
                    }
                }
                xRetornoTEF.xRetTef = Registro_GravarTef(retornoTransacao);
            }
        }

        /// <summary>
        /// File-based TEF sale. The result goes into xRetornoTEF rather than being returned, and
        /// errors are not thrown to the caller but turned into a failure result in the catch.
        /// </summary>
        private void Registro_Faturar_TEF_Arquivo(decimal xVTotal, int xQParc, int xTpMod, string xRedeCredenciadora)
        {
            try
            {
                ToggleTelaTEF(true, "Realizando Transação TEF", false);

                string xMsgOperador;
                ResultadoComunicacao xResultadoComunicacao;
                ValroLin.Fit.Transacoes.Cartao xTpPag;
                Financiamento xTpParc = Financiamento.Parcelado_Pelo_Estabelecimento;
                // Mode 3 maps to credit, 4 to debit, and anything else to not informed.
                switch (xTpMod)
                {
                    case 3:
                        xTpPag = ValroLin.Fit.Transacoes.Cartao.Crédito;
                        break;
                    case 4:
                        xTpPag = ValroLin.Fit.Transacoes.Cartao.Débito;
                        break;
                    default:
                        xTpPag = ValroLin.Fit.Transacoes.Cartao.NÃOINFORMADO;
                        break;
                }

                // Financing starts as instalments by the merchant and becomes not informed when
                // more than one instalment is requested.
                if (xQParc > 1)
                {
                    xTpParc = Financiamento.NÃOINFORMADO;

                }

                // The request identifier is the current time as "ddMMHHmmss", ten digits. The
                // amount, network, instalment count, card type and financing come from the
                // parameters.
                var xStatus = tef.Registro_SolicitaVenda(
                    (int)Configuracoes.MetodoComunicacaoTef,
                    DateTime.Now.ToString("ddMMHHmmss"),
                    xVTotal,
                    xRedeCredenciadora,
                    xQParc,
                    xTpPag,
                    xTpParc,
                    out xResultadoComunicacao,
                    out _,
                    out xMsgOperador,
                    0,
                    0,
                    false,
                    false,
                    false,
                    0,
                    null);

                // A record is built and saved only when the communication result carries a Guid
                // IdTef.
                if (xResultadoComunicacao?.IdTef is Guid xg)
                {
                    // DRetorno adds separators after the second and fourth characters. Inserting
                    // at 4 before 2 keeps the first offset valid, so eight digits become
                    // XX/XX/XXXX and six time digits become XX:XX:XX, with the current time used
                    // if parsing fails. The customer receipt is formatted with the two header
                    // lines centred to the printer's column count, or 0 with no printer, and an
                    // empty card brand is stored as "Outros".
                    var xTef = new Fatura_Tefs
                    {
                        StringConexao = Configuracoes.StringConexao,
                        Id_Master = Configuracoes.Id_Master,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        IdFaturaTef = xResultadoComunicacao.IdTef,
                        TpTransacao = 1,
                        TpComando = xResultadoComunicacao.TpComunicacao.ToInt(),
                        IdTef = xResultadoComunicacao._001_Identificacao,
                        CodNSU = xResultadoComunicacao._012_NSU,
                        CodAut = xResultadoComunicacao._013_CodAut,
                        DRetorno = DateTime.TryParse(xResultadoComunicacao._022_dComp?.Insert(4, "/")?.Insert(2, "/") + " " + xResultadoComunicacao._023_hComp?.Insert(4, ":")?.Insert(2, ":"), out DateTime xd) ? xd : DateTime.Now,
                        CodControle = xResultadoComunicacao._027_codControle,
                        MsgOperador = xResultadoComunicacao._030_MsgOp,
                        ViaCliente = string.Format(Converte.ParseString(xResultadoComunicacao._713_viaCliente), Alinhamento.AlinhaCentro(Configuracoes.Cabecalho1, " ", clDispositivos.ImpressoraTermica?.ColunasEquipamento ?? 0), Funcoes.FormataDocumento(Alinhamento.AlinhaCentro(Configuracoes.Cabecalho2, " ", clDispositivos.ImpressoraTermica?.ColunasEquipamento ?? 0))),
                        ViaEstabelecimento = Converte.ParseString(xResultadoComunicacao._715_viaEstab),
                        TpConfirmacao = xResultadoComunicacao._729_statusConf,
                        NumCartao = xResultadoComunicacao._740_numCartao,
                        Bandeira = string.IsNullOrWhiteSpace(xResultadoComunicacao._742_bandeira) ? "Outros" : xResultadoComunicacao._742_bandeira,
                        IndStatus = (int)xResultadoComunicacao.IndStatusComunicacao,
                        Rede = xResultadoComunicacao._010_Rede,
                        Financiamento = xResultadoComunicacao._732_1_financiamento,
                        ArqRetorno = xResultadoComunicacao._arquivo,
                    };
                    xTef.Rede = xResultadoComunicacao._010_Rede;


                    // A RetNumero of 1 after saving is turned into an exception. The catch then
                    // reports it as a failed result.
                    xTef.Registro_Salvar();
                    if (xTef.RetNumero == 1)
                    {
                        throw new Exception("Não foi possível gravar o TEF. Detalhe: " + xMsgOperador);
                    }

                    // Reloads the saved record by its id before it is handed to the worker.
                    xTef.Registro_LocalizarID();

                    // Success result, with xRetTef set last so the waiting loop sees number and
                    // text already in place.
                    xRetornoTEF.xRetNumero = 0;
                    xRetornoTEF.xRetTexto = xTef.MsgOperador;
                    xRetornoTEF.xRetTef = xTef;
                }

                // A false status from the sale request throws even when a record was saved above,
                // and the catch then replaces the success result with a failure.
                if (!xStatus)
                {
                    throw new Exception("Não foi possível gravar o TEF. Detalhe: " + xMsgOperador);
                }
            }
            catch (Exception ex)
            {
                ToggleTelaTEF(false);

                xRetornoTEF.xRetNumero = 1;
                xRetornoTEF.xRetTexto = ex.Message;
                // A non-null placeholder carrying the error is assigned, so a loop waiting for
                // xRetTef to become non-null, like the one in Registro_IniciarBaixaFaturas, ends
                // and sees code 1.
                xRetornoTEF.xRetTef = new Fatura_Tefs
                {
                    RetTexto = ex.Message,
                    RetNumero = 1
                };
            }
        }

        #endregion

        #endregion
    }
}
