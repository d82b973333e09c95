/*
 * Declares a Fechar delegate with a matching OnFechar event, beside an empty constructor and an
 * empty close-button handler.
 */
using JalviVan.Fit.Code;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for PropagandaBrowser.xaml
    /// </summary>
    public partial class PropagandaBrowser : UserControl
    {
        public delegate void Fechar();
        public event Fechar OnFechar;

        public PropagandaBrowser()
        {
        }

        private void BtnFecharPropaganda_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
