using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Formas de leitura do cartão que o TEF aceita numa captura; combinam-se.
    /// </summary>
    [Flags]
    public enum tpCaptura
    {
        Banda = 1,
        Manual = 2,
        Aproxima = 4,
        Sem_ErroImpedimento = 8,
        Com_CapturaNFC = 16
    }

    /// <summary>
    /// Pedido ao cliente para apresentar o cartão, nas formas que o TEF aceita.
    /// </summary>
    public partial class CartaoTef : UserControl
    {
        public CartaoTef()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the accepted ways of presenting the card; NFC capture counts as contactless.
        /// </summary>
        public void Show(tpCaptura xCaptura)
        {
            List<string> xFormas = new List<string>();
            if (xCaptura.HasFlag(tpCaptura.Banda))
                xFormas.Add("passe");
            if (xCaptura.HasFlag(tpCaptura.Aproxima) || xCaptura.HasFlag(tpCaptura.Com_CapturaNFC))
                xFormas.Add("aproxime");
            if (xCaptura.HasFlag(tpCaptura.Manual))
                xFormas.Add("digite");

            TxtMensagem.Text = xFormas.Count == 0 ? "Aguardando o Cartão" : "Insira, " + string.Join(" ou ", xFormas) + " o cartão";
        }
    }
}
