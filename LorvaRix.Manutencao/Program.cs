using System;
using System.Windows.Forms;

namespace LorvaRix.Manutencao
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada da ferramenta de manutenção do SAT
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmConfiguracaoSAT());
        }
    }
}
