/*
 * Data holder for one keyboard shortcut: its key text, function number and name, screen, title and
 * description.
 */
using Microsoft.Win32;
using TorleRix.Util;

namespace JalviVan.Fit.Code.Models
{
    public class AtalhoTeclado
    {
        public string Atalho { get; set; }
        public int NroFuncao { get; set; }
        public string Funcao { get; set; }
        public string Tela { get; set; }
        public string Titulo { get; set; }
        public string Descricao { get; set; }
    }
}
