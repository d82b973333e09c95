using System;
using System.Windows.Forms;
using prjLibMELRADEX;
using prjLibMELRADEX.Models;

namespace prjLibMELRADEX.Exemplo
{
    /// <summary>
    /// Shows the library's error screen as a payment screen does: the message goes in Dados.MsgmErro
    /// before the form opens.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Dados.MsgmErro = args.Length > 0 ? string.Join(" ", args) : "Transação não autorizada";
            Application.Run(new FrmErro());
        }
    }
}
