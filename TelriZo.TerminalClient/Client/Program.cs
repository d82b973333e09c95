using System;
using System.Windows.Forms;

namespace TelriZo.TerminalClient.Client
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created; Windows Forms throws if it is called
            // afterwards.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormConsulta());
        }
    }
}
