
namespace JalviVan.Fit.Code.Models
{
    /// <summary>
    /// Sub-item definition attached to a product. TpSubItem decides whether Item or Modificador
    /// holds the data.
    /// </summary>
    public class ProdutoSubItem
    {
        public int IdSubItem { get; set; }
        public int? IdProdutoPai { get; set; }
        public int IdProduto { get; set; }
        public int Nivel { get; set; }
        public TpSubItem TpSubItem { get; set; }
        public SubItem Item { get; set; }
        public ModificadorDados Modificador { get; set; }
        public int Ordem { get; set; }

        //Utilizado para Acompanhamento
        public decimal Fator { get; set; }
        public int Qtd { get; set; }
        public int QtdMin { get; set; }
        public int QtdMax { get; set; }

        //Utilizado para ser exibido em tela
        //Estado do item
        public TpEstado TpEstado { get; set; } = TpEstado.Maximizado;
        //Indica se deve ou não carregar o item (Apenas para TpSubItem.SubItemListagem)
        public bool Carregar { get; set; } = true;
    }
}
