/*
 * Product update request: authentication key/value pairs, the Uri of the data file, and the send
 * time.
 */
using SeltaTix.Estrutura.Models.InterfaceModels.Produto;
using System;
using System.Collections.Generic;

namespace SeltaTix.Estrutura.Models.Produto
{
    public class ProdutosAtualizar
    {
        public Dictionary<string, string> DadosAutenticacao { get; set; }
        public Uri LocalArquivo { get; set; }
        public DateTime DataEnvio { get; set; }        
    }
}
