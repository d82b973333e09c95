/*
 * Redeems an exchange voucher (vale-troca) as a payment. The 20-character key is checked first,
 * then the voucher is looked up on the voucher API and marked as used against the current payment,
 * movement, number and series. The returned voucher is turned into a ResultadoComunicacao, which
 * is handed to OnGravarTransacao together with the payment. Show or Registro_ValeAutomatico must
 * run first, because confirmation reads the context they store. Any failure shows an alert and
 * leaves the control open; OnFechar is raised only by cancel, either the button or Escape.
 */
using Newtonsoft.Json;
using TorleRix.Util;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Integracoes;
using ValroLin.Fit;
using ValroLin.Fit.Modelos;
using System;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for FinalizarVale.xaml
    /// </summary>
    public partial class FinalizarVale : System.Windows.Controls.UserControl, IKeyDown
    {
        public delegate void Fechar();
        public event Fechar OnFechar;

        public delegate void GravarTransacao(ResultadoComunicacao xResult, JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento xPag);
        public event GravarTransacao OnGravarTransacao;

        public delegate void TecladoVirtual(int xTpTeclado);
        public event TecladoVirtual OnTecladoVirtual;

        /// <summary>
        /// Default customer document; it is copied into the document field only when
        /// Funcoes.ValidaDocumento accepts it.
        /// </summary>
        private string docpadrao = string.Empty;
        /// <summary>
        /// Payment being settled; after a successful redemption its VPago is overwritten with the
        /// voucher value.
        /// </summary>
        private Movimentacao_Pagamento pag;
        private Guid? idmov = null;
        private int nnf = 0;
        private int serie = 0;

        public FinalizarVale()
        {
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);

            ImgTitulo.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
        }

        /// <summary>
        /// Stores the context for a later manual confirmation; focusing the key field raises
        /// OnTecladoVirtual(3) for the host.
        /// </summary>
        public void Show(string xDocPadrao, Movimentacao_Pagamento xPag, Guid? xIdMov, int xNNF,int xSerie)
        {
            docpadrao = xDocPadrao;

            idmov = xIdMov;
            pag = xPag;
            nnf = xNNF;
            serie = xSerie;

            Registro_Limpar();

            txtNroVale.Focus();
        }

        private void Registro_Limpar()
        {
            txtDocumento.Text = string.Empty;
            txtNroVale.Text = string.Empty;
            if (Funcoes.ValidaDocumento(docpadrao))
                txtDocumento.Text = Funcoes.FormataDocumento(docpadrao);
        }


        private void FecharModal()
        {
            if (OnFechar != null)
                OnFechar();
        }
        /// <summary>
        /// Takes the same context as Show, but fills both fields directly and confirms right away,
        /// with no user input.
        /// </summary>
        public void Registro_ValeAutomatico(string nroVale, string documento, string xDocPadrao, Movimentacao_Pagamento xPag, Guid? xIdMov, int xNNF, int xSerie)
        {
            docpadrao = xDocPadrao;

            idmov = xIdMov;
            pag = xPag;
            nnf = xNNF;
            serie = xSerie;

            txtNroVale.Text = nroVale;
            txtDocumento.Text = documento;

            Registro_ConfirmarVale();
        }

        private void Registro_ConfirmarVale()
        {
            // The finally block hides the overlay on every path, including success; the explicit
            // hides before each alert stop the overlay from covering the message.
            Configuracoes.MostrarCarregando("Vale-Troca", "Verificando Situação do Vale");
            try
            {
                // Checks the raw text length before any numeric conversion, so a key of 19
                // characters is rejected here and never reaches the API.
                if (txtNroVale.Text.Length != 20)
                {
                    Configuracoes.OcultarCarregando();
                    Configuracoes.MostrarMensagem("Vale-Troca", "A chave do vale está incompleta, verificar o código digitado.", Mensagem.TpMensagem.Alerta);
                    return;
                }

                clDispositivos.Impressora Impressora = clDispositivos.ImpressoraTermica;

                // Falls back to the ECF printer when there is no thermal printer; if both are
                // null, the customer copy is left empty.
                if (Impressora == null && clDispositivos.ImpressoraECF != null)
                    Impressora = clDispositivos.ImpressoraECF;

                // The same manager is used for the lookup and then for the redemption; after each
                // call a nonzero RetNumero means the API refused, and RetTexto holds the message
                // to show.
                ZenlenexVale ValeManager = new ZenlenexVale(Configuracoes.UrlAPIVale);
                JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels.Vale LocalizarDocumento = ValeManager.LocalizarVale(Converte.ParseString(txtNroVale.Text));

                if (LocalizarDocumento == null)
                {
                    Configuracoes.OcultarCarregando();
                    Configuracoes.MostrarMensagem("Vale-Troca", "Não foi possível localizar o Vale, verificar  a Chave informada", Mensagem.TpMensagem.Alerta);
                    return;
                }

                if (ValeManager.RetNumero != 0)
                {
                    Configuracoes.OcultarCarregando();
                    Configuracoes.MostrarMensagem("Vale-Troca", ValeManager.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }

                // The key is reduced to digits and the document to alphanumerics, which strips any
                // formatting FormataDocumento added; the voucher found by the lookup is passed
                // back in.
                JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels.Vale RetornoVale = ValeManager.UtilizarVale(Converte.ToNumericString(Converte.ParseString(txtNroVale.Text)), Converte.ToAlphaNumericString((txtDocumento.Text)), pag.IdFaturaPag, idmov, pag.VPago, nnf, serie, Configuracoes.Login_Master, LocalizarDocumento);
                if (ValeManager.RetNumero != 0)
                {
                    Configuracoes.OcultarCarregando();
                    Configuracoes.MostrarMensagem("Vale-Troca", ValeManager.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }

                // Takes the first Utilizado entry of the log; its Id and date fill the
                // authorisation, control code and date/time fields.
                ValeStatus ValeStatus = RetornoVale.LogStatus.Where(x => x.Status == ValeStatus.TpStatus.Utilizado).FirstOrDefault();

                //Serializar o vale para uma file do tpComunicacao ARQUIVO
                var ArquivoJson = JsonConvert.SerializeObject(RetornoVale);

                //Criar objeto de transação
                ResultadoComunicacao Dados = null;
                // The voucher fields are mapped onto the TEF result layout: the customer document
                // goes into the NSU field, and the Id of the Utilizado status entry is used as
                // both the authorisation and the control code.
                Dados = new ResultadoComunicacao();
                Dados.IdTef = RetornoVale.Id;
                Dados._001_Identificacao = Converte.ParseString(RetornoVale.NroVale);
                Dados._012_NSU = Converte.ParseString(RetornoVale.ClienteDocumento);
                Dados._013_CodAut = Converte.ParseString(ValeStatus.Id);
                Dados._022_dComp = ValeStatus.DtStatus.ToString("ddMMyyyy");
                Dados._023_hComp = ValeStatus.DtStatus.ToString("HHmmss");
                Dados._027_codControle = Converte.ParseString(ValeStatus.Id);
                // The customer receipt is laid out for the printer's column count.
                Dados._713_viaCliente = Impressora != null ? ZenlenexVale.RetornaImpressaoStatus(RetornoVale, ValeStatus, Impressora.ColunasEquipamento) : String.Empty;
                Dados._715_viaEstab = String.Empty;
                Dados._732_1_financiamento = "Zenlenex Vale";
                Dados._740_numCartao = RetornoVale.NroVale;
                Dados._742_bandeira = "";
                // The full voucher JSON is stored here, which matches the Arquivo communication
                // type set next.
                Dados._arquivo = ArquivoJson;
                Dados.TpComunicacao = ResultadoComunicacao.tpComunicacao.Arquivo;
                // Only Utilizado marks the transaction OK; any other status leaves
                // IndStatusComunicacao at its default.
                switch (RetornoVale.Status)
                {
                    case JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels.ValeStatus.TpStatus.Utilizado:
                        Dados.IndStatusComunicacao = StatusTransacao.Confirmada;
                        break;
                    default:
                        break;
                }

                // The payment amount becomes the voucher value; for example, a payment of 50
                // settled with a voucher of 30 reaches the handler with VPago 30.
                pag.VPago = RetornoVale.Valor;

                // When no handler is subscribed, the result of the redemption goes nowhere from
                // this control.
                if (this.OnGravarTransacao != null)
                    this.OnGravarTransacao(Dados, pag);


            }
            catch (Exception ex)
            {
                // The exception text is shown as an alert and the control stays open for another
                // try.
                Configuracoes.OcultarCarregando();
                Configuracoes.MostrarMensagem("Vale-Troca", ex.Message, Mensagem.TpMensagem.Alerta);
                return;
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
            
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            FecharModal();
        }

        private void BtnAplicar_Click(object sender, RoutedEventArgs e)
        {
            Registro_ConfirmarVale();
        }

        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            // Escape follows the same path as the cancel button and closes the modal through
            // OnFechar.
            if (e.Key == Key.Escape)
            {
                BtnCancelar_Click(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.Enter)
            {
                // Enter is marked handled in every case, so it does not reach any other handler.
                e.Handled = true;

                UIElement focusedControl = Keyboard.FocusedElement as UIElement;

                if (focusedControl != null)
                {

                    ////Não usar o enter nos controles
                    if (focusedControl is System.Windows.Controls.TextBox)
                    {
                        // Only the document field treats Enter as confirm; in the key field or any
                        // other control, Enter moves focus to the next control, for example from
                        // the key field to the document field.
                        switch ((focusedControl as System.Windows.Controls.Control).Name)
                        {
                            case "txtDocumento":
                                this.BtnAplicar_Click(null, null);
                                return;
                        }

                    }

                    TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                    focusedControl.MoveFocus(tRequest);
                }

            }
        }

        public void Registro_Display()
        {

        }

        private void txtNroVale_GotFocus(object sender, RoutedEventArgs e)
        {
            if (OnTecladoVirtual != null)
                OnTecladoVirtual(3);
        }

        private void txtDocumento_GotFocus(object sender, RoutedEventArgs e)
        {

        }
    }
}
