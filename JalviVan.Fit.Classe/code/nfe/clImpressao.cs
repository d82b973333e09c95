/*
 * Builds a DANFE PDF for one stored movement and saves it to disk. The constructor reads the note
 * key from the movement record and loads the decimal-place and NFC-e consultation settings from
 * the store configuration. It then calls Registro_LocalizarStatus to load the note XML and its
 * situation. Registro_GerarDanfePdf sends that state, plus an optional local logo, to the EvlaTia
 * client and gets back a URL. Registro_SalvarImagem then downloads that URL into a per-day folder,
 * naming the file after the note key. Registro_GerarDanfePdf reports every failure through its
 * returned tuple rather than by throwing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using Zenlenex_NFe;
using TorleRix.Util;
using System.Xml.Serialization;
using CyveLix.Recepcao.Code;
using CyveLix.Retaguarda.Code;
using System.Net;
using EvlaTia.Modelos;
using EvlaTia.Code;
using System.IO;
using System.Windows.Forms;

namespace JalviVan.Fit.Classe.code.nfe
{
    public class clImpressao
    {
        #region Propriedades

        /// <summary>
        /// Base address given to the EvlaTia client in Registro_GerarDanfePdf; set only in the
        /// constructor.
        /// </summary>
        private readonly string _urlBase;
        /// <summary>
        /// Application base directory, used as the root both for the optional logo file and for the
        /// NfeImp output folder.
        /// </summary>
        private string xCaminhoLocal { get; set; }
        private Guid xIdMov { get; set; }
        private int xCasasQtde { get; set; }
        private int xCasasValor { get; set; }
        private int xModDuplicata { get; set; }
        /// <summary>
        /// Copied from the movement record's Id and used as the PDF file name, so generating twice
        /// for the same movement on the same day writes to the same file.
        /// </summary>
        private string xChaveNfe { get; set; }
        /// <summary>
        /// Note XML sent to the DANFE service; it stays null unless one of the status lookups finds
        /// an authorized record, and Registro_GerarDanfePdf then returns a failed tuple.
        /// </summary>
        private System.Xml.Linq.XElement xXml { get; set; }
        private string xEnderecoConsultaChaveNFCe { get; set; }
        private string xEnderecoConsultaQRCodeNFCe { get; set; }
        private string xIdCodSegurancaConsumidor { get; set; }
        private string xCodSegurancaConsumidor { get; set; }
        /// <summary>
        /// Set only for authorized, denied or cancelled statuses; otherwise it keeps its default
        /// value.
        /// </summary>
        private TpSituacao xSituacao { get; set; }
        private string xMotivoCancelamento { get; set; }

        /// <summary>
        /// Chave que será usada para fazer o GetSas 
        /// </summary>
        const string xChaveAcesso = "DefaultEndpointsProtocol=https;AccountName=<account-name>;AccountKey=<account-key>;EndpointSuffix=core.windows.net"; 
        #endregion
        /// <summary>
        /// Performs several database lookups synchronously, so creating an instance is not cheap;
        /// the key, settings and status are all fixed here and not refreshed later.
        /// </summary>
        public clImpressao(string xUrlBase, clPropriedades xPropriedes, Guid xIdMov)
        {
            _urlBase = xUrlBase;
            this.xIdMov = xIdMov;
            this.xCaminhoLocal = AppDomain.CurrentDomain.BaseDirectory;

            //Pegando a chave da nota 
            clMovimentacao.Movimentacao_Dados xDados = new clMovimentacao.Movimentacao_Dados();
            xDados.StringConexao = xPropriedes.StringConexao;
            xDados.Id_LojaMaster = xPropriedes.Id_LojaMaster;
            xDados.Id_Master = xPropriedes.Id_Master;
            xDados.IdMov = this.xIdMov;
            // After the lookup, xDados.Id holds the value stored below as the note key.
            xDados.Registro_LocalizarID();
            this.xChaveNfe = xDados.Id;
            //Fim da chave

            // Pegando as configurações 
            clConfiguracao.Loja_Configuracao xConfig = new clConfiguracao.Loja_Configuracao();
            xConfig.StringConexao = xPropriedes.StringConexao;
            xConfig.Id_LojaMaster = xPropriedes.Id_LojaMaster;
            xConfig.Id_Master = xPropriedes.Id_Master;
            // Casas Decimais Valor 
            xConfig.Registro_LocalizarCod(Zenlenex_Enumerator.Enumerators.Configuracoes.Config.CasasDecimaisvalor.GetHashCode());
            if (xConfig.RetNumero == 0) this.xCasasValor = (Converte.ToInt(xConfig.VConfig));

            // Casas Decimais Quantidade
            xConfig.Registro_LocalizarCod(Zenlenex_Enumerator.Enumerators.Configuracoes.Config.CasasDecimaisQtde.GetHashCode());
            if (xConfig.RetNumero == 0) this.xCasasQtde = (Converte.ToInt(xConfig.VConfig));

            //Modelo da Duplicata 
            xConfig.Registro_LocalizarCod(Zenlenex_Enumerator.Enumerators.Configuracoes.Config.Modelo_Duplicata.GetHashCode());
            if (xConfig.RetNumero == 0) this.xModDuplicata = (Converte.ToInt(xConfig.VConfig));

            //COnsulta NFCE endereco_sefaz_consultachave
            xConfig.Registro_LocalizarCod((Int32)Zenlenex_Enumerator.Enumerators.Configuracoes.Config.SefazConsultaChaveNFCe);
            if (xConfig.RetNumero == 0)
                this.xEnderecoConsultaChaveNFCe = xConfig.VConfig.ParseString();

            //COnsulta NFCE endereco_sefaz_qrcodenfce
            xConfig.Registro_LocalizarCod((Int32)Zenlenex_Enumerator.Enumerators.Configuracoes.Config.SefazQRCodeNFCe);
            if (xConfig.RetNumero == 0)
                this.xEnderecoConsultaQRCodeNFCe = xConfig.VConfig.ParseString();

            //ID Codigo De Segurança Contribuinte(CSC)
            xConfig.Registro_LocalizarCod((Int32)Zenlenex_Enumerator.Enumerators.Configuracoes.Config.IdCodSegurancaConsumidor);
            if (xConfig.RetNumero == 0)
                this.xIdCodSegurancaConsumidor = xConfig.VConfig.ParseString();

            //CSC - Código de Segurança do Contribuinte
            xConfig.Registro_LocalizarCod((Int32)Zenlenex_Enumerator.Enumerators.Configuracoes.Config.CodSegurancaConsumidor);
            if (xConfig.RetNumero == 0)
                this.xCodSegurancaConsumidor = xConfig.VConfig.ParseString();



            // Registro_LocalizaStatus
            Registro_LocalizarStatus(xPropriedes);

        }

        /// <summary>
        /// Runs two lookups in a row on one status object, and the second can overwrite what the
        /// first stored in xXml.
        /// </summary>
        private void Registro_LocalizarStatus(clPropriedades xPropriedes)
        {
            clMovimentacao.Movimentacao_Status GetStatus = new clMovimentacao.Movimentacao_Status();
            GetStatus.StringConexao = xPropriedes.StringConexao;
            GetStatus.Id_LojaMaster = xPropriedes.Id_LojaMaster;
            GetStatus.Id_Master = xPropriedes.Id_Master;
            GetStatus.IdMov = this.xIdMov;

            //Verificair se a nota ele esta aprovada para pegar o xml 
            // de aprovação q também contem as informações da nota.
            GetStatus.Registro_LocalizarListCod(new List<int>() { (int)clNFe.tpStatusNFCe.AutorizadaNFe, (int)clNFe.tpStatusNFCe.AutorizadaContingenciaManualNFe });
            // First lookup considers only the two authorized-NFe codes, so an XML is captured even
            // when the second lookup returns a record without one.
            if (GetStatus.RetNumero == 0) this.xXml = XElement.Parse(GetStatus.ArqXml);

            //Verificar o status da nota para ver se ele esta aprovada.
            GetStatus.Registro_LocalizarListCod(new List<int>(){
                (int)clNFe.tpStatusNFCe.Autorizada,
                (int)clNFe.tpStatusNFCe.AutorizadaNFe, 
                (int)clNFe.tpStatusNFCe.Denegada,
                (int)clNFe.tpStatusNFCe.DenegadaNFe,
                (int)clNFe.tpStatusNFCe.AutorizadaContingencia, 
                (int)clNFe.tpStatusNFCe.Cancelada, 
                (int)clNFe.tpStatusNFCe.CanceladaNFe, 
                (int)clNFe.tpStatusNFCe.CanceladaContingencia,
                (int)clNFe.tpStatusNFCe.CanceladaContingenciaNFe, 
                (int)clNFe.tpStatusNFCe.AutorizadaContingenciaManual, 
                (int)clNFe.tpStatusNFCe.AutorizadaContingenciaManualNFe }
                );
            if (GetStatus.RetNumero == 0)
            {

                switch (GetStatus.TpStatus)
                {    
                    // An authorized record replaces any XML from the first lookup with this
                    // record's XML.
                    case (int)clNFe.tpStatusNFCe.Autorizada:
                    case (int)clNFe.tpStatusNFCe.AutorizadaNFe:
                        this.xXml = XElement.Parse(GetStatus.ArqXml);
                        this.xSituacao = TpSituacao.Autorizada;
                        break;
                    // Denied sets the situation only; xXml keeps whatever the first lookup stored,
                    // possibly null.
                    case (int)clNFe.tpStatusNFCe.DenegadaNFe:
                    case (int)clNFe.tpStatusNFCe.Denegada:
                        this.xSituacao = TpSituacao.Denegada;
                        break;
                    // Cancelled also keeps RetTextoTb as the cancellation reason.
                    case (int)clNFe.tpStatusNFCe.CanceladaNFe:
                    case (int)clNFe.tpStatusNFCe.Cancelada:
                        this.xSituacao = TpSituacao.Cancelada;
                        this.xMotivoCancelamento = GetStatus.RetTextoTb;
                        break;
                    // The contingency and manual-contingency codes from the list end up here,
                    // leaving xSituacao unchanged while xXml may still hold the first lookup's
                    // XML.
                    default:
                        break;
                }
            }
        }
        
        /// <summary>
        /// Returns the success flag, the local PDF path, a message, and the URL of the generated
        /// file.
        /// </summary>
        public (bool salvoComSucesso, string caminhoImagem, string msgErro,string xUrlDanfBlob) Registro_GerarDanfePdf()
        {
            try
            {
                //Metodo que vai realizar a comunicação e gerar a imagem
                var xXmlString = xXml.ToString();
                var arquivoImagemPath = xCaminhoLocal + @"\imgDanfe.png";
                byte[] imagemByte = null;
                // The logo is optional: when the file is absent, ImgLogoDanfe is sent as null.
                if (File.Exists(arquivoImagemPath))
                {
                    imagemByte = File.ReadAllBytes(arquivoImagemPath);
                }
                var clienteEvlaTia = new EvlaTiaCode(this._urlBase, 100L);
                var dadosDanfe = new RequisicaoDanfe
                {
                    XmlNFe = xXmlString,
                    CasasQtde = xCasasQtde,
                    CasasValor = xCasasValor,
                    Saida = TpArquivo.PDF, //Exibe me pdf
                    TpSituacao = xSituacao,
                    ExibirItens = true,
                    Colunas = 1,
                    ImgLogoDanfe = imagemByte,
                    TpDanfe = TpDanfe.DanfeA4,
                    EnderecoConsultaChaveNFCe = xEnderecoConsultaChaveNFCe,
                    EnderecoConsultaQRCodeNFCe = xEnderecoConsultaQRCodeNFCe
                };

                // .Result blocks the calling thread until the service answers. A faulted task
                // raises AggregateException, which the catch below reports by that wrapper's
                // message.
                var resultado = Task.Run(() =>
                    clienteEvlaTia.GerarDanfe(dadosDanfe, null, null, xChaveAcesso)
                ).Result;

                // RetNumero 1 marks a service error, and RetTexto is returned both as the message
                // and in the URL slot.
                if (resultado.RetNumero == 1) //Erro 
                    return (false, null, resultado.RetTexto, resultado.RetTexto);

                // Result carries the URL of the generated PDF; null means there is no file to
                // download.
                if (resultado.Result == null)
                    return (false, null, "Houve um problema para gerar o PDF, Verificar a conexão com a internet Motivo: " + resultado.RetTexto, "");
                
                // The download-and-save outcome becomes this method's result, including the URL on
                // success.
                return Registro_SalvarImagem(resultado.Result);

            }
            catch (Exception ex)
            {
                return (false, null, ex.Message,"");
            }
        }

        /// <summary>
        /// Downloads the file and writes it as xCaminhoLocal + NfeImp\&lt;current day as
        /// dd-MM-yyyy&gt;\&lt;note key&gt;.pdf, creating the day folder on demand.
        /// </summary>
        private (bool salvoComSucesso, string caminhoImagem, string msgErro,string xUrlDanfBlob) Registro_SalvarImagem(string xUrlDanfBlob)
        {
            try
            {
            var diretorio = xCaminhoLocal + @"NfeImp\" + "" +DateTime.Now.ToString("dd-MM-yyyy");
            byte[] retDanfe = null;
            // DownloadData throws on network or HTTP failure, and the catch turns that into a
            // failed tuple with the exception message.
            using (var webClient = new WebClient())
                retDanfe = webClient.DownloadData(xUrlDanfBlob);

            if (retDanfe == null)
                return (false, null, "Não foi possivel fazer o download do arquivo", "");

            // CreateDirectory is skipped when the folder exists, so later calls on the same day
            // reuse it.
            if (!System.IO.Directory.Exists(diretorio))
                System.IO.Directory.CreateDirectory(diretorio);

            var arquivoSalvar = diretorio + @"\" + this.xChaveNfe + ".pdf";

            // WriteAllBytes replaces any existing file with the same key in today's folder.
            System.IO.File.WriteAllBytes(arquivoSalvar, retDanfe);

            // Confirms the write produced a file before reporting success and the saved path.
            if (!System.IO.File.Exists(arquivoSalvar))
                return (false, null, "Não foi possivel Criar o arquivo", "");

            return (true, arquivoSalvar, "Sucesso",xUrlDanfBlob);
            }
            catch (Exception ex)
            {
                return (false, null, ex.Message,"");
            }

        }

        /// <summary>
        /// Same steps and output path as Registro_SalvarImagem, so a file saved here for the same
        /// key on the same day replaces the DANFE file and vice versa.
        /// </summary>
        private (bool salvoComSucesso, string caminhoImagem, string msgErro,string xUrlDanfBlob) Registro_SalvarImagemNFCe(string xUrlBlob)
        {
            try
            {
                var diretorio = xCaminhoLocal + @"NfeImp\" + "" + DateTime.Now.ToString("dd-MM-yyyy");
                byte[] ret = null;
                using (var webClient = new WebClient())
                    ret = webClient.DownloadData(xUrlBlob);

                if (ret == null)
                    return (false, null, "Não foi possivel fazer o download do arquivo", "");

                if (!System.IO.Directory.Exists(diretorio))
                    System.IO.Directory.CreateDirectory(diretorio);

                var arquivoSalvar = diretorio + @"\" + this.xChaveNfe + ".pdf";

                System.IO.File.WriteAllBytes(arquivoSalvar, ret);

                if (!System.IO.File.Exists(arquivoSalvar))
                    return (false, null, "Não foi possivel Criar o arquivo", "");

                return (true, arquivoSalvar, "Sucesso", xUrlBlob);
            }
            catch (Exception ex)
            {
                return (false, null, ex.Message, "");
            }

        }
    }




    /// <summary>
    /// Carries the Obsolete attribute and adds no members, so it behaves exactly like clNFe.
    /// </summary>
    [Obsolete]
    public class clv310 : clNFe
    {
    }

}
