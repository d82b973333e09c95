/*
 * Carries the details of a failed call to another system (HTTP status, calling method, system
 * name, response body and an optional redirect URL) alongside the usual message and inner
 * exception.
 */
using System;
using System.Net;

namespace SeltaTix.Shared.Util.Exceptions
{
    public class ComunicacaoException : Exception
    {
        public ComunicacaoException(HttpStatusCode status, string message, string inMethod, 
            string sistema, string messageResponse, string urlRedirect = "", Exception innerException = null) : base(message, innerException)
        {
            Status = status;
            InMethod = inMethod;
            UrlRedirect = urlRedirect;
            MessageResponse = messageResponse;
            Sistema = sistema;
            // IsRedirect is true only for status 302 Found with a non-blank redirect URL. A URL
            // given with any other status leaves it false.
            if(status == HttpStatusCode.Found && !Converte.IsNullOrWhiteSpace(urlRedirect))
            {
                IsRedirect = true;
            }
        }

        public HttpStatusCode Status { get; set; }
        public string InMethod { get; set; }
        public string UrlRedirect { get; set; }
        /// <summary>
        /// Get-only, so later changes to Status or UrlRedirect do not update it.
        /// </summary>
        public bool IsRedirect { get; }
        public string MessageResponse { get; set; }

        public string Sistema { get; set; }
        
    }
}
