/*
 * Implements a WPF editing screen for one NCM record: it loads the record by key, clears the form,
 * saves, deletes, pages through a grid of keys, and fills fields from a web service. One shared
 * Produto_NCM instance (xNcm) carries data to and from the database for every operation. IdNcm
 * holds the current key, and GridConsulta holds the keys used for paging. The host sets IdNcm (and
 * optionally GridConsulta) before calling Show, and subscribes to OnFechou to learn when the
 * screen should be closed. Keyboard handling arrives through ManipulaTeclaForm, which the host
 * forwards via IKeyDown.
 */
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clProduto;
using JalviVan.Fit.Code;
using static CyveLix.Master.Code.WsMaster;
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Linq;



namespace JalviVan.Fit.Cadastros.Controles
{
    public partial class cad_NCM : UserControl, IKeyDown
    {
        #region Propriedades

        public delegate void Fechar();
        /// <summary>
        /// Raised by FecharTela from the exit button, the Escape key and a successful delete.
        /// </summary>
        public event Fechar OnFechou;
        /// <summary>
        /// Text of txtCodigo captured when it gained focus. Enter on txtCodigo runs the web lookup
        /// only if the text has changed since then.
        /// </summary>
        private string xAuxFocus = "";
        private Produto_NCM xNcm;
        /// <summary>
        /// Created in the constructor; after a successful save it switches the banner back from the
        /// success message after 5 seconds.
        /// </summary>
        private DispatcherTimer xTimerMensagem;
        private const string TituloTela = "NCM";
        /// <summary>
        /// Usado na Paginação causa ser apenas numerico o ID
        /// </summary>
        public DataTable GridConsulta;
        /// <summary>
        /// Zero means a new, unsaved record; Registro_Preencher then only clears the form.
        /// </summary>
        private int idncm = 0;
        /// <summary>
        /// Recebe a PK da Tabela
        /// </summary>
        public int IdNcm { get => idncm; set => idncm = value; }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Realiza a consulta do NCM na Internet (por meio do WebService)
        /// </summary>
        private void Registro_ConsultarNCM()
        {
            try
            {
                // The code must be exactly 8 characters, so a 7-character entry is rejected before
                // any service call.
                if (txtCodigo.Text.Length != 8)
                {
                    Configuracoes.MostrarMensagem(TituloTela, "Digite o código NCM de 8 dígitos.", Mensagem.TpMensagem.Alerta);
                    txtCodigo.Focus();
                    return;
                }

                // Any exception in the lookup is swallowed here, so the outer error message only
                // covers the code outside this block. The outer finally hides the loading
                // indicator on every exit path, including the early length return.
                try
                {
                    Configuracoes.MostrarCarregando(titulo: "Buscando NCM", mensagem: "Aguarde enquanto buscamos as informações do NCM");
                    Consultas xWsConsultas = new Consultas();
                    XElement xRetorno = xWsConsultas.Registro_Localizar_NCM(txtCodigo.Text, string.Empty, 1);
                    // A RetNumero of 1 is the failure signal, with the reason in RetTexto; xNcm
                    // follows the same convention.
                    if (xWsConsultas.RetNumero == 1)
                    {
                        Configuracoes.MostrarMensagem(TituloTela, "Não foi possível realizar a consulta do código do NCM. Detalhe:" + xWsConsultas.RetTexto, Mensagem.TpMensagem.Alerta);
                        return;
                    }
                    // The constant TituloTela doubles as the XML element name. If that element is
                    // absent, description and CEST are left untouched.
                    XElement xDados = xRetorno.Element(TituloTela);
                    if (xDados != null)
                    {
                        // The null-conditional means a missing child element passes null to
                        // Converte.CString instead of throwing.
                        txtDescricao.Text = Converte.CString(xDados.Element("Descricao")?.Value);
                        txtCest.Text = Converte.CString(xDados.Element("Cest")?.Value);
                    }
                }
                catch
                {
                }
                finally
                {
                    txtDescricao.Focus();
                }
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem(TituloTela, "Ocorreu um erro ao realizar a consulta do código do NCM. Detalhe:" + ex.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Empties every field and sets txtIdNCM to "0", so the next save is an insert. With
        /// xAfetaTimer true (New button), it also resets the banner and stops the timer.
        /// Registro_Preencher passes false, leaving the banner alone.
        /// </summary>
        private void Registro_Limpar(bool xAfetaTimer)
        {
            //Primeiro Quadrante
            txtIdNCM.Text = "0";
            txtCodigo.Text = string.Empty;
            txtCest.Text = string.Empty;
            txtDescricao.Text = string.Empty;
            txtDhReferencia.Text = string.Empty;
            txtPtribEst.Text = string.Empty;
            txtPtribFedImp.Text = string.Empty;
            txtPtribFedNac.Text = string.Empty;
            txtPtribManual.Text = string.Empty;
            txtPtribMun.Text = string.Empty;

            if (xAfetaTimer)
            {
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                LblEdicaoTela.Text = "Você está editando este registro";
                xTimerMensagem.Stop();
            }

            txtCodigo.Focus();
        }

        /// <summary>
        /// Deletes the record whose key is in txtIdNCM, with no confirmation prompt.
        /// Registro_PreenchePropriedades runs first, so the rate web service is also queried. The
        /// screen closes only on success.
        /// </summary>
        private void Registro_Deletar()
        {
            Registro_PreenchePropriedades();
            xNcm.Registro_Deletar();
            if (xNcm.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + xNcm.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
                //Fecha a Tela
                FecharTela();
        }
        private void Registro_Salvar()
        {
            xTimerMensagem.Stop();

            //Verifica os Campos Obrigatórios
            if (!Registro_VerificarCamposObrigatorios())
                return;

            //Preenche as Propriedades
            Registro_PreenchePropriedades();
            // Captured before saving because xNcm.IdNcm is read afterwards as the new key. A zero
            // key before the call marks an insert.
            bool add = xNcm.IdNcm == 0;
            xNcm.Registro_Salvar();
            if (xNcm.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser gravado. Detalhe: " + xNcm.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
            {
                IdNcm = xNcm.IdNcm;

                //É inclusão, então add no grid
                if (add)
                {
                    // Adds the new key as a one-column row so paging can reach it; skipped when no
                    // grid was supplied.
                    GridConsulta?.Rows.Add(new object[] { IdNcm });
                }

                //atualiza a tela para exibir as novas informações
                Registro_Preencher();

                //chama o cronometro para mostrar a mensagem de sucesso na criação de um novo registro.
                //vai mostrar esse dado por 5 segundo e depois alterar novamente para o registro atual.
                LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));
                xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
                // After the 5-second interval the handler restores the editing banner and stops
                // the timer, so it shows only once.
                xTimerMensagem.Tick += (s, e) =>
                {
                    ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                    LblEdicaoTela.Text = "Você está editando este registro";
                    xTimerMensagem.Stop();
                };
                xTimerMensagem.Start();

                txtCodigo.Focus();
            }
        }
        /// <summary>
        /// Checks the code first, then the description; the first empty one gets focus and cancels
        /// the save. A non-empty manual rate requires confirmation, and any answer other than "Sim"
        /// cancels.
        /// </summary>
        private bool Registro_VerificarCamposObrigatorios()
        {
            if (string.IsNullOrEmpty(Converte.ParseString(txtCodigo.Text)))
            {
                txtCodigo.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o Código do NCM.", Mensagem.TpMensagem.Alerta);
                return false;
            }
            else if (string.IsNullOrEmpty(Converte.ParseString(txtDescricao.Text)))
            {
                txtDescricao.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Descrição do NCM.", Mensagem.TpMensagem.Alerta);
                return false;
            }
            if (!string.IsNullOrEmpty(Converte.ParseString(txtPtribManual.Text)))
            {
                if (Configuracoes.MostrarMensagem("Alíquota Própria", "Você informou uma alíquota de tributos própria (manual). A partir deste momento iremos ignorar os tributos do IBPT. Confirma?",
                        Mensagem.TpMensagem.Pergunta) != "Sim")
                    return false;
            }
            return true;

        }
        /// <summary>
        /// Always clears first, so a zero key leaves a blank form. Otherwise it reloads xNcm from
        /// the database by key and copies it to the fields.
        /// </summary>
        private void Registro_Preencher()
        {
            Registro_Limpar(false);
            if (IdNcm == 0)
                return;

            xNcm.IdNcm = IdNcm;
            xNcm.Registro_LocalizarID();
            if (xNcm.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser pesquisado. Detalhe: " + xNcm.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
            {
                txtIdNCM.Text = Converte.CString(xNcm.IdNcm);
                txtCodigo.Text = xNcm.Codigo;
                txtCest.Text = xNcm.Cest;

                // The format is "F" plus the box's decimal places. For example, CasasDecimais 2
                // turns 4.5 into "4.50" (the separator follows the current culture). A missing
                // rate shows "-".
                txtPtribEst.Text = xNcm.PTribEst.HasValue ? xNcm.PTribEst.Value.ToString("F" + txtPtribEst.CasasDecimais.ToString()) : "-";
                txtPtribFedImp.Text = xNcm.PTribFedImp.HasValue ? xNcm.PTribFedImp.Value.ToString("F" + txtPtribFedImp.CasasDecimais.ToString()) : "-";
                txtPtribFedNac.Text = xNcm.PTribFedNac.HasValue ? xNcm.PTribFedNac.Value.ToString("F" + txtPtribFedNac.CasasDecimais.ToString()) : "-";
                txtPtribMun.Text = xNcm.PTribMun.HasValue ? xNcm.PTribMun.Value.ToString("F" + txtPtribMun.CasasDecimais.ToString()) : "-";
                // A missing date and any date before 2010-01-01 both display as "-".
                txtDhReferencia.Text = !xNcm.DhReferencia.HasValue ? "-" : xNcm.DhReferencia.Value < Converte.ToDate("2010-01-01") ? "-" : xNcm.DhReferencia.Value.ToString("dd/MM/yyyy");
                // Uses txtPtribEst's decimal places, and shows an empty string when null. That
                // keeps the manual-rate confirmation in validation from firing for records without
                // one.
                txtPtribManual.Text = xNcm.PTribManual.HasValue ? xNcm.PTribManual.Value.ToString("F" + txtPtribEst.CasasDecimais.ToString()) : "";
                txtDescricao.Text = xNcm.DescNcm;
            }
        }

        /// <summary>
        /// Copies the form into xNcm. It first nulls the rate fields, then reloads an existing
        /// record, which can restore stored rates. It then asks the web service for IBPT rates for
        /// the code and the store's UF. If that call fails or returns no NCM element, the rates
        /// stay as loaded, or null for a new record.
        /// </summary>
        private void Registro_PreenchePropriedades()
        {
            xNcm.IdNcm = Converte.CInt(txtIdNCM.Text);
            //Reseta o Cálculo de Impostos
            xNcm.DhReferencia = null;
            xNcm.PTribEst = null;
            xNcm.PTribFedImp = null;
            xNcm.PTribFedNac = null;
            xNcm.PTribMun = null;

            //Se é alteração recarrega o registro
            if (xNcm.IdNcm > 0)
            {
                //verifica se ainda está no banco de dados.
                xNcm.Registro_LocalizarID();
            }

            //Recupera os Dados de Impostos
            try
            {
                Consultas xWsConsultar = new Consultas();
                XElement xTabelaIBPT = xWsConsultar.Registro_Localizar_NCMAliquotas(txtCodigo.Text, Configuracoes.Loja_UF, null);
                if (xTabelaIBPT != null)
                {
                    if (xTabelaIBPT.Elements(TituloTela).FirstOrDefault() != null)
                    {
                        // Reads the first NCM element. A missing child makes .Value throw, and the
                        // catch below ignores it. Fields assigned before the failure keep their
                        // new values: if AliqMun is missing, DhReferencia and PTribEst are already
                        // set.
                        xNcm.DhReferencia = Converte.ToDate(xTabelaIBPT.Elements(TituloTela).FirstOrDefault().Element("DtInicial").Value);
                        xNcm.PTribEst = Converte.ToDecimal(xTabelaIBPT.Elements(TituloTela).FirstOrDefault().Element("AliqEst").Value, 3);
                        xNcm.PTribMun = Converte.ToDecimal(xTabelaIBPT.Elements(TituloTela).FirstOrDefault().Element("AliqMun").Value, 3);
                        xNcm.PTribFedImp = Converte.ToDecimal(xTabelaIBPT.Elements(TituloTela).FirstOrDefault().Element("AliqFedImp").Value, 3);
                        xNcm.PTribFedNac = Converte.ToDecimal(xTabelaIBPT.Elements(TituloTela).FirstOrDefault().Element("AliqFedNac").Value, 3);
                    }
                }
            }
            catch
            {
            }


            // Copied after the reload and lookup so Registro_LocalizarID cannot overwrite what the
            // user typed.
            xNcm.Cest = txtCest.Text;
            xNcm.Codigo = txtCodigo.Text;
            xNcm.DescNcm = txtDescricao.Text;
            // The manual rate is parsed with 3 decimal places, like the service rates.
            xNcm.PTribManual = Converte.ToDecimalNullable(
                Converte.ParseString(txtPtribManual.Text), 3);
        }

        /// <summary>
        /// Loads the current key, then requests focus on txtCodigo again after 100 ms. The delay
        /// runs on a separate thread, and the focus call is marshalled back through the Dispatcher
        /// because controls may only be touched on the UI thread.
        /// </summary>
        public void Show()
        {
            Focus();
            Registro_Preencher();

            new Thread((ThreadStart)(() =>
            {
                Thread.Sleep(100);
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    txtCodigo.Focus();
                }));
            })).Start();
        }
        private void FecharTela()
        {
            OnFechou?.Invoke();
        }

        private void Registro_Paginacao(Configuracoes.DirecaoRegistroGrid xDirecao)
        {
            // Asks the helper for the key next to IdNcm in the given direction. A result of 0 or
            // less leaves the current record displayed.
            int resultado = Configuracoes.ManipulaRegistroGrid(GridConsulta, xDirecao, string.Empty, IdNcm);
            if (resultado > 0)
            {
                IdNcm = resultado;
                Registro_Preencher();
            }
        }

        /// <summary>
        /// On Enter with nothing focusable, the key is just marked handled. In txtCodigo, a changed
        /// code triggers the lookup, whose finally moves focus to the description; an unchanged
        /// code simply moves on. Other text boxes move focus to the next control. Enter on non-text
        /// elements is consumed without moving. Escape closes the screen.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (!(Keyboard.FocusedElement is UIElement element))
                {
                    e.Handled = true;
                    return;
                }
                if (element is TextBox box)
                {
                    var request = new TraversalRequest(FocusNavigationDirection.Next);
                    switch (box.Name)
                    {
                        case "txtCodigo":
                            if (!xAuxFocus.Equals(txtCodigo.Text))
                            {
                                Registro_ConsultarNCM();
                            }
                            else
                                element.MoveFocus(request);
                            break;

                        default:
                            element.MoveFocus(request);
                            break;
                    }

                }
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                FecharTela();
                e.Handled = true;
            }

        }
        public void Registro_Display()
        {
            switch (Fit.Code.clDispositivos.Display.ModeloDisplay)
            {
                case Dispositivos.Display.clDisplay.TpModeloDisplay.FunctionCardArgox10:
                    break;
            }
        }
        #endregion

        #region Construtores
        /// <summary>
        /// xNcm is created once with the connection string and master and store ids, and reused for
        /// every load, save and delete.
        /// </summary>
        public cad_NCM()
        {
            InitializeComponent();
            xTimerMensagem = new DispatcherTimer();
            xNcm = new Produto_NCM();
            xNcm.StringConexao = Configuracoes.StringConexao;
            xNcm.Id_Master = Configuracoes.Id_Master;
            xNcm.Id_LojaMaster = Configuracoes.Id_Loja;
        }

        #endregion

        #region Eventos da Tela

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            FecharTela();
        }
        private void BtnNovo_Click(object sender, RoutedEventArgs e)
        {
            Registro_Limpar(true);
        }

        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Salvar();
        }

        private void BtnDeletar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Deletar();
        }

        private void btnBucarNcm_Click(object sender, RoutedEventArgs e)
        {
            Registro_ConsultarNCM();
        }

        private void txtCodigo_GotFocus(object sender, RoutedEventArgs e)
        {
            // Stored for comparison when Enter is pressed in txtCodigo.
            xAuxFocus = txtCodigo.Text;

        }

        private void BtnUltimo_Click(object sender, RoutedEventArgs e)
        {
            // All four navigation buttons delegate to Registro_Paginacao, differing only in
            // direction.
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Ultimo);
        }

        private void BtnAvancar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Avancar);
        }

        private void BtnVoltar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Voltar);
        }

        private void BtnPrimeiro_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Primeiro);
        }
        #endregion
    }
}
