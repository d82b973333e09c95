/*
 * Searches products and lets the user pick one from a grid. The choice is reported through
 * OnFechar with the chosen id (0 when leaving) and the grid's data. ShowProduto runs
 * Registro_ConsultaProdutos, which builds a filter from either an id or a text, queries through
 * Produto_Dados and turns the rows into a list with Registro_RetornaLista. Show then makes that
 * list the grid's DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using JalviVan.Fit.Code;
using System.Collections.Generic;
using static JalviVan.Fit.Classe.code.clProduto;
using TorleRix.Util;
using System.Data;
using System.Linq;
using System.Text;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Interação lógica para PesquisaGenerica.xaml
    /// </summary>
    public partial class PesquisaGenerica : UserControl
    {
        # region Eventos
        /// <summary>
        /// Receives the selected product id, or 0 when the search is left without a choice, plus
        /// the data the grid was showing.
        /// </summary>
        public delegate void Fechar(int xIdSelecionado, object xSource);

        public event Fechar OnFechar;
        #endregion Eventos

        public PesquisaGenerica()
        {
            InitializeComponent();
        }
        public void Show(object xSource)
        {
            GrdSelecao.DataContext = xSource;
            GrdSelecao.Items.Refresh();
        }

        public void ShowProduto(string IdProduto = "", string DescricaoOuCodigoProduto = "")
        {

            List<Produto_Dados.ProdutoPesq> lista = Registro_ConsultaProdutos(IdProduto, DescricaoOuCodigoProduto);

            // With exactly one match the selection is reported at once using that product's id,
            // and the list still goes to Show below. A null list from a failed or empty search
            // skips this and becomes the grid's data.
            if (lista !=null  && lista.Count == 1) OnFechar?.Invoke(lista.FirstOrDefault().IdProduto, lista);
            Show(lista);

        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            OnFechar?.Invoke(0, GrdSelecao.DataContext);
        }

        private void BtnEditar_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's Tag is read as the product id, so each row's button has to
            // carry that id in its Tag.
            OnFechar?.Invoke(Converte.CInt((sender as Button).Tag), GrdSelecao.DataContext);
        }

        /// <summary>
        /// Returns the matching products, or null after showing a message when the query reports an
        /// error, finds no rows or throws. The finally block hides the loading indicator on every
        /// one of these paths.
        /// </summary>
        public List<Produto_Dados.ProdutoPesq> Registro_ConsultaProdutos(string IdProduto = "", string DescricaoProduto = "")
        {

            try
            {

                Configuracoes.MostrarCarregando("Buscando Produtos", "Estamos Buscando os Produtos");
                Produto_Dados xProduto = new Produto_Dados
                {
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    Id_Master = Configuracoes.Id_Master,
                    StringConexao = Configuracoes.StringConexao,
                };

                // Passed as the last argument of Registro_Consulta: 1 for a lookup by id, 150 for
                // a text search.
                int SELECT = 1;


                StringBuilder SQLLIST = new StringBuilder();
                string pCampos =
                       " pro_idProduto,pro_codProduto,pro_descProduto,pro_descCategoria,pro_descSubCategoria,pro_indStatus,pro_descMedida,pro_tpBalanca,pro_idTabPreco,pro_idNcm,pro_idImposto,pro_vCompra,pro_vProd,pro_qSaldo,pro_descLocal ";
                string pOrderBy =
                       "     pro_descProduto asc,pro_codProduto asc";

                //Montar o Select após a pesquisa

                if (string.IsNullOrWhiteSpace(IdProduto))
                {

                    SELECT = 150;

                    // Single quotes are doubled because the text sits inside a quoted SQL literal.
                    // For example, O'Neil gives (pro_descProduto like '%O''Neil%' OR
                    // pro_codProduto Like'%O''Neil%') and pro_indStatus =0. A null text gives the
                    // pattern '%%'.
                    string pDescricao = (DescricaoProduto ?? string.Empty).Replace("'", "''");

                    SQLLIST = new StringBuilder();
                    SQLLIST.Append("     (pro_descProduto like '%" + pDescricao + "%' ");
                    SQLLIST.Append(" OR pro_codProduto Like'%" + pDescricao + "%')");
                    SQLLIST.Append(" and pro_indStatus =0");


                }
                else
                {
                    // An id lookup filters only on pro_idProduto, with no pro_indStatus condition.
                    SQLLIST.Append("       pro_idProduto =" + Converte.CInt(IdProduto));
                }



                DataTable dt_REG = xProduto.Registro_Consulta(pCampos, SQLLIST.ToString(), pOrderBy, SELECT);

                // RetNumero 1 marks a failed query, with the reason in RetTexto, and is checked
                // before dt_REG is used.
                if (xProduto.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Pesquisar Produtos", "Houve um erro ao pesquisar os Produtos Motivo: " + xProduto.RetTexto, Mensagem.TpMensagem.Erro);
                    return null;
                }
                else if (dt_REG.Rows.Count == 0)
                {
                    Configuracoes.MostrarMensagem("Pesquisar Produtos", "Nem um Produto foi Localizado", Mensagem.TpMensagem.Erro);
                    return null;
                }
                else
                {
                    return Registro_RetornaLista(dt_REG);
                }
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Pesquisar Produtos", "Houve um erro ao pesquisar os Produtos </br>Erro: " + ex.Message, Mensagem.TpMensagem.Erro);
                return null;
            }
            finally
            {
                Configuracoes.OcultarCarregando();

            }


        }



        /// <summary>
        /// Maps each row to a ProdutoPesq in table order, sending pro_descSubCategoria to DescSetor
        /// and pro_vProd to VUnCom. If any conversion throws, the rows already read are dropped and
        /// an empty, non-null list is returned.
        /// </summary>
        private List<Produto_Dados.ProdutoPesq> Registro_RetornaLista(DataTable xDataTable)
        {
            try
            {
                List<Produto_Dados.ProdutoPesq> LST_PROD = new List<Produto_Dados.ProdutoPesq>();
                foreach (DataRow xRow in xDataTable.Rows)
                {
                    Produto_Dados.ProdutoPesq xLinha = new Produto_Dados.ProdutoPesq();

                    xLinha.IdProduto = Converte.ToInt(xRow["pro_idProduto"]);
                    xLinha.CodProduto = Converte.ParseString(xRow["pro_codProduto"]);
                    xLinha.DescProduto = Converte.ParseString(xRow["pro_descProduto"]);
                    xLinha.DescCategoria = Converte.ParseString(xRow["pro_descCategoria"]);
                    xLinha.DescSetor = Converte.ParseString(xRow["pro_descSubCategoria"]);
                    xLinha.IndStatus = Converte.ToInt(xRow["pro_indStatus"]);
                    xLinha.UCom = Converte.ParseString(xRow["pro_descMedida"]);
                    xLinha.IdTabPreco = Converte.ToInt (xRow["pro_idTabPreco"]);
                    xLinha.IdNcm = Converte.ToInt(xRow["pro_idNcm"]);
                    xLinha.VCompra = Converte.ToDecimal (xRow["pro_vCompra"]);
                    xLinha.VUnCom = Converte.ToDecimal(xRow["pro_vProd"]);
                    xLinha.QSaldo = Converte.ToDecimal(xRow["pro_qSaldo"]);
                    xLinha.DescLocal = Converte.ParseString(xRow["pro_descLocal"]);
                    LST_PROD.Add(xLinha);

                }
                return LST_PROD;
            }
            catch
            {

                return new List<Produto_Dados.ProdutoPesq>();
            }
        }



    }
}
