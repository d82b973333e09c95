/*
 * Lists NFC-e sales still pending contingency emission and lets the user queue them for emission,
 * print or edit them, or invalidate a range of invoice numbers. Show fills the default filters and
 * rebuilds the payment-method checkboxes. Registro_Pesquisar then sends the filters through the
 * shared xMov data object and rebuilds GridVendas with one card per result from
 * RetornaControlePrincipal. The result list is kept in UltimaPesquisa, which BtnTransmitir_Click
 * queues as a whole. The xCarregandoTela flag is shared by Show and the checkbox handler. The
 * control's own Tag selects which panel ManipulaTeclaForm sends keys to: MostrarInutilizar sets it
 * and BtnCancelar_Click clears it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Style;
using TorleRix.Util;
using JalviVan.Fit.Code;
using System.Windows.Media;
using System.Xml.Linq;
using JalviVan.Fit.Classe.code.nfe;

namespace JalviVan.Fit.Cadastros
{
    public partial class EmissaoContingenciaNFCe : UserControl, Code.IKeyDown, Code.IBotaoVoltar
    {
        /// <summary>
        /// Starts true so checkbox events raised while the control is first built are ignored. Show
        /// sets it back to false only after the payment list is rebuilt.
        /// </summary>
        private bool xCarregandoTela = true;
        /// <summary>
        /// Holds the list returned by the last search that passed date validation, including an
        /// empty or null result. BtnTransmitir_Click queues every entry in it, so it must match the
        /// cards on screen.
        /// </summary>
        private List<JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Dados.PesquisaDadosContingencia> UltimaPesquisa = null;

        #region " Eventos "
        public delegate void Fechar();
        /// <summary>
        /// Raised by Registro_BotaoVoltar when the user presses Escape on the list, so the hosting
        /// screen can close this control.
        /// </summary>
        public event Fechar OnFechou;
        #endregion

        #region " Variáveis "
        /// <summary>
        /// A single instance is reused for every search. The constructor sets its connection and
        /// store ids once, each search overwrites its filter properties, and RetNumero is read
        /// after each query.
        /// </summary>
        JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Dados xMov;
        #endregion

        #region " Construtores "
        /// <summary>
        /// Builds the XAML tree, applies the point-of-sale color theme, and prepares xMov. It does
        /// not fill any filters; Show must be called before the screen is used.
        /// </summary>
        public EmissaoContingenciaNFCe()
        {
            InitializeComponent();

            Configuracoes.Cor_PDV.InicializarCores(this);

            // The connection string and both store ids are copied from Configuracoes once here. A
            // change to those settings after construction does not reach xMov.
            xMov = new Movimentacao_Dados()
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Id_Master = Configuracoes.Id_Master
            };
        }
        #endregion

        #region " Metodos Publicos "
        /// <summary>
        /// Must run each time the screen is displayed. It raises the loading flag, fills only the
        /// empty filters, rebuilds the payment checkboxes, and then lowers the flag. The payment
        /// list is built again on every call, so payment choices go back to all checked while the
        /// dates and status are kept.
        /// </summary>
        public void Show()
        {
            xCarregandoTela = true;
            // Calls the image's Loaded handler directly, with null arguments, so the search icon
            // gets the tertiary theme colors.
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgPesquisar, null);

            // Filters are filled only when empty, so reopening the screen keeps the dates and
            // status the user last chose.
            if (string.IsNullOrWhiteSpace(txtDtInicial.Text))
            {
                // The default range runs from Monday to Sunday of the current week, since
                // DayOfWeek counts Sunday as 0. On a Wednesday (3), for example, the range is
                // today minus 2 through today plus 4. On a Sunday it yields the coming Monday to
                // Sunday, because 1 - 0 is +1.
                DateTime xIni = (DateTime.Now.AddDays(1 - ((int)DateTime.Now.DayOfWeek)));
                DateTime xFim = (DateTime.Now.AddDays(7 - ((int)DateTime.Now.DayOfWeek)));

                // These texts are the only place the range is kept. Registro_Pesquisar validates
                // and converts them on each search.
                txtDtInicial.Text = xIni.ToString("dd/MM/yyyy");
                txtDtFinal.Text = xFim.ToString("dd/MM/yyyy");
            }

            if (string.IsNullOrWhiteSpace(cmbStatus.Text))
            {
                // Index 0 is the unfiltered choice. In Registro_Pesquisar indexes 0 and 1 both
                // leave Status null.
                cmbStatus.SelectedIndex = 0;
            }

            // Runs while xCarregandoTela is still true, so the IsChecked assignments inside do not
            // trigger the cross-update logic in ChkFPag_Checked.
            Registro_PreencherPags();
            xCarregandoTela = false;
        }

        /// <summary>
        /// Loads every payment method through Pagamento_Dados and rebuilds cmbFPag from scratch.
        /// Any failure, whether a null table, RetNumero 1 or an exception while building, leaves
        /// the list with a single box tagged -1 and captioned "Não Encontrado". Both paths end by
        /// refreshing the combo's display text.
        /// </summary>
        public void Registro_PreencherPags()
        {
            try
            {
                JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados pagamento = new JalviVan.Fit.Classe.code.clPagamento.Pagamento_Dados();
                pagamento.StringConexao = Configuracoes.StringConexao;
                pagamento.Id_Master = Configuracoes.Id_Master;
                pagamento.Id_LojaMaster = Configuracoes.Id_Loja;

                // Called with two empty strings and 0. The loop below reads the pag_idPag and
                // pag_descPag columns of the returned rows.
                DataTable xTable = pagamento.Registro_Consulta("", "", 0);
                // Failure is signalled by RetNumero 1 or a null table. Either case throws into the
                // catch below, which replaces the whole list.
                if (xTable == null || pagamento.RetNumero == 1)
                {
                    throw new Exception("Erro ao Consultar o Banco: " + pagamento.RetTexto);
                }

                // Item order in cmbFPag is fixed: the "all" box with Tag 0, then a separator
                // Border, then one box per payment method keyed by pag_idPag. The handlers skip
                // the Border with an "is CheckBox" test.
                CheckBox TodasFPgChk = Registro_RetChkFPag(0, "Todas as Formas de Pagamento");
                cmbFPag.Items.Clear();
                cmbFPag.Items.Add(TodasFPgChk);

                Border RiscoSeparador = new Border();
                RiscoSeparador.Height = 1;
                // FindResource throws when the key is missing, and that also ends in the catch
                // with the "Não Encontrado" list.
                RiscoSeparador.Background = (Brush)FindResource("Primaria_Control_BorderColor");
                RiscoSeparador.Margin = new Thickness(0, 5, 0, 5);
                cmbFPag.Items.Add(RiscoSeparador);

                foreach (DataRow xRow in xTable.Rows)
                {
                    // Each box's Tag holds pag_idPag. Registro_Pesquisar sends only tags greater
                    // than 0, so the special 0 and -1 boxes never reach the query.
                    cmbFPag.Items.Add(Registro_RetChkFPag(Converte.ToInt(xRow["pag_idPag"]), Converte.CString(xRow["pag_descPag"])));
                }
                // Every box is created already checked, so after a rebuild the filter covers all
                // payment methods and the combo text reads "Todas as Formas de Pagamento".
                TodasFPgChk.IsChecked = true;
            }
            catch
            {
                cmbFPag.Items.Clear();
                // This box is checked when created. The display text then shows "Não Encontrado",
                // and because no tag is above 0, Registro_Pesquisar sends only the int.MaxValue
                // id, which finds nothing.
                cmbFPag.Items.Add(Registro_RetChkFPag(-1, "Não Encontrado"));
            }
            // Runs on both the success and failure paths, so the combo text always matches the
            // boxes just built.
            Registro_PreencherTextDropCheck(cmbFPag);
        }

        /// <summary>
        /// Builds one payment checkbox. The Tag carries the id, and the content is a TextBlock
        /// whose Text Registro_PreencherTextDropCheck reads back by casting Content.
        /// </summary>
        public CheckBox Registro_RetChkFPag(int xIdFPag, string xDesc)
        {
            CheckBox xChk = new CheckBox() { Tag = xIdFPag };
            xChk.Checked += ChkFPag_Checked;
            // Checked and Unchecked go to the same handler. The handler reads IsChecked to learn
            // which way the box moved.
            xChk.Unchecked += ChkFPag_Checked;

            TextBlock xItemTxt = new TextBlock() { Text = xDesc, FontSize = 16, Margin = new Thickness(0), Foreground = (Brush)FindResource("Primaria_Control_ForeColor") };
            xChk.Content = xItemTxt;
            // Set after the handlers are attached, so this raises Checked. ChkFPag_Checked ignores
            // it only while xCarregandoTela is true, as it is during Show.
            xChk.IsChecked = true;

            return xChk;
        }

        private void ChkFPag_Checked(object sender, RoutedEventArgs e)
        {
            // The flag guards against re-entry: setting IsChecked in the loops below raises
            // Checked and Unchecked again, and without it each change would recurse through every
            // checkbox. Show also sets it so the initial IsChecked assignments do not run this
            // logic.
            if (xCarregandoTela) return;
            // Stays true while the loops below change other boxes, so those changes do not start
            // another pass of this handler.
            xCarregandoTela = true;
            try
            {
                CheckBox xChk = (CheckBox)sender;
                int xIdPag = Converte.CInt(xChk.Tag);

                // These start as "check all" and "clear all". For a specific box the scan below
                // turns off whichever one the current states contradict.
                bool xTodasFPgChk_Marcado = false;
                bool xMarcarTodasFPg = true;
                bool xDesmarcarTodasFPg = true;

                // Tag 0 is the "Todas as Formas de Pagamento" box. Toggling it checks or unchecks
                // every box together.
                if (Converte.CInt(xChk.Tag) == 0)
                {
                    xTodasFPgChk_Marcado = xChk.IsChecked.Value;
                    xMarcarTodasFPg = xTodasFPgChk_Marcado;
                    xDesmarcarTodasFPg = !xTodasFPgChk_Marcado;
                }
                else
                {
                    // For a specific method, the "all" box follows the others. If every method
                    // with Tag above 0 is checked, all are checked, including "all". If none is
                    // checked, all are cleared. Otherwise only the "all" box is cleared.
                    foreach (var xItem in cmbFPag.Items)
                    {
                        if (xItem is CheckBox xChk2)
                        {
                            if (xChk2.IsChecked.Value)
                            {
                                if (Converte.CInt(xChk2.Tag) > 0)
                                {
                                    xDesmarcarTodasFPg = false;
                                }
                            }
                            else
                            {
                                if (Converte.CInt(xChk2.Tag) > 0 && !xChk2.IsChecked.Value)
                                {
                                    xMarcarTodasFPg = false;
                                }
                            }
                        }
                    }
                }

                // Example with methods A, B and C, all checked, when the user unchecks B. A keeps
                // xDesmarcarTodasFPg false, B sets xMarcarTodasFPg false, and the "all" box is
                // skipped because its tag is 0. This pass then clears only the tag 0 box, leaving
                // A and C checked.
                foreach (var xItem in cmbFPag.Items)
                {
                    if (xItem is CheckBox xChk2)
                    {
                        // True when the "all" box was just checked, or when every specific method
                        // is checked. In either case every box, including tag 0, ends up checked.
                        if (xTodasFPgChk_Marcado | xMarcarTodasFPg)
                        {
                            xChk2.IsChecked = true;
                        }
                        else
                        {
                            // In a partial selection only Tag 0 is cleared here, and the
                            // individual boxes keep their state.
                            if (Converte.CInt(xChk2.Tag) == 0 | xDesmarcarTodasFPg)
                            {
                                xChk2.IsChecked = false;
                            }
                        }
                    }
                }

                // Refreshes the combo text once, after all boxes have their final state.
                Registro_PreencherTextDropCheck(cmbFPag);
            }
            catch
            {

            }
            // Placed after the try/catch, so the flag is cleared even when an exception was
            // swallowed.
            xCarregandoTela = false;
        }

        /// <summary>
        /// Builds the combo's display text from the checked boxes, joined by " / ". A checked Tag 0
        /// or Tag -1 box replaces the whole list with its own caption. If nothing is checked,
        /// Substring gets a negative length and throws, and the catch shows "- Selecione -".
        /// </summary>
        private void Registro_PreencherTextDropCheck(ComboBox xSender)
        {
            // Example: with "all" unchecked and A and C checked, the loop builds "A / C / ", and
            // trimming 3 characters gives "A / C". The "all" box is the first item, so when it is
            // checked the loop stops on it at once.
            try
            {
                string xLista = "";
                foreach (object xItem in xSender.Items)
                {
                    if (xItem is CheckBox xChk)
                    {
                        if (xChk.IsChecked.Value)
                        {
                            // The cast holds for every box made by Registro_RetChkFPag.
                            // Non-CheckBox items such as the separator Border are skipped by the
                            // test above.
                            xLista += ((TextBlock)xChk.Content).Text + " / ";
                            if (Converte.CInt(xChk.Tag) == -1)
                            {
                                xLista = ((TextBlock)xChk.Content).Text + " / ";
                                break;
                            }
                            if (Converte.CInt(xChk.Tag) == 0)
                            {
                                xLista = ((TextBlock)xChk.Content).Text + " / ";
                                break;
                            }
                        }
                    }
                }
                // This removes the trailing " / ", which is 3 characters.
                xSender.Text = xLista.Substring(0, xLista.Length - 3);
            }
            catch
            {
                xSender.Text = "- Selecione -";
            }
        }

        /// <summary>
        /// Implements the back-button contract. The null-conditional call means nothing happens
        /// when no host has subscribed to OnFechou.
        /// </summary>
        public void Registro_BotaoVoltar()
        {
            OnFechou?.Invoke();
        }
        /// <summary>
        /// Validates the dates and shows the loading overlay. It then sets the filters on xMov,
        /// builds the payment-method XML, runs the query, hides the overlay, and rebuilds the cards
        /// and footer totals. Any exception only hides the overlay and keeps whatever the grid
        /// already showed.
        /// </summary>
        private void Registro_Pesquisar()
        {
            try
            {
                // Returns before the overlay is shown, so this early exit needs no
                // OcultarCarregando call.
                if (!Configuracoes.ValidarDataInicialFinal(txtDtInicial, txtDtFinal, false, "Validação de Data", "")) return;

                Configuracoes.MostrarCarregando("Carregando Conteúdo", "Estamos Procurando as Vendas que se adequam ao Filtro Escolhido");

                // xMov is shared across searches, so the session and movement ids are cleared each
                // time and do not carry over as filters.
                xMov.IdSessao = null;
                xMov.IdMov = null;
                xMov.NNf = Converte.CInt(txtNroCupom.Text);

                string Doc = null;
                string Cli = null;
                // Text that validates as a document number after stripping non-alphanumerics is
                // searched by document. Anything else becomes a name-prefix pattern with a
                // trailing % wildcard.
                if (!string.IsNullOrWhiteSpace(txtCliente.Text))
                {
                    string Digitado = Converte.ToAlphaNumericString(txtCliente.Text);
                    // The stripped text is what is sent as Doc. The name pattern uses the text
                    // exactly as typed, punctuation included.
                    if (Funcoes.ValidaDocumento(Digitado))
                        Doc = Digitado;
                    else
                        Cli = txtCliente.Text + "%";
                }

                int? Status = null;
                // The ComboBox indexes map to status codes: 2 "Rejeitadas" to -1, 3 "Pendentes" to
                // 0, and 4 "Em Contingência" to 1. Index 0 leaves the filter null, which returns
                // every status. Reordering the XAML items changes this mapping.
                if (cmbStatus.SelectedIndex == 2)
                {
                    // Index 1 matches none of these checks, so like index 0 it leaves Status null.
                    Status = -1;
                }
                if (cmbStatus.SelectedIndex == 3)
                {
                    Status = 0;
                }
                if (cmbStatus.SelectedIndex == 4)
                {
                    Status = 1;
                }

                bool FiltrarTodas = false;
                bool SelecionouPorPag = false;
                // Example: with methods 3 and 7 checked, the loop below produces
                // <root><idPag>3</idPag><idPag>7</idPag></root>.
                XElement xStatusXml = new XElement("root");

                foreach (var xItem in cmbFPag.Items)
                {
                    if (xItem is CheckBox xChk)
                    {
                        // The "all" box (tag 0) and the "Não Encontrado" box (tag -1) never add an
                        // element. When all methods are checked, each id is listed one by one.
                        if (Converte.CInt(xChk.Tag) > 0 && xChk.IsChecked.Value)
                        {
                            xStatusXml.Add(new XElement("idPag", Converte.CInt(xChk.Tag)));
                            SelecionouPorPag = true;
                        }
                        else
                        {
                            if (Converte.CInt(xChk.Tag) > 0 && !xChk.IsChecked.Value)
                            {
                                FiltrarTodas = false;
                            }
                        }
                    }
                }

                // FiltrarTodas starts false and is only ever set to false, so this line never runs
                // and the payment filter is always sent as XML.
                if (FiltrarTodas) xStatusXml = null;
                // When no specific payment method is checked, a single idPag of int.MaxValue is
                // sent instead of an empty list, so the filter matches no real method and the
                // search returns nothing rather than every invoice.
                if (!SelecionouPorPag) xStatusXml.Add(new XElement("idPag", int.MaxValue));

                // Both dates go through CDateNullable, and the third argument is passed as null.
                // The call also sets xMov.RetNumero, which the check below reads.
                UltimaPesquisa = xMov.Registro_LocalizarListPendenciasNFCe(Doc, Cli, null, Status, Converte.CDateNullable(txtDtInicial.Text), Converte.CDateNullable(txtDtFinal.Text), xStatusXml);

                // Hidden before the cards are built. An exception later in this method reaches the
                // catch, which hides it a second time.
                Configuracoes.OcultarCarregando();
                // Either a failed query (RetNumero 1 or a null list) or an empty result shows the
                // single "Nenhuma Pendência foi Localizada" row and leaves the footer hidden.
                if (!(xMov.RetNumero != 1 && UltimaPesquisa != null) || UltimaPesquisa.Count == 0)
                {
                    Registro_LimparGrid(true);
                    return;
                }
                // Clears the old cards and hides the footer before adding new rows. The footer is
                // shown again only after the last card is added.
                Registro_LimparGrid(false);

                foreach (var xMovDados in UltimaPesquisa)
                {
                    // One grid row is added per result, and the card is placed in the newest row
                    // by using Count - 1 as its index.
                    RowDefinition para = new RowDefinition();
                    GridVendas.RowDefinitions.Add(para);
                    Button brdRetorno = RetornaControlePrincipal(xMovDados.IdMov, xMovDados.DescTpMov, xMovDados.IndStatusEmi, xMovDados.IndStatus, xMovDados.DescIndStatusEmi, xMovDados.NumCaixa, xMovDados.NNf, xMovDados.DhEmi, xMovDados.Doc, xMovDados.DestRazao, xMovDados.QtdItens, xMovDados.VTot, xMovDados.MotRejeicao);
                    GridVendas.Children.Add(brdRetorno);
                    Grid.SetRow(brdRetorno, GridVendas.RowDefinitions.Count - 1);
                    Grid.SetColumn(brdRetorno, 0);
                }

                // The totals are taken from the full result list. The total value is shown with
                // plain ToString, while each card formats its value through
                // Configuracoes.RetornaValor.
                TxtQtdVendas.Text = UltimaPesquisa.Count().ToString();
                TxtQtdItens.Text = UltimaPesquisa.Sum(x => x.QtdItens).ToString();
                TxtVProd.Text = UltimaPesquisa.Sum(x => x.VTot).ToString();

                GridRodape.Visibility = System.Windows.Visibility.Visible;
            }
            catch
            {
                Configuracoes.OcultarCarregando();
            }
        }
        /// <summary>
        /// Checks the number range against numbers already used, requires a justification of at
        /// least 15 characters, and then sends the invalidation and processes the reply through
        /// clv400. Each refusal shows an alert and moves focus to the justification box. Each
        /// exception shows an error message that begins with a fixed prefix.
        /// </summary>
        private void Registro_Inutilizar()
        {
            try
            {
                // An invalid range ends the method here without any message from this method.
                if (!Configuracoes.ValidarNumeroInicialFinal(txtNnfInicial, txtNnfFinal, true, "Validação de Número", ""))
                {
                    return;
                }
                //verifica se existe algum coro das notas dentro da inutilizacao
                Classe.code.clNFe nfe = new Classe.code.clNFe();
                nfe.Id_LojaMaster = Configuracoes.Id_Loja;
                nfe.Id_Master = Configuracoes.Id_Master;
                nfe.StringConexao = Configuracoes.StringConexao;
                // The range is checked against numbers already used before anything is sent to the
                // tax authority. The third argument is the cash register number plus 100, passed
                // exactly as ChecaIntervaloNF expects it.
                nfe.ChecaIntervaloNF(int.Parse(txtNnfInicial.Text), int.Parse(txtNnfFinal.Text), Configuracoes.Nro_Caixa + 100);

                // RetNumero 1 from ChecaIntervaloNF stops the invalidation before anything is
                // transmitted, and its RetTexto is shown as the alert text.
                if (nfe.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Inutilização de NFC-e", nfe.RetTexto, Mensagem.TpMensagem.Alerta);
                    txtMotivo.Focus();
                    return;
                }

                // A justification shorter than 15 characters is rejected here, before any
                // transmission is attempted.
                if (Converte.CString(txtMotivo.Text).Length < 15)
                {
                    Configuracoes.MostrarMensagem("Inutilização de NFC-e", "O motivo da inutilização da faixa deve ter pelo menos 15 caracteres", Mensagem.TpMensagem.Alerta);
                    txtMotivo.Focus();
                    return;
                }

                // A new instance per attempt, filled only from Configuracoes, so RetNumero,
                // RetTexto and RetXml reflect this attempt alone.
                var prop = new Classe.code.nfe.clv400()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    Id_Caixa = Configuracoes.Id_Caixa,
                    Id_Master = Configuracoes.Id_Master,
                    CodCobranca = Configuracoes.CodCobranca,
                    LojaDoc = Converte.ToAlphaNumericString(Configuracoes.Loja_Doc),
                    SistemaId = Configuracoes.SistemaId,
                    ContingenciaLocal = Configuracoes.ContingenciaLocal,
                    Dominio = Configuracoes.Dominio,
                    TokenKeyMaster = Configuracoes.Touchone_TokenKeyMaster,
                    UrlAPIFiscal = Configuracoes.UrlAPIFiscal,
                    UrlAPITouchone = Configuracoes.UrlAPITouchone,
                    TimeoutTransmissaoFiscal = Configuracoes.TimeoutTransmissaoFiscal
                };

                string xml = null;
                // envInutilizacao fills xml with the request it built. processarInutilizacao then
                // receives both that request and the returned RetXml, along with the result code
                // and text.
                bool xRet = prop.envInutilizacao(Converte.ToInt(txtNnfInicial.Text), Converte.ToInt(txtNnfFinal.Text), txtMotivo.Text.Trim(), out xml);
                // The send failure text becomes the exception message and is appended to the
                // catch's prefix.
                if (!xRet) throw new Exception(prop.RetTexto);

                // A failed send throws before this point, so processing runs only after
                // envInutilizacao returns true.
                prop.processarInutilizacao(prop.RetNumero, prop.RetTexto, xml, prop.RetXml);
                // Processing can fail after a successful send, and that failure is reported
                // through the same catch.
                if (prop.RetNumero == 1) throw new Exception(prop.RetTexto);

                // Shows the RetTexto left by processarInutilizacao as the success text.
                Configuracoes.MostrarMensagem("Inutilização de NFC-e", prop.RetTexto, Mensagem.TpMensagem.Sucesso);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Inutilização de NFC-e", "Não foi possível fazer a inutilização da numeração. " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        private void MostrarInutilizar()
        {
            // Tag records which panel currently owns the keyboard. It is null for the list,
            // GrdInutilizacao for the invalidation dialog, and any other IKeyDown for a hosted
            // child. ManipulaTeclaForm dispatches keys by this value.
            Tag = GrdInutilizacao;
            // Tag is set first, so keys pressed from now on reach the dialog branch of
            // ManipulaTeclaForm. Tab stops then move to the invalidation fields.
            BloquarDesbloquarCampos(true);

            GrdInutilizacao.Visibility = Visibility.Visible;

            // The fields are cleared on every opening, not on cancel, so an earlier range never
            // shows up pre-filled.
            txtNnfInicial.Text = string.Empty;
            txtNnfFinal.Text = string.Empty;
            txtMotivo.Text = string.Empty;
            txtNnfInicial.Focus();
        }

        /// <summary>
        /// Moves tab stops between the filter bar and the invalidation fields, so Tab stays inside
        /// whichever panel is visible.
        /// </summary>
        private void BloquarDesbloquarCampos(bool xInutilizacao)
        {
            txtNroCupom.IsTabStop = !xInutilizacao;
            cmbStatus.IsTabStop = !xInutilizacao;
            cmbFPag.IsTabStop = !xInutilizacao;
            txtCliente.IsTabStop = !xInutilizacao;
            txtDtInicial.IsTabStop = !xInutilizacao;
            txtDtFinal.IsTabStop = !xInutilizacao;
            BtnPesquisar.IsTabStop = !xInutilizacao;
            BtnTransmitir.IsTabStop = !xInutilizacao;

            txtNnfInicial.IsTabStop = xInutilizacao;
            txtNnfFinal.IsTabStop = xInutilizacao;
            txtMotivo.IsTabStop = xInutilizacao;
        }

        /// <summary>
        /// Clears every row and child each time. With xSemRegistro true, it adds one placeholder
        /// button whose Tag is GridVendas, matching the Tag on the result rows.
        /// </summary>
        private void Registro_LimparGrid(bool xSemRegistro)
        {
            // Hidden in both modes. Only a search with results makes the footer visible again.
            GridRodape.Visibility = Visibility.Hidden;

            GridVendas.Children.Clear();
            GridVendas.RowDefinitions.Clear();

            if (xSemRegistro)
            {
                // GridVendas.Tag is cleared only in the empty-result mode. The result path leaves
                // it as it was.
                GridVendas.Tag = null;

                RowDefinition xRow = new RowDefinition();
                GridVendas.RowDefinitions.Add(xRow);

                Button xBrdPrincipal = new Button();
                xBrdPrincipal.Name = "BrdSemProd";
                xBrdPrincipal.Background = (Brush)FindResource("Terciaria_Background");
                // Not focusable, so the placeholder never takes keyboard focus from the filter
                // fields.
                xBrdPrincipal.Focusable = false;
                xBrdPrincipal.Margin = new Thickness(0, 0, 2, 0);
                xBrdPrincipal.Padding = new Thickness(20);
                xBrdPrincipal.Tag = GridVendas;
                xBrdPrincipal.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                xBrdPrincipal.OverridesDefaultStyle = true;
                xBrdPrincipal.VerticalContentAlignment = VerticalAlignment.Center;
                xBrdPrincipal.HorizontalContentAlignment = HorizontalAlignment.Center;
                xBrdPrincipal.Cursor = System.Windows.Input.Cursors.Hand;
                TextBlock xItemTxt = new TextBlock();
                xItemTxt.Foreground = (Brush)FindResource("Terciaria_ForeColor");
                xItemTxt.FontSize = 24;
                xItemTxt.Inlines.Add("Nenhuma Pendência foi Localizada");
                xItemTxt.TextAlignment = TextAlignment.Center;
                xItemTxt.HorizontalAlignment = HorizontalAlignment.Center;
                xItemTxt.VerticalAlignment = VerticalAlignment.Center;
                xBrdPrincipal.Content = xItemTxt;

                GridVendas.Children.Add(xBrdPrincipal);
                Grid.SetRow(xBrdPrincipal, GridVendas.RowDefinitions.Count - 1);
                Grid.SetColumn(xBrdPrincipal, 0);
            }
        }

        /// <summary>
        /// Emission status 2 or 3 tints the row by shifting hue to 0 and darkening by 0.1.
        /// Otherwise, a movement status of 3 turns the row gray by zeroing saturation. Any other
        /// row keeps the theme background.
        /// </summary>
        private Brush Registro_RetColorStatus(int xStatus, int xStatusMov)
        {
            if (xStatus == 2 || xStatus == 3)
            {
                SolidColorBrush xCor = (SolidColorBrush)FindResource("Secundaria_Background");
                return new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(xCor.Color, 0), -0.1m));
            }
            else if (xStatusMov == 3)
            {
                SolidColorBrush xCor = (SolidColorBrush)FindResource("Secundaria_Background");
                return new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarSaturation(xCor.Color, decimal.Zero), -0.1m));
            }
            else
            {
                return (Brush)FindResource("Secundaria_Background");
            }
        }

        /// <summary>
        /// Follows the same rules as Registro_RetColorStatus for the text color, but darkens by 0.2
        /// so the text stays readable on the tinted background.
        /// </summary>
        private Brush Registro_RetFontColorStatus(int xStatusEmi, int xStatusMov)
        {
            if (xStatusEmi == 2 || xStatusEmi == 3)
            {
                SolidColorBrush xCor = (SolidColorBrush)FindResource("Secundaria_ForeColor");
                return new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(xCor.Color, 0), -0.2m));
            }
            else if (xStatusMov == 3)
            {
                SolidColorBrush xCor = (SolidColorBrush)FindResource("Secundaria_ForeColor");
                return new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarSaturation(xCor.Color, decimal.Zero), -0.2m));
            }
            else
            {
                return (Brush)FindResource("Secundaria_ForeColor");
            }
        }

        /// <summary>
        /// Builds one 60 px row card. Columns 0 to 2 hold the emit, print and edit buttons, each
        /// tagged with the movement id read by its click handler. Columns 3 to 7 hold the number,
        /// date and status, document and customer, item count, and total. Returns null if building
        /// fails.
        /// </summary>
        private Button RetornaControlePrincipal(Guid? xIdMov, string xTpMov, int xStatusEmi, int xStatusMov, string xDescStatus, int xNumCaixa, int xNNF, DateTime xData, string xDoc, string xNomeCliente, int xQtdItens, decimal xVProd, string xMotRejeicao)
        {
            try
            {
                // The icon tinting below casts this brush to SolidColorBrush. A theme brush of any
                // other type would throw there, and the method would return null.
                Brush xFontC = Registro_RetFontColorStatus(xStatusEmi, xStatusMov);
                Brush xBkgC = Registro_RetColorStatus(xStatusEmi, xStatusMov);

                Button xBrdPrincipal = new Button();
                xBrdPrincipal.Focusable = false;
                // The foreground is almost fully transparent, with alpha 1. Each text block sets
                // its own color.
                xBrdPrincipal.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(1, 0, 0, 0));
                xBrdPrincipal.Background = xBkgC;
                xBrdPrincipal.Margin = new Thickness(0, 0, 4, 4);
                xBrdPrincipal.Padding = new Thickness(0, 0, 0, 0);
                // Same Tag as the empty-result placeholder, so every card in GridVendas carries
                // the grid itself as its Tag.
                xBrdPrincipal.Tag = GridVendas;
                xBrdPrincipal.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                xBrdPrincipal.OverridesDefaultStyle = true;
                xBrdPrincipal.BorderThickness = new Thickness(2);
                xBrdPrincipal.Cursor = System.Windows.Input.Cursors.Hand;
                xBrdPrincipal.Height = 60;
                xBrdPrincipal.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                xBrdPrincipal.VerticalContentAlignment = VerticalAlignment.Stretch;
                // Always set, so the tooltip appears even when the reason text is empty.
                xBrdPrincipal.ToolTip = "Motivo da Rejeição/Contingência: " + xMotRejeicao;

                Grid xGridPrincipal = new Grid();
                xGridPrincipal.Margin = new Thickness(-1);
                // Two equal rows split the 60 px card height. The number, item count and total
                // span both rows, while date, status, document and name sit in one row each.
                RowDefinition xGridPrincRow1 = new RowDefinition();
                xGridPrincRow1.Height = new GridLength(1, GridUnitType.Star);

                RowDefinition xGridPrincRow2 = new RowDefinition();
                xGridPrincRow2.Height = new GridLength(1, GridUnitType.Star);
                xGridPrincipal.RowDefinitions.Add(xGridPrincRow1);
                xGridPrincipal.RowDefinitions.Add(xGridPrincRow2);

                // Columns 0 and 1 are fixed at 55 px for the emit and print buttons. Columns 2 to
                // 4 size to content, with at least 80 px for date and status. Column 5 takes the
                // remaining width for document and customer, and columns 6 and 7 size to content
                // with minimums of 100 and 150 px.
                ColumnDefinition xGridPrincCol1 = new ColumnDefinition();
                xGridPrincCol1.Width = new GridLength(55, GridUnitType.Pixel);
                ColumnDefinition xGridPrincCol2 = new ColumnDefinition();
                xGridPrincCol2.Width = new GridLength(55, GridUnitType.Pixel);
                ColumnDefinition xGridPrincCol3 = new ColumnDefinition();
                xGridPrincCol3.Width = GridLength.Auto;
                ColumnDefinition xGridPrincCol4 = new ColumnDefinition();
                xGridPrincCol4.Width = GridLength.Auto;
                ColumnDefinition xGridPrincCol5 = new ColumnDefinition();
                xGridPrincCol5.Width = GridLength.Auto;
                xGridPrincCol5.MinWidth = 80;
                ColumnDefinition xGridPrincCol6 = new ColumnDefinition();
                xGridPrincCol6.Width = new GridLength(1, GridUnitType.Star);
                ColumnDefinition xGridPrincCol7 = new ColumnDefinition();
                xGridPrincCol7.Width = GridLength.Auto;
                xGridPrincCol7.MinWidth = 100;
                ColumnDefinition xGridPrincCol8 = new ColumnDefinition();
                xGridPrincCol8.Width = GridLength.Auto;
                xGridPrincCol8.MinWidth = 150;
                xGridPrincipal.ColumnDefinitions.Add(xGridPrincCol1);
                xGridPrincipal.ColumnDefinitions.Add(xGridPrincCol2);
                xGridPrincipal.ColumnDefinitions.Add(xGridPrincCol3);
                xGridPrincipal.ColumnDefinitions.Add(xGridPrincCol4);
                xGridPrincipal.ColumnDefinitions.Add(xGridPrincCol5);
                xGridPrincipal.ColumnDefinitions.Add(xGridPrincCol6);
                xGridPrincipal.ColumnDefinitions.Add(xGridPrincCol7);
                xGridPrincipal.ColumnDefinitions.Add(xGridPrincCol8);

                Button xBtnEmitir = new Button();
                Image xImgEmitir = new Image();
                xImgEmitir.Margin = new Thickness(0, 0, 0, 0);
                xImgEmitir.VerticalAlignment = VerticalAlignment.Center;
                // The icon is recolored to the row's text color, so it stays visible on tinted
                // rows as well.
                xImgEmitir.Source = Configuracoes.Cor_PDV.MontarImagem(new BitmapImage(new Uri(@"pack://application:,,,/Images/Emissao.png")), ((SolidColorBrush)xFontC).Color);
                xImgEmitir.Width = xImgEmitir.Height = 32;
                xImgEmitir.HorizontalAlignment = HorizontalAlignment.Center;

                xBtnEmitir.Content = xImgEmitir;
                xBtnEmitir.ToolTip = "Clique para Emitir esta NFC-e Manualmente";
                xBtnEmitir.Padding = new Thickness(0);
                xBtnEmitir.FontSize = 15;
                xBtnEmitir.Opacity = 0.9;
                xBtnEmitir.Focusable = false;
                xBtnEmitir.Width = 46;
                xBtnEmitir.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                xBtnEmitir.Height = 46;
                xBtnEmitir.Margin = new Thickness(1);
                xBtnEmitir.Background = xBkgC;
                xBtnEmitir.BorderThickness = new Thickness(0);
                xBtnEmitir.VerticalContentAlignment = VerticalAlignment.Center;
                xBtnEmitir.HorizontalContentAlignment = HorizontalAlignment.Center;
                xBtnEmitir.BorderBrush = xBkgC;
                xBtnEmitir.Visibility = System.Windows.Visibility.Visible;
                xBtnEmitir.HorizontalAlignment = HorizontalAlignment.Right;
                // Stores the nullable movement Guid. BtnEmitir_Click reads it back with
                // Converte.CGuid.
                xBtnEmitir.Tag = xIdMov;
                xBtnEmitir.Click += (sender, e) => BtnEmitir_Click(sender, e);

                Grid.SetRow(xBtnEmitir, 0);
                // The span reaches past the two defined rows, which the grid treats as spanning
                // both, so the button fills the card's full height.
                Grid.SetRowSpan(xBtnEmitir, 3);
                Grid.SetColumn(xBtnEmitir, 0);
                xGridPrincipal.Children.Add(xBtnEmitir);

                Button xBtnImprimir = new Button();
                Image xImgImprimir = new Image();
                xImgImprimir.Margin = new Thickness(10, 0, 0, 0);
                xImgImprimir.VerticalAlignment = VerticalAlignment.Center;
                xImgImprimir.Source = Configuracoes.Cor_PDV.MontarImagem(new BitmapImage(new Uri(@"pack://application:,,,/Images/Impressora.png")), ((SolidColorBrush)xFontC).Color);
                xImgImprimir.Width = xImgImprimir.Height = 32;
                xImgImprimir.HorizontalAlignment = HorizontalAlignment.Center;

                xBtnImprimir.Content = xImgImprimir;
                xBtnImprimir.ToolTip = "Clique para Imprimir esta NFC-e";
                xBtnImprimir.Padding = new Thickness(0);
                xBtnImprimir.FontSize = 15;
                xBtnImprimir.Opacity = 0.9;
                xBtnImprimir.Focusable = false;
                xBtnImprimir.Width = 46;
                xBtnImprimir.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                xBtnImprimir.Height = 46;
                xBtnImprimir.Margin = new Thickness(1);
                xBtnImprimir.Background = xBkgC;
                xBtnImprimir.BorderThickness = new Thickness(0);
                xBtnImprimir.VerticalContentAlignment = VerticalAlignment.Center;
                xBtnImprimir.HorizontalContentAlignment = HorizontalAlignment.Center;
                xBtnImprimir.BorderBrush = xBkgC;
                xBtnImprimir.Visibility = System.Windows.Visibility.Visible;
                xBtnImprimir.HorizontalAlignment = HorizontalAlignment.Right;
                // Same Guid tag as the emit button. BtnImprimir_Click reads it the same way.
                xBtnImprimir.Tag = xIdMov;
                xBtnImprimir.Click += (sender, e) => BtnImprimir_Click(sender, e);

                Grid.SetRow(xBtnImprimir, 0);
                Grid.SetRowSpan(xBtnImprimir, 3);
                Grid.SetColumn(xBtnImprimir, 1);
                xGridPrincipal.Children.Add(xBtnImprimir);

                Button xBtnEditar = new Button();
                Image xImgEditar = new Image();
                xImgEditar.Margin = new Thickness(10, 0, 0, 0);
                xImgEditar.VerticalAlignment = VerticalAlignment.Center;
                xImgEditar.Source = Configuracoes.Cor_PDV.MontarImagem(new BitmapImage(new Uri(@"pack://application:,,,/Images/Editar.png")), ((SolidColorBrush)xFontC).Color);
                xImgEditar.Width = xImgEditar.Height = 32;
                xImgEditar.HorizontalAlignment = HorizontalAlignment.Center;

                xBtnEditar.Content = xImgEditar;
                xBtnEditar.ToolTip = "Clique para editar esta NFC-e";
                xBtnEditar.Padding = new Thickness(0);
                xBtnEditar.FontSize = 15;
                xBtnEditar.Opacity = 0.9;
                xBtnEditar.Focusable = false;
                xBtnEditar.Width = 46;
                xBtnEditar.Template = (ControlTemplate)this.FindResource("BotaoPadrao");
                xBtnEditar.Height = 46;
                xBtnEditar.Margin = new Thickness(1);
                xBtnEditar.Background = xBkgC;
                xBtnEditar.BorderThickness = new Thickness(0);
                xBtnEditar.VerticalContentAlignment = VerticalAlignment.Center;
                xBtnEditar.HorizontalContentAlignment = HorizontalAlignment.Center;
                xBtnEditar.BorderBrush = xBkgC;
                xBtnEditar.Visibility = System.Windows.Visibility.Visible;
                xBtnEditar.HorizontalAlignment = HorizontalAlignment.Right;
                // Same Guid tag, passed to EdicaoContingencia as xIdMov.
                xBtnEditar.Tag = xIdMov;
                xBtnEditar.Click += (sender, e) => BtnEditar_Click(sender, e);

                Grid.SetRow(xBtnEditar, 0);
                Grid.SetRowSpan(xBtnEditar, 3);
                Grid.SetColumn(xBtnEditar, 2);
                xGridPrincipal.Children.Add(xBtnEditar);

                TextBlock xNNFTxtBlk = new TextBlock();
                // The number is shown below a fixed "NFC-e" line, so invoice 1234 reads as two
                // lines, "NFC-e" and "1234".
                xNNFTxtBlk.Inlines.Add("NFC-e" + Environment.NewLine + xNNF.ToString());
                xNNFTxtBlk.FontSize = 20;
                xNNFTxtBlk.FontWeight = FontWeights.Bold;
                xNNFTxtBlk.Foreground = xFontC;
                xNNFTxtBlk.Margin = new Thickness(20, 0, 20, 0);
                xNNFTxtBlk.TextAlignment = TextAlignment.Center;
                xNNFTxtBlk.VerticalAlignment = VerticalAlignment.Center;
                xGridPrincipal.Children.Add(xNNFTxtBlk);

                TextBlock xDataTxtBlk = new TextBlock();
                // Shows day, month, year, hours and minutes, with no seconds.
                xDataTxtBlk.Text = xData.ToString("dd/MM/yyyy HH:mm");
                xDataTxtBlk.Foreground = xFontC;
                xDataTxtBlk.TextAlignment = TextAlignment.Left;
                xDataTxtBlk.VerticalAlignment = VerticalAlignment.Top;
                xDataTxtBlk.Margin = new Thickness(10, 0, 10, 0);
                xDataTxtBlk.FontSize = 17;
                xGridPrincipal.Children.Add(xDataTxtBlk);

                TextBlock xStatusTxtBlk = new TextBlock();
                xStatusTxtBlk.Text = xDescStatus;
                xStatusTxtBlk.FontSize = 15;
                xStatusTxtBlk.FontWeight = FontWeights.Bold;
                xStatusTxtBlk.Foreground = xFontC;
                xStatusTxtBlk.Margin = new Thickness(10, 5, 10, 0);
                xStatusTxtBlk.TextAlignment = TextAlignment.Left;
                xStatusTxtBlk.VerticalAlignment = VerticalAlignment.Bottom;
                xGridPrincipal.Children.Add(xStatusTxtBlk);

                TextBlock xDocEndTxtBlk = new TextBlock();
                // The store's default customer document is treated as no document, so it shows
                // "Sem Documento" instead of the default document number.
                xDocEndTxtBlk.Inlines.Add(string.IsNullOrEmpty(xDoc == Code.Configuracoes.Doc_Cliente_Padrao ? "" : xDoc) ? "Sem Documento" : Funcoes.FormataDocumento(xDoc));
                xDocEndTxtBlk.FontSize = 15;
                xDocEndTxtBlk.Foreground = xFontC;
                xDocEndTxtBlk.Margin = new Thickness(30, 0, 10, 0);
                xDocEndTxtBlk.TextWrapping = TextWrapping.NoWrap;
                xDocEndTxtBlk.TextTrimming = TextTrimming.CharacterEllipsis;
                xDocEndTxtBlk.VerticalAlignment = VerticalAlignment.Bottom;
                xGridPrincipal.Children.Add(xDocEndTxtBlk);

                TextBlock xNomeCliEntTxtBlk = new TextBlock();
                // The default customer document, or an empty name, is shown as "Consumidor".
                xNomeCliEntTxtBlk.Inlines.Add(string.IsNullOrEmpty(xDoc == Code.Configuracoes.Doc_Cliente_Padrao ? "" : xNomeCliente) ? "Consumidor" : xNomeCliente);
                xNomeCliEntTxtBlk.FontSize = 21;
                xNomeCliEntTxtBlk.Foreground = xFontC;
                xNomeCliEntTxtBlk.Margin = new Thickness(30, -5, 10, 0);
                xNomeCliEntTxtBlk.TextWrapping = TextWrapping.NoWrap;
                xNomeCliEntTxtBlk.TextTrimming = TextTrimming.CharacterEllipsis;
                xNomeCliEntTxtBlk.VerticalAlignment = VerticalAlignment.Top;
                xGridPrincipal.Children.Add(xNomeCliEntTxtBlk);

                TextBlock xQtdItemTxtBlk = new TextBlock();
                // For example, 0 gives "Nenhum Item", 1 gives "1 Item", and 3 gives "3 Itens".
                xQtdItemTxtBlk.Text = xQtdItens == 0 ? "Nenhum Item" : xQtdItens == 1 ? "1 Item" : xQtdItens.ToString() + " Itens";
                xQtdItemTxtBlk.FontSize = 21;
                xQtdItemTxtBlk.Foreground = xFontC;
                xQtdItemTxtBlk.Margin = new Thickness(15, 0, 15, 0);
                xQtdItemTxtBlk.TextAlignment = TextAlignment.Right;
                xQtdItemTxtBlk.TextWrapping = TextWrapping.NoWrap;
                xQtdItemTxtBlk.TextTrimming = TextTrimming.CharacterEllipsis;
                xQtdItemTxtBlk.VerticalAlignment = VerticalAlignment.Center;
                xGridPrincipal.Children.Add(xQtdItemTxtBlk);

                TextBlock xValProdTxtBlk = new TextBlock();
                xValProdTxtBlk.Text = Configuracoes.RetornaValor(xVProd);
                xValProdTxtBlk.FontSize = 26;
                xValProdTxtBlk.FontWeight = FontWeights.Bold;
                xValProdTxtBlk.Foreground = xFontC;
                xValProdTxtBlk.Margin = new Thickness(15, 0, 15, 0);
                xValProdTxtBlk.TextAlignment = TextAlignment.Right;
                xValProdTxtBlk.TextWrapping = TextWrapping.NoWrap;
                xValProdTxtBlk.TextTrimming = TextTrimming.CharacterEllipsis;
                xValProdTxtBlk.VerticalAlignment = VerticalAlignment.Center;
                xGridPrincipal.Children.Add(xValProdTxtBlk);

                // Status sits in row 0 aligned to the bottom, and the date in row 1 aligned to the
                // top, so the two meet at the middle of column 4. Document and customer name pair
                // up the same way in column 5.
                Grid.SetRow(xNNFTxtBlk, 0);
                Grid.SetRow(xStatusTxtBlk, 0);
                Grid.SetRow(xDataTxtBlk, 1);
                Grid.SetRow(xDocEndTxtBlk, 0);
                Grid.SetRow(xNomeCliEntTxtBlk, 1);
                Grid.SetRow(xQtdItemTxtBlk, 0);
                Grid.SetRow(xValProdTxtBlk, 0);
                Grid.SetRowSpan(xNNFTxtBlk, 2);
                Grid.SetRowSpan(xValProdTxtBlk, 2);
                Grid.SetRowSpan(xQtdItemTxtBlk, 2);
                Grid.SetRowSpan(xNomeCliEntTxtBlk, 2);
                Grid.SetColumn(xNNFTxtBlk, 3);
                Grid.SetColumn(xStatusTxtBlk, 4);
                Grid.SetColumn(xDataTxtBlk, 4);
                Grid.SetColumn(xDocEndTxtBlk, 5);
                Grid.SetColumn(xNomeCliEntTxtBlk, 5);
                Grid.SetColumn(xQtdItemTxtBlk, 6);
                Grid.SetColumn(xValProdTxtBlk, 7);

                xBrdPrincipal.Content = xGridPrincipal;

                return xBrdPrincipal;
            }
            catch
            {
                // Any exception while building the card returns null instead of a partial card.
                return null;
            }
        }

        /// <summary>
        /// Opens EdicaoContingencia as a modal dialog for the card's movement. The list is not
        /// searched again after it closes.
        /// </summary>
        private void BtnEditar_Click(object sender, RoutedEventArgs e)
        {
            EdicaoContingencia frm = new EdicaoContingencia();
            frm.xIdMov = Converte.CGuid(((Button)sender).Tag);
            frm.ShowDialog();
        }

        private void BtnImprimir_Click(object sender, RoutedEventArgs e)
        {
            // Prints the card's movement on the configured thermal printer, passing false as the
            // third argument.
            Code.clEmissaoFiscal.Registro_ImprimirCupom(Converte.CGuid(((Button)sender).Tag), clDispositivos.ImpressoraTermica, false);
        }

        /// <summary>
        /// Queues the single card's movement for manual emission. Exceptions are swallowed, so a
        /// failure shows no message.
        /// </summary>
        private void BtnEmitir_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Guid? xIdMov = Converte.CGuid(((Button)sender).Tag);

                // The message appears only when the queue accepted the invoice. A false result is
                // silent.
                bool xAdicionado = Code.Configuracoes.NfeContingencia.Registro_AdicionarEmissaoManual(xIdMov);

                if (xAdicionado)
                {
                    Configuracoes.MostrarMensagem("Fila de Emissão", "NFC-e adicionada à Fila de Emissão", Mensagem.TpMensagem.Sucesso);
                }
            }
            catch { }
        }
        #endregion

        #region " Controles Base - Modelo "
        /// <summary>
        /// Escape, Return and F1 act on the list when Tag is null. Escape and Return act on the
        /// invalidation dialog when Tag is GrdInutilizacao. Any other IKeyDown tag receives the key
        /// as is.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            // A null Tag means no panel is open over the list.
            if (Tag == null)
            {
                if (xEvTecla.Key == Key.Escape)
                {
                    Registro_BotaoVoltar();
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Return)
                {
                    Registro_Pesquisar();
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.F1)
                {
                    // F1 calls the click handler with null arguments. The handler ignores them and
                    // only opens the invalidation dialog.
                    BtnAbrirTelaInutilizar_Click(null, null);
                    xEvTecla.Handled = true;
                }
            }
            else if (Tag == GrdInutilizacao)
            {
                if (xEvTecla.Key == Key.Escape)
                {
                    BtnCancelar_Click(null, null);
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Return)
                {
                    // Return runs Registro_Inutilizar and leaves the dialog open. Tag stays
                    // GrdInutilizacao until Escape or cancel.
                    BtnInutilizar_Click(null, null);
                    xEvTecla.Handled = true;
                }
            }
            else if (Tag is IKeyDown)
            {
                (Tag as IKeyDown).ManipulaTeclaForm(xEvTecla);
            }
        }
        #endregion

        #region " Controles Display "
        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == JalviVan.Dispositivos.Display.clDisplay.TpModeloDisplay.LCD2x20)
            {

            }
        }
        #endregion

        #region " Controles de Tela "

        /// <summary>
        /// Tries to queue each movement from the last search and reports how many the queue
        /// accepted. Exceptions are swallowed without a message.
        /// </summary>
        private void BtnTransmitir_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int AdicionadaParaEmissao = 0;

                // Queues every invoice from the last search, not only the visible or selected
                // ones. UltimaPesquisa is null until a search has run.
                foreach (var xMovDados in UltimaPesquisa)
                {
                    // A false result is only left out of the count. The remaining entries are
                    // still attempted.
                    bool xAdicionado = Code.Configuracoes.NfeContingencia.Registro_AdicionarEmissaoManual(xMovDados.IdMov);
                    if (xAdicionado) AdicionadaParaEmissao += 1;
                }

                // Example: with 5 results of which 3 are accepted, this check and the next are
                // skipped and the message reads "3 NFC-e adicionadas para a Fila de Emissão." All
                // three outcomes use the alert message type.
                if (AdicionadaParaEmissao == 0)
                {
                    Configuracoes.MostrarMensagem("Fila de Emissão", "Nenhuma NFC-e adicionada para a Fila de Emissão.", Mensagem.TpMensagem.Alerta);
                    return;
                }

                if (AdicionadaParaEmissao == 1)
                {
                    Configuracoes.MostrarMensagem("Fila de Emissão", "1 NFC-e adicionada para a Fila de Emissão.", Mensagem.TpMensagem.Alerta);
                    return;
                }

                if (AdicionadaParaEmissao > 1)
                {
                    Configuracoes.MostrarMensagem("Fila de Emissão", AdicionadaParaEmissao.ToString() + " NFC-e adicionadas para a Fila de Emissão.", Mensagem.TpMensagem.Alerta);
                    return;
                }

            }
            catch { }
        }

        #endregion

        /// <summary>
        /// The button and the Return key on the list both end in Registro_Pesquisar.
        /// </summary>
        private void BtnPesquisar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Pesquisar();
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            // Clearing Tag returns keyboard handling to the list screen.
            Tag = null;
            // Restores tab stops to the filter bar. The invalidation fields keep their text until
            // MostrarInutilizar clears them on the next opening.
            BloquarDesbloquarCampos(false);


            GrdInutilizacao.Visibility = Visibility.Hidden;

            txtNroCupom.Focus();
        }

        private void BtnInutilizar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Inutilizar();
        }

        /// <summary>
        /// Key presses in the filter boxes are forwarded, so Return in any of them runs a search
        /// and Escape closes the screen.
        /// </summary>
        private void TxtFiltro_KeyDown(object sender, KeyEventArgs e)
        {
            ManipulaTeclaForm(e);
        }

        /// <summary>
        /// Does the same as BtnInutilizar_Click and runs the invalidation directly.
        /// </summary>
        private void BtnInutlizar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Inutilizar();
        }

        /// <summary>
        /// Also reached from F1 in ManipulaTeclaForm with null arguments.
        /// </summary>
        private void BtnAbrirTelaInutilizar_Click(object sender, RoutedEventArgs e)
        {
            MostrarInutilizar();
        }

        private void txtNroCupom_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
    }
}
