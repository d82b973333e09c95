/*
 * Describes one product-update run: request and processing ids, the Uri of the file to read, and
 * credentials as key/value pairs.
 */
using SeltaTix.Estrutura.Models.InterfaceModels.Produto;
using System;
using System.Collections.Generic;

namespace SeltaTix.Estrutura.Models.Models.Produto
{
    public class ProdutoAtualizacaoDados
    {
        public Guid RequisicaoId { get; set; }
        public Guid ProcessamentoId { get; set; }
        public Uri LocalArquivo { get; set; }
        public Dictionary<string, string> Credenciais { get; set; }
    }
}
