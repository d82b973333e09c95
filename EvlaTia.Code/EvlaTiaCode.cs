/*
 * Sends DANFE and CCe generation requests to an HTTP API and turns the replies into RespostaDanfe
 * or RespostaCCe objects. Each public method gathers an optional logo and report model as bytes,
 * either from local paths in the synchronous overloads or through ExtensoesUri.BaixarArquivo in
 * the async ones. It serializes them with the request fields into a JSON body, resets the
 * Authorization header on the shared HttpClient and posts to a fixed relative route. A private
 * Registro_RetornaMsg method maps the HTTP response to a (response, text, number) triple, which
 * the caller copies into the inherited RetTexto and RetNumero before returning the response
 * object; exceptions are caught and reported with RetNumero 1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Net.Http;
using Newtonsoft.Json;
using EvlaTia.Modelos;
using EvlaTia.Code.Properties;

namespace EvlaTia.Code
{
    /// <summary>
    /// RetNumero and RetTexto come from TorleRix.Util.Propriedades; every public method sets both
    /// on all of its exit paths, so the last outcome can be read from the instance as well as from
    /// the returned object.
    /// </summary>
    public class EvlaTiaCode : TorleRix.Util.Propriedades
    {
        /// <summary>
        /// One HttpClient per instance, reused by every call; its DefaultRequestHeaders are
        /// instance-wide, so the Authorization value sent is whatever the most recent call on this
        /// instance set.
        /// </summary>
        HttpClient xRequest;
        /// <summary>
        /// Prefixes for the RetTexto built in the catch blocks, followed by a newline and the
        /// exception message.
        /// </summary>
        const string MSG_ERRO_DANFE = "Erro ao gerar o arquivo DANFE.";
        const string MSG_ERRO_CCE = "Erro ao gerar o arquivo CCe.";

        /// <summary>
        /// Construtor do objeto EvlaTiaCode, aqui é setado o endereço da api
        /// </summary>
        public EvlaTiaCode()
        {
            // This constructor takes the base address from Resources.URL_API and, unlike the other
            // one, adds no Accept header and keeps HttpClient's default 100-second timeout.
            xRequest = new HttpClient();
            //Pegando Endereço da API
            xRequest.BaseAddress = new Uri(Resources.URL_API);
        }
        /// <summary>
        /// xTimeout is in seconds, so the default gives 100 seconds; relative routes such as
        /// "api/Danfe/GerarDanfe" are resolved against xEnderecoApi.
        /// </summary>
        public EvlaTiaCode(string xEnderecoApi,long xTimeout= 100)
        {           
            xRequest = new HttpClient();
            //Pegando Endereço da API
            xRequest.BaseAddress = new Uri(xEnderecoApi);
            xRequest.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            xRequest.Timeout = TimeSpan.FromSeconds(xTimeout);

        }
        
        /// <summary>
        /// Método para gerar o arquivo DANFE
        /// </summary>
        /// <param name="xRequisicaoDanfe">Objeto RequisicaoDanfe</param>
        /// <param name="xCaminhoImagemLogo">Endereco de onde está o arquivo a ser convertido em Byte</param>
        /// <param name="xCaminhoModeloRpt">Endereco de onde está o arquivo a ser convertido em Byte</param>
        /// <returns>RespostaDanfe</returns>

        public RespostaDanfe  GerarDanfe(RequisicaoDanfe xRequisicaoDanfe,string xCaminhoImagemLogo=null, string xCaminhoModeloRpt = null)
        {
            // Synchronous overload: the logo and model are read from local file paths, and a null,
            // empty or nonexistent path gives null bytes, which are sent as JSON null.
            RespostaDanfe xRespostaDanfe= new RespostaDanfe();
            try
            {
             
                byte[] modeloRpt = null;
                // Only an existing file larger than 1148576 bytes is rejected: a file of 1148576
                // bytes is sent, while one of 1148577 returns RetNumero 1 without any request
                // being made.
                byte[] arquivoImagem = Utilidades.ExtensoesString.ObterBytesDoArquivo(xCaminhoImagemLogo);
                if (arquivoImagem!=null && arquivoImagem.Length > 1148576)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Imagem muito Grande para gerar Danfe (Maximo 1Mb) ";
                    xRespostaDanfe.RetNumero = this.RetNumero;
                    xRespostaDanfe.RetTexto = this.RetTexto;
                    // On this early exit Result is an empty string instead of being left unset.
                    xRespostaDanfe.Result = String.Empty;
                    return xRespostaDanfe;
                }
                // The model file is read only after the logo check, so an oversized logo returns
                // before the model path is touched.
                modeloRpt = Utilidades.ExtensoesString.ObterBytesDoArquivo(xCaminhoModeloRpt);

                // The JSON keys are the member and local names of this anonymous object (XmlNFe,
                // arquivoImagem, modeloRpt and so on), so renaming a local here changes the
                // payload; Newtonsoft writes the byte arrays as base64 strings.
                StringContent xConteudoJson = new StringContent(JsonConvert.SerializeObject(
                    new
                    {
                        xRequisicaoDanfe.XmlNFe,
                        xRequisicaoDanfe.CasasValor,
                        xRequisicaoDanfe.CasasQtde,
                        xRequisicaoDanfe.EnderecoConsultaChaveNFCe,
                        xRequisicaoDanfe.EnderecoConsultaQRCodeNFCe,
                        arquivoImagem,
                        xRequisicaoDanfe.Colunas,
                        modeloRpt,
                        xRequisicaoDanfe.Saida,
                        xRequisicaoDanfe.TpSituacao,
                        xRequisicaoDanfe.TpDanfe,
                        xRequisicaoDanfe.MotivoCancelamento,
                        xRequisicaoDanfe.ModeloImpressora
                    }
                ), Encoding.UTF8, "application/json");
                // Add and Check Token
                xRequest.DefaultRequestHeaders.Remove("Authorization");
                // The Remove just above is needed because TryAddWithoutValidation appends to an
                // existing header, so without it every call would add one more Authorization
                // value; a null from Registro_SenhaWS becomes an empty value.
                xRequest.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", TorleRix.Util.clPropriedades.Registro_SenhaWS() ?? "");

                // An HTTP error status does not throw here and is handled by
                // Registro_RetornaMsgDanfe, whereas connection failures and timeouts surface as
                // exceptions and end in the catch block.
                HttpResponseMessage xRespostaHttp = xRequest.PostAsync("api/Danfe/GerarDanfe", xConteudoJson).Result;
                string xRetTexto;
                int xRetNumero;
                (xRespostaDanfe, xRetTexto, xRetNumero)= Registro_RetornaMsgDanfe(xRespostaHttp);
                this.RetTexto = xRetTexto;
                this.RetNumero = xRetNumero;
                return xRespostaDanfe;

                
            }
            catch (Exception ex)
            {
                // Result is not set on this path; only the failure number and message are filled
                // in.
                this.RetNumero = 1;
                this.RetTexto = $"{MSG_ERRO_DANFE}\nDetalhes: {ex.Message}";
                xRespostaDanfe.RetTexto = this.RetTexto;
                xRespostaDanfe.RetNumero = 1;
                return xRespostaDanfe;
            }
        }


        /// <summary>
        /// Async overload selected by passing Uri arguments: a logo already in ImgLogoDanfe is
        /// preferred, otherwise it is downloaded, and the model always comes from xCaminhoModeloRpt
        /// using the same blob access key.
        /// </summary>
        public async Task< RespostaDanfe> GerarDanfe(RequisicaoDanfe xRequisicaoDanfe, Uri xUrlBlobLogo = null, Uri xCaminhoModeloRpt = null, string xChaveAcessoBlob = null)
        {
            RespostaDanfe xRespostaDanfe = new RespostaDanfe();
            try
            {
                // Add and Check Token
                xRequest.DefaultRequestHeaders.Remove("Authorization");
                // Setting the header before the downloads is harmless because BaixarArquivo uses
                // its own BlobAzure client and not xRequest.
                xRequest.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", TorleRix.Util.clPropriedades.Registro_SenhaWS() ?? "");
                byte[] arquivoImagem;
                //Verifica se o Objeto tem a imagem 
                if (xRequisicaoDanfe.ImgLogoDanfe != null && xRequisicaoDanfe.ImgLogoDanfe.Length>0 && xRequisicaoDanfe.ImgLogoDanfe.Length< 1148576)
                {
                    arquivoImagem = xRequisicaoDanfe.ImgLogoDanfe;
                }
                else
                {


                     // The size limit applies only to downloaded bytes: 1148577 bytes returns
                     // RetNumero 1 before the model download, and a null download sends no logo.
                     arquivoImagem = await Utilidades.ExtensoesUri.BaixarArquivo(xUrlBlobLogo, xChaveAcessoBlob);
                    if (arquivoImagem != null && arquivoImagem.Length > 1148576)
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "Imagem muito Grande para gerar Danfe (Maximo 1Mb) ";
                        xRespostaDanfe.RetNumero = this.RetNumero;
                        xRespostaDanfe.RetTexto = this.RetTexto;
                        xRespostaDanfe.Result = String.Empty;
                        return xRespostaDanfe;
                    }
                }
               //Faz o Download do ModeloRpt
                byte[] modeloRpt = await Utilidades.ExtensoesUri.BaixarArquivo(xCaminhoModeloRpt, xChaveAcessoBlob);
                // Unlike the synchronous overload, the values pass through the
                // TorleRix.Util.Converte helpers first; the explicit member names keep the JSON
                // keys identical to those of the synchronous overload.
                StringContent xConteudoJson = new StringContent(JsonConvert.SerializeObject(
                    new
                    {
                        XmlNFe = TorleRix.Util.Converte.ParseString(xRequisicaoDanfe.XmlNFe),
                        CasasValor = TorleRix.Util.Converte.ToInt(xRequisicaoDanfe.CasasValor),
                        CasasQtde = TorleRix.Util.Converte.ToInt(xRequisicaoDanfe.CasasQtde),
                        EnderecoConsultaChaveNFCe = TorleRix.Util.Converte.ParseString(xRequisicaoDanfe.EnderecoConsultaChaveNFCe),
                        EnderecoConsultaQRCodeNFCe = TorleRix.Util.Converte.ParseString(xRequisicaoDanfe.EnderecoConsultaQRCodeNFCe),
                        arquivoImagem = arquivoImagem,
                        Colunas = TorleRix.Util.Converte.ToInt( xRequisicaoDanfe.Colunas),
                        modeloRpt = modeloRpt,
                        Saida = xRequisicaoDanfe.Saida,
                        TpSituacao = xRequisicaoDanfe.TpSituacao,
                        TpDanfe = xRequisicaoDanfe.TpDanfe,
                        MotivoCancelamento = xRequisicaoDanfe.MotivoCancelamento,
                        ModeloImpressora = xRequisicaoDanfe.ModeloImpressora
                    }
                ), Encoding.UTF8, "application/json");

                // Same route and response mapping as the synchronous overload.
                HttpResponseMessage xRespostaHttp = xRequest.PostAsync("api/Danfe/GerarDanfe", xConteudoJson).Result;
                string xRetTexto;
                int xRetNumero;
                (xRespostaDanfe, xRetTexto, xRetNumero) = Registro_RetornaMsgDanfe(xRespostaHttp);
                this.RetTexto = xRetTexto;
                this.RetNumero = xRetNumero;
                return xRespostaDanfe;
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = $"{MSG_ERRO_DANFE}\nDetalhes: {ex.Message}";
                xRespostaDanfe.RetTexto = this.RetTexto;
                xRespostaDanfe.RetNumero = 1;
                return xRespostaDanfe;
            }
        }


        #region Registros_Privados
        /// <summary>
        /// Registro metodo para retorno da chamada da api para o Danfe
        /// </summary>
        /// <param name="xHttpMessage"> Mensagem Http</param>
        /// <returns></returns>
        private (RespostaDanfe, string, int) Registro_RetornaMsgDanfe(HttpResponseMessage xHttpMessage) 
        {
            // The success path returns the deserialized body with "Sucesso, " prepended to its
            // text and the API's own RetNumero, which is not forced to 0. Any other status gives
            // RetNumero 1 and a message that includes the status code. For example, 400 with body
            // {"RetTexto":"x"} gives "A Api retornou an erro,{\"RetTexto\":\"x\"} Code:
            // BadRequest".
            RespostaDanfe xRespostaDanfeErro= new RespostaDanfe() ;

            try
            {
                if (xHttpMessage.IsSuccessStatusCode)
                {
                    // A success body that deserializes to null makes the RetTexto access throw,
                    // and the outer catch then reports it with the status code.
                    RespostaDanfe xRespostaDanfe = JsonConvert.DeserializeObject<RespostaDanfe>(xHttpMessage.Content.ReadAsStringAsync().Result);
                    return (xRespostaDanfe, "Sucesso, " + xRespostaDanfe.RetTexto, xRespostaDanfe.RetNumero);
                   
                }
                else
                {
                    string xJsonResposta = string.Empty;
                    try
                    {
                        xJsonResposta = xHttpMessage.Content.ReadAsStringAsync().Result;
                        //Se vier vazio envia a mensagem
                        if (String.IsNullOrWhiteSpace( xJsonResposta))
                        {
                            xRespostaDanfeErro.RetNumero = 1;
                            xRespostaDanfeErro.RetTexto = $"O retorno da Api esta invalida, Reponse Code :{ xHttpMessage.StatusCode} ";
                            return (xRespostaDanfeErro, xRespostaDanfeErro.RetTexto, xRespostaDanfeErro.RetNumero);
                        }
                        // Parsing here checks that the body has the RespostaDanfe shape: text that
                        // is not such JSON throws, and the inner catch then reports the raw body,
                        // while a parsable body is quoted as is in the message below.
                        RespostaDanfe xRetornoApiDanfe = JsonConvert.DeserializeObject<RespostaDanfe>(xJsonResposta);
                        string xMensagemErroApi = xRetornoApiDanfe.RetTexto;
                        
                        if (String.IsNullOrWhiteSpace(xJsonResposta))
                        {
                            xJsonResposta = "Resposta invalida";
                        }
                        xRespostaDanfeErro.RetNumero = 1;
                        // The whole raw body, not only its RetTexto, is embedded, followed by the
                        // HttpStatusCode name.
                        xRespostaDanfeErro.RetTexto = $"A Api retornou um erro,{xJsonResposta} Code: { xHttpMessage.StatusCode}";


                        return (xRespostaDanfeErro, xRespostaDanfeErro.RetTexto, xRespostaDanfeErro.RetNumero);
                    }
                    catch (Exception ex)
                    {

                        xRespostaDanfeErro.RetNumero = 1;
                        // The raw body read so far is included so a non-JSON error page can still
                        // be seen in RetTexto.
                        xRespostaDanfeErro.RetTexto = $"Houve um problema para deserializar o objeto, {ex.Message}, Resposta {xJsonResposta} Code: { xHttpMessage.StatusCode} ";

                        return (xRespostaDanfeErro, xRespostaDanfeErro.RetTexto, xRespostaDanfeErro.RetNumero);

                    }

                }

            }
            catch (Exception ex)
            {

                xRespostaDanfeErro.RetNumero = 1;
                // Reached when the success path fails, for example when the body cannot be read or
                // deserializes to null; no body is quoted here.
                xRespostaDanfeErro.RetTexto = $"Houve um problema para deserializar o objeto, {ex.Message}, Code: { xHttpMessage.StatusCode} ";

                return (xRespostaDanfeErro, xRespostaDanfeErro.RetTexto, xRespostaDanfeErro.RetNumero);

            }

           
        }
        #endregion


        /// <summary>
        /// Método para gerar o arquivo CCe
        /// </summary>
        /// <param name="xRequisicaoCCe">Objeto RequisicaoCCe</param>
        /// <param name="xCaminhoImagemLogo">Endereco de onde está o arquivo a ser convertido em Byte</param>
        /// <param name="xCaminhoModeloRpt">Endereco de onde está o arquivo a ser convertido em Byte</param>
        /// <returns>RespostaCCe</returns>

        public RespostaCCe GerarCCe(RequisicaoCCe xRequisicaoCCe, string xCaminhoImagemLogo = null, string xCaminhoModeloRpt = null)
        {
            // Synchronous CCe overload: file bytes win when a path resolves to an existing file,
            // otherwise ImgLogoCCe and ModeloRpt from the request are sent; the JSON keys are
            // ArquivoXml, ArquivoXmlCCe, imgLogoCCe and rpt.
            RespostaCCe xRespostaCCe = new RespostaCCe();
            try
            {
                
                byte[] modeloRpt = null;
                byte[] arquivoImagem = Utilidades.ExtensoesString.ObterBytesDoArquivo(xCaminhoImagemLogo);
                // The same 1148576-byte limit applies only to a logo read from disk; ImgLogoCCe
                // from the request is sent without a size check.
                if (arquivoImagem != null && arquivoImagem.Length > 1148576)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Imagem muito Grande para gerar Danfe (Maximo 1Mb) ";
                    xRespostaCCe.RetNumero = this.RetNumero;
                    xRespostaCCe.RetTexto = this.RetTexto;
                    xRespostaCCe.Result = String.Empty;
                    return xRespostaCCe;
                }
                modeloRpt = Utilidades.ExtensoesString.ObterBytesDoArquivo(xCaminhoModeloRpt);

                StringContent xConteudoJson = new StringContent(JsonConvert.SerializeObject(
                    new
                    {
                        xRequisicaoCCe.ArquivoXml,
                        xRequisicaoCCe.ArquivoXmlCCe,
                        imgLogoCCe = arquivoImagem == null ? xRequisicaoCCe.ImgLogoCCe : arquivoImagem,
                        rpt = modeloRpt == null ? xRequisicaoCCe.ModeloRpt : modeloRpt,
                    }
                ), Encoding.UTF8, "application/json");
                // Add and Check Token
                xRequest.DefaultRequestHeaders.Remove("Authorization");
                xRequest.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", TorleRix.Util.clPropriedades.Registro_SenhaWS() ?? "");

                HttpResponseMessage xRespostaHttp = xRequest.PostAsync("api/CCe/GerarCCe", xConteudoJson).Result;
                // The body can be read twice because HttpClient buffers the content by default; a
                // body that is not RespostaCCe JSON throws here and ends in the catch below with
                // MSG_ERRO_CCE before Registro_RetornaMsgCCE runs.
                var xTe = JsonConvert.DeserializeObject<RespostaCCe>(xRespostaHttp.Content.ReadAsStringAsync().Result);
                string xRetTexto;
                int xRetNumero;
                (xRespostaCCe, xRetTexto, xRetNumero) = Registro_RetornaMsgCCE(xRespostaHttp);
                this.RetTexto = xRetTexto;
                this.RetNumero = xRetNumero;
                return xRespostaCCe;
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = $"{MSG_ERRO_CCE}\nDetalhes: {ex.Message}";
                xRespostaCCe.RetTexto = this.RetTexto;
                xRespostaCCe.RetNumero = 1;
                return xRespostaCCe;
            }
        }

        /// <summary>
        /// Async CCe overload: unlike the DANFE one, it always tries the blob download first and
        /// uses ImgLogoCCe or ModeloRpt from the request only when the download returns null.
        /// </summary>
        public async Task<RespostaCCe> GerarCCe(RequisicaoCCe xRequisicaoCCe, Uri xUrlBlobLogo = null, Uri xCaminhoModeloRpt = null, string xChaveAcessoBlob = null)
        {
            RespostaCCe xRespostaCCe = new RespostaCCe();
            try
            {
                

                //Faz o DownLoad do Blob do Logo
                byte[] arquivoImagem = await Utilidades.ExtensoesUri.BaixarArquivo(xUrlBlobLogo, xChaveAcessoBlob);
                // The limit covers only downloaded bytes; a fallback ImgLogoCCe of any size is
                // sent.
                if (arquivoImagem != null && arquivoImagem.Length > 1148576)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Imagem muito Grande para gerar Danfe (Maximo 1Mb) ";
                    xRespostaCCe.RetNumero = this.RetNumero;
                    xRespostaCCe.RetTexto = this.RetTexto;
                    xRespostaCCe.Result = String.Empty;
                    return xRespostaCCe;
                }
                //Faz o DownLoad do modelo

                byte[] modeloRpt = await Utilidades.ExtensoesUri.BaixarArquivo(xCaminhoModeloRpt, xChaveAcessoBlob);

                StringContent xConteudoJson = new StringContent(JsonConvert.SerializeObject(
                    new
                    {
                        xRequisicaoCCe.ArquivoXml,
                        xRequisicaoCCe.ArquivoXmlCCe,
                        imgLogoCCe = arquivoImagem == null ? xRequisicaoCCe.ImgLogoCCe : arquivoImagem,
                        rpt = modeloRpt == null ? xRequisicaoCCe.ModeloRpt : modeloRpt,
                    }
                ), Encoding.UTF8, "application/json");
                // Add and Check Token
                xRequest.DefaultRequestHeaders.Remove("Authorization");
                xRequest.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", TorleRix.Util.clPropriedades.Registro_SenhaWS() ?? "");

                HttpResponseMessage xRespostaHttp = xRequest.PostAsync("api/CCe/GerarCCe", xConteudoJson).Result;
                string xRetTexto;
                int xRetNumero;
                (xRespostaCCe, xRetTexto, xRetNumero) = Registro_RetornaMsgCCE(xRespostaHttp);
                this.RetTexto = xRetTexto;
                this.RetNumero = xRetNumero;
                return xRespostaCCe;
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = $"{MSG_ERRO_CCE}\nDetalhes: {ex.Message}";
                xRespostaCCe.RetTexto = this.RetTexto;
                xRespostaCCe.RetNumero = 1;
                return xRespostaCCe;
            }
        }
        /// <summary>
        /// Maps a CCe response under the same rules as Registro_RetornaMsgDanfe, with "Sucesso, "
        /// plus the API text on success and RetNumero 1 with the status code and raw body or
        /// exception text otherwise.
        /// </summary>
        private (RespostaCCe, string, int) Registro_RetornaMsgCCE(HttpResponseMessage xHttpMessage)
        {
            RespostaCCe xRespostaCCeErro = new RespostaCCe();

            try
            {
                if (xHttpMessage.IsSuccessStatusCode)
                {
                    RespostaCCe xRespostaCCe = JsonConvert.DeserializeObject<RespostaCCe>(xHttpMessage.Content.ReadAsStringAsync().Result);
                    return (xRespostaCCe, "Sucesso, " + xRespostaCCe.RetTexto, xRespostaCCe.RetNumero);

                }
                else
                {
                    string xJsonResposta = string.Empty;
                    try
                    {
                        xJsonResposta = xHttpMessage.Content.ReadAsStringAsync().Result;
                        //Se vier vazio envia a mensagem
                        if (String.IsNullOrWhiteSpace(xJsonResposta))
                        {
                            xRespostaCCeErro.RetNumero = 1;
                            xRespostaCCeErro.RetTexto = $"O retorno da Api esta invalida, Reponse Code :{xHttpMessage.StatusCode} ";
                            return (xRespostaCCeErro, xRespostaCCeErro.RetTexto, xRespostaCCeErro.RetNumero);
                        }
                        RespostaCCe xRetornoApiCCe = JsonConvert.DeserializeObject<RespostaCCe>(xJsonResposta);
                        string xMensagemErroApi = xRetornoApiCCe.RetTexto;

                        if (String.IsNullOrWhiteSpace(xJsonResposta))
                        {
                            xJsonResposta = "Resposta invalida";
                        }
                        xRespostaCCeErro.RetNumero = 1;
                        xRespostaCCeErro.RetTexto = $"A Api retornou um erro,{xJsonResposta} Code: { xHttpMessage.StatusCode}";


                        return (xRespostaCCeErro, xRespostaCCeErro.RetTexto, xRespostaCCeErro.RetNumero);
                    }
                    catch (Exception ex)
                    {

                        xRespostaCCeErro.RetNumero = 1;
                        xRespostaCCeErro.RetTexto = $"Houve um problema para deserializar o objeto, {ex.Message}, Resposta {xJsonResposta} Code: { xHttpMessage.StatusCode} ";

                        return (xRespostaCCeErro, xRespostaCCeErro.RetTexto, xRespostaCCeErro.RetNumero);

                    }

                }

            }
            catch (Exception ex)
            {

                xRespostaCCeErro.RetNumero = 1;
                xRespostaCCeErro.RetTexto = $"Houve um problema para deserializar o objeto, {ex.Message}, Code: { xHttpMessage.StatusCode} ";

                return (xRespostaCCeErro, xRespostaCCeErro.RetTexto, xRespostaCCeErro.RetNumero);

            }


        }
    }
}
