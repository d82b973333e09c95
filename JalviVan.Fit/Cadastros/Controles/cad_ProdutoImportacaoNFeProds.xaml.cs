/*
 * Shows one item of an imported XML at a time so the user can either match it to an existing
 * product through the embedded search control or fill in fields for a new product. The host calls
 * the long Show overload with the item's data, then gets the edited values back through
 * OnConfirmar, along with the direction to move next. Header labels keep each raw value in their
 * Tag, and CarregarPadraoNotaProdutoNovo reads those Tags back to prefill a new product. Quantity,
 * conversion factor and purchase value are kept in step by two TextChanged handlers. These share
 * the xCalculando flag and use QCom as the base quantity.
 */
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clProduto;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using TorleRix;
using TorleRix.Util;
using JalviVan.Opcoes;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace JalviVan.Fit.Cadastros.Controles
{
    public partial class cad_ProdutoImportacaoNFeProds : UserControl, IKeyDown
    {
        #region Eventos
        /// <summary>
        /// Raised by both navigation buttons with the values as edited on screen, not the item's
        /// original values. The product id comes from the search control's IdPesquisa.
        /// </summary>
        public delegate void Confirmar(Guid? xIdXml, int nItem, int xIdProduto, string cProd, string xProd, int xIdImposto, decimal vProd, string xNCM, string uCom, decimal qCom, TpDirecao xTpDireacao);
        public event Confirmar OnConfirmar;

        public delegate void PesquisaGenerica(List<Produto_Dados.ProdutoPesq> xProds);
        public event PesquisaGenerica OnPesquisaGenerica;

        public delegate void Fechar();
        public event Fechar OnFechar;

        /// <summary>
        /// Both directions confirm the current item first; the value only tells the host which item
        /// to show next.
        /// </summary>
        public enum TpDirecao
        {
            Anterior = 0,
            Proximo = 1
        }
        #endregion
        #region Propriedades


        public Guid? IdXml { get; set; }
        public int NItem { get; set; }

        /// <summary>
        /// Starts true so TextChanged events fired while Show fills the fields don't recalculate
        /// anything; Show clears it at its end. Each quantity handler sets it while it writes the
        /// other field, so the two handlers don't trigger each other.
        /// </summary>
        private bool xCalculando = true;
        /// <summary>
        /// Invoice quantity parsed in Show; real quantity = QCom × factor. While it is zero,
        /// txtQtdReal_TextChanged divides by zero and its empty catch leaves the factor as it was.
        /// </summary>
        private decimal QCom = 0;
        #endregion
        #region Construtores
        public cad_ProdutoImportacaoNFeProds()
        {
            InitializeComponent();

            CtrPesquisaProduto.OnConfirmar += CtrPesquisaProduto_OnConfirmar;
            CtrPesquisaProduto.OnPesquisaGenerica += CtrPesquisaProduto_OnPesquisaGenerica;
        }
        #endregion
        #region Eventos do Pesquisar Produto

        private void CtrPesquisaProduto_OnPesquisaGenerica(List<Produto_Dados.ProdutoPesq> xProds)
        {
            OnPesquisaGenerica?.Invoke(xProds);
        }

        /// <summary>
        /// Whether the product was found by code is not used here; any selection fills the price,
        /// NCM, tax, code, description and id.
        /// </summary>
        private void CtrPesquisaProduto_OnConfirmar(Produto_Dados.ProdutoPesq xProd, bool xEncontrouViaCodigo)
        {
            Registro_PreencherProduto(xProd);
        }
        #endregion
        #region Eventos do Controle
        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            OnFechar?.Invoke();
        }
        /// <summary>
        /// Tag holds the current mode as last set by Show(bool), and a click flips it. While Tag is
        /// still null, a nonzero id in the search control switches to new-product mode.
        /// </summary>
        private void BtnTrocar_Click(object sender, RoutedEventArgs e)
        {
            if (BtnTrocar.Tag == null)
            {
                Show(Converte.CInt(this.CtrPesquisaProduto.txtIdProduto.Text) != 0);
            }
            else
            {
                Show(!Converte.CBool(BtnTrocar.Tag));
            }

        }

        /// <summary>
        /// Enter moves focus to the next element in tab order, so it acts like Tab inside the
        /// search control, and is marked handled. Escape asks the host to close; other keys are
        /// left alone.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                //Responda ao Enter passado pelo pesquisa produto
                TraversalRequest t = new TraversalRequest(FocusNavigationDirection.Next);
                System.Windows.UIElement uie = Keyboard.FocusedElement as System.Windows.UIElement;

                if (uie != null)
                {
                    uie.MoveFocus(t);
                }

                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                OnFechar?.Invoke();
            }

        }
        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == Dispositivos.Display.clDisplay.TpModeloDisplay.Nenhum)
            {
            }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Fields are cleared and combos loaded before anything is written. Header labels must be
        /// filled before a new-product prefill can read their Tags.
        /// </summary>
        public void Show(Guid? xIdXml, int xIdProduto, int nItem, int xTotalItens, string cEAN, string cProd, string CFOP, string xProd, string qCom, string uCom, string xNCM, string CSTCSON, decimal vProd)
        {
            IdXml = xIdXml;
            NItem = nItem;

            Registro_LimparCampos();
            CarregarCombos();

            // Show(bool) empties the id field, so the id is written back right after it.
            Show(xIdProduto == 0);

            CtrPesquisaProduto.txtIdProduto.Text = xIdProduto.ToString();

            LblItem.Inlines.Clear();
            LblItem.Inlines.Add(new Bold(new Run("Item: ")));
            LblItem.Inlines.Add(nItem.ToString() + " de " + xTotalItens.ToString());


            LblEan.Inlines.Clear();
            LblEan.Inlines.Add(new Bold(new Run("EAN: ")));
            // The label shows "Não Informado" for an empty EAN, but Tag keeps the raw value, and
            // that Tag is what goes into the code field for a new product.
            LblEan.Inlines.Add(string.IsNullOrEmpty(cEAN) ? "Não Informado" : cEAN);
            LblEan.Tag = cEAN;

            LblCodigo.Inlines.Clear();
            LblCodigo.Inlines.Add(new Bold(new Run("Código: ")));
            LblCodigo.Inlines.Add(cProd);
            LblCodigo.Tag = cProd;

            LblCST.Inlines.Clear();
            LblCST.Inlines.Add(new Bold(new Run("CST/CSON: ")));
            LblCST.Inlines.Add(CSTCSON);
            LblCST.Tag = CSTCSON;


            LblCfop.Inlines.Clear();
            LblCfop.Inlines.Add(new Bold(new Run("CFOP: ")));
            LblCfop.Inlines.Add(CFOP);
            LblCfop.Tag = CFOP;
            LblDescricao.Inlines.Clear();
            LblDescricao.Inlines.Add(new Bold(new Run("Descrição: ")));
            LblDescricao.Inlines.Add(xProd);
            LblDescricao.Tag = xProd;

            LblCabecNcm.Inlines.Clear();
            LblCabecNcm.Inlines.Add(new Bold(new Run("NCM: ")));
            LblCabecNcm.Inlines.Add(xNCM);
            LblCabecNcm.Tag = xNCM;

            txtMedida.Text = uCom;
            cmbMedidaReal.Text = uCom;

            // Keeps the handlers quiet while quantities and factor are reset. The factor starts at
            // 1, shown with the field's decimal places.
            xCalculando = true;
            txtQtdNFe.Text = Converte.CStringDecimal(qCom, txtQtdNFe.CasasDecimais);
            txtQtdReal.Text = Converte.CStringDecimal(qCom, txtQtdReal.CasasDecimais);
            txtFator.Text = (1).ToString("F" + txtFator.CasasDecimais.ToString());
            QCom = Converte.CDecimal(qCom, txtQtdReal.CasasDecimais);

            if (xIdProduto == 0)
            {
                // Needed again here because the call inside Show(true) ran before the header Tags
                // held this item's values.
                CarregarPadraoNotaProdutoNovo();
            }
            else
            {

                Produto_Dados d = new Produto_Dados()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdProduto = xIdProduto
                };
                var listRetorno = d.Registro_LocalizarPesqProd();
                // Returns when RetNumero is 1 or nothing is found. Only an exactly single match
                // fills the form; several matches leave the fields as cleared.
                if (d.RetNumero == 1 || listRetorno == null || listRetorno.Count == 0) return;
                if (listRetorno.Count == 1)
                {
                    Registro_PreencherProduto(listRetorno[0]);
                }
            }

            LblValorCompra.Inlines.Clear();
            LblValorCompra.Inlines.Add("Atualização do Valor de Compra para ");
            LblValorCompra.Inlines.Add(new Bold(new Run(Configuracoes.RetornaValor(vProd))));
            // Tag keeps the invoice value; the factor handlers divide it by the factor to show the
            // adjusted purchase value.
            LblValorCompra.Tag = vProd;

            // Both captions start as "Confirmar e Fechar" and are renamed by position. Item 5 of 5
            // gets "Produto Anterior" and a closing next button. Item 1 of 5 gets "Próximo
            // Produto" and a closing previous button. Item 1 of 1 hides the previous button.
            TxtBtnAnterior.Text = "Confirmar e Fechar";
            TxtBtnProximo.Text = "Confirmar e Fechar";

            BtnAnterior.Visibility = Visibility.Visible;
            BtnProximo.Visibility = Visibility.Visible;

            if (nItem == xTotalItens)
            {
                if (xTotalItens == 1)
                {
                    BtnAnterior.Visibility = Visibility.Collapsed;
                }
                else
                {
                    TxtBtnAnterior.Text = "Produto Anterior";
                }

            }
            else
            {
                if (nItem == 1)
                {
                    TxtBtnProximo.Text = "Próximo Produto";
                }
                else
                {
                    TxtBtnAnterior.Text = "Produto Anterior";
                    TxtBtnProximo.Text = "Próximo Produto";
                }
            }
            Configuracoes.Registro_ControlaTabStop(true, this);
            xCalculando = false;
        }

        /// <summary>
        /// Stores the mode in BtnTrocar.Tag so the toggle button can flip it, and clears the
        /// product id in both modes. New-product mode prefills from the header labels. Search mode
        /// empties the code and description.
        /// </summary>
        public void Show(bool xProdutoNovo)
        {
            BtnTrocar.Tag = xProdutoNovo;
            CtrPesquisaProduto.txtIdProduto.Text = "";
            if (xProdutoNovo == true)
            {
                this.lblTitulo.Text = "Preencha os Campos abaixo para Inserirmos este Produto no Estoque";
                this.CtrPesquisaProduto.IsPesquisa = false;
                this.ImgTpInsercao.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Adicionar.png"));
                BtnTrocar.Content = new Underline(new Run("Este produto já está cadastrado no seu Estoque? Clique Aqui"));
                CarregarPadraoNotaProdutoNovo();
            }
            else
            {
                this.lblTitulo.Text = "Identifique o Produto no seu Estoque";
                this.CtrPesquisaProduto.IsPesquisa = true;

                this.ImgTpInsercao.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Busca.png"));
                BtnTrocar.Content = new Underline(new Run("Este é um produto novo no seu Estoque? Clique Aqui"));
                this.CtrPesquisaProduto.txtCodigo.Text = "";
                this.CtrPesquisaProduto.txtDescricao.Text = "";
            }
            Configuracoes.Cor_PDV.ImagePreto_Loaded(this.ImgTpInsercao, null);
        }

        /// <summary>
        /// NCM is written as the code followed by " - ", the same form
        /// Registro_EditarProdutoRevisado uses. The code field receives the EAN, not the supplier's
        /// product code.
        /// </summary>
        private void CarregarPadraoNotaProdutoNovo()
        {
            this.CtrPesquisaProduto.txtIdProduto.Text = "";
            this.txtVlVenda.Text = "";
            this.cmbNcm.Text = Converte.CString(LblCabecNcm.Tag) + " - ";
            this.CtrPesquisaProduto.txtDescricao.Text = Converte.CString(LblDescricao.Tag);
            this.CtrPesquisaProduto.txtCodigo.Text = Converte.CString(LblEan.Tag);
        }

        /// <summary>
        /// Restores values the user already confirmed for this item. Code and description are
        /// written only when the id is 0, since an existing product's come from the search. Writing
        /// txtQtdReal fires txtQtdReal_TextChanged when xCalculando is false, which recomputes the
        /// factor against QCom.
        /// </summary>
        public void Registro_EditarProdutoRevisado(int xIdProduto, string cProd, string xProd, decimal vProd, string xNcm, int xIdImposto, string xMedida, decimal xQtd)
        {
            if (xIdProduto == 0)
            {
                this.CtrPesquisaProduto.txtCodigo.Text = cProd;
                this.CtrPesquisaProduto.txtDescricao.Text = xProd;
            }
            this.txtVlVenda.Text = vProd.ToString("F2");
            this.cmbNcm.Text = xNcm + " - ";
            this.cmbImpostos.SelectedValue = xIdImposto;
            this.cmbMedidaReal.Text = xMedida;
            this.txtQtdReal.Text = xQtd.ToString("F3");
        }
        private void Registro_LimparCampos()
        {
            this.CtrPesquisaProduto.txtCodigo.Text = string.Empty;
            this.CtrPesquisaProduto.txtDescricao.Text = string.Empty;
            this.txtVlVenda.Text = string.Empty;
            this.txtProdIndStatus.Text = string.Empty;
        }

        private void CarregarCombos()
        {
            PreencheDrop.Medida(cmbMedidaReal, false);
            PreencheDrop.Impostos(cmbImpostos);
            PreencheDrop.NCM(cmbNcm);
        }
        /// <summary>
        /// Leaves the quantity fields untouched. IndStatus 1 only shows a warning; the text is
        /// cleared by Registro_LimparCampos on the next Show.
        /// </summary>
        public void Registro_PreencherProduto(Produto_Dados.ProdutoPesq xProd)
        {
            this.txtVlVenda.Text = xProd.VUnCom.ToString("F" + this.txtVlVenda.CasasDecimais.ToString());
            this.cmbNcm.SelectedValue = xProd.IdNcm;
            this.cmbImpostos.SelectedValue = xProd.IdImpostos;
            this.CtrPesquisaProduto.txtCodigo.Text = xProd.CodProduto;
            this.CtrPesquisaProduto.txtDescricao.Text = xProd.DescProduto;
            this.CtrPesquisaProduto.txtIdProduto.Text = xProd.IdProduto.ToString();
            if (xProd.IndStatus == 1) this.txtProdIndStatus.Text = "Produto desabilitado! Será reativado.";
        }

        #endregion

        /// <summary>
        /// Price is parsed with 2 decimals and quantity with 3, the same precision
        /// Registro_EditarProdutoRevisado writes them back with.
        /// </summary>
        private void BtnProximo_Click(object sender, RoutedEventArgs e)
        {
            OnConfirmar?.Invoke(IdXml, NItem, CtrPesquisaProduto.IdPesquisa, CtrPesquisaProduto.txtCodigo.Text, CtrPesquisaProduto.txtDescricao.Text, Converte.CInt(cmbImpostos.SelectedValue), Converte.CDecimal(txtVlVenda.Text, 2), Converte.CStringNumeros(Converte.CString(cmbNcm.Text, 8)), cmbMedidaReal.Text, Converte.CDecimal(txtQtdReal.Text, 3), TpDirecao.Proximo);
        }
        /// <summary>
        /// Identical to BtnProximo_Click except for the direction passed to the host.
        /// </summary>
        private void BtnAnterior_Click(object sender, RoutedEventArgs e)
        {
            OnConfirmar?.Invoke(IdXml, NItem, CtrPesquisaProduto.IdPesquisa, CtrPesquisaProduto.txtCodigo.Text, CtrPesquisaProduto.txtDescricao.Text, Converte.CInt(cmbImpostos.SelectedValue), Converte.CDecimal(txtVlVenda.Text, 2), Converte.CStringNumeros(Converte.CString(cmbNcm.Text, 8)), cmbMedidaReal.Text, Converte.CDecimal(txtQtdReal.Text, 3), TpDirecao.Anterior);
        }

        /// <summary>
        /// Example: QCom 2 and factor 12 give a real quantity of 24, and an invoice value of 120
        /// becomes 120 / 12 = 10. A zero or unreadable factor throws inside the try, the empty
        /// catch ignores it, and finally re-enables the handlers.
        /// </summary>
        private void txtFator_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (xCalculando) return;
            xCalculando = true;
            try
            {
                txtQtdReal.Text = (QCom * Converte.CDecimal(txtFator.Text, txtFator.CasasDecimais)).ToString("F" + this.txtQtdReal.CasasDecimais.ToString());
                LblValorCompra.Inlines.Clear();
                LblValorCompra.Inlines.Add("Atualização do Valor de Compra para ");
                LblValorCompra.Inlines.Add(new Bold(new Run(Configuracoes.RetornaValor(Converte.CDecimal(LblValorCompra.Tag, txtVlVenda.CasasDecimais) / Converte.CDecimal(txtFator.Text, txtFator.CasasDecimais)))));
            }
            catch { }
            finally
            {
                xCalculando = false;
            }
        }

        /// <summary>
        /// Inverse of txtFator_TextChanged: a real quantity of 24 with QCom 2 gives factor 12 and a
        /// purchase value of 120 / 12 = 10. The factor is formatted with txtQtdReal's decimal
        /// places.
        /// </summary>
        private void txtQtdReal_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (xCalculando) return;
            try
            {
                xCalculando = true;
                txtFator.Text = (Converte.CDecimal(txtQtdReal.Text, txtQtdReal.CasasDecimais) / QCom).ToString("F" + this.txtQtdReal.CasasDecimais.ToString());
                LblValorCompra.Inlines.Clear();
                LblValorCompra.Inlines.Add("Atualização do Valor de Compra para ");
                LblValorCompra.Inlines.Add(new Bold(new Run(Configuracoes.RetornaValor(Converte.CDecimal(LblValorCompra.Tag, txtVlVenda.CasasDecimais) / Converte.CDecimal(txtFator.Text, txtFator.CasasDecimais)))));
            }
            catch { }
            finally
            {
                xCalculando = false;
            }
        }

        /// <summary>
        /// Shift+5 treats the number typed so far as a markup percent over the unit purchase value.
        /// Example: a Tag of 120 and factor 12 give 10; typing 50 then Shift+5 gives 10 × 150 / 100
        /// = 15. The key is marked handled only when that base is above zero; otherwise the
        /// keystroke passes through to the text box.
        /// </summary>
        private void txtVlVenda_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    if (e.Key == Key.D5)
                    {

                        
                        var xVlVendaAnterior = Converte.CDecimal(LblValorCompra.Tag, 10) / Converte.CDecimal(txtFator.Text, 10);
                        if (xVlVendaAnterior > 0)
                        {
                            txtVlVenda.Text = (xVlVendaAnterior * (Converte.CDecimal(txtVlVenda.Text, 10) + 100) / 100).ToString("F" + Configuracoes.Casas_Valor.ToString());
                            e.Handled = true;
                        }
                    }

                }
            }
            catch { }
        }
    }
}
