/*
 * One sellable variation of a product, with codes, prices, stock, a scale flag, photos, a
 * promotion and physical dimensions. ProdutoPaiId links it to its parent product.
 */
using SeltaTix.Estrutura.Models.InterfaceModels.Produto;
using System.Collections.Generic;

namespace SeltaTix.Estrutura.Models.Models.Produto
{
    public class ProdutoVariacao: IVariacao
    {
        public string ProdutoId { get; set; }
        public string CodigoPrincipal { get; set; }
        public string Descricao { get; set; }
        public string ProdutoPaiId { get; set; }
        public string Grupo { get; set; }
        public string Medida { get; set; }
        /// <summary>
        /// Unlike the order and item models, these decimals carry no BsonRepresentation attribute,
        /// so they use the serializer's default decimal mapping.
        /// </summary>
        public decimal Valor { get; set; }
        public decimal ValorCompra { get; set; }
        public bool ProdutoBalanca { get; set; }
        public decimal EstoqueAtual { get; set; }
        public bool Padrao { get; set; }
        public bool Ativo{ get; set; }
        public string Marca { get; set; }
        public List<ProdutoFoto> Foto { get; set; }
        public Promocao Promocao{ get; set; }
        /// <summary>
        /// Extra codes besides CodigoPrincipal. Foto, Promocao and Codigos stay null unless set,
        /// since nothing here creates them.
        /// </summary>
        public List<string> Codigos { get; set; }
        public decimal EstoqueMinimo { get; set; }
        public string Ncm { get; set; }
        public string Setor { get; set; }
        public bool Novo { get; set; }
        public decimal PesoLiquido { get; set; }
        public decimal PesoBruto { get; set; }
        public decimal Altura { get; set; }
        public decimal Profundidade { get; set; }
        public decimal Largura { get; set; }
    }
}
