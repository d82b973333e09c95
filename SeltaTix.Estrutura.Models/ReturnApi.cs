/*
 * API reply carrying a title, activity and context trace ids, and a redirect Uri.
 */
using SeltaTix.Estrutura.Models.InterfaceModels;
using System;

namespace SeltaTix.Estrutura.Models
{
    public class ReturnApi
    {
        public string Title { get; set; }
        public string TraceIdActivity { get; set; }
        public string TraceIdContext { get; set; }
        public Uri RedirectResponse { get; set; }
    }
}
