/*
 * Lets the user maintain the component list of a kit product: pick a component product by search,
 * give a quantity and a substitution mode, and save, edit or delete kit rows. The host sets
 * IdProduto, calls Show and handles OnFechou; Show builds the two data objects that every later
 * search, save and delete goes through. Enter and Escape reach the control through
 * ManipulaTeclaForm, which routes them by focus and by whether the search grid is open. After each
 * save or delete the kit grid is reloaded from the database, and a return code of 1 on a data
 * object is treated as failure.
 */
using static JalviVan.Fit.Classe.code.clProduto;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using System;
using System.Data;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using TorleRix.Util;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Lógica interna para cad_ProdutoKits.xaml
    /// </summary>
    public partial class cad_ProdutoKits : UserControl, IKeyDown
    {
        /// <summary>
        /// Reads product rows for the search grid and, when a kit row is edited, the description
        /// and unit of its component.
        /// </summary>
        Produto_Dados xProduto;
        /// <summary>
        /// Reads, saves and deletes kit rows; its RetNumero and RetTexto report the outcome of the
        /// last call.
        /// </summary>
        Produto_Kits xKits;
        /// <summary>
        /// Shared by every save: it restores the normal header message five seconds after a
        /// successful save.
        /// </summary>
        DispatcherTimer xTimerMensagem;

        /// <summary>
        /// Main product whose kit is shown; the host must set it before Show, because a value of 0
        /// leaves the kit grid empty and makes saving fail validation.
        /// </summary>
        public Int32 IdProduto { get; set; }
        /// <summary>
        /// Component product chosen in the search, or 0 while none is chosen.
        /// </summary>
        private Int32 IdProdutoKit { get; set; }
        /// <summary>
        /// Kit row being edited; 0 means the next save is sent without an existing kit id.
        /// </summary>
        private Int32 IdKit { get; set; }

        //Delegates
        public delegate void Fechar();

        //Eventos
        public event Fechar OnFechou;
        public cad_ProdutoKits()
        {
            this.InitializeComponent();

            // The caption is built once, from the value 0.01 formatted to two decimals by
            // RetornaValor.
            cbItem3.Content = "Inserir com valor de " + Configuracoes.RetornaValor(0.01M, 2);

            this.xTimerMensagem = new DispatcherTimer();
        }
        void FecharTela()
        {
            // Closing is only signalled; removing the control is left to whoever handles OnFechou.
            if (OnFechou != null)
            {
                OnFechou();
            }
        }

        public void Show()
        {
            this.Focus();
            // Both data objects must exist before Registro_LocalizarKit runs, since it calls into
            // xKits.
            this.xProduto = new Produto_Dados();
            this.xProduto.StringConexao = Configuracoes.StringConexao;
            this.xProduto.Id_Master = Configuracoes.Id_Master;
            this.xProduto.Id_LojaMaster = Configuracoes.Id_Loja;
            
            this.xKits = new Produto_Kits();
            this.xKits.StringConexao = Configuracoes.StringConexao;
            this.xKits.Id_Master = Configuracoes.Id_Master;
            this.xKits.Id_LojaMaster = Configuracoes.Id_Loja;

            this.Registro_LocalizarKit();

            LblEdicaoTela.Text = "Você está editando este registro";
            ImgEdicaoTela.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));

            Registro_Limpar(true);

            // Focus is requested from a background thread after 100 ms and posted back through the
            // Dispatcher, so it runs after the UI work queued by Show.
            new Thread((() =>
            {
                Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    txtProduto.Focus();
                }));
            })).Start();
        }

        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Escape:
                    Registro_TratarEscape();
                    break;
                case Key.Enter:
                    Registro_TratarEnter();
                    break;
            }
        }

        public void Registro_Display()
        {
            // The branch has no statements, so the method has no effect for any display model.
            if (clDispositivos.Display.ModeloDisplay == JalviVan.Dispositivos.Display.clDisplay.TpModeloDisplay.UrmetIntelbras)
            {
            }
        }

        private void Registro_LocalizarKit()
        {
            try
            {
                Registro_Limpar(true);

                // Without a main product nothing is queried and the form stays cleared.
                if (IdProduto == 0) return;
                this.xKits.IdProduto = this.IdProduto;

                DataTable dtProdsKit = this.xKits.Registro_Consulta(IdProduto);
                // A failure code of 1 or a null table stops here with a warning, so the kit grid
                // keeps whatever it showed before.
                if (this.xKits.RetNumero == 1 || dtProdsKit == null)
                {
                    Configuracoes.MostrarMensagem("Configuracao Kits",
                                "O registro não pôde ser pesquisado. Detalhe: " + this.xKits.RetTexto,
                                Mensagem.TpMensagem.Alerta);
                    return;
                }

                Registro_TrataItem_GrdProdutosKit(dtProdsKit);
            }
            catch
            {
                // Any exception only changes the header text; the grids are left as they were.
                LblEdicaoTela.Text = "Erro ao Localizar o Kit";
            }
        }
        private void Registro_TrataItem_GrdProdutosKit(DataTable xProdsKit)
        {
            try
            {
                // With no kit rows the BrdProdutos panel is shown in place of the grid, so an
                // empty kit never leaves an empty grid on screen.
                if (xProdsKit.Rows.Count == 0)
                {
                    this.BrdProdutos.Visibility = System.Windows.Visibility.Visible;
                    this.GrdProdutosKit.Visibility = System.Windows.Visibility.Hidden;
                    return;
                }

                this.GrdProdutosKit.DataContext = xProdsKit;
                this.BrdProdutos.Visibility = System.Windows.Visibility.Hidden;
                this.GrdProdutosKit.Visibility = System.Windows.Visibility.Visible;


            }
            catch { }
        }
        /// <summary>
        /// Checks run in order, and only the first match acts: product box focused starts a search;
        /// an open search grid is closed and the quantity box focused; quantity focused moves to
        /// the next control; substitution combo focused moves to the save button.
        /// </summary>
        private void Registro_TratarEnter()
        {
            if (txtProduto.IsFocused)
            {
                Registro_LocalizarProduto();
            }
            else if (GrdPesquisa.Visibility == System.Windows.Visibility.Visible)
            {
                VisibilidadeGrid(false);
                FocusQuantidade(false);
            }
            else if (txtQuantidade.IsFocused)
            {
                MoveFocus();
            }
            else if (cmbFormaSubst.IsFocused)
            {
                BtnSalvar.Focus();
            }
        }

        private static void MoveFocus()
        {
            TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Next);
            UIElement focusedElement = Keyboard.FocusedElement as UIElement;
            focusedElement?.MoveFocus(request);
        }

        /// <summary>
        /// With the search grid open, Escape drops the unsaved inputs but keeps IdKit and
        /// IdProdutoKit, then returns to an empty product box; otherwise it closes the control.
        /// </summary>
        private void Registro_TratarEscape()
        {
            if (GrdPesquisa.Visibility == System.Windows.Visibility.Visible)
            {
                Registro_Limpar(false);
                VisibilidadeGrid(false);
                FocusProduto(true);
            }
            else
            {
                FecharTela();
            }
        }

        private void Registro_LocalizarProduto()
        {
            try
            {
                Configuracoes.MostrarCarregando("Procurando Produtos",
                    "Estamos Procurando os Produtos que mais se adequam ao Filtro Escolhido", null);

                // A match on product id, on code prefix or on description prefix is accepted.
                // Single quotes are doubled and spaces become wildcards, so typing "pao doce"
                // yields LIKE 'pao%doce%'. With a blank box no filter is built.
                string xFiltro = string.Empty;
                if (!string.IsNullOrWhiteSpace(txtProduto.Text))
                {
                    xFiltro = xFiltro + " OR [pro_idProduto] = " + (Converte.CInt(txtProduto.Text).ToString());
                    xFiltro = xFiltro + " OR [pro_codProduto] LIKE '" + (Converte.CString(txtProduto.Text).Replace("'", "''").Replace(" ", "%")) + "%' ";
                    xFiltro = xFiltro + " OR [pro_descProduto] LIKE '" + (Converte.CString(txtProduto.Text).Replace("'", "''").Replace(" ", "%")) + "%' ";
                }

                // At most 500 rows are requested, with only the four columns the grid and
                // Registro_PreencherProduto read.
                DataTable dtProduto = xProduto.Registro_Consulta(
                    " pro_idProduto, pro_codProduto, pro_descProduto, pro_descMedida ",
                    xFiltro, "pro_idProduto", 500);
                Configuracoes.OcultarCarregando();

                // No match, or a failed query, hides the search grid and clears its data.
                if (xProduto.RetNumero == 1 || dtProduto == null ||
                    dtProduto.Rows.Count == 0)
                {
                    VisibilidadeGrid(false);
                    GrdPesquisa.DataContext = null;
                    return;
                }
                // Several matches open the grid with the first row selected and its description
                // copied into the product box; the product itself is chosen later by Enter, a
                // click or a double-click.
                if (dtProduto.Rows.Count > 1)
                {
                    VisibilidadeGrid(true);
                    GrdPesquisa.DataContext = dtProduto;
                    GrdPesquisa.ScrollIntoView(GrdPesquisa.Items[0]);
                    GrdPesquisa.SelectedItem = GrdPesquisa.Items[0];
                    DataRowView row = (DataRowView)GrdPesquisa.SelectedItem;
                    txtProduto.Text = Converte.CString(row["pro_descProduto"]);
                    GrdPesquisa.Focus();
                }
                else
                {
                    // A single match is taken directly, so the user goes straight to the quantity.
                    Registro_PreencherProduto(dtProduto.DefaultView[0]);
                    txtQuantidade.Focus();
                }

            }
            catch
            {
                // The loading overlay is hidden on the error path too, as it is after a completed
                // query.
                Configuracoes.OcultarCarregando();
            }
        }
        private void VisibilidadeGrid(Boolean xShowGrid)
        {
            if (xShowGrid)
            {
                GrdPesquisa.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                GrdPesquisa.Visibility = System.Windows.Visibility.Hidden;
            }
        }
        private void FocusProduto(Boolean xLimpar)
        {
            if (xLimpar) txtProduto.Text = string.Empty;
            txtProduto.Focus();
        }
        private void FocusQuantidade(Boolean xLimpar)
        {
            if (xLimpar) txtQuantidade.Text = string.Empty;
            txtQuantidade.Focus();
        }
        private void Registro_PreencherProduto(DataRowView xRow)
        {
            // Only the id is kept for saving; unit and description are shown for the user.
            this.IdProdutoKit = Converte.CInt(xRow["pro_idProduto"]);
            this.txtMedida.Text = Converte.CString(xRow["pro_descMedida"]);
            this.txtProduto.Text = Converte.CString(xRow["pro_descProduto"]);
        }
        private void Registro_Salvar()
        {
            try
            {
                // Stopping the timer first keeps a pending tick from resetting the header while
                // this save is shown.
                this.xTimerMensagem.Stop();
                // A missing product, missing component, or blank or non-positive quantity stops
                // the save and returns focus to the quantity.
                if (!Registro_VerificarObrigatorios())
                {
                    ImgEdicaoTela.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                    LblEdicaoTela.Text = "Campos obrigatórios não validados";
                    txtQuantidade.Focus();
                    return;
                }
                // A product cannot be a component of its own kit.
                if (IdProduto == IdProdutoKit)
                {
                    Configuracoes.MostrarMensagem("Cadastro de Kits",
                                "Não é possível colocar o Produto principal no Kit.",
                                Mensagem.TpMensagem.Alerta);
                    return;
                }
                // Properties are copied from the form right before the call, so the save uses what
                // is on screen now.
                this.Registro_PreenchePropriedades();
                this.xKits.Registro_Salvar();

                if (this.xKits.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Cadastro de Kits",
                                "O registro não pôde ser gravado. Detalhe: " + xKits.RetTexto,
                                Mensagem.TpMensagem.Alerta);
                    return;
                }

                // Registro_Limpar(true) below sets IdKit back to 0, so the next save starts from 0
                // unless Registro_Preencher loads a row again.
                this.IdKit = xKits.IdKit;
                LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
                ImgEdicaoTela.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));
                this.Registro_Limpar(true);

                this.xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
                // The handler is attached each time a save succeeds and, on its first tick, puts
                // back the edit icon and message and stops the timer.
                this.xTimerMensagem.Tick += delegate
                {
                    ImgEdicaoTela.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                    LblEdicaoTela.Text = "Você está editando este registro";
                    this.xTimerMensagem.Stop();
                };
                this.xTimerMensagem.Start();

                // The kit grid is reloaded so the saved row appears; this also clears the form
                // again.
                this.Registro_LocalizarKit();
            }
            catch
            {
                ImgEdicaoTela.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                LblEdicaoTela.Text = "Algo deu errado ao Salvar o Produto. Entre em contato com o Representante";
            }
        }

        /// <summary>
        /// Both modes reset the quantity, unit, substitution mode and product box; only xTudo also
        /// resets IdProdutoKit and IdKit, so the partial clear keeps the row being edited.
        /// </summary>
        private void Registro_Limpar(Boolean xTudo)
        {
            if (xTudo)
            {
                this.IdProdutoKit = 0;
                this.IdKit = 0;
                GrdPesquisa.Visibility = System.Windows.Visibility.Hidden;
                // Decimal places are reapplied on each clear from the current configuration.
                txtQuantidade.CasasDecimais = Configuracoes.Casas_Qtde;
                txtQuantidade.Text = string.Empty;
                txtMedida.Text = string.Empty;
                cmbFormaSubst.SelectedIndex = 0;
                FocusProduto(true);
            }
            else
            {
                GrdPesquisa.Visibility = System.Windows.Visibility.Hidden;
                txtQuantidade.CasasDecimais = Configuracoes.Casas_Qtde;
                txtQuantidade.Text = string.Empty;
                txtMedida.Text = string.Empty;
                cmbFormaSubst.SelectedIndex = 0;
                FocusProduto(true);
            }
        }

        private void Registro_PreenchePropriedades()
        {
            this.xKits.IdKit = this.IdKit;
            this.xKits.IdProduto = this.IdProduto;
            this.xKits.IdProdutoKit = this.IdProdutoKit;
            this.xKits.Qtd = Converte.CDecimal(txtQuantidade.Text, txtQuantidade.CasasDecimais);
            // The substitution mode is the Tag of the selected combo item, so each item's Tag must
            // hold the numeric code the kit row stores.
            this.xKits.AdMov = Converte.ToInt((cmbFormaSubst.SelectedItem as ComboBoxItem).Tag);
        }

        private Boolean Registro_VerificarObrigatorios()
        {
            // Example: a quantity text of "0" converts to 0, which is not above zero, so false is
            // returned.
            if (IdProduto == 0 ||
                IdProdutoKit == 0 ||
                string.IsNullOrWhiteSpace(txtQuantidade.Text) ||
                Converte.ToDecimal(txtQuantidade.Text, Configuracoes.Casas_Qtde) <= decimal.Zero) return false;
            return true;
        }

        private void Registro_Preencher(RoutedEventArgs e)
        {
            // The kit id is taken from the text RetornaTextoCelula returns for column index 2 of
            // the row whose button was clicked.
            this.xKits.IdKit = Converte.CInt(Configuracoes.RetornaTextoCelula(2, e));
            this.xKits.Registro_LocalizarID();

            if (xKits.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Cadastro Kit Produto",
                            "O registro não pôde ser pesquisado. Detalhe: " + xKits.RetTexto,
                            Mensagem.TpMensagem.Alerta);
                return;
            }

            this.IdKit = this.xKits.IdKit;
            // Loading a row also replaces IdProduto with the one stored in that kit row.
            this.IdProduto = this.xKits.IdProduto;
            this.IdProdutoKit = this.xKits.IdProdutoKit;

            // The component's description and unit are fetched again from the product table
            // instead of being read from the grid.
            this.xProduto.IdProduto = IdProdutoKit;
            this.xProduto.Registro_LocalizarID();
            this.txtProduto.Text = xProduto.DescProduto;
            this.txtMedida.Text = xProduto.DescMedida;

            this.txtQuantidade.Text = Configuracoes.RetornaQuantidade(xKits.Qtd);

            int xIndice;
            // Maps the stored code to a combo position: 1 to 0, 2 to 1, 3 to 2, 4 to 3, 6 to 4;
            // code 5 and any other code fall back to position 0.
            switch (xKits.AdMov)
            {
                case 1: xIndice = 0;
                    break;
                case 2: xIndice = 1;
                    break;
                case 3: xIndice = 2;
                    break;
                case 4: xIndice = 3;
                    break;
                case 5: xIndice = 0;
                    break;
                case 6: xIndice = 4;
                    break;
                default:
                    xIndice = 0;
                    break;
            }
            cmbFormaSubst.SelectedIndex = xIndice;

            this.FocusQuantidade(false);

        }

        private void Registro_ExcluirItem(RoutedEventArgs e)
        {
            try
            {
                // Only the exact answer "Sim" goes on with the delete; any other answer leaves the
                // row in place.
                string xQuestao = Configuracoes.MostrarMensagem("Cadastro Kit Produto", "Deseja realmente excluir este registro?",
                        Mensagem.TpMensagem.Pergunta);
                if (xQuestao != "Sim")
                    return;
                // The same column index 2 used for editing identifies the row to delete.
                this.xKits.IdKit = Converte.CInt(Configuracoes.RetornaTextoCelula(2, e));
                this.xKits.Registro_Deletar();
                if (xKits.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Cadastro Kit Produto",
                                "O registro não pôde ser deletado. Detalhe: " + xKits.RetTexto,
                                Mensagem.TpMensagem.Alerta);
                    return;
                }
                // After a delete the grid is reloaded, and the form is cleared as part of that
                // reload.
                this.Registro_LocalizarKit();
            }
            catch { }
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            FecharTela();
        }

        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            this.Registro_Salvar();
        }

        private void BtnEditarItem_Click(object sender, RoutedEventArgs e)
        {
            this.Registro_Preencher(e);
        }

        private void BtnExcluirItem_Click(object sender, RoutedEventArgs e)
        {
            this.Registro_ExcluirItem(e);
        }

        private void GrdPesquisa_GotMouseCapture(object sender, MouseEventArgs e)
        {
            // Capturing the mouse on the grid fills the product from the selected row but leaves
            // the grid open.
            Registro_PreencherProduto((DataRowView)((DataGrid)sender).SelectedItem);
            FocusQuantidade(false);
        }

        private void GrdPesquisa_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click chooses the row and also closes the grid.
            Registro_PreencherProduto((DataRowView)((DataGrid)sender).SelectedItem);
            VisibilidadeGrid(false);
            FocusQuantidade(false);
        }

        private void GrdPesquisa_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys move the selection by one row and are marked handled so the grid's own
            // navigation does not move it a second time.
            if (e.Key == Key.Down || e.Key == Key.Right)
            {
                GrdPesquisa.CommitEdit();
                GrdPesquisa.SelectedIndex++;
                e.Handled = true;
            }
            else if (e.Key == Key.Up || e.Key == Key.Left)
            {
                GrdPesquisa.CommitEdit();
                GrdPesquisa.SelectedIndex--;
                e.Handled = true;
            }

            else if (e.Key == Key.Enter)
            {
                // Enter fills the product from the selected row; closing the grid is left to
                // Registro_TratarEnter.
                Registro_PreencherProduto((DataRowView)GrdPesquisa.SelectedItem);
            }

            // The index is clamped into the item range before it is used: below 0 becomes 0, past
            // the end becomes the last row. The selected row's description is then copied to the
            // product box, so the box follows the selection.
            int xIndex = GrdPesquisa.SelectedIndex;
            if (xIndex < 0)
                xIndex = 0;
            else if (xIndex > (GrdPesquisa.Items.Count - 1))
                xIndex = GrdPesquisa.Items.Count - 1;

            GrdPesquisa.ScrollIntoView(GrdPesquisa.Items[xIndex]);
            GrdPesquisa.SelectedItem = GrdPesquisa.Items[xIndex];
            DataRowView row = (DataRowView)GrdPesquisa.SelectedItem;
            txtProduto.Text = Converte.CString(row["pro_descProduto"]);
        }

        private void btnBuscarProduto_Click(object sender, RoutedEventArgs e)
        {
            Registro_LocalizarProduto();
        }

        private void BtnSalvar_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter on the save button saves, as a click would.
            if (e.Key == Key.Enter)
            {
                Registro_Salvar();
            }
        }
    }
}
