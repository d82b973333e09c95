/*
 * Shows one of two child panels (TEF reversal or NFC-e contingency) inside a shared frame with a
 * title and a cancel button. Show hides both panels, makes the chosen one visible and stores it in
 * Tag, so ManipulaTeclaForm can pass keystrokes to it through IKeyDown. The close events of both
 * panels and the frame's own cancel button all end in the single OnFechar event. IdMov must be set
 * before Show(Tef), because it is handed to the TEF panel at that moment and is read again on
 * cancel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using System.Collections.Generic;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for EstornoOperacoesFinanceirasPrincipal.xaml
    /// </summary>
    public partial class ControleAuxiliar : System.Windows.Controls.UserControl, IKeyDown
    {
        public enum TpControle : int
        {
            Tef = 0,
            NFCe = 1
        }

        public ControleAuxiliar()
        {
            InitializeComponent();

            Configuracoes.Cor_PDV.InicializarCores(this);

            CtrlTef.OnEmTransacao += CtrlTef_OnEmTransacao;
            CtrlTef.OnFechou += CtrlTef_OnFechou;
            CtrlNFCe.OnFechou += CtrlNFCe_OnFechou;

        }
        /// <summary>
        /// The TEF panel raises this while a transaction is running, so the frame cannot be closed
        /// in the middle of one.
        /// </summary>
        private void CtrlTef_OnEmTransacao(bool xBloquear)
        {
            this.BtnCancelarTela.IsEnabled = !xBloquear;
        }

        public void Show(TpControle xTpControle)
        {
            // Both panels are collapsed first so that only the selected one ends up visible; an
            // unknown value leaves both hidden and Tag unchanged.
            CtrlTef.Visibility = Visibility.Collapsed;
            CtrlNFCe.Visibility = Visibility.Collapsed;

            switch (xTpControle)
            {
                case TpControle.Tef:
                    // Tag holds the active panel, which is the target that ManipulaTeclaForm
                    // forwards keys to.
                    this.Tag = CtrlTef;
                    txtTitulo.Text = "Estorno de Operações Financeiras";
                    // Hands the frame's cancel button to the TEF panel so the panel can enable and
                    // disable it itself.
                    CtrlTef.BtCancelarTelaPai = this.BtnCancelarTela;
                    CtrlTef.Show(IdMov);
                    CtrlTef.Visibility = Visibility.Visible;
                    break;
                case TpControle.NFCe:
                    this.Tag = CtrlNFCe;
                    txtTitulo.Text = "NFC-e em Contingência";
                    CtrlNFCe.Show();
                    CtrlNFCe.Visibility = Visibility.Visible;

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A null value skips the pending-reversal check in BtnCancelarTela_Click and is passed as
        /// is to the TEF panel.
        /// </summary>
        public System.Guid? IdMov = null;

        public delegate void Fechar();
        public event Fechar OnFechar;

        private void CtrlTef_OnFechou()
        {
            if (OnFechar != null)
                OnFechar();
        }

        private void CtrlNFCe_OnFechou()
        {
            if (OnFechar != null)
                OnFechar();
        }


        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
        {

            if (IdMov != null)
            {
                Movimentacao_Pagamento.Fatura_Tefs FaturaTef = new Movimentacao_Pagamento.Fatura_Tefs
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja
                };

                // Both date bounds are DateTime.Now, so the query covers only today's reversal
                // entries for this movement.
                List<JalviVan.Fit.Classe.linq.fn_tbEstornoTefResult> Tefs = FaturaTef.Registro_ListaTefsEstorno(DateTime.Now, DateTime.Now, IdMov);

                if (Tefs.Count > 0)
                {
                    // Picking "Ficar nessa tela" returns and keeps the frame open; picking "Sair"
                    // first cancels the current TEF transaction and then closes.
                    if (Configuracoes.MostrarMensagem("Estorno de TEF", "Tem certeza que deseja sair sem efetuar o estorno?",
                            Mensagem.TpMensagem.Pergunta, new string[] { "Ficar nessa tela", "Sair" }, "Ficar nessa tela") == "Ficar nessa tela")
                        return;

                    CtrlTef.BtCancelarTransacaoAtual_Click(null, null);
                }
            }

            if (OnFechar != null)
                OnFechar();
        }

        /// <summary>
        /// If Tag is not an IKeyDown, for example before any Show call, the key is dropped.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            //Repassa a tecla para o controle ativo
            if (this.Tag is IKeyDown)
            {
                ((IKeyDown)this.Tag).ManipulaTeclaForm(e);
            }
        }

        public void Registro_Display()
        {
        }
    }
}
