/*
 * A help panel that holds three hidden grids and shows one of them, chosen by TpDica. The host
 * listens to OnFechou, which is raised by the exit button or the Escape key.
 */
using JalviVan.Fit.Code;
using System.Windows;
using System.Windows.Input;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Lógica interna para cad_Dica.xaml
    /// </summary>
    public partial class cad_Dica : System.Windows.Controls.UserControl, IKeyDown
    {

        public delegate void Fechar();
        public event Fechar OnFechou;

        public enum TpDica
        {
            Etiqueta,
            Configs,
            ListaProdutos
        }

        public cad_Dica()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All three grids are hidden first, so only the chosen one is visible. A value outside the
        /// enum leaves all three hidden.
        /// </summary>
        public void Show(TpDica xTpDica)
        {
            this.GrdLojaConfigs.Visibility = Visibility.Hidden;
            this.GrdEtiquetas.Visibility = Visibility.Hidden;
            this.GrdProdutos.Visibility = Visibility.Hidden;

            switch (xTpDica)
            {
                case TpDica.Etiqueta:
                    this.GrdEtiquetas.Visibility = Visibility.Visible;
                    break;

                case TpDica.Configs:
                    this.GrdLojaConfigs.Visibility = Visibility.Visible;
                    break;

                case TpDica.ListaProdutos:
                    this.GrdProdutos.Visibility = Visibility.Visible;
                    break;
            }


        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            OnFechou?.Invoke();

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Only Escape closes the panel, but every key is marked as handled, so none of them reach
        /// the host.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
                this.BtnSair_Click(null, null);

            xEvTecla.Handled = true;
        }

        #region Impressao

        public void Registro_Display()
        {
            if (clDispositivos.Display == null)
                return;


        }
        #endregion


    }
}
