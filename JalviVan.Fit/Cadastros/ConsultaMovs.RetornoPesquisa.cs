/*
 * Builds the data behind the movement search screen. Registro_RetListPesquisa copies every filter
 * control into the shared xMov field, picks a query by search type, and returns the results as a
 * materialized list while a loading indicator is shown. Registro_RetTablePesquisa turns such a
 * list into a DataTable whose columns and row layout depend on the same search type. Each call of
 * Registro_RetListPesquisa overwrites the filter state on xMov before querying, so results never
 * use filters from an earlier search.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using static JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Historico_Vendas;

namespace JalviVan.Fit.Cadastros
{
    /// <summary>
    /// Interação lógica para ConsultaMovs.xaml
    /// </summary>
    public partial class ConsultaMovs : UserControl, IKeyDown, IBotaoVoltar
    {
        #region Registro_SubRetTablePesquisa
        /// <summary>
        /// Builds a new table on each call: adds a fixed column set for the search type, then one
        /// row per record. Rows.Add fills columns by position, so each value list must match its
        /// column order and count, and each value must convert to its column's type. An empty list
        /// yields a table with columns and no rows.
        /// </summary>
        private System.Data.DataTable Registro_RetTablePesquisa(TpBusca xTpBusca, List<Movimentacao_Historico_Vendas.RetornoRelatorio> xList)
        {

            var xTable = new System.Data.DataTable();

            switch (xTpBusca)
            {
                case TpBusca.Resumido:
                    xTable.Columns.Add("ID", typeof(string));
                    xTable.Columns.Add("Tipo de Movimentação", typeof(string));
                    xTable.Columns.Add("Caixa", typeof(int));
                    xTable.Columns.Add("Cupom", typeof(int));
                    xTable.Columns.Add("Data e Hora", typeof(string));
                    xTable.Columns.Add("CNPJ/CPF", typeof(string));
                    xTable.Columns.Add("Destinatário", typeof(string));
                    xTable.Columns.Add("Quantidade", typeof(decimal));
                    xTable.Columns.Add("Valor Total", typeof(decimal));
                    xTable.Columns.Add("Valor Lucro", typeof(decimal));
                    xTable.Columns.Add("% Lucro", typeof(decimal));
                    xTable.Columns.Add("Status", typeof(string));

                    // Summary layout: one row per movement, with item quantity, total, profit,
                    // profit percentage and the status description.
                    foreach (var item in xList)
                    {
                        xTable.Rows.Add(item.IdMov, item.DescTpMov, item.NumCaixa, item.NNf, item.DhEmi, item.Doc, item.DestRazao, item.QtdItens, item.VTot, item.VLucro, item.PercLucro, item.DescIndStatus);
                    }
                    break;

                // Detail layout: one row per item, so the movement columns repeat on every item
                // row of the same movement.
                case TpBusca.Analitico:
                    xTable.Columns.Add("ID", typeof(string));
                    xTable.Columns.Add("Tipo de Movimentação", typeof(string));
                    xTable.Columns.Add("Caixa", typeof(int));
                    xTable.Columns.Add("Cupom", typeof(int));
                    xTable.Columns.Add("Data e Hora", typeof(string));
                    xTable.Columns.Add("CNPJ/CPF", typeof(string));
                    xTable.Columns.Add("Destinatário", typeof(string));
                    xTable.Columns.Add("Código do Produto", typeof(string));
                    xTable.Columns.Add("Descrição do Produto", typeof(string));
                    xTable.Columns.Add("Unidade", typeof(string));
                    xTable.Columns.Add("Quantidade", typeof(decimal));
                    xTable.Columns.Add("Valor Unitário", typeof(decimal));
                    xTable.Columns.Add("Valor Desconto", typeof(decimal));
                    xTable.Columns.Add("Valor Acrescimo", typeof(decimal));
                    xTable.Columns.Add("Valor Total", typeof(decimal));
                    xTable.Columns.Add("Valor Lucro", typeof(decimal));
                    xTable.Columns.Add("% Lucro", typeof(decimal));
                    xTable.Columns.Add("Status", typeof(string));
                    xTable.Columns.Add("Status Item", typeof(string));

                    foreach (var item in xList)
                    {
                        // The last column is derived from the numeric status: 2 gives
                        // "Autorizado", 3 gives "Cancelado", and any other value gives "Em
                        // Aberto". For example, IndStatus 1 shows "Em Aberto", while DescIndStatus
                        // is still shown unchanged in the column before it.
                        xTable.Rows.Add(item.IdMov, item.DescTpMov, item.NumCaixa, item.NNf, item.DhEmi, item.Doc, item.DestRazao, item.CodProd, item.DescProd, item.Medida, item.QProd, item.VOriginal, item.VDesc, item.VOutros, item.VItem, item.VLucro, item.PercLucro, item.DescIndStatus, (item.IndStatus == 2 ? "Autorizado" : (item.IndStatus == 3 ? "Cancelado" : "Em Aberto")));
                    }
                    break;

                case TpBusca.Produto:
                    xTable.Columns.Add("Código do Produto", typeof(string));
                    xTable.Columns.Add("Descrição do Produto", typeof(string));
                    xTable.Columns.Add("Unidade", typeof(string));
                    xTable.Columns.Add("Quantidade", typeof(decimal));
                    xTable.Columns.Add("Valor dos Produtos", typeof(decimal));
                    xTable.Columns.Add("Valor Desconto", typeof(decimal));
                    xTable.Columns.Add("Valor Acrescimo", typeof(decimal));
                    xTable.Columns.Add("Valor Total", typeof(decimal));
                    xTable.Columns.Add("Valor Lucro", typeof(decimal));
                    xTable.Columns.Add("% Lucro", typeof(decimal));
                    // Unlike the other layouts, Status here is an int column holding the raw
                    // IndStatus code, not a description.
                    xTable.Columns.Add("Status", typeof(int));

                    foreach (var item in xList)
                    {
                        xTable.Rows.Add(item.CodProd, item.DescProd, item.Medida, item.QProd, item.VOriginal, item.VDesc, item.VOutros, item.VItem, item.VLucro, item.PercLucro, item.IndStatus);
                    }
                    break;

                // Per-date layout: QtdItens fills "Cupons Emitidos" and QtdCanc fills "Cupons
                // Cancelados", together with emitted, cancelled and average values.
                case TpBusca.DataMovimento:
                    xTable.Columns.Add("Data", typeof(string));
                    xTable.Columns.Add("Cupons Emitidos", typeof(int));
                    xTable.Columns.Add("Cupons Cancelados", typeof(int));
                    xTable.Columns.Add("Valor Emitido", typeof(decimal));
                    xTable.Columns.Add("Valor Lucro", typeof(decimal));
                    xTable.Columns.Add("% Lucro", typeof(decimal));
                    xTable.Columns.Add("Valor Cancelado", typeof(decimal));
                    xTable.Columns.Add("Valor Médio", typeof(decimal));

                    foreach (var item in xList)
                    {
                        xTable.Rows.Add(item.DhEmi, item.QtdItens, item.QtdCanc, item.VTot, item.VLucro, item.PercLucro, item.VCanc, item.VMedio);
                    }
                    break;

                // Payment layout: takes the payment value and payment description from each record
                // in place of the profit columns.
                case TpBusca.Venda:
                    xTable.Columns.Add("ID", typeof(string));
                    xTable.Columns.Add("Tipo de Movimentação", typeof(string));
                    xTable.Columns.Add("Caixa", typeof(int));
                    xTable.Columns.Add("Cupom", typeof(int));
                    xTable.Columns.Add("Data e Hora", typeof(string));
                    xTable.Columns.Add("CNPJ/CPF", typeof(string));
                    xTable.Columns.Add("Destinatário", typeof(string));
                    xTable.Columns.Add("Quantidade", typeof(decimal));
                    xTable.Columns.Add("Valor Total", typeof(decimal));
                    xTable.Columns.Add("Valor Pagamento", typeof(decimal));
                    xTable.Columns.Add("Forma de Pagamento", typeof(string));
                    xTable.Columns.Add("Status", typeof(string));

                    foreach (var item in xList)
                    {
                        xTable.Rows.Add(item.IdMov, item.DescTpMov, item.NumCaixa, item.NNf, item.DhEmi, item.Doc, item.DestRazao, item.QtdItens, item.VTot, item.VPagamento, item.DescPagamento, item.DescIndStatus);
                    }
                    break;

                // Incoming-document layout: only the document number, date, party, quantity, total
                // and status, filled in that order.
                case TpBusca.Entrada:
                    xTable.Columns.Add("Número", typeof(int));
                    xTable.Columns.Add("Data e Hora", typeof(string));
                    xTable.Columns.Add("CNPJ/CPF", typeof(string));
                    xTable.Columns.Add("Fornecedor", typeof(string));
                    xTable.Columns.Add("Quantidade", typeof(decimal));
                    xTable.Columns.Add("Valor Total", typeof(decimal));
                    xTable.Columns.Add("Status", typeof(string));

                    foreach (var item in xList)
                    {
                        xTable.Rows.Add(item.NNf, item.DhEmi, item.Doc, item.DestRazao, item.QtdItens, item.VTot, item.DescIndStatus);
                    }
                    break;

                // "Caixa" is a string column here while it is int in other layouts, so NumCaixa is
                // converted to text when the row is added.
                case TpBusca.Promocao:
                    xTable.Columns.Add("Caixa", typeof(string));
                    xTable.Columns.Add("Data", typeof(string));
                    xTable.Columns.Add("Código", typeof(string));
                    xTable.Columns.Add("Quantidade", typeof(decimal));
                    xTable.Columns.Add("Promocao", typeof(string));
                    xTable.Columns.Add("Valor desconto", typeof(decimal));                    

                    foreach (var item in xList)
                    {
                        xTable.Rows.Add(item.NumCaixa, item.DhEmi, item.CodProd, item.QtdItens, item.DescLancamento, item.VDesc);
                    }
                    break;

                case TpBusca.ReimpressaoCupom:
                    xTable.Columns.Add("Caixa", typeof(string));
                    xTable.Columns.Add("Data", typeof(string));
                    xTable.Columns.Add("Nro Cupom", typeof(string));
                    xTable.Columns.Add("Código", typeof(string));
                    xTable.Columns.Add("Produto", typeof(string));
                    xTable.Columns.Add("Quantidade", typeof(decimal));                    
                    xTable.Columns.Add("Valor desconto", typeof(decimal));

                    foreach (var item in xList)
                    {
                        // Values go in by position, so the seventh value, item.VTot, lands in the
                        // column named "Valor desconto".
                        xTable.Rows.Add(item.NumCaixa, item.DhEmi, item.NNf, item.CodProd, item.DescProd, item.QtdItens, item.VTot);
                    }
                    break;

                // Used for every search type not listed above. The document number goes into
                // "Número" and there are no register or profit columns.
                default:
                    xTable.Columns.Add("ID", typeof(string));
                    xTable.Columns.Add("Tipo de Movimentação", typeof(string));
                    xTable.Columns.Add("Número", typeof(int));
                    xTable.Columns.Add("Data e Hora", typeof(string));
                    xTable.Columns.Add("CNPJ/CPF", typeof(string));
                    xTable.Columns.Add("Destinatário", typeof(string));
                    xTable.Columns.Add("Quantidade", typeof(decimal));
                    xTable.Columns.Add("Valor Total", typeof(decimal));
                    xTable.Columns.Add("Status", typeof(string));

                    foreach (var item in xList)
                    {
                        xTable.Rows.Add(item.IdMov, item.DescTpMov, item.NNf, item.DhEmi, item.Doc, item.DestRazao, item.QtdItens, item.VTot, item.DescIndStatus);
                    }

                    break;
            }

            return xTable;
        }
        #endregion

        #region Registro_RetListPesquisa
        /// <summary>
        /// Returns the records for a search type. It writes the form's filters into xMov, runs the
        /// query chosen by the switch, and hides the loading indicator. Only then does it call
        /// ToList, which runs any LINQ steps still pending.
        /// </summary>
        private List<Movimentacao_Historico_Vendas.RetornoRelatorio> Registro_RetListPesquisa(TpBusca xTpBusca)
        {
            IEnumerable<RetornoRelatorio> list;

            // Atualiza status
            Configuracoes.MostrarCarregando("Carregando Conteúdo", "Estamos Procurando as Vendas que se adequam ao Filtro Escolhido", null);

            // These assignments run on every call, so each property reflects the current form even
            // if an earlier search changed it on the shared xMov object.
            xMov.NumCaixa = Converte.ToInt(txtNumCaixa.Text);
            xMov.DInicial = Converte.ToDate(txtDtInicial.Text);
            xMov.DFinal = Converte.ToDate(txtDtFinal.Text);
            xMov.Nnf = Converte.ToInt(txtNroCupom.Text);
            xMov.FormaPag = RetFormaPag();
            xMov.XProd = Converte.ParseString(txtProduto.Text);
            xMov.Vendedor = txtVendedor.Text;
            xMov.TpStatus = Registro_RetStatus();
            xMov.TpMov = Registro_RetTpMov();
            // A category, subcategory or brand filter is used only when the combo's selected value
            // converts to a positive number. Its display text, not the value, is then passed;
            // otherwise the filter is an empty string.
            xMov.Categoria = Converte.ToInt(cmbCategoria.SelectedValue) > 0 ? cmbCategoria.Text : "";
            xMov.Subcategoria = Converte.ToInt(cmbSubcategoria.SelectedValue) > 0 ? cmbSubcategoria.Text : "";
            xMov.Marca = Converte.ToInt(cmbMarca.SelectedValue) > 0 ? cmbMarca.Text : "";
            // The client field holds either a document or a name. If the alphanumeric-only form of
            // the text passes ValidaDocumento, that cleaned text becomes the document filter and
            // the name filter is empty.
            xMov.DestDoc = Funcoes.ValidaDocumento(Converte.ToAlphaNumericString(txtCliente.Text)) ? Converte.ToAlphaNumericString(txtCliente.Text) : "";
            // Otherwise the name filter is the raw text with "%" appended (for example "Maria"
            // gives "Maria%"), and the document filter is empty.
            xMov.DestNome = Funcoes.ValidaDocumento(Converte.ToAlphaNumericString(txtCliente.Text)) ? "" : txtCliente.Text + "%";
            xMov.IndDoc = Converte.ToBoolean(cbCliCPFCPNJ.IsChecked);
            // Blank value bounds become null, leaving that bound unset; otherwise the text is
            // converted with Converte.ToDecimalNullable.
            xMov.ValorInicial = !string.IsNullOrWhiteSpace(txtValorInicial.Text) ? Converte.ToDecimalNullable(txtValorInicial.Text, 2) : null;
            xMov.ValorFinal = !string.IsNullOrWhiteSpace(txtValorFinal.Text) ? Converte.ToDecimalNullable(txtValorFinal.Text, 2) : null;
            list = new List<RetornoRelatorio>();
            switch (xTpBusca)
            {
                // These two search types use Registro_PesquisaFidelidade and not the xMov queries,
                // though they run after xMov has been filled.
                case TpBusca.Fidelidade:
                    list = Registro_PesquisaFidelidade();
                    break;
                case TpBusca.TicketMedio:
                    // Groups the loyalty results by the document and name pair. QtdVendas and
                    // QtdItens are both the count of records in the group; VTot, QProd and
                    // VRestante are summed. DhEmi takes the largest value, DVencimento the
                    // smallest and IndStatus the lowest. For example, three records with VTot 10,
                    // 20 and 30 give one row with QtdVendas 3 and VTot 60.
                    list = Registro_PesquisaFidelidade().GroupBy(listFidelidade => new { listFidelidade.Doc, listFidelidade.DestRazao }).Select(g => new RetornoRelatorio
                    {

                        QtdVendas = g.Count(),
                        Doc = g.Key.Doc,
                        DestRazao = g.Key.DestRazao,
                        QtdItens = g.Count(),
                        VTot = g.Sum(x => x.VTot),
                        QProd = g.Sum(x => x.QProd),
                        VRestante = g.Sum(x => x.VRestante),
                        DhEmi = g.Max(x => x.DhEmi),
                        DVencimento = g.Min(x => x.DVencimento),
                        IndStatus = g.Min(x => x.IndStatus)

                    });
                    break;

                // This type calls its own query on xMov with no search type argument.
                case TpBusca.PuloNumeracao:
                    list = xMov.Registro_RetornoPuloNumeracao();
                    break;

                // These three filters are cleared only for this search so they do not restrict the
                // incoming-document query. The next call sets them again from the form.
                case TpBusca.Entrada:
                    xMov.TpMov = null;
                    xMov.TpStatus = null;
                    xMov.FormaPag = null;
                    list = xMov.Registro_RetornoRelatorio(xTpBusca);
                    break;
                default:
                    // Every other type is sorted by NNf ascending. The other branches keep the
                    // order their query returned.
                    list = xMov.Registro_RetornoRelatorio(xTpBusca).OrderBy(x => x.NNf);
                    break;
            }
            // The indicator is hidden before the ToList below, so deferred grouping and sorting
            // run after it disappears.
            Configuracoes.OcultarCarregando();
            return list.ToList();
        }
        #endregion
    }

}
