/*
 * Puts a fiscal (ECF) printer or a non-fiscal printer behind one set of cash-register operations.
 * Ativar builds a clImpressorFiscal or a clImpressorNaoFiscal from the inherited port and print
 * settings. The other operations pick their branch from RetTpImpressor(Impressor), call the
 * matching instance and copy its RetNumero and RetTexto back. Errors do not propagate. Each
 * operation catches exceptions, sets RetNumero to 1 (0 means success) with the exception text, and
 * most log the final pair from a finally block. Ativar, or AtualizarStatus, which calls it, has to
 * run before the other operations, because they use the instance fields without null checks.
 */
using JalviVan.Dispositivos.Impressor.ECF;
using JalviVan.Dispositivos.Impressor.NF;
using TorleRix.Util;
using System;

namespace JalviVan.Dispositivos.Impressor
{
    /// <summary>
    /// Callers read the outcome of every call from the inherited RetNumero and RetTexto rather than
    /// from a return value or an exception.
    /// </summary>
    public class clImpressor : clPropriedadesImpressor
    {
        /// <summary>
        /// Only one of xFiscal and xNaoFiscal is normally in use. Ativar clears xFiscal when a
        /// non-fiscal printer is activated but never clears xNaoFiscal, so after a switch to the
        /// fiscal type both can be non-null.
        /// </summary>
        public clImpressorFiscal xFiscal;
        public clImpressorNaoFiscal xNaoFiscal;

        #region Ativa & Desativa Impressora

        /// <summary>
        /// Chooses its branch from the xTpImp argument, while the other operations choose from the
        /// Impressor model string. If the two disagree, a later call can reach a null instance and
        /// report the NullReferenceException text with RetNumero 1.
        /// </summary>
        public void Ativar(TpImpressor xTpImp)
        {
            try
            {
                if (xTpImp == TpImpressor.ECF)
                {
                    if (xFiscal != null) xFiscal.Desativar();
                    xFiscal = new clImpressorFiscal();
                    // Copies the connection settings and the header and footer lines into the new
                    // instance before it is activated. Parity is passed only on this branch, and
                    // Colunas only on the non-fiscal branch.
                    xFiscal.Impressor = Impressor;
                    xFiscal.Porta = Porta;
                    xFiscal.Baud = Baud;
                    xFiscal.Parity = Parity;
                    xFiscal.DataBits = DataBits;
                    xFiscal.StopBit = StopBit;
                    xFiscal.Cabecalho01 = Cabecalho01;
                    xFiscal.Cabecalho02 = Cabecalho02;
                    xFiscal.Rodape01 = Rodape01;
                    xFiscal.Rodape02 = Rodape02;
                    // The instance reports through its own RetNumero and RetTexto, which are
                    // copied right after. If this call throws, the copy is skipped and the catch
                    // sets the result instead.
                    xFiscal.Ativar();
                    RetTexto = xFiscal.RetTexto;
                    RetNumero = xFiscal.RetNumero;
                }
                else
                {
                    // The previous non-fiscal instance is deactivated before it is replaced, so
                    // the port is released before the new instance opens it. The fiscal branch
                    // does the same, and a fiscal instance from an earlier activation is
                    // released and cleared here.
                    if (xFiscal != null) { xFiscal.Desativar(); xFiscal = null; }
                    if (xNaoFiscal != null) xNaoFiscal.Desativar();
                    xNaoFiscal = new clImpressorNaoFiscal();
                    xNaoFiscal.Impressor = Impressor;
                    xNaoFiscal.Porta = Porta;
                    xNaoFiscal.Baud = Baud;
                    xNaoFiscal.DataBits = DataBits;
                    xNaoFiscal.StopBit = StopBit;
                    xNaoFiscal.Colunas = Colunas;
                    xNaoFiscal.Cabecalho01 = Cabecalho01;
                    xNaoFiscal.Cabecalho02 = Cabecalho02;
                    xNaoFiscal.Rodape01 = Rodape01;
                    xNaoFiscal.Rodape02 = Rodape02;
                    // The non-fiscal instance is activated only after all of its settings are
                    // assigned, so it opens with the configured port and column width.
                    xNaoFiscal.Ativar();
                    RetNumero = xNaoFiscal.RetNumero;
                    RetTexto = xNaoFiscal.RetTexto;
                }

                // This is a consistency check between the requested type and the instance that
                // exists. Because xFiscal is tested first, the non-fiscal branch above clears
                // any fiscal instance left from an earlier activation.
                if (xTpImp != (xFiscal != null ? TpImpressor.ECF : TpImpressor.NAOFISCAL))
                {
                    RetNumero = 1;
                    RetTexto = "Configurações da Impressora Inválida.";
                }
            }
            catch (Exception e)
            {
                // An exception from construction or activation becomes RetNumero 1 with its
                // message, so callers must check RetNumero rather than wait for an exception.
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                // Runs on every path, so the log shows the final code and text, including any
                // override from the consistency check.
                Log.SalvarLogDia("Comunicação ECF", string.Format("Ativar() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// Branches on the Impressor model, not on which instance exists. For an ECF model it calls
        /// xFiscal.Desativar and relays its result. For any other model it only reports success and
        /// does not call xNaoFiscal.Desativar.
        /// </summary>
        public void Desativar()
        {
            try
            {
                if(RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    // If no fiscal instance was created, this throws NullReferenceException, which
                    // the catch reports as RetNumero 1.
                    xFiscal.Desativar();
                    RetTexto = xFiscal.RetTexto;
                    RetNumero = xFiscal.RetNumero;
                }
                else
                {
                    RetTexto = "Equipamento desativado com Sucesso";
                    RetNumero = 0;
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("Desativar() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        #endregion

        /// <summary>
        /// Resets the result first. An xVias of 0 then returns with RetNumero 0 and an empty
        /// RetTexto, which counts as success, and writes no log entry, because the return comes
        /// before the try block.
        /// </summary>
        public void Abertura(clImpressorNaoFiscal.TpVersaoLayout xVersaoLayout, int xContador, decimal xValor, string xFormaPag, string xSessao, string xUsuario, string xCaixa, string xResponsavel, string xInfAdic, int xVias)
        {
            RetTexto = string.Empty;
            RetNumero = 0;
            if (xVias == 0) return;
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    // The fiscal call takes only the amount, the payment form and the copy count.
                    // The remaining arguments reach only the non-fiscal instance.
                    xFiscal.Abertura(xValor, xFormaPag, xVias);
                    // If the first call reports RetNumero 1 for any reason, the call is repeated
                    // once with the payment form "DINHEIRO", and the second result is the one
                    // reported. Example: xFormaPag "CARTAO" fails, the retry with "DINHEIRO"
                    // succeeds, and RetNumero ends as 0.
                    if (xFiscal.RetNumero == 1) xFiscal.Abertura(xValor, "DINHEIRO", xVias);
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    xNaoFiscal.Abertura(xVersaoLayout, xContador, xValor, xFormaPag, xSessao, xUsuario, xCaixa, xResponsavel, xInfAdic, xVias);
                    RetNumero = xNaoFiscal.RetNumero;
                    RetTexto = xNaoFiscal.RetTexto;
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("Abertura() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// Same flow as Abertura: reset, early return when xVias is 0, a fiscal call with one
        /// "DINHEIRO" retry, or the full argument list for the non-fiscal instance.
        /// </summary>
        public void Sangria(clImpressorNaoFiscal.TpVersaoLayout xVersaoLayout, int xContador, decimal xValor, string xFormaPag, string xSessao, string xUsuario, string xCaixa, string xResponsavel, string xInfAdic, int xVias)
        {
            RetTexto = string.Empty;
            RetNumero = 0;
            if (xVias == 0) return;
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    xFiscal.Sangria(xValor, xFormaPag, xVias);
                    if (xFiscal.RetNumero == 1) xFiscal.Sangria(xValor, "DINHEIRO", xVias);
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    xNaoFiscal.Sangria(xVersaoLayout, xContador, xValor, xFormaPag, xSessao, xUsuario, xCaixa, xResponsavel, xInfAdic, xVias);
                    RetNumero = xNaoFiscal.RetNumero;
                    RetTexto = xNaoFiscal.RetTexto;
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("Sangria() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// Same flow as Abertura and Sangria, including the early return for zero copies and the
        /// single "DINHEIRO" retry on the fiscal branch.
        /// </summary>
        public void Suprimento(clImpressorNaoFiscal.TpVersaoLayout xVersaoLayout, int xContador, decimal xValor, string xFormaPag, string xSessao, string xUsuario, string xCaixa, string xResponsavel, string xInfAdic, int xVias)
        {
            RetTexto = string.Empty;
            RetNumero = 0;
            if (xVias == 0) return;
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    xFiscal.Suprimento(xValor, xFormaPag, xVias);
                    if (xFiscal.RetNumero == 1) xFiscal.Suprimento(xValor, "DINHEIRO", xVias);
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    xNaoFiscal.Suprimento(xVersaoLayout, xContador, xValor, xFormaPag, xSessao, xUsuario, xCaixa, xResponsavel, xInfAdic, xVias);
                    RetNumero = xNaoFiscal.RetNumero;
                    RetTexto = xNaoFiscal.RetTexto;
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("Suprimento() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// Same flow as Abertura. On the fiscal branch, a failed first call is retried once with
        /// "DINHEIRO".
        /// </summary>
        public void Despesa(clImpressorNaoFiscal.TpVersaoLayout xVersaoLayout, int xContador, decimal xValor, string xFormaPag, string xSessao, string xUsuario, string xCaixa, string xResponsavel, string xInfAdic, int xVias)
        {
            RetTexto = string.Empty;
            RetNumero = 0;
            if (xVias == 0) return;
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    xFiscal.Despesa(xValor, xFormaPag, xVias);
                    if (xFiscal.RetNumero == 1) xFiscal.Despesa(xValor, "DINHEIRO", xVias);
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    xNaoFiscal.Despesa(xVersaoLayout, xContador, xValor, xFormaPag, xSessao, xUsuario, xCaixa, xResponsavel, xInfAdic, xVias);
                    RetNumero = xNaoFiscal.RetNumero;
                    RetTexto = xNaoFiscal.RetTexto;
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("Despesa() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// Same flow as Abertura. The reset before the zero-copy check means a skipped call never
        /// keeps a previous error.
        /// </summary>
        public void Receita(clImpressorNaoFiscal.TpVersaoLayout xVersaoLayout, int xContador, decimal xValor, string xFormaPag, string xSessao, string xUsuario, string xCaixa, string xResponsavel, string xInfAdic, int xVias)
        {
            RetTexto = string.Empty;
            RetNumero = 0;
            if (xVias == 0) return;
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    xFiscal.Receita(xValor, xFormaPag, xVias);
                    if (xFiscal.RetNumero == 1) xFiscal.Receita(xValor, "DINHEIRO", xVias);
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    xNaoFiscal.Receita(xVersaoLayout, xContador, xValor, xFormaPag, xSessao, xUsuario, xCaixa, xResponsavel, xInfAdic, xVias);
                    RetNumero = xNaoFiscal.RetNumero;
                    RetTexto = xNaoFiscal.RetTexto;
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("Receita() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// Both device types support this operation, so the non-fiscal branch calls through to
        /// xNaoFiscal instead of only reporting success.
        /// </summary>
        public void AbreGaveta()
        {
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    xFiscal.AbreGaveta();
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    xNaoFiscal.AbreGaveta();
                    RetNumero = xNaoFiscal.RetNumero;
                    RetTexto = xNaoFiscal.RetTexto;
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("AbreGaveta() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// Runs only on a fiscal model. For a non-fiscal model it sets RetNumero 0 with the text
        /// "Não Implementado", so a caller that checks only RetNumero sees success.
        /// </summary>
        public void LeituraX()
        {
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    xFiscal.LeituraX();
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    RetNumero = 0;
                    RetTexto = "Não Implementado";
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("LeituraX() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// Same as LeituraX: it runs only on a fiscal model, and otherwise returns RetNumero 0 with
        /// "Não Implementado".
        /// </summary>
        public void ReducaoZ()
        {
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    xFiscal.ReducaoZ();
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    RetNumero = 0;
                    RetTexto = "Não Implementado";
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("ReducaoZ() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// On a fiscal model, a null xRelatorio throws inside the try and is reported as RetNumero
        /// 1. On a non-fiscal model the text is never read.
        /// </summary>
        public void RelatorioGerencial(string xRelatorio)
        {
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    // Splits on Environment.NewLine with StringSplitOptions.None, so empty lines
                    // are kept. On Windows, "A\r\n\r\nB\r\n" becomes "A", "", "B", "".
                    xFiscal.RelatorioGerencial(xRelatorio.Split(new[] { Environment.NewLine}, StringSplitOptions.None));
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    RetNumero = 0;
                    RetTexto = "Não Implementado";
                }

            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("RelatorioGerencial() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// Sets Status to Tentando and clears the result, then derives StatusImpressor and Status,
        /// and activates the printer when the status shows it is not ready. Trace of a first call
        /// with no instances: TrataRetStatusImpressor returns Desconhecido, Status becomes
        /// Problemas, and the Desconhecido case calls Ativar.
        /// </summary>
        public void AtualizarStatus(TpImpressor xTpImp)
        {
            try
            {
                Status = TpStatus.Tentando;
                RetNumero = 0;
                RetTexto = string.Empty;
                // TrataRetStatusImpressor queries the device only when RetNumero is 0, which the
                // reset just above guarantees.
                RetStatus(xTpImp);

                switch (StatusImpressor)
                {
                    case TpImpStatus.Nao_Inicializada :
                        // Status keeps the value TrataRetStatus gave it before this call. The
                        // effect of the new activation shows only in RetNumero and RetTexto until
                        // the next AtualizarStatus.
                        Ativar(xTpImp);
                        break;
                    case TpImpStatus.Desconhecido :
                        // Usually only one instance is set, so this holds for almost every
                        // Desconhecido result and leads to a new Ativar. It is false only when
                        // both instances exist, which can happen after a switch from non-fiscal to
                        // fiscal.
                        if (xFiscal == null || xNaoFiscal == null)
                            Ativar(xTpImp);
                        break;
                }
            }
            catch (ACBrFramework.ACBrException e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
                Status = TpStatus.Problemas;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
                Status = TpStatus.Problemas;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("AtualizarStatus() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// The order matters, because TrataRetStatus reads the StatusImpressor value stored by the
        /// line before.
        /// </summary>
        private void RetStatus(TpImpressor xTpImp)
        {
            StatusImpressor = TrataRetStatusImpressor(xTpImp);
            TrataRetStatus();
        }

        /// <summary>
        /// Desconhecido maps to Problemas. Relatorio, Requer_Z and Requer_X map to Alerta.
        /// Nao_Inicializada maps to Desativado. Every other value, including Livre, Venda,
        /// Pagamento and Bloqueado, maps to Ativado.
        /// </summary>
        private void TrataRetStatus()
        {
            switch (StatusImpressor)
            {
                case TpImpStatus.Desconhecido :
                    Status = TpStatus.Problemas;
                    break;

                case TpImpStatus.Relatorio :
                case TpImpStatus.Requer_Z :
                case TpImpStatus.Requer_X :
                    Status = TpStatus.Alerta;
                    break;

                case TpImpStatus.Nao_Inicializada :
                    Status = TpStatus.Desativado;
                    break; 

                default :
                    Status = TpStatus.Ativado;
                    break;
            }
        }

        /// <summary>
        /// Returns Desconhecido without querying the device when RetNumero is already non-zero on
        /// entry or when neither instance exists. In those cases RetNumero and RetTexto stay as
        /// they were.
        /// </summary>
        public TpImpStatus TrataRetStatusImpressor(TpImpressor xTpImp)
        {
            try
            {
                TpImpStatus xImpStatus = TpImpStatus.Desconhecido;

                if (RetNumero == 0)
                {
                    if (xNaoFiscal != null || xFiscal != null)
                    {
                        // Dispatches on the Impressor model. If the matching instance is null, the
                        // resulting exception makes the catch return Desconhecido.
                        if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                        {
                            xImpStatus = xFiscal.RetStatus();
                            RetNumero = xFiscal.RetNumero;
                            RetTexto = xFiscal.RetTexto;
                        }
                        else
                        {
                            xImpStatus = xNaoFiscal.RetStatus();
                            RetNumero = xNaoFiscal.RetNumero;
                            RetTexto = xNaoFiscal.RetTexto;
                        }

                        // Compares the requested type with whether xFiscal exists. Example: with
                        // both instances set and xTpImp NAOFISCAL, the left side is NAOFISCAL and
                        // the right side is ECF, so the status becomes Desconhecido with RetNumero
                        // 1.
                        if (xTpImp != (xFiscal != null ? TpImpressor.ECF : TpImpressor.NAOFISCAL))
                        {
                            xImpStatus = TpImpStatus.Desconhecido;
                            RetNumero = 1;
                            RetTexto = "Configurações da Impressora Inválida.";
                        }
                    }
                }

                return xImpStatus;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
                return TpImpStatus.Desconhecido;
            }
            finally
            {
                // The log line is written on the normal return and on the catch's return alike.
                Log.SalvarLogDia("Comunicação ECF", string.Format("TrataRetStatusImpressor() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// Returns 0 for a non-fiscal model (RetNumero 0) and also for an exception (RetNumero 1),
        /// so a result of 0 has to be read together with RetNumero.
        /// </summary>
        public int RetNumCupom()
        {
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    int retorno = xFiscal.RetNumCupom();
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                    return retorno;
                }

                RetNumero = 0;
                RetTexto = "Consulta de Cupom não Disponível";
                return 0;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
                return 0;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("RetNumCupom() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// Follows the same pattern as RetNumCupom: a result of 0 means either a non-fiscal model
        /// or an error, depending on RetNumero.
        /// </summary>
        public int RetNumItem()
        {
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    int retorno = xFiscal.RetNumItem();
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                    return retorno;
                }

                RetNumero = 0;
                RetTexto = "Consulta não Disponível";
                return 0;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
                return 0;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("RetNumItem() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// A subtotal of 0 can mean a non-fiscal model, an error, or a real zero, so RetNumero and
        /// RetTexto have to be checked.
        /// </summary>
        public decimal RetSubTotal()
        {
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    decimal retorno = xFiscal.RetSubTotal();
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                    return retorno;
                }

                RetNumero = 0;
                RetTexto = "Consulta não Disponível";
                return 0;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
                return 0;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("RetSubTotal() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// Returns false both when the model cannot be queried and on an exception, so false alone
        /// does not mean the paper supply is fine.
        /// </summary>
        public bool RetPoucoPapel()
        {
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    bool retorno = xFiscal.RetPoucoPapel();
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                    return retorno;
                }

                RetNumero = 0;
                RetTexto = "Consulta Indisponível";
                return false;
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
                return false;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("RetPoucoPapel() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// On a non-fiscal model nothing is sent to a device and only success is reported.
        /// VendeItem, IniciaFechamento, EfetuaFormaPag, FechaCupom, CancelaCupom and CancelaItem
        /// behave the same way, so one call sequence completes on both printer types.
        /// </summary>
        public void AbreCupom(string xCnpj, string xCliente, string xEndereco)
        {
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    xFiscal.AbreCupom(xCnpj, xCliente, xEndereco);
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    RetNumero = 0;
                    RetTexto = "Cupom Aberto com Sucesso";
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("AbreCupom() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// With the defaults, an item is sold in unit "UN" with a discount or surcharge of 0, read
        /// as a value (TpPerc.Valor) and as a discount. The arguments go to xFiscal.VendItem in the
        /// same order.
        /// </summary>
        public void VendeItem(string xCodigo, string xDescricao, string xAliquota, decimal xQtd, decimal xVUnitario, string xUnidade = "UN",
                              decimal xDescAcresc = 0, TpPerc xTpPerc = TpPerc.Valor, TpDescAcresc xTpDescAcresc = TpDescAcresc.Desconto)
        {
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    xFiscal.VendItem(xCodigo, xDescricao, xAliquota, xQtd, xVUnitario, xUnidade, xDescAcresc, xTpPerc, xTpDescAcresc);
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    RetNumero = 0;
                    RetTexto = "Item Inserido com Sucesso";
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("VendeItem() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// xvDescAcresc is passed to the fiscal instance unchanged, with no check at this level.
        /// </summary>
        public void IniciaFechamento(decimal xvDescAcresc)
        {
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    xFiscal.IniciaFechamento(xvDescAcresc);
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    RetNumero = 0;
                    RetTexto = "Fechamento Iniciado com Sucesso";
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("IniciaFechamento() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        public void EfetuaFormaPag(string xFormaPag, decimal xValor)
        {
            // Amounts not greater than Converte.CDecimal(0, 2) are rejected with RetNumero 1. This
            // happens before the try block, so no log line is written for them.
            if (xValor <= Converte.CDecimal(0, 2))
            {
                RetTexto = "Valor do Pagamento deve ser maior que R$ 0,00";
                RetNumero = 1;
                return;
            }

            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    xFiscal.EfetuaPagamento(xFormaPag, xValor);
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    RetNumero = 0;
                    RetTexto = "Pagamento Inserido com Sucesso";
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("EfetuaFormaPag() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// xObs reaches only the fiscal instance. The non-fiscal branch ignores it.
        /// </summary>
        public void FechaCupom(string xObs)
        {
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    xFiscal.FechaCupom(xObs);
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    RetNumero = 0;
                    RetTexto = "Cupom Finalizado com Sucesso";
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("FechaCupom() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// Cancels through the fiscal instance. On a non-fiscal model it only reports success.
        /// </summary>
        public void CancelaCupom()
        {
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    xFiscal.CancelaCupom();
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    RetNumero = 0;
                    RetTexto = "Cupom Cancelado com Sucesso";
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("CancelaCupom() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }

        /// <summary>
        /// xNitem defaults to 0 and is passed to xFiscal.CancelaItem unchanged.
        /// </summary>
        public void CancelaItem(int xNitem = 0)
        {
            try
            {
                if (RetTpImpressor(Impressor) == TpImpressor.ECF)
                {
                    xFiscal.CancelaItem(xNitem);
                    RetNumero = xFiscal.RetNumero;
                    RetTexto = xFiscal.RetTexto;
                }
                else
                {
                    RetNumero = 0;
                    RetTexto = "Item cancelado com Sucesso";
                }
            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
            }
            finally
            {
                Log.SalvarLogDia("Comunicação ECF", string.Format("CancelaItem() - RetNumero: {0} RetTexto: {1}", RetNumero, RetTexto));
            }
        }
    }
}
