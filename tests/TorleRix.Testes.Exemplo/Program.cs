using System;
using System.Windows.Forms;

namespace TorleRix.Testes.Exemplo
{
    /// <summary>
    /// Opens one of the TorleRix.Testes tool windows: "bd" opens the database tool
    /// (frmZenlenexConexaoBD), anything else the technician test screen (frmUtilidades).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(args.Length > 0 && args[0] == "bd" ? new frmZenlenexConexaoBD() : new frmUtilidades());
        }
    }
}
