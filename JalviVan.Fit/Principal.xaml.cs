/*
 * Declares part of the main window's state: text blocks and a button, an automatic-Enter flag, a
 * thread reference, and a tuple of finalization settings that starts with no printer, printing off
 * and no ECF control id.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace JalviVan.Fit
{
    public partial class Principal : Window
    {
        Grid xGridFocus;
        private TextBlock xTxtCodigo;
        private TextBlock xTxtDescricao;
        private TextBlock xTxtVUnCom;
        private TextBlock xTxtQCom;
        private TextBlock xTxtMed;
        private TextBlock xTxtVProd;
        private TextBlock xTxtVendedor;
        private Button xBtnCanc;
        private TextBlock xTxtBtnCanc;
        private TextBlock xTxtTituloProd;
        private TextBlock xTxtVUnComAux;

        bool EnterAutomaticoValor = false;

        /// <summary>
        /// Reference fields default to null, so this thread and the tuple's printer need a null
        /// check before use.
        /// </summary>
        private Thread thMsgAutoAtendimento;
        private (
            Code.clDispositivos.Impressora impressora,
            bool imprimir,
            int? idControleEcf
        ) parametrosFinalizacao = (null, false, null);
    }
}
