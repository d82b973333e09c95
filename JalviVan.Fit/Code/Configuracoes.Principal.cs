using System.Windows;

namespace JalviVan.Fit.Code
{
    public partial class Configuracoes
    {
        /// <summary>
        /// Tela de vendas aberta (Principal), ou null fora da venda.
        /// </summary>
        public static Principal FrmPrincipal { get; set; }

        /// <summary>
        /// The sale window of the session; the calling window is closed once it is on screen.
        /// </summary>
        static partial void Registro_AbrirPrincipal(Window xJanela)
        {
            FrmPrincipal = new Principal();
            FrmPrincipal.Show(xJanela, true);
        }
    }
}
