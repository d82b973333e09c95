/*
 * Lets the user import NF-e XML files from a working folder under the application directory and
 * review the items of one note before committing the import. Files are added to that folder by
 * moving them in, and are listed by name only. Selecting one sends its parsed XML to
 * Movimentacao_ImportacaoNFe, which returns the note header and a product table that becomes
 * DtProd and fills the grid. Each row is edited through the EditarProduto control, which writes
 * its results back into DtProd and marks the row reviewed. Confirmation sends the whole table
 * back, and on success moves the file to an "Importada" folder. The Tag property records which
 * child control is open, and key handling is routed through it.
 */
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Code;
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;

namespace JalviVan.Fit.Cadastros.Controles
{
    public partial class cad_ProdutoImportacaoNFe : UserControl, IKeyDown
    {
        /// <summary>
        /// Product table for the current note. It is null when no note is loaded, and
        /// Registro_ConfirmarImportacao treats null as "nothing selected".
        /// </summary>
        DataTable _dtProd = null;
        /// <summary>
        /// File name, relative to txtCaminho.Text, of the note being worked on. Registro_MoverNFe
        /// uses it to move that file once the note is imported.
        /// </summary>
        string NomeXmlAtual = "";

        /// <summary>
        /// Destination folders for processed files, both under NFe in the application directory.
        /// Registro_MoverNFe creates them on first use.
        /// </summary>
        string PastaImportada = Path.Combine(Funcoes.CurrentDirectory, @"NFe\Importada");
        string PastaDeletada = Path.Combine(Funcoes.CurrentDirectory, @"NFe\Deletada");

        public DataTable DtProd
        {
            get { return _dtProd; }
            // Assigning a new table also refreshes the grid items, so callers never need to
            // refresh the grid separately.
            set
            {
                _dtProd = value;
                GrdSelecao.Items.Refresh();
            }
        }

        public cad_ProdutoImportacaoNFe()
        {
            // The editor and the search control are child controls that report back through these
            // events. The editor's search request hides the editor and shows the search control,
            // and closing the search control shows the editor again.
            InitializeComponent();
            EditarProduto.OnFechar += EditarProduto_OnFechar;
            EditarProduto.OnConfirmar += EditarProduto_OnConfirmar;
            EditarProduto.OnPesquisaGenerica += EditarProduto_OnPesquisaGenerica;
            ctrPesquisaGenerica.OnFechar += CtrPesquisaGenerica_OnFechar;
        }

        public delegate void Fechar();
        public event Fechar OnFechou;

        /// <summary>
        /// Resets the control to its "no note selected" state and reloads the file list from the
        /// NFe folder, creating the folder if it is missing. Any exception is swallowed, so a
        /// failure leaves whatever state was reached.
        /// </summary>
        public void Show()
        {
            try
            {
                DtProd = null;
                NomeXmlAtual = "";
                GrdSelecao.DataContext = null;
                txtCaminho.Text = Path.Combine(Funcoes.CurrentDirectory, "NFe");
                LimparCabecalhoNota(false);

                if (!Directory.Exists(txtCaminho.Text))
                    Directory.CreateDirectory(txtCaminho.Text);

                Registro_CarregarArquivosPastaPadrao();
            }
            catch { }
        }

        /// <summary>
        /// Lists every file in txtCaminho.Text, not only .xml files, by file name alone.
        /// SelecionarNFe and Registro_MoverNFe join these names back to txtCaminho.Text.
        /// </summary>
        void Registro_CarregarArquivosPastaPadrao()
        {
            LstArquivos.Items.Clear();
            foreach(string Arquivo in Directory.GetFiles(txtCaminho.Text))
            {
                LstArquivos.Items.Add(Path.GetFileName(Arquivo));
            }
        }

        /// <summary>
        /// true shows the note header, the product grid and the confirm button, and hides BrdGrid.
        /// false does the reverse. Every caller passes false on reset or error and true only after
        /// DtProd is filled.
        /// </summary>
        private void LimparCabecalhoNota(bool xNotaSelecionada)
        {
            if (xNotaSelecionada)
            {
                BrdGrid.Visibility = Visibility.Collapsed;
                LblProdutos.Visibility = Visibility.Visible;
                BrdDadosNota.Visibility = Visibility.Visible;
                GrdSelecao.Visibility = Visibility.Visible;
                btnConfirmarImportacao.Visibility = Visibility.Visible;
            }
            else 
            {
                BrdGrid.Visibility = Visibility.Visible;
                LblProdutos.Visibility = Visibility.Collapsed;
                BrdDadosNota.Visibility = Visibility.Collapsed;
                GrdSelecao.Visibility = Visibility.Collapsed;
                btnConfirmarImportacao.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Loads one note. The steps are: check the file exists, parse it, ask the business layer
        /// to process it, and stop with its RetTexto if it returns null or RetNumero 1. Then
        /// optionally warn about a re-import, fill the header and bind the product table. Any
        /// exception ends up as an error message, and the note panels are hidden again.
        /// </summary>
        void SelecionarNFe(string xArquivo)
        {
            try
            {
                if (!File.Exists(Path.Combine(txtCaminho.Text, xArquivo)))
                {
                    throw new Exception("O arquivo selecionado é inválido");
                }

                string conteudoArquivo = File.ReadAllText(Path.Combine(txtCaminho.Text, xArquivo));

                XElement xeProc;
                // Parse failures and a null result both surface as the same "not a valid XML"
                // message, replacing the parser's own exception text.
                try
                {
                    xeProc = XElement.Parse(conteudoArquivo);
                    if (xeProc == null)
                        throw new Exception("O arquivo selecionado não é um XML válido");
                }
                catch
                {
                    throw new Exception("O arquivo selecionado não é um XML válido");
                }

                Movimentacao_ImportacaoNFe bll = new Movimentacao_ImportacaoNFe()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    Id_Master = Configuracoes.Id_Master
                };

                XElement xeOriginal = null;
                // xeOriginal is filled through the ref parameter with the note's header data.
                // xeRet carries the product rows that become DtProd.
                XElement xeRet = bll.Registro_ImportacaoProcedure(xeProc, ref xeOriginal);

                if (xeRet == null || bll.RetNumero == 1)
                {
                    throw new Exception(bll.RetTexto);
                }

                // The name is stored before the header is built, so the re-import branch below can
                // already move this file.
                NomeXmlAtual = xArquivo;

                try
                {
                    if (xeOriginal != null)
                    {
                        // A status of "1" marks a note already imported. Declining the re-import
                        // moves the file to the Importada folder and calls Show, which resets the
                        // screen and reloads the list without the file.
                        if (xeOriginal.Element("indStatusImportacao")?.Value == "1")
                        {
                            if (Configuracoes.MostrarMensagem("Importação NF-e", "ATENÇÂO: A nota selecionada já foi importada no sistema.\n\nDeseja importar a nota novamente?", Mensagem.TpMensagem.Pergunta) != "Sim")
                            {
                                Registro_MoverNFe(tpMovimentacao.Importada, NomeXmlAtual);
                                Show();
                                return;
                            }
                        }

                        TxtDadosNota.Inlines.Clear();
                        TxtDadosNota.Inlines.Add("NF-e: ");
                        // Number and series are zero-padded for display; for example nnf 123 shows
                        // as 0000123 and serie 1 shows as 001.
                        TxtDadosNota.Inlines.Add(new Bold(new Run(Converte.CIntElement(xeOriginal.Element("nnf")).ToString("D7"))));
                        TxtDadosNota.Inlines.Add(" - Série: ");
                        TxtDadosNota.Inlines.Add(new Bold(new Run(Converte.CIntElement(xeOriginal.Element("serie")).ToString("D3"))));

                        TxtDataEmissao.Text = Converte.CDateElementFormatado(xeOriginal.Element("dhEmi"), true);
                        txtCnpj.Text = "CNPJ: " + Funcoes.FormataDocumento(xeOriginal.Element("emit")?.Element("doc")?.Value);
                        txtEmitente.Text = xeOriginal.Element("emit")?.Element("xNome")?.Value;
                    }

                    DtProd = Converte.CDataTable(xeRet);
                }
                catch
                {
                    // Clears the table before rethrowing, so a failed load never leaves rows from
                    // an earlier note bound while the outer catch hides the panels.
                    DtProd = null;
                    throw;
                }
                GrdSelecao.DataContext = DtProd;
                LimparCabecalhoNota(true);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Importação NF-e", ex.Message, Mensagem.TpMensagem.Erro);
                LimparCabecalhoNota(false);
            }
        }

        /// <summary>
        /// Moves, rather than copies, each file chosen in the dialog into the working folder, under
        /// the same file name. An error stops the remaining moves silently. The finally block
        /// reloads the list in every case, including a cancelled dialog.
        /// </summary>
        void AbrirPastaPadrao()
        {
            try
            {
                try
                {
                    Microsoft.Win32.OpenFileDialog dlgSelecaoXml = new Microsoft.Win32.OpenFileDialog()
                    {
                        Filter = "Arquivos XML (*.xml)|*.xml",
                        Multiselect = true,
                        Title = "Selecionar Notas Fiscais",
                        CheckFileExists = true,
                        CheckPathExists = true,
                        RestoreDirectory = true,
                        ReadOnlyChecked = true
                    };

                    if (dlgSelecaoXml.ShowDialog() == false)
                        return;

                    foreach (string arq in dlgSelecaoXml.FileNames)
                    {
                        File.Move(arq, Path.Combine(txtCaminho.Text, Path.GetFileName(arq)));
                    }
                }
                catch { }
            }
            finally 
            {
                Registro_CarregarArquivosPastaPadrao();
            }
        }

        /// <summary>
        /// Refuses to confirm while any row still has pro_indRevisado '0'. Rows only become '1'
        /// through EditarProduto_OnConfirmar. Otherwise the whole table is serialized with
        /// DataTable.WriteXml and parsed into an XElement for the business layer.
        /// </summary>
        void Registro_ConfirmarImportacao()
        {
            if (DtProd == null)
            {
                Configuracoes.MostrarMensagem("Confirmação de Importação", "Nenhuma nota selecionada", Mensagem.TpMensagem.Alerta);
            }
            else if (DtProd.Select("pro_indRevisado = '0'").Length > 0)
            {
                Configuracoes.MostrarMensagem("Confirmação de Importação", "Existem produtos que não foram revisados. Revise todos os produtos para finalizar a importação.", Mensagem.TpMensagem.Alerta);
            }
            else
            {
                string Xml;
                using (StringWriter SW = new StringWriter())
                {
                    DtProd.WriteXml(SW);
                    Xml = SW.ToString();
                }

                XElement XeProd = XElement.Parse(Xml);

                Movimentacao_ImportacaoNFe MimpNFeBll = new Movimentacao_ImportacaoNFe()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    Id_Master = Configuracoes.Id_Master
                };

                MimpNFeBll.Registro_ConfirmarImportacao(XeProd);

                // The result text is shown whether or not the import succeeded. Only RetNumero 0
                // moves the file to Importada, runs a server sync by revision, and raises
                // OnFechou.
                Configuracoes.MostrarMensagem("Confirmação de Importação", MimpNFeBll.RetTexto, Mensagem.TpMensagem.Alerta);
                if (MimpNFeBll.RetNumero == 0)
                {
                    Registro_MoverNFe(tpMovimentacao.Importada, NomeXmlAtual);
                    clSincronizacao.ReceberDadosServidor(clSincronizacao.TpSync.PorRevisao, true, true);
                    OnFechou?.Invoke();
                }
            }
        }

        /// <summary>
        /// Opens the editor for the row whose idXml matches. It passes the row's note values
        /// together with the total row count, so the editor knows the item position.
        /// </summary>
        void Registro_EditarProduto(Guid? xIdProd)
        {
            var rowSel = DtProd.Select("idXml = '" + xIdProd.ToString() + "'");
            if (rowSel == null) return;

            // Tab stop on the file list is turned off while the editor is open.
            // EditarProduto_OnFechar turns it back on.
            LstArquivos.IsTabStop = false;

            Guid? idXML = Converte.CGuid(rowSel[0]["idXml"]);
            int idProduto = Converte.CInt(rowSel[0]["idProduto"]);
            int nItem = Converte.CInt(rowSel[0]["nItem"]);
            string cEAN = Converte.CString(rowSel[0]["cEAN"]);
            string cProd = Converte.CString(rowSel[0]["cProd"]);
            string CFOP = Converte.CString(rowSel[0]["CFOP"]);
            string xProd = Converte.CString(rowSel[0]["xProd"]);
            decimal qCom = Converte.CDecimalXml(rowSel[0]["qCom"].ToString(), 2);
            string uCom = Converte.CString(rowSel[0]["uCom"]);
            decimal vUnCom = Converte.CDecimalXml(rowSel[0]["vUnCom"].ToString(), 2);
            string NCM = Converte.CString(rowSel[0]["NCM"]);
            string CSTCSON = Converte.CString(rowSel[0]["CSTCSON"]);

            EditarProduto.Show(idXML, idProduto, nItem, DtProd.Rows.Count, cEAN, cProd, CFOP, xProd, qCom.ToString("F2"), uCom, NCM, CSTCSON, vUnCom);

            // Rows already reviewed also reload the values chosen earlier. The pro_vProd and
            // pro_qCom columns hold invariant strings written by EditarProduto_OnConfirmar, so
            // "12.50" is turned into "12,50" before CDecimal reads it.
            bool indRevisado = Converte.CBool(Converte.CInt(rowSel[0]["pro_indRevisado"]));
            if (indRevisado)
            {
                EditarProduto.Registro_EditarProdutoRevisado(
                    idProduto,
                    Converte.CString(rowSel[0]["pro_codProduto"]),
                    Converte.CString(rowSel[0]["pro_descProduto"]),
                    Converte.CDecimal(rowSel[0]["pro_vProd"].ToString().Replace(".", ","), 2),
                    Converte.CString(rowSel[0]["pro_ncm"]),
                    Converte.CInt(rowSel[0]["pro_idImposto"]),
                    Converte.CString(rowSel[0]["pro_uCom"]),
                    Converte.CDecimal(rowSel[0]["pro_qCom"].ToString().Replace(".", ","), 2)
                    );
            }

            // Tag now points at the editor, so IKeyDown.ManipulaTeclaForm forwards keys to it
            // instead of closing this control on Escape.
            Tag = EditarProduto;
            EditarProduto.Visibility = Visibility.Visible;
        }

        enum tpMovimentacao
        {
            Importada,
            Deletada
        }

        /// <summary>
        /// Moves a file from the working folder into the folder for the given kind. The new name is
        /// the original name without its extension, plus " - ", a yyyy-MM-dd HHmmss timestamp and
        /// ".xml". Moving the same name twice therefore only collides within the same second.
        /// Errors are shown as an alert and not rethrown, so callers carry on.
        /// </summary>
        void Registro_MoverNFe(tpMovimentacao xTpMovimentacao, string xNomeXmlAtual)
        {
            try
            {
                string PastaRaiz = "";

                switch (xTpMovimentacao)
                {
                    case tpMovimentacao.Importada:
                        PastaRaiz = PastaImportada;
                        break;

                    case tpMovimentacao.Deletada:
                        PastaRaiz = PastaDeletada;
                        break;
                }

                if (!Directory.Exists(PastaRaiz))
                    Directory.CreateDirectory(PastaRaiz);

                File.Move(Path.Combine(txtCaminho.Text, xNomeXmlAtual),
                    Path.Combine(
                        PastaRaiz,
                        Path.GetFileNameWithoutExtension(xNomeXmlAtual) + " - " + DateTime.Now.ToString("yyyy-MM-dd HHmmss") + ".xml"));
            }
            catch(Exception ex)
            {
                Configuracoes.MostrarMensagem("Mover Arquivo", "Não foi possível mover a nota para a pasta de Notas Importadas. Motivo: " + ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }

        /// <summary>
        /// A positive id looks the product up in the list the search control was shown with and
        /// fills the editor from it. Any other id just returns to the editor unchanged.
        /// </summary>
        private void CtrPesquisaGenerica_OnFechar(int xIdSelecionado, object xSource)
        {
            ctrPesquisaGenerica.Visibility = Visibility.Collapsed;
            if (xIdSelecionado > 0)
            {
                var Prod = (xSource as List<JalviVan.Fit.Classe.code.clProduto.Produto_Dados.ProdutoPesq>).Where(x => x.IdProduto == xIdSelecionado).FirstOrDefault();
                EditarProduto.Registro_PreencherProduto(Prod);
            }
            EditarProduto.Visibility = Visibility.Visible;
        }

        private void EditarProduto_OnPesquisaGenerica(System.Collections.Generic.List<JalviVan.Fit.Classe.code.clProduto.Produto_Dados.ProdutoPesq> xProds)
        {
            EditarProduto.Visibility = Visibility.Collapsed;
            ctrPesquisaGenerica.Show(xProds);
            ctrPesquisaGenerica.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Writes the editor's choices into the matching DtProd row, sets the row's icon path and
        /// marks the row reviewed. The editor is then closed. The direction value then decides
        /// whether the editor reopens on a neighbouring item.
        /// </summary>
        private void EditarProduto_OnConfirmar(Guid? xIdXml, int xNItem, int xIdProduto, string cProd, string xProd, int xIdImposto, decimal vProd, string xNCM, string uCom, decimal qCom, cad_ProdutoImportacaoNFeProds.TpDirecao xTpDireacao)
        {
            try
            {
                var Row = DtProd.Select("idXml = '" + xIdXml.ToString() + "'")[0];
                Row["pro_indRevisado"] = 1;
                Row["idProduto"] = xIdProduto;
                Row["pro_codProduto"] = cProd;
                Row["pro_descProduto"] = xProd;
                Row["pro_idImposto"] = xIdImposto;
                Row["pro_ncm"] = xNCM;
                Row["pro_uCom"] = uCom;
                // Values go back in the XML decimal form, "1234.50", under any culture.
                Row["pro_qCom"] = qCom.ToString(System.Globalization.CultureInfo.InvariantCulture);
                Row["pro_vProd"] = vProd.ToString(System.Globalization.CultureInfo.InvariantCulture);
                Row["xUrl"] = "/JalviVan.Fit;component/Images/Mini/ativo_32.png";

                GrdSelecao.Items.Refresh();
                // Reassigning the DataContext to itself, after the items refresh, pushes the
                // edited values to the grid.
                GrdSelecao.DataContext = GrdSelecao.DataContext;
                
                Tag = null;
                EditarProduto.Visibility = Visibility.Collapsed;
                // Anterior on item 1 and Proximo on the last item return with the editor closed.
                // Any other direction leaves xNItem unchanged, so the same item reopens. For
                // example, with 5 rows, Proximo on item 3 opens item 4, and Proximo on item 5
                // stops. These bounds take nItem as running from 1 to the row count.
                switch (xTpDireacao)
                {
                    case cad_ProdutoImportacaoNFeProds.TpDirecao.Anterior:
                        if(xNItem.Equals(1)) return;
                        xNItem--;
                        break;

                    case cad_ProdutoImportacaoNFeProds.TpDirecao.Proximo:
                        if (xNItem.Equals(DtProd.Rows.Count))
                            return;
                        
                        xNItem++; 
                        break;
                }

                // An empty result here, or for the idXml lookup above, makes [0] throw. The empty
                // catch then leaves the editor closed with no message.
                var RowProxSel = DtProd.Select("nItem = '" + xNItem.ToString() + "'")[0];
                Registro_EditarProduto(Converte.CGuid(RowProxSel["idXml"]));
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Restores the state that Registro_EditarProduto changed: the tab stop on the file list
        /// and a null Tag.
        /// </summary>
        private void EditarProduto_OnFechar()
        {
            LstArquivos.IsTabStop = true;
            Tag = null;
            EditarProduto.Visibility = Visibility.Collapsed;
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            OnFechou?.Invoke();
        }

        private void BtnSelecionarXml_Click(object sender, RoutedEventArgs e)
        {
            // Acts only when exactly one file is selected. Zero or several selected files do
            // nothing.
            if (LstArquivos.SelectedItems.Count == 1)
            {
                SelecionarNFe(Converte.CString(LstArquivos.SelectedItem));
            }
        }

        private void btnAbrirPastaPadrao_Click(object sender, RoutedEventArgs e)
        {
            AbrirPastaPadrao();
        }

        /// <summary>
        /// With no child open, Escape closes the whole control through OnFechou. While a child is
        /// open, every key goes to it through Tag instead.
        /// </summary>
        void IKeyDown.ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (Tag == null)
            {
                if (xEvTecla.Key == Key.Escape)
                {
                    OnFechou?.Invoke();
                }
            }
            else if (Tag is IKeyDown)
            {
                (Tag as IKeyDown).ManipulaTeclaForm(xEvTecla);
            }
        }

        private void BtnEditar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button's Tag holds the row's idXml. Any failure in converting it or opening
                // the editor is swallowed.
                Registro_EditarProduto(Converte.CGuid((sender as Button).Tag));
            }
            catch { }

        }

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == JalviVan.Dispositivos.Display.clDisplay.TpModeloDisplay.Professional)
            { }
        }

        private void btnConfirmarImportacao_Click(object sender, RoutedEventArgs e)
        {
            Registro_ConfirmarImportacao();
        }

        /// <summary>
        /// Uses the element under the mouse rather than SelectedItem, so a double-click on empty
        /// list space loads nothing.
        /// </summary>
        private void LstArquivos_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            string ItemSelecionado = SelecionaArquivo(e.OriginalSource as DependencyObject);
            if (!String.IsNullOrWhiteSpace(ItemSelecionado)) SelecionarNFe(ItemSelecionado);
        }

        /// <summary>
        /// Walks up the visual tree from the clicked element until it finds a ListViewItem, and
        /// returns that item's content, which is the file name. It gives up with "" on reaching the
        /// list itself, on running out of parents, or on any exception.
        /// </summary>
        private string SelecionaArquivo(DependencyObject xObjOriginal)
        {
            try
            {
                DependencyObject objPai = xObjOriginal;
                while (objPai != null && objPai != LstArquivos)
                {
                    if (objPai.GetType() == typeof(ListViewItem))
                    {
                        return Converte.CString((objPai as ListViewItem).Content);
                    }

                    objPai = VisualTreeHelper.GetParent(objPai);
                }

                return "";
            }
            catch { return ""; }
        }

        private void LstArquivos_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete moves the focused file to the Deletada folder. The list is reloaded even when
            // no item was found, so it always matches the folder.
            if (e.Key == Key.Delete)
            {
                string ItemSelecionado = SelecionaArquivo(e.OriginalSource as DependencyObject);
                if (!String.IsNullOrWhiteSpace(ItemSelecionado)) Registro_MoverNFe(tpMovimentacao.Deletada, ItemSelecionado);
                Registro_CarregarArquivosPastaPadrao();
            }
               
        }
    }
}
