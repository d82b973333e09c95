using SeltaTix.Shared.Util;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using TorleRix.Util;
using System.Net.Http;
using Newtonsoft.Json;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels;

namespace JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex
{
    /// <summary>
    /// Client of the voucher service at the base URL it is given (the same service as the bottle
    /// routes, under /api/vale). Each call leaves RetNumero 0 when the service accepted it, or 1
    /// with the service's message in RetTexto.
    /// </summary>
    public class ZenlenexVale
    {
        readonly Uri _uriService;

        public int RetNumero { get; private set; }
        public string RetTexto { get; private set; } = string.Empty;

        /// <summary>
        /// Without a valid base URL (a store without vouchers) the client is made, and has no
        /// vouchers pending.
        /// </summary>
        public ZenlenexVale(string xUrl)
        {
            Uri.TryCreate(xUrl, UriKind.Absolute, out _uriService);
        }

        public Vale InserirVale(Vale xVale)
        {
            return Retorno(Cliente().Post<ValeSimplesResponse, ValeSimplesResponse>(Urls.Vale, xVale, false))?.response;
        }

        public Vale LocalizarVale(string xNroVale)
        {
            return Retorno(Cliente().Get<ValeSimplesResponse, ValeSimplesResponse>(Urls.Vale_Nro(xNroVale)))?.response;
        }

        /// <summary>
        /// The vouchers still pending confirmation that were issued under xReferencia (the session
        /// that exchanged them).
        /// </summary>
        public List<Vale> LocalizarValePendenteReferecia(Guid xReferencia)
        {
            if (_uriService == null) return new List<Vale>();
            return Retorno(Cliente().Get<ValeListResponse, ValeListResponse>(Urls.Pendentes(xReferencia)))?.response ?? new List<Vale>();
        }

        public ValeStatus ConfirmarVale(Guid? xId, string xUsuario)
        {
            return MudarStatus(xId, ValeStatus.TpStatus.Confirmado, xUsuario, null, null);
        }

        public ValeStatus CancelarVale(Guid xId, string xMotivo, string xUsuario)
        {
            return MudarStatus(xId, ValeStatus.TpStatus.Cancelado, xUsuario, null, JsonConvert.SerializeObject(new { motivo = xMotivo }));
        }

        /// <summary>
        /// Spends xVale on the payment xIdFaturaPag and returns the voucher as the service keeps it
        /// afterwards, its log holding the Utilizado entry. The number and the customer document
        /// go with the sale data for the service to check against the voucher.
        /// </summary>
        public Vale UtilizarVale(string xNroVale, string xDocumento, Guid? xIdFaturaPag, Guid? xIdMov, decimal xValor, int xNNf, int xSerie, string xUsuario, Vale xVale)
        {
            string xDados = JsonConvert.SerializeObject(new { nroVale = xNroVale, documento = xDocumento, idMov = xIdMov, valor = xValor, nNf = xNNf, serie = xSerie });
            MudarStatus(xVale.Id, ValeStatus.TpStatus.Utilizado, xUsuario, xIdFaturaPag?.ToString(), xDados);
            if (RetNumero != 0) return null;
            return LocalizarVale(xNroVale);
        }

        /// <summary>
        /// The customer's receipt of a voucher spent on a sale: number, customer, value and the
        /// status entry that authorised it, in lines of xColunas characters.
        /// </summary>
        public static string RetornaImpressaoStatus(Vale xVale, ValeStatus xStatus, int xColunas)
        {
            string linha = new string('-', xColunas);
            var texto = new StringBuilder();
            texto.AppendLine(linha);
            texto.AppendLine(Alinhamento.AlinhaCentro("VALE-TROCA UTILIZADO", " ", xColunas));
            texto.AppendLine(linha);
            texto.AppendLine(Linha("Vale", xVale.NroVale, xColunas));
            texto.AppendLine(Linha("Cliente", xVale.ClienteNome, xColunas));
            texto.AppendLine(Linha("Documento", TorleRix.Util.Funcoes.FormataDocumento(xVale.ClienteDocumento), xColunas));
            texto.AppendLine(Linha("Valor", xVale.Valor.ToString("N2", new CultureInfo("pt-BR")), xColunas));
            texto.AppendLine(Linha("Data", xStatus?.DtStatus.ToString("dd/MM/yyyy HH:mm:ss"), xColunas));
            texto.AppendLine(Linha("Operador", xStatus?.Usuario, xColunas));
            texto.AppendLine(Linha("Autorização", TorleRix.Util.Converte.ParseString(xStatus?.Id), xColunas));
            texto.AppendLine(linha);
            return texto.ToString();
        }

        static string Linha(string xRotulo, string xValor, int xColunas)
        {
            return Alinhamento.AlinhaEsquerda(xRotulo + ": ", " ", xColunas - (xValor ?? string.Empty).Length) + xValor;
        }

        ValeStatus MudarStatus(Guid? xId, ValeStatus.TpStatus xStatus, string xUsuario, string xReferencia, string xDados)
        {
            var status = new ValeStatus
            {
                ValeId = xId,
                DtStatus = DateTime.Now,
                Usuario = xUsuario,
                Status = xStatus,
                ReferenceID = xReferencia,
                ReferenceJSON = xDados
            };
            return Retorno(Cliente().Put<ValeStatusPutResponse, ValeStatusPutResponse>(Urls.Status(xId), status, false))?.response;
        }

        HttpClient Cliente()
        {
            return new ComunicacaoApi(_uriService).Registro_GerarHttpCliente();
        }

        T Retorno<T>((T, T, System.Net.HttpStatusCode, HttpResponseMessage, object, bool) xResposta) where T : class
        {
            RetNumero = xResposta.Item6 ? 0 : 1;
            RetTexto = xResposta.Item6 ? string.Empty : Mensagem(xResposta.Item2) ?? ("O serviço de vales respondeu " + (int)xResposta.Item3);
            return xResposta.Item6 ? xResposta.Item1 : null;
        }

        static string Mensagem(object xErro)
        {
            switch (xErro)
            {
                case ValeSimplesResponse r: return r.validations ?? r.retTexto;
                case ValeListResponse r: return r.validations ?? r.retTexto;
                case ValeStatusPutResponse r: return r.validations ?? r.retTexto;
                default: return null;
            }
        }

        /// <summary>
        /// Relative paths that are resolved against the base URI given to the client.
        /// </summary>
        struct Urls
        {
            public const string Vale = "/api/vale";
            public static string Vale_Nro(string xNroVale) => $"/api/vale/{Uri.EscapeDataString(xNroVale ?? string.Empty)}";
            public static string Pendentes(Guid xReferencia) => $"/api/vale/pendentes/{xReferencia}";
            public static string Status(Guid? xId) => $"/api/vale/{xId}/status";
        }
    }
}
