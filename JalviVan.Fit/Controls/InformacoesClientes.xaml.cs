/*
 * Edits one customer record in a WPF user control. The user types a document, phone, address and
 * tax fields, can look up the address by postal code and the customer by document, and confirms
 * with F1 or the update button. A document lookup first searches the local registration store; if
 * that misses and the document has 14 characters, it queries SEFAZ. Either source fills the same
 * text boxes, and LocalizadoNaSefaz records whether SEFAZ supplied the data. Confirmation checks
 * the fields in a fixed order, packs them into a Movimentacao_Dest and hands it, with DadosProc,
 * to the OnConfirmarCliente subscriber, whose answer becomes the result. Escape raises OnFechar,
 * and Registro_Limpar resets the form between uses.
 */
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for InformacoesClientes.xaml
    /// </summary>
    public partial class InformacoesClientes : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The subscriber receives the built destination plus DadosProc and decides whether to
        /// accept it. Its bool is returned unchanged by Registro_AtualizarDados, and with no
        /// subscriber that method returns false.
        /// </summary>
        public delegate bool ConfirmarCliente(clMovimentacao.Movimentacao_Dest xDest,System.Xml.Linq.XElement xml);
        public event ConfirmarCliente OnConfirmarCliente;

        /// <summary>
        /// Raised by the exit button and by Escape in every key handler; the control only raises it
        /// and leaves closing to the subscriber.
        /// </summary>
        public delegate void Fechar();
        public event Fechar OnFechar;

        /// <summary>
        /// Passed untouched as the second argument of OnConfirmarCliente; nothing in this control
        /// reads or assigns it.
        /// </summary>
        public System.Xml.Linq.XElement DadosProc;

        /// <summary>
        /// True only after a SEFAZ query has filled the form. It is reset to false by
        /// Registro_Limpar and at the start of every Registro_LocalizarDoc, so a hit in the local
        /// registry leaves it false.
        /// </summary>
        public bool LocalizadoNaSefaz { get; private set; }

        /// <summary>
        /// Title for the CEP and document lookup messages; the validation messages in
        /// Registro_AtualizarDados use their own title.
        /// </summary>
        private string TituloTela = "Cadastro cliente";

        #region "Construtor"
        public InformacoesClientes()
        {
            InitializeComponent();

            Configuracoes.Cor_PDV.InicializarCores((Control)this, null);

            // The combos are filled here, before anything selects by value, so the SelectedValue
            // assignments in Registro_Limpar and the lookups have items to match.
            PreencheDrop.RegimeTributario(CmbRegime);
            PreencheDrop.IEDest(CmbIndIE);

            // The empty first entry allows a blank UF; Registro_Limpar replaces the blank with the
            // store's UF.
            this.CmbUF.Items.Add("");
            this.CmbUF.Items.Add("AC");
            this.CmbUF.Items.Add("AL");
            this.CmbUF.Items.Add("AM");
            this.CmbUF.Items.Add("AP");
            this.CmbUF.Items.Add("BA");
            this.CmbUF.Items.Add("CE");
            this.CmbUF.Items.Add("DF");
            this.CmbUF.Items.Add("ES");
            this.CmbUF.Items.Add("GO");
            this.CmbUF.Items.Add("MA");
            this.CmbUF.Items.Add("MG");
            this.CmbUF.Items.Add("MS");
            this.CmbUF.Items.Add("MT");
            this.CmbUF.Items.Add("PA");
            this.CmbUF.Items.Add("PB");
            this.CmbUF.Items.Add("PE");
            this.CmbUF.Items.Add("PI");
            this.CmbUF.Items.Add("PR");
            this.CmbUF.Items.Add("RJ");
            this.CmbUF.Items.Add("RN");
            this.CmbUF.Items.Add("RO");
            this.CmbUF.Items.Add("RR");
            this.CmbUF.Items.Add("RS");
            this.CmbUF.Items.Add("SC");
            this.CmbUF.Items.Add("SE");
            this.CmbUF.Items.Add("SP");
            this.CmbUF.Items.Add("TO");
            this.CmbUF.Items.Add("EX");
        }
        #endregion

        #region "Métodos Internos"
        /// <summary>
        /// Blanks every text field, sets the UF to the store's UF, sets the IE indicator to 9, sets
        /// the regime to the configured default and clears LocalizadoNaSefaz, so the next
        /// confirmation starts from an empty record.
        /// </summary>
        public void Registro_Limpar()
        {
            TxtDoc.Text = string.Empty;
            TxtRazao.Text = string.Empty;
            TxtCEP.Text = string.Empty;
            TxtEndereco.Text = string.Empty;
            TxtNumero.Text = string.Empty;
            TxtComplemento.Text = string.Empty;
            TxtReferencia.Text = string.Empty;
            TxtBairro.Text = string.Empty;
            TxtMunicipio.Text = string.Empty;
            TxtMunicipio.Tag = string.Empty;
            CmbUF.Text = Configuracoes.Loja_UF;
            TxtTelefone.Text = string.Empty;
            TxtInfAdic.Text = string.Empty;
            TxtIE.Text = string.Empty;
            TxtDataNasc.Text = string.Empty;
            TxtEmail.Text = string.Empty;
            CmbIndIE.SelectedValue = 9;
            CmbRegime.SelectedValue = Configuracoes.Id_Regime_Padrao;

            LocalizadoNaSefaz = false;

            //colocando o focu apos renderizar o elemento
            System.Threading.Thread aguardar = new System.Threading.Thread(() =>
            {
                // Runs on a worker thread, so the Focus call has to go back through the
                // Dispatcher; WPF controls may only be touched from their own UI thread.
                System.Threading.Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(
                (Action)(() =>
                {
                    TxtDoc.Focus();
                }));
            });
            aguardar.Start();
        }

        /// <summary>
        /// Configuracoes.LocalizarCep reads TxtCEP and fills the street, district, city and UF
        /// controls. On failure its message is shown. On success focus jumps to the house number,
        /// which is not one of the controls handed to the lookup.
        /// </summary>
        private void Registro_LocalizarCep()
        {
            if (!Configuracoes.LocalizarCep(TxtCEP, TxtEndereco, TxtBairro, TxtMunicipio, null, CmbUF, null, null, null, out string xMsg))
            {
                Configuracoes.MostrarMensagem(TituloTela, xMsg, Mensagem.TpMensagem.Erro);
            }
            else
            {
                TxtNumero.Focus();
            }
        }

        /// <summary>
        /// Stops at the first failing check and focuses the offending field. With
        /// aberturaSilenciosa the alert is suppressed, but the focus still moves and false is still
        /// returned. The checks run in this order: phone format, phone-or-document presence, birth
        /// date, e-mail, document validity, and finally the store-side document check.
        /// </summary>
        public bool Registro_AtualizarDados(bool aberturaSilenciosa = false)
        {
            // The phone is optional, but when present it must be masked like "(11) 91234-5678" or
            // "(11) 1234-5678"; a bare "11912345678" fails.
            if (!string.IsNullOrWhiteSpace(TxtTelefone.Text) && !new Regex("^\\([1-9]{2}\\) [0-9]{4,5}\\-[0-9]{4}$").IsMatch(TxtTelefone.Text))
            {
                if(!aberturaSilenciosa)Configuracoes.MostrarMensagem("Alterar Cliente", "O Telefone informado é Inválido", Mensagem.TpMensagem.Alerta);
                TxtTelefone.Focus();
                return false;
            }

            // At least one of phone or document must be present, so a customer can be saved with
            // only a phone.
            if (string.IsNullOrWhiteSpace(TxtTelefone.Text) && string.IsNullOrWhiteSpace(TxtDoc.Text))
            {
                if (!aberturaSilenciosa) Configuracoes.MostrarMensagem("Alterar Cliente", "O Telefone ou Documento do Cliente é obrigatório", Mensagem.TpMensagem.Alerta);
                TxtDoc.Focus();
                return false;
            }

            // A non-empty date that ToDateNullable cannot turn into a date is rejected; an empty
            // date is allowed and stored as null.
            if (!string.IsNullOrEmpty(TxtDataNasc.Text) && TxtDataNasc.Text.ToDateNullable() is null)
            {
                if (!aberturaSilenciosa) Configuracoes.MostrarMensagem("Alterar Cliente", "Data de nascimento está inválida.", Mensagem.TpMensagem.Alerta);
                TxtDataNasc.Focus();
                return false;
            }

            if (!string.IsNullOrEmpty(TxtEmail.Text) && !Regex.IsMatch(TxtEmail.Text, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
            {
                if (!aberturaSilenciosa) Configuracoes.MostrarMensagem("Alterar Cliente", "E-mail está inválido.", Mensagem.TpMensagem.Alerta);
                TxtEmail.Focus();
                return false;
            }

            // The document is checked only when something alphanumeric remains after stripping, so
            // a document made only of mask characters counts as absent.
            if (!string.IsNullOrWhiteSpace(TxtDoc.Text.ToAlphaNumericString()) && !Funcoes.ValidaDocumento(TxtDoc.Text))
            {
                if (!aberturaSilenciosa) Configuracoes.MostrarMensagem("Alterar Cliente", "Documento informado é inválido.", Mensagem.TpMensagem.Alerta);
                TxtDoc.Focus();
                return false;
            }

            //checar se o documento informado em banco do parceiro pode ser usado em PDV
            if (!Configuracoes.Registro_TentarUsarClienteCupom(0, TxtDoc.Text, out var xDoc))
            {
                // Unlike the checks above, this branch shows no message of its own and ignores
                // aberturaSilenciosa. The value returned through xDoc, not TxtDoc.Text, is what
                // goes into Doc below.
                TxtDoc.Focus();
                return false;
            }

            // Phone, CEP and IE are reduced to digits. CMun comes from TxtMunicipio.Tag, which
            // only the CEP and document lookups fill, and IdCadastro is always 0 here.
            var _xDest = new clMovimentacao.Movimentacao_Dest
            {
                IdCadastro = 0,
                XNome = TxtRazao.Text,
                Doc = xDoc,
                Fone = TxtTelefone.Text.ToNumericString(),
                Cep = TxtCEP.Text.ToNumericString(),
                XLgr = TxtEndereco.Text,
                Nro = TxtNumero.Text,
                XCpl = TxtComplemento.Text,
                Referencia = TxtReferencia.Text,
                XBairro = TxtBairro.Text,
                XMun = TxtMunicipio.Text,
                Uf = CmbUF.Text,
                CMun = TxtMunicipio.Tag.ToIntNullable(),
                IndIEDest = CmbIndIE.SelectedValue.ToInt(),
                Ie = TxtIE.Text.ToNumericString(),
                DtNasc = TxtDataNasc.Text.ToDateNullable(),
                Email = TxtEmail.Text,
                CPais = 1058,
                XPais = "Brasil",
                IdRegime = CmbRegime.SelectedValue.ToInt()
            };

            // The ?? false makes a missing subscriber read as a rejected confirmation.
            bool res = OnConfirmarCliente?.Invoke(_xDest,DadosProc)??false;

            return res;
        }

        /// <summary>
        /// e.Handled is set only when focus actually moved, so on the last focusable element the
        /// key keeps routing.
        /// </summary>
        private void MoveToNextUIElement(System.Windows.Input.KeyEventArgs e)
        {
            FocusNavigationDirection focusDirection = FocusNavigationDirection.Next;
            TraversalRequest request = new TraversalRequest(focusDirection);

            if (Keyboard.FocusedElement is UIElement elementWithFocus)
            {
                if (elementWithFocus.MoveFocus(request)) e.Handled = true;
            }
        }

        private void MoveToPreviousUIElement(System.Windows.Input.KeyEventArgs e)
        {
            FocusNavigationDirection focusDirection = FocusNavigationDirection.Previous;
            TraversalRequest request = new TraversalRequest(focusDirection);

            if (Keyboard.FocusedElement is UIElement elementWithFocus)
            {
                if (elementWithFocus.MoveFocus(request)) e.Handled = true;
            }
        }
        #endregion

        #region "Eventos"
        private void BtnPesquisar_Click(object sender, RoutedEventArgs e)
        {
            Registro_LocalizarCep();
        }

        private void BtnAtualizar_Click(object sender, RoutedEventArgs e)
        {
            Registro_AtualizarDados();
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            OnFechar?.Invoke();
        }

        /// <summary>
        /// Applies to keys raised anywhere in the control that no field handler has already marked
        /// handled. Enter advances focus, Escape exits and F1 confirms.
        /// </summary>
        private void UserControl_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Return:
                    e.Handled = true;
                    // Inside TxtInfAdic, Enter does not advance focus.
                    if (Keyboard.FocusedElement as System.Windows.UIElement != TxtInfAdic)
                    {
                        MoveToNextUIElement(e);
                    }
                    break;
                case Key.Escape:
                    e.Handled = true;
                    BtnSair_Click(null, null);
                    break;
                case Key.F1:
                    e.Handled = true;
                    BtnAtualizar_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// Marking every key handled up front suppresses the TextBox's own typing. Every character
        /// the box receives is therefore appended by the default branch below.
        /// </summary>
        private void TxtCEP_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            e.Handled = true;

            switch (e.Key)
            {
                case Key.Return:
                    Registro_LocalizarCep();
                    break;
                case Key.Escape:
                    e.Handled = true;
                    BtnSair_Click(null, null);
                    break;
                case Key.F1:
                    e.Handled = true;
                    BtnAtualizar_Click(null, null);
                    break;
                case Key.Tab:
                    if (e.KeyboardDevice.IsKeyDown(Key.LeftShift) || e.KeyboardDevice.IsKeyDown(Key.RightShift))
                    {
                        MoveToPreviousUIElement(e);
                    }
                    else
                    {
                        MoveToNextUIElement(e);
                    }
                    break;
                default:
                    // Configura o traço na posição que precisa baseada no tamanho que foi digitado do cep
                    if (TxtCEP.Text.Length == 5)
                    {
                        if (!TxtCEP.Text.Contains("-"))
                        {
                            TxtCEP.Text = TxtCEP.Text + "-";
                        }
                    }
                    else if (TxtCEP.Text.Length > 8)
                    {
                        return;
                    }

                    // Convert.ToInt16 keeps a digit character and throws on anything else, which
                    // the catch turns into an empty string, so letters and symbols add nothing.
                    var xKey = Configuracoes.GetCharFromKey(e.Key).ToString();

                    if (xKey != "")
                    {
                        try
                        {
                            xKey = Convert.ToInt16(xKey).ToString();
                        }
                        catch
                        {
                            xKey = string.Empty;
                        }
                    }
                    TxtCEP.Text += xKey;
                    TxtCEP.CaretIndex = TxtCEP.MaxLength;
                    break;
            }
        }

        /// <summary>
        /// Paired with TxtCEP_LostFocus: "00000-000" is shown while the field is empty and
        /// unfocused and is cleared when the user enters it.
        /// </summary>
        private void TxtCEP_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (TxtCEP.Text.CString() == "00000-000")
                {
                    TxtCEP.Text = string.Empty;
                }
            }
            catch { }
        }

        private void TxtCEP_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (TxtCEP.Text.CString() == string.Empty)
                {
                    TxtCEP.Text = "00000-000";
                }
            }
            catch { }
        }

        private void TxtRazao_GotFocus(object sender, RoutedEventArgs e) { }

        private void TxtRazao_LostFocus(object sender, RoutedEventArgs e) { }

        /// <summary>
        /// Paired with TxtDoc_GotFocus: the document is shown formatted while unfocused and as bare
        /// alphanumerics while being edited.
        /// </summary>
        private void TxtDoc_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                TxtDoc.Text = TxtDoc.Text.FormataDocumento();
            }
            catch { }
        }

        private void TxtDoc_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                TxtDoc.Text = TxtDoc.Text.ToAlphaNumericString();
                // Puts the caret after the stripped text, so typing continues at the end.
                TxtDoc.SelectionStart = TxtDoc.Text.Length;
            }
            catch { }
        }

        private void BtnPesquisarCnpj_Click(object sender, RoutedEventArgs e)
        {
            Registro_LocalizarDoc();
        }

        /// <summary>
        /// Handles Tab itself, with Shift selecting the direction, and marks it handled even when
        /// focus could not move.
        /// </summary>
        private void TxtGenerico_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Return:
                    e.Handled = true;
                    MoveToNextUIElement(e);
                    break;
                case Key.Escape:
                    e.Handled = true;
                    BtnSair_Click(null, null);
                    break;
                case Key.F1:
                    e.Handled = true;
                    BtnAtualizar_Click(null, null);
                    break;
                case Key.Tab:
                    if (e.KeyboardDevice.IsKeyDown(Key.LeftShift) || e.KeyboardDevice.IsKeyDown(Key.RightShift))
                    {
                        MoveToPreviousUIElement(e);
                    }
                    else
                    {
                        MoveToNextUIElement(e);
                    }
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Enter runs the document lookup instead of moving on; the lookup's finally block then
        /// moves focus to TxtRazao.
        /// </summary>
        private void TxtDoc_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Return:
                    Registro_LocalizarDoc();
                    e.Handled = true;
                    break;
                case Key.Escape:
                    e.Handled = true;
                    BtnSair_Click(null, null);
                    e.Handled = true;
                    break;
                case Key.F1:
                    e.Handled = true;
                    BtnAtualizar_Click(null, null);
                    e.Handled = true;
                    break;
                case Key.Tab:
                    if (e.KeyboardDevice.IsKeyDown(Key.LeftShift) || e.KeyboardDevice.IsKeyDown(Key.RightShift))
                    {
                        MoveToPreviousUIElement(e);
                    }
                    else
                    {
                        MoveToNextUIElement(e);
                    }
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Returns true when either the local registry or SEFAZ filled the form. Non-silent
        /// failures are thrown into the method's own catch, which turns them into an alert and
        /// false. Silent failures just return false.
        /// </summary>
        public bool Registro_LocalizarDoc(bool aberturaSilenciosa = false)
        {
            LocalizadoNaSefaz = false;
            try
            {
                if (string.IsNullOrWhiteSpace(TxtDoc.Text))
                {
                    if (!aberturaSilenciosa) throw new Exception("Documento não informado para busca.");
                    return false;
                }

                if (Registro_LocalizarDocCadastrado()) return true;

                // Only a document whose alphanumeric form has 14 characters, such as
                // "12.345.678/0001-90" becoming "12345678000190", goes to SEFAZ; any other length
                // ends in the not-found branch. The current CmbUF text is sent along as the state.
                if (TxtDoc.Text.ToAlphaNumericString().Length == 14)
                {
                    Configuracoes.MostrarCarregando("Localizando Documento na Sefaz", "Aguarde enquanto procuramos o CNPJ na SEFAZ - " + CmbUF.Text,null);

                    var _doc = Configuracoes.ConsultarDadosCnpjSefaz(TxtDoc.Text, CmbUF.Text);

                    if (_doc.RetNumero == 0)
                    {
                        // An IE present in the SEFAZ result selects 1, otherwise 9. The handler is
                        // called before TxtIE is assigned because it clears TxtIE.
                        CmbIndIE.SelectedValue = string.IsNullOrWhiteSpace(_doc.IE) ? 9 : 1;
                        CmbIndIE_SelectionChanged(null, null);
                        TxtIE.Text = _doc.IE;
                        TxtRazao.Text = _doc.Nome;
                        TxtEndereco.Text = _doc.Lgr;
                        TxtNumero.Text = _doc.Nro;
                        TxtComplemento.Text = _doc.Cpl;
                        TxtBairro.Text = _doc.Bairro;
                        TxtMunicipio.Tag = _doc.cMun.ToString();
                        TxtMunicipio.Text = _doc.Mun;
                        TxtCEP.Text = _doc.Cep;
                        TxtInfAdic.Text = _doc.InfAdic;
                        // A blank UF in the result keeps whatever UF is already selected.
                        CmbUF.Text = string.IsNullOrWhiteSpace(_doc.Uf) ? CmbUF.Text : _doc.Uf.Trim();

                        LocalizadoNaSefaz = true;
                        return true;
                    }
                }

                if (!aberturaSilenciosa) throw new Exception("Documento não localizado no cadastro e na SEFAZ");
                return false;
            }
            catch (Exception xEx)
            {
                // This also catches exceptions raised by the local lookup or the SEFAZ query, so
                // every error ends as an alert and false.
                Configuracoes.MostrarMensagem(TituloTela, xEx.Message, Mensagem.TpMensagem.Alerta);
                return false;
            }
            finally
            {
                // Runs after every return in the try, including the early ones. The loading panel
                // is hidden even when it was never shown, and focus always lands on TxtRazao.
                Configuracoes.OcultarCarregando();
                TxtRazao.Focus();
            }
        }

        /// <summary>
        /// Looks the alphanumeric document up in the local registry for the current store and
        /// master. When RetNumero is 0 it copies every stored field into the form and returns true;
        /// otherwise it leaves the form untouched.
        /// </summary>
        private bool Registro_LocalizarDocCadastrado()
        {
            var _Doc = new clCadastro.Cadastro_Dados
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Id_Master = Configuracoes.Id_Master,
                Doc = TxtDoc.Text.ToAlphaNumericString()
            };

            _Doc.Registro_LocalizarDoc();
            if (((Propriedades)_Doc).RetNumero == 0)
            {
                // A stored indicator of 0 is shown as 9. The handler runs before TxtIE is set,
                // because it clears TxtIE.
                CmbIndIE.SelectedValue = _Doc.IndIEDest == 0 ? 9 : _Doc.IndIEDest;
                CmbIndIE_SelectionChanged(null, null);
                CmbRegime.SelectedValue = _Doc.IdRegime;
                TxtTelefone.Text = _Doc.Tel;
                TxtIE.Text = _Doc.Ie;
                // A missing birth date leaves the field blank, which Registro_AtualizarDados
                // accepts as no date.
                TxtDataNasc.Text = !_Doc.DtNascimento.HasValue ? "" : _Doc.DtNascimento.Value.ToString("dd/MM/yyyy");
                TxtEmail.Text = _Doc.Email;
                TxtRazao.Text = _Doc.XNome;
                TxtEndereco.Text = _Doc.XLgr;
                TxtNumero.Text = _Doc.Nro;
                TxtReferencia.Text = _Doc.Referencia;
                TxtComplemento.Text = _Doc.XCpl;
                TxtBairro.Text = _Doc.XBairro;
                TxtMunicipio.Tag = _Doc.CMun.ToString();
                TxtMunicipio.Text = _Doc.XMun;
                // The stored CEP is re-masked. For example, "1310100" becomes 1310100 and is
                // formatted as "01310-100"; 0 or an unparseable value leaves the field blank.
                TxtCEP.Text = _Doc.Cep.ToInt() == 0 ? "" : _Doc.Cep.ToInt().ToString("00000'-'000");
                TxtInfAdic.Text = _Doc.InfAdic;
                CmbUF.Text = string.IsNullOrWhiteSpace(_Doc.Uf) ? CmbUF.Text : _Doc.Uf.Trim();

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Any change of indicator wipes the IE, and only the value 1 enables typing one. Both
        /// lookups call this directly before filling TxtIE so their IE survives.
        /// </summary>
        private void CmbIndIE_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TxtIE.Text = "";
            TxtIE.IsEnabled = CmbIndIE.SelectedValue.CInt() == 1;
        }
        #endregion
    }
}
