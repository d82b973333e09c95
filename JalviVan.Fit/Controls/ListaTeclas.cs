using System.Windows.Controls;
using System.Windows.Input;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// The arrow keys on the list screens: Up and Down move the selection one row, within the
    /// list, and give the list the focus.
    /// </summary>
    internal static class ListaTeclas
    {
        internal static bool Mover(ListBox xLista, KeyEventArgs xEvTecla)
        {
            if ((xEvTecla.Key != Key.Down && xEvTecla.Key != Key.Up) || xLista.Items.Count == 0)
                return false;

            int xIndice = xLista.SelectedIndex + (xEvTecla.Key == Key.Up ? -1 : 1);
            if (xIndice >= 0 && xIndice < xLista.Items.Count)
                xLista.SelectedIndex = xIndice;
            xLista.Focus();
            xEvTecla.Handled = true;
            return true;
        }
    }
}
