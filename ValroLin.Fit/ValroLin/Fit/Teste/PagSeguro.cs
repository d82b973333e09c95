/*
 * Test form whose Confirmar button fills a PagSeguro Modelo with one installment, an amount of
 * 10.20 and the reference "102020".
 */
using ValroLin.Fit.PagSeguro;
using TorleRix.Util;
using System;
using System.Windows.Forms;

namespace ValroLin.Fit.Teste
{
  public partial class PagSeguro : Form
  {
    public PagSeguro()
    {
        InitializeComponent();
    }

    private void btnConfirmar_Click(object sender, EventArgs e)
    {
        Modelo _modelo = new Modelo();
        _modelo.Installment = 1;
        _modelo.Amount = Converte.ToDecimal(10.20);
        _modelo.Reference = "102020";
    }
  }
}
