/*
 * Pages a DataTable in memory for a DataGrid and adds click-to-sort column headers. The host
 * assigns Grid, PainelNenhumRegistro and DataSource and then calls DataBind. DataBind replaces the
 * table with a copy sorted by OrderByAtual and numbered from 1 in an IdPaginacao column.
 * PreencherGrid then selects the rows of paginaAtual by that number, binds a copy of them to the
 * grid, updates header arrows and page text, and enables the navigation buttons that apply. Header
 * clicks and the four buttons change OrderByAtual or paginaAtual and refill through the same path;
 * page size comes from Configuracoes.RegistrosPagina.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace JalviVan.Fit.Cadastros.Controles
{
    public partial class cad_Paginacao : UserControl
    {
        #region Propriedades

        /// <summary>
        /// Assigning a table only resets to the first page; nothing is shown until DataBind is
        /// called.
        /// </summary>
        public DataTable DataSource
        {
            get
            {
                return _datasource;
            }
            set
            {
                _datasource = value;
                paginaAtual = 1;
            }
        }
        /// <summary>
        /// Writing this field directly skips that reset. GerarAutoPaginacao does so when it swaps
        /// in the sorted copy, so after DataBind it no longer holds the table the host assigned.
        /// </summary>
        public DataTable _datasource;

        public DataGrid Grid
        {
            get
            {
                return _grid;
            }
            set
            {
                _grid = value;
                // A grid without a ColumnHeaderStyle gets one, and this must be assigned before
                // that style is in use. A style in use is sealed and rejects new setters.
                if (_grid.ColumnHeaderStyle == null)
                    _grid.ColumnHeaderStyle = new System.Windows.Style(typeof(DataGridColumnHeader));
                // An EventSetter on the header style sends every header click of this grid to
                // DataGridColumnHeader_Click.
                _grid.ColumnHeaderStyle.Setters.Add(new EventSetter(DataGridColumnHeader.ClickEvent, new RoutedEventHandler(DataGridColumnHeader_Click)));
            }
        }
        public DataGrid _grid;

        private void DataGridColumnHeader_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //Ordena
                DataGridColumnHeader column = sender as DataGridColumnHeader;

                string propertyName = _grid.Columns[column.DisplayIndex].SortMemberPath;
                string orderBy = OrderByAtual == null ? "" : OrderByAtual;

                // Toggles the direction by text. With OrderByAtual null, clicking a column whose
                // SortMemberPath is "Nome" gives "Nome", a second click gives "Nome desc" and a
                // third gives "Nome" again; clicking a different column starts it ascending.
                if (orderBy.Contains(propertyName) && !orderBy.Contains(" desc"))
                {
                    OrderByAtual = propertyName + " desc";
                }
                else
                {
                    OrderByAtual = propertyName;
                }

                // Rebinding re-sorts and renumbers the whole table but keeps paginaAtual, so the
                // same page number shows the new order.
                DataBind();
            }
            catch
            {
            }
        }

        public FrameworkElement PainelNenhumRegistro { get; set; }

        /// <summary>
        /// Ceiling division of the row count by the page size: 45 rows at 20 per page gives 2, plus
        /// 1 for the remainder, so 3; exactly 40 rows gives 2. Null or empty data gives 0.
        /// </summary>
        private int UltimaPagina
        {
            get
            {
                if (DataSource == null)
                    return 0;

                if (DataSource.Rows.Count == 0)
                    return 0;

                int pagina = DataSource.Rows.Count / JalviVan.Fit.Code.Configuracoes.RegistrosPagina;
                pagina += DataSource.Rows.Count % JalviVan.Fit.Code.Configuracoes.RegistrosPagina == 0 ? 0 : 1;
                return pagina;
            }
        }

        /// <summary>
        /// One-based current page, reset to 1 by the DataSource setter and the first-page button.
        /// </summary>
        private int paginaAtual = 1;
        public string OrderByAtual { get; set; }

        #endregion

        #region Eventos base

        public cad_Paginacao()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Needs Grid and PainelNenhumRegistro assigned first. With no rows it hides the grid,
        /// shows the empty panel and returns before any paging.
        /// </summary>
        public void DataBind()
        {
            Grid.Visibility = Visibility.Visible;
            PainelNenhumRegistro.Visibility = Visibility.Collapsed;
            if (DataSource == null || DataSource.Rows.Count == 0)
            {
                Grid.Visibility = Visibility.Collapsed;
                PainelNenhumRegistro.Visibility = Visibility.Visible;
                TxtPagina.Text = "0/0";
                TxtQtdRegistros.Text = "Nenhum Registro Encontrado";

                return;
            }

            GerarAutoPaginacao();
            PreencherGrid();
            TxtQtdRegistros.Text = DataSource.Rows.Count.ToString() + (DataSource.Rows.Count > 1 ? " Registros Encontrados" : " Registro Encontrado");
        }

        /// <summary>
        /// Preenche a grid com a consulta feita pela ordenacao atual
        /// </summary>
        private void PreencherGrid()
        {
            try
            {
                // Header arrows are rebuilt by stripping both markers and appending one to the
                // column whose SortMemberPath appears in OrderByAtual. With no order set, the loop
                // stops at the first sortable column and leaves the headers as they are.
                foreach (DataGridColumn column in Grid.Columns)
                {
                    if (string.IsNullOrEmpty(column.SortMemberPath))
                        continue;

                    if (string.IsNullOrEmpty(OrderByAtual))
                        break;

                    column.Header = column.Header.ToString().Replace(" ▼", "").Replace(" ▲", "");
                    if (OrderByAtual.Contains(column.SortMemberPath))
                    {
                        if (OrderByAtual.Contains(" desc"))
                        {
                            column.Header = column.Header?.ToString() + " ▼";
                        }
                        else
                        {
                            column.Header = column.Header?.ToString() + " ▲";
                        }
                    }
                }

                // IdPaginacao runs from 1, so page 3 at 20 per page gives indice 40 and selects
                // rows 41 through 60; the last page may hold fewer.
                int indice = (paginaAtual - 1) * JalviVan.Fit.Code.Configuracoes.RegistrosPagina;
                System.Data.DataRow[] rows = DataSource.Select("IdPaginacao > " + indice.ToString() + " AND IdPaginacao <= " + (indice + JalviVan.Fit.Code.Configuracoes.RegistrosPagina).ToString());

                // The grid receives a new table built from the page rows, so it never binds
                // DataSource itself.
                Grid.ItemsSource = rows.CopyToDataTable().DefaultView;
                TxtPagina.Text = paginaAtual.ToString() + "/" + UltimaPagina.ToString();

                // All four buttons are enabled and then narrowed, so a single page disables every
                // one.
                BtnPrimeiro.IsEnabled = true;
                BtnVoltar.IsEnabled = true;
                BtnUltimo.IsEnabled = true;
                BtnAvancar.IsEnabled = true;

                if (paginaAtual == 1)
                {
                    BtnPrimeiro.IsEnabled = false;
                    BtnVoltar.IsEnabled = false;
                }

                if (paginaAtual == UltimaPagina)
                {
                    BtnUltimo.IsEnabled = false;
                    BtnAvancar.IsEnabled = false;
                }

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Gera a coluna realizando a paginacao automatica
        /// </summary>
        private void GerarAutoPaginacao()
        {
            try
            {
                // Any existing numbering column is removed so that the table is sorted and
                // numbered again; otherwise the check below would skip a changed order.
                if (DataSource.Columns["IdPaginacao"] != null)
                {
                    DataSource.Columns.Remove(DataSource.Columns["IdPaginacao"]);
                }
            }
            catch (Exception error)
            {
                string x = error.Message;
            }

            if (DataSource.Columns["IdPaginacao"] == null)
            {
                // DataView.ToTable returns the rows in the view's sort order; an empty
                // OrderByAtual keeps the current row order.
                DataView dataView = DataSource.DefaultView;
                dataView.Sort = OrderByAtual;
                DataTable newTable = dataView.ToTable();
                _datasource = newTable;

                // Numbers follow the sorted order starting at 1, matching the range PreencherGrid
                // selects.
                DataColumn dataColumn = DataSource.Columns.Add("IdPaginacao", typeof(int));
                for (int i = 0; i < DataSource.Rows.Count; i++)
                {
                    DataSource.Rows[i]["IdPaginacao"] = (i + 1);
                }
            }
        }
        #endregion

        #region Botoes controladores
        /// <summary>
        /// Each navigation button checks for data and refills only when the page would actually
        /// change.
        /// </summary>
        private void BtnPrimeiro_Click(object sender, RoutedEventArgs e)
        {
            if (DataSource != null)
            {
                if (DataSource.Rows.Count > 0)
                {
                    if (paginaAtual != 1)
                    {
                        paginaAtual = 1;
                        PreencherGrid();
                    }
                }
            }
        }

        private void BtnVoltar_Click(object sender, RoutedEventArgs e)
        {
            if (DataSource != null)
            {
                if (DataSource.Rows.Count > 0)
                {
                    if (paginaAtual > 1)
                    {
                        paginaAtual--;
                        PreencherGrid();
                    }
                }
            }
        }

        /// <summary>
        /// UltimaPagina is recomputed from the current row count on every check.
        /// </summary>
        private void BtnAvancar_Click(object sender, RoutedEventArgs e)
        {
            if (DataSource != null)
            {
                if (DataSource.Rows.Count > 0)
                {
                    if (paginaAtual < UltimaPagina)
                    {
                        paginaAtual++;
                        PreencherGrid();
                    }
                }
            }
        }

        private void BtnUltimo_Click(object sender, RoutedEventArgs e)
        {
            if (DataSource != null)
            {
                if (DataSource.Rows.Count > 0)
                {
                    if (paginaAtual != UltimaPagina)
                    {
                        paginaAtual = UltimaPagina;
                        PreencherGrid();
                    }
                }
            }
        }
        #endregion
    }
}
