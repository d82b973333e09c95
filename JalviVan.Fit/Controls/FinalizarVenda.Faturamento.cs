/*
 * Billing routines of the sale-finishing control: they charge loyalty-card, terminal (TEF) and
 * manually keyed POS payments, apply discounts and surcharges to the sale total, recompute the
 * amounts shown for a selected payment or installment row, and cancel payments. Each charge path
 * fills a ResultadoComunicacao and saves it through Registro_GravarTef against a fatura payment
 * id. The POS and cancel paths then reload the payment grid with Registro_CarregarFatura. The
 * discount and surcharge fields are shared between the user-entry method and the payment-selection
 * method, and the DefiniuDescUsuario and DefiniuAcrescimoUsuario flags decide which source keeps
 * its values. Selected rows are read from the DataRow stored in the Tag of the first TextBlock
 * inside the selected button.
 */
using JalviVan.Fit.Code;
using static JalviVan.Fit.Code.clDispositivos;
using JalviVan.Fit.Classe.code;
using TorleRix;
using TorleRix.Util;
using Newtonsoft.Json;
using ObvaVan.Models;
using ObvaVan.Reciever;
using ValroLin.Fit;
using ValroLin.Fit.Modelos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using static JalviVan.Fit.Code.Configuracoes;
using static ValroLin.Fit.ResultadoComunicacao;
using static ValroLin.Fit.Transacoes;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interação lógica para FinalizarVenda.xam
    /// </summary>
    public partial class FinalizarVenda : UserControl
    {
        /// <summary>
        /// Tells whether a card number has the shape of a vehicle plate: three non-digit characters
        /// followed by four digits, with an optional dash after the third character. The loyalty
        /// receipt uses it to label the number as PLACA or CARTAO and the holder as PROJETO or
        /// NOME.
        /// </summary>
        private bool Registro_ValidaPlaca(string xCartao)
        {
            try
            {
                // Only an eight-character value with the dash in position four is normalised.
                // "ABC-1234" becomes "ABC1234", while "AB-C1234" keeps its dash and then fails the
                // length test.
                if (xCartao.Length == 8 && xCartao.Substring(3, 1) == "-")
                {
                    xCartao = xCartao.Remove(3, 1);
                }

                if (xCartao.Length == 7)
                {
                    // Tracing "ABC1234": the last four characters "1234" give a four-character
                    // numeric string, so this test passes. A value such as "ABC12X4" yields fewer
                    // than four digits and is rejected.
                    if (Converte.ToNumericString(xCartao.Substring(3, 4)).Length != 4)
                        return false;

                    // The first three characters must contain no digit, so "AB11234" is rejected
                    // here even though its tail is numeric.
                    if (Converte.ToNumericString(xCartao.Substring(0, 3)).Length > 0)
                        return false;

                    return true;
                }

                return false;
            }
            catch
            {
                // A null card number throws on Length and ends up here, so null is reported as not
                // a plate instead of stopping the receipt.
                return false;
            }
        }

        /// <summary>
        /// Charges a loyalty-card payment. Every exit path records the ResultadoComunicacao through
        /// Registro_GravarTef, as Estornada on failure, so the payment always has a TEF record.
        /// Returns true only when that record was written.
        /// </summary>
        private bool Registro_Faturar_Fidelidade(Guid? xIdFaturaPag, int qParc, decimal vPago, string xNumCartao, string xSenha, decimal xOdometro, string xMotorista)
        {
            // The same rc object is saved several times below, first in its initial state and
            // later with the server's reply. Its IdTef is generated once so that every save refers
            // to one TEF record.
            ResultadoComunicacao rc = new ResultadoComunicacao();
            rc.IdTef = Guid.NewGuid();
            rc.TpComunicacao = tpComunicacao.Venda;
            // Starts as Estornada so a record written before confirmation never reads as approved.
            rc.IndStatusComunicacao = StatusTransacao.Estornada;
            rc._001_Identificacao = rc.IdTef.ToString();
            rc._018_qParc = qParc;
            rc._022_dComp = DateTime.Now.ToString("ddMMyyyy");
            rc._023_hComp = DateTime.Now.ToString("HHmmss");

            // The loyalty holder is looked up from the card number first. CNPJ activation always
            // links the sale destination, even when no holder was found, while other activations
            // link it only when an id was resolved.
            int? Id_DestinoFidelidade = Registro_ResolverIdCadastroFidelidade(xNumCartao);
            //Vincula Movimentação de destino Ao Cadastro do cliente para pontuação da fidelidade
            if (Configuracoes.TpAtivacaoPDV == Configuracoes.TpAtivacao.CNPJ)
                Registro_VincularDestinoFidelidadeAtivacaoCnpj(Id_DestinoFidelidade, xNumCartao, null);
            else if (Id_DestinoFidelidade != null)
                Registro_VincularDestinoFidelidade((int)Id_DestinoFidelidade, null);

            // Offline mode: with online loyalty off and no server, the credit check and the
            // receipt are handled on this PDV, and the code after the first save returns without
            // contacting the back office.
            if (Configuracoes.FidelidadeOnline == false && Configuracoes.TpServidorPDV == TpServidor.SemServidor)
            {
                int tpd = 0;
                clMovimentacao.Movimentacao_Dest dest = this.Registro_ObterMovDest();

                // The sale's default client is not credit-checked, and neither is a registration
                // with a null LimiteCredito.
                if (dest.IdCadastro != Configuracoes.Id_Cliente_Padrao)
                {
                    clCadastro.Cadastro_Dados cadastro = Registro_ObterCadastroDados(dest.IdCadastro);
                    if (cadastro.LimiteCredito != null)
                    {
                        clMovimentacao.Movimentacao_Pagamento pags = new clMovimentacao.Movimentacao_Pagamento();
                        pags.StringConexao = Configuracoes.StringConexao;
                        pags.Id_LojaMaster = Configuracoes.Id_Loja;
                        pags.Id_Master = Configuracoes.Id_Master;

                        List<clMovimentacao.Movimentacao_Pagamento.fn_tbMovFaturaPags> ListPags = pags.Registro_LocalizarListFaturaPags(this.IdMov);

                        decimal vTotFat = 0;
                        if (ListPags != null)
                        {
                            // The payment being charged is excluded so that, if it is already
                            // saved, its amount is not counted a second time next to vPago.
                            vTotFat = ListPags.Where(x => x.IdFaturaPag != xIdFaturaPag).Sum(x => x.VPago);
                        }

                        // Worked case: SaldoAtual 500, other payments 300, vPago 250 gives 500 -
                        // 550 = -50, so the alert is shown. A null SaldoAtual makes limite null,
                        // the comparison is false and the charge goes through without any prompt.
                        decimal? limite = cadastro.SaldoAtual - (vTotFat + vPago);
                        if (limite < 0)
                        {
                            string res = Configuracoes.MostrarMensagem("Limite de Crédito", "O Cliente informado não possui o Limite de Crédito Solicitado." +
                            "Limite Atual: R$ " + cadastro.SaldoAtual + ".", Mensagem.TpMensagem.Alerta, new string[] { "Entendi", "Autorizar sem Saldo" }, "Entendi");

                            string pUsuarioLog = null;
                            bool paraSempre = true;
                            if (res != "Entendi")
                            {
                                // The login is requested only when the operator picks "Autorizar
                                // sem Saldo". The nUsu result is not used here, only the
                                // pUsuarioLog output.
                                int nUsu = Configuracoes.ValidarPermissao(540129, paraSempre, Configuracoes.Login_Master, 0, "Informe um Login para permitir Autorização sem Saldo", out pUsuarioLog);

                            }
                            // Choosing "Entendi" leaves pUsuarioLog null, and a login that comes
                            // back as "0" is treated the same way. Either case saves the record as
                            // reversed and refuses the charge.
                            if (pUsuarioLog == null || pUsuarioLog == "0")
                            {
                                tpd = 1;
                                rc.IndStatusComunicacao = StatusTransacao.Estornada;
                                this.Registro_GravarTef(rc, xIdFaturaPag, TpTransacaoTEF.Fidelidade, true);
                                return false;
                            }
                        }

                    }

                }

                if (tpd == 0)
                {
                    // Status 2 with ConfirmacaoPendente marks the offline charge as accepted locally
                    // without a server round trip.
                    rc._729_statusConf = 2;
                    rc.IndStatusComunicacao = StatusTransacao.ConfirmacaoPendente;
                }

                // The offline receipt is generated from the fatura payment id and the printer's
                // column count. It is blanked just below when promissory-note printing is off for
                // local loyalty.
                rc._713_viaCliente = Configuracoes.Registro_GerarComprovanteFidelidadeOffline(xIdFaturaPag, ImpressoraUtilizada.ColunasEquipamento);

                if (Configuracoes.ImpressaoNotaPromissoriaFidelidade == 0 && Configuracoes.FidelidadeLocal)
                {
                    rc._713_viaCliente = string.Empty;
                }


            }
            else
            {
                // Online mode starts with confirmation status 0. The server's reply later sets the
                // final fields before the second save.
                rc._729_statusConf = 0;
            }

            try
            {
                // Gravando o TEF em seu estado inicial
                if (this.Registro_GravarTef(rc, xIdFaturaPag, TpTransacaoTEF.Fidelidade, true) == false)
                    return false;

                // Verificando se é fidelidade local
                if (Configuracoes.FidelidadeOnline == false && Configuracoes.TpServidorPDV == TpServidor.SemServidor)
                {
                    // Local loyalty ends after the single save above, with the status already set
                    // by the offline branch.
                    return true;
                }

                try
                {

                    // The first attempt is sent as the master user without balance override. These
                    // two values change only after a supervisor authorises a request refused for
                    // lack of balance.
                    int Id_UsuarioAutorizaSaldo = Configuracoes.Id_Master;
                    bool validouSaldo = false;

                    // Falls back to the movement's destination when the card resolved no holder.
                    // The test !(x > 0) is also true for null, so a null, zero or negative id, or
                    // the default client, is sent as an empty idCadastro.
                    int? idCadastroFidelidade = Id_DestinoFidelidade ?? this.Registro_ObterMovDest().IdCadastro;
                    if (!(idCadastroFidelidade > 0) || idCadastroFidelidade == Configuracoes.Id_Cliente_Padrao)
                        idCadastroFidelidade = null;

                    Classe.code.clSync.Retaguarda retH;

                    XElement xmlParametroFidelidade;


                    // The loop repeats only through the continue below, after a refusal whose text
                    // contains 540129 has been authorised. Each pass rebuilds the back-office
                    // client and the request with the updated override flag and user.
                    while (true)
                    {
                        // Solicitando a venda
                        retH = new Classe.code.clSync.Retaguarda(Configuracoes.Chave, Configuracoes.Dominio, Configuracoes.WsRetaguarda);
                        retH.Id_LojaMaster = Configuracoes.Id_Loja;
                        retH.Id_Master = Configuracoes.Id_Master;
                        retH.StringConexao = Configuracoes.StringConexao;

                        xmlParametroFidelidade = new XElement("root");
                        xmlParametroFidelidade.Add(new XElement("tparq", 0));
                        xmlParametroFidelidade.Add(new XElement("idfaturapag", xIdFaturaPag));
                        xmlParametroFidelidade.Add(new XElement("idtef", rc.IdTef));
                        xmlParametroFidelidade.Add(new XElement("idcaixa", Configuracoes.Id_Caixa));
                        xmlParametroFidelidade.Add(new XElement("idmov", IdMov));
                        xmlParametroFidelidade.Add(new XElement("nnf", NNf));
                        xmlParametroFidelidade.Add(new XElement("desconsiderarSaldo", (validouSaldo ? 1 : 0)));
                        xmlParametroFidelidade.Add(new XElement("numcartao", xNumCartao));
                        xmlParametroFidelidade.Add(new XElement("qparc", qParc));
                        // Amounts are sent with a dot as the decimal separator and no grouping. If
                        // CStringDecimal returns "1.234,50", removing dots and then turning the
                        // comma into a dot gives "1234.50". The odometer uses zero decimals, so it
                        // becomes a plain integer.
                        xmlParametroFidelidade.Add(new XElement("vsolicitado", Converte.CStringDecimal(vPago, 2).Replace(".", "").Replace(",", ".")));
                        xmlParametroFidelidade.Add(new XElement("odometro", Converte.CStringDecimal(xOdometro, 0).Replace(".", "").Replace(",", ".")));
                        xmlParametroFidelidade.Add(new XElement("infadic", xMotorista));
                        xmlParametroFidelidade.Add(new XElement("idusuario", Id_UsuarioAutorizaSaldo));
                        xmlParametroFidelidade.Add(new XElement("idCadastro", idCadastroFidelidade));

                        XElement xRetornoFidelidade = retH.Registro_ProcessarFidelidade(xmlParametroFidelidade, ImpressoraUtilizada.ColunasEquipamento, xSenha);
                        // RetNumero 1 is treated as a refusal. Every other value goes on to read
                        // the reply as an approved charge.
                        if (retH.RetNumero == 1)
                        {
                            // A refusal whose text carries the 540129 permission code is the
                            // insufficient-balance case. It can be overridden by a user who holds
                            // that permission. Any other refusal ends the charge.
                            if (retH.RetTexto.Contains("540129"))
                            {
                                string Validar = Configuracoes.MostrarMensagem("Cartão Fidelidade",
                        "Não foi possível efetuar a transação. Detalhe: " + retH.RetTexto + ".",
                        Mensagem.TpMensagem.Alerta, new string[] { "Entendi", "Autorizar sem Saldo" }, "Entendi");

                                if (Validar == "Autorizar sem Saldo")
                                {

                                    string pUsuarioLog = string.Empty;
                                    int pLogado = 0;
                                    while (true)
                                    {
                                        // The second argument becomes true after a first rejected
                                        // login. A null pUsuarioLog means the operator cancelled
                                        // the prompt, and a value that converts to a non-zero
                                        // integer means the login was accepted.
                                        int nUsu = Configuracoes.ValidarPermissao(540129, pLogado == 1, Configuracoes.Login_Master, 0, "Informe um Login para permitir Autorização sem Saldo", out pUsuarioLog);
                                        if (pUsuarioLog == null)
                                        {
                                            rc.IndStatusComunicacao = StatusTransacao.Estornada;
                                            this.Registro_GravarTef(rc, xIdFaturaPag, TpTransacaoTEF.Fidelidade, true);
                                            return false;
                                        }
                                        else if (Converte.ToBoolean(Converte.ToInt(pUsuarioLog)))
                                        {

                                            // The authorising user and the override flag are
                                            // carried into the next request, which is sent with
                                            // desconsiderarSaldo set to 1.
                                            Id_UsuarioAutorizaSaldo = nUsu;

                                            validouSaldo = true;

                                            break;
                                        }
                                        else
                                            pLogado = 1;
                                    }
                                    continue;
                                }
                                else
                                {
                                    rc.IndStatusComunicacao = StatusTransacao.Estornada;
                                    this.Registro_GravarTef(rc, xIdFaturaPag, TpTransacaoTEF.Fidelidade, true);
                                    return false;
                                }
                            }
                            else
                            {
                                Configuracoes.MostrarMensagem("Cartão Fidelidade",
                                    "Não foi possível efetuar a transação. Detalhe: " + retH.RetTexto,
                                    Mensagem.TpMensagem.Alerta);
                                rc.IndStatusComunicacao = StatusTransacao.Estornada;
                                this.Registro_GravarTef(rc, xIdFaturaPag, TpTransacaoTEF.Fidelidade, true);
                                return false;
                            }
                        }

                        // Salvando o retorno do fidelidade
                        Registro_VincularDestinoFidelidadeRetorno(xRetornoFidelidade);
                        // The returned element wraps a nested "root" element that holds the answer
                        // fields, so each value is read one level down. A missing "root" throws
                        // and is handled by the inner catch, which saves the record as reversed.
                        string nomeCartao = Converte.CStringElement(xRetornoFidelidade.Element("root").Element("nomecartao"));
                        // The authorisation code is zero-padded to six digits, so 1234 becomes
                        // "001234".
                        string codAut = Converte.CIntElement(xRetornoFidelidade.Element("root").Element("codaut")).ToString("000000");
                        string msgOperador = Converte.CStringElement(xRetornoFidelidade.Element("root").Element("msgoperador"));
                        DateTime dComp = Converte.CDateElement(xRetornoFidelidade.Element("root").Element("dsolicitacao"));
                        string aIndImprComp = xRetornoFidelidade.Element("retImpressao") != null ? xRetornoFidelidade.Element("retImpressao")?.Value : "";

                        // Preenchendo Informações Adicionais
                        rc.IndStatusComunicacao = StatusTransacao.ConfirmacaoPendente;
                        rc._arquivo = xRetornoFidelidade.ToString(System.Xml.Linq.SaveOptions.DisableFormatting);
                        rc._013_CodAut = codAut;
                        rc._022_dComp = dComp.ToString("ddMMyyyy");
                        rc._023_hComp = dComp.ToString("HHmmss");
                        rc._030_MsgOp = msgOperador;
                        // The server's retImpressao text is used as a format template: {0}
                        // receives the centred first header line and {1} the centred,
                        // document-formatted second line. An absent retImpressao yields an empty
                        // customer copy.
                        rc._713_viaCliente = string.Format(aIndImprComp, Alinhamento.AlinhaCentro(Configuracoes.Cabecalho1, " ", ImpressoraUtilizada.ColunasEquipamento), Funcoes.FormataDocumento(Alinhamento.AlinhaCentro(Configuracoes.Cabecalho2, " ", ImpressoraUtilizada.ColunasEquipamento)));

                        // The establishment copy is printed only when promissory-note printing is
                        // on. It adds centred lines for the card or plate, the holder, an odometer
                        // above zero and the free-text information.
                        if (Configuracoes.ImpressaoNotaPromissoriaFidelidade != 0)
                        {
                            StringBuilder sJustificativa = new StringBuilder();

                            if (!String.IsNullOrWhiteSpace(xNumCartao))
                                sJustificativa.AppendLine(Alinhamento.AlinhaCentro((Registro_ValidaPlaca(xNumCartao) ? "PLACA: " : "CARTAO: ") + xNumCartao, " ", ImpressoraUtilizada.ColunasEquipamento));

                            if (!String.IsNullOrWhiteSpace(nomeCartao))
                                sJustificativa.AppendLine(Alinhamento.AlinhaCentro((Registro_ValidaPlaca(xNumCartao) ? "PROJETO: " : "NOME: ") + nomeCartao, " ", ImpressoraUtilizada.ColunasEquipamento));

                            if (xOdometro > 0)
                                sJustificativa.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro(("ODOMETRO" + ": " + Converte.CStringDecimal(xOdometro, 0)), " ", ImpressoraUtilizada.ColunasEquipamento));

                            if (!string.IsNullOrEmpty(xMotorista))
                                sJustificativa.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro(("INFORMACAO" + ": " + xMotorista), " ", ImpressoraUtilizada.ColunasEquipamento));

                            rc._715_viaEstab = Configuracoes.Registro_GerarComprovanteFidelidadeOffline(xIdFaturaPag, ImpressoraUtilizada.ColunasEquipamento, sJustificativa.ToString());
                        }
                        rc._740_numCartao = xNumCartao;

                        // Gravando o pagamento TEF
                        if (this.Registro_GravarTef(rc, xIdFaturaPag, TpTransacaoTEF.Fidelidade, true) == false)
                            return false;

                        // Success is returned only after the second save, which stores the
                        // server's reply with ConfirmacaoPendente.
                        return true;


                    }
                }
                catch (Exception ex)
                {
                    // Failures inside the server exchange, including a malformed reply, are shown
                    // to the operator and saved as reversed before returning false.
                    Configuracoes.MostrarMensagem("Cartão Fidelidade",
                        "Não foi possível efetuar a transação. Detalhe: " + ex.Message,
                        Mensagem.TpMensagem.Alerta);

                    rc.IndStatusComunicacao = StatusTransacao.Estornada;
                    this.Registro_GravarTef(rc, xIdFaturaPag, TpTransacaoTEF.Fidelidade, true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Reached when the first save or the steps around it throw. The message is shown
                // and false is returned without another save.
                Configuracoes.MostrarMensagem("Confirmação de Transação", "Ocorreu um erro ao confirmar a transação. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
                return false;
            }
        }

        /// <summary>
        /// Charges a card payment through the TEF terminal for an already created fatura payment.
        /// When the terminal does not approve or an exception occurs, that payment row is deleted
        /// so it does not remain in the sale without a transaction.
        /// </summary>
        private void Registro_Faturar_TEF(JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento xPag, int xTpMod, string xRedeCredenciadora)
        {
            try
            {
                // The loading overlay is always removed by the finally block, whether the
                // transaction succeeds, fails or throws.
                Configuracoes.MostrarCarregando("Transação TEF", "Aguarde enquanto realizamos a comunicação com o servidor de transações");

                string pRetorno;
                int pRetCodigo;
                ResultadoComunicacao rc;

                Cartao cartao;

                Financiamento financiamento = Financiamento.À_Vista;

                // Payment mode 3 is debit and 4 is credit. Any other mode sends NÃOINFORMADO and leaves
                // the card type to the terminal.
                switch (xTpMod)
                {
                    case 3:
                        cartao = Cartao.Débito;
                        break;
                    case 4:
                        cartao = Cartao.Crédito;
                        break;
                    default:
                        cartao = Cartao.NÃOINFORMADO;
                        break;
                }

                // More than one installment is requested as financed by the establishment. A
                // single installment or zero stays À_Vista.
                if (xPag.QParc>1)
                {
                    financiamento = Financiamento.Parcelado_Pelo_Estabelecimento;
                }

                clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs FatTef = new clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs();

                FatTef.StringConexao = Configuracoes.StringConexao;
                FatTef.Id_Master = Configuracoes.Id_Master;
                FatTef.Id_LojaMaster = Configuracoes.Id_Loja;

                FatTef.IdFaturaPag = xPag.IdFaturaPag;
                // The fatura payment is looked up so that its IdFaturaTef can be passed as the
                // last argument of the sale request.
                FatTef.Registro_LocalizarFaturaPag();

                // Solicitando a venda
                bool solicitou = Transacoes.Registro_SolicitaVenda((int)Configuracoes.MetodoComunicacaoTef, DateTime.Now.ToString("ddMMHHmmss"), xPag.VPago, xRedeCredenciadora, xPag.QParc, cartao, financiamento, out rc, out pRetCodigo, out pRetorno, 0, 0, false, false, false, 0,FatTef.IdFaturaTef);

                // Whatever the terminal returned is saved when it carries a TEF id, even if the
                // sale was not approved. The attempt therefore keeps a record while the payment
                // itself is deleted below.
                if (rc != null && rc.IdTef.HasValue)
                {
                    this.Registro_GravarTef(rc, xPag.IdFaturaPag, TpTransacaoTEF.TEF, true);
                }

                if (solicitou == false)
                {
                    // The message is queued on the control's dispatcher with BeginInvoke, so it is
                    // shown asynchronously and does not hold up the deletion that follows.
                    this.Dispatcher.BeginInvoke((Action)(() =>
                        Configuracoes.MostrarMensagem("TEF", "Não foi possível efetuar a transação. Detalhe: " + (pRetorno), Mensagem.TpMensagem.Alerta)), new object[] { });

                    xPag.Registro_Deletar();
                }

                
            }
            catch (Exception ex)
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                    Configuracoes.MostrarMensagem("TEF", "Ocorreu um erro ao realizar a transação. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro)), new object[] { });

                xPag.Registro_Deletar();
            }
            finally { Configuracoes.OcultarCarregando(); }
        }

        /// <summary>
        /// Applies the value typed in TxtDescAcresc as a discount (xDesc true) or a surcharge,
        /// reading it as a percentage when RdPorcentagem is checked and as an amount otherwise.
        /// </summary>
        private void Registro_Salvar_Acrescimo_Desconto(bool xDesc)
        {
            try
            {
                Configuracoes.MostrarCarregando("Aplicando " + (xDesc ? "Desconto" : "Acréscimo"), "Aguarde enquanto Aplicamos o " + (xDesc ? "Desconto" : "Acréscimo") + " no Total da Venda");

                // Parsed with four decimal places so that percentages such as 2.5 keep their
                // precision.
                decimal pValor = Converte.CDecimal(TxtDescAcresc.Text, 4);
                if (xDesc)
                {
                    // Empty text leaves the previous discount values and flags untouched. The
                    // display is still reformatted and the panel closed.
                    if (TxtDescAcresc.Text.Length > 0)
                    {
                        // Marking the discount as user-defined stops
                        // Registro_CalcularPagSelecionado from resetting or replacing it when
                        // another payment type is picked.
                        DefiniuDescUsuario = true;
                        if (Converte.CBool(RdPorcentagem.IsChecked))
                        {
                            // Percentage and fixed amount are exclusive: setting one zeroes the
                            // other, so only one of them applies to the total.
                            ValorDesconto = 0;
                            PercDesconto = pValor;
                        }
                        else
                        {
                            PercDesconto = 0;
                            ValorDesconto = pValor;
                        }
                    }
                }
                else
                {
                    if (TxtDescAcresc.Text.Length > 0)
                    {
                        // Same rule as the discount: the flag protects the user's surcharge from
                        // the per-payment values.
                        DefiniuAcrescimoUsuario = true;
                        if (Converte.CBool(RdPorcentagem.IsChecked))
                        {
                            ValorAcrescimo = 0;
                            PercAcrescimo = pValor;
                        }
                        else
                        {
                            PercAcrescimo = 0;
                            ValorAcrescimo = pValor;
                        }
                    }
                }
                this.FormatarValorDigitado();
                this.OcultarDescontoAcrescimo();
                Configuracoes.OcultarCarregando();
            }
            catch
            {
                // On an exception only the overlay is hidden. The discount panel stays open and
                // the display is not reformatted.
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Records a payment made on a standalone POS machine from the authorisation code and card
        /// brand typed by the operator. No NSU is available, so it is left empty.
        /// </summary>
        private void Registro_ConfirmarInformacoesPOS()
        {
            ResultadoComunicacao rc = new ResultadoComunicacao();
            rc.IdTef = Guid.NewGuid();
            rc._012_NSU = "";
            rc._013_CodAut = TxtCodAutorizacao.Text;
            rc._742_bandeira = DescBandeira;
            rc._022_dComp = DateTime.Today.ToString("ddMMyyyy");
            rc._023_hComp = DateTime.Now.ToString("HHmmss");
            rc.TpComunicacao = tpComunicacao.Venda;
            // Saved directly as ConfirmacaoPendente because the POS machine has already approved
            // the charge outside this system.
            rc.IndStatusComunicacao = StatusTransacao.ConfirmacaoPendente;

            // Gravando o pagamento TEF
            if (this.Registro_GravarTef(rc, IdFaturaPagAtual, TpTransacaoTEF.ZenlenexPos, true))
            {
                // Only a successful save returns to the payment-entry grid, reloads the fatura and
                // closes the authorisation modal. On failure the modal stays open so the data can
                // be corrected.
                this.Tag = GridInserirPag;
                this.Registro_CarregarFatura();
                MdlMostrarFAut.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Recomputes the surcharge and discount for the payment type selected in GridScrollFPags.
        /// Values that the user typed are kept, and all other values are taken from the selected
        /// row.
        /// </summary>
        private void Registro_CalcularPagSelecionado()
        {
            // The per-payment flags are cleared first and set again at the end only if the
            // selected row actually yields a surcharge or discount.
            DefiniuAcrescimoPag = false;
            DefiniuDescPag = false;
            if (DefiniuAcrescimoUsuario == false)
            {
                PercAcrescimo = 0;
                ValorAcrescimo = 0;
            }

            if (DefiniuDescUsuario == false)
            {
                PercDesconto = 0;
                ValorDesconto = 0;
            }

            try
            {
                if (GridScrollFPags.Tag != null)
                {
                    DataRow pRow = null;
                    // The DataRow is stored in the Tag of the first TextBlock inside the selected
                    // button's Grid. A different layout throws and is silently ignored by the
                    // empty catch.
                    pRow = (DataRow)(((TextBlock)((Grid)((Button)GridScrollFPags.Tag).Content).Children[0]).Tag);

                    decimal pTotalDesconto = Converte.CDecimal(pRow["vTotDesc"], 2);
                    decimal pTotalAcrescimo = Converte.CDecimal(pRow["vTotAcresc"], 2);

                    // When the operator has typed a partial amount, or the bill is split among
                    // several people, the row's proportional factors are used instead of its
                    // total. A fixed-value factor is preferred over a percentage, and with neither
                    // the amount is set to null.
                    if (DefiniuAcrescimoUsuario == false && (ValorDigitado > 0 || QtdPessoas>1) && pTotalAcrescimo > 0)
                    {
                        if (Converte.CDecimal(pRow["fatVAcresc"], 10) > 0)
                        {
                            ValorAcrescimo = Converte.CDecimal(pRow["fatVAcresc"], 10);
                        }
                        else if (Converte.CDecimal(pRow["fatPAcresc"], 10) > 0)
                        {
                            PercAcrescimo = Converte.CDecimal(pRow["fatPAcresc"], 10);
                        }
                        else
                        {
                            ValorAcrescimo = null;
                        }
                    }
                    else if (DefiniuAcrescimoUsuario == false)
                    {
                        // Otherwise the whole surcharge of the row is taken as a fixed amount,
                        // including zero, which clears any earlier value.
                        ValorAcrescimo = pTotalAcrescimo;
                    }

                    if (DefiniuDescUsuario == false && (ValorDigitado > 0 || QtdPessoas>1) && pTotalDesconto > 0)
                    {
                        if (Converte.CDecimal(pRow["fatVDesc"], 10) > 0)
                        {
                            ValorDesconto = Converte.CDecimal(pRow["fatVDesc"], 10);
                        }
                        else if (Converte.CDecimal(pRow["fatPDesc"], 10) > 0)
                        {
                            PercDesconto = Converte.CDecimal(pRow["fatPDesc"], 10);
                        }
                        else
                        {
                            ValorDesconto = null;
                        }
                    }
                    else if (DefiniuDescUsuario == false)
                    {
                        ValorDesconto = pTotalDesconto;
                    }


                    // Marks that the current surcharge or discount came from the payment type
                    // rather than from the user.
                    if (DefiniuAcrescimoUsuario == false && (PercAcrescimo > 0 || ValorAcrescimo > 0)) DefiniuAcrescimoPag = true;
                    if (DefiniuDescUsuario == false && (PercDesconto > 0 || ValorDesconto > 0)) DefiniuDescPag = true;

                    // Reformatting runs only when a row is selected. With no selection the values
                    // stay reset and the display is not refreshed.
                    FormatarValorDigitado();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates the installment summary (surcharge, discount and amount) for the row selected in
        /// GridScrollParcelamento and resets the large total layout each time.
        /// </summary>
        private void Registro_CalcularParcSelecionado()
        {
            decimal TotalBase = 0;
            decimal TotalDesconto = 0;
            decimal TotalAcrescimo = 0;
            decimal PagVencendo = 0;
            decimal DebitoAtual = 0;
            int pTPMod = 1;
            TxtParcVTotal.FontSize = 42;
            GridParcVTotal.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            GridParcVPago.Visibility = Visibility.Collapsed;


            try
            {
                // With no selection or an unreadable row, every amount stays zero and the fields
                // show zero values.
                if (GridScrollParcelamento.Tag != null)
                {
                    DataRow pRow = null;

                    pRow = (DataRow)(((TextBlock)((Grid)((Button)GridScrollParcelamento.Tag).Content).Children[0]).Tag);

                    TotalBase = Converte.CDecimal(pRow["vBase"], 2);
                    TotalDesconto = Converte.CDecimal(pRow["vTotDesc"], 2);
                    TotalAcrescimo = Converte.CDecimal(pRow["vTotAcresc"], 2);

                    PagVencendo = Converte.CDecimal(pRow["vPagamento"], 2);
                    DebitoAtual = Converte.CDecimal(pRow["vFalta"], 4);

                    pTPMod = Converte.CInt(pRow["tpMod"]);
                }
            }
            catch
            {
            }

            // When the installment due now is smaller than what is still owed, the due amount is
            // shown instead of the base. For example, vBase 300, vPagamento 100 and vFalta 300
            // display 100.
            if (PagVencendo < DebitoAtual)
                TotalBase = PagVencendo;

            TxtParcVAcrescTotal.Text = "+ " + RetornaValor(TotalAcrescimo, 2);
            TxtParcVDescTotal.Text = "- " + RetornaValor(TotalDesconto, 2);

            TxtParcVTotal.Text = RetornaValor(TotalBase, 2);
        }
        
        /// <summary>
        /// Removes a payment after a permission check. Terminal transactions are queued for
        /// reversal before the row is deleted, and POS entries are only deleted. The payment id is
        /// the first (hidden) TextBlock of the row, as RetornaGridReg_Pagamento builds it.
        /// </summary>
        private void Registro_CancelarPagamentoSelecionado(Button btCancelarPagamento)
        {
            if (btCancelarPagamento.Tag != null)
            {
                // The hidden first TextBlock holds the payment id as text, and CGuid converts it
                // to the Guid used for every lookup below.
                Guid? IdFaturaPagSelecionada = Funcoes.CGuid(((TextBlock)((Grid)btCancelarPagamento.Content).Children[0]).Text);
                bool vRetorno = true;
                bool vAutorizou = false;
                // Permission 540130 is checked once for the logged user. Only a positive result
                // allows the cancellation to go on.
                int nUsu = Configuracoes.ValidarPermissao(540130);

                if (nUsu > 0)
                {
                    clMovimentacao.Movimentacao_Pagamento pParc = new clMovimentacao.Movimentacao_Pagamento();
                    pParc.StringConexao = Configuracoes.StringConexao;
                    pParc.Id_LojaMaster = Configuracoes.Id_Loja;
                    pParc.Id_Master = Configuracoes.Id_Master;
                    pParc.IdFaturaPag = IdFaturaPagSelecionada;
                    pParc.Registro_LocalizarFaturaPag();

                    if (pParc.IdTef != null)
                    {
                        // When setting 2 is active, a payment that has a TEF id also needs a login
                        // that authorises the reversal. Cancelling that prompt aborts the whole
                        // cancellation and deletes nothing.
                        if (Configuracoes.TEF_AutorizarDesfazimento == 2)
                        {
                            string pUsuarioLog = string.Empty;
                            int nUsuLogado = 0;

                            while (true)
                            {
                                // The first prompt is not marked as a repeat. After a rejected
                                // login the flag is set, and the loop ends on cancel (null) or on
                                // a login that converts to true.
                                int nUsu2 = Configuracoes.ValidarPermissao(540130, nUsuLogado == 1, Configuracoes.Login_Master, 0, "Informe um Login para autorizar o desfazimento da Transação!", out pUsuarioLog);
                                if (pUsuarioLog == null)
                                    break;
                                else if (Converte.ToBoolean(Converte.ToInt(pUsuarioLog)))
                                    break;
                                else
                                    nUsuLogado = 1;
                            }
                            if (pUsuarioLog == null)
                            {
                                vRetorno = false;
                            }
                            else
                                vAutorizou = true;
                        }
                        else
                            vAutorizou = true;
                    }
                    else
                        vAutorizou = true;

                    if (vRetorno && vAutorizou)
                    {
                        clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs pTef = new clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs();
                        pTef.StringConexao = Configuracoes.StringConexao;
                        pTef.Id_LojaMaster = Configuracoes.Id_Loja;
                        pTef.Id_Master = Configuracoes.Id_Master;
                        pTef.IdFaturaPag = IdFaturaPagSelecionada;
                        // Every TEF record linked to the payment is processed before the payment
                        // row is deleted.
                        List<clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs> ListTef = pTef.Registro_Localizar_ListTef();
                        if (ListTef != null)
                        {
                            foreach (clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs tef in ListTef)
                            {
                                ResultadoComunicacao rc = new ResultadoComunicacao();
                                rc.StringConexao = Configuracoes.StringConexao;
                                rc.Id_LojaMaster = Configuracoes.Id_Loja;
                                rc.Id_Master = Configuracoes.Id_Master;
                                if (tef.RetTpComunicacao == 0 && tef.RetIdTef != null) // TEF
                                {
                                    rc.IdTef = tef.RetIdTef;
                                    if (rc.Registro_Localizar())
                                    {
                                        // Terminal transactions are flagged for reversal, with the
                                        // NSU cleared, and saved through Registro_GravarTef as
                                        // Desfazimento.
                                        rc._100_desfazimento = 1;
                                        rc._012_NSU = "";
                                        this.Registro_GravarTef(rc, IdFaturaPagSelecionada, TpTransacaoTEF.Desfazimento, true);
                                    }
                                }
                                else if (tef.RetTpComunicacao == 1 && tef.RetIdTef != null) // MensagemFiscal
                                {
                                    rc.IdTef = tef.RetIdTef;
                                    if (rc.Registro_Localizar())
                                    {
                                        // Fiscal-message transactions are only flagged EstornoPendente.
                                        // Their reversal happens elsewhere.
                                        rc.IndStatusComunicacao = StatusTransacao.EstornoPendente;
                                        rc.Registro_Gravar();
                                    }
                                }
                                else  // POS
                                {
                                    // Do Nothing
                                }
                            }
                        }

                        // The payment row is deleted whether or not its TEF records were found,
                        // and the grid is then reloaded on the payment-entry view.
                        pParc.Registro_Deletar();
                        this.Tag = GridInserirPag;
                        Registro_CarregarFatura();
                    }

                }
                else
                {
                    // Shown only when the logged user lacks permission 540130. A cancelled
                    // supervisor login in the branch above closes with no message.
                    MdlMostrarMensagem("Usuário sem Permissão!", "O usuário informado não tem permissão para efetuar esta operação!", "Entendi", "#F3E21B", "#EB9500");
                }
            }
        }

    }
}
