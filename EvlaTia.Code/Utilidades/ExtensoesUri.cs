/*
 * Downloads a blob as bytes through a BlobAzure client built from the access key and returns null
 * when that client reports a nonzero RetNumero. The stream is cast to MemoryStream for ToArray, so
 * another stream type throws to the caller.
 */
using System;
using System.Threading.Tasks;
using Zenlenex_Blob;

namespace EvlaTia.Code.Utilidades
{
    internal static class ExtensoesUri
    {
        internal static async Task<byte[]> BaixarArquivo(this Uri xEnderecoBlob, string xChaveAcesso)
        {
            try
            {
                BlobAzure xBlob = new BlobAzure(xChaveAcesso);
                if (xBlob.RetNumero == 0)
                {
                    var xRetorno = (System.IO.MemoryStream)await xBlob.BaixarBlobAsync(xEnderecoBlob);
                    return xRetorno?.ToArray();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return null;
        }
    }
}
