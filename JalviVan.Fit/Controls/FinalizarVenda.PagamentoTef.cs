/*
 * Registers one payment on the sale-finalizing control and then hands it to the path its payment
 * form needs: TEF, a fidelity card, POS authorization, another integration, or a plain invoice
 * reload. Registro_Salvar_Pagamento checks the input, settles discount, surcharge and change, asks
 * for permissions and saves the row. Later TEF callbacks update the status label, record results
 * and reconcile pending transactions. They also delete payment rows whose transaction failed and
 * then reload the invoice. Those callbacks can arrive off the UI thread, so every screen change
 * goes through the Dispatcher. The control's Tag is pointed at whichever grid or control is being
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Integracoes;
using ValroLin.Fit;
using static ValroLin.Fit.PayGo.CustomObjects;
using Modelos = ValroLin.Fit.Modelos;
using static TorleRix.Util.Converte;
using static TorleRix.Util.Log;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for FinalizarVenda.xaml
    /// </summary>
    public partial class FinalizarVenda : UserControl
    {
        /// <summary>
        /// Returns the saved IdFaturaPag, or null when it stops early, when the save returns
        /// RetNumero 1, or when an exception occurs. If xPag is passed in, the validation and value
        /// block is skipped and that object is saved as it is. In the threaded TEF branch the id is
        /// returned without waiting for the transaction to end.
        /// </summary>
        private Guid? Registro_Salvar_Pagamento(clMovimentacao.Movimentacao_Pagamento xPag)
        {
            try
            {
                Log.SalvarLog("LogPagamento", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Iniciando Pagamento." + Environment.NewLine);

                Configuracoes.MostrarCarregando("Inserindo Pagamento", "Validando forma de pagamento e parcelamento Informado");

                // With no installment count chosen yet, the installment options are shown and
                // nothing is saved.
                var qtdparcela = qtdparc;

                if (qtdparcela <= 0)
                {
                    MostrarOpcaoParcelamento(IdPagamento, IdPlano);
                    return null;
                }

                Log.SalvarLog("LogPagamento", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Instanciando Classes" + Environment.NewLine);

                var xFPag = new clPagamento.Pagamento_Dados
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdPag = IdPagamento
                };

                // Loads the plan data into xFPag. Its TpMod, TpTransacao and RedeCredenciadora
                // decide every branch below.
                xFPag.Registro_LocalizarPagPlano(IdPlano);

                if (xPag == null)
                {
                    xPag = new clMovimentacao.Movimentacao_Pagamento
                    {
                        StringConexao = Configuracoes.StringConexao,
                        Id_Master = Configuracoes.Id_Master,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        IdPag = IdPagamento,
                        IdPlano = IdPlano
                    };

                    // When the helper reports an integration for this payment form, authentication
                    // must be in place before saving. Whenever ApiConfigurada is not true, the
                    // method returns null: after a Sim answer it restarts authentication with the
                    // QR code handler, and otherwise it shows an alert or stops.
                    if (S2PayHelper.ValidaIntegracaoTEF(S2PayHelper.ConverteFPagParaTEF(xFPag)))
                    {
                        var ApiS2Pay = S2PayHelper.RetornaImplementacaoInterface(S2PayHelper.ConverteFPagParaTEF(xFPag));

                        // The handler is attached before authentication starts, so a QR code
                        // raised during that call can be displayed.
                        xOnExibirQrCode += ApiS2Pay_OnApresentarQRCode;

                        var solicitarAutorizacao = ApiS2Pay.Registro_IniciarAutenticacao();

                        if (ApiS2Pay?.ApiConfigurada != true)
                        {
                            if (solicitarAutorizacao.Item2)
                            {
                                if (Configuracoes.MostrarMensagem(solicitarAutorizacao.Item3, solicitarAutorizacao.Item4, Mensagem.TpMensagem.Pergunta) == "Sim")
                                {
                                    Configuracoes.ApiMercadoLivre.Registro_IniciarAutenticacao(true);

                                    ApiS2Pay.Registro_IniciarAutenticacao(true, xOnExibirQrCode);

                                    return null;
                                }

                                return null;
                            }

                            Configuracoes.MostrarMensagem(solicitarAutorizacao.Item3, solicitarAutorizacao.Item4, Mensagem.TpMensagem.Alerta);

                            return null;
                        }
                    }

                    decimal? vDesc = null, vAcresc = null;

                    // Registro_ObterValorPagamento returns the typed amount and fills the discount
                    // and surcharge through the ref arguments.
                    var value = Registro_ObterValorPagamento(ref vDesc, ref vAcresc, false);

                    xPag.VAcresc = vAcresc;
                    xPag.VDesc = vDesc;

                    // A zero discount or surcharge that the user did not set is stored as null
                    // rather than 0.
                    if (!DefiniuAcrescimoUsuario && xPag.VAcresc == 0)
                        xPag.VAcresc = null;

                    if (!DefiniuDescUsuario && xPag.VDesc == 0)
                        xPag.VDesc = null;

                    // The amount may exceed ValorRestante only when TpMod is 1 or 2 and
                    // TpTransacao is 0. For example, with 50 remaining and 60 typed on TpMod 3,
                    // the user either accepts 50 or the method stops.
                    if ((xFPag.TpMod != 1 && xFPag.TpMod != 2 || xFPag.TpTransacao > 0) && value > this.ValorRestante)
                    {
                        if (Configuracoes.MostrarMensagem("Valor Inválido", "O valor digitado é maior do que o Valor Restante, isso não é permitido para a operação selecionada. Deseja ajustar o Valor Digitado Automaticamente?", Mensagem.TpMensagem.Pergunta) == "Sim")
                        {
                            value = this.ValorRestante;
                        }
                        else
                        {
                            return null;
                        }
                    }

                    Log.SalvarLog("LogPagamento", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Solicitando Opcoes de Pag" + Environment.NewLine);

                    // The first row of the returned table supplies the totals read below, so at
                    // least one row is needed.
                    var dtOpcoes = xPag.Registro_Retorna_Opcoes_Pagamento(IdFatura, value, xPag.VDesc, xPag.VAcresc, IdPagamento, IdPlano);

                    Log.SalvarLog("LogPagamento", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Retornado Opcoes de Pag" + Environment.NewLine);

                    xPag.VPago = value;
                    if (DefiniuDescUsuario)
                    {
                        // A user-set discount or surcharge is replaced by the total that the
                        // options query computed.
                        xPag.VDesc = CDecimal(dtOpcoes.Rows[0]["vTotDesc"]);
                    }
                    if (DefiniuAcrescimoUsuario)
                    {
                        xPag.VAcresc = CDecimal(dtOpcoes.Rows[0]["vTotAcresc"]);
                    }

                    // Change is vPagamento minus vBase, floored at zero. For example, 100 minus 85
                    // gives 15, while 80 minus 85 gives -5 and is stored as 0.
                    xPag.VTroco = CDecimal(dtOpcoes.Rows[0]["vPagamento"]) - CDecimal(dtOpcoes.Rows[0]["vBase"]);

                    if (xPag.VTroco < 0)
                    {
                        xPag.VTroco = 0;
                    }

                    var mensagem = string.Empty;

                    var tentars = false;

                    if (DefiniuDescUsuario)
                    {
                        Log.SalvarLog("LogPagamento", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Inicio de Teste de Permissao" + Environment.NewLine);
                        // This loops until the discount fits the permission returned, or until
                        // ValidarPermissao yields a null message, which cancels the payment.
                        // tentars is false on the first attempt and true on every retry.
                        while (true)
                        {
                            var idMaster = Configuracoes.ValidarPermissao(530107, tentars, Configuracoes.Login_Master, 0, "O Desconto supera a Permissão deste Usuário", out mensagem);

                            if (mensagem == null)
                            {
                                return null;
                            }

                            // The returned message is read as a percentage with four decimals.
                            var valorPermissao = CDecimal(mensagem, 4);

                            // The limit is a percentage of the sale before discounts. For example,
                            // with total 190, existing discount 10 and permission 10, the limit is
                            // 20. A new discount of 8 gives 18, which passes, while 12 gives 22
                            // and forces another attempt. A permission of -99999 passes whatever
                            // the amount.
                            var valorDesconto = ((this.ValorVendaTotal + this.ValorDescTotal) * valorPermissao) / 100;
                            if (!(valorDesconto < (xPag.VDesc + this.ValorDescTotal)) || valorPermissao == -99999)
                            {
                                // The id that ValidarPermissao returns is stored on the payment.
                                // The surcharge loop below overwrites it when both checks run.
                                xPag.Id_Master = idMaster;
                                break;
                            }

                            tentars = true;
                        }
                    }

                    if (DefiniuAcrescimoUsuario)
                    {
                        mensagem = string.Empty;

                        tentars = false;

                        while (true)
                        {
                            var idMaster = Configuracoes.ValidarPermissao(540114, tentars, Configuracoes.Login_Master, 0, "O Acréscimo de Valores não está habilitado para este Usuário", out mensagem);

                            if (mensagem == null)
                            {
                                return null;
                            }

                            // This retries only when the permission reads as 0 while the computed
                            // surcharge total is positive. Any other permission value accepts the
                            // surcharge.
                            if (!(CInt(mensagem) == 0 && CDecimal(dtOpcoes.Rows[0]["vTotAcresc"]) > 0 && DefiniuAcrescimoUsuario))
                            {
                                xPag.Id_Master = idMaster;
                                break;
                            }

                            tentars = true;
                        }
                    }

                    if (xPag.VTroco < 0)
                    {
                        xPag.VTroco = 0;
                    }

                    xPag.QParc = qtdparcela;

                    xPag.IdFatura = IdFatura;

                    Log.SalvarLog("LogPagamento", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Fim do Teste de Permissao" + Environment.NewLine);

                    // TpTransacao 5 is billed through Registro_Faturar_ZenlenexVale, and the
                    // method returns null without reaching the save below.
                    switch (xFPag.TpTransacao)
                    {
                        case 5:

                            Registro_Faturar_ZenlenexVale(xPag);

                            return null;
                    }
                }

                xPag.Registro_Salvar();

                Log.SalvarLog("LogPagamento", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Pagamento Salvo" + Environment.NewLine);

                // RetNumero 1 from the save means the message in RetTexto is shown and no id is
                // returned.
                if (xPag.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Pagamento", xPag.RetTexto, Mensagem.TpMensagem.Alerta);

                    return null;
                }
                else
                {
                    // AberturaGaveta 0 never opens the drawer, 1 opens it when TpMod is 1, 2 opens
                    // it when TpTransacao is 0, and any other value always opens it. An LstFpagEcf
                    // entry for this payment id overrides the result with its Item3.
                    var abrirGaveta = Configuracoes.AberturaGaveta != 0 && (Configuracoes.AberturaGaveta == 1 ? xFPag.TpMod == 1 : Configuracoes.AberturaGaveta == 2 ? xFPag.TpTransacao == 0 : true);
                    var dados = Configuracoes.LstFpagEcf.FirstOrDefault(x => x.Item1 == xFPag.IdPag);

                    abrirGaveta = dados?.Item3 ?? abrirGaveta;

                    if (abrirGaveta) Configuracoes.Registro_AbrirGaveta();

                    Log.SalvarLog("LogPagamento", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Localizar Pagamento" + Environment.NewLine);

                    // Reloads the saved record. Its IdFaturaPag feeds the TEF records below and is
                    // the value returned.
                    xPag.Registro_LocalizarID();

                    Log.SalvarLog("LogPagamento", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Validacao do TpTransacao" + Environment.NewLine);

                    switch (xFPag.TpTransacao)
                    {
                        case 1:

                            // Shows the transaction grid before billing starts. ToggleTelaTEF uses
                            // Dispatcher.Invoke, so the grid is visible before FaturarTEF runs.
                            ToggleTelaTEF(true);
                            // Communication methods outside the listed set run FaturarTEF on a new
                            // thread, with both cancel buttons hidden. The listed ones run it on
                            // the calling thread, with the abort button shown only when
                            // PermiteAborto allows it.
                            if (Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.PayGoDll && Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.Sitef && 
                                Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.SafrapayTef && Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.PagSeguro &&
                                Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.Aditum && Configuracoes.MetodoComunicacaoTef != Configuracoes.TpMetodoTef.PayTef)
                            {
                                BtCancelarTransacaoAtual.Visibility = Visibility.Hidden;
                                BtnCancelarTela.Visibility = Visibility.Hidden;
                                new System.Threading.Thread(() =>
                                {
                                    // The TEF record is built from the saved IdFaturaPag and then
                                    // loaded before being passed to FaturarTEF with the payment.
                                    var xtef = new clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs
                                    {
                                        StringConexao = Configuracoes.StringConexao,
                                        Id_Master = Configuracoes.Id_Master,
                                        Id_LojaMaster = Configuracoes.Id_Loja,
                                        IdFaturaPag = xPag.IdFaturaPag
                                    };

                                    xtef.Registro_LocalizarFaturaPag();

                                    tef.FaturarTEF(xPag, xtef, xFPag.TpMod, xFPag.RedeCredenciadora);
                                }
                                ).Start();
                            }
                            else
                            {
                                //Desabilita a tela		ou exibe		exibe o progress bar
                                MdlMostrarFPag.Visibility = Visibility.Hidden;
                                ScrollParcelamento.Visibility = Visibility.Hidden;

                                if (!tef.PermiteAborto())
                                {
                                    BtCancelarTransacaoAtual.Visibility = Visibility.Hidden;
                                }
                                else
                                {
                                    BtCancelarTransacaoAtual.Visibility = Visibility.Visible;
                                }

                                var cmb = new clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs
                                {
                                    StringConexao = Configuracoes.StringConexao,
                                    Id_Master = Configuracoes.Id_Master,
                                    Id_LojaMaster = Configuracoes.Id_Loja,
                                    IdFaturaPag = xPag.IdFaturaPag
                                };

                                cmb.Registro_LocalizarFaturaPag();

                                tef.FaturarTEF(xPag, cmb, xFPag.TpMod, xFPag.RedeCredenciadora);
                            }
                            break;

                        case 2:

                            // The fidelity path hands the saved payment to
                            // OnSolicitaDadosFidadelidade. The invoice is reloaded only when IdMov
                            // is set.
                            Tag = GridFinalizador;

                            OnSolicitaDadosFidadelidade?.Invoke(xPag);

                            if (IdMov != null) Registro_CarregarFatura();

                            break;

                        case 5:

                            break;

                        default:

                            // Forms without TEF or fidelity handling go first to the integration
                            // helper. Next come POS forms with TpMod 3 or 4 when authorization
                            // codes are required: these keep IdFaturaPagAtual for MostrarOpcaoPOS.
                            // Everything else goes back to the payment-entry grid and reloads the
                            // invoice.
                            if (S2PayHelper.ValidaIntegracaoTEF(S2PayHelper.ConverteFPagParaTEF(xFPag)))
                            {
                                Registro_Faturar_S2Pay(xPag, xFPag);
                            }
                            else if (Configuracoes.SolicitarCodAutorizacaoPOS && (xFPag.TpMod == 3 || xFPag.TpMod == 4))
                            {
                                IdFaturaPagAtual = xPag.IdFaturaPag;

                                MostrarOpcaoPOS();
                            }
                            else
                            {
                                Tag = GridInserirPag;

                                Registro_CarregarFatura();
                            }

                            break;
                    }

                    return xPag.IdFaturaPag;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with its full exception text and shown to the user, and
                // null is returned.
                Log.SalvarLog("LogPagamento", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Erro ao salvar pagamento: " + ex.ToString() + Environment.NewLine);

                Configuracoes.MostrarMensagem("Pagamento", "Não foi possível salvar o pagamento. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);

                return null;
            }
            finally
            {
                // The loading indicator is hidden on every exit, including the early returns.
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Dispatcher.Invoke blocks until the UI is updated, so callers on background threads can
        /// rely on the new state. On hiding, Tag returns to payment entry while ValorRestante is
        /// positive, and to the list of payments made otherwise.
        /// </summary>
        private void ToggleTelaTEF(bool mostraTelaTef)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (mostraTelaTef)
                {
                    GridTransacao.Visibility = Visibility.Visible;

                    lblStatus.Text = "Iniciando Comunicação";

                    BtnCancelarTela.IsEnabled = false;

                    Tag = GridTransacao;
                }
                else
                {
                    GridTransacao.Visibility = Visibility.Hidden;

                    BtnCancelarTela.IsEnabled = true;

                    Tag = ValorRestante > 0 ? GridInserirPag : GridScrollPagamentosRealizados;
                }
            }));
        }

        /// <summary>
        /// BeginInvoke queues the label update, so the TEF thread that reports the status does not
        /// wait for the UI.
        /// </summary>
        private void TEF_OnStatus(string mensagem)
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
            {
                lblStatus.Text = mensagem;
            }));
        }

        private void TEF_OnGravarRetornoTransacao(Modelos.DadosRetornoTransacao dadosRetorno)
        {
            Registro_GravarTef(dadosRetorno);
        }

        /// <summary>
        /// Handles the end of a TEF transaction in one of three ways: reconciliation, failure or
        /// success. The buttons hidden during billing are made visible again before any branch
        /// runs.
        /// </summary>
        private void TEF_OnFinalizouTransacao(clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs xtef, int xRetNumero, string xRetTexto, Modelos.DadosRetornoTransacao retornoTransacao, List<PW_Parameter> retornoParametros)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                //Reabilita a tela, exibe ao usuário e finaliza progress bar
                BtCancelarTransacaoAtual.Visibility = Visibility.Visible;
                BtnCancelarTela.Visibility = Visibility.Visible;

                Tag = GridInserirPag;
            }));

            // Return code -2599, or a result reporting pending transactions, starts reconciliation
            // against the records from VerificaIntegridadeTef instead of judging this transaction
            // alone.
            if (xRetNumero == -2599 || retornoTransacao?.QuantidadeTransacoesPendentes > 0)
            {
                var xTef = new clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs 
                { 
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja
                };

                List<clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs> lstTef = xTef.VerificaIntegridadeTef();

                // Records with IndStatus 3 are confirmed with the terminal and then saved with
                // IndStatus 1. In that case nothing is cancelled.
                if (lstTef.FindAll(x => x.IndStatus == 3).Count > 0)
                {
                    foreach (var tef in lstTef.FindAll(x => x.IndStatus == 3))
                    {
                        this.tef.ConfirmarTransacaoPendente(tef.NumeroTef.ToString(), tef.DataTransacao, retornoParametros);

                        xTef.IdFaturaTef = tef.IdFaturaTef;
                        xTef.Registro_LocalizarID();
                        xTef.IndStatus = 1;
                        xTef.Registro_Salvar();
                    }
                }
                else
                {
                    // With nothing to confirm, a cancel with an empty id is sent first. Then each
                    // IndStatus 0 record is cancelled and its payment row deleted.
                    this.tef.CancelarTransacaoPendente(string.Empty, DateTime.Now, retornoParametros);

                    if (lstTef.FindAll(x => x.IndStatus == 0).Count > 0)
                    {
                        foreach (var tef in lstTef.FindAll(x => x.IndStatus == 0))
                        {
                            this.tef.CancelarTransacaoPendente(tef.NumeroTef.ToString(), tef.DataTransacao, retornoParametros);

                            new clMovimentacao.Movimentacao_Pagamento
                            {
                                StringConexao = Configuracoes.StringConexao,
                                Id_Master = Configuracoes.Id_Master,
                                Id_LojaMaster = Configuracoes.Id_Loja,
                                IdFaturaPag = tef.IdFaturaPag
                            }.Registro_Deletar();
                        }
                    }

                    // The cupom, date and hour arrays are read by index up to
                    // QuantidadeTransacoesPendentes, so each must hold at least that many entries.
                    // Date and hour are joined with a space and parsed as yyyyMMdd HHmmss with the
                    // invariant culture.
                    for (int i = 0; i < (retornoTransacao?.QuantidadeTransacoesPendentes ?? 0); i++)
                    {
                        this.tef.CancelarTransacaoPendente(retornoTransacao.CupomTransacoesAbertas[i], DateTime.ParseExact(retornoTransacao.DataTransacoesAbertas[i] + " " + retornoTransacao.HoraTransacoesAbertas[i], "yyyyMMdd HHmmss", System.Globalization.CultureInfo.InvariantCulture), retornoParametros);
                    }
                }

                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // After reconciliation, the returned text is shown only when the result asks
                    // for it, and the TEF grid is hidden either way.
                    if (retornoTransacao?.ExibirMensagem == true)
                        Configuracoes.MostrarMensagem("TEF", xRetTexto, Mensagem.TpMensagem.Alerta);

                    ToggleTelaTEF(false);
                }));
            }
            else
            {
                // A nonzero code, a missing result or a result without Xml counts as a failure.
                // Code -2491 gets the user-cancelled message, and every other code gets the
                // generic one with the detail when present.
                if (xRetNumero != 0 || retornoTransacao == null || retornoTransacao.Xml == null)
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        ToggleTelaTEF(false);

                        if (xRetNumero != -2491)
                            Configuracoes.MostrarMensagem("TEF", "Não foi possível efetuar a transação. " + (!string.IsNullOrWhiteSpace(xRetTexto) ? $"Detalhe: {xRetTexto}" : string.Empty), Mensagem.TpMensagem.Alerta);
                        else
                            Configuracoes.MostrarMensagem("TEF", "Transação Cancelada pelo usuário.", Mensagem.TpMensagem.Alerta);
                    }));

                    // On failure, both the TEF record and the payment row it points to are
                    // deleted, so the failed payment no longer counts toward the invoice.
                    if (xtef != null)
                    {
                        xtef.Registro_Deletar();

                        new clMovimentacao.Movimentacao_Pagamento
                        {
                            StringConexao = Configuracoes.StringConexao,
                            Id_Master = Configuracoes.Id_Master,
                            Id_LojaMaster = Configuracoes.Id_Loja,
                            IdFaturaPag = xtef.IdFaturaPag
                        }.Registro_Deletar();
                    }
                }
                else
                {
                    try
                    {
                        // A successful result without IdFaturaTef is matched against the stored
                        // records. The first IndStatus 3 record is confirmed and saved with
                        // IndStatus 1, and every IndStatus 0 record has its payment row deleted.
                        if (retornoTransacao.IdFaturaTef == null)
                        {
                            var x = new clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs
                            {
                                StringConexao = Configuracoes.StringConexao,
                                Id_Master = Configuracoes.Id_Master,
                                Id_LojaMaster = Configuracoes.Id_Loja
                            };

                            var lstTef = x.VerificaIntegridadeTef();

                            if (lstTef.FindAll(s => s.IndStatus == 3).Count > 0)
                            {
                                x.IdFaturaTef = lstTef.Find(s => s.IndStatus == 3).IdFaturaTef;
                                x.Registro_LocalizarID();

                                Tuple<Modelos.DadosRetornoTransacao, List<PW_Parameter>> resultados = this.tef.ConfirmarTransacaoPendente(x.NumeroTef.ToString(), x.DataTransacao, retornoParametros);

                                x.IndStatus = 1;
                                x.Registro_Salvar();
                            }

                            foreach (var tef in lstTef.FindAll(s => s.IndStatus == 0))
                            {
                                new clMovimentacao.Movimentacao_Pagamento
                                {
                                    StringConexao = Configuracoes.StringConexao,
                                    Id_Master = Configuracoes.Id_Master,
                                    Id_LojaMaster = Configuracoes.Id_Loja,
                                    IdFaturaPag = tef.IdFaturaPag
                                }.Registro_Deletar();
                            }
                        }
                        else
                        {
                            // A result that already carries IdFaturaTef is marked confirmed before
                            // it is written, so the stored record reflects the confirmation.
                            retornoTransacao.StatusConf = 1;
                            retornoTransacao.statusTransacao = Modelos.StatusTransacao.Confirmada;
                            Registro_GravarTef(retornoTransacao);
                        }

                    }
                    catch (Exception ex)
                    {
                        Log.SalvarLog("LogPagamento", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Erro ao registrar transação TEF: " + ex.ToString() + Environment.NewLine);

                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Configuracoes.MostrarMensagem("TEF", "Não foi possível registrar a transação TEF. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
                        }));
                    }
                    finally
                    {
                        // The TEF grid is hidden and the invoice reloaded whether or not recording
                        // succeeded. The reload is queued on the Dispatcher because this callback
                        // can run off the UI thread.
                        ToggleTelaTEF(false);

                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Registro_CarregarFatura();
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Each reload decrements QtdPessoas while qtdpessoas is above 1, so repeated reloads count
        /// down one person at a time. Percentages and values for discount and surcharge are zeroed
        /// before the invoice is refilled. An exception in the refill is caught and not rethrown,
        /// so the zeroed values stay.
        /// </summary>
        private void Registro_CarregarFatura()
        {
            try
            {

                if (qtdpessoas > 1)
                    QtdPessoas--;

                //zero desconto e acrescimo
                PercAcrescimo = 0;
                PercDesconto = 0;

                decimal v;

                ValorDesconto = v = 0;

                ValorAcrescimo = v = 0;

                Registro_PreencherFatura(IdFatura);

            }
            catch (Exception ex)
            {
                string ers = ex.Message;
            }
        }

        /// <summary>
        /// Opening points Tag at the card capture control and starts it with every capture option
        /// combined. Closing clears Tag and hides the control. Both run through BeginInvoke because
        /// the TEF raises this from its own thread.
        /// </summary>
        private void XTef_OnTrasacaoCartao(bool xAbrir)
        {
            if (xAbrir)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.Tag = CtrlCartaoTef;

                    CtrlCartaoTef.Show(tpCaptura.Banda | tpCaptura.Manual | tpCaptura.Aproxima | tpCaptura.Sem_ErroImpedimento | tpCaptura.Com_CapturaNFC);
                    CtrlCartaoTef.Visibility = Visibility.Visible;
                }));
            }
            else
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.Tag = null;

                    CtrlCartaoTef.Visibility = Visibility.Hidden;
                }));
            }
        }

        /// <summary>
        /// If fidelity billing fails, the payment saved earlier is deleted. The screen returns to
        /// payment entry either way, and the method returns true whether or not billing succeeded.
        /// </summary>
        public bool Registro_Confirma_FaturamentoFidelidade(clMovimentacao.Movimentacao_Pagamento xPag, string xNumCartao, string xSenha, decimal xOdometro, string xMotorista)
        {
            if (!Registro_Faturar_Fidelidade(xPag.IdFaturaPag, xPag.QParc, xPag.VPago, xNumCartao, xSenha, xOdometro, xMotorista))
            {
                xPag.Registro_Deletar();
            }

            Tag = GridInserirPag;

            return true;
        }
    }
}
