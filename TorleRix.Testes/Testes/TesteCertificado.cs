/*
 * Tests the Certificado helper from TorleRix.Util in two theories. The first loads a certificate
 * from one pipe-joined string through RetornarCertificado. The second installs one from an address
 * and a separate second string through InstalarCertificado. Both write the elapsed time to the
 * xUnit output. Both expect a CryptographicException for rows marked not correct, and then check
 * that nothing was returned. Assertion failures inside the try blocks are not
 * CryptographicException, so they pass through the catch and fail the test.
 */
using TorleRix.Util;
using System;
using System.Security.Cryptography.X509Certificates;
using Xunit;
using Xunit.Abstractions;

namespace TorleRix.Testes.Testes
{
    public class TesteCertificado
    {
        /// <summary>
        /// xUnit supplies this through the constructor, and lines written to it appear in that
        /// test's output.
        /// </summary>
        private readonly ITestOutputHelper output;

        public TesteCertificado(ITestOutputHelper output)
        {
            this.output = output;
        }



        [Theory]
        [InlineData(1, "https://storage.example/drive/clientes/cliente_exemplo/certificado_exemplo.pfx|SENHA_CERTIFICADO", true)]
        public void TesteDeLeituraDeCertificado(int nteste, string xUrl, bool Correto)
        {
            // Stays null when RetornarCertificado throws, which the Assert.Null in the catch block
            // relies on.
            X509Certificate2 xCertificado = null;
            DateTime dtFIM = DateTime.Now;
            // Both stamps are taken at method start, so the printed span covers building
            // Certificado as well as the call itself.
            DateTime dtINICIO = DateTime.Now;

            try
            {
                Certificado xCertificadoUtil = new Certificado();

                xCertificado = xCertificadoUtil.RetornarCertificado(xUrl);
                dtFIM = DateTime.Now;
                output.WriteLine((dtFIM - dtINICIO).ToString());

                if (Correto)
                {
                    Assert.NotNull(xCertificado);
                }
                else
                {
                    Assert.Null(xCertificado);
                }
            }
            catch (System.Security.Cryptography.CryptographicException ce)
            {
                dtFIM = DateTime.Now;
                output.WriteLine((dtFIM - dtINICIO).ToString());
                output.WriteLine(ce.Message);
                Assert.False(Correto);
                Assert.Null(xCertificado);
            }
        }

        [Theory]
        [InlineData("https://storage.example/drive/clientes/cliente_exemplo/CERTIFICADO_EXEMPLO.pfx", "SENHA_CERTIFICADO", true)]
        [InlineData("https://storage.example/drive/clientes/cliente_exemplo/CERTIFICADO_EXEMPLO.pfx", "SENHA_INVALIDA", false)]
        [InlineData("C:\\Certificados\\CERTIFICADO_EXEMPLO.pfx", "SENHA_CERTIFICADO", true)]
        public void TesteDeSalvamentoDoCertificado(string xEndereco, string Senha, bool Correto)
        {
            DateTime dtFIM = DateTime.Now;
            DateTime dtINICIO = DateTime.Now;
            Certificado xCertificado = new Certificado();
            string xRetorno = "";
            try
            {
                // If InstalarCertificado throws, this assignment never runs and xRetorno keeps its
                // empty initial value, which the catch checks with Assert.Empty.
                xRetorno = xCertificado.InstalarCertificado(xEndereco, Senha);
                dtFIM = DateTime.Now;

                if (Correto)
                {
                    output.WriteLine((dtFIM - dtINICIO).ToString());
                    Assert.NotNull(xRetorno);
                    Assert.NotEmpty(xRetorno);
                    Assert.Equal("4A241911295AA24A", xRetorno);
                }
                else
                {
                    // A row marked not correct that returns without throwing is failed here, and
                    // this assertion exception is not caught below.
                    Assert.True(false, "A CryptographicException was expected for an invalid password.");
                }
            }
            catch (System.Security.Cryptography.CryptographicException ce)
            {
                dtFIM = DateTime.Now;
                output.WriteLine((dtFIM - dtINICIO).ToString());
                output.WriteLine(ce.Message);
                Assert.False(Correto);
                Assert.Empty(xRetorno);
            }
        }
    }
}
