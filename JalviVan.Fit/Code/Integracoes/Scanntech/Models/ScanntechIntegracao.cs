/*
 * Holds the integration settings: credentials, store and local ids, and endpoint paths whose
 * placeholders are filled in once at construction. The base URL may list several hosts separated
 * by '|'. The first host is used until RotacionarUrl picks one at random, which Service triggers
 * after timeouts, server errors and unavailability.
 */
using System;
using System.Linq;

namespace JalviVan.Fit.Code.Integracoes.Scanntech.Models
{
    public class ScanntechIntegracao
    {
        public bool Habilitado { get; private set; }
        public string BaseUrl { get; private set; }
        public string EndpointVendas { get; private set; }
        public string EndpointPromocoes { get; private set; }
        public string EndpointFechamentos { get; private set; }
        public string EndpointReenvioMovimentos { get; private set; }
        public string EndpointReenvioFechamentos { get; private set; }
        public string Usuario { get; private set; }
        public string Senha { get; private set; }
        public int IdLoja { get; private set; }
        public int IdLocal { get; private set; }

        private string[] RotacaoBaseUrl { get; set; }

        public ScanntechIntegracao(bool habilitado, string baseUrl, string endpointVendas, string endpointPromocoes, string endpointFechamentos, string endpointReenvioMovimentos, string endpointReenvioFechamentos, string usuario, string senha, int idLoja, int idLocal)
        {
            Habilitado = habilitado;
            // Split always yields at least one entry, so index 0 exists; "a|b" gives hosts "a" and
            // "b", with "a" first. A null baseUrl throws here.
            RotacaoBaseUrl = baseUrl.Split('|');
            BaseUrl = RotacaoBaseUrl[0];
            Usuario = usuario;
            Senha = senha;
            IdLoja = idLoja;
            IdLocal = idLocal;
            // Placeholders are replaced literally, e.g. "v1/{idEmpresa}/{idLocal}" with ids 5 and
            // 2 becomes "v1/5/2". Each endpoint argument must be non-null.
            EndpointPromocoes = endpointPromocoes.Replace("{idEmpresa}", IdLoja.ToString()).Replace("{idLocal}", idLocal.ToString());
            EndpointFechamentos = endpointFechamentos.Replace("{idEmpresa}", IdLoja.ToString()).Replace("{idLocal}", idLocal.ToString());
            EndpointVendas = endpointVendas.Replace("{idEmpresa}", IdLoja.ToString()).Replace("{idLocal}", idLocal.ToString());
            EndpointReenvioMovimentos = endpointReenvioMovimentos.Replace("{idEmpresa}", IdLoja.ToString()).Replace("{idLocal}", idLocal.ToString());
            EndpointReenvioFechamentos = endpointReenvioFechamentos.Replace("{idEmpresa}", IdLoja.ToString()).Replace("{idLocal}", idLocal.ToString());
        }

        public void RotacionarUrl()
        {
            try
            {
                var random = new Random();
                // The upper bound is exclusive, so any index can come out, including the current
                // one; with a single host nothing changes.
                int novoIndice = random.Next(0, RotacaoBaseUrl.Count());
                BaseUrl = RotacaoBaseUrl[novoIndice];
            }
            catch
            {
                BaseUrl = RotacaoBaseUrl[0];
            }
        }
    }
}
