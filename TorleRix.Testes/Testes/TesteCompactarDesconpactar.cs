/*
 * Sends a file read from a fixed local path through Zip.ComprimirArquivo and then
 * Zip.DescomprimirArquivo. It writes the result to a uniquely named .rpt file and checks only that
 * the file exists before deleting it.
 */
using TorleRix.Util;
using System;
using System.IO;
using Xunit;

namespace TorleRix.Testes.Testes
{
    public class TesteCompactarDesconpactar
    {
        [Fact]
        public void TestarCompactarDesconpactar()
        {
            string xOrigem = @"C:\Desenvolvimento\DevOps\zenlenex-v4\TelriZo\TelriZo.Web\relatorios\rpt\109902.rpt";
            string xDestinoPasta = string.Format(@"C:\Zenlenex\{0}", Guid.NewGuid());
            // A fresh Guid in the name keeps repeated runs from colliding, and only this path is
            // written and deleted.
            string xDestinoArquivo = string.Format(@"C:\Zenlenex\{0}.rpt", Guid.NewGuid());
            byte[] xArquivo = File.ReadAllBytes(xOrigem);
            byte[] xCompactado = Zip.ComprimirArquivo(xArquivo);
            // Action
            byte[] xDescompactado = Zip.DescomprimirArquivo(xCompactado);
            using (FileStream fs = new FileStream(xDestinoArquivo, FileMode.Create, FileAccess.Write))
            {
                fs.Write(xDescompactado, 0, xDescompactado.Length);
                fs.Close();
            }
            // Assert
            Assert.True(File.Exists(xDestinoArquivo));
            File.Delete(xDestinoArquivo);
        }

    }
}
