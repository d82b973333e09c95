/*
 * Handles consumer fiscal receipts. It loads the rejection codes that allow contingency, records
 * status changes of a movement, prints receipt copies from the stored XML, checks number ranges,
 * and runs a background contingency queue that retransmits authorizations and cancellations.
 * GerarDanfeNFCe and ChecaIntervaloNF report through the inherited RetNumero/RetTexto pair, with 1
 * meaning failure and the text giving the reason. The nested Contingencia class decides at
 * construction whether contingency is allowed and then starts a worker thread. Callers queue
 * movement ids through Registro_IniciarContengencia or Registro_AdicionarEmissaoManual, and the
 * worker drains that shared list under a lock, topping it up from a database sweep at most every
 * 25 minutes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Xml.Linq;

namespace JalviVan.Fit.Classe.code
{
    /// <summary>
    /// Inherits StringConexao, Id_Master, Id_LojaMaster, RetNumero and RetTexto from
    /// clPropriedades. The methods here read these as their input and write the last two as their
    /// result.
    /// </summary>
    public class clNFe : TorleRix.Util.clPropriedades
    {
        /// <summary>
        /// Hard-coded fallback list of rejection codes, used only when the database function cannot
        /// supply one. A new array is built on every read, so callers may modify what they receive.
        /// </summary>
        private int[] CStatusRejeicoesNFCe
        {
            get
            {
                return new int[] { 106,108,109,114,201,202,205,206,207,208,209,210,211,212,213,214,215,216,217,218,219,
                        220,222,223,224,225,226,227,229,230,231,236,237,238,239,240,241,242,243,244,245,246,
                        247,248,249,250,252,253,256,257,258,259,260,261,262,263,264,265,270,271,272,273,274,
                        275,276,277,278,279,280,281,282,283,284,285,286,287,288,289,290,291,292,293,294,295,
                        296,297,298,299,302,306,307,315,323,324,325,326,329,330,331,332,332,333,334,335,336,
                        337,337,338,339,340,341,342,343,345,346,348,349,350,355,356,357,358,364,365,366,367,
                        368,369,370,372,373,374,377,378,380,381,382,383,384,386,389,390,391,392,394,395,396,
                        397,398,399,400,401,402,403,404,405,406,407,408,409,410,411,416,417,418,420,434,435,
                        436,438,441,442,446,450,451,452,453,454,461,462,463,464,465,466,467,468,471,476,477,
                        478,479,480,481,482,483,484,486,487,488,489,490,491,492,493,494,496,501,502,503,504,
                        505,506,507,508,509,510,511,512,513,514,515,516,517,518,519,520,521,522,523,525,526,
                        527,528,529,530,531,531,536,537,538,540,541,542,543,544,545,546,547,548,549,550,551,
                        552,553,554,555,556,557,558,559,560,561,562,563,564,565,567,568,569,570,571,572,574,
                        575,576,577,578,579,580,587,588,589,590,591,592,593,594,595,596,597,598,599,600,601,
                        602,603,604,605,606,607,608,609,610,611,612,613,614,615,616,617,618,619,620,621,622,
                        623,627,629,630,634,635,650,651,653,654,655,656,657,658,660,661,662,685,690,691,702,
                        703,704,705,706,707,708,709,712,714,715,716,717,718,721,722,723,725,729,730,731,732,
                        733,734,735,736,737,738,739,740,741,742,743,745,746,749,750,751,752,753,754,755,756,
                        757,758,759,760,761,762,763,764,765,766,767,768,769,770,771,774,775,776,777,778,779,
                        780,781,782,783,784,785,786,787,788,789,790,791,793,794,795,798,799,800,805,806,807,
                        812,813,814,854,855,856,857,865,866,869,870,874,875,877,878,879,880,882,883,884,885,
                        886,887,888,889,890,891,892,893,894,895,896,897,898,899,903,906,927,928,930,931,610,
                        700,723,744,747,767,768,769,907,908,909,958,959,960,961,962,963,964,965,966,967,968,969 };
            }
        }
        /// <summary>
        /// Retorna os status de rejeição da NFCe
        /// </summary>
        /// <returns>Lista com os códigos de status de rejeição</returns>
        public List<int> Registro_CarregarRejeicoesContigencia()
        {
            // Starts empty, so the fallback below can tell a database result with no rows apart
            // from a loaded list.
            List<int> rejeicoes = new List<int>();
            try
            {
                using (linq.dbPDVDataContext db = new linq.dbPDVDataContext(this.StringConexao))
                {
                    // The database function returns nullable codes. These are converted to int
                    // after AsEnumerable, so the conversion runs in memory rather than being
                    // translated into SQL.
                    rejeicoes = db.fn_retRejeicoesContigenciaNFCe().Select(rej => rej.codRejeicao).AsEnumerable().Select(rej => TorleRix.Util.Converte.ToInt(rej.Value)).ToList();
                }
            }
            catch //Rejeições manuais
            {
                // Any failure while querying, including a connection failure, falls back to the
                // fixed list instead of propagating.
                rejeicoes.AddRange(CStatusRejeicoesNFCe);
            }

            // Also covers a successful query that returned no rows. If the catch above already
            // filled the list, Count is positive here and the fallback is not added a second time.
            if (rejeicoes == null || rejeicoes.Count() <= 0)
            { rejeicoes.AddRange(CStatusRejeicoesNFCe); }

            return rejeicoes;

        }
        /// <summary>
        /// Método para salvar o status do envio do documento fiscal.
        /// </summary>
        public static bool MudarStatus(clNFe.tpStatusNFCe tpStatus, string xStringConexao, int xId_Master, int xId_LojaMaster, Guid? xIdMov, string xNRef, string xArq, int xRetNumero, string xRetTexto, out string xRet)
        {
            // Writes one status row for a movement through Movimentacao_Status.Registro_Salvar. It
            // returns true with an empty message on success, and false with the save error or the
            // exception text otherwise.
            clMovimentacao.Movimentacao_Status Mov_Status;
            try
            {
                Mov_Status = new clMovimentacao.Movimentacao_Status();

                Mov_Status.StringConexao = xStringConexao;
                Mov_Status.Id_Master = xId_Master;
                Mov_Status.Id_LojaMaster = xId_LojaMaster;

                Mov_Status.IdMov = xIdMov;
                Mov_Status.TpStatus = (int)tpStatus;
                Mov_Status.NRef = xNRef;
                Mov_Status.ArqXml = xArq;
                Mov_Status.RetNumeroTb = xRetNumero;
                Mov_Status.RetTextoTb = xRetTexto;

                Mov_Status.Registro_Salvar();

                // Registro_Salvar signals failure by RetNumero == 1, and its RetTexto becomes the
                // out message. Any other value counts as success.
                if (Mov_Status.RetNumero == 1)
                {
                    xRet = Mov_Status.RetTexto;
                    return false;
                }
                else
                {
                    xRet = string.Empty;
                    return true;
                }
            }
            catch (Exception ex)
            {
                xRet = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Método para gerar o cupom
        /// </summary>
        /// <param name="xIdMov">ID da movimentação</param>
        /// <param name="xTpImp">Tipo de impressão (Térmica ou PDF)</param>
        /// <param name="xModImpressora">Modelo impressora térmica RAW</param>
        /// <param name="xVias">Vias de impressão</param>
        /// <param name="xQtdColunas">Quauntidade de colunas da impressora térmica</param>
        /// <param name="xNomeImpressora">Nome da impressora térmica</param>
        /// <param name="xCabecalhoGerencial">Cabeçalho da impressão gerencial</param>
        /// <param name="xRodapeGerencial">Rodapé da impressão gerencial</param>
        public void GerarDanfeNFCe(Guid? xIdMov, string xTpImp, string xModImpressora, int xVias, int xQtdColunas, string xNomeImpressora, string xCabecalhoGerencial = "", string xRodapeGerencial = "")
        {
            // Resets the result first, so a caller that checks RetNumero afterwards never sees a
            // stale failure from an earlier call.
            this.RetNumero = 0;
            this.RetTexto = String.Empty;

            #region [Validações]
            // Id_Master must be set before calling. Without it, the method fails with RetNumero 1
            // before touching the database.
            if (Id_Master <= 0)
            {
                this.RetNumero = 1;
                this.RetTexto = "Informe o Usuário";
                return;
            }
            #endregion

            try
            {
                clMovimentacao.Movimentacao_Dados parametros = new clMovimentacao.Movimentacao_Dados();
                parametros.IdMov = xIdMov;

                parametros.StringConexao = this.StringConexao;
                parametros.Id_Master = this.Id_Master;

                // Loads the movement by IdMov. Its IdEmit selects the store configuration below,
                // and its TpMov selects which signed-file status is used as a fallback.
                parametros.Registro_LocalizarID();

                if (parametros.RetNumero == 1)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Não foi Possível localizar o Documento Fiscal";
                    return;
                }

                // Defaults used when a configuration code is not found. For example, if code 101
                // is missing, the QR code is printed at position 2 and the key query text at
                // position 3.
                int GMT = 0;
                int Posicao_ConsultaChave = 3;
                int Vias = 1;
                int Posicao_ConsultaQRCode = 2;
                bool hasContigencia = false;

                //Configurações utilizadas no QRCode
                string EnderecoConsultaChaveNFCe_ = string.Empty;
                string EnderecoConsultaQRCodeNFCe_ = string.Empty;
                string IdCodSegurancaConsumidor_ = string.Empty;
                string CodSegurancaConsumidor_ = string.Empty;




                clConfiguracao.Loja_Configuracao config_ncm = new clConfiguracao.Loja_Configuracao();

                config_ncm.StringConexao = this.StringConexao;
                config_ncm.Id_LojaMaster = parametros.IdEmit;
                config_ncm.Id_Master = this.Id_Master;

                // Each lookup reuses the same config_ncm object and overwrites a default only when
                // the lookup succeeds (RetNumero 0). A missing code therefore leaves the earlier
                // default untouched.
                config_ncm.Registro_LocalizarCod(104);
                if (config_ncm.RetNumero == 0)
                    GMT = TorleRix.Util.Converte.CInt(config_ncm.VConfig);

                config_ncm.Registro_LocalizarCod(101);
                if (config_ncm.RetNumero == 0)
                    Posicao_ConsultaQRCode = TorleRix.Util.Converte.CInt(config_ncm.VConfig);

                config_ncm.Registro_LocalizarCod(102);
                if (config_ncm.RetNumero == 0)
                    Posicao_ConsultaChave = TorleRix.Util.Converte.CInt(config_ncm.VConfig);

                config_ncm.Registro_LocalizarCod(506);
                if (config_ncm.RetNumero == 0)
                    TorleRix.Util.Converte.CInt(config_ncm.VConfig);

                config_ncm.Registro_LocalizarCod(517);
                if (config_ncm.RetNumero == 0)
                    EnderecoConsultaChaveNFCe_ = TorleRix.Util.Converte.CString(config_ncm.VConfig);

                config_ncm.Registro_LocalizarCod(516);
                if (config_ncm.RetNumero == 0)
                    EnderecoConsultaQRCodeNFCe_ = TorleRix.Util.Converte.CString(config_ncm.VConfig);

                config_ncm.Registro_LocalizarCod(518);
                if (config_ncm.RetNumero == 0)
                    IdCodSegurancaConsumidor_ = TorleRix.Util.Converte.CString(config_ncm.VConfig);

                config_ncm.Registro_LocalizarCod(519);
                if (config_ncm.RetNumero == 0)
                    CodSegurancaConsumidor_ = TorleRix.Util.Converte.CString(config_ncm.VConfig);

                config_ncm.Registro_LocalizarCod(935);
                if (config_ncm.RetNumero == 0)
                    Vias = TorleRix.Util.Converte.CInt(config_ncm.VConfig);

                // The caller's copy count wins only above 1. With configuration 935 set to 2,
                // xVias 1 prints 2 copies and xVias 3 prints 3.
                if(xVias > 1)
                {
                    Vias = xVias;
                }


                EvlaTia.NFCeMini.TpSituacao vSituacao = EvlaTia.NFCeMini.TpSituacao.Pendente;
                string arqxml = string.Empty;

                clMovimentacao.Movimentacao_Status status_parametros = new clMovimentacao.Movimentacao_Status();
                status_parametros.IdMov = xIdMov;
                status_parametros.StringConexao = this.StringConexao;
                status_parametros.Id_Master = this.Id_Master;

                string txtAdicional = string.Empty;
                
                // Looks for the movement's latest status among the final states (authorized,
                // denied, cancelled, including contingency variants). Any other status fails with
                // the message below.
                status_parametros.Registro_LocalizarListCod(new List<int> { (int)tpStatusNFCe.Autorizada,
                                                                            (int)tpStatusNFCe.AutorizadaNFe,
                                                                            (int)tpStatusNFCe.Denegada,
                                                                            (int)tpStatusNFCe.DenegadaNFe,
                                                                            (int)tpStatusNFCe.AutorizadaContingencia,
                                                                            (int)tpStatusNFCe.Cancelada,
                                                                            (int)tpStatusNFCe.CanceladaNFe,
                                                                            (int)tpStatusNFCe.CanceladaContingencia,
                                                                            (int)tpStatusNFCe.CanceladaContingenciaNFe,
                                                                            (int)tpStatusNFCe.AutorizadaContingenciaManual,
                                                                            (int)tpStatusNFCe.ConsultaContingenciaManual,
                                                                            (int)tpStatusNFCe.AutorizadaContingenciaManualNFe});

                if (status_parametros.RetNumero == 0)
                {
                    // Maps the stored status to the printing situation. Only the plain authorized
                    // states take the XML from this status row. Contingency states also set
                    // hasContigencia, and plain cancellation carries the stored return text as
                    // additional print text.
                    switch (status_parametros.TpStatus)
                    {
                        case (int)tpStatusNFCe.AutorizadaNFe:
                        case (int)tpStatusNFCe.Autorizada:
                            {
                                arqxml = status_parametros.ArqXml;
                                vSituacao = EvlaTia.NFCeMini.TpSituacao.Autorizada;
                                break;
                            }
                        case (int)tpStatusNFCe.DenegadaNFe:
                        case (int)tpStatusNFCe.Denegada:
                            {
                                vSituacao = EvlaTia.NFCeMini.TpSituacao.Denegada;
                                break;
                            }
                        case (int)tpStatusNFCe.AutorizadaContingencia:
                        case (int)tpStatusNFCe.AutorizadaContingenciaManual:
                        case (int)tpStatusNFCe.AutorizadaContingenciaManualNFe:
                        case (int)tpStatusNFCe.ConsultaContingenciaManual:
                            {
                                hasContigencia = true;
                                vSituacao = EvlaTia.NFCeMini.TpSituacao.Autorizada;
                                break;
                            }
                        case (int)tpStatusNFCe.CanceladaNFe:
                        case (int)tpStatusNFCe.Cancelada:
                            {
                                vSituacao = EvlaTia.NFCeMini.TpSituacao.Cancelada;
                                txtAdicional = status_parametros.RetTextoTb;
                                break;
                            }
                        case (int)tpStatusNFCe.CanceladaContingenciaNFe:
                        case (int)tpStatusNFCe.CanceladaContingencia:
                            {
                                hasContigencia = true;
                                vSituacao = EvlaTia.NFCeMini.TpSituacao.Cancelada;
                                break;
                            }
                    }
                }
                else
                {
                    this.RetNumero = 1;
                    this.RetTexto = "O status atual do cupom não permite impressão.";
                    return;
                }
            

                // No XML was taken from the status row (denied, cancelled or contingency cases).
                // The signed file is looked up instead.
                if (arqxml.Length <= 0)
                {
                    // TpMov 20 uses the signed-file status in the 2000 range, and any other
                    // movement type uses the NFe variant in the 1000 range.
                    status_parametros.TpStatus = parametros.TpMov == 20 ? (int)tpStatusNFCe.ArquivoAssinado : (int)tpStatusNFCe.ArquivoAssinadoNFe;
                    status_parametros.Registro_LocalizarCod();

                    if (status_parametros.RetNumero == 1)
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "O documento para impressão do cupom não foi encontrado";
                        return;
                    }
                    arqxml = status_parametros.ArqXml;
                }

                EvlaTia.NFCeMini nfce = new EvlaTia.NFCeMini();

                nfce.EnderecoConsultaChaveNFCe = EnderecoConsultaChaveNFCe_;
                nfce.EnderecoConsultaQRCodeNFCe = EnderecoConsultaQRCodeNFCe_;
                nfce.IdCodSegurancaConsumidor = IdCodSegurancaConsumidor_;
                nfce.CodSegurancaConsumidor = CodSegurancaConsumidor_;

                nfce.GMT = GMT;
                // The contingency flag and the QR and consulting settings are set once on the
                // printer object and reused for every copy.
                nfce.Contingencia = hasContigencia;
                if (Vias > 0)
                {
                    for (int i = 0; i < Vias; i++)
                    {
                        // Prints one copy per pass. The managerial header and footer go only on
                        // the first copy (i == 0), and later copies receive empty strings.
                        nfce.GerarDanfeNFCe(vSituacao,
                                            xTpImp,
                                            EvlaTia.NFCeMini.Retorna_ModeloImpressora(xModImpressora),
                                            xQtdColunas,
                                            arqxml,
                                            txtAdicional,
                                            Posicao_ConsultaChave,
                                            Posicao_ConsultaQRCode,
                                            xNomeImpressora,
                                            i == 0 ? xCabecalhoGerencial : String.Empty,
                                            i == 0 ? xRodapeGerencial : String.Empty,
                                            true);

                        // Stops at the first copy that fails and copies its message. Copies
                        // printed before the failure are not undone.
                        if (nfce.RetNumero == 1)
                        {
                            this.RetNumero = 1;
                            this.RetTexto = nfce.RetTexto;
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                // Any unexpected exception becomes RetNumero 1 with a formatted message, so the
                // method itself does not throw.
                this.RetTexto = TorleRix.Util.ErrosXml.RetornaErro(0, ex.Message, false);
            }
        }

        /// <summary>
        /// Verifica se existe outra NF com o mesmo intervalo passado por parametro
        /// </summary>
        public int ChecaIntervaloNF(int numInicial, int numFinal, int serie)
        {
            // Returns how many movements already use a number in the inclusive range of the given
            // series, and sets RetNumero 1 when that count is not zero.
            this.RetNumero = 0;
            this.RetTexto = String.Empty;

            linq.dbPDVDataContext _db = new linq.dbPDVDataContext(this.StringConexao);

            try
            {
                // Both bounds are inclusive. For the range 100–110 in series 1, an existing number
                // 105 or 110 in series 1 gives a count of at least 1. A number 105 in series 2 is
                // not counted.
                int qtd = _db.tbMovDados.Where(tb => tb.mov_nNf >= numInicial && tb.mov_nNf <= numFinal && tb.mov_serie == serie).Count();

                if (qtd != 0)
                {
                    this.RetTexto = "Já existe uma numeração em uso no intervalo informado.";
                    this.RetNumero = 1;

                    return qtd;
                }

                this.RetTexto = "Comando executado com sucesso";
                this.RetNumero = 0;
                return qtd;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // On database errors the method returns 0 but sets RetNumero 1. Callers must check
                // RetNumero, because 0 alone does not mean the range is free.
                this.RetNumero = 1;
                this.RetTexto = TorleRix.Util.ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                return 0;
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Ocorreu um erro durante a execução Datalhes: " + ex.Message;

                return 0;
            }
        }

        /// <summary>
        /// Owns the contingency queue for one store and register. The constructor validates the
        /// configuration and starts the worker thread, after which ids are added from the calling
        /// thread and processed by the worker.
        /// </summary>
        public class Contingencia : TorleRix.Util.clPropriedades
        {
            /// <summary>
            /// Automatico and AutomaticoMaisRejeicoes are only carried through here. Nunca is set
            /// internally to block contingency, and Sempre skips queueing in
            /// Registro_IniciarContengencia.
            /// </summary>
            public enum TpAtivacaoContingencia
            {
                Automatico = 0,
                Sempre = 1,
                Nunca = 2,
                AutomaticoMaisRejeicoes = 3,
            }
            /// <summary>
            /// The original field keeps the configured mode so that Registro_IniciarContengencia
            /// can restore it once permission is granted. The other field is the mode currently in
            /// force.
            /// </summary>
            private TpAtivacaoContingencia ativacaoContingenciaoriginal, ativacaoContingencia;
            public TpAtivacaoContingencia AtivacaoContingencia
            {
                get {  return ativacaoContingencia; }
            }
            private bool permcontigencia;
            public bool PermContigencia
            {
                get { return permcontigencia; }
            }
            public bool ContingenciaHabilitada
            {
                // True when ids are queued, when the mode is Sempre, or while the entry time plus
                // tempoTentativaConexao minutes is still in the future. An entry at 10:00 with 15
                // minutes stays enabled until 10:15.
                get { return (LstContingencia.Count > 0 || ativacaoContingencia == TpAtivacaoContingencia.Sempre || data_entradacontingencia.AddMinutes(tempoTentativaConexao) > DateTime.Now); }
            }
            /// <summary>
            /// Accumulates one line per reason found by Registro_BloqueiaContingencia. It is
            /// returned to callers when contingency is refused.
            /// </summary>
            public string MotivoRecusaContingencia { get; set; } = string.Empty;

            /// <summary>
            /// Quantidade de Dias para manter as NFCe em Modo de Contingência
            /// </summary>
            public int DiasBloqueioContingencia { get; private set; }
            /// <summary>
            /// Forçar a Modalidade de Contigência Automática para quando for para o estado de São Paulo
            /// </summary>
            public bool ForcarNFCeSP { get; private set; }
            /// <summary>
            /// Permitir a Confirmação do Cancelamento Mesmo com o Cupom com Mais de 30min. Antiga Data de Contigência
            /// </summary>
            public bool PermiteCancelamento30Min { get; private set; }
            private int cUf;
            public int CUf
            {
                get { return cUf; }
            }
            private int tpAmb;
            public int TpAmb
            {
                get { return tpAmb; }
            }
            /// <summary>
            /// Length, in minutes, of the window after contingency entry during which
            /// ContingenciaHabilitada stays true.
            /// </summary>
            private int tempoTentativaConexao;
            /// <summary>
            /// Shared between callers and the worker thread. It is modified under syncContingencia,
            /// and the worker iterates over a copy.
            /// </summary>
            private List<Guid?> lstContingencia = new List<Guid?>();
            private readonly object syncContingencia = new object();
            private List<Guid?> LstContingencia 
            {
                get { return lstContingencia; }
            }
            /// <summary>
            /// Starts at MinValue, so ContingenciaHabilitada's time test is false until
            /// Registro_IniciarContengencia stamps an entry time.
            /// </summary>
            private DateTime data_entradacontingencia = DateTime.MinValue;
            /// <summary>
            /// True while the worker is in a pass over the queue. It is reset in the emission
            /// loop's finally block.
            /// </summary>
            private bool trabalhando_emissao = false;

            private Thread thcontingencia;
            /// <summary>
            /// Thread principal de trabalho da Contigência de NFCe
            /// </summary>
            public Thread ThreadEmissao
            {
                get { return thcontingencia; }
                set { thcontingencia = value; }
            }
            /// <summary>
            /// Set by Registro_FinalizarThread. It is read only at the top of each worker
            /// iteration, so a sleep or emission in progress finishes first.
            /// </summary>
            private bool finalizarthread = false;
 
            private nfe.clv400 xEmissaoNFce400;
            /// <summary>
            /// Single status object reused for every save made by this instance. Each write sets
            /// IdMov and the return fields before saving.
            /// </summary>
            private clMovimentacao.Movimentacao_Status xStat;

            public string LocalBackupVendas { get; set; }
            public clMovimentacao.Movimentacao_Status.TpBackupVendas TipoBackupVendas { get; set; }
            /// <summary>
            /// Configuration is stored, contingency permission is checked, the emitter and status
            /// objects are prepared, and then the worker starts. The worker therefore sees a fully
            /// set-up instance.
            /// </summary>
            public Contingencia(string xStringConexao, int xIdLoja, int xIdCaixa, int xIdMaster, int xCUf, int xTpAmb, int xTempoTentativaConexao, 
                                int xAtivacaoContingencia, bool xAutorizarSemDigVal, string xLocalBackupVendas, clMovimentacao.Movimentacao_Status.TpBackupVendas xTipoBackupVendas,
                                bool xForcarNFCeSP, string xCodCobranca, string xLojaDoc, string xSistemaId, string xTokenKeyMaster, string xUrlApiFiscal, string xUrlApiTouchone, int xTimeoutTransmissaoFiscal,
                                bool xContingenciaLocal = false, string xDominio = "")
            {
                TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ": Inicio do Serviço de Contingencia NFCe", true, true);

                this.StringConexao = xStringConexao;
                this.Id_LojaMaster = xIdLoja;
                this.Id_Master = xIdMaster;
                this.cUf = xCUf;
                this.tpAmb = xTpAmb;
                this.tempoTentativaConexao = xTempoTentativaConexao;
                this.ativacaoContingenciaoriginal = TorleRix.Util.Converte.CEnum<TpAtivacaoContingencia>(xAtivacaoContingencia);
                // A configured Nunca is turned into Automatico. This way Nunca arises only from
                // the blocking check below or from a later permission recheck.
                if(this.ativacaoContingenciaoriginal == TpAtivacaoContingencia.Nunca)
                { this.ativacaoContingenciaoriginal = TpAtivacaoContingencia.Automatico; }
                this.ativacaoContingencia = this.ativacaoContingenciaoriginal;
                this.ForcarNFCeSP = xForcarNFCeSP;
                this.LocalBackupVendas = xLocalBackupVendas;
                this.TipoBackupVendas = xTipoBackupVendas;

                // If any prerequisite fails, both the current and the original modes become Nunca.
                // The worker loop will not run, and Registro_IniciarContengencia refuses without
                // rechecking permission.
                if(Registro_BloqueiaContingencia())
                {
                    this.ativacaoContingenciaoriginal = TpAtivacaoContingencia.Nunca;
                    this.ativacaoContingencia = TpAtivacaoContingencia.Nunca;
                }
                
                // Emitter used by the worker for authorization and cancellation requests. It
                // receives the store, register and API settings passed to the constructor.
                this.xEmissaoNFce400 = new nfe.clv400();
                this.xEmissaoNFce400.StringConexao = this.StringConexao;
                this.xEmissaoNFce400.Id_LojaMaster = this.Id_LojaMaster;
                this.xEmissaoNFce400.Id_Master = this.Id_Master;
                this.xEmissaoNFce400.Id_Caixa = xIdCaixa;
                this.xEmissaoNFce400.CodCobranca = xCodCobranca;
                this.xEmissaoNFce400.LojaDoc = xLojaDoc;
                this.xEmissaoNFce400.SistemaId = xSistemaId;
                this.xEmissaoNFce400.ContingenciaLocal = xContingenciaLocal;
                this.xEmissaoNFce400.Dominio = xDominio;
                this.xEmissaoNFce400.TokenKeyMaster = xTokenKeyMaster;
                this.xEmissaoNFce400.UrlAPIFiscal = xUrlApiFiscal;
                this.xEmissaoNFce400.UrlAPITouchone = xUrlApiTouchone;
                this.xEmissaoNFce400.TimeoutTransmissaoFiscal = xTimeoutTransmissaoFiscal;

                this.xStat = new clMovimentacao.Movimentacao_Status();
                this.xStat.StringConexao = this.StringConexao;
                this.xStat.Id_LojaMaster = this.Id_LojaMaster;
                this.xStat.Id_Master = this.Id_Master;

                // Starts the worker even when the mode is Nunca. In that case the loop condition
                // is false at once, and the thread logs its end and clears ThreadEmissao.
                Registro_IniciarEmissaoContingencia(xAutorizarSemDigVal);
            }
            /// <summary>
            /// Cria a Thread que fará a emissão das NFCe pendentes em Contingência.
            /// </summary>
            /// <param name="xAutorizarSemDigVal"></param>
            public void Registro_IniciarEmissaoContingencia(bool xAutorizarSemDigVal)
            {
                // Creates a thread only when none is recorded. Because the worker nulls
                // ThreadEmissao when it exits, calling this again after an exit starts a fresh
                // worker.
                if(ThreadEmissao == null)
                {
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ": Criação da Thread de Emissão", true, true);
                    ThreadEmissao = new Thread(() => Registro_EmissaoContingencia(xAutorizarSemDigVal));
                    ThreadEmissao.Name = "ThreadEmissaoContingencia";
                    ThreadEmissao.Start();
                }
            }

            /// <summary>
            /// Returns true when contingency must be blocked, appending each reason to
            /// MotivoRecusaContingencia and logging the settings. Several checks may fail at once,
            /// and every failing check contributes its own line.
            /// </summary>
            private bool Registro_BloqueiaContingencia()
            {
                try
                {
                    linq.dbPDVDataContext _db;
                    string cLog = string.Empty, vIdCodSegurancaContribuinte, vCodSegurancaContribuinte, vSerieCertificado, vPathCertificado;
                    bool bContingenciaNaoHabilitada = false;

                    // A UF code of 0 blocks contingency, but the remaining checks still run so
                    // that all reasons are reported together.
                    if (this.cUf == 0)
                    {
                        this.MotivoRecusaContingencia += "UF não permite Entrada de Contigência." + Environment.NewLine;
                        bContingenciaNaoHabilitada = true;
                    }


                    // Reads the contributor security id and code and the certificate settings from
                    // the register configuration (codes 518, 519, 120, 119).
                    using (_db = new linq.dbPDVDataContext(this.StringConexao))
                    {
                        vIdCodSegurancaContribuinte = _db.config_retLojaConfigPdv(518);
                        vCodSegurancaContribuinte = _db.config_retLojaConfigPdv(519);
                        vSerieCertificado = _db.config_retLojaConfigPdv(120);
                        vPathCertificado = _db.config_retLojaConfigPdv(119);
                    }

                    clPDV pdvConfig = new clPDV();
                    pdvConfig.StringConexao = this.StringConexao;
                    pdvConfig.Registro_LocalizarCod(clPDV.TpRegMaster.Contingencia); 
                    // Permission comes from the register configuration as an integer converted to
                    // bool. The refusal text used when it is false appears further down.
                    this.permcontigencia = TorleRix.Util.Converte.ToBoolean(TorleRix.Util.Converte.ToInt(pdvConfig.VConfig));

                    //Registrando as configurações
                    cLog += "Detalhes das Configurações: " + Environment.NewLine +
                        "----------------------------------------------------" + Environment.NewLine;
                    // Masks the connection string and the security code in the log. The security
                    // code prints as *** only when it is present.
                    cLog += "          StringConexao: ***" + Environment.NewLine;
                    cLog += "          Id_LojaMaster: " + this.Id_LojaMaster + Environment.NewLine;
                    cLog += "          Id_Master: " + this.Id_Master + Environment.NewLine;
                    cLog += "          cUf: " + this.cUf + Environment.NewLine;
                    cLog += "          tpAmb: " + this.tpAmb + Environment.NewLine;
                    cLog += "          tempoTentativaConexao: " + this.tempoTentativaConexao + Environment.NewLine;
                    cLog += "          ativacaoContingencia: " + this.ativacaoContingencia + Environment.NewLine;
                    cLog += "          Id Código Contribuinte: " + vIdCodSegurancaContribuinte + Environment.NewLine;
                    cLog += "          Código Contribuinte: " + (string.IsNullOrEmpty(vCodSegurancaContribuinte) ? string.Empty : "***") + Environment.NewLine;
                    cLog += "          Série do Certificado: " + vSerieCertificado + Environment.NewLine;
                    

                    if (vIdCodSegurancaContribuinte.Length == 0)
                    {
                        this.MotivoRecusaContingencia += "A Configuração do Id Código de Segrança do Contribuinte não foi Encontrada ou está Inválida" + Environment.NewLine;
                        bContingenciaNaoHabilitada = true;
                    }

                    // An empty code or the literal xxx both count as invalid.
                    if (vCodSegurancaContribuinte.Length == 0 || vCodSegurancaContribuinte == "xxx")
                    {
                        this.MotivoRecusaContingencia += "A Configuração do Código de Segrança do Contribuinte não foi Encontrada ou está Inválida" + Environment.NewLine;
                        bContingenciaNaoHabilitada = true;
                    }

                    // The certificate is tested only when a serial of at least 6 characters or a
                    // path is configured. With neither present, no certificate reason is added
                    // here.
                    if (vSerieCertificado.Length >= 6 || vPathCertificado.Length > 0)
                    {
                        TorleRix.Util.Certificado appCert = new TorleRix.Util.Certificado();

                        try
                        {
                            // Tries the serial first and then the path. Only when both attempts
                            // fail, or the path is empty, is the certificate reason added.
                            appCert.RetornarCertificado(vSerieCertificado);
                        }
                        catch
                        {
                            try
                            {
                                if (vPathCertificado.Length > 0)
                                {
                                    appCert.RetornarCertificado(vPathCertificado);
                                }
                                else
                                { throw new Exception("Certificado não Configurado"); }
                            }
                            catch
                            {
                                this.MotivoRecusaContingencia += "Não foi Possível realizar a leitura do Certificado Digital" + Environment.NewLine;
                                bContingenciaNaoHabilitada = true;
                            }
                        }
                    }

                    if (!this.permcontigencia)
                    {
                        this.MotivoRecusaContingencia += "Nenhuma NFCe foi Emitida em ambiente de Produção. Contingência será liberada após a Primeira Emissão - (Obrigatório Emissão para Contingência)" + Environment.NewLine;
                        bContingenciaNaoHabilitada = true;
                    }



                    if (bContingenciaNaoHabilitada)
                    {
                        cLog += "Contingência Não Habilitada. Detalhe: " + Environment.NewLine +
                        "----------------------------------------------------" + Environment.NewLine;
                        cLog += "          " + this.MotivoRecusaContingencia;
                    }

                    cLog += "----------------------------------------------------" + Environment.NewLine;


                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ": " + cLog, true, true);

                    // True means blocked. The constructor then forces both modes to Nunca.
                    return bContingenciaNaoHabilitada;

                }
                catch (Exception ex)
                {
                    string cLog = string.Empty;

                    //Log por erro geral
                    cLog += "Contingência Não Habilitada. Detalhe: " + Environment.NewLine +
                        "----------------------------------------------------" + Environment.NewLine;
                    cLog += "          " + ex.Message;

                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ": " + cLog, true, true);

                    // Any unexpected error, including one from the configuration reads, is logged
                    // and blocks contingency.
                    return true;
                }
                
            }

            /// <summary>
            /// Loop de emissão de NFCe
            /// </summary>
            /// <param name="xAutorizarSemDigVal"></param>
            private void Registro_EmissaoContingencia(bool xAutorizarSemDigVal)
            {
                try
                {
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ": Inicio da Thread de Emissão", true, true);

                    List<Guid?> lstcont;
                    // Uses one data context for the thread's lifetime, with no command timeout, so
                    // long sweeps are not cut off.
                    linq.dbPDVDataContext _db = new linq.dbPDVDataContext(this.StringConexao) { CommandTimeout = 0 };
                    string vPathCertificado, vSerieCertificado;
                    DateTime dataLoopCont = DateTime.MinValue;

                    // Runs until the thread reference is cleared, a stop is requested, or the mode
                    // becomes Nunca. A mode change made elsewhere ends the loop at the next
                    // iteration.
                    while (ThreadEmissao != null && !finalizarthread && this.ativacaoContingencia != TpAtivacaoContingencia.Nunca)
                    {
                        // Re-reads the certificate settings on every iteration, so configuration
                        // changes take effect without restarting the thread.
                        vPathCertificado = _db.config_retLojaConfigPdv(120);
                        vSerieCertificado = _db.config_retLojaConfigPdv(119);

                        // With no usable certificate setting, the worker waits 30 seconds and
                        // checks again instead of attempting emissions.
                        if (vPathCertificado.Length < 6 && vSerieCertificado.Length == 0)
                        {
                            TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":   O Número de Série do Certificado Digital é Inválido.", true, true);
                            Thread.Sleep(30 * 1000);
                            continue;
                        }
                        else
                        {
                            X509Certificate2 certificado = null;
                            // Tries the first setting and then the second. If both fail, the
                            // worker logs, waits 30 seconds and restarts the iteration.
                            if (vPathCertificado.Length >= 6 || vSerieCertificado.Length > 0)
                            {
                                TorleRix.Util.Certificado appCert = new TorleRix.Util.Certificado();
                                try
                                {
                                    certificado = appCert.RetornarCertificado(vPathCertificado);
                                }
                                catch
                                {
                                    try
                                    {
                                        if (vSerieCertificado.Length > 0)
                                        {
                                            certificado = appCert.RetornarCertificado(vSerieCertificado);
                                        }
                                        else
                                        { throw new Exception("Certificado não Configurado"); }
                                    }
                                    catch
                                    {
                                        TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":   Não foi Possível realizar a leitura do Certificado Digital.", true, true);
                                        Thread.Sleep(30 * 1000);
                                        continue;
                                    }
                                }
                            }

                            // An expired certificate (expiry before today) also pauses the worker
                            // for 30 seconds per check. Nothing is sent until it is replaced.
                            DateTime vValidadeCertificado = TorleRix.Util.Converte.ToDate(certificado.GetExpirationDateString(), false);

                            if (vValidadeCertificado < DateTime.Today)
                            {
                                TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":   O Certificado digital expirou em " + vValidadeCertificado.ToString("dd/MM/yyyy") + ".", true, true);
                                Thread.Sleep(30 * 1000);
                                continue;
                            }

                            TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":   Inicio da Verificação de Pendências", true, true);

                            trabalhando_emissao = true;
                            try
                            {
                                // When the queue is empty and the last database sweep was less
                                // than 25 minutes ago, the worker sleeps 5 seconds and restarts.
                                // The certificate checks above therefore repeat every 5 seconds
                                // during that wait, while ids queued by callers are picked up on
                                // the next pass.
                                if (dataLoopCont.AddMinutes(25) > DateTime.Now && this.LstContingencia.Count == 0)
                                {
                                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":       Aguardando 25 min de repouso para fazer o laço em todas as pendências. Próxima consulta: " + dataLoopCont.AddMinutes(25).ToString("dd/MM/yyyy HH:mm:ss"), true, true);
                                    Thread.Sleep(5 * 1000);
                                    continue;
                                }

                                //Se a lista estiver vazia, pega pendências salvas no banco
                                if (this.LstContingencia.Count == 0)
                                {
                                    // Sweeps pending contingency movements ordered by status and
                                    // then by last update, so older items of the same status go
                                    // first.
                                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":       Buscando Pendências no Banco de Dados (Nenhuma na Fila)", true, true);
                                    Guid? xStatus = null;
                                    lstcont = _db.fn_tbMovDadosNFCeContingencia(xStatus, 0, null, null, null, null, null, null, null).OrderBy(tb => tb.mov_indStatus).ThenBy(tb => tb.sys_dUpdate).Select(tb => TorleRix.Util.Converte.CGuid(tb.mov_idMov)).ToList();
                                    // The list is replaced by the database list, followed by any
                                    // items added by other threads between the Count check and
                                    // this line.
                                    lock (syncContingencia)
                                    {
                                        // Union also drops duplicate ids, so a movement both found
                                        // in the database and queued by a caller is emitted once
                                        // per pass.
                                        this.lstContingencia = lstcont.Union(this.lstContingencia).ToList();
                                    }
                                    // Stamps the sweep time that drives the 25-minute wait above.
                                    dataLoopCont = DateTime.Now;
                                }
                                TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":       Pendencias de Emissão: " + this.lstContingencia.Count, true, true);
                            }
                            catch (Exception ex)
                            {
                                TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":           Erro na Consulta do Banco de Dados: " + ex.Message, true, true);
                            }

                            try
                            {
                                TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":       Iniciando o Loop de Emissão de NFCe", true, true);
                                List<Guid?> copiaContingencia;
                                lock (syncContingencia)
                                {
                                    // Iterating over a snapshot lets callers add ids during the
                                    // pass without invalidating the enumeration. Ids added now are
                                    // handled in the next pass.
                                    copiaContingencia = new List<Guid?>(lstContingencia);
                                }
                                foreach (Guid? item in copiaContingencia)
                                {
                                    try
                                    {
                                        //loop de emissão
                                        TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":           Emitindo NFCe ID '" + item.ToString(), true, true);
                                        int outstatus;
                                        // The out status is the movement's emission status before
                                        // the attempt, or -1 if it was not found or the lookup
                                        // failed. Statuses 0 and 2 mean an authorization was
                                        // attempted. The movement is then read again, and if it
                                        // now shows 1 or 3 (cancellation), the cancellation is
                                        // sent in the same pass.
                                        Registro_EmissaoContingencia(item, xAutorizarSemDigVal, out outstatus);

                                        //Verifica se o cupom foi autorizado ou se o cupom foi emitido e em seguida cancelado porém não haver retorno do webservice
                                        if (outstatus == 0 || outstatus == 2)
                                        {
                                            TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":           Verificando se existe cancelamento NFCe ID '" + item.ToString(), true, true);
                                            linq.fn_tbMovDadosNFCeContingenciaResult xret = _db.fn_tbMovDadosNFCeContingencia(item, null, null, null, null, null, null, null, null).Select(tb => tb).SingleOrDefault();
                                            if (xret != null)
                                            {
                                                if (xret.mov_indStatusEmi == 1 || xret.mov_indStatusEmi == 3)
                                                {
                                                    Registro_ExecutarEmissaoContingencia(xret, xAutorizarSemDigVal, out outstatus);
                                                }
                                            }
                                        }
                                        // The id leaves the queue after any completed attempt,
                                        // successful or not. A later database sweep returns it if
                                        // the database still lists it. If an exception escapes
                                        // before this line, the id stays queued for the next pass.
                                        lock (syncContingencia)
                                        {
                                            lstContingencia.Remove(item);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":               Erro ao Emitir NFCe ID '" + item.ToString() + "': " + ex.Message, true, true);
                                    }

                                    // Spaces out consecutive emissions by 100 ms.
                                    Thread.Sleep(100);//espera entre vendas por segurança
                                }
                            }
                            catch (Exception ex)
                            {
                                TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":           Erro no Loop de Emissão de Pendências: " + ex.Message, true, true);
                            }
                            finally
                            {
                                trabalhando_emissao = false;

                                // Reads the count without the lock only to decide whether to pause
                                // 5 seconds before the next iteration.
                                if (lstContingencia.Count == 0)
                                {
                                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":       Nenhuma Pendência de NFCe. Thread adiada em 10s", true, true);
                                    Thread.Sleep(5 * 1000);
                                }
                            }
                        }
                    }
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ": Fim da Thread de Emissão", true, true);
                }
                catch (Exception ex)
                {
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ": Erro ao Executar a Thread de Emissão de NFCe: " + ex.Message, true, true);
                }
                // Clearing the reference signals Registro_FinalizarThread that the worker has
                // ended, and allows Registro_IniciarEmissaoContingencia to start a new one.
                ThreadEmissao = null;

            }

            /// <summary>
            /// Configura a Contigência de Envio de NFCe e Valida a condição para emissão em modo de contigência
            /// </summary>
            /// <param name="xIdMov">ID do movimento fiscal</param>
            /// <param name="xRetNumero">Retorno do número</param>
            /// <param name="xRetTexto">Retorno do texto</param>
            /// <returns>Status de liberação para contingência do cupom</returns>
            public bool Registro_IniciarContengencia(Guid? xIdMov, out int xRetNumero, out string xRetTexto)
            {
                // Rechecks permission only while it is still false and the configured mode is not
                // Nunca. Once the register configuration allows it, the original mode is restored.
                // Otherwise the mode is forced to Nunca.
                if (!permcontigencia && ativacaoContingenciaoriginal != TpAtivacaoContingencia.Nunca)
                {
                    clPDV pdvConfig = new clPDV();
                    pdvConfig.StringConexao = this.StringConexao;
                    pdvConfig.Registro_LocalizarCod(clPDV.TpRegMaster.Contingencia);
                    permcontigencia = TorleRix.Util.Converte.ToBoolean(TorleRix.Util.Converte.ToInt(pdvConfig.VConfig));
                    if(permcontigencia)
                    {
                        ativacaoContingencia = ativacaoContingenciaoriginal;
                    }
                    else
                    {
                        ativacaoContingencia = TpAtivacaoContingencia.Nunca;
                    }
                }

                // Refuses with the accumulated reasons when there are any, otherwise with a
                // generic connection message.
                if (ativacaoContingencia == TpAtivacaoContingencia.Nunca)
                {
                    xRetNumero = 1;
                    xRetTexto = !string.IsNullOrEmpty(this.MotivoRecusaContingencia) ? this.MotivoRecusaContingencia : "Problema de Conexão com o Servidor da SEFAZ. Contingência não Habilitada.";
                    
                    return false;
                }

                // Stamps the entry time that keeps ContingenciaHabilitada true for
                // tempoTentativaConexao minutes.
                data_entradacontingencia = DateTime.Now;

                

                xRetTexto = "Contingência Habilitada";
                xRetNumero = 0;

                // In Sempre mode the movement is not queued here. The worker then reaches it only
                // through its periodic database sweep.
                if (ativacaoContingencia != TpAtivacaoContingencia.Sempre)
                {
                    lock (syncContingencia)
                    {
                        lstContingencia.Add(xIdMov);
                    }
                }

                return true;
            }

            /// <summary>
            /// Adiciona NFCe para transmissão em contigência
            /// </summary>
            /// <param name="xIdMov">ID da Movimentação</param>
            /// <returns>Status de pendência na emissão</returns>
            public bool Registro_AdicionarEmissaoManual(Guid? xIdMov)
            {
                try
                {
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":   ***Tentativa de Adicionar para a Contingência - NFCe ID '" + xIdMov + "'", true, true);

                    linq.dbPDVDataContext _db = new linq.dbPDVDataContext(this.StringConexao);
                    // Reads the movement's emission status. An empty result gives 0 through
                    // SingleOrDefault on int, so an unknown id is queued like a pending one, while
                    // more than one row throws and lands in the catch.
                    int xstatus = _db.fn_tbMovDadosNFCeContingencia(xIdMov, null, null, null, null, null, null, null, null).Select(tb => tb.mov_indStatusEmi).SingleOrDefault();

                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":       ***Contingência - NFCe ID '" + xIdMov + "' - Status: " + xstatus, true, true);

                    // Status -1 first gets an AutorizadaContingencia status row with placeholder
                    // XML. Only a successful save adds it to the queue; if the save fails, the
                    // method returns false.
                    if (xstatus == -1)
                    {
                        this.xStat.IdMov = xIdMov;
                        this.xStat.TpStatus = (int)tpStatusNFCe.AutorizadaContingencia;
                        this.xStat.RetNumeroTb = 0;
                        this.xStat.RetTextoTb = "Emissão em Contingência";
                        this.xStat.ArqXml = "<empty/>";
                        this.xStat.Registro_Salvar();
                        if (this.xStat.RetNumero == 1)
                        {
                            TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":       ***Erro ao adicionar às pendencias (Banco) - " + this.xStat.RetTexto, true, true);
                            return false;
                        }
                        else
                        {
                            // The list is shared with the worker thread, and List<T> is not
                            // thread-safe; the worker iterates over a copy, and Add and Remove
                            // are done under a lock.
                            lock (syncContingencia)
                            {
                                this.LstContingencia.Add(xIdMov);
                            }
                        }
                    }
                    else
                    {
                        // Any other status is queued directly, with no status row written.
                        lock (syncContingencia)
                        {
                            this.LstContingencia.Add(xIdMov);
                        }
                    }

                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":       ***Adicionado à pendencia de Emissão", true, true);

                    return true;
                }
                catch (Exception ex)
                {
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":       ***Erro ao adicionar pendencia de Emissão - " + ex.Message, true, true);
                    return false;
                }
            }

            /// <summary>
            /// Método para efetuar emissão de NFCe em Contigência
            /// </summary>
            /// <param name="xIdMov">ID da Movimentação</param>
            /// <param name="xAutorizarSemDigVal">É para aceitar cupons sem emissão de digest (Versão 4)?</param>
            /// <param name="xIndStatus"></param>
            private void Registro_EmissaoContingencia(Guid? xIdMov, bool xAutorizarSemDigVal, out int xIndStatus)
            {
                // -1 is the result whenever the movement is not found or the lookup throws, which
                // the caller treats as neither authorization nor cancellation.
                xIndStatus = -1;

                try
                {
                    linq.dbPDVDataContext _db = new linq.dbPDVDataContext(this.StringConexao) { CommandTimeout = 0 };

                    IQueryable<linq.fn_tbMovDadosNFCeContingenciaResult> objret = _db.fn_tbMovDadosNFCeContingencia(xIdMov, null, null, null, null, null, null, null, null);
                    // SingleOrDefault gives null for no row and throws for more than one. The
                    // throw is caught below and logged.
                    linq.fn_tbMovDadosNFCeContingenciaResult xret = objret.Select(tb => tb).SingleOrDefault();

                    if (xret == null)
                    {
                        TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":               NFCe não Localizada", true, true);
                        return;
                    }

                    Registro_ExecutarEmissaoContingencia(xret, xAutorizarSemDigVal, out xIndStatus);
                }
                catch(Exception ex)
                {
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":               Erro ao Emitir a NFCe - " + ex.Message, true, true);
                }
            }

            /// <summary>
            /// Sends the request that matches the movement's emission status and stores the
            /// response through the shared xStat object. The out value is the status read before
            /// sending, not the outcome of the send.
            /// </summary>
            private void Registro_ExecutarEmissaoContingencia(linq.fn_tbMovDadosNFCeContingenciaResult xret, bool xAutorizarSemDigVal, out int xIndStatus)
            {
                xIndStatus = xret.mov_indStatusEmi;

                int vcStat = 0;
                string retTexto = "";
                string vstrArqNFe = "";

                TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":               Iniciando Emissão de NFCe ID '" + xret.mov_idMov.ToString() + "' - Status: " + xIndStatus.ToString(), true, true);
                // Statuses 0 and 2 request authorization, and mov_tpMov 10 sets the emitter's
                // boolean flag. The result counts as success only when the emitter returns true
                // and its RetNumero is 0.
                if (xIndStatus == 0 || xIndStatus == 2)
                {
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":               Enviado para o Método de Solicitar Autorização de NFCe", true, true);
                    bool bRetornoAutorizacaoNFe = xEmissaoNFce400.envAutorizacao(xret.mov_idMov, xret.mov_tpMov == 10, null, xAutorizarSemDigVal);
                    vcStat = (this.xEmissaoNFce400.RetNumero == 0 && bRetornoAutorizacaoNFe) ? 0 : 1;
                    retTexto = this.xEmissaoNFce400.RetTexto;
                    vstrArqNFe = this.xEmissaoNFce400.RetXml;
                }
                else if (xIndStatus == 1 || xIndStatus == 3)
                {
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":               Enviado para o Método de Cancelamento de NFCe", true, true);
                    // Statuses 1 and 3 send a cancellation with a fixed reason text, and success
                    // is judged the same way as for authorization.
                    bool bRetornoCancelamentoNFe = xEmissaoNFce400.envCancelamento(xret.mov_idMov, xret.mov_tpMov == 10, null, "Motivo do Cancelamento não Informado pelo Operador");
                    vcStat = (this.xEmissaoNFce400.RetNumero == 0 && bRetornoCancelamentoNFe) ? 0 : 1;
                    retTexto = this.xEmissaoNFce400.RetTexto;
                    vstrArqNFe = this.xEmissaoNFce400.RetXml;
                }
                else if(xIndStatus == -1)
                {
                    // Status -1 sends nothing and keeps vcStat 0 and empty texts. Any other value
                    // also sends nothing and is not logged.
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":               NFCe não Emitida (Status -1 não permite)", true, true);
                }

                if (vcStat == 1)
                {
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":               Erro de Emissão - " + retTexto, true, true);
                }

                // The response XML, the outcome (0 success, 1 failure) and the emitter text are
                // stored on xStat before either save call.
                xStat.IdMov = xret.mov_idMov;
                xStat.ArqXml = vstrArqNFe;
                xStat.RetNumeroTb = vcStat;
                xStat.RetTextoTb = retTexto;

                TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":               Retorno do Método: " + vcStat + " - " + retTexto, true, true);

                // Authorization results are saved with Registro_Finalizar and cancellation results
                // with Registro_Deletar, both using the configured sales backup location and type.
                // Any other status saves nothing.
                if (xIndStatus == 0 || xIndStatus == 2)
                {
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":               Enviando retorno da emissão (Registro_Finalizar) ao Banco de Dados", true, true);
                    xStat.Registro_Finalizar(this.LocalBackupVendas, this.TipoBackupVendas);
                }
                else if (xIndStatus == 1 || xIndStatus == 3)
                {
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":               Enviando retorno da emissão (Registro_Deletar) ao Banco de Dados", true, true);
                    xStat.Registro_Deletar(LocalBackupVendas, TipoBackupVendas);
                }
                if (xStat.RetNumero == 1)
                {
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":               Erro ao salvar o retorno no Banco - " + xStat.RetTexto, true, true);
                }
            }
            /// <summary>
            /// Método para forçar o encerramento da Thread via aplicação
            /// </summary>
            /// <param name="xTimeout">Timeout da Thread em Segundos</param>
            public void Registro_FinalizarThread(int xTimeout = 60)
            {
                try
                {
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ": Finalização da Thread de Emissão Solicitada", true, true);
                    // Only raises the stop flag. The worker is not interrupted, so it ends after
                    // its current sleep or emission.
                    this.finalizarthread = true;
                    DateTime dataini = DateTime.Now;
                    // Polls every 10 ms until the worker clears thcontingencia or xTimeout seconds
                    // pass. With the default of 60, a worker stuck in a long emission is reported
                    // as Timeout and keeps running.
                    while (this.thcontingencia != null && DateTime.Now < dataini.AddSeconds(xTimeout))
                    {
                        //loop para segurar a thread principal, enquanto faz a finalização da Thread Contingência
                        Thread.Sleep(10);
                    }
                    // Success means the worker cleared its reference within the timeout, and
                    // Timeout means it was still set.
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ": Finalização da Thread de Realizada - Resultado: " + ((this.thcontingencia == null) ? "Sucesso" : "Timeout"), true, true);
                }
                catch (Exception ex)
                {
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), DateTime.Now.ToString("yyyyMMdd") + "-NFCeContingencia", DateTime.Now.ToString("HH:mm:ss.fff") + ":   Erro ao Finalizar a Thread de Emissão - " + ex.Message, true, true);
                }
            }
        }

        /// <summary>
        /// Stored as integers in status rows, as MudarStatus casts them. Members ending in NFe use
        /// the 1000 range and the others the 2000 range, and many paired states share the last
        /// three digits (ArquivoAssinadoNFe 1023 and ArquivoAssinado 2023). Changing a value
        /// changes the meaning of rows already saved.
        /// </summary>
        public enum tpStatusNFCe
        {
            DigitacaoNFe = 1010,
            ContingenciaNFe = 1020,
            TransmitindoNFe = 1021,
            TransmitidaNFe = 1022,
            ArquivoAssinadoNFe = 1023,
            VerificandoNFe = 1031,
            AutorizadaNFe = 1032,
            RejeitadaNFe = 1033,
            DenegadaNFe = 1034,
            LoteEmProcessamento = 1035,
            AutorizadaContingenciaManualNFe = 1037,
            CancelandoNFe = 1040,
            CanceladaNFe = 1041,
            CanceladaContingenciaNFe = 1042,
            CancelamentoRejeitadoNFe = 1043,
            InutilizandoNFe = 1051,
            InutilizadaNFe = 1052,
            InutilizadaContingenciaNFe = 1053,
            CCE_TransmitindoNFe = 1060,
            CCE_RegistradaNFe = 1061,
            CCE_NegadaNFe = 1062,
            CCE_ErroNFe = 1063,
            CCE_DuplicidadeNFe = 1064,
            ConsultandoStatusNFe = 1096,
            ErroProcessoNFe = 1098,
            ErroNFe = 1099,
            Digitacao = 2010,
            Contingencia = 2020,
            Transmitindo = 2021,
            Transmitida = 2022,
            ArquivoAssinado = 2023,
            Verificando = 2031,
            Autorizada = 2032,
            Rejeitada = 2033,
            Denegada = 2034,
            AutorizadaContingencia = 2035,
            AutorizadaContingenciaManual = 2037,
            ConsultaContingenciaManual = 2038,
            Cancelando = 2040,
            Cancelada = 2041,
            CanceladaContingencia = 2042,
            CancelamentoRejeitado = 2043,
            CancelamentoContingenciaRejeitado = 2044,
            CancelamentoContingenciaFila = 2045,
            ConsultaCancelamentoContingenciaFila = 2046,
            Inutilizando = 2051,
            Inutilizada = 2052,
            InutilizadaContingencia = 2053,
            CCE_Transmitindo = 2060,
            CCE_Registrada = 2061,
            CCE_Negada = 2062,
            CCE_Erro = 2063,
            CCE_Duplicidade = 2064,
            ConsultandoStatus = 2096,
            ErroProcesso = 2098,
            Erro = 2099,
        }
    }
}
