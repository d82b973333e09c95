/*
 * Turns a line-based text response into a typed object and keeps that object in a database table
 * as JSON. The constructor splits the response into lines and reads the first three characters of
 * each line as a field code. It reads the text from the eleventh character on as that field's
 * value and converts it with Converte. When the combined receipt text arrives without either
 * separate copy, the constructor splits it into the two receipt copies. Registro_Gravar serializes
 * the object under IdTef and Registro_Localizar reads it back into an existing instance; both open
 * their own data context from StringConexao, which must be set first.
 */
using Newtonsoft.Json;
using TorleRix.Util;
using ValroLin.Fit.Modelos;
using ValroLin.Fit.Dados;
using System.Linq;
using System.Xml.Linq;
using System;

namespace ValroLin.Fit
{
    /// <summary>
    /// Each property with a numeric prefix holds the response field with that code. Every public
    /// property not marked JsonIgnore goes into the stored JSON. PopulateObject skips stored names
    /// it no longer finds by default, so renaming a property makes older rows load without that
    /// value.
    /// </summary>
    public class ResultadoComunicacao
    {
        /// <summary>
        /// This is the key of the stored row. It stays null until the constructor receives a value
        /// or Registro_Gravar creates one.
        /// </summary>
        public Guid? IdTef { get; set; }
        /// <summary>
        /// This comes only from the constructor argument and is never read from the response text.
        /// An unset value is Venda.
        /// </summary>
        public tpComunicacao TpComunicacao { get; set; }
        /// <summary>
        /// Registro_Gravar also writes this value, as an integer, to its own column next to the
        /// JSON.
        /// </summary>
        public StatusTransacao IndStatusComunicacao { get; set; }
        
        public enum tpComunicacao
        {
            Venda,
            Cancelamento,
            Administrativo,
            Arquivo
        }

        /// <summary>
        /// The constructor fills this from code 000. Any text other than the six commands it lists,
        /// ATV included, becomes ATV.
        /// </summary>
        public tpOperacao _000_Comando { get; set; }
        public string _001_Identificacao { get; set; }
        public string _002_Documento { get; set; }
        /// <summary>
        /// The value of code 003 goes through Converte.CDecimal with a second argument of 2. Codes
        /// 707, 708, 709, 727 and 728 are read the same way.
        /// </summary>
        public decimal _003_vTotal { get; set; }
        public int _004_Moeda { get; set; }
        public string _005_CMC7 { get; set; }
        public string _006_Ent { get; set; }
        public string _007_identCliente { get; set; }
        /// <summary>
        /// This holds the text of code 009 as returned. It is separate from IndStatusComunicacao,
        /// which the response never changes.
        /// </summary>
        public string _009_Status { get; set; }
        public string _010_Rede { get; set; }
        public int _011_tpTrans { get; set; }
        public string _012_NSU { get; set; }
        public string _013_CodAut { get; set; }
        public long _014_Lote { get; set; }
        public long _015_TimestampHost { get; set; }
        public long _016_TimestampLocal { get; set; }
        public int _017_tpParc { get; set; }
        public int _018_qParc { get; set; }
        public string _022_dComp { get; set; }
        public string _023_hComp { get; set; }
        public int _024_dPreDatado { get; set; }
        public int _025_NSUOrig { get; set; }
        public string _026_dhOrig { get; set; }
        public string _027_codControle { get; set; }
        public int _028_tamVia { get; set; }
        /// <summary>
        /// This is built from every code 029 line, in order, with double quotes removed and a
        /// newline after each line, so it ends with a newline. The split after the parsing loop
        /// relies on it.
        /// </summary>
        public string _029_ImpVia { get; set; }
        public string _030_MsgOp { get; set; }
        public string _040_nomeCartao { get; set; }
        public int _702_indEstab { get; set; }
        public int _706_capAutomacao { get; set; }
        public decimal _707_vOrig { get; set; }
        public decimal _708_vTroco { get; set; }
        public decimal _709_vDesc { get; set; }
        public int _710_tamCupom { get; set; }
        /// <summary>
        /// Every code 711 line is appended with a trailing newline. Unlike code 029, quotes are
        /// kept here, and codes 713 and 715 work the same way.
        /// </summary>
        public string _711_cupomRed { get; set; }
        public int _712_tamViaCliente { get; set; }
        public string _713_viaCliente { get; set; }
        public int _714_tamViaEstab { get; set; }
        public string _715_viaEstab { get; set; }
        public string _716_EmpAutomacao { get; set; }
        public string _717_dhFiscal { get; set; }
        public string _718_numLogico { get; set; }
        public string _719_codEstab { get; set; }
        public decimal _727_txServico { get; set; }
        public decimal _728_txEmbarque { get; set; }
        public int _729_statusConf { get; set; }
        public int _730_Op { get; set; }
        public int _731_tpCartao { get; set; }
        public int _732_tpFin { get; set; }
        public string _732_1_financiamento { get; set; }
        public int _733_vInterface { get; set; }
        public string _734_gTrans { get; set; }
        public string _735_nomeAutomacao { get; set; }
        public string _736_versaoAutomacao { get; set; }
        public int _737_viaComp { get; set; }

        /// <summary>
        /// The constructor has no case for codes 739, 741, 742 or 999. These properties keep their
        /// defaults unless they are assigned directly or loaded by Registro_Localizar.
        /// </summary>
        public int _739_IndRede { get; set; }

        public string _740_numCartao { get; set; }
        public string _741_nomeCliente { get; set; }
        public string _742_bandeira { get; set; }
        public string _999_trailer { get; set; }

        /// <summary>
        /// O arquivo construido em caso falha manter nos ajude a sanar a duvida qual o ultimo campo 
        /// processado pelo sistema.
        /// - E importante manter essa informação para que seja possível implementar novas regras futuramente
        /// sem a necessidade de converter arquivos consolidados.
        /// </summary>
        public string _arquivo { get; set; }

        /// <summary>
        /// 1 marks a transaction the POS is undoing.
        /// </summary>
        public int _100_desfazimento { get; set; }

        /// <summary>
        /// The database the transaction is kept in (tbTefDados), and who keeps it.
        /// </summary>
        [JsonIgnore]
        public string StringConexao { get; set; }
        /// <summary>
        /// JsonIgnore keeps these properties out of the stored JSON, and PopulateObject then leaves
        /// them unchanged. A loaded record therefore keeps the caller's connection string and ids.
        /// </summary>
        [JsonIgnore]
        public int Id_Master { get; set; }
        [JsonIgnore]
        public int Id_LojaMaster { get; set; }

        /// <summary>
        /// Reads the transaction kept under IdTef into this object. False when there is none.
        /// </summary>
        public bool Registro_Localizar()
        {
            // Each call opens and disposes its own context, so nothing is cached between loading
            // and saving.
            using (dbTefDataContext db = new dbTefDataContext(StringConexao))
            {
                // This takes the first row with the key, the same lookup Registro_Gravar uses
                // before it updates a row.
                tbTefDado tb = db.tbTefDados.Where(x => x.tef_idTef == IdTef).FirstOrDefault();
                if (tb == null)
                    return false;
                // tef_xml is an element whose text is the JSON, and Value returns that text.
                // PopulateObject overwrites the properties named in it and leaves all others as
                // they were.
                JsonConvert.PopulateObject(tb.tef_xml.Value, this);
                return true;
            }
        }

        /// <summary>
        /// Keeps the whole transaction under IdTef (a new one gets an id), with its status and
        /// identification in their own columns.
        /// </summary>
        public void Registro_Gravar()
        {
            using (dbTefDataContext db = new dbTefDataContext(StringConexao))
            {
                // Without an id there is nothing to look up, so the query is skipped and a new row
                // is created.
                tbTefDado tb = IdTef == null ? null : db.tbTefDados.Where(x => x.tef_idTef == IdTef).FirstOrDefault();
                if (tb == null)
                {
                    // An id passed in by the caller that had no row is kept; otherwise a new one
                    // is made. This runs before serialization, so the JSON carries the same id as
                    // the key column.
                    IdTef = IdTef ?? Guid.NewGuid();
                    // sys_dInsert is set only here, on a new row, while sys_dUpdate below changes
                    // on every save.
                    tb = new tbTefDado { tef_idTef = IdTef.Value, sys_dInsert = DateTime.Now };
                    db.tbTefDados.InsertOnSubmit(tb);
                }
                // The identification from code 001 also gets its own column, passed through
                // Converte.CString with 120.
                tb.tef_tid = Converte.CString(_001_Identificacao, 120);
                tb.tef_indStatus = (int)IndStatusComunicacao;
                // The JSON text becomes the content of an element named ResultadoComunicacao, and
                // Registro_Localizar reads it back through Value.
                tb.tef_xml = new XElement("ResultadoComunicacao", JsonConvert.SerializeObject(this));
                tb.sys_dUpdate = DateTime.Now;
                // A single SubmitChanges call writes either the insert or the update of the
                // tracked row.
                db.SubmitChanges();
            }
        }
        
        /// <summary>
        /// The constructor maps the text of code 000 to these values. ATV is both the fallback
        /// there and the value of an unset property.
        /// </summary>
        public enum tpOperacao
        {
            ATV,
            CRT,
            ADM,
            CNC,
            CNF,
            NCN,
            CDP
        }

        /// <summary>
        /// This lets an instance be created empty and filled later, for example by
        /// Registro_Localizar once IdTef and StringConexao are set.
        /// </summary>
        public ResultadoComunicacao()
        {
        }

        /// <summary>
        /// An empty or null response returns before any argument is stored. The instance then keeps
        /// a null IdTef and default enums, and saving it inserts a new row.
        /// </summary>
        public ResultadoComunicacao(Guid? xIdTef, tpComunicacao xTpComunicacao, StatusTransacao xIndStatusComunicacao, string xIdentificador, string xRetorno)
        {
            if (string.IsNullOrEmpty(xRetorno))
            {
                return;
            }
            
            this.IdTef = xIdTef;
            this.TpComunicacao = xTpComunicacao;
            this.IndStatusComunicacao = xIndStatusComunicacao;
            this._arquivo = xRetorno;

            // Lines are split on Environment.NewLine, and blank lines are dropped. A repeated
            // scalar code overwrites the earlier value, while codes 029, 711, 713 and 715 append.
            // Codes without a case are skipped.
            foreach(string campo in xRetorno.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Every line needs at least three characters for its code, and a handled code
                // needs at least ten before its value, or Substring throws out of the constructor.
                // For example, a line starting "012" with "000123" from the eleventh character on
                // gives _012_NSU that text through Converte.CString with 12.
                switch (campo.Substring(0, 3))
                {
                    case "000": 
                        // The value must match exactly, including case and spaces. "CRT " with a
                        // trailing space falls to the default branch and becomes ATV.
                        switch (campo.Substring(10))
                        {
                            case "CRT":
                                this._000_Comando = tpOperacao.CRT;
                                break;
                            case "ADM":
                                this._000_Comando = tpOperacao.ADM;
                                break;
                            case "CNC":
                                this._000_Comando = tpOperacao.CNC;
                                break;
                            case "CNF":
                                this._000_Comando = tpOperacao.CNF;
                                break;
                            case "NCN":
                                this._000_Comando = tpOperacao.NCN;
                                break;
                            case "CDP":
                                this._000_Comando = tpOperacao.CDP;
                                break;
                            case "ATV": 
                            default:
                                this._000_Comando = tpOperacao.ATV;
                                break;
                        }
                        // Each case ends with continue, which moves on to the next line instead of
                        // leaving the loop.
                        continue;
                    case "001":
                        this._001_Identificacao = Converte.CString(campo.Substring(10));
                        continue;
                    case "002":
                        this._002_Documento = Converte.CString(campo.Substring(10));
                        continue;
                    case "003":
                        this._003_vTotal = Converte.CDecimal(campo.Substring(10), 2);
                        continue;
                    case "004":
                        this._004_Moeda = Converte.CInt(campo.Substring(10));
                        continue;
                    case "005":
                        this._005_CMC7 = Converte.CString(campo.Substring(10), 70);
                        continue;
                    case "006":
                        this._006_Ent = Converte.CString(campo.Substring(10), 1);
                        continue;
                    case "007":
                        this._007_identCliente = Converte.CString(campo.Substring(10), 0);
                        continue;
                    case "009":
                        this._009_Status = Converte.CString(campo.Substring(10), 3);
                        continue;
                    case "010":
                        this._010_Rede = Converte.CString(campo.Substring(10), 8);
                        continue;
                    case "011":
                        this._011_tpTrans = Converte.CInt(campo.Substring(10));
                        continue;
                    case "012":
                        this._012_NSU = Converte.CString(campo.Substring(10), 12);
                        continue;
                    case "013":
                        this._013_CodAut = Converte.CString(campo.Substring(10), 6);
                        continue;
                    case "014":
                        this._014_Lote = Converte.CLong(campo.Substring(10));
                        continue;
                    case "015":
                        this._015_TimestampHost = Converte.CLong(campo.Substring(10));
                        continue;
                    case "016":
                        this._016_TimestampLocal = Converte.CLong(campo.Substring(10));
                        continue;
                    case "017":
                        this._017_tpParc = Converte.CInt(campo.Substring(10));
                        continue;
                    case "018":
                        this._018_qParc = Converte.CInt(campo.Substring(10));
                        continue;
                    case "022":
                        this._022_dComp = Converte.CString(campo.Substring(10));
                        continue;
                    case "023":
                        this._023_hComp = Converte.CString(campo.Substring(10));
                        continue;
                    case "024":
                        this._024_dPreDatado = Converte.CInt(campo.Substring(10));
                        continue;
                    case "025":
                        this._025_NSUOrig = Converte.CInt(campo.Substring(10));
                        continue;
                    case "026":
                        this._026_dhOrig = Converte.CString(campo.Substring(10), 0);
                        continue;
                    case "027":
                        this._027_codControle = Converte.CString(campo.Substring(10), 30);
                        continue;
                    case "028":
                        this._028_tamVia = Converte.CInt(campo.Substring(10));
                        continue;
                    case "029":
                        // Quotes are stripped before the line is appended. The newline after each
                        // piece keeps the receipt's line layout for printing or for the split
                        // below.
                        this._029_ImpVia = this._029_ImpVia + Converte.CString(campo.Substring(10).Replace("\"", ""), 0) + Environment.NewLine;
                        continue;
                    case "030":
                        this._030_MsgOp = Converte.CString(campo.Substring(10), 40);
                        continue;
                    case "040":
                        this._040_nomeCartao = Converte.CString(campo.Substring(10), 12);
                        continue;
                    case "702":
                        this._702_indEstab = Converte.CInt(campo.Substring(10));
                        continue;
                    case "706":
                        this._706_capAutomacao = Converte.CInt(campo.Substring(10));
                        continue;
                    case "707":
                        this._707_vOrig = Converte.CDecimal(campo.Substring(10), 2);
                        continue;
                    case "708":
                        this._708_vTroco = Converte.CDecimal(campo.Substring(10), 2);
                        continue;
                    case "709":
                        this._709_vDesc = Converte.CDecimal(campo.Substring(10), 2);
                        continue;
                    case "710":
                        this._710_tamCupom = Converte.CInt(campo.Substring(10));
                        continue;
                    case "711":
                        this._711_cupomRed = this._711_cupomRed + Converte.CString(campo.Substring(10), 0) + Environment.NewLine;
                        continue;
                    case "712":
                        this._712_tamViaCliente = Converte.CInt(campo.Substring(10));
                        continue;
                    case "713":
                        this._713_viaCliente = this._713_viaCliente + Converte.CString(campo.Substring(10), 0) + Environment.NewLine;
                        continue;
                    case "714":
                        this._714_tamViaEstab = Converte.CInt(campo.Substring(10));
                        continue;
                    case "715":
                        this._715_viaEstab = this._715_viaEstab + Converte.CString(campo.Substring(10), 0) + Environment.NewLine;
                        continue;
                    case "716":
                        this._716_EmpAutomacao = Converte.CString(campo.Substring(10), 40);
                        continue;
                    case "717":
                        this._717_dhFiscal = Converte.CString(campo.Substring(10), 12);
                        continue;
                    case "718":
                        this._718_numLogico = Converte.CString(campo.Substring(10), 50);
                        continue;
                    case "719":
                        this._719_codEstab = Converte.CString(campo.Substring(10), 50);
                        continue;
                    case "727":
                        this._727_txServico = Converte.CDecimal(campo.Substring(10), 2);
                        continue;
                    case "728":
                        this._728_txEmbarque = Converte.CDecimal(campo.Substring(10), 2);
                        continue;
                    case "729":
                        this._729_statusConf = Converte.CInt(campo.Substring(10));
                        continue;
                    case "730":
                        this._730_Op = Converte.CInt(campo.Substring(10));
                        continue;
                    case "731":
                        this._731_tpCartao = Converte.CInt(campo.Substring(10));
                        continue;
                    case "732":
                        this._732_tpFin = Converte.CInt(campo.Substring(10));
                        continue;
                    case "733":
                        this._733_vInterface = Converte.CInt(campo.Substring(10));
                        continue;
                    case "734":
                        this._734_gTrans = Converte.CString(campo.Substring(10), 10);
                        continue;
                    case "735":
                        this._735_nomeAutomacao = Converte.CString(campo.Substring(10), 40);
                        continue;
                    case "736":
                        this._736_versaoAutomacao = Converte.CString(campo.Substring(10), 20);
                        continue;
                    case "737":
                        this._737_viaComp = Converte.CInt(campo.Substring(10));
                        continue;
                    case "740":
                        this._740_numCartao = Converte.CString(campo.Substring(10));
                        continue;
                }
            }

            // Only when code 029 arrived and neither separate copy did is the text cut into two
            // halves by character count. With 41 characters, length is 20, so the establishment
            // copy gets the first 20 and the customer copy the remaining 21. The cut ignores line
            // breaks, so one receipt line can end up split across the copies.
            if (!string.IsNullOrEmpty(this._029_ImpVia) && string.IsNullOrEmpty(this._713_viaCliente) && string.IsNullOrEmpty(this._715_viaEstab))
            {
                try
                {
                    int length = this._029_ImpVia.Length / 2;
                    this._715_viaEstab = this._029_ImpVia.Substring(0, length);
                    this._713_viaCliente = this._029_ImpVia.Substring(length);
                }
                catch
                {
                    // If the split throws, the establishment copy keeps the whole text and the
                    // customer copy stays empty.
                    this._715_viaEstab = this._029_ImpVia;
                }
            }
        }
    }
}
