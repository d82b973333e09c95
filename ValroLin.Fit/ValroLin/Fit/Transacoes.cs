/*
 * Runs card-payment operations against an external TEF manager by exchanging files. Each operation
 * deletes old replies, writes a key = value request named intpos.001 into the request folder,
 * polls the response folder for a status file and a response file, and parses the reply into a
 * ResultadoComunicacao. Replies are serialized to XML and kept in the tbTefDados table through
 * Registro_Salvar. Approved operations may then be confirmed with a CNF request, and rejected or
 * failed ones are undone with NCN. The static constructor first moves rows left in the user
 * settings into the database, and Registro_CorrigirPendencias undoes leftover replies and stored
 * rows with status 0.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace ValroLin.Fit
{
    /// <summary>
    /// All members are static, so the write lock, the cached connection string and the file-path
    /// templates are shared by every caller in the process.
    /// </summary>
    public class Transacoes
    {
        #region Enumerações
        /// <summary>
        /// The request path for type 0 writes this as its integer value in field 731-000. The type
        /// 1 path maps it, together with the financing type, to a 011-000 code. NÃOINFORMADO (-1)
        /// means no card field is written.
        /// </summary>
        public enum Cartao
        {
            NÃOINFORMADO = -1,
            Outros = 0,
            Crédito = 1,
            Débito = 2,
            Voucher = 3
        }
        /// <summary>
        /// Sent as its integer value in field 732-000 by the type 0 sale path. In the type 1 path
        /// only some card and financing pairs produce a 011-000 code, and the other pairs send
        /// nothing.
        /// </summary>
        public enum Financiamento
        {
            NÃOINFORMADO = -1,
            Outros = 0,
            À_Vista = 1,
            Parcelado_Pelo_Emissor = 2,
            Parcelado_Pelo_Estabelecimento = 3,
            Pré_Datado = 4,
            Pré_Datado_Forçado = 5,
        }
        /// <summary>
        /// The type 1 sale and administrative paths send this by member name (ToString) in field
        /// 010-000, so renaming a member changes the request text. The numeric values jump from 12
        /// to 17 at the last member.
        /// </summary>
        public enum Rede
        {
            NÃOINFORMADO = -1,
            VISANET = 0,
            REDECARD = 1,
            BANRISUL = 2,
            GETNET = 3,
            ELAVON = 4,
            CSHOP = 5,
            TRIBANCO = 6,
            POLICARD = 7,
            FANCARD = 8,
            BCARD = 9,
            COOPERCR = 10,
            VLCARD = 11,
            TKTCAR = 12,
            CERTIF = 17
        }
        /// <summary>
        /// Selects the request and response folders through Administracao and decides which request
        /// path runs. Registro_SolicitaVenda handles only values 0 and 1 and reports any other
        /// value as invalid.
        /// </summary>
        public enum TpComunicacao
        {            
            PayGo = 0,
            Linx = 1,
            SAFRAPAY_TEF = 5,
            Arquivo = 8
        }
        #endregion
        //para usar um arquivo dedicado ao interpos
        private static ReaderWriterLockSlim _readWriteLock = new ReaderWriterLockSlim();
        /// <summary>
        /// Format templates for the response file and the status file. {0} is filled with
        /// Administracao.PastaResposta for the communication type, while requests are written as
        /// intpos.001 under PastaRequisicao.
        /// </summary>
        private static string xarquivo = @"{0}\IntPos.001";
        private static string xarqStatus = @"{0}\IntPos.Sts";
        /// <summary>
        /// Backing cache for StringConexao. An empty value means it has not been loaded yet.
        /// </summary>
        private static string stringconexao = string.Empty;
        /// <summary>
        /// Builds the response-file path for a type. DeletarArquivosRetorno and all the reply
        /// readers go through this method.
        /// </summary>
        private static string xArquivo(TpComunicacao xTpComunicacao)
        {
            return string.Format(xarquivo, Administracao.PastaResposta(xTpComunicacao));
        }
        /// <summary>
        /// Builds the status-file path. The polling loops read this file first, to learn whether
        /// the manager has picked up the request.
        /// </summary>
        private static string xArqStatus(TpComunicacao xTpComunicacao)
        {
            return string.Format(xarqStatus, Administracao.PastaResposta(xTpComunicacao));
        }
        /// <summary>
        /// Read once from the first row of the JalviVan table in JalviVan.xml and cached
        /// for the process. A missing file or table throws to the caller.
        /// </summary>
        public static string StringConexao
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(stringconexao))
                    {
                        DataSet dsTef = new DataSet("dsZenlenexConexao");
                        dsTef.ReadXml(TorleRix.Util.Funcoes.CurrentDirectory + @"\JalviVan.xml");
                        // Only the first row is used, and an empty table makes Rows[0] throw. An
                        // empty StringConexao value leaves the cache empty, so the file is read
                        // again on the next access.
                        stringconexao = dsTef.Tables["JalviVan"].Rows[0]["StringConexao"].ToString();
                    }
                }
                catch
                {
                    throw;
                }

                return stringconexao;
            }
        }
        /// <summary>
        /// Runs once, before the first use of Transacoes. It moves transaction rows kept in the
        /// user settings table (BDTef) into tbTefDados, updating rows whose tef_idTef already
        /// exists and inserting the others. A row that fails to convert is skipped, but it is still
        /// removed by the Rows.Clear that follows SubmitChanges. If the connection or SubmitChanges
        /// fails, the outer catch leaves the settings untouched, so the move is attempted again in
        /// the next process.
        /// </summary>
        static Transacoes()
        {
            //Transfere dados do DataSet para a Base de Dados Local
            if (BDTef != null)
            {
                try
                {
                    Dados.dbTefDataContext LinqTef = new Dados.dbTefDataContext(StringConexao);

                    foreach (DataRow xr in BDTef.Rows)
                    {
                        try
                        {
                            Dados.tbTefDado xBDTef = LinqTef.tbTefDados.Where(tb => tb.tef_idTef == TorleRix.Util.Converte.CGuidEmpty(xr["tef_idTef"])).FirstOrDefault();
                            bool xInsert = false;
                            if (xBDTef == null)
                            {
                                xBDTef = new Dados.tbTefDado();
                                xInsert = true;
                            }

                            xBDTef.tef_idTef = TorleRix.Util.Converte.CGuidEmpty(xr["tef_idTef"]);
                            xBDTef.tef_tid = TorleRix.Util.Converte.CString(xr["tef_tid"]);
                            xBDTef.tef_indStatus = TorleRix.Util.Converte.CInt(xr["tef_indStatus"]);
                            // tef_xml must hold well-formed XML. Otherwise XElement.Parse throws
                            // and the inner catch skips that row.
                            xBDTef.tef_xml = XElement.Parse(TorleRix.Util.Converte.CString(xr["tef_xml"]));
                            // Both timestamps are set to the current time, even for a row that
                            // already existed, so its earlier insert time is replaced.
                            xBDTef.sys_dInsert = DateTime.Now;
                            xBDTef.sys_dUpdate = DateTime.Now;

                            if (xInsert)
                                LinqTef.tbTefDados.InsertOnSubmit(xBDTef);
                        }
                        catch (Exception ex)
                        {
                            string xErro = ex.Message;
                        }
                    }
                    // A single SubmitChanges writes every row. Only after it succeeds are the
                    // settings rows cleared and the emptied table saved back.
                    LinqTef.SubmitChanges();
                    BDTef.Rows.Clear();
                    Properties.Settings.Default.Save();
                }
                catch
                {
                    //Apenas evita que o controle fique travado sem lançar exceoes para o Pdv
                }
            }
        }
        /// <summary>
        /// On the first access while Nova_Atualizacao is set, Settings.Upgrade copies user settings
        /// from the previous application version. The flag is then cleared and saved, so the
        /// upgrade runs only once. The returned table is the store that the static constructor
        /// empties.
        /// </summary>
        private static DataTable BDTef
        {
            get
            {
                if (Properties.Settings.Default.Nova_Atualizacao)
                {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.Nova_Atualizacao = false;
                    Properties.Settings.Default.Save();
                }

                return Properties.Settings.Default.dbvalrolin;
            }
        }
        /// <summary>
        /// Public entry point for a sale. The integer is converted to TpComunicacao and dispatched.
        /// For value 1 the string network argument is replaced by Rede.NÃOINFORMADO, so that path
        /// writes no 010-000 line. Any other type returns false, with xRetNumero 1 and a null
        /// xRetorno.
        /// </summary>
        public static bool Registro_SolicitaVenda(int xIntTpComunicacao, string xIdentificador, decimal xVTotal, string xTpRede, int xNParcelas, Cartao xTpCartao, Financiamento xTpFinanciamento, out ResultadoComunicacao xRetorno, out int xRetNumero, out string xRetTexto, decimal xValorTroco = 0, decimal xValorDesconto = 0, bool xViaDiferenciada = false, bool xViaResumida = false, bool xCancelarOperacao = false, int xMoeda = 0, Guid? xIdTef = null)
        {
            TpComunicacao xTpComunicacao = TorleRix.Util.Converte.CEnum<TpComunicacao>(xIntTpComunicacao);
            switch (xTpComunicacao)
            {
                case TpComunicacao.PayGo:
                    return Registro_SolicitaVendaPayGo(xTpComunicacao, xIdentificador, xVTotal, xTpRede, xNParcelas, xTpCartao, xTpFinanciamento, out xRetorno, out xRetNumero, out xRetTexto, xValorTroco, xValorDesconto, xViaDiferenciada, xViaResumida, xCancelarOperacao, xMoeda, xIdTef);
                case TpComunicacao.Linx:
                    return Registro_SolicitaVendaLinx(xTpComunicacao, xIdentificador, xVTotal, Rede.NÃOINFORMADO, xNParcelas, xTpCartao, xTpFinanciamento, out xRetorno, out xRetNumero, out xRetTexto, xValorTroco, xValorDesconto, xViaDiferenciada, xViaResumida, xCancelarOperacao, xMoeda, xIdTef);
                default:
                    xRetNumero = 1;
                    xRetTexto = "Tipo de Comunicação inválida";
                    xRetorno = null;
                    return false;
            }
        }
        /// <summary>
        /// Sale flow for type 0. It clears old replies, requires the client process to be running,
        /// writes a CRT request and waits with no time limit for the response file. The reply is
        /// then stored as a new row and either undone with NCN or confirmed with CNF. The method
        /// returns true only when the status is "0", no cancel was requested, the save succeeded,
        /// and the sale was either sent for confirmation or left pending.
        /// </summary>
        private static bool Registro_SolicitaVendaPayGo(TpComunicacao xTpComunicacao, string xIdentificador, decimal xVTotal, string xTpRede, int xNParcelas, Cartao xTpCartao, Financiamento xTpFinanciamento, out ResultadoComunicacao xRetorno, out int xRetNumero, out string xRetTexto, decimal xValorTroco = 0, decimal xValorDesconto = 0, bool xViaDiferenciada = false, bool xViaResumida = false, bool xCancelarOperacao = false, int xMoeda = 0, Guid? xIdTef = null)
        {
            // These are the defaults returned when no later step overrides them: code 0 and the
            // success message.
            xRetNumero = 0;
            xRetTexto = "Transação Efetuada com Sucesso";
            xRetorno = null;
            bool xRet = false;

            //Apaga Retorno
            DeletarArquivosRetorno(xTpComunicacao);

            //Verifica se aplicativo cliente foi inicializado.
            if (Process.GetProcessesByName("PGCliW32").Any() == false)
            {
                xRetNumero = 1;
                xRetTexto = "Aplicativo client não inicializado.";
                return false;
            }

            try
            {
                //Monta o Arquivo de Texto
                StringBuilder xArquivo = new StringBuilder();
                xArquivo.AppendLine("000-000 = CRT");
                xArquivo.AppendLine("001-000 = " + xIdentificador);
                // Sends the amount with two decimals and the separators removed. If it is formatted
                // as "1.234,50", the field becomes "123450".
                xArquivo.AppendLine("003-000 = " + TorleRix.Util.Converte.CStringDecimal(xVTotal, 2).Replace(".", "").Replace(",", ""));
                // xMoeda is sent as given, and its default is 0.
                xArquivo.AppendLine("004-000 = " + xMoeda.ToString());
                // A blank network or the literal "NENHUM" leaves out field 010-000.
                if (string.IsNullOrWhiteSpace(xTpRede) == false && xTpRede != "NENHUM")
                {
                    xArquivo.AppendLine("010-000 = " + xTpRede);
                }
                // Zero installments are sent as 1. The adjusted count also drives the 732-000
                // fallback below.
                if (xNParcelas == 0)
                {
                    xNParcelas = 1;
                }

                xArquivo.AppendLine("018-000 = " + xNParcelas.ToString());

                // Field 706-000 is a sum of flags starting at 4: +1 with change, +2 with a
                // discount, +8 for xViaDiferenciada, +16 for xViaResumida, and +64 when change or
                // a discount is present. For example, change of 5.00 with no discount and no
                // receipt options gives 4 + 1 + 64 = 69.
                int xIntParametro = 4;
                if (xValorTroco > 0)
                    xIntParametro += 1;
                if (xValorDesconto > 0)
                    xIntParametro += 2;
                if (xViaDiferenciada)
                    xIntParametro += 8;
                if (xViaResumida)
                    xIntParametro += 16;
                if (xValorTroco > 0 | xValorDesconto > 0)
                    xIntParametro += 64;
                xArquivo.AppendLine("706-000 = " + xIntParametro.ToString());

                if (xValorTroco > 0)
                {
                    // Only commas are removed here, whereas the total above also drops dots, so
                    // the result depends on the text that CDecimal(...).ToString() produces in the
                    // current culture. For example, "5,00" becomes 500.
                    xArquivo.AppendLine("708-000 = " + TorleRix.Util.Converte.CDecimal(xValorTroco, 2).ToString().Replace(",", ""));
                }
                if (xValorDesconto > 0)
                {
                    xArquivo.AppendLine("709-000 = " + TorleRix.Util.Converte.CDecimal(xValorDesconto, 2).ToString().Replace(",", ""));
                }
                xArquivo.AppendLine("716-000 = EMPRESA EXEMPLO AUTOMACAO COMERCIAL");
                xArquivo.AppendLine("730-000 = 1");
                if (xTpCartao != Cartao.NÃOINFORMADO)
                    xArquivo.AppendLine("731-000 = " + ((int)xTpCartao).ToString());
                // An explicit financing type is used when given. Otherwise the installment count
                // decides: more than one installment sends 3 (Parcelado_Pelo_Estabelecimento) and
                // a single one sends 1 (À_Vista). For example, three installments with no type
                // send 018-000 = 3 and 732-000 = 3.
                if (xTpFinanciamento != Financiamento.NÃOINFORMADO)
                    xArquivo.AppendLine("732-000 = " + ((int)xTpFinanciamento).ToString());
                else if(xNParcelas > 1)
                    xArquivo.AppendLine("732-000 = " + ((int)Financiamento.Parcelado_Pelo_Estabelecimento).ToString());
                else
                    xArquivo.AppendLine("732-000 = " + ((int)Financiamento.À_Vista).ToString());

                // These identification fields come from Administracao and are repeated in the type
                // 0 sale, cancellation and administrative requests. CNF and NCN requests for type
                // 0 carry only 733 and 738.
                xArquivo.AppendLine("733-000 = " + Administracao.VersaoInterface);
                xArquivo.AppendLine("735-000 = " + Administracao.AutomacaoCertificada);
                xArquivo.AppendLine("736-000 = " + Administracao.VersaoAutomacao);
                xArquivo.AppendLine("738-000 = " + Administracao.RegistroCertificacao);
                // The 999-999 = 0 line closes every request built in this class.
                xArquivo.AppendLine("999-999 = 0");

                // This path writes through TorleRix.Util.Log.CriarArquivoTexto, passing both
                // intpos.001 and intpos.temp. The other paths create the file directly under the
                // write lock. A false result ends the sale.
                xRet = TorleRix.Util.Log.CriarArquivoTexto(Administracao.PastaRequisicao(TpComunicacao.PayGo), @"intpos.001", xArquivo.ToString(), @"intpos.temp");
                if (xRet == false)
                {
                    return xRet;
                }

                // Polls the response file every 250 ms with no timeout, so the call blocks until
                // the manager answers. With the default arguments, Registro_RetornaVenda deletes
                // both reply files once it has read them.
                while (true)
                {
                    //Verifica Resposta
                    xRet = Registro_RetornaVenda(xTpComunicacao, xIdTef, ResultadoComunicacao.tpComunicacao.Venda, Modelos.StatusTransacao.Aberta, xIdentificador, out xRetorno);
                    if (xRet == true)
                        break;

                    //Intervalo Interações
                    Thread.Sleep(250);
                }

                //Salva Retorno Banco de Dados
                bool xSalvar = Registro_Salvar(xIdTef, xRetorno, true);

                // xRetorno is set here because the loop exits only after a successful read. The
                // save just before this used xInsert true, so it always adds a row. A null xIdTef
                // received a new Guid, and that Guid was written into xRetorno.IdTef, which the
                // confirm and undo calls below reuse.
                xRetTexto = xRetorno._030_MsgOp;
                // Any of three conditions undoes the sale: a status other than "0", a cancel
                // requested through xCancelarOperacao, or a failed save. The undo call blocks
                // until NCN is answered or 1000 polls have passed.
                if (xRetorno._009_Status != "0" | xCancelarOperacao | xSalvar == false)
                {
                    //Transação não aprovada. Desfazer a transação
                    Registro_CancelaTransacao(xTpComunicacao, xRetorno.IdTef, ResultadoComunicacao.tpComunicacao.Venda, xRetorno);

                    return false;
                }
                else
                {
                    if (xRetorno._729_statusConf == 2) //Confirmada
                    {
                        Registro_ConfirmaTransacao(xTpComunicacao, xRetorno.IdTef, ResultadoComunicacao.tpComunicacao.Venda, xRetorno);
                        return true;
                    }
                    else //Pendente
                    {
                        // Any _729_statusConf other than 2 sends no CNF and still returns true.
                        // The stored row keeps the Aberta status it was saved with.
                        return xRet;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the confirm and undo helpers, which rethrow, also end up here
                // and become xRetNumero 1 with the exception message appended.
                xRetTexto = "Ocorreu um erro inesperado ao realizar a transação: " + ex.Message;
                xRetNumero = 1;
                return false;
            }

        }
        /// <summary>
        /// Sale flow for type 1. It has no client-process check and no certification fields, and it
        /// maps the card and financing pair to a 011-000 code. It gives the manager eight
        /// status-file polls to pick up the request, then polls the response file without limit. On
        /// approval it always sends CNF, without checking _729_statusConf.
        /// </summary>
        private static bool Registro_SolicitaVendaLinx(TpComunicacao xTpComunicacao, string xIdentificador, decimal xVTotal, Rede xTpRede, int xNParcelas, Cartao xTpCartao, Financiamento xTpFinanciamento, out ResultadoComunicacao xRetorno, out int xRetNumero, out string xRetTexto, decimal xValorTroco = 0, decimal xValorDesconto = 0, bool xViaDiferenciada = false, bool xViaResumida = false, bool xCancelarOperacao = false, int xMoeda = 0, Guid? xIdTef = null)
        {
            xRetNumero = 0;
            xRetTexto = "Transação Efetuada com Sucesso";
            xRetorno = null;
            bool xRet = false;

            //Apaga Retorno
            DeletarArquivosRetorno(xTpComunicacao);

            try
            {
                //Monta o Arquivo de Texto
                StringBuilder xArquivo = new StringBuilder();
                xArquivo.AppendLine("000-000 = CRT");
                xArquivo.AppendLine("001-000 = " + xIdentificador);
                xArquivo.AppendLine("003-000 = " + TorleRix.Util.Converte.CStringDecimal(xVTotal, 2).Replace(".", "").Replace(",", ""));
                xArquivo.AppendLine("004-000 = " + xMoeda.ToString());
                if (xTpRede != Rede.NÃOINFORMADO)
                {
                    xArquivo.AppendLine("010-000 = " + xTpRede.ToString());
                }
                if (xNParcelas == 0)
                {
                    xNParcelas = 1;
                }
                // Only these pairs produce 011-000: credit gives 10, 12 or 11; debit gives 20, 21
                // or 24; voucher gives 60. Every other pair, including NÃOINFORMADO, sends no
                // code.
                switch (xTpCartao)
                {
                    case Cartao.Crédito:
                        switch (xTpFinanciamento)
                        {
                            case Financiamento.À_Vista:
                                xArquivo.AppendLine("011-000 = 10");
                                break;
                            case Financiamento.Parcelado_Pelo_Emissor:
                                xArquivo.AppendLine("011-000 = 12");
                                break;
                            case Financiamento.Parcelado_Pelo_Estabelecimento:
                                xArquivo.AppendLine("011-000 = 11");
                                break;
                        }
                        break;
                    case Cartao.Débito:
                        switch (xTpFinanciamento)
                        {
                            case Financiamento.À_Vista:
                                xArquivo.AppendLine("011-000 = 20");
                                break;
                            case Financiamento.Pré_Datado:
                                xArquivo.AppendLine("011-000 = 21");
                                break;
                            case Financiamento.Pré_Datado_Forçado:
                                xArquivo.AppendLine("011-000 = 24");
                                break;
                        }
                        break;
                    case Cartao.Voucher:
                        xArquivo.AppendLine("011-000 = 60");
                        break;
                }
                xArquivo.AppendLine("018-000 = " + xNParcelas.ToString());
                xArquivo.AppendLine("999-999 = 0");

                try
                {
                    // The write lock serializes request writes among the threads of this process.
                    // File.Create truncates an existing intpos.001, so a second writer would
                    // replace a request that has not yet been read.
                    _readWriteLock.EnterWriteLock();
                    using (FileStream fileStream = File.Create(Administracao.PastaRequisicao(xTpComunicacao) + "//intpos.001"))
                    {
                        fileStream.Write(Encoding.UTF8.GetBytes(xArquivo.ToString()), 0, Encoding.UTF8.GetBytes(xArquivo.ToString()).Length);
                    }
                    xRet = true;
                }
                catch
                {
                    xRet = false;
                }
                finally
                {
                    _readWriteLock.ExitWriteLock();
                }


                // A failed write clears the reply files again and returns false with the manager
                // hint text, while xRetNumero stays 0.
                if (xRet == false)
                {
                    DeletarArquivosRetorno(xTpComunicacao);
                    xRetTexto = "Envio não concluído. Verifique se o aplicativo gerenciador de TEF está Iniciado.";
                    return xRet;
                }

                //Busca Resposta
                for (int i = 0; i < 8; i++)
                {
                    // First phase: read the status file without deleting it, eight tries 500 ms
                    // apart, about 4 s in total. Finding the file means the manager took the
                    // request. If all eight tries fail, the sale ends with the "Retorno não
                    // identificado" text.
                    xRet = Registro_RetornaVenda(xTpComunicacao, xIdTef, ResultadoComunicacao.tpComunicacao.Venda, Modelos.StatusTransacao.Aberta, xIdentificador, out xRetorno, true, false);
                    if (xRet == true)
                    {
                        break;
                    }
                    else
                    {
                        Thread.Sleep(500);
                    }
                }

                bool _xRes;
                if (xRet == true)
                {
                    while (true)
                    {
                        // Second phase: read the response file with no time limit and leave the
                        // files in place. The confirm or undo call that follows deletes them
                        // before writing its own request.
                        xRet = Registro_RetornaVenda(xTpComunicacao, xIdTef, ResultadoComunicacao.tpComunicacao.Venda, Modelos.StatusTransacao.Aberta, xIdentificador, out xRetorno, false, false);
                        if (xRet == true)
                        {
                            //Salva Retorno Banco de Dados
                            _xRes = Registro_Salvar(xIdTef, xRetorno, true);
                            break;
                        }
                        Thread.Sleep(250);
                    }
                }
                else
                {
                    DeletarArquivosRetorno(xTpComunicacao);
                    xRetTexto = "Retorno não identificado. Verifique se o aplicativo gerenciador de TEF está Iniciado.";
                    return false;
                }

                xRetTexto = xRetorno?._030_MsgOp;
                // A status other than "0", a requested cancel or a failed save sends NCN.
                // Otherwise CNF is sent and true is returned.
                if ((xRetorno._009_Status != "0" | xCancelarOperacao) | _xRes == false)
                {
                    //Transação não aprovada. Desfazer a transação
                    Registro_CancelaTransacao(xTpComunicacao, xRetorno.IdTef, ResultadoComunicacao.tpComunicacao.Venda, xRetorno);
                    return false;
                }
                else
                {
                    Registro_ConfirmaTransacao(xTpComunicacao, xRetorno.IdTef, ResultadoComunicacao.tpComunicacao.Venda, xRetorno);
                    return true;
                }
            }
            catch (Exception ex)
            {
                xRetTexto = "Ocorreu um erro inesperado ao realizar a transação: " + ex.Message;
                xRetNumero = 1;
                return false;
            }

        }
        /// <summary>
        /// Reverses a stored sale. It loads the saved reply by xIdTef and sends a CNC request built
        /// from that reply's identifier, amount, network, NSU, authorization, installments and date
        /// and time fields. The reply is stored under a new Guid. The two-phase wait matches the
        /// type 1 sale, except that the second phase deletes the reply files after reading them.
        /// </summary>
        public static bool Registro_CancelaVenda(int xIntTpComunicacao, Guid? xIdTef, out ResultadoComunicacao xRetorno, out int xRetNumero, out string xRetTexto)
        {
            bool xRet = false;
            xRetorno = null;
            xRetNumero = 0;
            xRetTexto = "Cancelamento efetuado com sucesso.";

            //Busca dados da venda a ser cancelada
            ResultadoComunicacao xTran = Registro_LocalizarID(xIdTef);
            // The method ends here when no row matches, and also when Registro_LocalizarID
            // swallowed a database or XML error.
            if (xTran == null)
            {
                xRetTexto = "A transação informada não foi encontrada.";
                return false;
            }

            TpComunicacao xTpComunicacao = TorleRix.Util.Converte.CEnum<TpComunicacao>(xIntTpComunicacao);

            //Apaga Retorno
            DeletarArquivosRetorno(xTpComunicacao);

            //Verifica se aplicativo cliente foi inicializado.
            if (xTpComunicacao == TpComunicacao.PayGo && Process.GetProcessesByName("PGCliW32").Any() == false)
            {
                xRetNumero = 1;
                xRetTexto = "Aplicativo client não inicializado.";
                return false;
            }

            try
            {
                //Monta o Arquivo de Texto
                StringBuilder xArquivo = new StringBuilder();
                xArquivo.AppendLine("000-000 = CNC");
                xArquivo.AppendLine("001-000 = " + xTran._001_Identificacao);
                // The stored amount is sent as kept from the original reply, not reformatted like
                // the sale total.
                xArquivo.AppendLine("003-000 = " + xTran._003_vTotal.ToString());
                xArquivo.AppendLine("004-000 = 0");
                xArquivo.AppendLine("010-000 = " + xTran._010_Rede);
                xArquivo.AppendLine("012-000 = " + xTran._012_NSU);
                xArquivo.AppendLine("013-000 = " + xTran._013_CodAut);
                xArquivo.AppendLine("018-000 = " + xTran._018_qParc.ToString());
                xArquivo.AppendLine("022-000 = " + xTran._022_dComp);
                xArquivo.AppendLine("023-000 = " + xTran._023_hComp);
                xArquivo.AppendLine("706-000 = 4");
                xArquivo.AppendLine("716-000 = EMPRESA EXEMPLO AUTOMACAO COMERCIAL");
                xArquivo.AppendLine("730-000 = 51");
                xArquivo.AppendLine("733-000 = " + Administracao.VersaoInterface);
                xArquivo.AppendLine("735-000 = " + Administracao.AutomacaoCertificada);
                xArquivo.AppendLine("736-000 = " + Administracao.VersaoAutomacao);
                xArquivo.AppendLine("738-000 = " + Administracao.RegistroCertificacao);
                xArquivo.AppendLine("999-999 = 0");

                try
                {
                    _readWriteLock.EnterWriteLock();
                    using (FileStream fileStream = File.Create(Administracao.PastaRequisicao(xTpComunicacao) + "//intpos.001"))
                    {
                        fileStream.Write(Encoding.UTF8.GetBytes(xArquivo.ToString()), 0, Encoding.UTF8.GetBytes(xArquivo.ToString()).Length);
                    }
                    xRet = true;
                }
                catch
                {
                    xRet = false;
                }
                finally
                {
                    _readWriteLock.ExitWriteLock();
                }

                if (xRet == false)
                {
                    return xRet;
                }

                // The cancellation gets its own id and its own row. This method does not update
                // the original sale's row.
                Guid xIdTransacao = Guid.NewGuid();

                //Busca Resposta
                for (int i = 0; i < 8; i++)
                {
                    xRet = Registro_RetornaVenda(xTpComunicacao, xIdTransacao, ResultadoComunicacao.tpComunicacao.Cancelamento, Modelos.StatusTransacao.Aberta, xTran._001_Identificacao, out xRetorno, true, false);
                    if (xRet == true)
                    {
                        break;
                    }
                    else
                    {
                        Thread.Sleep(500);
                    }
                }

                if (xRet == true)
                {
                    while (true)
                    {
                        xRet = Registro_RetornaVenda(xTpComunicacao, xIdTransacao, ResultadoComunicacao.tpComunicacao.Cancelamento, Modelos.StatusTransacao.Aberta, xTran._001_Identificacao, out xRetorno, false, true);
                        if (xRet == true)
                        {
                            break;
                        }
                        Thread.Sleep(500);
                    }
                }
                else
                {
                    DeletarArquivosRetorno(xTpComunicacao);
                    xRetTexto = "Retorno não identificado. Verifique se o aplicativo gerenciador de TEF está Iniciado.";
                    return false;
                }

                //Salva Retorno Banco de Dados
                bool xRes = Registro_Salvar(xIdTransacao, xRetorno, true);

                // The reply was saved as a new row before this decision. xRetorno.IdTef now equals
                // xIdTransacao, which the confirm or undo call uses to update that same row.
                xRetTexto = xRetorno._030_MsgOp;
                if (xRetorno._009_Status != "0" | xRes == false)
                {
                    //Transação não aprovada. Desfazer a transação
                    Registro_CancelaTransacao(xTpComunicacao, xRetorno.IdTef, ResultadoComunicacao.tpComunicacao.Cancelamento, xRetorno);
                    return false;
                }
                else
                {
                    // CNF is sent for type 1, or when _729_statusConf is 2. Otherwise no CNF is
                    // sent, but the row is still rewritten with status Confirmada through an
                    // update (xInsert false).
                    if (xTpComunicacao == TpComunicacao.Linx || xRetorno._729_statusConf == 2)
                    {
                        Registro_ConfirmaTransacao(xTpComunicacao, xRetorno.IdTef, ResultadoComunicacao.tpComunicacao.Cancelamento, xRetorno);
                        return true;
                    }
                    else
                    {
                        xRetorno.IndStatusComunicacao = Modelos.StatusTransacao.Confirmada;
                        Registro_Salvar(xIdTransacao, xRetorno, false);
                        return xRet;
                    }
                }
            }
            catch (Exception ex)
            {
                xRetTexto = "Ocorreu um erro inesperado ao efetuar o estorno da transação: " + ex.Message;
                xRetNumero = 1;
                return false;
            }
        }
        /// <summary>
        /// Runs an ADM request, optionally for one network, with 706-000 fixed at 31. It waits in
        /// two phases like the other flows, but the second phase sleeps 500 ms before each read and
        /// deletes the reply files. xForcarErro sends an approved reply down the undo path.
        /// </summary>
        public static bool Registro_OperacaoAdministrativa(int xIntTpComunicacao, string xIdentificador, Rede xTpRede, out ResultadoComunicacao xRetorno, out int xRetNumero, out string xRetTexto, bool xForcarErro = false)
        {
            bool xRet = false;
            xRetorno = null;
            xRetNumero = 0;
            xRetTexto = "Operação efetuada com sucesso.";

            TpComunicacao xTpComunicacao = TorleRix.Util.Converte.CEnum<TpComunicacao>(xIntTpComunicacao);

            //Apaga Retorno
            DeletarArquivosRetorno(xTpComunicacao);

            //Verifica se aplicativo cliente foi inicializado.
            if (xTpComunicacao == TpComunicacao.PayGo && Process.GetProcessesByName("PGCliW32").Any() == false)
            {
                xRetNumero = 1;
                xRetTexto = "Aplicativo client não foi inicializado.";
                return false;
            }

            try
            {
                //Monta o Arquivo de Texto
                StringBuilder xArquivo = new StringBuilder();
                xArquivo.AppendLine("000-000 = ADM");
                xArquivo.AppendLine("001-000 = " + xIdentificador);
                if (xTpRede != Rede.NÃOINFORMADO)
                {
                    xArquivo.AppendLine("010-000 = " + xTpRede.ToString());
                }
                xArquivo.AppendLine("706-000 = 31");
                xArquivo.AppendLine("716-000 = EMPRESA EXEMPLO AUTOMACAO COMERCIAL");                
                xArquivo.AppendLine("733-000 = " + Administracao.VersaoInterface);
                xArquivo.AppendLine("735-000 = " + Administracao.AutomacaoCertificada);
                xArquivo.AppendLine("736-000 = " + Administracao.VersaoAutomacao);
                xArquivo.AppendLine("738-000 = " + Administracao.RegistroCertificacao);
                xArquivo.AppendLine("999-999 = 0");
                try
                {
                    _readWriteLock.EnterWriteLock();
                    using (FileStream fileStream = File.Create(Administracao.PastaRequisicao(xTpComunicacao) + "//intpos.001"))
                    {
                        fileStream.Write(Encoding.UTF8.GetBytes(xArquivo.ToString()), 0, Encoding.UTF8.GetBytes(xArquivo.ToString()).Length);
                    }
                    xRet = true;
                }
                catch
                {
                    xRet = false;
                }
                finally
                {
                    _readWriteLock.ExitWriteLock();
                }

                if (xRet == false)
                {
                    return xRet;
                }

                // No id is passed, so Registro_Salvar inserts a row under a new Guid when its
                // lookup finds none. It then writes that Guid into xRetorno.IdTef.
                Guid? xIdTransacao = null;

                //Busca Resposta
                for (int i = 0; i < 8; i++)
                {
                    xRet = Registro_RetornaVenda(xTpComunicacao, xIdTransacao, ResultadoComunicacao.tpComunicacao.Administrativo, Modelos.StatusTransacao.Aberta, xIdentificador, out xRetorno, true, false);
                    if (xRet == true)
                    {
                        break;
                    }
                    else
                    {
                        Thread.Sleep(500);
                    }
                }

                if (xRet == true)
                {
                    do
                    {
                        Thread.Sleep(500);
                        xRet = Registro_RetornaVenda(xTpComunicacao, xIdTransacao, ResultadoComunicacao.tpComunicacao.Administrativo, Modelos.StatusTransacao.Aberta, xIdentificador, out xRetorno);
                    } while (xRet == false);
                }
                else
                {
                    DeletarArquivosRetorno(xTpComunicacao);
                    xRetTexto = "Retorno não identificado. Verifique se o aplicativo gerenciador de TEF está Iniciado.";
                    return false;
                }

                //Salva Retorno Banco de Dados
                bool xRes = Registro_Salvar(xIdTransacao, xRetorno, false);

                xRetTexto = xRetorno._030_MsgOp;
                // A status other than "0", a failed save or xForcarErro sends NCN and returns
                // false.
                if ((xRetorno._009_Status != "0" | xRes == false) | xForcarErro)
                {
                    //Transação não aprovada. Desfazer a transação
                    Registro_CancelaTransacao(xTpComunicacao, xRetorno.IdTef, ResultadoComunicacao.tpComunicacao.Venda, xRetorno);
                    return false;
                }
                else
                {
                    // CNF is sent for type 1, or when _729_statusConf is 2. Otherwise true is
                    // returned and nothing is confirmed.
                    if (xTpComunicacao == TpComunicacao.Linx || xRetorno._729_statusConf == 2)
                    {
                        Registro_ConfirmaTransacao(xTpComunicacao, xRetorno.IdTef, ResultadoComunicacao.tpComunicacao.Cancelamento, xRetorno);
                        return true;
                    }
                    else
                    {
                        return xRet;
                    }
                }
            }
            catch
            {
                // Any exception returns false with xRetNumero 1. The exception message is not
                // included in the text.
                xRetTexto = "Ocorreu um erro inesperado ao realizar a transação: ";
                xRetNumero = 1;
                return false;
            }
        }
        //Retorna código Rede Autorizadora SAT
        public static int Retorna_RedeAutorizadoraSAT(int xTpRede)
        {
            // Maps five Rede members to numeric codes, in switch order 12, 25, 34, 23 and 32.
            // Every other member yields 999: for example, Rede value 0 gives 12, while value 3,
            // which has no case, gives 999.
            int xRes = 0;
            Rede xRede = TorleRix.Util.Converte.CEnum<Rede>(xTpRede);
            switch (xRede)
            {
                case Rede.VISANET:
                    xRes = 12;
                    break;
                case Rede.REDECARD:
                    xRes = 25;
                    break;
                case Rede.TRIBANCO:
                    xRes = 34;
                    break;
                case Rede.POLICARD:
                    xRes = 23;
                    break;
                case Rede.TKTCAR:
                    xRes = 32;
                    break;
                default:
                    xRes = 999;
                    break;
            }
            return xRes;
        }
        //Retorna Rede Cartão SAT
        public static Rede Retorna_RedeAutorizadoraTEF(int xTpRede)
        {
            // Inverse of Retorna_RedeAutorizadoraSAT for the same five codes. Anything else,
            // including 999, returns NÃOINFORMADO, so only those five networks survive a round
            // trip.
            switch (xTpRede)
            {
                case 12:
                    return Rede.VISANET;
                case 25:
                    return Rede.REDECARD;
                case 34:
                    return Rede.TRIBANCO;
                case 23:
                    return Rede.POLICARD;
                case 32:
                    return Rede.TKTCAR;
                default:
                    return Rede.NÃOINFORMADO;
            }
        }
        /// <summary>
        /// Cleans up unfinished work. A response file left in the response folder is parsed as a
        /// sale and undone with NCN. Then every stored row with tef_indStatus 0 is deserialized and
        /// undone. All errors are swallowed, per row and overall, so one bad row does not stop the
        /// others and the caller never sees a failure.
        /// </summary>
        public static void Registro_CorrigirPendencias(int xIntTpComunicacao)
        {
            try
            {
                TpComunicacao xTpComunicacao = TorleRix.Util.Converte.CEnum<TpComunicacao>(xIntTpComunicacao);

                ResultadoComunicacao xResPendente;
                // The leftover reply gets a fresh Guid and a ten-digit identifier made from the
                // current day, month, hour, minute and second. The file is deleted once read.
                if (Registro_RetornaVendaPendente(xTpComunicacao, out xResPendente))
                {
                    Registro_CancelaTransacao(xTpComunicacao, xResPendente.IdTef, xResPendente.TpComunicacao, xResPendente);
                }

                Dados.dbTefDataContext LinqTef = new Dados.dbTefDataContext(StringConexao);
                // The query runs when it is enumerated below. Each NCN call blocks until it is
                // answered or 1000 polls have passed, so many pending rows make this slow.
                var xListTef = from tb in LinqTef.tbTefDados where tb.tef_indStatus == 0 select tb;
                if (xListTef != null)
                {
                    foreach (var xz in xListTef)
                    {
                        try
                        {
                            ResultadoComunicacao xRes = Registro_ConverterXML(xz.tef_xml.ToString(SaveOptions.DisableFormatting));
                            Registro_CancelaTransacao(xTpComunicacao, xRes.IdTef, xRes.TpComunicacao, xRes);
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Applies to type 0 only. A true result means only that a response file appeared; its
        /// content is discarded.
        /// </summary>
        internal static bool Registro_IniciaHomologacao(string xIdentificador)
        {
            bool xRet = false;

            //Apaga Retorno caso exista
            DeletarArquivosRetorno(TpComunicacao.PayGo);
            try
            {
                //Monta o Arquivo de Texto
                StringBuilder xArquivo = new StringBuilder();
                xArquivo.AppendLine("000-000 = ADM");                
                xArquivo.AppendLine("001-000 = " + xIdentificador.ToString());
                xArquivo.AppendLine("706-000 = 1"); // Operação de inicio de homologacao
                xArquivo.AppendLine("716-000 = EMPRESA EXEMPLO AUTOMACAO COMERCIAL");
                xArquivo.AppendLine("733-000 = " + Administracao.VersaoInterface);
                xArquivo.AppendLine("738-000 = " + Administracao.RegistroCertificacao);
                xArquivo.AppendLine("999-999 = 0");
                
                xRet = TorleRix.Util.Log.CriarArquivoTexto(Administracao.PastaRequisicao(TpComunicacao.PayGo), @"intpos.001", xArquivo.ToString(), @"intpos.temp");
                if (xRet == false)
                {
                    return xRet;
                }

                //Aguarda 1 segundo para enviar a requisição de status
                Thread.Sleep(1000);

                //Aguarda até 40 segundos pela resposta
                int xCont = 0;
                // The loop runs while xCont is 0 to 80, so it makes up to 81 checks 500 ms apart,
                // about 40.5 s after the first second's pause.
                while (xCont <= 80)
                {
                    Thread.Sleep(500);
                    xCont++;
                    xRet = Registro_RetornaInicioHomologacao();
                    if (xRet == true)
                    {
                        break;
                    }
                }

                return xRet;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Removes the response and status files for the type. Each deletion has its own try, so a
        /// failure on the first does not prevent the second. Callers run this before each request
        /// so that a reply left from an earlier request is not read as the answer to the new one.
        /// </summary>
        private static void DeletarArquivosRetorno(TpComunicacao xTpComunicacao)
        {
            try
            {
                if (File.Exists(xArquivo(xTpComunicacao)))
                {
                    File.Delete(xArquivo(xTpComunicacao));
                }
            }
            catch { }
            try
            {
                if (File.Exists(xArqStatus(xTpComunicacao)))
                {
                    File.Delete(xArqStatus(xTpComunicacao));
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns false with empty content when the file is missing or reading throws, for example
        /// on a sharing violation. Otherwise it returns the whole text.
        /// </summary>
        private static bool LerArquivoTexto(string xArquivo, out string xConteudo)
        {
            xConteudo = string.Empty;
            try
            {
                if (File.Exists(xArquivo) == false)
                {
                    return false;
                }
                using (StreamReader sr = new StreamReader(xArquivo))
                {
                    xConteudo = sr.ReadToEnd();
                    sr.Close();
                    sr.Dispose();
                    if (xConteudo == null)
                    {
                        return false;
                    }

                    return true;
                }
            }
            catch
            {
                xConteudo = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Only checks that the response file could be read, then deletes both reply files. The
        /// content is not parsed.
        /// </summary>
        private static bool Registro_RetornaInicioHomologacao()
        {
            try
            {
                string xBuffer = string.Empty;
                bool xRet = LerArquivoTexto(xArquivo(TpComunicacao.PayGo), out xBuffer);
                DeletarArquivosRetorno(TpComunicacao.PayGo);

                return xRet;
            }
            catch (Exception ex)
            {
                TorleRix.Util.Log.SalvarLogDia("ERRO (RetSituacao) : " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Reads the status file when xLerStatus is set, otherwise the response file. On success it
        /// wraps the text in a ResultadoComunicacao carrying the given id, operation type, status
        /// and identifier. xDeletarRetorno, true by default, removes both files after a successful
        /// read. A missing or unreadable file returns false and deletes nothing, so the callers
        /// keep polling. Errors while building the result go to the day log and also return false.
        /// </summary>
        private static bool Registro_RetornaVenda(TpComunicacao xTpCom, Guid? xIdTef, ResultadoComunicacao.tpComunicacao xTpComunicacao, Modelos.StatusTransacao xIndStatusComunicacao, string xIdentificador, out ResultadoComunicacao xRetorno, bool xLerStatus = false, bool xDeletarRetorno = true)
        {
            bool xRet = false;
            xRetorno = null;
            try
            {
                string xBuffer = string.Empty;
                xRet = LerArquivoTexto(xLerStatus ? xArqStatus(xTpCom) : xArquivo(xTpCom), out xBuffer);
                if (xRet == false)
                {
                    return false;
                }

                ResultadoComunicacao xRes = new ResultadoComunicacao(xIdTef, xTpComunicacao, xIndStatusComunicacao, xIdentificador, xBuffer);
                xRetorno = xRes;

                if (xDeletarRetorno)
                    DeletarArquivosRetorno(xTpCom);

                return xRet;
            }
            catch (Exception ex)
            {
                TorleRix.Util.Log.SalvarLogDia("ERRO (RetSituacao) : " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Works like Registro_RetornaVenda on the response file, but uses a new Guid, the Venda
        /// type, the Aberta status and a time-based identifier. Only Registro_CorrigirPendencias
        /// calls it.
        /// </summary>
        private static bool Registro_RetornaVendaPendente(TpComunicacao xTpCom, out ResultadoComunicacao xRetorno)
        {
            bool xRet = false;
            xRetorno = null;
            try
            {
                string xBuffer = string.Empty;
                xRet = LerArquivoTexto(xArquivo(xTpCom), out xBuffer);
                if (xRet == false)
                {
                    return false;
                }

                ResultadoComunicacao xRes = new ResultadoComunicacao(Guid.NewGuid(), ResultadoComunicacao.tpComunicacao.Venda, Modelos.StatusTransacao.Aberta, DateTime.Now.ToString("ddMMHHmmss"), xBuffer);
                xRetorno = xRes;
                DeletarArquivosRetorno(xTpCom);

                return xRet;
            }
            catch (Exception ex)
            {
                TorleRix.Util.Log.SalvarLogDia("ERRO (RetSituacao) : " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Sends CNF with the identifier, the network, the NSU when present, and the control code
        /// from xTransacao. It then polls the status file up to 1000 times, deleting the reply
        /// files on success. When an answer arrives, xTransacao is marked Confirmada with the given
        /// operation type, and the row for xIdTef is updated, or inserted if none exists. A timeout
        /// returns false and leaves the row as it was.
        /// </summary>
        private static bool Registro_ConfirmaTransacao(TpComunicacao xTpCom, Guid? xIdTef, ResultadoComunicacao.tpComunicacao xTpComunicacao, ResultadoComunicacao xTransacao)
        {
            bool xRes = false;
            ResultadoComunicacao xResRet = null;

            //Apaga Retorno caso exista
            DeletarArquivosRetorno(xTpCom);


            try
            {
                //Monta o Arquivo de Texto
                StringBuilder xArquivo = new StringBuilder();
                xArquivo.AppendLine("000-000 = CNF");
                xArquivo.AppendLine("001-000 = " + xTransacao._001_Identificacao);
                xArquivo.AppendLine("010-000 = " + xTransacao._010_Rede);
                if (string.IsNullOrWhiteSpace(xTransacao._012_NSU) == false)
                {
                    xArquivo.AppendLine("012-000 = " + xTransacao._012_NSU);
                }
                xArquivo.AppendLine("027-000 = " + xTransacao._027_codControle);
                if (xTpCom == TpComunicacao.PayGo)
                {
                    xArquivo.AppendLine("733-000 = " + Administracao.VersaoInterface);
                    xArquivo.AppendLine("738-000 = " + Administracao.RegistroCertificacao);
                }
                xArquivo.AppendLine("999-999 = 0");

                try
                {
                    _readWriteLock.EnterWriteLock();
                    using (FileStream fileStream = File.Create(Administracao.PastaRequisicao(xTpCom) + "//intpos.001"))
                    {
                        fileStream.Write(Encoding.UTF8.GetBytes(xArquivo.ToString()), 0, Encoding.UTF8.GetBytes(xArquivo.ToString()).Length);
                    }
                    xRes = true;
                }
                catch
                {
                    xRes = false;
                }
                finally
                {
                    _readWriteLock.ExitWriteLock();
                }

                if (xRes == false)
                {
                    return xRes;
                }

                // The sleep comes before each read, so the first check is 500 ms after the write
                // and 1000 checks take about 500 s.
                for (int i = 0; i < 1000; i++)
                {
                    Thread.Sleep(500);

                    //Verifica Resposta
                    xRes = Registro_RetornaVenda(xTpCom, xIdTef, xTpComunicacao, Modelos.StatusTransacao.Confirmada, xTransacao._001_Identificacao, out xResRet, true, true);
                    if (xRes == true)
                        break;
                }

                if (xRes)
                {
                    xTransacao.TpComunicacao = xTpComunicacao;
                    xTransacao.IndStatusComunicacao = Modelos.StatusTransacao.Confirmada;

                    Registro_Salvar(xIdTef, xTransacao, false);
                }

                return xRes;
            }
            catch (Exception erro)
            {
                // Exceptions are rethrown. Every caller in this class catches them in its own
                // handler.
                throw erro;
            }
        }
        /// <summary>
        /// Mirror of Registro_ConfirmaTransacao, using an NCN request and the Estornada status. A
        /// timeout also returns false and leaves the row unchanged.
        /// </summary>
        private static bool Registro_CancelaTransacao(TpComunicacao xTpCom, Guid? xIdTef, ResultadoComunicacao.tpComunicacao xTpComunicacao, ResultadoComunicacao xTransacao)
        {
            bool xRes = false;
            ResultadoComunicacao xResRet = null;

            //Apaga Retorno caso exista
            DeletarArquivosRetorno(xTpCom);


            try
            {
                //Monta o Arquivo de Texto
                StringBuilder xArquivo = new StringBuilder();
                xArquivo.AppendLine("000-000 = NCN");
                xArquivo.AppendLine("001-000 = " + xTransacao._001_Identificacao);
                xArquivo.AppendLine("010-000 = " + xTransacao._010_Rede);
                if (string.IsNullOrWhiteSpace(xTransacao._012_NSU) == false)
                {
                    xArquivo.AppendLine("012-000 = " + xTransacao._012_NSU);
                }
                xArquivo.AppendLine("027-000 = " + xTransacao._027_codControle);
                if (xTpCom == TpComunicacao.PayGo)
                {
                    xArquivo.AppendLine("733-000 = " + Administracao.VersaoInterface);
                    xArquivo.AppendLine("738-000 = " + Administracao.RegistroCertificacao);
                }
                xArquivo.AppendLine("999-999 = 0");

                try
                {
                    _readWriteLock.EnterWriteLock();
                    using (FileStream fileStream = File.Create(Administracao.PastaRequisicao(xTpCom) + "//intpos.001"))
                    {
                        fileStream.Write(Encoding.UTF8.GetBytes(xArquivo.ToString()), 0, Encoding.UTF8.GetBytes(xArquivo.ToString()).Length);
                    }
                    xRes = true;
                }
                catch
                {
                    xRes = false;
                }
                finally
                {
                    _readWriteLock.ExitWriteLock();
                }

                if (xRes == false)
                {
                    return xRes;
                }

                for (int i = 0; i < 1000; i++)
                {
                    // The first check here runs right after the write, and the 500 ms sleep
                    // follows each miss, so up to 1000 checks still take about 500 s.
                    xRes = Registro_RetornaVenda(xTpCom, xIdTef, xTpComunicacao, Modelos.StatusTransacao.Estornada, xTransacao._001_Identificacao, out xResRet, true, true);
                    if (xRes == true)
                        break;

                    Thread.Sleep(500);
                }

                if (xRes)
                {
                    xTransacao.TpComunicacao = xTpComunicacao;
                    xTransacao.IndStatusComunicacao = Modelos.StatusTransacao.Estornada;

                    Registro_Salvar(xIdTef, xTransacao, false);
                }


                return xRes;
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Stores a reply as XML in tbTefDados. When xInsert is true, a new row is always added.
        /// Otherwise the row whose tef_idTef equals xIdTef is updated, or a new row is added when
        /// none matches. A new row without an id gets a fresh Guid. Any error, including a failed
        /// connection or serialization, returns false.
        /// </summary>
        private static bool Registro_Salvar(Guid? xIdTef, ResultadoComunicacao xResultadoComunicacao, bool xInsert)
        {
            try
            {
                bool xRetInsert = false;
                string xxml;

                Dados.dbTefDataContext LinqTef = new Dados.dbTefDataContext(StringConexao);
                Dados.tbTefDado xBDTef = LinqTef.tbTefDados.Where(tb => tb.tef_idTef == xIdTef).FirstOrDefault();

                if (xBDTef == null | xInsert == true)
                {
                    xRetInsert = true;
                    xBDTef = new Dados.tbTefDado();
                    xIdTef = xIdTef ?? Guid.NewGuid();
                }

                XmlSerializer serializer = new XmlSerializer(typeof(ResultadoComunicacao));
                // IdTef is set before serialization so that the stored XML carries the row's id,
                // and the caller's object keeps that id for later confirm or undo calls.
                xResultadoComunicacao.IdTef = xIdTef;

                using (StringWriter textWriter = new StringWriter())
                {
                    using (System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(textWriter))
                    {
                        serializer.Serialize(xmlWriter, xResultadoComunicacao);
                        xxml = textWriter.ToString();
                    }
                }

                xBDTef.tef_idTef = xIdTef.Value;
                xBDTef.tef_tid = xResultadoComunicacao._001_Identificacao;
                // tef_indStatus holds the numeric value of IndStatusComunicacao, which is the
                // field Registro_CorrigirPendencias filters on.
                xBDTef.tef_indStatus = (int)xResultadoComunicacao.IndStatusComunicacao;
                xBDTef.tef_xml = XElement.Parse(xxml);
                xBDTef.sys_dUpdate = DateTime.Now;

                if (xRetInsert)
                {
                    // The insert time is set only for new rows. Updates change only sys_dUpdate.
                    xBDTef.sys_dInsert = DateTime.Now;
                    LinqTef.tbTefDados.InsertOnSubmit(xBDTef);
                }
                LinqTef.SubmitChanges();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Loads a stored reply by id and deserializes its XML. It returns null when no row
        /// matches, or when the database or the deserialization throws.
        /// </summary>
        private static ResultadoComunicacao Registro_LocalizarID(Guid? xIdTef)
        {
            try
            {
                Dados.dbTefDataContext LinqTef = new Dados.dbTefDataContext(StringConexao);
                Dados.tbTefDado xBDTef = LinqTef.tbTefDados.Where(tb => tb.tef_idTef == xIdTef).FirstOrDefault();
                if (xBDTef == null)
                {
                    return null;
                }

                ResultadoComunicacao xResultadoComunicacao = Registro_ConverterXML(xBDTef.tef_xml.ToString(SaveOptions.DisableFormatting));

                return xResultadoComunicacao;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Turns the XML written by Registro_Salvar back into a ResultadoComunicacao. Exceptions
        /// are not caught here, so Registro_LocalizarID and Registro_CorrigirPendencias handle
        /// them.
        /// </summary>
        private static ResultadoComunicacao Registro_ConverterXML(string xXml)
        {
            ResultadoComunicacao xRetorno = null;

            var xmlSerializer = new XmlSerializer(typeof(ResultadoComunicacao));
            using (TextReader sr = new StringReader(xXml))
            {
                using (var xmlReader = System.Xml.XmlReader.Create(sr))
                {
                    xRetorno = (ResultadoComunicacao)xmlSerializer.Deserialize(xmlReader);
                }
            }

            return xRetorno;
        }
    }
}
