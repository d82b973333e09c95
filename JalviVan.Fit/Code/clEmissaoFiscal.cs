/*
 * Runs fiscal emission, cancellation, printing and e-mailing for a point-of-sale movement,
 * choosing the path from the movement's TpMov code: 10 and 20 go to the NF-e/NFC-e service, 70 to
 * the SAT device, 80 to the ECF printer, and other codes to the integrated-sale route.
 * Registro_EmitirCupom and Registro_CancelarCupom drive the flow: they reload the movement, call
 * one emitter or canceller, write the result through Movimentacao_Status, reload the movement to
 * read its new IndStatus, and then print through Registro_ImprimirCupom. The emitters and
 * cancellers all report back through RetornoEmissao, where RetNumero 0 means success. Shared state
 * lives in the static Configuracoes settings and the clDispositivos printer objects, whose
 * RetNumero/RetTexto pair is read after every device call. Dialogs from
 * Configuracoes.MostrarMensagem decide retries, and the answers are compared as exact button
 * captions, so captions and comparisons must change together.
 */
using System;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using System.ServiceModel.Channels;
using System.Net.Http.Headers;
using System.Net.Http;
using Newtonsoft.Json;
using JalviVan.Fit.Classe.code;
using TelriZo.TerminalServer.Classe;
using TelriZo.TerminalClient.Client;

namespace JalviVan.Fit.Code
{
    /// <summary>
    /// Stateless holder of static methods; every call builds its data objects from Configuracoes
    /// (connection string, store, user) and talks to devices through the clDispositivos singletons.
    /// </summary>
    public class clEmissaoFiscal
    {
        #region Metodos Principais
        /// <summary>
        /// Finalizes a sale and returns its outcome; it never throws to the caller, because any
        /// exception inside is turned into RetNumero 1 with the message in RetTexto. The steps run
        /// in this order: reload data, add the queue ticket, check TEF integrity, emit in a retry
        /// loop, persist the status, reload IndStatus, then either handle contingency and print
        /// (IndStatus 2) or run the SAT correction for TpMov 70.
        /// </summary>
        public static RetornoEmissao Registro_EmitirCupom(Guid? xIdMov, clDispositivos.Impressora xImpressora)
        {
            // Every step writes a start and end line to the "FinalizacaoMov" daily log, so a crash
            // can be located by the last line without its matching "Fim".
            TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "------------------INICIO DA FINALIZAÇAO DA VENDA-----------------");
            RetornoEmissao ret = new RetornoEmissao();

            //O Finally garante a gravação do Log
            try
            {
                // The loading overlay is hidden near the end of the try block; on the exception
                // path this method does not hide it itself, and the emitters called below hide it
                // in their own finally blocks.
                Configuracoes.MostrarCarregando("Finalizando Cupom", "Processando Informações de Pagamento e Vinculando aos Produtos da Venda");

                //Recarrega informações do banco para garantir
                TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Recarregar Informacoes");
                // This one Movimentacao_Dados instance is reused for the whole method, and each
                // Registro_LocalizarID call below refreshes its fields (InfCpl, TpMov, IndStatus,
                // NNf) from the database.
                clMovimentacao.Movimentacao_Dados mov = new clMovimentacao.Movimentacao_Dados()
                {
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    StringConexao = Configuracoes.StringConexao,
                    IdMov = xIdMov
                };
                mov.Registro_Recarregar_InfCpl();
                TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Fim Recarregar Informacoes");

                //Salvando Senha em InfCpl
                if (!string.IsNullOrEmpty(Configuracoes.LocalFilaEspera) && Configuracoes.LocalFilaEspera.Contains("\\"))
                {
                    mov.Registro_LocalizarID();
                    if (mov.InfCpl.ToUpper().Contains("SENHA: ") == false)
                    {
                        int nrsenha = Configuracoes.Registro_ProximoFila();
                        if (nrsenha > 0)
                        {
                            mov.InfCpl = mov.InfCpl + "<br><gigante>Senha: " + nrsenha.ToString("000") + "</gigante><cond><br><esquerda>";
                            mov.Registro_Salvar_InfCpl();
                        }
                    }
                }

                // The movement is loaded again after the InfCpl change so that the TpMov, Versao
                // and IndStatus used for routing come from the database.
                mov.IdMov = xIdMov;
                //Atribui o IdMov a qual dados carregar
                
                TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Localizar MovDados");
                mov.Registro_LocalizarID();
                TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Fim Localizar MovDados");

                //Verifica a integridade das transações de TEF
                if (Configuracoes.Possui_FidelidadeTef)
                {
                    var tef = new Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs();
                    tef.StringConexao = Configuracoes.StringConexao;
                    tef.Id_LojaMaster = Configuracoes.Id_Loja;
                    tef.Id_Master = Configuracoes.Id_Master;

                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Verifica Integridade transação TEF");

                    if (!tef.Registro_ConsultaIntegridadePagamentosTef(mov.IdMov))
                    {
                        TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Fim - Verifica Integridade transação TEF: False");

                        Configuracoes.MostrarMensagem("Finalização de Cupom", "O Equipamento de Cupom retornou o seguinte Erro:\nForam encontradas transações que não estão finalizadas.\n\nO Cupom será Cancelado para garantir a Integridade das Informações", Mensagem.TpMensagem.Alerta);
                        throw new Exception("O Equipamento de Cupom retornou o seguinte Erro:\nForam encontradas transações que não estão finalizadas.\n\nO Cupom será Cancelado para garantir a Integridade das Informações");
                    }

                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Fim - Verifica Integridade transação TEF: True");
                }

                // Keeps the raw emitter return code. Code 2 is rewritten to 0 in ret, and this
                // copy is what still tells the contingency block below that contact data must be
                // collected.
                int retNumeroEmissao = 0;

                // Each pass emits again, for example after the user types a new number or picks
                // "Tentar Novamente". The loop ends only through the break after the status check
                // or through an exception.
                while (true)
                {
                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Emitir Venda");
                    //Selecionar o tipo de venda (NFC-e ou SAT) e manda emitir
                    switch (mov.TpMov)
                    {
                        case 10:
                        case 20:
                            ret = Registro_EmitirNFeNFCe(mov.IdMov, mov.TpMov, mov.Versao);
                            break;
                        case 40:
                        case 91:
                        default:
                            ret = Registro_EmitirVendaIntegrada(mov.IdMov);
                            break;
                        case 70:
                            ret = Registro_EmitirSAT(mov.IdMov);
                            break;
                        case 80:
                            ret = Registro_EmitirECF(mov.IdMov);
                            break;
                    }
                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Fim Emitir Venda");

                    retNumeroEmissao = ret.RetNumero;

                    // Return code 2 is success for this method (Resultado is RetNumero == 0), so
                    // it is set to 0 before the check. Example: an emitter returns 2,
                    // retNumeroEmissao stays 2, ret.RetNumero becomes 0 and the sale continues to
                    // the status step.
                    if (ret.RetNumero == 2)
                        ret.RetNumero = 0;

                    // A failed emitter aborts the whole finalization; the alert tells the operator
                    // that the coupon will be cancelled, and the exception message becomes the
                    // returned RetTexto.
                    if (!ret.Resultado)
                    {
                        Configuracoes.MostrarMensagem("Finalização de Cupom", "O equipamento de cupom retornou o seguinte erro:\n" + ret.RetTexto + "\n\nO cupom será cancelado para garantir a integridade das informações", Mensagem.TpMensagem.Alerta);
                        throw new Exception(ret.RetTexto);
                    }

                    //Atualiza Status RetornoNFe
                    var tbStatus = new Classe.code.clMovimentacao.Movimentacao_Status();
                    // tbStatus carries the emitter's XML, code, text and contingency flag into
                    // Registro_Finalizar, which takes the sale out of editing and writes a backup
                    // to the configured location and type.
                    tbStatus.StringConexao = Configuracoes.StringConexao;
                    tbStatus.Id_LojaMaster = Configuracoes.Id_Loja;
                    tbStatus.Id_Master = Configuracoes.Id_Master;
                    tbStatus.IdMov = mov.IdMov;
                    tbStatus.ArqXml = ret.RetXml;
                    tbStatus.RetNumeroTb = ret.RetNumero;
                    tbStatus.RetTextoTb = ret.RetTexto;
                    tbStatus.IndContingencia = ret.Contingencia;

                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Finalizar Venda");

                    //Finaliza a venda para não ficar mais em edição
                    tbStatus.Registro_Finalizar(Configuracoes.LocalBackupVendas, Configuracoes.TipoBackupVendas);

                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Fim Finalizar Venda");

                    // From here ret reports the status write, not the emitter; RetNumero 1 from
                    // Registro_Finalizar is shown in the dialog below instead of ret.RetTexto.
                    ret.RetNumero = tbStatus.RetNumero;
                    ret.RetTexto = tbStatus.RetTexto;

                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Inicio Localizar Venda");

                    //Recarregar IndStatus para saber se foi autorizado ou inutilizado
                    mov.Registro_LocalizarID();

                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Fim Localizar Venda");
                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Consulta IndStatus 2");

                    // IndStatus 2 is the state in which this method goes on to print; any other
                    // state after the status write means the sale did not finish and the operator
                    // must choose what happens next.
                    if (mov.IndStatus != 2)
                    {
                        
                        TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Fim Consulta IndStatus 2");

                        // Applies to NF-e/NFC-e when the returned status code is in
                        // clv400.xSitSSolicitarDadosCliente; the dialog tells the operator to
                        // change the note numbering before continuing, and the case is logged
                        // under "DuplicidadeNFCe".
                        if ((mov.TpMov == 20 || mov.TpMov == 10) && Classe.code.nfe.clv400.xSitSSolicitarDadosCliente.Contains(ret.Status))
                        {
                            TorleRix.Util.Log.SalvarLogDia("DuplicidadeNFCe", "NFCe: " + mov.NNf.ToString() + ". Status: " + ret.Status.ToString());

                            string opt = Configuracoes.MostrarMensagem("Finalizando Cupom", "Não foi possível finalizar o cupom. Motivo: " + ret.RetTexto + "\nNumeração Atual: " + mov.NNf.ToString() + "\nPara continuar altere a numeração a Nota.",
                                Mensagem.TpMensagem.Alerta, new string[] { "COMMAND_EXIT-Cancelar Cupom", "Digitar Manualmente" }, "COMMAND_EXIT-Cancelar Cupom");

                            // COMMAND_EXIT is the key part of the "COMMAND_EXIT-Cancelar Cupom"
                            // caption, and it is compared as the returned value. Choosing it
                            // rethrows the emitter text.
                            if (opt == "COMMAND_EXIT")
                            {
                                TorleRix.Util.Log.SalvarLogDia("DuplicidadeNFCe", "Usuário cancelou a alteração");
                                throw new Exception(ret.RetTexto);
                            }
                            else if (opt.ToUpper().Contains("MANUALMENTE"))
                            {
                                TorleRix.Util.Log.SalvarLogDia("DuplicidadeNFCe", "Usuário vai informar manualmente com senha Sync");

                                string nnf = string.Empty;

                                nnf = Configuracoes.MostrarMensagem("Finalizando Cupom", "Insira a Nova Numeração", Mensagem.TpMensagem.Alerta, new string[] { "TextBox", "COMMAND_EXIT-Cancelar", "Confirmar" }, string.Empty);

                                // An empty entry or one that converts to 0 aborts the sale.
                                // Example: "abc" converts to 0 and throws; "125" goes on to the
                                // password prompt.
                                if (nnf.Length == 0 || TorleRix.Util.Converte.ToInt(nnf) == 0)
                                {
                                    TorleRix.Util.Log.SalvarLogDia("DuplicidadeNFCe", "Usuário não informou nenhuma numeracão");
                                    throw new Exception(ret.RetTexto);
                                }

                                // The password typed next is compared with a value built from the
                                // current day, month and hour.
                                var aut = "@" + (DateTime.Now.Day + DateTime.Now.Month).ToString() + (DateTime.Now.Hour + 10).ToString();
                                string aut2 = string.Empty;
                                
                                string msenha = Configuracoes.MostrarMensagem("Finalizando Cupom", "Última numeração: " + mov.NNf.ToString() + "\nNova numeração: " + nnf.ToString() + "\nInforme a Senha Sync para confirmar o número do próximo cupom", Mensagem.TpMensagem.Pergunta, new string[] { "OK", "COMMAND_EXIT-Cancelar", "TextBox" });

                                // The dialog returns COMMAND_EXIT when the operator cancels; this
                                // aborts with a fixed message instead of the emitter text.
                                if (msenha == "COMMAND_EXIT")
                                {
                                    TorleRix.Util.Log.SalvarLogDia("DuplicidadeNFCe", "Usuário cancelou a operacão");
                                    throw new Exception("Operação cancelada pelo usuário.");
                                }

                                // The new number is written only when the password matches. The
                                // continue runs in both cases, so with a wrong password emission
                                // is tried again with the old numbering and ends up back in this
                                // dialog.
                                if (msenha == aut)
                                {
                                    TorleRix.Util.Log.SalvarLogDia("DuplicidadeNFCe", "Usuário informou numero: " + nnf);
                                    Registro_GravarNumeracao(xIdMov, mov, TorleRix.Util.Converte.ToInt(nnf));
                                }
                                continue;
                            }
                        }

                        // The choice of buttons decides the outcome. IndStatus 3 offers only "Ok",
                        // which ends the loop through the else branch below; any other state
                        // offers "Cancelar Cupom" and "Tentar Novamente".
                        string[] msg;
                        string def;
                        //Não autorizado
                        if (mov.IndStatus == 3)
                        {
                            msg = new string[] { "Ok" };
                            def = "Ok";
                        }
                        else
                        {
                            msg = new string[] { "Cancelar Cupom", "Tentar Novamente" };
                            def = "Tentar Novamente";
                        }

                        //Deu erro na autorização ou Comunicação - Continuar a venda como se estivesse ainda em edição
                        string opt2 = Configuracoes.MostrarMensagem("Finalizando Cupom", "Não foi possível finalizar o cupom. Motivo: " + (tbStatus.RetNumero == 0 ? ret.RetTexto : tbStatus.RetTexto), Mensagem.TpMensagem.Pergunta, msg, def);

                        // Closing the dialog (COMMAND_EXIT) is treated the same as "Tentar
                        // Novamente" and emits again.
                        if (opt2 == "Tentar Novamente" || opt2 == "COMMAND_EXIT")
                        {
                            continue;
                        }
                        else if (opt2 == "Cancelar Cupom")
                        {
                            //Estorna todas as origens como se nada tivesse acontecido
                            Configuracoes.MostrarCarregando("Cancelando Cupom", "Processando Informações para Cancelamento do cupom.");
                            // The throw goes to the catch, which returns RetNumero 1 to the
                            // caller.
                            throw new Exception(ret.RetTexto);
                        }
                        else
                        {
                            // Reached from the "Ok" button on IndStatus 3. RetNumero is cleared
                            // and the loop ends, and because IndStatus is not 2 the SAT-correction
                            // branch below runs instead of printing.
                            ret.RetNumero = 0;
                        }
                    }
                    // Reached when IndStatus is 2, or after the "Ok" case; this is the only normal
                    // exit from the emission loop.
                    break;
                }

                //Caso seja NFe/NFCe e em contingencia
                if (mov.IndStatus == 2)
                {
                    // NF-e and NFC-e only. The contact prompt depends on the raw emitter code, not
                    // on IndStatus.
                    if (mov.TpMov == 20 || mov.TpMov == 10)
                    {
                        // Emitter code 2 is handled as contingency emission. The do-while keeps
                        // asking until ValidaEmailOuTelefone accepts the text; "Confirmar" with
                        // invalid text asks again.
                        if (retNumeroEmissao == 2)
                        {
                            string instr = "";
                            bool outin = true;
                            do
                            {
                                instr = Configuracoes.MostrarMensagem("Finalizando Cupom", "A nota foi emitida em contingência e pode sofrer alteração dos dados, informe telefone ou e-mail válidos do consumidor para envio posterior do cupom.", Mensagem.TpMensagem.Alerta, new string[] { "TextBox", "Confirmar" }, string.Empty);
                                if (Configuracoes.ValidaEmailOuTelefone(instr, out bool isMail, out bool isTelefone))
                                {
                                    // The loop is marked as finished before the database work, so
                                    // a destinatário that cannot be changed still ends the prompt.
                                    outin = false;

                                    var dest = new Classe.code.clMovimentacao.Movimentacao_Dest()
                                    {
                                        StringConexao = Configuracoes.StringConexao,
                                        Id_LojaMaster = Configuracoes.Id_Loja,
                                        Id_Master = Configuracoes.Id_Master,
                                        IdMov = mov.IdMov
                                    };
                                    // Loads the movement's destinatário. RetNumero 1 from this
                                    // lookup leaves the loop through the break without writing
                                    // anything.
                                    dest.Registro_LocalizarMov();

                                    //caso não seja o primeiro destinatário interno n deixar passar alterar o email ou telefone
                                    if(dest.RetNumero == 1)
                                    {
                                        break;
                                    }

                                    // The out flags from the validation pick which field gets the
                                    // text; a phone number goes to Fone, an e-mail address to
                                    // Email.
                                    if (isMail)
                                        dest.Email = instr;
                                    else
                                        dest.Fone = instr;

                                    dest.Registro_AlterarEmailTelefone();
                                }
                            } while (outin);
                        }

                        if (mov.TpMov == 20)
                        {
                            // NFC-e only. When the stored TpStatus is 2032, contingency settings
                            // exist and PermContigencia is false, the contingency emission mode is
                            // started with the store's UF, NFC-e environment, connection-attempt
                            // time and activation setting.
                            if (mov.TpStatus == 2032 && Configuracoes.NfeContingencia != null && !Configuracoes.NfeContingencia.PermContigencia)
                            {
                                Configuracoes.Registro_IniciarEmissaoContingencia(Configuracoes.Loja_CUF, Configuracoes.TpAmbNFCe, Configuracoes.TempoTentativaConexao, Configuracoes.AtivacaoContingencia);
                            }
                        }
                    }

                    // Printing is called in emission mode (xEmissao true), so the printer's
                    // TipoImpressao decides whether it prints, asks the operator, or skips.
                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Inicio Imprimir Cupom");
                    //Imprimi o Cupom
                    Registro_ImprimirCupom(mov.IdMov, xImpressora, true);
                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Fim Imprimir Cupom");

                    // Decides whether the coupon is also e-mailed. "Ambos" always sends.
                    // "ViaPrincipal" sends only when the printer passed in is
                    // clDispositivos.Impressoras[0], and "Contingencia" only when it is
                    // Impressoras[1].
                    if (Configuracoes.TipoEnvioEmail == Configuracoes.TpEnvioEmailEnum.Ambos ||
                       (Configuracoes.TipoEnvioEmail == Configuracoes.TpEnvioEmailEnum.ViaPrincipal && xImpressora == clDispositivos.Impressoras[0]) ||
                       (Configuracoes.TipoEnvioEmail == Configuracoes.TpEnvioEmailEnum.Contingencia && xImpressora == clDispositivos.Impressoras[1]))
                    {
                        EmailCupom.Registro_EnviarCupomPorEmail(mov.IdMov);
                    }
                }
                //Caso seja SAT e dê algum erro durante a emissão, tentar uma rejeição
                else
                {
                    // For SAT sales that did not reach IndStatus 2, the device's last CF-e is
                    // checked against the database; the correction is called with no SAT object,
                    // so it builds its own.
                    if (mov.TpMov == 70)
                    {
                        TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Inicio Inconsistencia SAT");

                        Registro_CorrigirSATInconsistente(null, false, xIdMov);

                        TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Fim Inconsistencia SAT");
                    }
                }

                Configuracoes.OcultarCarregando();

            }
            catch (Exception e)
            {
                // Any failure, including the deliberate throws above, becomes RetNumero 1 with the
                // exception message. The logging is wrapped in its own try so that a log error
                // cannot escape the method.
                ret.RetNumero = 1;
                ret.RetTexto = e.Message;

                try
                {
                    // The catch and finally write to a log name with the date appended, which
                    // differs from the plain "FinalizacaoMov" name used for the other steps.
                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov" + DateTime.Now.ToString("yyyyMMdd"), "Catch: " + e.Message);
                }
                catch {}
            }
            finally
            {
                try
                {
                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov" + DateTime.Now.ToString("yyyyMMdd"), "------------------FINAL DA FINALIZAÇAO DA VENDA------------------");
                }
                catch {}
            }

            // On the normal path ret holds the status-write code and text set after
            // Registro_Finalizar, or 0 when the operator chose "Ok".
            return ret;
        }

        /// <summary>
        /// Writes an operator-chosen note number through
        /// Movimentacao_Pagamento.Registro_FaturarNNfce. RetNumero 1 from that call is raised as an
        /// exception, and the caller's catch turns it into a failed finalization.
        /// </summary>
        static void Registro_GravarNumeracao(Guid? xIdMov, Classe.code.clMovimentacao.Movimentacao_Dados xDados, int xNNf)
        {
            TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Inicio Duplicidade");
            Classe.code.clMovimentacao.Movimentacao_Pagamento pag = new Classe.code.clMovimentacao.Movimentacao_Pagamento()
            {
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                StringConexao = Configuracoes.StringConexao
            };
            pag.Registro_FaturarNNfce(xIdMov, xDados.TpMov, xNNf);
            TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Fim Duplicidade");

            if (pag.RetNumero == 1)
            {
                throw new Exception(pag.RetTexto);
            }
        }

        #region V4
        /// <summary>
        /// Integrated-sale emission. It generates the "OrcamentoAprovado" sync XML for the movement
        /// and the cashier, and no fiscal device is involved.
        /// </summary>
        static RetornoEmissao Registro_EmitirVendaIntegrada(Guid? xIdMov)
        {
            //Carrega o envio
            var envio = new Classe.code.clSync.Envios(Configuracoes.Dominio, Configuracoes.WsEnvio)
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Id_Master = Configuracoes.Id_Master
            };

            string RetXML = envio.Registro_GerarArquivoXml(Classe.code.clSync.Envios.TpComunicacao.OrcamentoAprovado, xIdMov,
                Configuracoes.Id_Caixa, Configuracoes.Nro_Caixa, Configuracoes.Chave);

            // The XML is appended to "Orçamento.log" under the program's "log" folder only when
            // generation succeeded; an error while logging is swallowed so that it cannot fail the
            // sale.
            if (envio.RetNumero == 0)
            {
                try
                {
                    TorleRix.Util.Log.SalvarLog(System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), "Orçamento.log", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - AC|OrcamentoAprovado|" + xIdMov.ToString() + "|" + RetXML);
                }
                catch { }
            }

            // Returns RetNumero 0 whatever envio.RetNumero was. A null XML is replaced with
            // "<empty/>" so that the status step always gets a document.
            return new RetornoEmissao() { RetNumero = 0, RetTexto = "Cupom Finalizado com Sucesso", RetXml = RetXML ?? "<empty/>" };
        }
        #endregion

        /// <summary>
        /// NF-e/NFC-e emission through clv400 with a retry dialog. Whatever happens, it returns a
        /// RetornoEmissao: exceptions become RetNumero 1 with "&lt;empty/&gt;" XML, and the finally
        /// block hides the overlay.
        /// </summary>
        static RetornoEmissao Registro_EmitirNFeNFCe(Guid? xIdMov, int xTpMov, string xVersao)
        {
            RetornoEmissao ret = new RetornoEmissao();

            // TpMov 20 is shown as NFC-e; every other value, in practice 10, is shown as NF-e.
            Configuracoes.MostrarCarregando("Finalizando Cupom", "Realizando Comunicação com a SEFAZ para Emissão da " + (xTpMov == 20 ? "NFC-e" : "NF-e"));

            try
            {
                bool result = false;
                int retNumero = 0;
                string retTExto = "";
                string retXml = "";
                string retStatus = "";

                // Each pass builds a fresh clv400 and requests authorization again, so a retry
                // after a timeout starts from a clean object.
                while (true)
                {
                    // Only layout version "4.00" is supported. Any other version leaves result
                    // false, so the operator sees the error and a retry fails the same way.
                    if (xVersao == "4.00")
                    {
                        //Carrega a nota
                        var nota = new Classe.code.nfe.clv400()
                        {
                            StringConexao = Configuracoes.StringConexao,
                            Id_LojaMaster = Configuracoes.Id_Loja,
                            Id_Caixa = Configuracoes.Id_Caixa,
                            Id_Master = Configuracoes.Id_Master,

                            CodCobranca = Configuracoes.CodCobranca,
                            LojaDoc = TorleRix.Util.Converte.ToAlphaNumericString(Configuracoes.Loja_Doc),
                            SistemaId = Configuracoes.SistemaId,
                            ContingenciaLocal = Configuracoes.ContingenciaLocal,
                            Dominio = Configuracoes.Dominio,
                            TokenKeyMaster = Configuracoes.Touchone_TokenKeyMaster,

                            UrlAPIFiscal = Configuracoes.UrlAPIFiscal,
                            UrlAPITouchone = Configuracoes.UrlAPITouchone,

                            TimeoutTransmissaoFiscal = Configuracoes.TimeoutTransmissaoFiscal
                        };

                        // The second argument is true for TpMov 10, which tells envAutorizacao
                        // whether this is an NF-e.
                        result = nota.envAutorizacao(xIdMov, xTpMov == 10, Configuracoes.NfeContingencia, Configuracoes.AutorizacaoSemDigVal);

                        retNumero = nota.RetNumero;
                        retTExto = nota.RetTexto;
                        retXml = nota.RetXml;
                        retStatus = nota.RetStatus;

                        // Se estiver emitindo em contingência preenche pro backup
                        if (nota.IsContingencia)
                        {
                            // The contingency code is 2 when the note was resolved by consulting
                            // the key at the back office; otherwise it is 0 with local contingency
                            // configured and 1 without it. In contingency the XML is cleared, so
                            // the status step stores no authorized document. Example:
                            // IsContingencia true, ConsultaChaveRetaguarda false,
                            // ContingenciaLocal true, giving Contingencia 0.
                            ret.Contingencia = nota.ConsultaChaveRetaguarda ? 2 : (Configuracoes.ContingenciaLocal ? 0 : 1);
                            retXml = null;
                        }
                        else
                            ret.Contingencia = null;
                    }
                    else
                    {
                        // Sets the error returned for an unsupported version; result stays false
                        // from its declaration, so the retry dialog follows.
                        retNumero = 1;
                        retTExto = "Versão de arquivo não suportada";
                    }

                    // A false result shows the retry dialog. "Tentar Novamente" repeats the loop,
                    // and any other answer throws so that the catch returns RetNumero 1.
                    if (!result)
                    {
                        //Tentar Novamente
                        if (Configuracoes.MostrarMensagem("Finalizando Cupom", "O Equipamento de Cupom retornou o seguinte Erro: \n" + retTExto, Mensagem.TpMensagem.Pergunta, new string[] { "Cancelar Emissão", "Tentar Novamente" }, "Tentar Novamente") == "Tentar Novamente")
                        {
                            continue;
                        }

                        throw new Exception(retTExto);
                    }
                    break;
                }

                ret.RetNumero = retNumero;
                ret.RetTexto = retTExto;
                ret.RetXml = retXml;
                // Status carries the SEFAZ status code that the caller checks against
                // xSitSSolicitarDadosCliente; CInt converts the string returned by the service.
                ret.Status = TorleRix.Util.Converte.CInt(retStatus);

                return ret;
            }
            catch (Exception e)
            {
                // Failures return "<empty/>" as XML so that callers never receive null in RetXml
                // on this path.
                ret.RetNumero = 1;
                ret.RetTexto = e.Message;
                ret.RetXml = "<empty/>";

                return ret;
            }
            finally
            {
                // Runs on both the return and the catch path, so the overlay opened above is
                // always hidden.
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// SAT CF-e emission. Every retry first runs the inconsistency correction with this same
        /// SAT object, then takes a new session number and sends the sale again.
        /// </summary>
        static RetornoEmissao Registro_EmitirSAT(Guid? xIdMov)
        {
            RetornoEmissao r = new RetornoEmissao();

            Configuracoes.MostrarCarregando("Finalizando Cupom", "Realizando Comunicação com o Equipamento SAT CF-e");

            //Descarga Completa
            try
            {
                var sat = new Classe.code.sat.cl006.Processos(Configuracoes.StringConexao, Configuracoes.Id_Master, Configuracoes.CodAtivacaoSAT,
                    Configuracoes.Id_Loja, System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Suporte", Configuracoes.NomeDllSat));

                // The flag is false on the first pass, so the correction runs only on retries
                // reached through the goto, never before the first attempt.
                bool partirSemValidar = false;

            INICIO:

                if (partirSemValidar)
                {
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "Inicio de nova Tentativa de Emissão de CF-e");
                    Registro_CorrigirSATInconsistente(sat, true, xIdMov);
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "Fim de nova Tentativa de Emissão de CF-e");
                }

                partirSemValidar = true;

                // Each call advances and persists the session counter, so every attempt uses a
                // different session number. A result of 0 means the counter could not be read or
                // created.
                int nsessao = Registro_CarregarNumSessaoSAT();

                // Without a session number the sale cannot be sent; the operator is told that the
                // coupon will be cancelled, and the throw returns RetNumero 1.
                if (nsessao == 0)
                {
                    Configuracoes.MostrarMensagem("Finalizando Cupom", "O Equipamento de Cupom retornou o seguinte Erro:\nA configuração de sessão do SAT não foi encontrada\n\nO Cupom será Cancelado para garantir a Integridade das Informações", Mensagem.TpMensagem.Erro);
                    throw new Exception("Equipamento de Cupom retornou o Erro: A configuração de sessão do SAT não foi encontrada");
                }

                // envDadosVenda sends the sale to the device; on false, sat.RetTexto holds the
                // device message shown in the retry dialog.
                bool enviou = sat.envDadosVenda(xIdMov, nsessao);

                if (!enviou)
                {
                    if (Configuracoes.MostrarMensagem("Finalizando Cupom", "O Equipamento de Cupom retornou o seguinte Erro: " + sat.RetTexto, Mensagem.TpMensagem.Pergunta, new string[] { "Cancelar Emissão", "Tentar Novamente" }, "Tentar Novamente") == "Tentar Novamente")
                    {
                        // Jumps back to INICIO with partirSemValidar already true, so the
                        // correction runs before the next attempt.
                        goto INICIO;
                    }

                    throw new Exception(sat.RetTexto);
                }

                // On success the device's code, text and CF-e XML are passed straight through to
                // the caller.
                r.RetNumero = sat.RetNumero;
                r.RetTexto = sat.RetTexto;
                r.RetXml = sat.RetXml;

                return r;
            }
            catch (Exception e)
            {
                r.RetNumero = 1;
                r.RetTexto = e.Message;
                r.RetXml = "<empty/>";

                return r;
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// ECF emission. It reads the coupon data, prints pending TEF text as a management report,
        /// opens the fiscal coupon, sells each item, starts closing with the adjustment, registers
        /// the payments and closes with the additional information. After each printer call
        /// RetNumero is checked, and 1 aborts with the printer text.
        /// </summary>
        static RetornoEmissao Registro_EmitirECF(Guid? xIdMov)
        {
            RetornoEmissao retorno = new RetornoEmissao();

            // Cupom base
            Classe.code.ecf.clECF.ff_xmlECF xml;
            // Filled from the printer right after the coupon opens, and used only to build the
            // returned XML.
            int nnf;

            try
            {
                // dados da venda a ser impressa
                Configuracoes.MostrarCarregando("Validando Equipamento", "Realizando verificações para integridade das informações e validação do Equipamento Fiscal");
                Classe.code.ecf.clECF dados = new Classe.code.ecf.clECF();
                dados.StringConexao = Configuracoes.StringConexao;
                // Registro_LocalizarCupom returns the coupon as XML sections: Ide for the header
                // and totals, Det for the products, Pag for the payments.
                xml = dados.Registro_LocalizarCupom(xIdMov);
                if (dados.RetNumero == 1)
                {
                    throw new Exception(dados.RetTexto);
                }

                // imprimir Fatura_Referenciada, TEF e PIXs não finalizadas
                string texto = Configuracoes.Registro_ImprimirTef(xIdMov, false);

                // Pending TEF, PIX and referenced-invoice text is printed as a management report
                // before the fiscal coupon opens; with no such text nothing is printed.
                if (!string.IsNullOrWhiteSpace(texto))
                {
                    Configuracoes.MostrarCarregando("Abrindo um novo Cupom", "Enviando informações de TEF");
                    texto = TorleRix.Util.Impressao.RetornaImpressao("GENERICO", texto);
                    clDispositivos.ImpressoraECF.Impressor.RelatorioGerencial(texto);
                }

                // abre o cupom
                Configuracoes.MostrarCarregando("Abrindo um novo Cupom", "Enviando solicitação de Abertura de Cupom");

                // The customer's document, name and address come from Ide and are passed as null
                // when the element is missing.
                clDispositivos.ImpressoraECF.Impressor.AbreCupom(xml.Ide.Element("dest_doc")?.Value, xml.Ide.Element("dest_xNome")?.Value, xml.Ide.Element("dest_Endereco")?.Value);
                if (clDispositivos.ImpressoraECF.Impressor.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Abertura de Cupom", clDispositivos.ImpressoraECF.Impressor.RetTexto, Mensagem.TpMensagem.Erro);
                    throw new Exception(clDispositivos.ImpressoraECF.Impressor.RetTexto);
                }

                // grava para evitar duplicidade
                nnf = clDispositivos.ImpressoraECF.Impressor.RetNumCupom();

                // imprimir os itens
                Configuracoes.MostrarCarregando("Adicionando Item ao Cupom", "Adicionando produtos ao cupom fiscal");

                // Each "prod" element is sold in document order. A failure that survives the
                // fallback below stops the coupon halfway, and the caller handles that as a failed
                // emission.
                foreach (System.Xml.Linq.XElement p in xml.Det.Elements("prod"))
                {
                    // The unit price is read with the configured number of value decimals, capped
                    // at 3. Example: Casas_Valor 4 gives 3 decimals, and Casas_Valor 2 stays 2.
                    // The discount or surcharge uses 2 decimals.
                    decimal unitario = TorleRix.Util.Converte.CDecimalElement(p.Element("prod_vUnCom"), Configuracoes.Casas_Valor > 3 ? 3 : Configuracoes.Casas_Valor);
                    decimal desconto = TorleRix.Util.Converte.CDecimalElement(p.Element("prod_vDescAcresc"), 2);

                    Registro_VendeItemECF(p, unitario, desconto);

                    // caso ocorra o erro tenta remover o desconto, se não for resolvido insere em separado
                    if (clDispositivos.ImpressoraECF.Impressor.RetNumero == 1)
                    {
                        // If the printer refuses the item and a discount or surcharge was sent,
                        // the amount is folded into the unit price and the item is sent once more
                        // without it. Example: unitario 10.00 and desconto -1.50 are resent as
                        // 8.50 and 0. When there was no adjustment, the first error is final.
                        if (desconto != 0)
                        {
                            unitario += desconto;
                            desconto = 0;
                            Registro_VendeItemECF(p, unitario, desconto);
                            if (clDispositivos.ImpressoraECF.Impressor.RetNumero == 1)
                            {
                                Configuracoes.MostrarMensagem("Produto no Cupom Fiscal", clDispositivos.ImpressoraECF.Impressor.RetTexto, Mensagem.TpMensagem.Erro);
                                throw new Exception(clDispositivos.ImpressoraECF.Impressor.RetTexto);
                            }
                        }
                        else
                        {
                            Configuracoes.MostrarMensagem("Produto no Cupom Fiscal", clDispositivos.ImpressoraECF.Impressor.RetTexto, Mensagem.TpMensagem.Erro);
                            throw new Exception(clDispositivos.ImpressoraECF.Impressor.RetTexto);
                        }
                    }
                }

                // inicia fechamento
                Configuracoes.MostrarCarregando("Fechando Cupom", "Inserindo informações de fechamento");
                // The closing adjustment is the document total minus the printer's running
                // subtotal, so rounding differences between the two are settled here. Example:
                // tot_vNF 100.00 and printer subtotal 100.03 give -0.03.
                clDispositivos.ImpressoraECF.Impressor.IniciaFechamento(TorleRix.Util.Converte.CDecimalElement(xml.Ide.Element("tot_vNF"), 2) - clDispositivos.ImpressoraECF.Impressor.RetSubTotal());

                if (clDispositivos.ImpressoraECF.Impressor.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Inserir Pagamento", clDispositivos.ImpressoraECF.Impressor.RetTexto, Mensagem.TpMensagem.Alerta);
                    throw new Exception(clDispositivos.ImpressoraECF.Impressor.RetTexto);
                }

                // insere os valores
                Configuracoes.MostrarCarregando("Formas de Pagamento", "Inserindo as formas de pagamento");
                // Payments are sent in the order of the "fpag" elements.
                foreach (System.Xml.Linq.XElement xPag in xml.Pag.Elements("fpag"))
                {
                    string pag = xPag.Element("fat_descPag").Value;

                    if(Configuracoes.LstFpagEcf != null)
                    {
                        // When LstFpagEcf is configured, the payment id (fat_idPag) is looked up
                        // in its Item1 values and the matching Item2 text replaces the
                        // description. No match, or a blank text, keeps fat_descPag.
                        var desc = Configuracoes.LstFpagEcf.Where(x => x.Item1 == TorleRix.Util.Converte.CInt(xPag.Element("fat_idPag").Value)).FirstOrDefault() ?.Item2;
                        if (!string.IsNullOrWhiteSpace(desc))
                            pag = desc;
                    }

                    // The paid amount is read with 4 decimals.
                    clDispositivos.ImpressoraECF.Impressor.EfetuaFormaPag(pag, TorleRix.Util.Converte.CDecimalElement(xPag.Element("fat_vPago"), 4));
                    if (clDispositivos.ImpressoraECF.Impressor.RetNumero == 1)
                    {
                        Configuracoes.MostrarMensagem("Inserir Pagamento", clDispositivos.ImpressoraECF.Impressor.RetTexto, Mensagem.TpMensagem.Alerta);
                        throw new Exception("O Equipamento de Cupom retornou o seguinte Erro:\n" + clDispositivos.ImpressoraECF.Impressor.RetTexto + "\n\nO Cupom será Cancelado para garantir a Integridade das Informações");
                    }
                }

                // finaliza o cupom
                Configuracoes.MostrarCarregando("Finalizando Cupom", "Inserindo informaçoes finais");
                // Mov_infCpl, when present, is printed as the coupon's closing message.
                clDispositivos.ImpressoraECF.Impressor.FechaCupom(xml.Ide.Element("mov_infCpl")?.Value);
                if (clDispositivos.ImpressoraECF.Impressor.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Finalizar Cupom Fiscal", clDispositivos.ImpressoraECF.Impressor.RetTexto, Mensagem.TpMensagem.Erro);
                    throw new Exception(clDispositivos.ImpressoraECF.Impressor.RetTexto);
                }

                // finaliza a venda
                retorno.RetNumero = clDispositivos.ImpressoraECF.Impressor.RetNumero;
                retorno.RetTexto = clDispositivos.ImpressoraECF.Impressor.RetTexto;
                // The coupon number is kept only on success. Example: nnf 1234 gives
                // "<ecf><nnf>1234</nnf></ecf>".
                if (retorno.Resultado)
                {
                    retorno.RetXml = "<ecf><nnf>" + nnf + "</nnf></ecf>";
                }
            }
            catch (Exception e)
            {
                // Any exception, including the ones thrown after printer errors, becomes RetNumero
                // 1 with "<empty/>" XML; the overlay is hidden in the finally block.
                retorno.RetNumero = 1;
                retorno.RetTexto = e.Message;
                retorno.RetXml = "<empty/>";
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }

            return retorno;
        }

        /// <summary>
        /// Sells one item on the ECF. A positive xVlAcresDesc is sent as a surcharge and zero or
        /// negative as a discount, always as an absolute value (TpPerc.Valor). An exception is
        /// turned into RetNumero 1 on the printer object, so callers check that same flag in every
        /// case.
        /// </summary>
        static void Registro_VendeItemECF(System.Xml.Linq.XElement xProd, decimal xVlUnCom, decimal xVlAcresDesc)
        {
            try
            {
                clDispositivos.ImpressoraECF.Impressor.VendeItem(
                    xProd.Element("prod_cProd").Value,
                    xProd.Element("prod_xProd").Value,
                    xProd.Element("prod_Aliq").Value,
                    TorleRix.Util.Converte.CDecimalElement(xProd.Element("prod_qCom"), Configuracoes.Casas_Qtde),
                    xVlUnCom,
                    xProd.Element("prod_uCom").Value,
                    Math.Abs(xVlAcresDesc),
                    JalviVan.Dispositivos.Impressor.clPropriedadesImpressor.TpPerc.Valor,
                    xVlAcresDesc > 0 ? JalviVan.Dispositivos.Impressor.clPropriedadesImpressor.TpDescAcresc.Acrescimo : JalviVan.Dispositivos.Impressor.clPropriedadesImpressor.TpDescAcresc.Desconto);
            }
            catch (Exception exc)
            {
                // Writing the error into the shared printer object is how the caller's RetNumero
                // check sees a failure raised as an exception.
                clDispositivos.ImpressoraECF.Impressor.RetNumero = 1;
                clDispositivos.ImpressoraECF.Impressor.RetTexto = "Erro ao Imprimir o Item. Detalhe: " + exc.Message;
            }
        }

        #endregion

        #region Métodos Secundarios
        /// <summary>
        /// Reconciles the SAT device with the database. It reads the device's last CF-e key; when
        /// that key differs from the one known before and matches a movement, the movement is
        /// either marked cancelled or cancelled on the device, with a receipt printed. It never
        /// throws: errors are only logged under "Inconsistencia_SAT". When xEmEmissao is true,
        /// status writes use Cancelando instead of Ignorado.
        /// </summary>
        public static void Registro_CorrigirSATInconsistente(Classe.code.sat.cl006.Processos xSat = null, bool xEmEmissao = false, Guid? xIdMov = null)
        {
            string ret = null;
            string devolver = null;

            try
            {
                // Nothing is done without a configured SAT printer; the return still runs the
                // finally log line.
                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "Inicio do Inconsistência SAT");
                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", string.Format("   Iniciado pelo Usuário: {0}", Configuracoes.Id_Master));
                //Caso não tenha impressora SAT instalada esvazia a função imediatamente.
                if (clDispositivos.ImpressoraSAT == null) return;

                #region Pegar Informações
                // Used later both to look up the movement that owns the device's last key and to
                // read that movement's TpStatus.
                var word = new Classe.code.clMovimentacao.Movimentacao_Status()
                {
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    StringConexao = Configuracoes.StringConexao
                };

                //Consulta o Status do SAT
                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "    Inicio Consulta NumSessao");
                // Takes a new session number for the status query. If the SAT object passed in
                // last failed with "Número de sessão inválido", the persisted counter is moved 100
                // past the number just taken. Example: nsessao 57 stores "157", so the next load
                // returns 158. A 0 result is replaced with a random number from 1 to 999998.
                int nsessao = Registro_CarregarNumSessaoSAT();
                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "    Fim Consulta NumSessao");
                if (xSat != null && !string.IsNullOrEmpty(xSat.RetTexto) && xSat.RetTexto.Contains("Número de sessão inválido"))
                {
                    //Caso de erro pula para uma sessao numa fila mais alta da primeira consulta
                    string seg = (nsessao + 100).ToString();
                    Classe.code.clPDV cnf = new Classe.code.clPDV();
                    cnf.StringConexao = Configuracoes.StringConexao;
                    cnf.Id_LojaMaster = Configuracoes.Id_Loja;
                    cnf.Id_Master = Configuracoes.Id_Master;
                    cnf.Registro_SalvarMaster(Classe.code.clPDV.TpRegMaster.NroSessaoSAT, seg);
                }
                else if (nsessao == 0)
                    nsessao = new Random().Next(1, 999999);

                //Inicia o comunicador com a DLL
                if (xSat == null)
                {
                    // A SAT object is built when none is passed in, for example from the
                    // finalization path, using the DLL name from the settings under the "Suporte"
                    // folder.
                    xSat = new Classe.code.sat.cl006.Processos(Configuracoes.StringConexao, Configuracoes.Id_Master, Configuracoes.CodAtivacaoSAT, Configuracoes.Id_Loja,
                    System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Suporte", Configuracoes.NomeDllSat));
                }

                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "    Inicio Consulta StatusOper");
                // Queries the device's operational status XML, which is then loaded into the
                // shared SAT status.
                string xmlStatus = xSat.consStatusOperacional(nsessao);
                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "    Fim Consulta StatusOper");

                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "    Inicio Consulta Numeração CFe");
                // The last CF-e known before the refresh is captured here. After
                // PreenchePropriedades the same property is read again, and an unchanged value
                // means the device has emitted nothing new, so there is nothing to reconcile.
                string UltimoCFe = Configuracoes.StatusSat?.CRet_Ultimo_CFeSat; // Ultimo CF-e do Retaguarda

                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "       Ultimo CFe no Sistema: " + UltimoCFe);
                Configuracoes.StatusOperacionalSat.PreenchePropriedades(xmlStatus);
                if (UltimoCFe == Configuracoes.StatusSat.CRet_Ultimo_CFeSat) //Caso o status seja o mesmo não há o que tratar, finalizar a validação
                {
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "        SAT Consultado Igual");
                    return;
                }
                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "       SAT Consultado é diferente do ultimo no emitido no Sistema");
                UltimoCFe = Configuracoes.StatusSat.CRet_Ultimo_CFeSat; //Ultimo CF-e do SAT

                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "       Ultimo CFe no equipamento SAT: " + UltimoCFe);

                // A blank key from the device means no CF-e has been emitted, so there is nothing
                // to reconcile.
                if (string.IsNullOrWhiteSpace(UltimoCFe))
                {
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "       Sem emissão Realizada no SAT");
                    //Não possui CF-e de referência no SAT
                    return;
                }
                // When the key holds at least 21 digits, the 18 digits starting at the fourth are
                // read as a number; zero means the device reports no real emission.
                if (TorleRix.Util.Converte.CStringNumeros(UltimoCFe).Length >= 21)
                {
                    if (TorleRix.Util.Converte.CLong(TorleRix.Util.Converte.CStringNumeros(UltimoCFe).Substring(3, 18)) == 0)
                    {
                        TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "       Sem emissão Realizada no SAT");
                        //Não possui CF-e de referência no SAT
                        return;
                    }
                }

                // A bare 44-character key gets the "CFe" prefix before the database lookup, so the
                // lookup receives the prefixed form.
                if (UltimoCFe.Length == 44) UltimoCFe = "CFe" + UltimoCFe;

                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "    Fim Consulta Numereção CFe");
                #endregion

                #region Validações

                //Consulta o Status de Mudança na Base de Dados
                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "Procurar Chave do SAT em nosso BD");
                // Searches the movements for this key and the device's serial number; when it
                // finds one, IdMov and TpStatus are filled in.
                word.Registro_LocalizarChaveSAT(UltimoCFe, Configuracoes.StatusSat.CRet_NumeroSerie);
                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "Fim Consulta da Chave do SAT em nosso BD");

                //Não localizou o ID na base de dados, deixar passar sem problemas pois não tem por onde gerenciar os retornos
                if (word.IdMov == null)
                {
                    // With no matching movement there is nothing to update, so the method ends
                    // after logging the lookup's return code and text.
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "Encontrou a CHAVE " + UltimoCFe + " na Base - Tudo Certo. RetNumero: " + word.RetNumero + " RetTexto: " + word.RetTexto);
                    return;
                }
                #endregion

                #region Tratamento da Chave
                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "    Inicio Trata Retorno da Chave");

                // Taken when the stored TpStatus is 7040, which the log line labels with
                // tpStatusSAT.Cancelada. Nothing is sent to the device in this branch; only the
                // database statuses are written.
                if (word.TpStatus == 7040)
                {
                    //Mandar Desfazimento do cancelamento junto ao SAT - pois o cupom já esta cancelado
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", string.Format("       Status: {0} - {1}", Classe.code.clSat.tpStatusSAT.Cancelada, (int)Classe.code.clSat.tpStatusSAT.Cancelada));

                    // The dialog has a single confirmation button, so the operator can only
                    // acknowledge it; the cancellation goes ahead whatever is answered.
                    Configuracoes.MostrarMensagem("Inconsistência com Equipamento de Cupom", "Encontramos inconsistências no equipamento SAT devido à problemas de comunicação com o Equipamento. Caso este problema persista, entre em contato com seu Representante.\n\nObs: Realizaremos o Cancelamento do Cupom para manter a integridade das informações do Sistema", Mensagem.TpMensagem.Alerta, new string[] { "Ok, Confirmar o Cancelamento" }, "Ok, Confirmar o Cancelamento");

                    // A small XML with the key, the device serial and a fixed reason is stored
                    // with both status changes below.
                    string cxml = "<root><chCanc>" + UltimoCFe + "</chCanc><nSerieSat>" + Configuracoes.StatusSat.CRet_NumeroSerie + "</nSerieSat><msg>Cupom cancelado por inconsistência do equipamento SAT</msg></root>";
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "        Muda Status Ignorado");
                    // The first status write is keyed by the CF-e key: Cancelando during emission,
                    // Ignorado otherwise. A failure is only logged, and processing goes on to the
                    // second write.
                    if (!Classe.code.clSat.MudarStatus(xEmEmissao ? Classe.code.clSat.tpStatusSAT.Cancelando : Classe.code.clSat.tpStatusSAT.Ignorado, Configuracoes.StringConexao, Configuracoes.Id_Master, Configuracoes.Id_Loja, word.IdMov, UltimoCFe, cxml, 0, "Cancelamento de Venda realizada por Inconsistência", out ret))
                    {
                        TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "            Cupom: " + UltimoCFe + " - Não foi possível gravar o cancelamento no banco de dados. Motivo: " + ret);
                    }
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "       Fim Muda Status Ignorado - Retorno da Alteração: " + ret);
                    // The out variable is reset so that the log line after the second write shows
                    // only that call's result.
                    ret = "";
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "        Muda Status Inconsistência");
                    // The second write is keyed by the session number instead of the key. Like the
                    // first, a failure is only logged.
                    if (!Classe.code.clSat.MudarStatus(Classe.code.clSat.tpStatusSAT.Cancelando, Configuracoes.StringConexao, Configuracoes.Id_Master, Configuracoes.Id_Loja, word.IdMov, nsessao.ToString(), cxml, 0, "Inconsistência com Equipamento de Cupom", out ret))
                    {
                        TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "            Cupom: " + UltimoCFe + " - Não foi possível gravar o cancelamento no banco de dados. Motivo: " + ret);
                    }
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "       Fim Muda Status Inconsistência - Retorno da Alteração: " + ret);
                }
                else
                {
                    // Any other TpStatus cancels the CF-e on the device itself, using a fresh
                    // session number (random when the counter gives 0).
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", string.Format("       Status: {0} - {1}", Classe.code.clSat.tpStatusSAT.Rejeitada, (int)Classe.code.clSat.tpStatusSAT.Rejeitada));
                    //Gerar Cancelamento para o CF-e
                    nsessao = Registro_CarregarNumSessaoSAT();
                    if (nsessao == 0)
                        nsessao = new Random().Next(1, 999999);

                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", string.Format("       Envia Cancelamento CFe: {0} | IdMov: {1}", UltimoCFe, word.IdMov));
                    // Asks the device to cancel the inconsistent sale identified by the movement,
                    // the current session id, the session number and the CF-e key.
                    bool ok = xSat.cancDadosVendaExistenteInconsistente(word.IdMov, Configuracoes.Id_Sessao, nsessao, UltimoCFe);
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "        Fim Envia Cancelamento");

                    // When the device cancellation fails, nothing is written to the database and
                    // the method ends.
                    if (xSat.RetNumero == 1 || !ok)
                    {
                        //Apenas realizar um log para finalizar
                        TorleRix.Util.Log.SalvarLog("Inconsistencia_SAT", System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - Cupom: " + UltimoCFe + " - Não foi possível realizar o cancelamento. Motivo: " + xSat.RetTexto);
                        return;
                    }
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "        Muda Status Inconsistência");
                    // The cancellation XML returned by the device is stored against the original
                    // key first, and then against the cancellation's own key below.
                    if (!Classe.code.clSat.MudarStatus(Classe.code.clSat.tpStatusSAT.Cancelando, Configuracoes.StringConexao, Configuracoes.Id_Master, Configuracoes.Id_Loja, word.IdMov, UltimoCFe, xSat.RetXml, 0, "Inconsistencia do SAT - Chave Identificada", out devolver))
                    {
                        TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "            Cupom: " + UltimoCFe + " - Não foi possível gravar o cancelamento no banco de dados. Motivo: " + devolver);
                    }
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "       Fim Muda Status Inconsistência - Retorno da Alteração: " + devolver);
                    Configuracoes.MostrarMensagem("Inconsistência com Equipamento de Cupom", "Encontramos inconsistências no equipamento SAT devido à problemas de comunicação com o Equipamento. Caso este problema persista, entre em contato com seu Representante.\n\nObs: Realizaremos o Cancelamento do Cupom para manter a integridade das informações do Sistema", Mensagem.TpMensagem.Alerta, new string[] { "Ok, Imprimir o Cancelamento" }, "Ok, Imprimir o Cancelamento");

                    // The cancellation key is the Id attribute of infCFe in the returned XML, or
                    // an empty string when it is absent.
                    System.Xml.Linq.XElement x = System.Xml.Linq.XElement.Parse(xSat.RetXml);
                    string chCancelamento = x.Element("infCFe")?.Attribute("Id")?.Value ?? "";
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "        Chave Cancelamento: " + chCancelamento);
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "        Muda Status Inconsistência");
                    if (!Classe.code.clSat.MudarStatus(Classe.code.clSat.tpStatusSAT.Cancelando, Configuracoes.StringConexao, Configuracoes.Id_Master, Configuracoes.Id_Loja, word.IdMov, chCancelamento, xSat.RetXml, 0, "Inconsistencia do SAT - Cancelamento", out devolver))
                    {
                        TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "            Cupom: " + UltimoCFe + " - Não foi possível gravar o cancelamento no banco de dados. Motivo: " + devolver);
                    }
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "       Fim Muda Status Inconsistência - Retorno da Alteração: " + devolver);

                    // The receipt is printed automatically when TipoImpressao is "Automático", or
                    // when it is "Perguntar ao Operador" and the operator answers "Sim".
                    if (clDispositivos.ImpressoraSAT.TipoImpressao == "Automático" || (clDispositivos.ImpressoraSAT.TipoImpressao == "Perguntar ao Operador" && Configuracoes.MostrarMensagem("Imprimir", "Deseja realizar a impressão do comprovante de cancelamento?", Mensagem.TpMensagem.Pergunta) == "Sim"))
                    {
                    IMPRIMIR:
                        TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "        Inicio Env Impressão");
                        TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "            Cancelamento realizado por Inconsistência (Segurança de Dados)");
                        // Prints the cancellation XML with the fixed reason text on the SAT
                        // printer, using its model, columns and port and the configured quantity
                        // and value decimals.
                        xSat.envImpressao(xSat.RetXml, "Cancelamento realizado por Inconsistência (Segurança de Dados)",
                            3,
                            clDispositivos.ImpressoraSAT.Impressor.Impressor, clDispositivos.ImpressoraSAT.ModeloImpressao, clDispositivos.ImpressoraSAT.Impressor.Colunas, clDispositivos.ImpressoraSAT.Impressor.Porta,
                            Configuracoes.Casas_Qtde, Configuracoes.Casas_Valor);
                        // On a print failure the operator may retry through the label; choosing
                        // "Continuar sem Imprimir Cupom" goes on without printing.
                        if (xSat.RetNumero == 1)
                        {
                            if (Configuracoes.MostrarMensagem("Cancelamento de Vend a", "Cancelamento realizado com Sucesso.\n\nNão foi possível realizar a Impressão do Cupom. O que deseja fazer?",
                                Mensagem.TpMensagem.Pergunta, new string[] { "Continuar sem Imprimir Cupom", "Tentar Imprimir Novamente" }, "Tentar Imprimir Novamente") == "Tentar Imprimir Novamente")
                            {
                                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "           Falha ao enviar para impressão, solicitado para enviar novamente. Motivo: " + xSat.RetTexto + " ");
                                goto IMPRIMIR;
                            }
                            TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "            Impressão realizada com Sucesso");
                        }
                        TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "        Fim Env Impressão");
                    }

                    // Taken when TpStatus is 7031, which the log describes as a coupon still in
                    // communication. The status is set to Inconsistencia, keyed by the session
                    // number, so a new transmission or cancellation can follow.
                    if (word.TpStatus == 7031)
                    {
                        TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "Cupom em comunicação - Iremos iniciar a Rejeição Cancelando para uma nova transmissão.");
                        //Muda o status como rejeitado intencionalmente, para que fique tudo de boa para outro cancelamento
                        if (!Classe.code.clSat.MudarStatus(Classe.code.clSat.tpStatusSAT.Inconsistencia, Configuracoes.StringConexao, Configuracoes.Id_Master, Configuracoes.Id_Loja, word.IdMov, nsessao.ToString(), null, 0, "Rejeitado por Emissão com Inconsistencia", out devolver))
                        {
                            TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", " Cupom: " + UltimoCFe + " - Não foi possível gravar o cancelamento no banco de dados. Motivo: " + devolver);
                        }
                        TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "Fim Muda Status Inconsistência - Retorno da Alteração: " + devolver);
                    }
                }
                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "    Fim Trata Retorno da Chave");
                #endregion
            }
            catch (Exception e)
            {
                // Any exception, including one from XElement.Parse on a bad device reply, is only
                // logged; callers cannot tell that the correction failed.
                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "Erro - Não foi possível realizar o cancelamento (Catch). Motivo: " + e.Message);
            }
            finally
            {
                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "Fim do Inconsistência SAT");
            }
        }

        /// <summary>
        /// Builds the SAT warning text from the shared StatusSat. Each warning starts with a
        /// newline, so an empty string means no warnings, and an exception also returns empty.
        /// </summary>
        public static string Registro_VerificarMsgSat()
        {
            try
            {
                string msg = string.Empty;

                // A null LAN status means the device status was never filled in; only the
                // no-communication line is returned and the other checks are skipped.
                if (Configuracoes.StatusSat.CRet_Status_Lan == null)
                {
                    return Environment.NewLine + "Sem Comunicação com o Equipamento SAT";
                }

                // Any positive SEFAZ code is shown with its message.
                if (Configuracoes.StatusSat.Codigo_Sefaz > 0)
                {
                    msg = msg + Environment.NewLine + Configuracoes.StatusSat.Codigo_Sefaz.ToString() + " - " + Configuracoes.StatusSat.Mensagem_Sefaz;
                }

                if (Configuracoes.StatusSat.CRet_Status_Lan.ToUpper() == "NAO_CONECTADO")
                {
                    msg = msg + Environment.NewLine + "SAT não conectado à Rede";
                }

                // Warns when the last transmission is 5 or more days old. Example: last sent on
                // the 1st at 10:00 and checked on the 7th, the line reads "6 dia(s)", counted from
                // today's date.
                if (Configuracoes.StatusSat.CRet_DH_Ultima.AddDays(5) <= DateTime.Now)
                {
                    msg = msg + Environment.NewLine + "Último envio à SEFAZ: " + (DateTime.Now.Date.Subtract(Configuracoes.StatusSat.CRet_DH_Ultima).Days + " dia(s)");
                }

                // Adds a line for each of the four blocked operating states; any other state adds
                // nothing.
                switch (Configuracoes.StatusSat.CRet_Estado_Operacao)
                {
                    case Configuracoes.StatusOperacionalSat.Estado_Operacao.BloqueioSefaz:
                        msg = msg + Environment.NewLine + "Equipamento bloqueado pela SEFAZ";
                        break;
                    case Configuracoes.StatusOperacionalSat.Estado_Operacao.BloqueioContribuinte:
                        msg = msg + Environment.NewLine + "Equipamento bloqueado pelo Contribuinte";
                        break;
                    case Configuracoes.StatusOperacionalSat.Estado_Operacao.BloqueioAutonomo:
                        msg = msg + Environment.NewLine + "Equipamento bloqueado por Tempo (Automático)";
                        break;
                    case Configuracoes.StatusOperacionalSat.Estado_Operacao.BloqueioParaDesativacao:
                        msg = msg + Environment.NewLine + "Equipamento foi Bloqueado para Desativação";
                        break;
                }

                return msg;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns (warning text, block sale, release level). It checks the NFC-e certificate and
        /// the pending NFC-e backlog, then lets a release record dated today lift the block. The
        /// third value is 1 when a technician release record exists and 2 when the developer record
        /// was also consulted. An exception returns empty text, no block and 0.
        /// </summary>
        public static (string, bool, int) Registro_VerificarMsgNFCe()
        {
            try
            {
                string msg = string.Empty;
                bool bloqueir = false;
                int bloqueado = 0;

                // A certificate setting shorter than 6 characters counts as not configured and
                // blocks sales.
                if (Configuracoes.Certificado.Length >= 6)
                {
                    TorleRix.Util.Certificado certificado = new TorleRix.Util.Certificado();
                    try
                    {
                        var xCert = certificado.RetornarCertificado(Configuracoes.Certificado);

                        if (xCert != null)
                        {
                            // Expiry is read from the certificate's expiration date string; a date
                            // within the next 30 days adds a warning with that date.
                            var certificadoData = TorleRix.Util.Converte.CDate(xCert.GetExpirationDateString());

                            if (certificadoData < DateTime.Now.AddDays(30))
                            {
                                msg = msg + Environment.NewLine + "A Data de Expiração de seu Certificado Digital é: " + certificadoData.ToString();
                            }
                            else if (certificadoData < DateTime.Now.AddDays(-7))
                            {
                                bloqueir = true;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Primeira tentativa de uso de certificado falhou
                        // Segunda tentativa com certificado de fallback (URL)
                        if (!string.IsNullOrEmpty(Configuracoes.UrlCertificado))
                        {
                            // When loading the configured certificate throws and a fallback URL is
                            // set, the certificate is loaded from the URL and checked with the
                            // same date rules; a second failure blocks with that error text.
                            try
                            {
                                var xCert1 = certificado.RetornarCertificado(Configuracoes.UrlCertificado);
                                if (xCert1 != null)
                                {
                                    var certificadoData = TorleRix.Util.Converte.CDate(xCert1.GetExpirationDateString());
                                    if (certificadoData < DateTime.Now.AddDays(30))
                                    {
                                        msg = msg + Environment.NewLine + "A Data de Expiração de seu Certificado Digital é: " + certificadoData.ToString();
                                    }
                                    else if (certificadoData < DateTime.Now.AddDays(-7))
                                    {
                                        bloqueir = true;
                                    }
                                }
                            }
                            catch (Exception e2)
                            {
                                msg = msg + Environment.NewLine + "Validação de Certificado: " + e2.Message;
                                bloqueir = true;
                            }
                        }
                        else
                        {
                            // With no fallback URL, the first loading error blocks sales and is
                            // shown.
                            msg = msg + Environment.NewLine + "Validação de Certificado: " + e.Message;
                            bloqueir = true;
                        }
                    }
                }
                else
                {
                    msg = msg + Environment.NewLine + "O Certificado digital não está configurado Corretamente.";
                    bloqueir = true;
                }

                var mov = new Classe.code.clMovimentacao.Movimentacao_Dados()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    Id_Master = Configuracoes.Id_Master,
                };
                // Gets the number of pending NFC-e and the date of the oldest one; either value
                // can be null.
                var (qtdNfce, mindt) = mov.Registro_LocalizarCountPendenciasNFCe();

                // Warns when more than 10 NFC-e are pending or the oldest is over a day old. The
                // block date is the oldest date plus NFCeDiasBloqueioContingencia. Example: oldest
                // on the 10th with 5 days gives a limit on the 15th.
                if ((qtdNfce ?? 0) > 10 || mindt?.AddDays(1) < DateTime.Now)
                {
                    var dataLimiteBloq = TorleRix.Util.Converte.ToDate(mindt).AddDays(Configuracoes.NFCeDiasBloqueioContingencia);
                    msg += Environment.NewLine + "Existe " + qtdNfce + " cupons NFC-e pendentes para Emissão desde '" + mindt + "'.";

                    // Once the oldest pending note is more than 2 days old and the limit is still
                    // ahead, the warning includes the block date and the grace period.
                    if(mindt?.AddDays(2) < DateTime.Now && dataLimiteBloq > DateTime.Today)
                    {
                        msg += "\nCaso os cupons permaneçam pendentes, o módulo de venda será bloqueado no dia '" + dataLimiteBloq.ToString("dd/MM/yyyy") + "'\n(" + Configuracoes.NFCeDiasBloqueioContingencia + " dias de carência).";
                    }

                    // Past the limit date, sales are blocked, but not on Saturdays or Sundays.
                    if(mindt?.AddDays(2) < DateTime.Now && dataLimiteBloq < DateTime.Today && DateTime.Now.DayOfWeek != DayOfWeek.Saturday && DateTime.Now.DayOfWeek != DayOfWeek.Sunday)
                    {
                        bloqueir = true;
                        msg += "\nO Módulo de Venda está bloqueado enquanto houver pendências.";
                    }
                }

                Classe.code.clPDV cf = new Classe.code.clPDV();
                cf.StringConexao = Configuracoes.StringConexao;
                cf.Id_Master = Configuracoes.Id_Master;
                cf.Id_LojaMaster = Configuracoes.Id_Loja;

                // A block can be lifted for the current day only. A technician release record
                // dated today is checked first, then a developer record dated today. A record with
                // any other date leaves the block in place, and the third value then shows which
                // records were read.
                if (bloqueir)
                {
                    var tbLib = DateTime.MinValue;
                    cf.VConfig = string.Empty;
                    cf.Registro_LocalizarCod(clPDV.TpRegMaster.DtIgnorarContingenciaTecnico);
                    if (!string.IsNullOrEmpty(cf.VConfig))
                    {
                        bloqueado = 1;
                        tbLib = TorleRix.Util.Converte.ToDate(cf.VConfig);
                        // Dates are compared by day of year and year, so the release is valid from
                        // midnight to midnight of the recorded day.
                        if (tbLib.DayOfYear == DateTime.Now.DayOfYear && tbLib.Year == DateTime.Now.Year)
                        {
                            msg += "\nLiberação Técnica Provisória (1 Dia) Encontrada.";
                            bloqueir = false;
                        }
                        else
                        {
                            var tbPopup = DateTime.MinValue;
                            cf.VConfig = string.Empty;
                            cf.Registro_LocalizarCod(clPDV.TpRegMaster.DtIgnorarContingenciaDev);
                            if (!string.IsNullOrEmpty(cf.VConfig))
                            {
                                bloqueado = 2;
                                tbPopup = TorleRix.Util.Converte.ToDate(cf.VConfig);
                                if (tbPopup.DayOfYear == DateTime.Now.DayOfYear &&
                                    tbPopup.Year == DateTime.Now.Year)
                                {
                                    msg += "\nLiberação Desenvolvedor Provisória (1 Dia) Encontrada.";
                                    bloqueir = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without a block, both release records are cleared, so an old release cannot
                    // carry over to a later block.
                    cf.Registro_SalvarMaster(clPDV.TpRegMaster.DtIgnorarContingenciaDev, "");
                    cf.Registro_SalvarMaster(clPDV.TpRegMaster.DtIgnorarContingenciaTecnico, "");
                }

                return (msg, bloqueir, bloqueado);
            }
            catch
            {
                return (string.Empty, false, 0);
            }
        }

        /// <summary>
        /// Checks the ECF for an open coupon at startup. If the printer's current coupon number
        /// matches a movement of this session with the printer's default TpMov, that movement's id
        /// is returned so it can be resumed; otherwise the open coupon is cancelled on the printer.
        /// It returns null when there is no ECF, no matching coupon, or an error.
        /// </summary>
        public static Guid? Registro_CorrigirECFInconsistente()
        {
            try
            {
                if (clDispositivos.ImpressoraECF == null)
                {
                    return null;
                }

                var mov = new Classe.code.clMovimentacao.Movimentacao_Dados();
                mov.StringConexao = Configuracoes.StringConexao;
                mov.Id_Master = Configuracoes.Id_Master;
                mov.Id_LojaMaster = Configuracoes.Id_Loja;

                // comunica com a impressora de cupons fiscais em geral
                clDispositivos.ImpressoraECF.Impressor.AtualizarStatus(JalviVan.Dispositivos.Impressor.clPropriedadesImpressor.TpImpressor.ECF);

                // o status aqui vai ser 3 se não tiver nenhum documento aberto
                if (clDispositivos.ImpressoraECF.Impressor.StatusImpressor == JalviVan.Dispositivos.Impressor.clPropriedadesImpressor.TpImpStatus.Venda || clDispositivos.ImpressoraECF.Impressor.StatusImpressor == JalviVan.Dispositivos.Impressor.clPropriedadesImpressor.TpImpStatus.Livre)
                {
                    // A coupon number of 0 means the printer has nothing to match, so nothing is
                    // cancelled.
                    int nnf = clDispositivos.ImpressoraECF.Impressor.RetNumCupom();
                    if (nnf > 0)
                    {
                        // localiza o cupom que está aberto na impressora
                        mov.NNf = nnf;
                        mov.TpMov = clDispositivos.ImpressoraECF.TpMovPadrao;
                        mov.IdSessao = Configuracoes.Id_Sessao;

                        // The search is by NNf, TpMov and session id; the first match wins when
                        // there are several.
                        var localizado = mov.Registro_LocalizarListDados(null, null, -1, null, null);
                        if (localizado.Count > 0)
                        {
                            // A match is returned without touching the printer. Only when nothing
                            // matches does the code fall through to cancel the printer's open
                            // coupon.
                            return localizado.First().IdMov;
                        }

                        // ai cancelamos esse cupom
                        clDispositivos.ImpressoraECF.Impressor.CancelaCupom();
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the next SAT session number and persists it. A missing record is created with
        /// "1" and returns 1, or 0 if that save fails. Values wrap before 999999: example, stored
        /// 999998 gives 0 and then 1, and stored 41 gives 42. Any exception returns 0, which
        /// callers treat as "no session".
        /// </summary>
        static int Registro_CarregarNumSessaoSAT()
        {
            try
            {
                Classe.code.clPDV cfg = new Classe.code.clPDV();
                cfg.StringConexao = Configuracoes.StringConexao;
                cfg.Id_LojaMaster = Configuracoes.Id_Loja;
                cfg.Id_Master = Configuracoes.Id_Master;
                cfg.Registro_LocalizarCod(clPDV.TpRegMaster.NroSessaoSAT);
                // RetNumero 1 from the lookup is taken as "record not found", and the counter
                // starts at 1.
                if (cfg.RetNumero == 1)
                {
                    cfg.Registro_SalvarMaster(clPDV.TpRegMaster.NroSessaoSAT, "1");
                    if (cfg.RetNumero == 0)
                    {
                        return 1;
                    }
                    return 0;
                }

                // Non-numeric content converts through CInt, so the sequence restarts from
                // whatever value that conversion produces.
                int retorno = TorleRix.Util.Converte.CInt(cfg.VConfig);
                if (retorno + 1 == 999999)
                    retorno = 0;
                retorno++;

                cfg.Registro_SalvarMaster(clPDV.TpRegMaster.NroSessaoSAT, retorno.ToString());

                return retorno;
            }
            catch
            {
                return 0;
            }
        }
        #endregion

        #region Cancelamento
        /// <summary>
        /// Cancels a sale. It validates permissions and the sale's state, runs the canceller for
        /// its TpMov, writes the status change (abort, cancel or delete), reloads to confirm
        /// IndStatus 3 with a retry dialog, and then prints, reverses the origins and reverses the
        /// TEF payments. A missing permission is rethrown as UnauthorizedAccessException; every
        /// other failure returns RetNumero 1.
        /// </summary>
        public static RetornoEmissao Registro_CancelarCupom(Guid? xIdMov, clDispositivos.Impressora xImpressora, bool xValidaPermissao, int xIdLogin, string xMotivo, bool xEstornarOrigem = true)
        {
            RetornoEmissao ret = new RetornoEmissao();
            Configuracoes.MostrarCarregando("Cancelando Cupom", "Realizando o cancelamento do Cupom informado.");

            try
            {
                string msg = string.Empty;
                bool retentativa = false;
                clMovimentacao.Movimentacao_Dados retorno;
                int initialStatus;
                Classe.code.clMovimentacao.Movimentacao_Status tbStatus;

                // The permission loop repeats until a permitted login is confirmed; retentativa
                // tells ValidarPermissao that the previous attempt was refused.
                while (true)
                {
                    if (xValidaPermissao)
                    {
                        // ValidarPermissao returns the login id, and through msg a flag converted
                        // with CInt and then CBool. A null msg means the operator gave up, which
                        // becomes UnauthorizedAccessException; a false flag prompts again.
                        xIdLogin = Configuracoes.ValidarPermissao(530104, retentativa, Configuracoes.Login_Master, xIdLogin, "Confirme seu Login para realizar a Cancelar o Cupom", out msg, null);
                        if (msg == null)
                            throw new UnauthorizedAccessException("O usuário não tem permissão para cancelar o Cupom");

                        if (!TorleRix.Util.Converte.CBool(TorleRix.Util.Converte.CInt(msg)))
                        {
                            retentativa = true;
                            continue;
                        }
                    }
                    else
                    {
                        // Without xValidaPermissao, a different permission code is checked, except
                        // when the motive is exactly "Reabertura de Cupom", which needs no
                        // confirmation.
                        if (xMotivo != "Reabertura de Cupom")
                        {
                            xIdLogin = Configuracoes.ValidarPermissao(540131, retentativa, Configuracoes.Login_Master, xIdLogin, "Confirme seu Login para realizar a Cancelar o Cupom", out msg, null);
                            if (msg == null)
                                throw new UnauthorizedAccessException("O usuário não tem permissão para cancelar o Cupom");

                            if (!TorleRix.Util.Converte.CBool(TorleRix.Util.Converte.CInt(msg)))
                            {
                                retentativa = true;
                                continue;
                            }
                        }
                    }

                    //Retorna o status do pedido
                    retorno = new clMovimentacao.Movimentacao_Dados()
                    {
                        StringConexao = Configuracoes.StringConexao,
                        Id_Master = Configuracoes.Id_Master,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        IdMov = xIdMov
                    };

                    // A lookup failure aborts the cancellation with the lookup's text.
                    retorno.Registro_LocalizarID();

                    if (retorno.RetNumero == 1)
                    {
                        throw new Exception(retorno.RetTexto);
                    }

                    // The status before cancellation is kept because the reload after the status
                    // write replaces IndStatus. Status 3 is refused as already cancelled. Other
                    // states below 2 (except ECF) have TpMov changed to Orcamento_PreVenda, so the
                    // canceller switch below routes by that value instead of the fiscal type.
                    initialStatus = retorno.IndStatus;

                    //Sempre Localiza o ID independente de permissão, pois só deixa cancelar venda em que o usuario logado criou
                    if (retorno.IndStatus == 3)
                        throw new Exception("O cupom já está cancelado.");
                    else if (retorno.IndStatus != 2 && retorno.TpMov != 80)
                        retorno.TpMov = (int)clMovimentacao.Movimentacao_Tipo.Orcamento_PreVenda;

                    //0.45 - valida intenção se é do operador OU todos (retornado do ValidarPermissao)
                    if (retorno.IdSessao == Configuracoes.Id_Sessao || !xValidaPermissao)
                        break;//vai para o cancelamento

                    // Cancelling a sale from another session also needs the other-session
                    // permission; a refusal loops back to the start, where the general permission
                    // is asked again.
                    retentativa = false;
                    xIdLogin = Configuracoes.ValidarPermissao(540136, retentativa, Configuracoes.Login_Master, xIdLogin, "Confirme seu Login para realizar a Cancelar o Cupom", out msg);
                    if (msg == null)
                        throw new UnauthorizedAccessException("O usuário não tem permissão para cancelar o Cupom de Outra Sessão");
                    if (TorleRix.Util.Converte.CBool(TorleRix.Util.Converte.CInt(msg)))
                        break;//vai para o cancelamento

                    //do loop - volta tentar novamente
                    retentativa = true;
                }

                //Executa o estorno de acordo com o tipo de movimento
                while (true)
                {
                    // The switch is re-run when the operator retries after a status check that did
                    // not confirm the cancellation, so each retry calls the device or service
                    // again.
                    switch (retorno.TpMov)
                    {
                        case 10:
                        case 20://NFe ==============================================================
                            // An NFC-e older than 30 minutes can be cancelled only when
                            // NFCePermiteCancelamento30Min is set and the operator answers "Sim";
                            // otherwise the cancellation stops.
                            if (retorno.TpMov == 20 && retorno.DhEmi.AddMinutes(30) < DateTime.Now)
                            {
                                if (!Configuracoes.NFCePermiteCancelamento30Min)
                                {
                                    throw new Exception("O Prazo máximo de cancelamento da NFC-e foi atingido (30 minutos) - Bloqueado por Configuração.");
                                }

                                //Pergunta para o cliente se ele deseja cancelar mesmo assim
                                if (Configuracoes.MostrarMensagem("Cancelamento de NFC-e", "O Prazo máximo de cancelamento da NFC-e foi atingido (30 minutos). Deseja mesmo assim assumir o risco de eventuais problemas fiscais com esta nota fiscal?", Mensagem.TpMensagem.Pergunta) != "Sim")
                                    throw new Exception("Operação cancelada pelo usuário.");
                            }
                            // The movement's own TpMov is passed, so 10 requests an NF-e
                            // cancellation and 20 an NFC-e cancellation.
                            ret = Registro_CancelarNFCe(xIdMov, xIdLogin, retorno.Versao, retorno.TpMov, xMotivo);
                            break;
                        case 40://Orçamento=======================
                            ret = Registro_CancelarVendaIntegrada(xIdMov);
                            break;
                        case 70://SAT =========================
                            ret = Registro_CancelarSAT(xIdMov, xIdLogin);
                            break;
                        case 80://ECF=========================
                            ret = Registro_CancelarECF(retorno.NNf, retorno.IndStatus);
                            break;
                        default:
                            throw new Exception("Tipo de movimentação não permite cancelamento.");
                    }

                    // A failed canceller aborts before any status write.
                    if (!ret.Resultado)
                    {
                        throw new Exception(ret.RetTexto);
                    }

                    //Atualiza Status RetornoNFE
                    if(string.IsNullOrWhiteSpace(xMotivo))
                        xMotivo = "Motivo do Cancelamento não Informado pelo Operador";

                    // The status record gets the canceller's XML, code and contingency flag, plus
                    // a text that ends with the motive.
                    tbStatus = new Classe.code.clMovimentacao.Movimentacao_Status();
                    tbStatus.StringConexao = Configuracoes.StringConexao;
                    tbStatus.Id_LojaMaster = Configuracoes.Id_Loja;
                    // The acting user for the status write is the login confirmed above, not the
                    // configured user.
                    tbStatus.Id_Master = xIdLogin;
                    tbStatus.IdMov = xIdMov;
                    tbStatus.ArqXml = ret.RetXml;
                    tbStatus.RetNumeroTb = ret.RetNumero;
                    
                    if(!string.IsNullOrWhiteSpace(ret.RetTexto))
                        tbStatus.RetTextoTb = ret.RetTexto + " Motivo do Cancelamento: " + xMotivo;
                    else
                        tbStatus.RetTextoTb = "Cancelamento realizado com Sucesso.  Motivo do Cancelamento: " + xMotivo;
                    tbStatus.IndContingencia = ret.Contingencia;

                    //Vai vir desatualizado, usar a variação de inicio
                    bool consideraveData = initialStatus < 2 && retorno.TpMov != 80;

                    // The write depends on the mode. With validation and an initial status below 2
                    // (not ECF), the sale is aborted; with validation otherwise, it is cancelled;
                    // without validation, it is deleted. The movement is then reloaded so that
                    // IndStatus shows whether the write took effect.
                    if (xValidaPermissao & consideraveData)
                    {
                        tbStatus.Registro_Abortar(Configuracoes.LocalBackupVendas, Configuracoes.TipoBackupVendas);
                    }
                    else if (xValidaPermissao)
                    {
                        tbStatus.Registro_Cancelar(Configuracoes.LocalBackupVendas, Configuracoes.TipoBackupVendas);
                    }
                    else
                    {
                        tbStatus.Registro_Deletar(Configuracoes.LocalBackupVendas, Configuracoes.TipoBackupVendas);
                    }

                    //Atualização para verificar se fez certo a venda
                    retorno.Registro_LocalizarID();

                    //não vou passar pela validação se já esta cancelado pode cancelar que avisa n a thread
                    if (retorno.IndStatus != 3)
                    {
                        //Mensagem erro
                        string chk = "";
                        // Picks the text for the failure dialog. For NF-e/NFC-e the canceller text
                        // is used when the status write returned 0 with no text; for other types,
                        // when it returned 0 and the canceller gave a text; otherwise the status
                        // write's text is used.
                        if(retorno.TpMov == 10 || retorno.TpMov == 20)
                            chk = "Não foi possível cancelar o cupom. Motivo: " + ((tbStatus.RetNumero == 0 && string.IsNullOrEmpty(tbStatus.RetTexto)) ? ret.RetTexto : tbStatus.RetTexto);
                        else
                            chk = "Não foi possível cancelar o cupom. Motivo: " + ((tbStatus.RetNumero == 0 && !string.IsNullOrEmpty(ret.RetTexto)) ? ret.RetTexto : tbStatus.RetTexto);

                        // "Tentar Novamente" re-runs the canceller and the status write. Any other
                        // answer leaves the sale uncancelled and throws the same message.
                        if (Configuracoes.MostrarMensagem("Finalizando Cupom", chk, Mensagem.TpMensagem.Pergunta, new string[] { "Continuar sem Cancelar", "Tentar Novamente" }, "Tentar Novamente") == "Tentar Novamente")
                        {
                            continue;
                        }

                        // Não cancelou, como é anterior ao cupom não emitido, deixa o cupom atual como aberto
                        if (retorno.TpMov == 10 || retorno.TpMov == 20)
                            chk = "Não foi possível cancelar o cupom. Motivo: " + ((tbStatus.RetNumero == 0 && string.IsNullOrEmpty(tbStatus.RetTexto)) ? ret.RetTexto : tbStatus.RetTexto);
                        else
                            chk = "Não foi possível cancelar o cupom. Motivo: " + ((tbStatus.RetNumero == 0 && !string.IsNullOrEmpty(ret.RetTexto)) ? ret.RetTexto : tbStatus.RetTexto);

                        throw new Exception(chk);
                    }
                    break;
                }

                // The final code comes from the last status write, not from the canceller.
                ret.RetNumero = tbStatus.RetNumero;
                if (ret.RetNumero == 0)
                {
                    // On success a cancellation receipt is printed in emission mode, except when
                    // TpStatus is 4031.
                    ret.RetTexto = "Cancelamento Realizado com Sucesso";
                    // imprime o cupom cancelado na impressora padrão
                    if (retorno.TpStatus != 4031) Registro_ImprimirCupom(retorno.IdMov, xImpressora, true);
                }
                else
                {
                    ret.RetTexto = tbStatus.RetTexto;
                }

                if (xEstornarOrigem)
                    Configuracoes.Registro_EstornarOrigemVenda(xIdMov, null, initialStatus);

                // Origins are reversed only when xEstornarOrigem is set, using the initial status.
                // TEF payments of the movement are then marked Estornada. Both run after success
                // or after a status-write failure, since only exceptions skip them.
                var tef = new Configuracoes.CancelamentoTEF();
                tef.Registro_EstornarPagamentosMov(xIdMov, ValroLin.Fit.Modelos.StatusTransacao.Estornada);

            }
            catch (UnauthorizedAccessException e)
            {
                // Permission failures leave the method instead of being turned into a RetNumero.
                throw e;
            }
            catch (Exception e)
            {
                // Exceptions from the canceller, the status check or the printing path end here;
                // the TEF and origin reversals after the print are then skipped.
                ret.RetNumero = 1;
                ret.RetTexto = e.Message;
            }
            finally
            {
            }

            return ret;
        }

        #region Métodos V4
        /// <summary>
        /// Sends the NF-e/NFC-e cancellation through clv400, with a retry dialog, as the confirmed
        /// login. It follows the same pattern as the emitter: unsupported versions and refusals end
        /// in the dialog, and exceptions return RetNumero 1 with "&lt;empty/&gt;" XML.
        /// </summary>
        static RetornoEmissao Registro_CancelarNFCe(Guid? xIdMov, int xIdLogin, string xVersao, int xTpMov, string xMotivo)
        {
            RetornoEmissao ret = new RetornoEmissao();

            // The motive is filled in when empty and prefixed when shorter than 15 characters.
            // Example: "Erro" becomes "Motivo Informado pelo Operador: Erro", which meets that
            // length.
            if (string.IsNullOrEmpty(TorleRix.Util.Converte.CString(xMotivo)))
                xMotivo = "Motivo do Cancelamento não Informado pelo Operador";

            if (TorleRix.Util.Converte.CString(xMotivo).Length < 15)
                xMotivo = "Motivo Informado pelo Operador: " + xMotivo;

            //Descarga completa
            try
            {
                bool result = false;

                int retNumero = 0;
                string retTExto = "";
                string retXml = "";

                // Each pass rebuilds the clv400 object and re-shows the overlay, since a dialog
                // may have replaced it.
                while (true)
                {
                    Configuracoes.MostrarCarregando("Cancelando Cupom", "Realizando Comunicação com a SEFAZ para Cancelamento da NFC-e");

                    if (xVersao == "4.00")
                    {
                        //Carrega a nota
                        var nota = new Classe.code.nfe.clv400()
                        {
                            StringConexao = Configuracoes.StringConexao,
                            CodCobranca = Configuracoes.CodCobranca,
                            ContingenciaLocal = Configuracoes.ContingenciaLocal,
                            Id_Caixa = Configuracoes.Id_Caixa,
                            Id_LojaMaster = Configuracoes.Id_Loja,
                            Id_Master = xIdLogin,
                            LojaDoc = TorleRix.Util.Converte.ToAlphaNumericString(Configuracoes.Loja_Doc),
                            SistemaId = Configuracoes.SistemaId,
                            Dominio = Configuracoes.Dominio,
                            TokenKeyMaster = Configuracoes.Touchone_TokenKeyMaster,

                            UrlAPIFiscal = Configuracoes.UrlAPIFiscal,
                            UrlAPITouchone = Configuracoes.UrlAPITouchone,

                            TimeoutTransmissaoFiscal = Configuracoes.TimeoutTransmissaoFiscal
                        };

                        // The second argument is true for TpMov 10 (NF-e); the contingency
                        // settings and the motive go with the request.
                        result = nota.envCancelamento(xIdMov, xTpMov == 10, Configuracoes.NfeContingencia, xMotivo);

                        retNumero = nota.RetNumero;
                        retTExto = nota.RetTexto;
                        retXml = nota.RetXml;

                        if (nota.IsContingencia)
                        {
                            // In contingency the code is 0 with local contingency and 1 without;
                            // there is no back-office key case here.
                            ret.Contingencia = Configuracoes.ContingenciaLocal ? 0 : 1;
                        }
                        else
                            ret.Contingencia = null;
                    }
                    else
                    {
                        retNumero = 1;
                        retTExto = "Versão de arquivo não suportada";
                    }

                    // "Tentar Novamente" repeats; "Manter Cupom em Aberto" throws, so the caller
                    // sees a failed cancellation and the sale is not cancelled.
                    if (!result)
                    {
                        //Tentar Novamente
                        if (Configuracoes.MostrarMensagem("Cancelamento de Venda", "Não foi possível cancelar o cupom NFC-e.\n\nMotivo: " + retTExto, Mensagem.TpMensagem.Pergunta, new string[] { "Manter Cupom em Aberto", "Tentar Novamente" }, "Tentar Novamente") == "Tentar Novamente")
                        {
                            continue;
                        }

                        throw new Exception(retTExto);
                    }
                    break;
                }


                ret.RetNumero = retNumero;
                ret.RetTexto = retTExto;
                ret.RetXml = retXml;

                return ret;
            }
            catch (Exception e)
            {
                ret.RetNumero = 1;
                ret.RetTexto = e.Message;
                ret.RetXml = "<empty/>";

                return ret;
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Integrated-sale cancellation only appends an "OrcamentoCancelado" line to
        /// "Orçamento.log" and reports success; it does not contact any service.
        /// </summary>
        static RetornoEmissao Registro_CancelarVendaIntegrada(Guid? xIdMov)
        {
            TorleRix.Util.Log.SalvarLog("Orçamento.log", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - AC|OrcamentoCancelado|" + xIdMov.ToString());

            return new RetornoEmissao() { RetNumero = 0, RetTexto = "Cupom Cancelado com Sucesso", RetXml = "<empty/>" };
        }

        #endregion

        /// <summary>
        /// Cancels a SAT sale on the device as the confirmed login. Retries re-run the
        /// inconsistency correction first, and if that left the movement cancelled (IndStatus 3),
        /// the device's last results are returned as the outcome.
        /// </summary>
        static RetornoEmissao Registro_CancelarSAT(Guid? xIdMov, int xIdLogin)
        {
            RetornoEmissao ret = new RetornoEmissao();

            Configuracoes.MostrarCarregando("Cancelando Cupom", "Realizando Comunicação com o Equipamento SAT CF-e");

            try
            {
                var sat = new Classe.code.sat.cl006.Processos(Configuracoes.StringConexao, xIdLogin, Configuracoes.CodAtivacaoSAT, Configuracoes.Id_Loja,
                    System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Suporte", Configuracoes.NomeDllSat));

                // False on the first pass, so the correction and reload run only on retries from
                // the goto.
                bool partirSemValidar = false;

            INICIO:

                if (partirSemValidar)
                {
                    // The correction may already cancel this movement on the device; the reload
                    // checks that before a second cancellation is sent.
                    Registro_CorrigirSATInconsistente(sat, true, xIdMov);
                    var pag = new Classe.code.clMovimentacao.Movimentacao_Dados()
                    {
                        Id_Master = Configuracoes.Id_Master,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        StringConexao = Configuracoes.StringConexao
                    };
                    pag.IdMov = xIdMov;
                    pag.Registro_LocalizarID();
                    if (pag.IndStatus == 3)
                    {
                        ret.RetNumero = sat.RetNumero;
                        ret.RetTexto = sat.RetTexto;
                        ret.RetXml = sat.RetXml;

                        return ret;
                    }
                }

                partirSemValidar = true;

                Configuracoes.MostrarCarregando("Realizando o Cancelamento", "Aguarde enquanto estamos realizando o Cancelamento da Venda");
                // A new session number is taken for each attempt; 0 means the counter is
                // unavailable, and the cancellation stops.
                int nsessao = Registro_CarregarNumSessaoSAT();

                if (nsessao == 0)
                {
                    Configuracoes.MostrarMensagem("Cancelamento de Venda", "Número de Sessão não localizado.", Mensagem.TpMensagem.Erro);
                    throw new Exception("Número de Sessão não localizado.");
                }

                // The first cancellation attempt, with the current session id and the new session
                // number.
                bool cancelou = sat.cancDadosVenda(Configuracoes.Id_Sessao, xIdMov, nsessao);

                int tentativasnalterasessao = 0;
                // Up to four more attempts after the first. When the device rejects the session
                // number, the persisted counter is moved 100 past the current number (example: 57
                // stores "157"); a 0 number is replaced with a random one. The call is then made
                // again.
                while (tentativasnalterasessao <= 3 && !cancelou)
                {
                    if (sat != null && !string.IsNullOrEmpty(sat.RetTexto) && sat.RetTexto.Contains("Número de sessão inválido"))
                    {
                        //Caso de erro pula para uma sessao numa fila mais alta da primeira consulta
                        string novanumsessao = (nsessao + 100).ToString();
                        Classe.code.clPDV cnf = new Classe.code.clPDV();
                        cnf.StringConexao = Configuracoes.StringConexao;
                        cnf.Id_LojaMaster = Configuracoes.Id_Loja;
                        cnf.Id_Master = Configuracoes.Id_Master;
                        cnf.Registro_SalvarMaster(Classe.code.clPDV.TpRegMaster.NroSessaoSAT, novanumsessao);
                    }
                    else if (nsessao == 0)
                        nsessao = new Random().Next(1, 999999);

                    cancelou = sat.cancDadosVenda(Configuracoes.Id_Sessao, xIdMov, nsessao);
                    tentativasnalterasessao++;
                }

                // After the attempts run out, the operator can restart from INICIO (correction,
                // reload, new session) or keep the sale open, which throws.
                if (!cancelou)
                {
                    if (Configuracoes.MostrarMensagem("Cancelamento de Venda", "Não foi possível cancelar o cupom SAT.\n\nMotivo: " + sat.RetTexto,
                        Mensagem.TpMensagem.Pergunta, new string[] { "Manter Cupom em Aberto", "Tentar Novamente" }, "Tentar Novamente") == "Tentar Novamente")
                    {
                        goto INICIO;
                    }

                    throw new Exception(sat.RetTexto);
                }

                ret.RetNumero = sat.RetNumero;
                ret.RetTexto = sat.RetTexto;
                ret.RetXml = sat.RetXml;

                return ret;
            }
            catch (Exception e)
            {
                ret.RetNumero = 1;
                ret.RetTexto = e.Message;
                ret.RetXml = "<empty/>";

                return ret;
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Cancels the ECF coupon. When the printer is in sale or free state, it cancels at once.
        /// Otherwise it checks the printer's last coupon number against xNnf: a mismatch with
        /// xIndStatus other than 2 returns an empty success; a zero or mismatched number with
        /// status 2 throws.
        /// </summary>
        static RetornoEmissao Registro_CancelarECF(int xNnf, int xIndStatus)
        {
            RetornoEmissao r = new RetornoEmissao();
            Configuracoes.MostrarCarregando("Realizando o Cancelamento", "Aguarde enquanto estamos realizando o Cancelamento da Venda");

            try
            {
                // comunica com a impressora de cupons fiscais em geral
                clDispositivos.ImpressoraECF.Impressor.AtualizarStatus(JalviVan.Dispositivos.Impressor.clPropriedadesImpressor.TpImpressor.ECF);

                // o status aqui vai ser 3 se não tiver nenhum documento aberto
                if (clDispositivos.ImpressoraECF.Impressor.StatusImpressor == JalviVan.Dispositivos.Impressor.clPropriedadesImpressor.TpImpStatus.Venda || clDispositivos.ImpressoraECF.Impressor.StatusImpressor == JalviVan.Dispositivos.Impressor.clPropriedadesImpressor.TpImpStatus.Livre)
                {
                    // simplesmente cancela o cupom
                    clDispositivos.ImpressoraECF.Impressor.CancelaCupom();
                }
                else
                {
                    // localiza o cupom que está aberto na impressora -----------
                    int n = clDispositivos.ImpressoraECF.Impressor.RetNumCupom();
                    // A coupon that never reached status 2 and is not the printer's current one
                    // has nothing to cancel on the device, so RetNumero 0 is returned and the
                    // cancellation proceeds in the database.
                    if (n != xNnf && xIndStatus != 2)
                    {
                        return r;
                    }
                    // With status 2, a zero number means no coupon is found on the printer.
                    if (n == 0)
                    {
                        throw new Exception("Não foi encontrado nenhum Cupom ECF para ser cancelado");
                    }
                    // With status 2, only the printer's last coupon can be cancelled; a different
                    // number is refused.
                    if (xNnf != n)
                    {
                        throw new Exception("O Número do Cupom informado é diferente do último do emitido no Equipamento Atual. O Cancelamento não poderá ser Realizado");
                    }
                    // ai cancelamos esse cupom
                    clDispositivos.ImpressoraECF.Impressor.CancelaCupom();

                    //Daruma Antigo Mesmo sem ter cupom aberto da erro dizendo que pode cancelar,  fingi que não viu
                    if (clDispositivos.ImpressoraECF.Impressor.RetTexto.Contains("documento") && clDispositivos.ImpressoraECF.Impressor.RetTexto.Contains("cancelar"))
                    {
                        // An error text that contains both "documento" and "cancelar" is cleared
                        // and treated as success.
                        clDispositivos.ImpressoraECF.Impressor.RetTexto = string.Empty;
                        clDispositivos.ImpressoraECF.Impressor.RetNumero = 0;
                    }
                }

                // The printer's code and text after the cancel become the result; an error is also
                // shown to the operator here.
                r.RetNumero = clDispositivos.ImpressoraECF.Impressor.RetNumero;
                r.RetTexto = clDispositivos.ImpressoraECF.Impressor.RetTexto;

                if (r.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Cancelamento de Venda", r.RetTexto, Mensagem.TpMensagem.Erro);
                }

                return r;
            }
            catch (Exception e)
            {
                r.RetNumero = 1;
                r.RetTexto = e.Message;
                return r;
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }
        #endregion

        #region Impressão
        /// <summary>
        /// Prints a sale's document. In emission mode (xEmissao true) the printer's TipoImpressao
        /// decides whether to print; in reprint mode a permission is required. It validates the
        /// printer, builds the footer (TEF, QR code, promissory note) and routes by TpMov. Errors
        /// are shown, not thrown. The finally block prints the consumption ticket and the sector
        /// print on every exit, including the early returns.
        /// </summary>
        public static void Registro_ImprimirCupom(Guid? xIdMov, clDispositivos.Impressora xImpressora, bool xEmissao = false)
        {
            try
            {
                Configuracoes.MostrarCarregando("Imprimindo Cupom", "Realizando a configuração para impressão do cupom");
                //Retorna o status do pedido
                clMovimentacao.Movimentacao_Dados mov = new clMovimentacao.Movimentacao_Dados()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja
                };
                mov.IdMov = xIdMov;
                // A lookup failure is shown through the catch, and the finally prints still run.
                mov.Registro_LocalizarID();

                if (mov.RetNumero == 1)
                {
                    throw new Exception(mov.RetTexto);
                }

                // imprimir uma reimpressão
                if (!xEmissao)
                {
                    // A reprint requires a permitted login. Giving up (null msg) returns quietly,
                    // and a refused login prompts again.
                    string msg = string.Empty;
                    bool retentativa = false;
                    int xIdLogin = 0;

                    while (true)
                    {
                        xIdLogin = Configuracoes.ValidarPermissao(540120, retentativa, Configuracoes.Login_Master, xIdLogin, "Informe um Usuário com Permissão para Reimpressão de Vendas", out msg);

                        if (msg == null)
                        {
                            return;
                        }

                        if (TorleRix.Util.Converte.ToBoolean(TorleRix.Util.Converte.ToInt(msg)))
                        {
                            break;
                        }

                        retentativa = true;
                    }
                }

                // ECF coupons are printed by the fiscal printer during emission, so emission mode
                // skips them.
                if (xEmissao && mov.TpMov == 80)
                    return;

                // verificar se a venda foi gerada na BD e seleciona a ECF para imprimir
                int tptipo = mov.TpMov;

                // On an ECF reprint, a "Sim" answer prints a non-fiscal copy on the thermal
                // printer by handling the sale as TpMov 40; with no thermal printer configured,
                // nothing is printed.
                if (tptipo == 80 && Configuracoes.MostrarMensagem("Reimprimir Venda", "A venda foi realizada via impressora fiscal. Deseja apenas reimprimir uma cópia Não Fiscal?", Mensagem.TpMensagem.Pergunta) == "Sim")
                {
                    tptipo = 40;
                    xImpressora = clDispositivos.ImpressoraTermica;

                    if(xImpressora == null)
                    {
                        Configuracoes.MostrarMensagem("Reimprimir Venda", "Nenhuma impressora térmica configurada.", Mensagem.TpMensagem.Alerta);
                        return;
                    }
                }

                // A "não" answer to the non-fiscal copy ends here, since the fiscal printer cannot
                // reprint.
                if (tptipo == 80)
                {
                    return;
                }

                Configuracoes.MostrarCarregando("Impressão de Cupom", "Aguarde enquanto realizamos a impressão do cupom da venda.");

                // verificar se a venda foi gerada por alguma impressora específica
                if (xImpressora == null)
                {
                    // Without a printer passed in, the printer bound to the TpMov is used, falling
                    // back to the thermal printer.
                    xImpressora = clDispositivos.RetornaImpressoraTpMov(tptipo) ?? clDispositivos.ImpressoraTermica;
                }

                // impressão automática pelo tipo de impressão
                if (xEmissao)
                {
                    string chk;
                    // In emission mode, "Automático" prints, "Perguntar ao Operador" asks with a
                    // text that depends on whether the sale is cancelled (IndStatus 3), and
                    // "Apenas Reimpressões" or any other value skips printing.
                    switch (xImpressora.TipoImpressao)
                    {
                        case "Automático": break;
                        case "Perguntar ao Operador":
                            if (mov.IndStatus != 3)
                                chk = "Deseja realizar a impressão do cupom?";
                            else
                                chk = "Deseja realizar a impressão do comprovante de cancelamento?";

                            string mens = chk;

                            // se responder que não, não imprimi
                            if (Configuracoes.MostrarMensagem("Imprimir", mens, Mensagem.TpMensagem.Pergunta) != "Sim")
                            {
                                return;
                            }
                            break;
                        case "Apenas Reimpressões":
                        default:
                            return;
                    }
                }

            VALIDAR:
                // se não consegue comunicar eu não imprimo
                if (!xImpressora.Registro_ValidarImpressora(true))
                {
                    // An unready printer can be retried through the label or ignored. Any other
                    // answer, such as closing the dialog, goes on to print anyway. The message
                    // shows the last text from the printer bound to the TpMov.
                    var opt = Configuracoes.MostrarMensagem("Problema de Comunicação", "O Equipamento de Impressão selecionado não está pronto para Uso. Ultimo Retorno de Comunicação: " + clDispositivos.RetornaImpressoraTpMov(tptipo).Impressor.RetTexto, Mensagem.TpMensagem.Alerta, new string[] { "Tentar Novamente", "Ignorar Impressão" }, "Tentar Novamente");
                    if (opt == "Tentar Novamente")
                    {
                        goto VALIDAR;
                    }
                    else if (opt == "Ignorar Impressão")
                    {
                        return;
                    }
                }

                // The TEF text is built with the reprint flag (!xEmissao). The QR code slip is
                // added only when QrCodeConferencia is non-zero and the sale is finished
                // (IndStatus 2).
                Configuracoes.MostrarCarregando("Impressão de Cupom", "Reunindo informações de formas de pagamento");
                //Variaveis para receber os dados - espelhar a impressão
                string impTEF = Configuracoes.Registro_ImprimirTef(xIdMov, !xEmissao);
                string impQrCode = string.Empty;
                if (Configuracoes.QrCodeConferencia != 0 && mov.IndStatus == 2) { impQrCode = Configuracoes.Registro_ImprimirConferenciaQrCode(xIdMov); }
                try
                { 
                    // A promissory note is appended only when "promissoriaPagamento.Json" exists
                    // in the program folder; any error there is ignored, so it never blocks the
                    // main print.
                    if (System.IO.File.Exists(TorleRix.Util.Funcoes.CurrentDirectory + "\\promissoriaPagamento.Json"))
                        impTEF += Configuracoes.Registro_ImprimirPromissoriaPagamento(xIdMov.Value, xImpressora);
                }
                catch { };
                impTEF += impQrCode;
                
                Configuracoes.MostrarCarregando("Impressão de Cupom", "Enviando informações para impressora");

                // imprimir os itens não fiscais e Fatura_Referenciada pelo tipo da movimentação
                switch (tptipo)
                {
                    // NF-e offers a PDF DANFE, thermal printing (the NFC-e layout via case 20) or
                    // no print. An answer matching none of the three options asks again.
                    case 10:
                        while (true)
                        {
                            string[] opts = new string[] { "Gerar PDF", "Impressora Térmica", "Não Imprimir" };
                            string opt = Configuracoes.MostrarMensagem("Tipo de Impressão", "Selecione o modo de Impressão que deseja realizar", Mensagem.TpMensagem.Pergunta, opts, opts[0]);
                            if (opts[1] == opt) goto case 20;
                            if (opts[0] == opt)
                            {
                                Configuracoes.MostrarCarregando("Imprimindo DANFE", "Por favor aguarde enquanto realizamos a comunicação para gerar o DANFE.");
                                var imp = new Classe.code.nfe.clImpressao(Configuracoes.UrlAPIDanfe, mov, mov.IdMov.Value);
                                var res = imp.Registro_GerarDanfePdf();

                                // If the PDF cannot be generated, the operator must choose retry
                                // or ignore; retry jumps back to this case and asks for the print
                                // mode again.
                                if (res.Item1 == false)
                                {
                                    string opDanfe = string.Empty;
                                    while (opDanfe != "Tentar Novamente" && opDanfe != "Ignorar Impressão")
                                    {
                                        opDanfe = Configuracoes.MostrarMensagem("Tipo de Impressão", res.Item3 ?? "", Mensagem.TpMensagem.Erro, new string[] { "Tentar Novamente", "Ignorar Impressão" }, "Tentar Novamente");
                                    }
                                    if ("Tentar Novamente" == opDanfe)
                                    {
                                        goto case 10;
                                    }
                                    break;
                                }
                                // Item2 of the result is opened with the shell, which shows the
                                // PDF in the default viewer.
                                System.Diagnostics.Process.Start(res.Item2);
                                break;
                            }
                            if (opts[2] == opt)
                            {
                                break;
                            }
                        }
                        break;
                    case 20:
                        Registro_ImprimirNFCe(xIdMov, xImpressora, impTEF);
                        break;
                    case 40:
                        // Integrated sales and TpMov 91 are printed with taxes (indImpostos 1),
                        // unless the chosen printer's default TpMov is 80, the fiscal printer.
                        if (xImpressora.TpMovPadrao != 80)
                            Registro_ImprimirVendaIntegrada(xIdMov, xImpressora, 1, impTEF);
                        break;
                    case 70:
                        Registro_ImprimirSAT(xIdMov, xImpressora, impTEF);
                        break;
                    case 91:
                        if (xImpressora.TpMovPadrao != 80)
                            Registro_ImprimirVendaIntegrada(xIdMov, xImpressora, 1, impTEF);
                        break;
                }

                // Service invoices in the sale are printed separately as a mini coupon without
                // taxes, whatever TpMov is.
                Registro_ImprimirVendaServicos(xIdMov, xImpressora);
            }
            catch (Exception e)
            {
                Configuracoes.MostrarMensagem("Impressão de Cupom", "Ocorreu um erro na impressão do cupom. Detalhe: " + e.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {
                // imprimir ticket da mesa
                try
                {
                    // Each finally print has its own try, so a ticket failure does not stop the
                    // sector print, and both errors are shown instead of thrown.
                    Configuracoes.MostrarCarregando("Impressão de Cupom", "Imprimindo ticket de consumação");
                    Configuracoes.Registro_ImprimirTicketConsumacao(xIdMov, xImpressora);
                }
                catch(Exception e)
                {
                    Configuracoes.MostrarMensagem("Impressão de Cupom", "Ocorreu um erro na impressão do ticket consumação. Detalhe: " + e.Message, Mensagem.TpMensagem.Erro);
                }

                // imprimir no setor
                try
                {
                    Configuracoes.MostrarCarregando("Impressão de Cupom", "Enviando impressão para o setor");
                    Configuracoes.Registro_ImprimirSetor();
                }
                catch (Exception e)
                {
                    Configuracoes.MostrarMensagem("Impressão de Cupom", "Ocorreu um erro na impressão do setor. Detalhe: " + e.Message, Mensagem.TpMensagem.Erro);
                }

                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Throws when no printer is configured and returns true otherwise, so callers' "return"
        /// after a false result is never taken.
        /// </summary>
        static bool Registro_ValidarImpressora(clDispositivos.Impressora xImpressor)
        {
            if (xImpressor == null)
            {
                throw new Exception("O equipamento de cupom não está configurado para impressão de " + Classe.code.clMovimentacao.RetornaDescricaoTipo(xImpressor.TpMovPadrao));
            }

            return true;
        }

        /// <summary>
        /// Prints the NFC-e DANFE on the chosen printer with the TEF text as the management footer;
        /// print errors offer a retry through the label, with "Continuar sem Imprimir" as the
        /// default.
        /// </summary>
        static void Registro_ImprimirNFCe(Guid? xIdMov, clDispositivos.Impressora xImpressora, string xTextoTef)
        {
            if (!Registro_ValidarImpressora(xImpressora))
                return;

            Classe.code.clNFe nfe = new Classe.code.clNFe()
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja
            };

        VAMOSIMPRIMIR:

            nfe.GerarDanfeNFCe(
                xIdMov,
                xImpressora.Impressor.Impressor,
                xImpressora.ModeloImpressao,
                xImpressora.Impressor.Vias,
                xImpressora.Impressor.Colunas,
                xImpressora.Impressor.Porta,
                xRodapeGerencial: xTextoTef);

            // Mostrar DANFE
            if (nfe.RetNumero == 1)
            {
                // colocar a opção de reimprimir o DANFE
                if (
                    Configuracoes.MostrarMensagem("Impressão de NFC-e", "Não foi possível realizar a impressão do Cupom. Motivo:" + nfe.RetTexto + "\nDeseja tentar imprimir novamente?", Mensagem.TpMensagem.Erro,
                    new string[] { "Sim", "Continuar sem Imprimir" }, "Continuar sem Imprimir") == "Sim")
                {
                    goto VAMOSIMPRIMIR;
                }
            }
        }

        /// <summary>
        /// Prints the SAT CF-e on the chosen printer, sends the same text to the customer display,
        /// and offers a retry on error.
        /// </summary>
        static void Registro_ImprimirSAT(Guid? xIdMov, clDispositivos.Impressora xImpressora, string xTextoTef)
        {
            if (!Registro_ValidarImpressora(xImpressora))
                return;

            var sat = new Classe.code.sat.cl006.Processos(Configuracoes.StringConexao, Configuracoes.Id_Master, Configuracoes.CodAtivacaoSAT, Configuracoes.Id_Loja,
                System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Suporte", Configuracoes.NomeDllSat));

        VAMOSIMPRIMIR:

            var devolver = sat.envImpressao(xIdMov, xImpressora.Impressor.Impressor, xImpressora.ModeloImpressao, xImpressora.Impressor.Vias, xImpressora.Impressor.Colunas, xImpressora.Impressor.Porta,
                 false, Configuracoes.Casas_Qtde, Configuracoes.Casas_Valor, "", xTextoTef);

            //impressão pra display
            clDispositivos.EscreverDisplay(TorleRix.Util.Impressao.RetornaImpressao("GENERICO", devolver));

            // Mostrar DANFE
            if (sat.RetNumero == 1)
            {
                // colocar a opção de reimprimir o DANFE
                if (Configuracoes.MostrarMensagem("Impressão de SAT", "Não foi possível realizar a impressão do Cupom. Motivo:" + sat.RetTexto + "\nDeseja tentar imprimir novamente?", Mensagem.TpMensagem.Erro, new string[] { "Sim", "Continuar sem Imprimir" }, "Continuar sem Imprimir") == "Sim")
                {
                    goto VAMOSIMPRIMIR;
                }
            }
        }
        /// <summary>
        /// Prints the mini coupon without taxes when the movement has service invoices, using the
        /// same printer.
        /// </summary>
        static void Registro_ImprimirVendaServicos(Guid? xIdMov, clDispositivos.Impressora xImpressora)
        {
            var mov = new Classe.code.clMovimentacao.Movimentacao_Dados();
            mov.Id_Master = Configuracoes.Id_Master;
            mov.Id_LojaMaster = Configuracoes.Id_Loja;
            mov.StringConexao = Configuracoes.StringConexao;
            mov.IdMov = xIdMov;

            if (mov.Registro_TemFaturasDeServico())
            {
                Registro_ImprimirVendaIntegrada(xIdMov, xImpressora, 0, null);
            }
        }
        /// <summary>
        /// Prints the non-fiscal mini coupon. indImpostos chooses whether taxes are shown (1 for
        /// sales, 0 for services). The text is echoed to the display, and an error offers a retry.
        /// </summary>
        static void Registro_ImprimirVendaIntegrada(Guid? xIdMov, clDispositivos.Impressora xImpressora, int indImpostos, string xTextoTef)
        {
            if (!Registro_ValidarImpressora(xImpressora))
                return;

            var cf = new Classe.code.clMovimentacao.Movimentacao_Dados.Impressao();
            cf.StringConexao = Configuracoes.StringConexao;
            cf.Id_LojaMaster = Configuracoes.Id_Loja;
            cf.Id_Master = Configuracoes.Id_Master;

        VAMOSIMPRIMIR:

            var devolver = cf.Registro_ImprimirMini(xIdMov, xImpressora.Impressor.Impressor,
                Classe.code.clMovimentacao.Movimentacao_Dados.Impressao.Retorna_ModeloImpressora(xImpressora.ModeloImpressao),
                indImpostos, xImpressora.Impressor.Vias, xImpressora.Impressor.Colunas, xImpressora.Impressor.Porta, xRodapeGerencial: xTextoTef);

            //impressão pra display
            clDispositivos.EscreverDisplay(TorleRix.Util.Impressao.RetornaImpressao("GENERICO", devolver));

            // pode ser uma impressora não fiscal e ter acontecido algum erro na impressão
            if (cf.RetNumero == 1)
            {
                if (Configuracoes.MostrarMensagem("Impressão de Cupom", "Não foi possível realizar a impressão do Cupom. Motivo:" + cf.RetTexto + "\nDeseja tentar imprimir novamente?", Mensagem.TpMensagem.Erro, new string[] { "Sim", "Continuar sem Imprimir" }, "Continuar sem Imprimir") == "Sim")
                {
                    goto VAMOSIMPRIMIR;
                }
            }
        }

        #endregion

        #region A4 via HTML
        /// <summary>
        /// Converts coupon HTML to PDF through an HTTP JSON service and returns the PDF URL from
        /// the reply. A reply that cannot be read as SaidaConversao throws "Erro ao Gerar o PDF".
        /// Callers pass Tamanho 0.
        /// </summary>
        public static string GerarPDF(string xHtmlCupom, int xTamanho)
        {
            JalviVan.Fit.Code.clEmissaoFiscal.EntradaConversao entrada = new JalviVan.Fit.Code.clEmissaoFiscal.EntradaConversao()
            {
                RawHtml = xHtmlCupom.ToString(),
                Tamanho = xTamanho                
            };

            // A new HttpClient is created per call with an Accept header and a fixed Authorization
            // header; the request blocks on .Result, so the calling thread waits for the service.
            HttpClient client = new HttpClient();
            client.BaseAddress = new Uri("https://htmltopdf.example/");
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Add("Authorization", "<HTMLTOPDF_API_KEY>");
            var content = JsonConvert.SerializeObject(entrada);

            var httpContent = new StringContent(content, System.Text.Encoding.UTF8, "application/json");
            httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

            var x = client.PostAsync("api/htmltopdf/converter", httpContent).Result;
            JalviVan.Fit.Code.clEmissaoFiscal.SaidaConversao retorno = null;

            try
            {
                // A body that is not JSON of the expected shape leaves retorno null, and that is
                // reported as a single generic error below.
                retorno = JsonConvert.DeserializeObject<SaidaConversao>(x.Content.ReadAsStringAsync().Result);
            }
            catch { }

            if (retorno == null)
                throw new Exception("Erro ao Gerar o PDF");

            return retorno.UrlPDF;
        }
        #endregion

        #region Enviar E-Mail
        /// <summary>
        /// E-mails a PDF of a sale: it asks for the address, builds the PDF for the TpMov, wraps
        /// the PDF link in an HTML message and sends it over the SMTP settings from
        /// configuracoesEmail.json, falling back to built-in defaults.
        /// </summary>
        public class EmailCupom
        {
            /// <summary>
            /// Repeats the reload and queue-ticket step of Registro_EmitirCupom, so a sale e-mailed
            /// without a finalization pass still gets its ticket. Errors are shown in a dialog
            /// instead of thrown.
            /// </summary>
            public static void Registro_EnviarCupomPorEmail(Guid? xIdMov)
            {
                try
                {
                    Configuracoes.MostrarCarregando("Enviando E-mail", "Localizando informações do cupom para o envio do E-mail");

                    //Recarrega informações do banco para garantir
                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Recarregar Informacoes");
                    clMovimentacao.Movimentacao_Dados mov = new clMovimentacao.Movimentacao_Dados()
                    {
                        Id_Master = Configuracoes.Id_Master,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        StringConexao = Configuracoes.StringConexao,
                        IdMov = xIdMov
                    };
                    mov.Registro_Recarregar_InfCpl();
                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Fim Recarregar Informacoes");


                    //Salvando Senha em InfCpl
                    if (!string.IsNullOrEmpty(Configuracoes.LocalFilaEspera) && Configuracoes.LocalFilaEspera.Contains("\\"))
                    {
                        // As in the finalization, the ticket is added only when the queue path
                        // contains a backslash and InfCpl has no "SENHA: " yet.
                        mov.Registro_LocalizarID();
                        if (mov.InfCpl.ToUpper().Contains("SENHA: ") == false)
                        {
                            int nrsenha = Configuracoes.Registro_ProximoFila();
                            if (nrsenha > 0)
                            {
                                mov.InfCpl = mov.InfCpl + "<br><gigante>Senha: " + nrsenha.ToString("000") + "</gigante><cond><br><esquerda>";
                                mov.Registro_Salvar_InfCpl();
                            }
                        }
                    }

                    mov.IdMov = xIdMov;
                    //Atribui o IdMov a qual dados carregar

                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Localizar MovDados");
                    mov.Registro_LocalizarID();
                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Fim Localizar MovDados");

                    //emails
                    RETORNAR:

                    string emails = Configuracoes.MostrarMensagem("Email do Destinatário", "Informe o email que será enviado o documento.", Mensagem.TpMensagem.Pergunta, new string[] { "OK", "TextBox" }, "");
                    // Cancelling or leaving the address empty ends without sending; an entry
                    // without "@" asks again.
                    if (emails == "COMMAND_EXIT" || string.IsNullOrWhiteSpace(emails))
                        return;

                    if (!emails.Contains("@"))
                        goto RETORNAR;

                    Configuracoes.MostrarCarregando("Enviando E-mail", "Enviando Cupom para o Email '" + emails + "'");

                    var cf = new Classe.code.clMovimentacao.Movimentacao_Dados.Impressao
                    {
                        StringConexao = Configuracoes.StringConexao,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        Id_Master = Configuracoes.Id_Master
                    };
                    // SMTP settings are read before the PDF is made, so the built-in defaults
                    // apply when the file is missing or invalid.
                    var json = JsonConfigEmail();
                    string urlpdf = ""; //Link do PDF

                    // NF-e uses the DANFE API (Item4 is the PDF URL, and a failure throws Item3),
                    // NFC-e and SAT render HTML that is converted to PDF, and every other type,
                    // including 40 and 80, uses the mini coupon with the movement's tax indicator.
                    switch (mov.TpMov)//Pegar a url correta para catalogar o html.
                    {
                        case 10:
                            var imp = new Classe.code.nfe.clImpressao(Configuracoes.UrlAPIDanfe, mov, mov.IdMov.Value);
                            var res = imp.Registro_GerarDanfePdf();

                            if (res.Item1 == false)
                            {
                                throw new Exception(res.Item3);
                            }

                            urlpdf = res.Item4;

                            break;
                        case 20:
                            urlpdf = MetodoGerarPDFNFCe(xIdMov);
                            break;
                        case 40:
                        case 80:
                        default:
                            urlpdf = MetodoGerarPDFMini(xIdMov, mov.Registro_LocalizarIndImposto());
                            break;
                        case 70:
                            urlpdf = MetodoGerarSAT(xIdMov);
                            break;
                    }

                    // The result is judged by text: a return containing "Sucesso" counts as sent,
                    // and anything else is shown as the error detail.
                    var retorno = MetodoEnviarEmail(emails, json, urlpdf, mov); //Enviar o Email.

                    if (retorno.Contains("Sucesso"))
                    {
                        Configuracoes.MostrarMensagem("Enviar E-Mail", "Cupom enviado para: " + emails, Mensagem.TpMensagem.Sucesso);
                    }
                    else
                    {
                        Configuracoes.MostrarMensagem("Finalizando Cupom", "Erro ao enviar o Email. Detalhe: " + retorno, Mensagem.TpMensagem.Erro);
                    }

                    TorleRix.Util.Log.SalvarLogDia("FinalizacaoMov", "Fim Emitir Cupom");
                }
                catch (Exception e)
                {
                    Configuracoes.MostrarMensagem("Finalizando Cupom", "Erro ao enviar e-mail, Motivo: " + e.Message.ToString(), Mensagem.TpMensagem.Erro);
                }
            }

            /// <summary>
            /// Renders the mini coupon to a temporary HTML file, reads it, deletes it, and converts
            /// the HTML to PDF, returning the PDF URL.
            /// </summary>
            static string MetodoGerarPDFMini(Guid? xIdMov, int xIndImposto)
            {
                //Cria uma pasta temporaria
                string temp = System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Temp");
                if (!System.IO.Directory.Exists(temp))
                    System.IO.Directory.CreateDirectory(temp);

                //Cria um arquivo temporario e apaga com excesão
                string tempArq = System.IO.Path.Combine(temp, Guid.NewGuid().ToString() + ".html");

                //Registra caminho do HTML em variavel para poder apagar depois do envio
                new Classe.code.clMovimentacao.Movimentacao_Dados.Impressao()
                {
                    // With the "N_HTML" model, the temporary file path is passed in the position
                    // that printer calls use for the port, with 1 copy and 80 columns.
                    StringConexao = Configuracoes.StringConexao,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    Id_Master = Configuracoes.Id_Master
                }.Registro_ImprimirMini(xIdMov, "N_HTML", Classe.code.clMovimentacao.Movimentacao_Dados.Impressao.Retorna_ModeloImpressora("N_HTML"), xIndImposto,
                    1, 80, tempArq);

                //Ler o arquivo
                string arq = System.IO.File.ReadAllText(tempArq);

                //Por segurança tenta apagar o arquivo se não conseguir passa direto - arquivos TEMP apagam sozinhos tbm
                try { System.IO.File.Delete(tempArq); }
                catch { };

                //Método de conversão para PDF
                return JalviVan.Fit.Code.clEmissaoFiscal.GerarPDF(arq, 0);
            }
            /// <summary>
            /// Same render, read, delete and convert sequence for the SAT CF-e; the file path again
            /// takes the port position of envImpressao, and 0 is passed for quantity decimals.
            /// </summary>
            static string MetodoGerarSAT(Guid? xIdMov)
            {
                //Cria uma pasta temporaria
                string temp = System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Temp");
                if (!System.IO.Directory.Exists(temp))
                    System.IO.Directory.CreateDirectory(temp);

                //Cria um arquivo temporario e apaga com excesão
                string tempArq = System.IO.Path.Combine(temp, Guid.NewGuid().ToString() + ".html");

                //Registra caminho do HTML em variavel para poder apagar depois do envio
                var sat = new Classe.code.sat.cl006.Processos(Configuracoes.StringConexao, Configuracoes.Id_Master, Configuracoes.CodAtivacaoSAT, Configuracoes.Id_Loja,
                    System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Suporte", Configuracoes.NomeDllSat));
                sat.envImpressao(xIdMov, "N_HTML", "N_HTML", 1, 80, tempArq,
                     false, 0, Configuracoes.Casas_Valor);

                //Ler o arquivo
                string arq = System.IO.File.ReadAllText(tempArq);

                //Por segurança tenta apagar o arquivo se não conseguir passa direto - arquivos TEMP apagam sozinhos tbm
                try { System.IO.File.Delete(tempArq); }
                catch { };

                //Método de conversão para PDF
                return JalviVan.Fit.Code.clEmissaoFiscal.GerarPDF(arq, 0);
            }
            /// <summary>
            /// Same sequence for the NFC-e DANFE, with the file path in the port position of
            /// GerarDanfeNFCe.
            /// </summary>
            static string MetodoGerarPDFNFCe(Guid? xIdMov)
            {
                //Carrega dados numa variavel Cupom Nfce
                var nfce = new Classe.code.clNFe()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja
                };

                //Cria uma pasta temporaria
                string temp = System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "Temp");
                if (!System.IO.Directory.Exists(temp))
                    System.IO.Directory.CreateDirectory(temp);

                //Cria um arquivo temporario e apaga com excesão
                string tempArq = System.IO.Path.Combine(temp, Guid.NewGuid().ToString() + ".html");

                //Registra caminho do HTML em variavel para poder apagar depois do envio
                nfce.GerarDanfeNFCe(xIdMov, "N_HTML", "N_HTML", 1, 80, tempArq);

                //Ler o arquivo
                string arq = System.IO.File.ReadAllText(tempArq);

                //Por segurança tenta apagar o arquivo se não conseguir passa direto - arquivos TEMP apagam sozinhos tbm
                try { System.IO.File.Delete(tempArq); }
                catch { };

                //Método de conversão para PDF
                return JalviVan.Fit.Code.clEmissaoFiscal.GerarPDF(arq, 0);
            }
            /// <summary>
            /// Builds the e-mail body for the movement type from the store's name, document and
            /// emission date, then sends it with the SMTP settings and the PDF link as the button.
            /// The subject is "Comprovante de venda Nro" plus the note number.
            /// </summary>
            static string MetodoEnviarEmail(string xEmailDestino, RetornoJsonDTO xJson, string xUrlPDF, Classe.code.clMovimentacao.Movimentacao_Dados xDados)
            {
                var dadosLoja = new Classe.code.clConfiguracao.Loja_Dados();
                dadosLoja.StringConexao = Configuracoes.StringConexao;
                // The store record is loaded with the user id set to 999999, and the movement's
                // store id selects the store.
                dadosLoja.Id_Master = 999999;
                dadosLoja.IdLoja = xDados.Id_LojaMaster;
                dadosLoja.Registro_LocalizarID();

                string htmlFinal = string.Empty;

                //Partes solicitadas pela NFe - Envio do pdf
                switch (xDados.TpMov)
                {
                    // Each type gets its own title and text; any type that is not listed uses the
                    // "Venda simples" text because default is grouped with 40. The store name is
                    // also passed through FormataDocumento.
                    case 10:
                        htmlFinal = Retorno_Email(xJson.UrlImagensEmail, "Nota Fiscal (NF-e) Nro " + xDados.NNf, (dadosLoja.XNome + " emitiu uma NF-e e compartilhou os arquivos com você. " + Environment.NewLine + "Segue abaixo os dados da Nota Fiscal (NF-e)"), xUrlPDF
                            , "<br> </br><br> </br><br> </br><br>CNPJ: " + TorleRix.Util.Funcoes.FormataDocumento(dadosLoja.Doc) +
                              "</br><br>Razão Social: " +  TorleRix.Util.Funcoes.FormataDocumento(dadosLoja.XNome) +
                              "</br><br>Data de Emissão: " + xDados.DhEmi.ToString() + "</br>");
                        break;
                    case 20:
                        htmlFinal = Retorno_Email(xJson.UrlImagensEmail, "Nota Fiscal (NFC-e) Nro " + xDados.NNf, (dadosLoja.XNome + " emitiu uma NFC-e e compartilhou os arquivos com você. " + Environment.NewLine + "Segue abaixo os dados da Nota Fiscal (NFC-e)"), xUrlPDF
                            , "<br> </br><br> </br><br> </br><br>CNPJ: " + TorleRix.Util.Funcoes.FormataDocumento(dadosLoja.Doc) +
                              "</br><br>Razão Social: " + TorleRix.Util.Funcoes.FormataDocumento(dadosLoja.XNome) +
                              "</br><br>Data de Emissão: " + xDados.DhEmi.ToString() + "</br>");
                        break;
                    case 40:
                    default:
                        htmlFinal = Retorno_Email(xJson.UrlImagensEmail, "Venda simples Nro " + xDados.NNf, (dadosLoja.XNome + " realizou um orçamento e compartilhou os arquivos com você. " + Environment.NewLine + "Segue abaixo o link do documento"), xUrlPDF
                            , "<br> </br><br> </br><br> </br><br>CNPJ: " + TorleRix.Util.Funcoes.FormataDocumento(dadosLoja.Doc) +
                              "</br><br>Razão Social: " + TorleRix.Util.Funcoes.FormataDocumento(dadosLoja.XNome) +
                              "</br><br>Data de Emissão: " + xDados.DhEmi.ToString() + "</br>");
                        break;
                    case 70:
                        htmlFinal = Retorno_Email(xJson.UrlImagensEmail, "Nota Fiscal (SAT)" + xDados.NNf, (dadosLoja.XNome + " emitiu um SAT e compartilhou os arquivos com você. " + Environment.NewLine + "Segue abaixo o link da Nota Fiscal (SAT)"), xUrlPDF
                            , "<br> </br><br> </br><br> </br><br>CNPJ: " + TorleRix.Util.Funcoes.FormataDocumento(dadosLoja.Doc) +
                              "</br><br>Razão Social: " + TorleRix.Util.Funcoes.FormataDocumento(dadosLoja.XNome) +
                              "</br><br>Data de Emissão: " + xDados.DhEmi.ToString() + "</br>");
                        break;
                    case 80:
                        htmlFinal = Retorno_Email(xJson.UrlImagensEmail, "Nota Fiscal (ECF) Nro " + xDados.NNf, (dadosLoja.XNome + " emitiu um ECF e compartilhou os arquivos com você. " + Environment.NewLine + "Segue abaixo o link da reimpressão da Nota Fiscal (ECF)"), xUrlPDF
                            , "<br> </br><br> </br><br> </br><br>CNPJ: " + TorleRix.Util.Funcoes.FormataDocumento(dadosLoja.Doc) +
                              "</br><br>Razão Social: " + TorleRix.Util.Funcoes.FormataDocumento(dadosLoja.XNome) +
                              "</br><br>Data de Emissão: " + xDados.DhEmi.ToString() + "</br>");
                        break;
                }

                // The sender address is also the SMTP login; the trailing arguments are the port,
                // the SSL flag, true, and 10000.
                return TorleRix.Util.Email.EnviarEmail(xJson.Email, xJson.NomeContato, xEmailDestino, "", "Comprovante de venda Nro " + xDados.NNf, htmlFinal, null, null, xJson.SMTP,
                                                       xJson.Email, xJson.Senha, xJson.PortaSSL, xJson.SSL, true, 10000);
            }

            static public RetornoJsonDTO JsonConfigEmail()
            {
                // Any failure here (missing file, bad JSON, null result, empty Email) falls to the
                // catch, which returns the built-in defaults instead of throwing.
                try
                {
                    string CaminhoJsonEmail = System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "configuracoesEmail.json");
                    var jsonStr = System.IO.File.ReadAllText(System.IO.Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "configuracoesEmail.json"));
                    RetornoJsonDTO json = JsonConvert.DeserializeObject<RetornoJsonDTO>(jsonStr);

                    if (json == null)
                        throw new Exception("invalido");

                    if (string.IsNullOrEmpty(json.Email))
                        throw new Exception("invalido");

                    return json;
                }
                catch
                {
                    // retorno padrão caso as configurações do Json estejam incompletas
                    return new RetornoJsonDTO()
                    {
                        Email = "nao-responda@mailer.example",
                        NomeContato = "Zenlenex Software",
                        PortaSSL = 587,
                        Senha = "<SMTP_PASSWORD>",
                        SMTP = "mail.mailer.example",
                        SSL = true,
                        UrlImagensEmail = "https://images.example/"
                    };
                }
            }

            /// <summary>
            /// Fills a fixed HTML e-mail template by replacing @-placeholders: title, text, button
            /// link and caption, custom HTML block, and two image URLs built from xUrl. The button
            /// block is added only when xLink is not empty; values are inserted as given, without
            /// HTML encoding.
            /// </summary>
            static public string Retorno_Email(string xUrl, string xTitulo, string xMensagem, string xLink, string xHtmlFinal)
            {
                string texto = @"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">                                           " + Environment.NewLine;
                texto += @"<html>                                                                                                                                                                        " + Environment.NewLine;
                texto += @"    <head>                                                                                                                                                                    " + Environment.NewLine;
                texto += @"        <meta charset=""utf-8"">                                                                                                                                              " + Environment.NewLine;
                texto += @"        <title>@TituloPagina</title>                                                                                                                                          " + Environment.NewLine;
                texto += @"    </head>                                                                                                                                                                   " + Environment.NewLine;
                texto += @"    <body>                                                                                                                                                                    " + Environment.NewLine;
                texto += @"        <table width=""600"" border=""0"" align=""center"" cellpadding=""0"" cellspacing=""0"" style=""border: 1px solid #E3E3E3"">                                           " + Environment.NewLine;
                texto += @"            <tbody>                                                                                                                                                           " + Environment.NewLine;
                texto += @"                <tr>                                                                                                                                                          " + Environment.NewLine;
                texto += @"                      <td>                                                                                                                                                    " + Environment.NewLine;
                // The side images and the logo, replaced below, are looked up under
                // "style/sistema/" on the xUrl base, so xUrl must end with a slash.
                texto += @"                          <img src=""" + xUrl + @"style/sistema/img_01.jpg"" alt=""img1 zenlenex"" width=""200"" height=""75"" style=""display:block"" />           " + Environment.NewLine;
                texto += @"                      </td>                                                                                                                                                   " + Environment.NewLine;
                texto += @"                      <td>                                                                                                                                                    " + Environment.NewLine;
                texto += @"                          <img src=""@Logoemail"" alt=""img1 zenlenex"" width=""200"" height=""75"" style=""display:block""/>" + Environment.NewLine;
                texto += @"                      </td>                                                                                                                                                   " + Environment.NewLine;
                texto += @"                      <td>                                                                                                                                                    " + Environment.NewLine;
                texto += @"                          <img src=""" + xUrl + @"style/sistema/img_01.jpg"" alt=""img1 zenlenex"" width=""200"" height=""75"" style=""display:block"" />           " + Environment.NewLine;
                texto += @"                      </td>                                                                                                                                                   " + Environment.NewLine;
                texto += @"                </tr>                                                                                                                                                         " + Environment.NewLine;
                texto += @"                <tr>                                                                                                                                                          " + Environment.NewLine;
                texto += @"                    <td colspan=""3"" style=""padding-left:40px; padding-right:40px; background:#246C97"">                                                                           " + Environment.NewLine;
                texto += @"                        <h2 style=""font-family:'Century Gothic', Arial, 'Lucida Sans'; color:#ffffff; text-align:center"">@TituloEmail</h2>                                  " + Environment.NewLine;
                texto += @"                        <p style=""font-family: 'Century Gothic', Arial, 'Lucida Sans'; font-size: 14px; color:#ffffff; text-align:center"">                                  " + Environment.NewLine;
                texto += @"                            @TextoEmail                                                                                                                                       " + Environment.NewLine;
                // The custom HTML (store document, name and date) is spliced in right after the
                // message text, inside the same paragraph.
                texto += "@Personalizado";

                if (!string.IsNullOrEmpty(xLink))
                {
                    texto += @"                            <br/>                                                                                                                                             " + Environment.NewLine;
                    texto += @"                            <br/>                                                                                                                                             " + Environment.NewLine;
                    texto += @"                            <br/>                                                                                                                                             " + Environment.NewLine;
                    texto += @"                            <center>                                                                                                                                             " + Environment.NewLine;
                    texto += @"                              <a href=""@URLBotao"" style=""padding:10px 10px 10px 10px; background:#EB7922; text-decoration:none; margin-top:50px; color:#fff"">@TextoBotao</a>   " + Environment.NewLine;
                    texto += @"                            </center>                                                                                                                                             " + Environment.NewLine;
                    texto += @"                            <br/>                                                                                                                                                 " + Environment.NewLine;
                    texto += @"                            <br/>                                                                                                                                                 " + Environment.NewLine;
                }

                texto += @"                        </p>                                                                                                                                                  " + Environment.NewLine;
                texto += @"                    </td>                                                                                                                                                     " + Environment.NewLine;
                texto += @"                </tr>                                                                                                                                                         " + Environment.NewLine;
                texto += @"                <tr>                                                                                                                                                          " + Environment.NewLine;
                texto += @"                      <td colspan=""3"">" + Environment.NewLine;
                texto += @"                          <img src =""@Logorodapeemail"" alt=""img1 zenlenex"" width=""600"" height=""120"" style=""display:block"" />" + Environment.NewLine;
                texto += @"                      </td>" + Environment.NewLine;
                texto += @"                </tr>                                                                                                                                                         " + Environment.NewLine;
                texto += @"            </tbody>                                                                                                                                                          " + Environment.NewLine;
                texto += @"        </table>                                                                                                                                                              " + Environment.NewLine;
                texto += @"        <br/>                                                                                                                                                                 " + Environment.NewLine;
                texto += @"        <br/>                                                                                                                                                                 " + Environment.NewLine;
                texto += @"        <br/>                                                                                                                                                                 " + Environment.NewLine;
                texto += @"    </body>                                                                                                                                                                   " + Environment.NewLine;
                texto += @"</html>                                                                                                                                                                       " + Environment.NewLine;

                // The title fills both the page title and the heading; because @URLBotao is also
                // replaced when the button block is absent, that replacement then has no effect.
                texto = texto.Replace("@TituloPagina", xTitulo);
                texto = texto.Replace("@TituloEmail", xTitulo);
                texto = texto.Replace("@TextoEmail", xMensagem);
                texto = texto.Replace("@TextoBotao", "Clique Aqui");
                texto = texto.Replace("@URLBotao", xLink);
                texto = texto.Replace("@Personalizado", xHtmlFinal);
                texto = texto.Replace("@Logoemail", xUrl + "style/sistema/img_01_logo.jpg");
                texto = texto.Replace("@Logorodapeemail", xUrl + "style/sistema/img_03.jpg");

                return texto;
            }

            /// <summary>
            /// Classe de retorno do JSON para o método
            /// </summary>
            public class RetornoJsonDTO
            {
                /// <summary>
                /// The properties are filled from configuracoesEmail.json by name; Email is
                /// required, and the file is rejected when it is empty.
                /// </summary>
                public string NomeContato { get; set; }

                public string Email { get; set; }

                public string Senha { get; set; }

                public string SMTP { get; set; }

                /// <summary>
                /// The SMTP port, sent together with the SSL flag to EnviarEmail.
                /// </summary>
                public int PortaSSL { get; set; }

                public bool SSL { get; set; }

                public string UrlImagensEmail { get; set; }
            }
        }
        #endregion

        #region Métodos Públicos
        /// <summary>
        /// Brings the store's SAT layout setting (configuration code 645) into line with the layout
        /// version the device reports. It saves the device value when they differ and tells the
        /// operator; the text adds a back-office hint when a PDV server is configured. Errors are
        /// only logged.
        /// </summary>
        public static void Registro_ValidarLayoutSat()
        {
            try
            {
                //Carrega Layout dentro da configuração
                var dadosLoja = new Classe.code.clConfiguracao.Loja_Configuracao();
                dadosLoja.StringConexao = Configuracoes.StringConexao;
                dadosLoja.Id_LojaMaster = Configuracoes.Id_Loja;
                dadosLoja.Id_Master = Configuracoes.Id_Master;
                dadosLoja.Registro_LocalizarCod(645);
                // Both values are trimmed before the comparison, so surrounding spaces never count
                // as a difference.
                string LayoutLoja = dadosLoja.VConfig.Trim();

                //Eliminar o primeiro caracter pois o SAT informa como "4.00" sendo que no config é "4,00", porém informa em alguns numeros diferentes como "500"
                string LayoutSat = Configuracoes.StatusSat.CRet_Versao_Layout.Trim();
                // A layout value longer than 4 characters loses its first character and keeps the
                // next four. Example: "12345" becomes "2345"; "0.08" stays as it is.
                if (LayoutSat.Length > 4)
                {
                    LayoutSat = LayoutSat.Substring(1, 4);
                }


                //Caso tenha trazido uma informação dentro do status do SAT, iremos verificar o valor do layout. Se for diferente ajustar para o correto
                if (LayoutSat != LayoutLoja)
                {
                    // The device value is written over the store setting; a failed save is only
                    // logged, and the operator is not told.
                    TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "Layout Sat: O Layout atual do PDV é diferente do Layout informado pelo SAT");
                    dadosLoja.VConfig = LayoutSat;
                    dadosLoja.Registro_Salvar();

                    if (dadosLoja.RetNumero == 1)
                    {
                        TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "Layout Sat: Não foi possível alterar o layout nas configurações. Layout do Sat:" + LayoutSat + " | Layout no Sistema: " + LayoutLoja);
                    }
                    else
                    {
                        if (Configuracoes.TpServidorPDV != Configuracoes.TpServidor.SemServidor)
                        {
                            Configuracoes.MostrarMensagem("Comunicação SAT", "\nVersão de Layout: Sat: " + LayoutSat + " | PDV: " + LayoutLoja + "\nA Configuração de Layout do SAT no PDV é diferente do informado pelo SAT.\nAtualizamos as configurações para o layout vigente informado pelo equipamento.\nConsidere alterar também nas configurações na retaguarda.", Mensagem.TpMensagem.Alerta);
                            TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "Layout Sat: Layout atualizado com sucesso! Considere alterar também nas configurações na retaguarda. Layout Atual:" + LayoutSat + " | Layout Anterior: " + LayoutLoja);
                        }
                        else
                        {
                            Configuracoes.MostrarMensagem("Comunicação SAT", "\nVersão de Layout: \u0008SAT: " + LayoutSat + " | \u0008PDV: " + LayoutLoja + "\nA Configuração de Layout do SAT no PDV é diferente do informado pelo SAT.\nAtualizamos as configurações para o layout vigente informado pelo equipamento. ", Mensagem.TpMensagem.Alerta);
                            TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "Layout Sat: Layout atualizado com sucesso! Layout Atual:" + LayoutSat + " | Layout Anterior: " + LayoutLoja);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TorleRix.Util.Log.SalvarLogDia("Inconsistencia_SAT", "Layout Sat: Encontramos um problema ao tentar realizar a alteração de layout. Motivo: " + e.Message);
            }
        }
        #endregion


        #region Classes de Retorno
        /// <summary>
        /// Result shared by all emitters and cancellers. RetNumero 0 is success, and
        /// Registro_EmitirCupom also treats a raw 2 as success in contingency.
        /// </summary>
        public class RetornoEmissao
        {
            /// <summary>
            /// Derived from RetNumero, so setting RetNumero is the only way to change the outcome.
            /// </summary>
            public bool Resultado { get { return RetNumero == 0; } }

            public int RetNumero { get; set; }

            public string RetTexto { get; set; }

            public string RetXml { get; set; }
            
            /// <summary>
            /// The SEFAZ status code; only the NF-e/NFC-e emitter sets it, and it is 0 on the other
            /// paths.
            /// </summary>
            public int Status { get; set; }

            /// <summary>
            /// Contingency code for the status write: null outside contingency, 0 for local, 1
            /// without local contingency, and 2 when resolved through the back-office key (emission
            /// only).
            /// </summary>
            public int? Contingencia { get; set; }
        }

        #endregion


        /// <summary>
        /// Request body sent by GerarPDF, serialized with Json.NET: the raw HTML and a size value.
        /// </summary>
        private class EntradaConversao
        {
            public string RawHtml { get; set; }

            public int Tamanho { get; set; }
        }

        /// <summary>
        /// Reply read by GerarPDF; only UrlPDF is used.
        /// </summary>
        public class SaidaConversao
        {
            public string UrlPDF { get; set; }
        }
    }
}
