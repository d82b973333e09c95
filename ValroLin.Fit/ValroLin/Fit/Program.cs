using ValroLin.Fit.Teste;
using System;
using System.Windows.Forms;
namespace ValroLin.Fit
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The test form is the only thing started; STAThread is required for Windows Forms.
            Application.Run(new frmTeste());
        }
    }
}
