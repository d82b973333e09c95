/*
 * Wraps one fiscal printer (ECF) behind simple commands: activation, cash entries and withdrawals,
 * drawer and paper control, X and Z readings, management reports, status queries, and the full
 * receipt cycle from opening to payment and closing. Every command works on the single ACBrECF
 * instance held in xECF, which Ativar configures from the inherited connection settings; the other
 * commands assume Ativar has run. Each command reports its outcome through the inherited RetNumero
 * and RetTexto (0 and empty for success, 1 and a message for failure) instead of throwing. Most
 * commands first read the printer state and refuse to send anything when the state is on their
 * blocked list. A receipt is driven by AbreCupom, VendItem, IniciaFechamento, EfetuaPagamento and
 * FechaCupom in turn; the class keeps no receipt progress of its own, so the printer's state and
 * the library's exceptions enforce that order.
 */
using ACBrFramework;
using ACBrFramework.ECF;
using System;
using System.Linq;
using System.IO;
using TorleRix.Util;
using System.Xml.Linq;

namespace JalviVan.Dispositivos.Impressor.ECF
{
    /// <summary>
    /// Uses the model name in Impressor and the port settings from clPropriedadesImpressor, and
    /// writes results into the inherited RetNumero, RetTexto and StatusImpressor members.
    /// </summary>
    public class clImpressorFiscal : clPropriedadesImpressor
    {
        
        #region "Eventos"
        /// <summary>
        /// Attached to xECF in Ativar. The body is empty, so low-paper notices are dropped; callers
        /// who need that information poll RetPoucoPapel instead.
        /// </summary>
        void XECF_OnMsgPoucoPapel(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Attached to xECF in Ativar alongside the low-paper handler. The body is empty, so an
        /// out-of-paper event has no effect here; the failing command still reports through its own
        /// catch blocks.
        /// </summary>
        void XECF_OnErrorSemPapel(object sender, EventArgs e)
        {
            ;
        }
        #endregion
        #region "Comandos"
        /// <summary>
        /// The one library object for this printer, shared by every command in the class. Ativar
        /// sets its model and serial settings, and the rest of the class reads its state and sends
        /// commands through it, so it must be activated before any other command is used.
        /// </summary>
        ACBrECF xECF = new ACBrECF();

        /// <summary>
        /// Configures xECF from the inherited settings, opens the connection and checks the
        /// resulting state. RetNumero is 1 if the model is not an ECF, if any exception is raised,
        /// or if the printer reports an unknown or uninitialised state after activation.
        /// </summary>
        public void Ativar()
        {
            // Both results are cleared first so that a success leaves no message from an earlier
            // command.
            RetNumero = 0;
            RetTexto = string.Empty;
            // Every command repeats this guard. If Impressor names a model that RetTpImpressor
            // does not classify as an ECF, the call fails at once with RetNumero 1, and xECF is
            // never touched.
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                try
                {
                    // Unrecognised names come back as ecfNenhum from RetModeloECF, and that value
                    // is passed to the library as it is.
                    xECF.Modelo = RetModeloECF(Impressor);
                    xECF.Device.TimeOut = 10;
                    // Baud, DataBits, Parity and StopBit are the inherited settings in their own
                    // form; the Ret* helpers convert them into the values the library's Device
                    // expects before the port is opened.
                    xECF.Device.Baud = RetBaud(Baud);
                    xECF.Device.Porta = Porta;
                    xECF.Device.DataBits = RetDataBits(DataBits);
                    xECF.Device.Parity = RetParity(Parity);
                    xECF.Device.StopBits = RetStopBits(StopBit);
                    // Set before xECF.Ativar so that it already applies to the activation command.
                    xECF.Retentar = false;
                    xECF.Ativar();
                    // The handlers are attached only after Ativar returns, so if activation
                    // throws, neither handler is attached.
                    xECF.OnErrorSemPapel += XECF_OnErrorSemPapel;
                    xECF.OnMsgPoucoPapel += XECF_OnMsgPoucoPapel;
                    
                    EstadoECF Estado = xECF.Estado;
                    // The printer counts as not ready after activation when its state is
                    // estDesconhecido or estNaoInicializada. The operator is the non-short-circuit
                    // |, so all comparisons are evaluated, which is harmless because they only
                    // test a local copy of the state.
                    if ((Estado == EstadoECF.estDesconhecido | Estado == EstadoECF.estNaoInicializada)) { RetNumero = 1; }

                    // RetTexto holds the state name even on success (for example the name of
                    // estLivre), so callers must test RetNumero and not expect an empty message.
                    RetTexto = xECF.Estado.ToString();
                }
                catch (ACBrException ex)
                {
                    RetNumero = 1;
                    RetTexto = ex.Message;
                }
                catch (Exception e2)
                {
                    RetNumero = 1;
                    RetTexto = e2.Message;
                }
            }
        }

        /// <summary>
        /// Closes the connection to the printer. It is subject to the same model guard as the other
        /// commands, and any exception from the library is turned into RetNumero 1 with its
        /// message.
        /// </summary>
        public void Desativar()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                try
                {
                    xECF.Retentar = false;
                    xECF.Desativar();
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                }
            }
        }

        /// <summary>
        /// Records the opening float as a cash entry. The amount goes to the printer unchecked:
        /// unlike Sangria, Receita and Despesa, this method has no greater-than-zero test.
        /// </summary>
        public void Abertura(decimal xValor, string xFPag, int xVias)
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    EstadoECF Estado = xECF.Estado;
                    // Nine states block the command. It goes ahead when the printer is free
                    // (estLivre) or in any state not on this list. A blocked call reports the
                    // state name, for example "Comando não executado. Status : estVenda".
                    if ((Estado == EstadoECF.estVenda | Estado == EstadoECF.estNaoInicializada | Estado == EstadoECF.estDesconhecido | Estado == EstadoECF.estBloqueada | Estado == EstadoECF.estRelatorio | Estado == EstadoECF.estPagamento | Estado == EstadoECF.estRequerZ | Estado == EstadoECF.estRequerX | Estado == EstadoECF.estNaoFiscal))
                    {
                        RetNumero = 1;
                        RetTexto = string.Format("Comando não executado. Status : {0}", Estado.ToString());
                        ;
                    }
                    else
                    {
                        // The description starts as the default text and can be replaced by the
                        // "abertura" attribute of the first "movs" element under the root of
                        // Zenlenex_FPag_ECF.xml in Funcoes.CurrentDirectory.
                        string xDescri = "ABERTURA";
                        if (File.Exists(Path.Combine(Funcoes.CurrentDirectory, "Zenlenex_FPag_ECF.xml")))
                        {
                            try
                            {
                                // If the file cannot be parsed, or it has no "movs" element
                                // (FirstOrDefault then yields null), an exception is raised,
                                // swallowed by the empty catch, and the default text is kept.
                                xDescri = Converte.CStringAtributo(XDocument.Load(Path.Combine(Funcoes.CurrentDirectory, "Zenlenex_FPag_ECF.xml")).Root.Elements("movs").FirstOrDefault().Attribute("abertura"));
                            }
                            catch { }
                        }

                        // The cash entry is issued once whatever the copy count, since each entry
                        // adds the amount to the printer's totals; zero or a negative count prints
                        // nothing and still reports success in RetNumero.
                        if (xVias > 0)
                        {
                            // The second argument is always an empty string. The description read
                            // above and the payment form name go in the third and fourth
                            // positions.
                            xECF.Suprimento(xValor, string.Empty, xDescri, xFPag);
                        }
                    }
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                }
            }
        }

        /// <summary>
        /// Records a withdrawal from the drawer. An amount of zero or less is refused before the
        /// printer is contacted; after that it follows the same state check and description lookup
        /// as Abertura.
        /// </summary>
        public void Sangria(decimal xValor, string xFPag, int xVias)
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                // For example, 0 and -5 are rejected with the message about R$ 0,00, while 0.01
                // goes on to the state check.
                if (Converte.CDecimal(xValor) <= Converte.CDecimal(0))
                {
                    RetNumero = 1;
                    RetTexto = "O valor deve ser superior a R$ 0,00";
                }
                else
                {
                    try
                    {
                        EstadoECF Estado = xECF.Estado;
                        // Same blocked list as Abertura, so a withdrawal is possible only outside
                        // an open receipt, a report, a non-fiscal document, or a pending X or Z
                        // reading.
                        if ((Estado == EstadoECF.estVenda | Estado == EstadoECF.estNaoInicializada | Estado == EstadoECF.estDesconhecido | Estado == EstadoECF.estBloqueada | Estado == EstadoECF.estRelatorio | Estado == EstadoECF.estPagamento | Estado == EstadoECF.estRequerZ | Estado == EstadoECF.estRequerX | Estado == EstadoECF.estNaoFiscal))
                        {
                            RetNumero = 1;
                            RetTexto = string.Format("Comando não executado. Status : {0}", Estado.ToString());
                            ;
                        }
                        else
                        {
                            string xDescri = "SANGRIA";
                            if (File.Exists(Path.Combine(Funcoes.CurrentDirectory, "Zenlenex_FPag_ECF.xml")))
                            {
                                try
                                {
                                    // This reads the "sangria" attribute from the same file and
                                    // element. Any failure keeps the default text.
                                    xDescri = Converte.CStringAtributo(XDocument.Load(Path.Combine(Funcoes.CurrentDirectory, "Zenlenex_FPag_ECF.xml")).Root.Elements("movs").FirstOrDefault().Attribute("sangria"));
                                }
                                catch { }
                            }

                            // The withdrawal is issued once whatever the copy count, since each
                            // one takes the full amount from the printer's totals; zero or a
                            // negative count prints nothing and still reports success.
                            if (xVias > 0)
                            {
                                xECF.Sangria(xValor, string.Empty, xDescri, xFPag);
                            }
                        }
                    }
                    catch (ACBrException e1)
                    {
                        RetNumero = 1;
                        RetTexto = e1.Message;
                    }
                    catch (Exception e)
                    {
                        RetNumero = 1;
                        RetTexto = e.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Records a cash entry. It works the same way as Abertura, with no value check, but uses
        /// "SUPRIMENTO" as the default text and reads the "suprimento" attribute.
        /// </summary>
        public void Suprimento(decimal xValor, string xFPag, int xVias)
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    EstadoECF Estado = xECF.Estado;
                    if ((Estado == EstadoECF.estVenda | Estado == EstadoECF.estNaoInicializada | Estado == EstadoECF.estDesconhecido | Estado == EstadoECF.estBloqueada | Estado == EstadoECF.estRelatorio | Estado == EstadoECF.estPagamento | Estado == EstadoECF.estRequerZ | Estado == EstadoECF.estRequerX | Estado == EstadoECF.estNaoFiscal))
                    {
                        RetNumero = 1;
                        RetTexto = string.Format("Comando não executado. Status : {0}", Estado.ToString());
                        ;
                    }
                    else
                    {
                        string xDescri = "SUPRIMENTO";
                        if (File.Exists(Path.Combine(Funcoes.CurrentDirectory, "Zenlenex_FPag_ECF.xml")))
                        {
                            try
                            {
                                xDescri = Converte.CStringAtributo(XDocument.Load(Path.Combine(Funcoes.CurrentDirectory, "Zenlenex_FPag_ECF.xml")).Root.Elements("movs").FirstOrDefault().Attribute("suprimento"));
                            }
                            catch { }
                        }

                        // The cash entry is issued once whatever the copy count, since each entry
                        // adds the full amount to the printer's totals; zero or a negative count
                        // prints nothing.
                        if (xVias > 0)
                        {
                            xECF.Suprimento(xValor, string.Empty, xDescri, xFPag);
                        }
                    }
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                }
            }
        }

        /// <summary>
        /// Records income. On the printer it is sent as a cash entry (Suprimento), after a
        /// greater-than-zero value check and the usual state check.
        /// </summary>
        public void Receita(decimal xValor, string xFPag, int xVias)
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                if (Converte.CDecimal(xValor) <= Converte.CDecimal(0))
                {
                    RetNumero = 1;
                    RetTexto = "O valor deve ser superior a R$ 0,00";
                }
                else
                {
                    try
                    {
                        EstadoECF Estado = xECF.Estado;
                        if ((Estado == EstadoECF.estVenda | Estado == EstadoECF.estNaoInicializada | Estado == EstadoECF.estDesconhecido | Estado == EstadoECF.estBloqueada | Estado == EstadoECF.estRelatorio | Estado == EstadoECF.estPagamento | Estado == EstadoECF.estRequerZ | Estado == EstadoECF.estRequerX | Estado == EstadoECF.estNaoFiscal))
                        {
                            RetNumero = 1;
                            RetTexto = string.Format("Comando não executado. Status : {0}", Estado.ToString());
                            ;
                        }
                        else
                        {
                            // The default text is the same one Suprimento uses. Only the XML
                            // attribute read below is specific to this method.
                            string xDescri = "SUPRIMENTO";
                            if (File.Exists(Path.Combine(Funcoes.CurrentDirectory, "Zenlenex_FPag_ECF.xml")))
                            {
                                try
                                {
                                    xDescri = Converte.CStringAtributo(XDocument.Load(Path.Combine(Funcoes.CurrentDirectory, "Zenlenex_FPag_ECF.xml")).Root.Elements("movs").FirstOrDefault().Attribute("receita"));
                                }
                                catch { }
                            }

                            // The cash entry is issued once through Suprimento, whatever the copy
                            // count, so the printer records this income once as a float entry
                            // carrying the description read from the "receita" attribute or the
                            // default text.
                            if (xVias > 0)
                            {
                                xECF.Suprimento(xValor, string.Empty, xDescri, xFPag);
                            }
                        }
                    }
                    catch (ACBrException e1)
                    {
                        RetNumero = 1;
                        RetTexto = e1.Message;
                    }
                    catch (Exception e)
                    {
                        RetNumero = 1;
                        RetTexto = e.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Records an expense. On the printer it is sent as a withdrawal (Sangria), with the same
        /// value and state checks as Sangria.
        /// </summary>
        public void Despesa(decimal xValor, string xFPag, int xVias)
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                if (Converte.CDecimal(xValor) <= Converte.CDecimal(0))
                {
                    RetNumero = 1;
                    RetTexto = "O valor deve ser superior a R$ 0,00";
                }
                else
                {
                    try
                    {
                        EstadoECF Estado = xECF.Estado;
                        if ((Estado == EstadoECF.estVenda | Estado == EstadoECF.estNaoInicializada | Estado == EstadoECF.estDesconhecido | Estado == EstadoECF.estBloqueada | Estado == EstadoECF.estRelatorio | Estado == EstadoECF.estPagamento | Estado == EstadoECF.estRequerZ | Estado == EstadoECF.estRequerX | Estado == EstadoECF.estNaoFiscal))
                        {
                            RetNumero = 1;
                            RetTexto = string.Format("Comando não executado. Status : {0}", Estado.ToString());
                            ;
                        }
                        else
                        {
                            // The default text matches Sangria's. The "despesa" attribute of the
                            // same XML element replaces it when it can be read.
                            string xDescri = "SANGRIA";
                            if (File.Exists(Path.Combine(Funcoes.CurrentDirectory, "Zenlenex_FPag_ECF.xml")))
                            {
                                try
                                {
                                    xDescri = Converte.CStringAtributo(XDocument.Load(Path.Combine(Funcoes.CurrentDirectory, "Zenlenex_FPag_ECF.xml")).Root.Elements("movs").FirstOrDefault().Attribute("despesa"));
                                }
                                catch { }
                            }

                            // The withdrawal is issued once through Sangria, whatever the copy
                            // count, so the amount is taken from the printer's totals once under
                            // the description read from the "despesa" attribute or the default
                            // text.
                            if (xVias > 0)
                            {
                                xECF.Sangria(xValor, string.Empty, xDescri, xFPag);
                            }
                        }
                    }
                    catch (ACBrException e1)
                    {
                        RetNumero = 1;
                        RetTexto = e1.Message;
                    }
                    catch (Exception e)
                    {
                        RetNumero = 1;
                        RetTexto = e.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the cash drawer attached to the printer. Its blocked list is shorter than the cash
        /// commands' list: the drawer can still be opened during a sale, a payment, a report or a
        /// non-fiscal document.
        /// </summary>
        public void AbreGaveta()
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    EstadoECF Estado = xECF.Estado;
                    // Only five states are refused here: an unknown, uninitialised or blocked
                    // printer, or one waiting for an X or Z reading.
                    if ((Estado == EstadoECF.estNaoInicializada | Estado == EstadoECF.estDesconhecido | Estado == EstadoECF.estBloqueada | Estado == EstadoECF.estRequerX | Estado == EstadoECF.estRequerZ))
                    {
                        RetNumero = 1;
                        RetTexto = string.Format("Comando não executado. Status : {0}", Estado.ToString());
                        ;
                    }
                    else
                    {
                        xECF.AbreGaveta();
                    }
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                }
            }
        }

        /// <summary>
        /// Sends the cut command with no state check at all, so the outcome in any state is
        /// whatever the library and printer do; errors come back through RetNumero and RetTexto.
        /// </summary>
        public void CortaPapel()
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    // The argument is false on every call, so callers cannot choose the other cut
                    // mode.
                    xECF.CortaPapel(false);
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                }
            }
        }

        /// <summary>
        /// Prints an X reading. Unlike the cash commands, it is allowed while a management report
        /// is open and when the printer asks for an X reading.
        /// </summary>
        public void LeituraX()
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    EstadoECF Estado = xECF.Estado;
                    // Seven states are blocked. estRelatorio and estRequerX are absent from the
                    // list, so an X reading can still be issued in those states.
                    if ((Estado == EstadoECF.estVenda | Estado == EstadoECF.estNaoInicializada | Estado == EstadoECF.estDesconhecido | Estado == EstadoECF.estBloqueada | Estado == EstadoECF.estPagamento | Estado == EstadoECF.estRequerZ | Estado == EstadoECF.estNaoFiscal))
                    {
                        RetNumero = 1;
                        RetTexto = string.Format("Comando não executado. Status : {0}", Estado.ToString());
                        ;
                    }
                    else
                    {
                        xECF.LeituraX();
                    }
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                }
            }
        }

        /// <summary>
        /// Prints the Z reduction that closes the fiscal day. It refuses a second reduction on the
        /// same calendar day, and it records the moment of each successful reduction in the
        /// application settings.
        /// </summary>
        public void ReducaoZ()
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    EstadoECF Estado = xECF.Estado;
                    // estRequerZ is allowed here, since that is the state the reduction is meant
                    // to clear. estRequerX is blocked.
                    if ((Estado == EstadoECF.estVenda | Estado == EstadoECF.estNaoInicializada | Estado == EstadoECF.estDesconhecido | Estado == EstadoECF.estBloqueada | Estado == EstadoECF.estPagamento | Estado == EstadoECF.estRequerX | Estado == EstadoECF.estNaoFiscal))
                    {
                        RetNumero = 1;
                        RetTexto = string.Format("Comando não executado. Status : {0}", Estado.ToString());
                        ;
                    }
                    else
                    {
                        // The day check compares only the yyyyMMdd form of the stored date with
                        // the current date. For example, a reduction stored at 08:15 today blocks
                        // another one with the message "Redução Z emitida às 08:15 - Operação
                        // cancelada por Segurança.", while one stored yesterday at 23:59 lets the
                        // reduction go ahead.
                        if (DataUltimaReducaoZ.ToString("yyyyMMdd") == DateTime.Now.ToString("yyyyMMdd"))
                        {
                            RetNumero = 1;
                            RetTexto = string.Format("Redução Z emitida às {0} - Operação cancelada por Segurança.", DataUltimaReducaoZ.ToString("HH:mm"));
                            ;
                        }
                        else
                        {
                            // The timestamp is saved only after the library call returns. If the
                            // reduction throws, nothing is stored, so a retry on the same day is
                            // not blocked by the guard above.
                            xECF.ReducaoZ();
                            // The saved format, yyyy-MM-dd HH:mm:ss, is the string that
                            // DataUltimaReducaoZ reads back through Converte.CDate.
                            Properties.Settings.Default.UltimaReducao = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            Properties.Settings.Default.Save();
                            // The inherited status is set to Bloqueado directly, without reading
                            // the printer state again.
                            StatusImpressor = TpImpStatus.Bloqueado;
                        }
                    }
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                }
            }
        }

        /// <summary>
        /// Prints the lines in xRelatorio as a management report through the library. It uses the
        /// same blocked states as LeituraX, so it can run while another report is open or an X
        /// reading is pending.
        /// </summary>
        public void RelatorioGerencial(string[] xRelatorio)
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    EstadoECF Estado = xECF.Estado;
                    if ((Estado == EstadoECF.estVenda | Estado == EstadoECF.estNaoInicializada | Estado == EstadoECF.estDesconhecido | Estado == EstadoECF.estBloqueada | Estado == EstadoECF.estPagamento | Estado == EstadoECF.estRequerZ | Estado == EstadoECF.estNaoFiscal))
                    {
                        RetNumero = 1;
                        RetTexto = string.Format("Comando não executado. Status : {0}", Estado.ToString());
                        ;
                    }
                    else
                    {
                        xECF.RelatorioGerencial(xRelatorio);
                    }
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                }
            }
        }

        /// <summary>
        /// Maps a model name to the library's model enum. Each model accepts both the plain name
        /// and the "F_" prefixed name. The match is a C# string switch, so it is case-sensitive:
        /// "F_FiscNet" and "FiscNET" match, but "FiscNet" falls to the default.
        /// </summary>
        internal static ModeloECF RetModeloECF(string xModelo)
        {
            switch (xModelo)
            {
                case "F_Bematech":
                case "Bematech":
                    {
                        return ModeloECF.ecfBematech;
                    }

                case "F_Daruma":
                case "Daruma":
                    {
                        return ModeloECF.ecfDaruma;
                    }

                case "F_DataRegis":
                case "DataRegis":
                    {
                        return ModeloECF.ecfDatarregis;
                    }

                case "F_Epson":
                case "Epson":
                    {
                        return ModeloECF.ecfEpson;
                    }

                case "F_FiscNet":
                case "FiscNET":
                    {
                        return ModeloECF.ecfFiscNET;
                    }

                case "F_ICash":
                case "ICash":
                    {
                        return ModeloECF.ecfICash;
                    }

                case "F_Mecaf":
                case "Mecaf":
                    {
                        return ModeloECF.ecfMecaf;
                    }

                case "F_NCR":
                case "NCR":
                    {
                        return ModeloECF.ecfNCR;
                    }

                case "F_Quattro":
                case "Quattro":
                    {
                        return ModeloECF.ecfQuattro;
                    }

                case "F_Schalter":
                case "Schalter":
                    {
                        return ModeloECF.ecfSchalter;
                    }

                case "F_Sweda":
                case "Sweda":
                    {
                        return ModeloECF.ecfSweda;
                    }

                case "F_SwedaSTX":
                case "SwedaSTX":
                    {
                        return ModeloECF.ecfSwedaSTX;
                    }

                case "F_Urano":
                case "Urano":
                    {
                        return ModeloECF.ecfUrano;
                    }

                case "F_Yanco":
                case "Yanco":
                    {
                        return ModeloECF.ecfYanco;
                    }

                default:
                    {
                        // Any unmatched name, null included, gives ecfNenhum, and Ativar passes
                        // that on to xECF.Modelo without rejecting it.
                        return ModeloECF.ecfNenhum;
                    }
            }
        }

        /// <summary>
        /// The date and time of the last Z reduction, parsed from the settings string that ReducaoZ
        /// writes. ReducaoZ compares it with the current date to refuse a second reduction on the
        /// same day.
        /// </summary>
        public DateTime DataUltimaReducaoZ
        {
            get
            {
                return Converte.CDate(Properties.Settings.Default.UltimaReducao);
            }
        }

        /// <summary>
        /// Reads the printer's clock straight from xECF, with no model guard or catch. A library
        /// exception reaches the caller here instead of being stored in RetNumero.
        /// </summary>
        public DateTime DataImpressora
        {
            get { return xECF.DataHora; }
        }

        /// <summary>
        /// Converts the printer state from RetStatusECF into the application's TpImpStatus. Because
        /// RetStatusECF also sets RetNumero and RetTexto, callers can read the reason for a
        /// Desconhecido result there.
        /// </summary>
        public TpImpStatus RetStatus()
        {
            switch (RetStatusECF())
            {
                case EstadoECF.estBloqueada:
                    {
                        return TpImpStatus.Bloqueado;
                    }

                case EstadoECF.estDesconhecido:
                    {
                        return TpImpStatus.Desconhecido;
                    }

                case EstadoECF.estLivre:
                    {
                        return TpImpStatus.Livre;
                    }

                case EstadoECF.estNaoInicializada:
                    {
                        return TpImpStatus.Nao_Inicializada;
                    }

                case EstadoECF.estPagamento:
                    {
                        return TpImpStatus.Pagamento;
                    }

                case EstadoECF.estRelatorio:
                    {
                        return TpImpStatus.Relatorio;
                    }

                case EstadoECF.estRequerX:
                    {
                        return TpImpStatus.Requer_X;
                    }

                case EstadoECF.estRequerZ:
                    {
                        return TpImpStatus.Requer_Z;
                    }

                case EstadoECF.estVenda:
                    {
                        return TpImpStatus.Venda;
                    }

                // This default catches every state with no case above, estNaoFiscal among them,
                // and reports it as Desconhecido.
                default:
                    {
                        return TpImpStatus.Desconhecido;
                    }
            }
        }

        /// <summary>
        /// Reads the printer state and never throws. On success RetTexto becomes "Situação "
        /// followed by the state name, taken from a second read of xECF.Estado. Failures are turned
        /// into an EstadoECF value that RetStatus can map.
        /// </summary>
        private EstadoECF RetStatusECF()
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
                return EstadoECF.estDesconhecido;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    EstadoECF res = xECF.Estado;
                    RetNumero = 0;
                    RetTexto = string.Concat("Situação ", xECF.Estado.ToString());
                    return res;
                }
                catch (ACBrException ex)
                {
                    RetNumero = 1;
                    RetTexto = ex.Message;
                    // When the library throws while a reply is still pending (AguardandoResposta),
                    // the printer is reported as estBloqueada rather than estDesconhecido.
                    // RetStatus then maps that to TpImpStatus.Bloqueado.
                    return xECF.AguardandoResposta ? EstadoECF.estBloqueada : EstadoECF.estDesconhecido;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ex.Message;
                    return EstadoECF.estDesconhecido;
                }
            }
        }

        /// <summary>
        /// Returns the library's low-paper flag. A false result can also mean the query failed, so
        /// callers tell the two apart by checking RetNumero.
        /// </summary>
        public bool RetPoucoPapel()
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
                return false;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    return xECF.PoucoPapel;
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                    return false;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the current receipt number from the printer, converted with Converte.CInt. On
        /// any failure it returns 0, so 0 always needs a RetNumero check.
        /// </summary>
        public int RetNumCupom()
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
                return 0;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    return Converte.CInt(xECF.NumCupom);
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                    return 0;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                    return 0;
                }
            }
        }

        /// <summary>
        /// Returns the number of the last item sold, as reported by the library. CancelaItem relies
        /// on it to check the item number it is asked to cancel, and gets 0 when the read fails.
        /// </summary>
        public int RetNumItem()
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
                return 0;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    return Converte.CInt(xECF.NumUltItem);
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                    return 0;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                    return 0;
                }
            }
        }

        /// <summary>
        /// Returns the running total of the open receipt, converted with Converte.CDecimal(..., 4).
        /// It returns 0 on failure, which looks the same as a real zero subtotal unless RetNumero
        /// is checked.
        /// </summary>
        public decimal RetSubTotal()
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
                return 0;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    return Converte.CDecimal(xECF.SubTotal, 4);
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                    return 0;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                    return 0;
                }
            }
        }

        /// <summary>
        /// Looks up a payment form on the printer by its description and returns the index the
        /// printer uses. On success it leaves RetNumero and RetTexto as they were; only an
        /// exception sets them.
        /// </summary>
        public string RetIndicePag(string xPagamento)
        {
            try
            {
                // A null or empty description becomes "Dinheiro", the same default that
                // EfetuaPagamento applies before calling here.
                if (string.IsNullOrEmpty(xPagamento)) { xPagamento = "Dinheiro"; }

                ACBrFramework.ECF.FormaPagamento FPG = new ACBrFramework.ECF.FormaPagamento();
                FPG = xECF.AchaFPGDescricao(xPagamento);
                // When no payment form has that description, null is returned and RetNumero is not
                // changed, so a missing form cannot be told apart from a successful lookup by
                // RetNumero alone.
                if (FPG == null)
                {
                    return null;
                }
                else { return FPG.Indice; }

            }
            catch (Exception e)
            {
                RetNumero = 1;
                RetTexto = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Opens a fiscal receipt, optionally with the customer's tax number, name and address. It
        /// must come before VendItem in the receipt sequence.
        /// </summary>
        public void AbreCupom(string xCnpj, string xCliente, string xEndereco)
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    // If the library raises an exception here because a receipt cannot be opened,
                    // control jumps to the catch blocks and AbreCupom is never sent.
                    xECF.TestaPodeAbrirCupom();
                    // Without a CNPJ the name and address are dropped as well. For example, an
                    // empty xCnpj with any name and address opens the receipt with three empty
                    // strings.
                    if (string.IsNullOrEmpty(xCnpj))
                    {
                        xCliente = string.Empty;
                        xEndereco = string.Empty;
                    }
                    xECF.AbreCupom(xCnpj, xCliente, xEndereco);
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                }
            }
        }

        /// <summary>
        /// Sells one item on the open receipt. Code and description must be non-empty and the
        /// quantity above zero. The unit price is not checked. The optional discount or surcharge
        /// is applied to this item alone.
        /// </summary>
        public void VendItem(string xCodigo, string xDescricao, string xAliquota, decimal xQtd, decimal xVUnitario, string xUnidade = "UN", decimal xDescAcresc = 0, TpPerc xTpPerc = TpPerc.Valor, TpDescAcresc xTpDescAcresc = TpDescAcresc.Desconto)
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                if (string.IsNullOrEmpty(xCodigo))
                {
                    RetNumero = 1;
                    RetTexto = "Informe um código válido.";
                }
                else if (string.IsNullOrEmpty(xDescricao))
                {
                    RetNumero = 1;
                    RetTexto = "Informe uma descrição válida.";
                }
                else if (xQtd <= Converte.CDecimal(0, 3))
                {
                    RetNumero = 1;
                    RetTexto = "A quantidade deve ser superior a 0,000.";
                }
                else
                {
                    // The two enums are turned into the one-character codes the library call
                    // takes. TpPerc.Valor gives "$" and any other value gives "%";
                    // TpDescAcresc.Desconto gives "D" and any other value gives "A". With the
                    // defaults, the call therefore sends a "$" "D" adjustment of 0.
                    string xPerc = "%";
                    string xAcres = "A";
                    if (xTpPerc == TpPerc.Valor) { xPerc = "$"; }
                    if (xTpDescAcresc == TpDescAcresc.Desconto) { xAcres = "D"; }

                    try
                    {
                        // Set before every sale, so the flag is in place even if something else
                        // has changed it since the last item.
                        xECF.DescricaoGrande = true;
                        // The library's argument order differs from this method's: the adjustment
                        // amount comes before the unit, and the two codes come last.
                        xECF.VendeItem(xCodigo, xDescricao, xAliquota, xQtd, xVUnitario, xDescAcresc, xUnidade, xPerc, xAcres);
                    }
                    catch (ACBrException e1)
                    {
                        RetNumero = 1;
                        RetTexto = e1.Message;
                    }
                    catch (Exception e)
                    {
                        RetNumero = 1;
                        RetTexto = e.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Subtotals the open receipt, applying an optional receipt-wide discount or surcharge
        /// given by xvDescAcresc, and moves the receipt on towards payment. It is meant to run
        /// after the last VendItem and before EfetuaPagamento.
        /// </summary>
        public void IniciaFechamento(decimal xvDescAcresc = 0)
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {

                    EstadoECF Estado = xECF.Estado;
                    // estVenda is not blocked, so this is the only receipt step gated on the
                    // printer state. estPagamento is blocked, which stops the subtotal from being
                    // run a second time once payment has started.
                    if ((Estado == EstadoECF.estNaoFiscal | Estado == EstadoECF.estNaoInicializada | Estado == EstadoECF.estDesconhecido | Estado == EstadoECF.estBloqueada | Estado == EstadoECF.estRelatorio | Estado == EstadoECF.estPagamento | Estado == EstadoECF.estRequerZ | Estado == EstadoECF.estRequerX))
                    {
                        RetNumero = 1;
                        RetTexto = string.Format("Comando não executado. Status : {0}", Estado.ToString());
                        ;
                    }
                    else
                    {
                        xECF.SubtotalizaCupom(xvDescAcresc);
                    }
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                }
            }
        }

        /// <summary>
        /// Registers one payment of xValor in the named payment form. It can be called once for
        /// each form while the receipt is in payment; FechaCupom follows.
        /// </summary>
        public void EfetuaPagamento(string xFormaPag, decimal xValor)
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                if (string.IsNullOrEmpty(xFormaPag)) { xFormaPag = "Dinheiro"; }
                // Only an exact zero is refused here. Any other amount is sent on to the printer,
                // whose own checks decide whether it is accepted.
                if (xValor == Converte.CDecimal(0))
                {
                    RetNumero = 1;
                    RetTexto = "Informe um valor válido para a Forma de Pagamento.";
                }
                else
                {
                    try
                    {
                        // The form name is turned into the printer's index by RetIndicePag. If no
                        // form matches, null is passed on and the outcome depends on the library
                        // call. If the lookup itself throws, RetNumero is already 1 before this
                        // call is made.
                        xECF.EfetuaPagamento(RetIndicePag(xFormaPag), xValor);
                    }
                    catch (ACBrException e1)
                    {
                        RetNumero = 1;
                        RetTexto = e1.Message;
                    }
                    catch (Exception e)
                    {
                        RetNumero = 1;
                        RetTexto = e.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the receipt and prints xObs as its closing message, forwarding it to the library
        /// as given. No state check is made here, so calling it too early surfaces as a library
        /// exception in RetTexto.
        /// </summary>
        public void FechaCupom(string xObs)
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    xECF.FechaCupom(xObs);
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                }
            }
        }

        /// <summary>
        /// Cancels one item on the open receipt. A positive xNumItem must not exceed the last item
        /// number reported by the printer, and zero or a negative number cancels the last item.
        /// </summary>
        public void CancelaItem(int xNumItem)
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                var xItemLast = 0;
                // The reading is taken before the range check. RetNumItem resets RetNumero and
                // RetTexto and returns 0 on failure, so after a failed read any positive item
                // number is refused.
                xItemLast = RetNumItem();
                // For example, if the last item is 5: asking for item 7 is refused with "O item
                // escolhido não é válido. Ultimo Item: 5", asking for 3 cancels item 3, and asking
                // for 0 cancels item 5.
                if (xNumItem > 0)
                {
                    if (xNumItem > xItemLast)
                    {
                        RetNumero = 1;
                        RetTexto = string.Concat("O item escolhido não é válido. Ultimo Item: ", xItemLast.ToString());
                        return;
                    }
                }
                else { xNumItem = xItemLast; }

                try
                {
                    xECF.CancelaItemVendido(xNumItem);
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                }
            }
        }

        /// <summary>
        /// Cancels the current or last receipt through the library with no state check. Whether
        /// that is allowed is left to the printer, and a refusal shows up in RetNumero and
        /// RetTexto.
        /// </summary>
        public void CancelaCupom()
        {
            if (RetTpImpressor(Impressor) != TpImpressor.TpECF)
            {
                RetTexto = "Modelo de Impressão encaminhado não pertence ao comando Informado.";
                RetNumero = 1;
            }
            else
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    xECF.CancelaCupom();
                }
                catch (ACBrException e1)
                {
                    RetNumero = 1;
                    RetTexto = e1.Message;
                }
                catch (Exception e)
                {
                    RetNumero = 1;
                    RetTexto = e.Message;
                }
            }
        }
        #endregion
    }
}
