/*
 * Runs frmTelaPrincipal on the Windows Forms message loop. Any exception that escapes the loop is
 * caught, its message is read into a local, and Main then returns.
 */
using JalviVan.Dispositivos.Testes;
using System;
using System.Windows.Forms;

namespace JalviVan.Dispositivos
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            try
            {
                Application.Run(new frmTelaPrincipal());
            }
            catch (Exception erro)
            {
                string x = erro.Message;
            }
        }
    }
}
