/*
 * Record of one product processing run for a store and application, with lists of pending and
 * updated products and a status.
 */
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Estrutura.Models.Produto;
using SeltaTix.Models.interfaces;
using SeltaTix.Shared.Util;
using System;
using System.Collections.Generic;

namespace SeltaTix.Models.Aplicacao
{
    public class ProdutoProcessamento: IProdutoProcessamento
    {
        public Guid Id { get; set; }

        /// <summary>
        /// Both lists start empty, so callers can add to them without creating them first.
        /// </summary>
        public ProdutoProcessamento() {
            ProdutosPendentes = new List<Produtos>();
            ProdutosAtualizado = new List<Produtos>();
        }
        public List<Produtos> ProdutosPendentes { get; set; }
        public List<Produtos> ProdutosAtualizado { get; set; }
        public Guid ProcessamentoId { get; set; }
        public Guid LojaId { get; set; }
        public int CodigoAplicacao { get; set; }
        public TpSituacaoProcessamento TpSituacao { get; set; }

        /// <summary>
        /// Always computed from TpSituacao through Converte.ToDisplayName. The empty setter
        /// discards any assigned or deserialized text.
        /// </summary>
        public string DescricaoSituacao {
            get {
                return Converte.ToDisplayName(TpSituacao);
            }
            set { }
        }
    }
}
