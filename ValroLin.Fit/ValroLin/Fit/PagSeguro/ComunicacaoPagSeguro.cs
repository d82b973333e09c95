/*
 * Runs card sales and refunds on a payment terminal reached over Bluetooth serial ports, through
 * native InteropPagSeguro calls, and reports progress and results through the IComunicacao events.
 * IniciarVenda, VerificaTransacaoPendente and IniciarCancelamento first fill the PagSeguro model
 * with TrataModelo. Then ExecutarTransacao does the terminal work on a new thread, so the public
 * calls return at once. That thread first tries to recover an open transaction recorded in
 * TefDados from the terminal's last approved transaction. Otherwise it tries each COM port, the
 * last one that worked first, and on repeated failures asks the user through a menu. The final
 * outcome is written to TefDados and raised through OnGravarRetorno and OnFinalizar.
 */
using Newtonsoft.Json;
using TorleRix.Util;
using ValroLin.Fit.Dados;
using ValroLin.Fit.Modelos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using static ValroLin.Fit.PayGo.Enums;

namespace ValroLin.Fit.PagSeguro
{
    public class ComunicacaoPagSeguro : IComunicacao
    {
        #region Campos Privados
        /// <summary>
        /// Set to true by the worker thread for the whole transaction and reset in its finally
        /// block; CancelarTransacaoAtual only reads it.
        /// </summary>
        private bool EmTransacao;
        /// <summary>
        /// Set by TrataModelo(DadosVenda) and never cleared, so after a sale followed by a refund
        /// on the same instance both data fields are set, and IdTefDados and MontaRetorno prefer
        /// this one.
        /// </summary>
        private DadosVenda _dadosVenda;
        /// <summary>
        /// Set only by IniciarEstorno; the refund branch, VerificarIntegridadeEstorno and the
        /// cancel message read it.
        /// </summary>
        private DadosCancelamento _dadosCancelamento;
        /// <summary>
        /// Replaced on every TrataModelo call and read later by the worker thread, the receipt and
        /// RetornaTipo, so it must be filled before ExecutarTransacao starts.
        /// </summary>
        private Modelo PagSeguro;
        private string BaseURL { get { return @"https://ws.pagseguro.uol.com.br/v2"; } }
        /// <summary>
        /// Holds the port saved in PPPagSeguro.xml, refreshed on each LocalizarPortasCOM call; null
        /// when the file or element is missing.
        /// </summary>
        private string PortaCOM { get; set; }
        /// <summary>
        /// Reads and writes the invoice id on whichever data object is set, sale data first; the
        /// setter does nothing when neither is set.
        /// </summary>
        private Guid? IdTefDados { get { return _dadosVenda?.IdFaturaTef ?? _dadosCancelamento?.IdFaturaTef; } set { if (_dadosVenda != null) { _dadosVenda.IdFaturaTef = value; } else if (_dadosCancelamento != null) { _dadosCancelamento.IdFaturaTef = value; } } }
        /// <summary>
        /// Recreated with only the invoice id by IniciarVenda and IniciarEstorno;
        /// VerificaTransacaoPendente keeps whatever was there, possibly null, hence the
        /// null-conditional reads in the worker.
        /// </summary>
        public DadosRetornoTransacao RetTransacao { get; private set; }
        /// <summary>
        /// Picks between the native cancel call and the native payment call inside the port loop,
        /// and between the sale and refund recording at the end.
        /// </summary>
        public enum TpTransacao
        {
            Estorno,
            Venda
        }
        #endregion

        #region Eventos
        public override event MudaStatus OnMudaStatus;
        public override event AddParametros OnAddParametros;
        public override event Finalizar OnFinalizar;
        public override event GravarRetorno OnGravarRetorno;
        #endregion

        #region Metodos Publicos
        /// <summary>
        /// Returns as soon as the worker thread starts; the result comes later through OnFinalizar.
        /// </summary>
        public override void IniciarVenda(DadosVenda dadosVenda)
        {
            RetTransacao = new DadosRetornoTransacao()
            {
                IdFaturaTef = dadosVenda.IdFaturaTef
            };
            TrataModelo(dadosVenda);
            ExecutarTransacao(TpTransacao.Venda);
        }
        public override void IniciarCancelamento(DadosCancelamento dadosCancelamento)
        {
            IniciarEstorno(dadosCancelamento);
        }
        /// <summary>
        /// The terminal operation cannot be interrupted from here; while a transaction runs the
        /// user only gets a status message, and nothing happens otherwise.
        /// </summary>
        public override void CancelarTransacaoAtual()
        {
            if (EmTransacao)
                OnMudaStatus?.Invoke("Cancelamento somente pelo Terminal");
        }
        /// <summary>
        /// Uses the same flow as a sale; an open transaction in TefDados is picked up by the
        /// recovery step at the top of the worker loop.
        /// </summary>
        public override void VerificaTransacaoPendente(DadosVenda dadosVenda)
        {
            TrataModelo(dadosVenda);
            ExecutarTransacao(TpTransacao.Venda);
        }
        #endregion

        #region Metodos Privados
        private void IniciarEstorno(DadosCancelamento dadosCancelamento)
        {
            RetTransacao = new DadosRetornoTransacao()
            {
                IdFaturaTef = dadosCancelamento.IdFaturaTef
            };
            _dadosCancelamento = dadosCancelamento;
            // TrataModelo(DadosCancelamento) does not touch _dadosCancelamento, so the assignment
            // above must stay before ExecutarTransacao.
            TrataModelo(dadosCancelamento);
            ExecutarTransacao(TpTransacao.Estorno);
        }
        /// <summary>
        /// The thread body is the whole transaction; every exit path ends in OnFinalizar, except
        /// the authorized-refund path that returns early on an integrity mismatch after raising it
        /// itself.
        /// </summary>
        private unsafe void ExecutarTransacao(TpTransacao xTpTransacao)
        {
            new System.Threading.Thread(() =>
            {
                AtualizaStatusTela("Iniciando Comunicação");
                System.Threading.Thread.Sleep(500);
                Log.SalvarLogDia("Nova Transação:");
                Log.SalvarLogDia("Função: " + PagSeguro.PaymentMethod);
                Log.SalvarLogDia("Valor: " + PagSeguro.Amount);
                Log.SalvarLogDia("Reference: " + PagSeguro.Reference);
                string RetTexto = string.Empty;
                string appName = "Zenlenex PlugPag";
                string version = "0.0.1";
                EmTransacao = true;
                try
                {
                    // Reference is the 10-character value built by TrataModelo; the ASCII bytes
                    // are sent to the terminal as the user reference used later for recovery
                    // matching.
                    byte[] userReference = System.Text.Encoding.ASCII.GetBytes(PagSeguro.Reference);
                    byte[] _appName = System.Text.Encoding.ASCII.GetBytes(appName);
                    byte[] _version = System.Text.Encoding.ASCII.GetBytes(version);
                    // Receives the amount as 12 ASCII digits from ConvertToByte before the payment
                    // call.
                    byte[] buff = new byte[12];
                    // Starts as an integration error; each port attempt or a recovery overwrites
                    // it.
                    var ret = Enums.TpRetorno.ErroCamadaIntegracao;
                    // Counts the silent retry: the first retryable failure loops again without
                    // asking, later ones open the question menu.
                    int Tentativas = 0;
                    InteropPagSeguro.result trsResult;
                    // Each pass is one full attempt; it leaves by return after an authorization or
                    // a version-set failure, or by break to the failure recording below.
                    while (true)
                    {
                        AtualizaStatusTela("Desbloqueie o Terminal");
                        System.Threading.Thread.Sleep(2000);
                        trsResult = new InteropPagSeguro.result();
                        // Unmanaged buffer for the native result structure; the payment and cancel
                        // calls write into it, and it is read back with SerializarClasseResult.
                        IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(trsResult));
                        Marshal.StructureToPtr(trsResult, ptr, false);
                        // An open transaction means an earlier run stopped before recording its
                        // outcome.
                        var UltimaTransacao = TefDados.RetornarUltimaTransacaoEmAberto();
                        bool TransacaoRecuperada = false;
                        if (UltimaTransacao != null)
                        {
                            IntPtr ptrLocal = UltimaTransacaoPagSeguro();
                            trsResult = SerializarClasseResult(ptrLocal);
                            // The terminal's last approved transaction is adopted only if its user
                            // reference equals the stored tef_tid, i.e. it is the same operation
                            // that was left open.
                            if (trsResult.userReference == UltimaTransacao.tef_tid)
                            {
                                // Reusing the stored id and reference makes the final TefDados
                                // save update the original open entry instead of a new one.
                                IdTefDados = UltimaTransacao.tef_idTef;
                                PagSeguro.Reference = UltimaTransacao.tef_tid;
                                RetTexto = trsResult.message;
                                ptr = ptrLocal;
                                ret = Enums.TpRetorno.Autorizada;
                                TransacaoRecuperada = true;
                            }
                        }
                        if (!TransacaoRecuperada)
                        {
                            // Records the transaction as open before talking to the terminal, so
                            // an interrupted run leaves an entry the recovery step can find next
                            // time.
                            TefDados.Salvar(RetTransacao?.IdFaturaTef, PagSeguro.Reference, SerializarResultTransaction(new InteropPagSeguro.result()), StatusTransacao.Aberta);
                            // buff is pinned so ConvertToByte can write through a pointer.
                            // Example: amount 12.34 becomes 1234 and then the digits
                            // "000000001234".
                            fixed (byte* TotalBytes = buff)
                            {
                                ConvertToByte(TotalBytes, ValorToInt(PagSeguro.Amount));
                            }
                            AtualizaStatusTela(appName);
                            // Throws when the machine has no serial ports, which ends in the catch
                            // block below.
                            var PortasBluetooth = LocalizarPortasCOM();
                            int QuantidadePortasBluetooth = PortasBluetooth.Count();
                            int NumeroPortaBluetooth = 1;
                            foreach (string PortaBluetooth in PortasBluetooth)
                            {
                                AtualizaStatusTela("Localizando Porta do Terminal");
                                InicializarPortaBluetooth(PortaBluetooth);
                                AtualizaStatusTela("Setando Versão");
                                // On failure SetarVersaoPlugPag has already raised OnFinalizar, so
                                // returning just ends the thread; the finally block still resets
                                // EmTransacao.
                                if (!SetarVersaoPlugPag(ref RetTexto, _appName, _version))
                                {
                                    return;
                                }
                                int response = 0;
                                var mensagemTentativa = "Tentativa " + NumeroPortaBluetooth + " de " + QuantidadePortasBluetooth + ": ";
                                AtualizaStatusTela("Localizando Terminal");
                                System.Threading.Thread.Sleep(750);
                                if (xTpTransacao == TpTransacao.Estorno)
                                {
                                    var Mensagem = new StringBuilder();
                                    Mensagem.AppendLine("Estornando Transacão");
                                    Mensagem.AppendLine("Valor: R$ " + _dadosCancelamento.ValorTotal.ToString());
                                    // An empty NSU or authorization code is shown as asterisks so
                                    // the message line keeps its shape.
                                    Mensagem.AppendLine("NSU Original: " + (_dadosCancelamento.NsuOriginal.ToString() == string.Empty ? "************" : _dadosCancelamento.NsuOriginal.ToString()));
                                    Mensagem.AppendLine("Cod Autorização: " + (_dadosCancelamento.CodigoAutorizacao.ToString() == string.Empty ? "******" : _dadosCancelamento.CodigoAutorizacao.ToString()));
                                    Mensagem.AppendLine("Data Transação: " + _dadosCancelamento.DataTransacao.ToString("dd/MM/yyyy HH:mm"));
                                    AtualizaStatusTela(Mensagem.ToString());
                                    try
                                    {
                                        // The refund passes only the result buffer; the
                                        // transaction to cancel is chosen on the terminal itself.
                                        response = InteropPagSeguro.CancelTransaction(ptr);
                                    }
                                    catch (Exception)
                                    {
                                        // Any exception from the native call is folded into the
                                        // integration error code so the decision logic below
                                        // handles it like a returned code.
                                        response = (int)Enums.TpRetorno.ErroCamadaIntegracao;
                                    }
                                }
                                else
                                {
                                    AtualizaStatusTela((NumeroPortaBluetooth == 1 ? "" : mensagemTentativa) + "Aguardando Comunicação com o Terminal");
                                    try
                                    {
                                        response = InteropPagSeguro.SimplePaymentTransaction(PagSeguro.PaymentMethod,
                                                                                             PagSeguro.InstallmentType,
                                                                                             PagSeguro.Installment,
                                                                                             buff,
                                                                                             userReference,
                                                                                             ptr);
                                    }
                                    catch (Exception)
                                    {
                                        response = (int)Enums.TpRetorno.ErroCamadaIntegracao;
                                    }
                                }
                                // Saved again as open after each port attempt, with an empty
                                // result.
                                TefDados.Salvar(RetTransacao?.IdFaturaTef, PagSeguro.Reference, SerializarResultTransaction(new InteropPagSeguro.result()), StatusTransacao.Aberta);
                                RetTexto = TrataResposta(response);
                                // With a single port the status line is cleared; with several it
                                // shows which attempt produced the message.
                                AtualizaStatusTela(QuantidadePortasBluetooth == 1 ? "" : mensagemTentativa + RetTexto);
                                NumeroPortaBluetooth++;
                                System.Threading.Thread.Sleep(1000);
                                // Ports are tried in order: an authorization, a host denial or an
                                // unavailable terminal stores this port as the preferred one and
                                // stops; a timeout or a missing port moves on to the next port;
                                // any other code stops without storing the port.
                                ret = response.CEnum<Enums.TpRetorno>();
                                if (ret == Enums.TpRetorno.Autorizada)
                                {
                                    Registro_ArquivoPagSeguro(PortaBluetooth);
                                    break;
                                }
                                else if (ret == Enums.TpRetorno.TransacaoNegadaHost || ret == Enums.TpRetorno.TerminalIndisponivel)
                                {
                                    Registro_ArquivoPagSeguro(PortaBluetooth);
                                    break;
                                }
                                else if (ret != Enums.TpRetorno.TimeOutComunicacao && ret != Enums.TpRetorno.PortaNaoEncontrada)
                                {
                                    break;
                                }
                            }
                        }
                        AtualizaStatusTela(RetTexto);

                        // Only an authorized result is read back from the buffer, which is then
                        // freed, before being recorded as a sale or a refund.
                        if (ret == Enums.TpRetorno.Autorizada)
                        {
                            trsResult = SerializarClasseResult(ptr);
                            Marshal.FreeHGlobal(ptr);
                            if (xTpTransacao == TpTransacao.Venda)
                                Registro_GravarTransacaoPagSeguro(RetTexto, trsResult);
                            else
                                Registro_GravarEstornoPagSeguro(ref RetTexto, trsResult);
                            return;
                        }
                        else if (VerificaTpRetorno(ret) && Tentativas == 0)
                        {
                            Tentativas += 1;
                        }
                        else if (VerificaTpRetorno(ret) && AbrirTelaQuestionamento(ret))
                        {
                            Tentativas = 0;
                        }
                        else
                        {
                            break;
                        }
                    }
                    AtualizaStatusTela(RetTexto);
                    System.Threading.Thread.Sleep(1000);
                    Log.SalvarLogDia("Erro = " + (int)ret);
                    Log.SalvarLogDia("Mensagem = " + RetTexto);
                    // trsResult here is whatever the last recovery read left, or the empty
                    // structure from the start of the pass.
                    Registro_GravarTransacaoSemSucessoPagSeguro(RetTexto, trsResult);
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia("Catch: " + ex.Message);
                    RetTexto = ex.Message;
                    AtualizaStatusTela(RetTexto);
                    OnFinalizar?.Invoke(1, RetTexto, MontaRetorno(StatusTransacao.Estornada, new InteropPagSeguro.result()), null);
                }
                finally
                {
                    EmTransacao = false;
                }
            }).Start();
        }
        /// <summary>
        /// The outcome is saved as Ignorado with the native result, but OnFinalizar gets code 1 and
        /// a return built from an empty result.
        /// </summary>
        private void Registro_GravarTransacaoSemSucessoPagSeguro(string RetTexto, InteropPagSeguro.result trsResult)
        {
            TefDados.Salvar(RetTransacao?.IdFaturaTef, PagSeguro.Reference, SerializarResultTransaction(trsResult), StatusTransacao.Ignorado);
            AtualizaStatusTela("Finalizando Transação");
            OnFinalizar?.Invoke(1, RetTexto, MontaRetorno(StatusTransacao.Ignorado, new InteropPagSeguro.result()), null);
        }
        /// <summary>
        /// Order matters: OnGravarRetorno first, then the Confirmada save, then OnFinalizar with
        /// code 0. IdTefDados comes first so a recovered transaction updates its original entry.
        /// </summary>
        private void Registro_GravarTransacaoPagSeguro(string RetTexto, InteropPagSeguro.result trsResult)
        {
            AtualizaStatusTela("Gravando Retorno");
            Log.SalvarLogDia("OnGravarRetorno");
            OnGravarRetorno?.Invoke(MontaRetorno(StatusTransacao.Confirmada, trsResult));
            TefDados.Salvar(IdTefDados ?? RetTransacao?.IdFaturaTef, PagSeguro.Reference, SerializarResultTransaction(trsResult), StatusTransacao.Confirmada);
            AtualizaStatusTela("Finalizando Transação");
            Log.SalvarLogDia("OnFinalizar");
            OnFinalizar?.Invoke(0, RetTexto, MontaRetorno(StatusTransacao.Confirmada, trsResult), null);
        }
        private static void InicializarPortaBluetooth(string xPorta)
        {
            // The port name, such as COM5, is passed to the native library as ASCII bytes.
            InteropPagSeguro.InitBTConnection(System.Text.Encoding.ASCII.GetBytes(xPorta));
        }
        private XElement SerializarValorXml(decimal xValorTotal)
        {
            var Serializacao = new XElement("PagSeguro");
            Serializacao.Add(new XElement("ValorTotal", xValorTotal));
            return Serializacao;
        }
        /// <summary>
        /// Tries each port until the native last-approved query returns 0, storing that port as
        /// preferred. If no port answers, the returned buffer still holds the empty structure, so
        /// the caller's reference match fails and a new payment follows.
        /// </summary>
        private IntPtr UltimaTransacaoPagSeguro()
        {
            var PortasBluetooth = LocalizarPortasCOM();
            int QuantidadePortasBluetooth = PortasBluetooth.Count();
            var trsResultUltimaTransacao = new InteropPagSeguro.result();
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(trsResultUltimaTransacao));
            Marshal.StructureToPtr(trsResultUltimaTransacao, ptr, false);
            int NumeroPortaBluetooth = 1;
            foreach (string PortaBluetooth in PortasBluetooth)
            {
                InicializarPortaBluetooth(PortaBluetooth);
                var mensagemTentativa = "Tentativa " + NumeroPortaBluetooth + " de " + QuantidadePortasBluetooth + ": ";
                AtualizaStatusTela((NumeroPortaBluetooth == 1 ? "" : mensagemTentativa) + "Buscando informações sobre sua ultima transação");
                NumeroPortaBluetooth++;
                if (InteropPagSeguro.GetLastApprovedTransactionStatus(ptr) == 0)
                {
                    Registro_ArquivoPagSeguro(PortaBluetooth);
                    break;
                }
            }
            return ptr;
        }
        /// <summary>
        /// A return of 0 is success; any other code is shown, logged and reported through
        /// OnFinalizar with code 1 before returning false.
        /// </summary>
        private bool SetarVersaoPlugPag(ref string RetTexto, byte[] appName, byte[] version)
        {
            int setVersionResponse = InteropPagSeguro.SetVersionName(appName, version);
            if (setVersionResponse == 0)
            {
                AtualizaStatusTela("Versão Setada com Sucesso");
                return true;
            }
            RetTexto = TrataResposta(setVersionResponse);
            AtualizaStatusTela(RetTexto);
            Log.SalvarLogDia("Erro = " + setVersionResponse);
            Log.SalvarLogDia("Mensagem = " + RetTexto);
            OnFinalizar?.Invoke(1, RetTexto, MontaRetorno(StatusTransacao.Ignorado, new InteropPagSeguro.result()), null);
            return false;
        }
        private static InteropPagSeguro.result SerializarClasseResult(IntPtr ptr)
        {
            // Copies the native structure into a managed value; the buffer itself is not released
            // here.
            return (InteropPagSeguro.result)Marshal.PtrToStructure(ptr, typeof(InteropPagSeguro.result));
        }
        /// <summary>
        /// TerminalIndisponivel also stops the port loop, but here it counts as retryable, so the
        /// user can still try again.
        /// </summary>
        private bool VerificaTpRetorno(Enums.TpRetorno xTpRetorno)
        {
            return (
                xTpRetorno == Enums.TpRetorno.TimeOutComunicacao
                || xTpRetorno == Enums.TpRetorno.PortaNaoEncontrada
                || xTpRetorno == Enums.TpRetorno.FormatoValorVendaInvalido
                || xTpRetorno == Enums.TpRetorno.TerminalIndisponivel
            );
        }
        /// <summary>
        /// Blocks the worker thread until the user picks an option; a value of 1 means retry and 0
        /// means give up.
        /// </summary>
        private bool AbrirTelaQuestionamento(Enums.TpRetorno xTpRetorno)
        {
            List<DadosOpcoesMenu> opcoesMenu;
            if (xTpRetorno == Enums.TpRetorno.TimeOutComunicacao)
            {
                // On a timeout both the restart and the locked-terminal options carry value 1, so
                // both lead to a new attempt, which also runs the last-transaction recovery.
                opcoesMenu = new List<DadosOpcoesMenu>()
                {
                    new DadosOpcoesMenu()
                    {
                        Texto = "Meu Terminal reiniciou. Verificar última transação.",
                        Valor = "1"
                    },
                    new DadosOpcoesMenu()
                    {
                        Texto = "Meu Terminal estava bloqueado. Realizar operação Novamente.",
                        Valor = "1"
                    },
                    new DadosOpcoesMenu()
                    {
                        Texto = "A Operação não foi Realizada.",
                        Valor = "0"
                    }
                };
            }
            else
            {
                opcoesMenu = new List<DadosOpcoesMenu>()
                {
                    new DadosOpcoesMenu()
                    {
                        Texto = "Realizar operação Novamente.",
                        Valor = "1"
                    },
                    new DadosOpcoesMenu()
                    {
                        Texto = "A Operaçao não foi Realizada.",
                        Valor = "0"
                    }
                };
            }
            OnAddParametros?.Invoke(TipoParametro.Menu, "Erro ao Capturar o Retorno do Terminal", opcoesMenu);
            // Polls every 500 ms with no time limit until the answer is set from outside; it is
            // cleared afterwards so the next question waits for a new answer.
            while (string.IsNullOrEmpty(ParametroTransacao))
            {
                System.Threading.Thread.Sleep(500);
            }
            var Ret = ParametroTransacao;
            ParametroTransacao = string.Empty;
            return Ret.ToInt() == 1;
        }
        private void TrataModelo(DadosVenda dadosVenda)
        {
            _dadosVenda = dadosVenda;
            PagSeguro = new Modelo();
            PagSeguro.PaymentMethod = RetornaPaymentMethod(dadosVenda.CartaoTipo);
            PagSeguro.InstallmentType = RetornaInstallmentType(dadosVenda.Financiamento);
            PagSeguro.Installment = dadosVenda.NumeroParcelas;
            PagSeguro.Amount = dadosVenda.ValorTotal;
            // Both GUID strings are 36 characters, so Substring(26) keeps the last 10 characters
            // of the first GUID as the terminal reference.
            PagSeguro.Reference = Guid.NewGuid().ToString().Substring(Guid.NewGuid().ToString().Length - 10);
        }
        /// <summary>
        /// Same mapping as the sale overload, but it leaves _dadosVenda and _dadosCancelamento
        /// unchanged.
        /// </summary>
        private void TrataModelo(DadosCancelamento dadosCancelamento)
        {
            PagSeguro = new Modelo();
            PagSeguro.PaymentMethod = RetornaPaymentMethod(dadosCancelamento.CartaoTipo);
            PagSeguro.InstallmentType = RetornaInstallmentType(dadosCancelamento.Financiamento);
            PagSeguro.Installment = dadosCancelamento.NumeroParcelas;
            PagSeguro.Amount = dadosCancelamento.ValorTotal;
            PagSeguro.Reference = Guid.NewGuid().ToString().Substring(Guid.NewGuid().ToString().Length - 10);
        }
        /// <summary>
        /// Writes exactly 12 bytes. Convert.ToInt16 on a char gives its character code, so each
        /// byte is an ASCII digit: 1234 becomes "000000001234" and '0' is stored as 48.
        /// </summary>
        private unsafe void ConvertToByte(byte* buff, int vl)
        {
            string s = String.Format("{0:000000000000}", vl).ToString();
            for (byte w = 0; w < 12; w++)
                buff[w] = (byte)Convert.ToInt16(s[w]);
        }
        /// <summary>
        /// An authorized refund is recorded only when the terminal's transaction code matches the
        /// cancelled sale; otherwise the caller gets code 1 and TefDados is left unchanged.
        /// </summary>
        private void Registro_GravarEstornoPagSeguro(ref string RetTexto, InteropPagSeguro.result trsResult)
        {
            if (!VerificarIntegridadeEstorno(trsResult))
            {
                RetTexto = "A Venda estornada no Terminal não foi a mesma cancelada no PDV. Refaça a operação.";
                OnFinalizar?.Invoke(1, RetTexto, MontaRetorno(StatusTransacao.Ignorado, new InteropPagSeguro.result()), null);

                return;
            }
            AtualizaStatusTela("Gravando Retorno");
            Log.SalvarLogDia("OnGravarRetorno");
            OnGravarRetorno?.Invoke(MontaRetorno(StatusTransacao.Estornada, trsResult));
            TefDados.Salvar(RetTransacao?.IdFaturaTef, PagSeguro.Reference, SerializarResultTransaction(trsResult), StatusTransacao.Estornada);
            AtualizaStatusTela("Finalizando Transação");
            Log.SalvarLogDia("OnFinalizar");
            OnFinalizar?.Invoke(0, RetTexto, MontaRetorno(StatusTransacao.Estornada, trsResult), null);
        }
        private void AtualizaStatusTela(string mensagem)
        {
            OnMudaStatus?.Invoke(mensagem);
        }
        /// <summary>
        /// Converts reais to cents for the terminal, e.g. 12.34 × 100 = 1234.
        /// </summary>
        private int ValorToInt(decimal xValorTotal)
        {
            return Converte.ToInt(xValorTotal * 100M);
        }
        /// <summary>
        /// Maps to the terminal's installment type codes; any other financing kind falls back to 1.
        /// </summary>
        private int RetornaInstallmentType(TipoFinanciamento financiamento)
        {
            switch (financiamento)
            {
                case TipoFinanciamento.AVista:
                    return 1;
                case TipoFinanciamento.ParceladoPeloEstabelecimento:
                    return 2;
                default:
                    return 1;
            }
        }
        /// <summary>
        /// Maps the card type to the terminal's payment method codes, with credit as the fallback;
        /// RetornaTipo maps these codes back to receipt text.
        /// </summary>
        private int RetornaPaymentMethod(TipoCartao cartaoTipo)
        {
            switch (cartaoTipo)
            {
                case TipoCartao.Credito:
                    return 1;
                case TipoCartao.Debito:
                    return 2;
                case TipoCartao.Voucher:
                    return 3;
                default:
                    return 1;
            }
        }
        private bool VerificarIntegridadeEstorno(InteropPagSeguro.result xResult)
        {
            // Matches when the terminal's transaction code contains the stored control code of the
            // sale being cancelled.
            if (xResult.transactionCode.Contains(_dadosCancelamento.CodigoControle))
                return true;
            return false;
        }
        /// <summary>
        /// Sorting by 0 or 1 keeps the system order otherwise, e.g. COM3, COM5, COM7 with COM5
        /// saved gives COM5, COM3, COM7.
        /// </summary>
        private string[] LocalizarPortasCOM()
        {
            PortaCOM = Registro_LerArquivoConfig()?.Element("PortaCOM")?.Value;
            var Portas = SerialPort.GetPortNames();
            if (Portas.Count() == 0)
                throw new Exception("Dispositivo Bluetooth do Computador não configurado corretamente.");
            return Portas.OrderBy(x => x == PortaCOM ? 0 : 1).ToArray();
        }
        /// <summary>
        /// Updates the PortaCOM element in PPPagSeguro.xml; if the file cannot be loaded it is
        /// recreated with only that element.
        /// </summary>
        private void Registro_ArquivoPagSeguro(string xPortaCOM)
        {
            try
            {
                var xArquivo = System.IO.Path.Combine(Funcoes.CurrentDirectory, @"PPPagSeguro.xml");
                var xDados = XElement.Load(xArquivo);
                xDados.SetElementValue("PortaCOM", xPortaCOM);
                xDados.Save(xArquivo, SaveOptions.None);
            }
            catch
            {
                var xArquivo = System.IO.Path.Combine(Funcoes.CurrentDirectory, @"PPPagSeguro.xml");
                var xDados = new XElement("PagSeguro");
                xDados.SetElementValue("PortaCOM", xPortaCOM);
                xDados.Save(xArquivo);
            }
        }
        /// <summary>
        /// Returns null when the file is missing or unreadable, which makes LocalizarPortasCOM keep
        /// the system port order.
        /// </summary>
        private XElement Registro_LerArquivoConfig()
        {
            try
            {
                return XElement.Load(System.IO.Path.Combine(Funcoes.CurrentDirectory, @"PPPagSeguro.xml"));
            }
            catch
            {
                return null;
            }
        }
        private string TrataResposta(int resp)
        {
            // The terminal code is turned into a TpRetorno and then into its Description text, or
            // into the enum name when it has none.
            return this.GetDescription(resp.CEnum<Enums.TpRetorno>());
        }
        /// <summary>
        /// Looks up the enum member by name through reflection; for an undefined value the name is
        /// null, no member matches and ToString gives the number.
        /// </summary>
        public string GetDescription(Enums.TpRetorno xTpRetorno)
        {
            Type type = xTpRetorno.GetType();
            var memberInfo = type.GetMembers().Where(w => w.Name == Enum.GetName(type, xTpRetorno)).FirstOrDefault();
            var attributes = memberInfo?.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();
            if (attributes is DescriptionAttribute descriptionAttribute && descriptionAttribute.Description != null)
            {
                return descriptionAttribute.Description;
            }
            return xTpRetorno.ToString();
        }
        /// <summary>
        /// Builds a 32-column receipt; any exception yields an empty string instead of failing
        /// MontaRetorno.
        /// </summary>
        private string RetornaComprovante(InteropPagSeguro.result xResult, bool xEstabelecimento, StatusTransacao xTpStatus)
        {
            try
            {
                int LarguraBobina = 32;
                string linha = string.Empty;
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(Alinhamento.AlinhaCentro("PAGSEGURO - PLUGPAG", " ", LarguraBobina));
                sb.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", LarguraBobina));
                if (!xEstabelecimento)
                    sb.AppendLine(Alinhamento.AlinhaCentro("VIA DO CLIENTE", " ", LarguraBobina));
                else
                    sb.AppendLine(Alinhamento.AlinhaCentro("VIA DO ESTABELECIMENTO", " ", LarguraBobina));
                sb.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", LarguraBobina));
                linha = "Tipo de Transação: ";
                sb.AppendLine(Alinhamento.AlinhaCentro(linha + Alinhamento.AlinhaDireita(RetornaTipo(), " ", LarguraBobina - linha.Length), " ", LarguraBobina));
                linha = "Cartao: ";
                // The card number is the BIN padded with asterisks to 12 characters followed by
                // the holder digits, the same format MontaRetorno stores.
                sb.AppendLine(linha + Alinhamento.AlinhaDireita(Alinhamento.AlinhaEsquerda(xResult.bin, "*", 12) + xResult.holder, " ", LarguraBobina - linha.Length));
                linha = "Data/Hora: ";
                sb.AppendLine(linha + Alinhamento.AlinhaDireita(Converte.CDate($"{xResult.date} {xResult.time}").ToString("dd/MM/yyyy HH:mm"), " ", LarguraBobina - linha.Length));
                linha = "Autorização: ";
                // References longer than one receipt line are wrapped over several lines instead
                // of right-aligned.
                if (xResult.userReference.Length > LarguraBobina)
                    sb.AppendLine(Alinhamento.AlinhamentoMultiLinhas(Alinhamento.Orientacao.OrientarTexto, $"{linha}{xResult.userReference}", LarguraBobina, " "));
                else
                    sb.AppendLine(linha + Alinhamento.AlinhaDireita(xResult.userReference, " ", LarguraBobina - linha.Length));
                linha = "Bandeira: ";
                sb.AppendLine(linha + Alinhamento.AlinhaDireita(xResult.cardBrand, " ", LarguraBobina - linha.Length));
                linha = "Nro Terminal: ";
                sb.AppendLine(linha + Alinhamento.AlinhaDireita(xResult.terminalSerialNumber, " ", LarguraBobina - linha.Length));
                sb.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", LarguraBobina));
                // Amount and installments come from the current transaction model, for a sale or
                // a refund. Any exception yields an empty receipt.
                sb.AppendLine($"VALOR: R$ {PagSeguro.Amount}");
                if (PagSeguro.Installment > 1)
                    sb.AppendLine($"Nro. Parcelas: {PagSeguro.Installment}");
                sb.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", LarguraBobina));
                linha = "";
                // Statuses other than Confirmada and Estornada leave a blank centred line.
                switch (xTpStatus)
                {
                    case StatusTransacao.Confirmada:
                        linha = "Transação Aprovada";
                        break;
                    case StatusTransacao.Estornada:
                        linha = "Transação Cancelada";
                        break;
                }
                sb.AppendLine(Alinhamento.AlinhaCentro(linha, " ", LarguraBobina));
                sb.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", LarguraBobina));
                sb.AppendLine(Alinhamento.AlinhaDireita("Impresso em: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), " ", LarguraBobina));
                return sb.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
        private string RetornaTipo()
        {
            switch (PagSeguro.PaymentMethod)
            {
                case 1:
                    return "CREDITO";
                case 2:
                    return "DEBITO";
                case 3:
                    return "VOUCHER";
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Exceptions are swallowed, so the caller may get a partly filled return; both
        /// Identificacao and CodigoControle carry the transaction code.
        /// </summary>
        private DadosRetornoTransacao MontaRetorno(StatusTransacao statusTransacao, InteropPagSeguro.result xResult)
        {
            DadosRetornoTransacao retorno = new DadosRetornoTransacao();
            try
            {
                var xRetCartao = Converte.CDate($"{xResult.date} {xResult.time}");
                retorno.IdFaturaTef = IdTefDados;
                retorno.Identificacao = xResult.transactionCode;
                retorno.NSU = xResult.hostNsu;
                retorno.CodigoControle = xResult.transactionCode;
                retorno.CodigoAutorizacao = xResult.userReference;
                retorno.ReciboCliente = RetornaComprovante(xResult, false, statusTransacao);
                retorno.ReciboEstabelecimento = RetornaComprovante(xResult, true, statusTransacao);
                retorno.Bandeira = xResult.cardBrand;
                retorno.DataAutorizacao = xRetCartao;
                retorno.Financiamento = "PAGSEGURO_WIN";
                retorno.Rede = xResult.cardBrand;
                retorno.QuantidadeTransacoesPendentes = 0;
                retorno.NumeroCartao = Alinhamento.AlinhaEsquerda(xResult.bin, "*", 12) + xResult.holder;
                retorno.statusTransacao = statusTransacao;
                retorno.CupomTransacoesAbertas = new List<string>();
                retorno.DataTransacoesAbertas = new List<string>();
                retorno.HoraTransacoesAbertas = new List<string>();
                // Sale data is preferred when both data objects are set.
                retorno.SessaoValores = _dadosVenda?.SessaoValores ?? _dadosCancelamento?.SessaoValores;
                retorno.Xml = SerializarResultTransaction(xResult);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return retorno;
        }
        /// <summary>
        /// The empty namespace mapping keeps xmlns attributes out of the XML that is stored in
        /// TefDados and in the return.
        /// </summary>
        private XElement SerializarResultTransaction(InteropPagSeguro.result xResult)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(xResult.GetType());
            var ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            var stw = new System.IO.StringWriter();
            xmlSerializer.Serialize(stw, xResult, ns);
            return XElement.Parse(stw.ToString());
        }
        #endregion

        #region Ignorados
        /// <summary>
        /// Operations in this region only report that they are unsupported here; none talks to the
        /// terminal.
        /// </summary>
        public override void IniciarTransacao(PayGo.Enums.E_PWOPER operacao, List<PayGo.CustomObjects.PW_Parameter> listaParametros, bool salvaStatusTransacao = true)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
        }

        public override void TransacaoAdministrativa(DadosCancelamento dadosCancelamento)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
        }

        public override void ReimprimirUltimoCupom(DadosVenda dadosVenda)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
        }
        /// <summary>
        /// Always returns 1 without confirming anything.
        /// </summary>
        public override int ConfirmarTransacao(PayGo.Enums.E_PWCNF statusTransacao, List<PayGo.CustomObjects.PW_Parameter> parametrosTransacao)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
            return 1;
        }
        public override void ConfirmarTransacao(DadosTef dados, int Confirma, string CupomFiscal, string DataFiscal, string HoraFiscal)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
        }
        public override void MostrarNoPinPad(DadosTef dados, string mensagem = "")
        {
        }
        public override List<PayGo.CustomObjects.PW_Parameter> GetResultadoTransacao(out string mensagem)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
            mensagem = null;
            return null;
        }
        public override string SolicitarDocumento(DadosTef dados)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
            return null;
        }
        public override string SolicitarNroCartao(DadosTef dados)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
            return null;
        }
        public override string SolicitarSenha(DadosTef dados)
        {
            OnMudaStatus?.Invoke("Não implementado para esta Configuração");
            return null;
        }
        /// <summary>
        /// The PC pin pad is never used for typing; the terminal handles all card input.
        /// </summary>
        public override bool PermiteDigitacaoPinPad()
        {
            return false;
        }
        #endregion
    }
}
