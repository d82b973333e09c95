/*
 * Sends one message twice through Email.EnviarEmail and expects the same success text both times.
 * Sender, recipient, subject, HTML body, SMTP host, credentials, port and flags stay the same, and
 * only the attachment array changes. The first call passes a one-element array holding a URL to a
 * PDF, and the second a one-element array holding plain text, each paired with the same
 * one-element name array. All inputs live in instance fields. xUnit builds a new instance for each
 * test, so the field initializers run before EnviarEmail is called even though the fields are
 * declared below the method.
 */
using TorleRix.Util;
using System.Linq;
using Xunit;
namespace TorleRix.Testes.Testes
{
    public class TesteEmail
    {
        [Fact]
        public void EnviarEmail()
        {
            // Arguments in order: sender address, display name, recipient, an empty string,
            // subject, HTML body, attachment array, attachment name array, SMTP host, the sender
            // address again, password field, port 587, xSSLFiscal, and the literals true and
            // 600000 passed through unchanged.
            string xRetorno = Email.EnviarEmail(xEmailFiscal, xNome,
                                                xDest, "",
                                                xTitulo, xHtml,
                                                xArquivo, xNomeArquivo,
                                                xSmtpFiscal, xEmailFiscal,
                                                xSenhaFiscal, xPortaFiscal, xSSLFiscal, true,600000);
            // The comparison is exact and case sensitive, so any change in the wording EnviarEmail
            // returns, including capitals or the "(s)" markers, fails this assertion.
            Assert.Equal("Email(s) enviado(s) com Sucesso", xRetorno);

            // Same call as above except for the attachment array. ToArray from System.Linq copies
            // the one-element literal array, so EnviarEmail receives a new array whose single
            // entry is plain text rather than a URL.
            xRetorno = Email.EnviarEmail(xEmailFiscal, xNome,
                                               xDest, "",
                                                xTitulo, xHtml,
                                                (new string[] { "Arquivo tozeira" }).ToArray(), xNomeArquivo,
                                                xSmtpFiscal, xEmailFiscal,
                                                xSenhaFiscal, xPortaFiscal, xSSLFiscal, true, 600000);
            // Expects the same success text for this attachment value too. Both calls share one
            // test, so a failed assertion after the first call stops the method before the second
            // call runs.
            Assert.Equal("Email(s) enviado(s) com Sucesso", xRetorno);
        }

        /// <summary>
        /// Used twice in each call, once as the sender address and again in the position just
        /// before the password.
        /// </summary>
        private string xEmailFiscal = "nfe@mail.example";
        /// <summary>
        /// Display name passed second; the same text also appears inside xTitulo and the HTML body.
        /// </summary>
        private string xNome = "SISTEMAS DE DEMONSTRAÇÃO";
        /// <summary>
        /// A single recipient address, passed as a plain string rather than an array.
        /// </summary>
        private string xDest = "destinatario@mail.example";
        /// <summary>
        /// Subject line. The same text appears as the page title and the h2 heading in xHtml, so
        /// keep all three in step if it changes.
        /// </summary>
        private string xTitulo = "Pedido de Venda - Nro. 1 - SISTEMAS DE DEMONSTRAÇÃO";
        /// <summary>
        /// One-element array holding a PDF URL, the same length as xNomeArquivo, which is passed
        /// right after it.
        /// </summary>
        private string[] xArquivo = new string[] { "https://storage.example/relatorios/resultados/20200220/10d9cced-8c1b-4326-8cf3-22314a1c972d.pdf" };
        /// <summary>
        /// Name paired with the attachment array; the second call reuses it with the plain-text
        /// entry.
        /// </summary>
        private string[] xNomeArquivo = new string[] { "PedVenda1-201908140951.pdf" };
        /// <summary>
        /// SMTP host name, passed in the ninth argument position.
        /// </summary>
        private string xSmtpFiscal = "smtp.gmail.com";
        /// <summary>
        /// Passed in the eleventh argument position, right after the repeated sender address.
        /// </summary>
        private string xSenhaFiscal = "<SENHA_SMTP>";
        /// <summary>
        /// Port 587, passed together with xSSLFiscal set to true.
        /// </summary>
        private int xPortaFiscal = 587;
        private bool xSSLFiscal = true;
        /// <summary>
        /// HTML body built as a centred table 600 pixels wide. Its first row holds three 200 by 75
        /// images, and 3 × 200 = 600 fills the width. A coloured row carries the subject as an h2
        /// plus a sentence naming the order. A 600 by 120 banner spans all three columns. Each line
        /// is padded with spaces and ends in CRLF, and the padding only adds whitespace to the sent
        /// markup.
        /// </summary>
        private string xHtml = " < !DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">                                           \r\n" +
            "<html>                                                                                                                                                                        \r\n" +
            "    <head>                                                                                                                                                                    \r\n" +
            "        <meta charset=\"utf-8\">                                                                                                                                              \r\n" +
            "        <title>Pedido de Venda - Nro. 1 - SISTEMAS DE DEMONSTRAÇÃO</title>                                                                                                                                          \r\n" +
            "    </head>                                                                                                                                                                   \r\n" +
            "    <body>                                                                                                                                                                    \r\n" +
            "        <table width=\"600\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\" style=\"border: 1px solid #E3E3E3\">                                           \r\n" +
            "            <tbody>                                                                                                                                                           \r\n" +
            "                <tr>                                                                                                                                                          \r\n" +
            "                      <td>                                                                                                                                                    \r\n" +
            "                          <img src=\"http://suporte.example/marketing/img_01.jpg\" alt=\"img1 zenlenex\" width=\"200\" height=\"75\" style=\"display:block\" />           \r\n" +
            "                      </td>                                                                                                                                                   \r\n" +
            "                      <td>                                                                                                                                                    \r\n" +
            "                          <img src=\"http://suporte.example/marketing/img_01_logo.jpg\" alt=\"img1 zenlenex\" width=\"200\" height=\"75\" style=\"display:block\"/>\r\n" +
            "                      </td>                                                                                                                                                   \r\n" +
            "                      <td>                                                                                                                                                    \r\n" +
            "                          <img src=\"http://suporte.example/marketing/img_01.jpg\" alt=\"img1 zenlenex\" width=\"200\" height=\"75\" style=\"display:block\" />           \r\n" +
            "                      </td>                                                                                                                                                   \r\n" +
            "                </tr>                                                                                                                                                         \r\n" +
            "                <tr>                                                                                                                                                          \r\n" +
            "                    <td colspan=\"3\" style=\"padding-left:40px; padding-right:40px; background:#246C97\">                                                                           \r\n" +
            "                        <h2 style=\"font-family:'Century Gothic', Arial, 'Lucida Sans'; color:#ffffff; text-align:center\">Pedido de Venda - Nro. 1 - SISTEMAS DE DEMONSTRAÇÃO</h2>                                  \r\n" +
            "                        <p style=\"font-family: 'Century Gothic', Arial, 'Lucida Sans'; font-size: 14px; color:#ffffff; text-align:center\">                                  \r\n" +
            "                            Segue anexo o Pedido de Venda referente ao Pedido Número 1 emitido em 14/08/2019 09:51                                                                                                                                       \r\n" +
            "                        </p>                                                                                                                                                  \r\n" +
            "                    </td>                                                                                                                                                     \r\n" +
            "                </tr>                                                                                                                                                         \r\n" +
            "                <tr>                                                                                                                                                          \r\n" +
            "                      <td colspan=\"3\">\r\n" +
            "                          <img src =\"http://suporte.example/marketing/img_03.jpg\" alt=\"img1 zenlenex\" width=\"600\" height=\"120\" style=\"display:block\" />\r\n" +
            "                      </td>\r\n" +
            "                </tr>                                                                                                                                                         \r\n" +
            "            </tbody>                                                                                                                                                          \r\n" +
            "        </table>                                                                                                                                                              \r\n" +
            "        <br/>                                                                                                                                                                 \r\n" +
            "        <br/>                                                                                                                                                                 \r\n" +
            "        <br/>                                                                                                                                                                 \r\n" +
            "    </body>                                                                                                                                                                   \r\n" +
            "</html>                                                                                                                                                                       \r\n";

    }
}
