/*
 * Holds the result state that API integrations share (outcome number, message, HTTP status, a
 * configured flag and the reason it is not configured) and builds the HttpClient their requests go
 * through.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http.Headers;

namespace JalviVan.Fit.Code.Integracoes
{
	public class IntegracaoAPI
	{
		public int RetNumero { get; set; }

		public string RetTexto { get; set; }

		public HttpStatusCode RetStatusCode { get; set; }

		public bool? ApiConfigurada { get; set; }

		public string MotivoNaoConfiguracao { get; set; }

		/// <summary>
		/// Creates a new client on every call with a 90-second timeout and JSON Accept headers. The
		/// authorization header is added only when one is passed. Setting TLS 1.2 on
		/// ServicePointManager affects the whole process, not just this client.
		/// </summary>
		internal HttpClient retHttpClient(string xUrl, AuthenticationHeaderValue xAuthorization)
		{
			try
			{
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

				HttpClient httpClient = new HttpClient
				{
					BaseAddress = new Uri(xUrl),
					Timeout = new TimeSpan(0, 1, 30)
				};

				httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("text/json"));
				httpClient.DefaultRequestHeaders.Accept.ParseAdd("application/json");
				if (xAuthorization != null)
				{
					httpClient.DefaultRequestHeaders.Authorization = xAuthorization;
				}

				return httpClient;
			}
			catch (HttpListenerException ex)
			{
				RetTexto = ex.Message;
				RetNumero = 1;
				return null;
			}
		}
	}
}
