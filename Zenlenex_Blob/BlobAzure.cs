using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;

namespace Zenlenex_Blob
{
    /// <summary>
    /// Acesso aos arquivos guardados no Azure Blob Storage. A chave de acesso é a string de
    /// conexão da conta de armazenamento; uma chave vazia ou inválida deixa RetNumero = 1 e
    /// nenhum download é feito.
    /// </summary>
    public class BlobAzure : TorleRix.Util.Propriedades
    {
        private readonly CloudStorageAccount conta;

        public BlobAzure(string xChaveAcesso)
        {
            if (string.IsNullOrWhiteSpace(xChaveAcesso) || !CloudStorageAccount.TryParse(xChaveAcesso, out conta))
            {
                this.RetNumero = 1;
                this.RetTexto = "Chave de acesso ao Blob inválida.";
                return;
            }

            this.RetNumero = 0;
            this.RetTexto = string.Empty;
        }

        /// <summary>
        /// Baixa o blob do endereço informado para um MemoryStream posicionado no início.
        /// Em caso de falha retorna null com RetNumero = 1 e o motivo em RetTexto.
        /// </summary>
        public async Task<Stream> BaixarBlobAsync(Uri xEnderecoBlob)
        {
            if (this.conta == null || xEnderecoBlob == null)
            {
                this.RetNumero = 1;
                this.RetTexto = "Endereço ou chave de acesso do Blob não informados.";
                return null;
            }

            try
            {
                CloudBlockBlob xBlob = new CloudBlockBlob(xEnderecoBlob, this.conta.Credentials);
                MemoryStream xArquivo = new MemoryStream();
                await xBlob.DownloadToStreamAsync(xArquivo);
                xArquivo.Position = 0;

                this.RetNumero = 0;
                this.RetTexto = string.Empty;
                return xArquivo;
            }
            catch (Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = "Erro ao baixar o Blob: " + ex.Message;
                return null;
            }
        }
    }
}
