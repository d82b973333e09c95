/*
 * Drives frmInterativo, the input dialog of the payment screens, by setting its text box and
 * calling its private key handler. The dialog reads which field to collect from the static
 * Dados.Coleta, writes the answer into Dados, and sets Coleta back to "operacao" once it accepts a
 * value. Because Dados is static, each test first sets the fields it checks. Closing the dialog
 * without an answer sets Dados.Cancelar. Invalid text clears the box and leaves the dialog open.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using prjLibMELRADEX;
using prjLibMELRADEX.Models;
using Xunit;

// The WinForms tests share Mono's one UI toolkit: no two test classes run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorvaRix.Tests
{
    /// <summary>
    /// The payment screens' input dialog, answered from the keyboard (needs an X display: xvfb-run).
    /// </summary>
    public class InterativoTests
    {
        /// <summary>
        /// The private txb_KeyUp handler is called through reflection with a null sender. This
        /// makes the key press happen without a real keyboard event.
        /// </summary>
        private static void Tecla(frmInterativo frm, string texto, Keys tecla)
        {
            frm.txb.Text = texto;
            typeof(frmInterativo).GetMethod("txb_KeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, new KeyEventArgs(tecla) });
        }

        private static void Abrir(string coleta, Action<frmInterativo> acao)
        {
            using (var frm = new frmInterativo())
            {
                // Coleta must be set before Show, because the dialog decides what it is collecting
                // from it.
                Dados.Coleta = coleta;
                frm.Show();
                acao(frm);
                // Every path, whether answered or closed, must leave Coleta reset to "operacao".
                Assert.Equal("operacao", Dados.Coleta);
            }
        }

        [Fact]
        public void AnswersGoBackThroughDadosAndAnUnansweredCloseCancels()
        {
            // Cancelar is static and may still be true from another test, so it is cleared first.
            Dados.Cancelar = false;
            Abrir("numeroParcelas", frm => Tecla(frm, "3", Keys.Return));
            Assert.Equal(3, Dados.NumeroParcelas);

            // The payment-type menu closes on the digit key alone.
            Abrir("operacao", frm => Tecla(frm, "", Keys.D2));
            Assert.Equal(2, Dados.Operacao);
            Assert.False(Dados.Cancelar);

            // The dialog is closed without any answer, which must set Cancelar.
            Abrir("ultimos4digitos", frm => frm.Close());
            Assert.True(Dados.Cancelar);
        }

        [Fact]
        public void TextThatIsNotANumberIsClearedAndTheDialogStaysOpen()
        {
            // Starting values other than 3 make the final assertions show that only the valid "3"
            // entries were stored.
            Dados.Cancelar = false;
            Dados.Operacao = 1;
            Dados.NumeroParcelas = 2;
            // "99999999999" is above int.MaxValue (2147483647), so it fails like non-numeric text
            // does.
            foreach (var caso in new[] { new[] { "operacao", "a" }, new[] { "numeroParcelas", "x" }, new[] { "numeroParcelas", "99999999999" } })
            {
                using (var frm = new frmInterativo())
                {
                    Dados.Coleta = caso[0];
                    frm.Show();
                    Tecla(frm, caso[1], Keys.Return);
                    Assert.True(frm.Visible);
                    Assert.Equal("", frm.txb.Text);
                    Assert.Equal(caso[0], Dados.Coleta);
                    // After the rejected entry, the same open dialog must still accept a valid
                    // one.
                    Tecla(frm, "3", Keys.Return);
                    Assert.Equal("operacao", Dados.Coleta);
                }
            }
            Assert.Equal(3, Dados.Operacao);
            Assert.Equal(3, Dados.NumeroParcelas);
            Assert.False(Dados.Cancelar);
        }
    }
}
