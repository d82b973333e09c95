/*
 * Collects the extra details for a generic product and hands the product id, code, final
 * description and price to OnSelecionou. Show either asks for a price, when the given value is
 * zero, or keeps the preset one. When a token is supplied, the typed text later replaces that
 * token inside the original description. The active field is tracked in this.Tag rather than in
 * keyboard focus: ManipulaTeclaForm routes keys into it, pointer handlers switch it, and
 * CorrigirFocus repaints the boxes to show it. Escape and Cancel clear Confirmado and raise
 * OnFechar.
 */
using JalviVan.Fit.Classe;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace JalviVan.Fit.Controls {
    /// <summary>
    /// Interaction logic for EditarProdutoGenerico.xaml
    /// </summary>
    public partial class EditarProdutoGenerico : UserControl {
        public delegate void Selecionou(Int32 xIdProduto, String xCodProduto, String xDescricao, Decimal xValor);
        public delegate void Fechar();
        public delegate void TecladoVirtual(Int32 xTpTeclado);

        public event Selecionou OnSelecionou;
        public event Fechar OnFechar;
        public event TecladoVirtual OnTecladoVirtual;

        /// <summary>
        /// Square brackets in both the description and the token become dashes first, so the token
        /// still matches the description. The title is the description with every case-insensitive,
        /// literal (Regex.Escape) occurrence of the token removed. For example, "PIZZA [SABOR]"
        /// with token "[SABOR]" becomes "PIZZA -SABOR-" and "-SABOR-", and the title is "PIZZA ".
        /// </summary>
        public void Show(Int32 xIdProduto, String xCodProduto, Decimal xValor, String xDescricao, String xReplace) {
            xDescricao = xDescricao.Replace("[", "-").Replace("]", "-");
            xReplace = xReplace.Replace("[", "-").Replace("]", "-");

            if (String.IsNullOrEmpty(xDescricao)) lblTitulo.Text = "Editar Produto Genérico";
            else lblTitulo.Text = System.Text.RegularExpressions.Regex.Replace(xDescricao, System.Text.RegularExpressions.Regex.Escape(xReplace), "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // A zero price means the operator must type one; any other price is kept as given and
            // its box is hidden.
            if (xValor == 0) {
                txtValor.Visibility = Visibility.Visible;
                lblValor.Visibility = Visibility.Visible;
            } else {
                txtValor.Visibility = Visibility.Collapsed;
                lblValor.Visibility = Visibility.Collapsed;
            }
            IdProduto = xIdProduto;
            CodProduto = xCodProduto;
            DescricaoOriginal = xDescricao;
            Replace = xReplace;

            Limpar(xValor);
            this.Tag = txtDescricao;
            txtDescricao.Focus();
            CorrigirFocus();

        }


        /// <summary>
        /// The display text always shows the price with Casas_Valor decimals. The Tag that drives
        /// decimal entry in ManipulaTeclaForm is left empty for a zero price, so typing starts from
        /// an empty Tag.
        /// </summary>
        void Limpar(Decimal valor) {
            txtValor.Text = "R$" + valor.ToString(string.Format("F{0}", Code.Configuracoes.Casas_Valor));
            txtValor.Tag = valor != 0 ? valor.ToString(string.Format("F{0}", Code.Configuracoes.Casas_Valor)) : "";
            txtDescricao.Text = string.Empty;
        }

        public Int32 IdProduto;
        public String CodProduto;
        public String DescricaoOriginal;
        public String Replace;

        /// <summary>
        /// Works in two modes, chosen by Replace. Without a token, the price must be present and
        /// non-zero, and the typed text is used as the description. With a token, only the typed
        /// text is required and the price is not checked. The description is then the original with
        /// each case-insensitive occurrence of the token replaced by that text, e.g. "PIZZA
        /// -SABOR-" with "Calabresa" gives "PIZZA Calabresa". On failure it shows an alert, focuses
        /// the offending box and returns false.
        /// </summary>
        bool Confirmar() {
            String xValor = txtValor.Text.Replace("R$", "");
            if (String.IsNullOrEmpty(Replace) && (String.IsNullOrWhiteSpace(xValor) || TorleRix.Util.Converte.ToDecimal(xValor, Code.Configuracoes.Casas_Valor) == 0)) {
                Code.Configuracoes.MostrarMensagem("Edição do Produto", "O Valor do produto não foi informado.", Mensagem.TpMensagem.Alerta);
                txtValor.Focus();
                return false;
            } else if (!String.IsNullOrEmpty(Replace) && (String.IsNullOrWhiteSpace(txtDescricao.Text))) {
                Code.Configuracoes.MostrarMensagem("Edição do Produto", "A Informação Adicional do Produto não foi Informada.", Mensagem.TpMensagem.Alerta);
                txtDescricao.Focus();
                return false;
            } else {
                String xDescricao = TorleRix.Util.Converte.CString(txtDescricao.Text);
                if (!String.IsNullOrEmpty(Replace)) {
                    xDescricao = System.Text.RegularExpressions.Regex.Replace(DescricaoOriginal, System.Text.RegularExpressions.Regex.Escape(Replace), TorleRix.Util.Converte.CString(txtDescricao.Text), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }

                Confirmado = true;
                OnSelecionou?.Invoke(IdProduto, CodProduto, xDescricao, TorleRix.Util.Converte.CDecimal(xValor, Code.Configuracoes.Casas_Valor));
                return true;
            }
        }

        public Boolean Confirmado = false;

        void Cancelar() {
            Confirmado = false;
            if (OnFechar != null) {
                OnFechar();
            }
        }

        private void MoveToNextUIElement(KeyEventArgs e) {
            // e.OriginalSource is the control your focus has just left
            FocusNavigationDirection focusDirection = FocusNavigationDirection.Next;
            TraversalRequest request = new TraversalRequest(focusDirection);
            // focus is now on next task
            UIElement elementWithFocus = Keyboard.FocusedElement as UIElement;
            if (elementWithFocus != null) {
                if (elementWithFocus.MoveFocus(request))
                    // if request focus successfully,set e.handled to true 
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Inserts the typed character at the caret and rescales the number so its last
        /// xCasasDecimais digits are decimals. The caret is saved as its distance from the end,
        /// then the selection is removed, the character is inserted and ToNumericString normalises
        /// the text. Text longer than xCasasDecimais is divided by 10 to that power, so with 2
        /// places "123" becomes 1.23 in F2 format. Keys that yield no character are swallowed.
        /// </summary>
        public void ManipulaTextBoxDecimal(TextBox txt, Int32 xCasasDecimais, KeyEventArgs xEvTecla) {
            String xNovoValor = Code.Configuracoes.RetornaStringControle("", xEvTecla, true, false);
            if (xNovoValor.Length == 0) {
                xEvTecla.Handled = true;
            } else {
                Int32 xCaretPosition = txt.Text.Length - (txt.SelectionStart + txt.SelectionLength);
                if (txt.SelectionLength > 0) {
                    txt.Text = txt.Text.Substring(0, txt.SelectionStart) + txt.Text.Substring(txt.SelectionStart + txt.SelectionLength);
                }
                txt.Text = TorleRix.Util.Converte.ToNumericString(txt.Text.Insert(txt.Text.Length - xCaretPosition, xNovoValor));
                if (txt.Text.Length > xCasasDecimais) {
                    txt.Text = (TorleRix.Util.Converte.ToDecimal(txt.Text, 10) / TorleRix.Util.Converte.ToDecimal(Math.Pow(10, xCasasDecimais))).ToString("F" + xCasasDecimais.ToString());
                }
                // Restoring the caret by its distance from the end keeps it after the same digits
                // even though the length changed.
                txt.SelectionStart = txt.Text.Length - xCaretPosition;
                xEvTecla.Handled = true;
            }
        }

        /// <summary>
        /// Return on the description makes the price active. Return on the price confirms, and if
        /// that fails it makes the description active again. Tab swaps between the two boxes
        /// without marking the key handled. Any other key goes to the active box through
        /// Configuracoes helpers. For the price, the helper's first result is kept in txtValor.Tag
        /// and its second is shown after "R$ ".
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla) {
            if (xEvTecla.Key == Key.Return) {
                xEvTecla.Handled = true;
                if (this.Tag == txtDescricao) {
                    this.Tag = txtValor;
                    CorrigirFocus();
                } else if (this.Tag == txtValor) {
                   var bn = Confirmar();
                    if (!bn) {
                        this.Tag = txtDescricao;
                        CorrigirFocus();
                    }
                }
            } else if (xEvTecla.Key == Key.Tab) {
                if (this.Tag == txtDescricao) {
                    this.Tag = txtValor;
                    CorrigirFocus();
                }else if (this.Tag == txtValor) {
                    this.Tag = txtDescricao;
                    CorrigirFocus();
                }
            } else if (xEvTecla.Key == Key.Escape) {
                xEvTecla.Handled = true;
                Cancelar();
            } else if (this.Tag == txtDescricao) {
                txtDescricao.Text = Code.Configuracoes.RetornaStringControle(txtDescricao.Text, xEvTecla, false, false);
            } else if (this.Tag == txtValor) {
                ValueTuple<String, String> xItem = Code.Configuracoes.RetornaTagTextoControleDecimal(txtValor.Tag?.ToString() ?? "", xEvTecla, Code.Configuracoes.Casas_Valor);
                String xTag = xItem.Item1;
                String xTexto = xItem.Item2;
                txtValor.Text = "R$ " + xTexto;
                txtValor.Tag = xTag;
            }
        }

        /// <summary>
        /// Resets both boxes to the secondary theme brushes at 0.8 opacity, then gives the box in
        /// this.Tag a white background, a faint black border and full opacity. this.Tag must hold
        /// one of the two TextBoxes for the casts to succeed.
        /// </summary>
        public void CorrigirFocus() {
            txtDescricao.BorderBrush = (Brush)this.Resources["Secundaria_Control_BorderColor"];
            txtDescricao.Background = (Brush)this.Resources["Secundaria_Control_Background"];
            txtValor.BorderBrush = (Brush)this.Resources["Secundaria_Control_BorderColor"];
            txtValor.Background = (Brush)this.Resources["Secundaria_Control_Background"];
            txtValor.Opacity = 0.8;
            txtDescricao.Opacity = 0.8;
            ((TextBox)this.Tag).Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            ((TextBox)this.Tag).BorderBrush = new SolidColorBrush(Color.FromArgb(50, 0, 0, 0));
            ((TextBox)this.Tag).Opacity = 1;
        }

 

        /// <summary>
        /// The public fields get their defaults before InitializeComponent. The description box
        /// requests keyboard code 2 and the price box code 3, on focus, mouse and touch alike.
        /// </summary>
        public EditarProdutoGenerico() {
            Confirmado = false;
            IdProduto = 0;
            CodProduto = String.Empty;
            DescricaoOriginal = String.Empty;
            Replace = String.Empty;

            InitializeComponent();

            txtDescricao.GotFocus += new RoutedEventHandler(Txt_Focused);
            txtDescricao.MouseDown += new MouseButtonEventHandler(Txt_Focused);
            txtDescricao.TouchDown += new EventHandler<TouchEventArgs>(Txt_Focused);
            txtValor.GotFocus += new RoutedEventHandler(TxtNum_Focused);
            txtValor.MouseDown += new MouseButtonEventHandler(TxtNum_Focused);
            txtValor.TouchDown += new EventHandler<TouchEventArgs>(TxtNum_Focused);
            Code.Configuracoes.Cor_PDV.InicializarCores(this, null);
            ImgProduto.Loaded += Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
        }

        private void Txt_Focused(object sender, EventArgs e) {
            OnTecladoVirtual?.Invoke(2);
        }

        private void TxtNum_Focused(object sender, EventArgs e) {
            OnTecladoVirtual?.Invoke(3);
        }

        private void BtnAplicar_Click(object sender, RoutedEventArgs e) {
            Confirmar();
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e) {
            Cancelar();
        }

        /// <summary>
        /// Pointer handlers keep this.Tag on the box that was touched or clicked, so
        /// ManipulaTeclaForm sends later keys there.
        /// </summary>
        private void txtDescricao_TouchDown(object sender, TouchEventArgs e) {
            this.Tag = txtDescricao;
            CorrigirFocus();
        }

        private void txtDescricao_MouseDown(object sender, MouseButtonEventArgs e) {
            this.Tag = txtDescricao;
            CorrigirFocus();
        }

        private void txtValor_TouchDown(object sender, TouchEventArgs e) {
            this.Tag = txtValor;
            CorrigirFocus();
        }

        private void txtValor_MouseDown(object sender, MouseButtonEventArgs e) {
            this.Tag = txtValor;
            CorrigirFocus();
        }
    }
}
