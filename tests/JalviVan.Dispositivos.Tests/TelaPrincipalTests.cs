/*
 * Opens the main device-test window, clicks each of its four test buttons, reaching them through
 * their private fields by reflection. It then checks that a window of each expected type is among
 * the application's open forms.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JalviVan.Dispositivos.Testes;
using Xunit;

namespace JalviVan.Dispositivos.Tests
{
    public class TelaPrincipalTests
    {
        [Fact]
        public void CadaBotaoAbreSuaTelaDeTeste()
        {
            using (var principal = new frmTelaPrincipal())
            {
                principal.Show();
                foreach (var botao in new[] { "btnTesteImpressora", "btnTesteBalanca", "btnTesteCodigoBarra", "btTesteDisplay" })
                    ((Button)typeof(frmTelaPrincipal).GetField(botao, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(principal)).PerformClick();
                // Lets pending window messages run once before the open forms are listed.
                Application.DoEvents();

                var abertas = Application.OpenForms.Cast<Form>().Select(f => f.GetType()).ToList();
                Assert.Contains(typeof(frmImpressora), abertas);
                Assert.Contains(typeof(frmBalanca), abertas);
                Assert.Contains(typeof(frmLeitorCodigoBarra), abertas);
                Assert.Contains(typeof(frmTecladoDisplay), abertas);
                // ToList copies the forms first, because closing one removes it from OpenForms
                // while it is being walked.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != principal).ToList()) f.Close();
            }
        }
    }
}
