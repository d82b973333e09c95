/*
 * Body that AutenticacaoService posts to /clients. Both allow lists start as a single "*" entry
 * unless the caller replaces them.
 */
using System.Collections.Generic;

namespace JalviVan.Fit.Code.Integracoes.Yandeh.Models
{
    public class AutenticacaoModel 
    {
        public string Name { get; set; }
        public List<string> AllowedIPs { get; set; } = new List<string> { "*" };
        public List<string> AllowedDomains { get; set; } = new List<string> { "*" };
    }
}
