/*
 * The contract for controls that can be shown, hidden, raise a close event and handle forwarded
 * key presses.
 */
using System.Windows;
using System.Windows.Input;

namespace JalviVan.Ecommerce.Controls.Interfaces
{
    public delegate void FecharTela();
    internal interface IControlsExtender
    {
        Visibility Visibility { get; set; }
        void Show  ();
        void Hide  ();
        event FecharTela OnFechar;

        void KeyDownControl(KeyEventArgs e);
    }
}
