/*
 * Renders an NFC-e receipt into a temporary file in place of the printer and checks the raw bytes
 * of the GS ( k command that stores the QR code data. The document is minimal: a key, tpAmb and
 * the infNFeSupl block with the QR URL.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace JalviVan.Tests
{
    public class CupomQrCodeTests
    {
        [Fact]
        public void QrCodeDaNfceSaiComoQrCodeComOTamanhoEmBytes()
        {
            // 174 characters: the length bytes (177, 0) are above 127.
            string url = "https://qr.sefaz.test/nfce?p=35261212345678000195650010000001231000000018|2|2|1|".PadRight(174, 'A');
            string xml = "<NFe xmlns=\"http://www.portalfiscal.inf.br/nfe\"><infNFe Id=\"NFe35261212345678000195650010000001231000000018\"><ide><tpAmb>1</tpAmb></ide></infNFe>"
                        + "<infNFeSupl><qrCode>" + url + "</qrCode><urlChave>https://chave.sefaz.test</urlChave></infNFeSupl></NFe>";
            string arquivo = Path.Combine(Path.GetTempPath(), "nfce-qr-" + Guid.NewGuid() + ".txt");
            try
            {
                EvlaTia.NFCeMini nfce = new EvlaTia.NFCeMini();
                nfce.GerarDanfeNFCe(EvlaTia.NFCeMini.TpSituacao.Autorizada, "N_EPSON", EvlaTia.NFCeMini.ModeloImpressora.Mini, 48, xml, "", 1, 2, arquivo, "", "", true);

                Assert.Equal(0, nfce.RetNumero);
                // ISO-8859-1 maps every byte 0 to 255 to the char of the same value, so the byte
                // 177 reads back as (char)177 in the string.
                string bytes = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(arquivo));
                // GS ( k pL pH 49 80 48: the QR Code data, stored with its length + 3 in two bytes.
                Assert.Contains("\u001d(k" + (char)177 + (char)0 + "1P0" + url, bytes);
            }
            finally
            {
                // The file is removed even when rendering or an assertion fails.
                File.Delete(arquivo);
            }
        }
    }
}
