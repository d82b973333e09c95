/*
 * Looks up an exchange voucher by the typed number through ZenlenexVale at
 * Configuracoes.UrlAPIVale, shows its customer and value, and hands a ValeTrocaPendente to the
 * sale through OnInserirValeNaVenda. Enter works in two steps: while no voucher is held it
 * searches, and once one is held it inserts. Show resets the state each time the screen opens.
 * Closing and the manual voucher screen are left to subscribers of the events.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorleRix.Util;
using JalviVan.Fit.Code;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels;
using static JalviVan.Fit.Classe.code.clCadastro;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Localiza um vale-troca pela chave e o deixa pendente para a venda do cliente dele.
    /// </summary>
    public partial class ValeAutomatico : UserControl
    {
        public delegate void Fechar();
        /// <summary>
        /// Raised by Escape, by the Fechar button and after an insertion; the control never hides
        /// itself.
        /// </summary>
        public event Fechar OnFechar;

        public delegate void AbrirTelaValeManual();
        public event AbrirTelaValeManual OnAbrirTelaValeManual;

        public delegate void InserirValeNaVenda(ValeTrocaPendente xVale);
        public event InserirValeNaVenda OnInserirValeNaVenda;

        /// <summary>
        /// Voucher from the last successful search; null means the next Enter searches and non-null
        /// means it inserts.
        /// </summary>
        private Vale vale;

        public ValeAutomatico()
        {
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        public void Show()
        {
            // Clearing the voucher and disabling BtnInserir keeps a voucher from an earlier
            // opening from being inserted.
            vale = null;
            TxtNroVale.Text = string.Empty;
            TxtCliente.Text = string.Empty;
            TxtValor.Text = string.Empty;
            BtnInserir.IsEnabled = false;
            Visibility = Visibility.Visible;
            TxtNroVale.Focus();
        }

        private void Registro_Localizar()
        {
            ZenlenexVale xServico = new ZenlenexVale(Configuracoes.UrlAPIVale);
            vale = xServico.LocalizarVale(Converte.ParseString(TxtNroVale.Text));
            // A service error and a missing voucher both end with no voucher held; the message
            // shows the service text only when RetNumero is non-zero.
            if (xServico.RetNumero != 0 || vale == null)
            {
                Configuracoes.MostrarMensagem("Vale-Troca", xServico.RetNumero != 0 ? xServico.RetTexto : "Vale não localizado.", Mensagem.TpMensagem.Alerta);
                vale = null;
            }

            // Document and name are shown only for a found voucher, and blanked otherwise.
            TxtCliente.Text = vale == null ? string.Empty : Funcoes.FormataDocumento(vale.ClienteDocumento) + " - " + vale.ClienteNome;
            TxtValor.Text = vale == null ? string.Empty : Configuracoes.RetornaValor(vale.Valor, 2);
            BtnInserir.IsEnabled = vale != null;
        }

        /// <summary>
        /// The voucher stays pending for its customer's local record (the default customer when the
        /// document has none), which the sale checks before using it.
        /// </summary>
        private void Registro_Inserir()
        {
            if (vale == null)
                return;

            int xIdCadastro = Configuracoes.Id_Cliente_Padrao;
            // Customers are searched by document reduced to letters and digits (for example
            // "123.456-7" becomes "1234567") within the current master and store; the first match
            // wins, and no match or a null list keeps the default customer.
            if (!string.IsNullOrEmpty(vale.ClienteDocumento))
            {
                Cadastro_Dados xCad = new Cadastro_Dados
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    Doc = Converte.ToAlphaNumericString(vale.ClienteDocumento),
                    XNome = string.Empty
                };
                xIdCadastro = xCad.Registro_LocalizarLista()?.FirstOrDefault()?.IdCadastro ?? Configuracoes.Id_Cliente_Padrao;
            }

            OnInserirValeNaVenda?.Invoke(new ValeTrocaPendente
            {
                NroVale = vale.NroVale,
                IdCadastro = xIdCadastro,
                Documento = vale.ClienteDocumento,
                Nome = vale.ClienteNome,
                Valor = vale.Valor
            });
            // The screen asks to be closed right after handing over the voucher.
            OnFechar?.Invoke();
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                OnFechar?.Invoke();
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Enter)
            {
                // Two-step Enter: search first, then insert the voucher found.
                if (vale == null)
                    Registro_Localizar();
                else
                    Registro_Inserir();
                xEvTecla.Handled = true;
            }
        }

        private void BtnValeManual_Click(object sender, RoutedEventArgs e)
        {
            OnAbrirTelaValeManual?.Invoke();
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            OnFechar?.Invoke();
        }

        private void BtnInserir_Click(object sender, RoutedEventArgs e)
        {
            Registro_Inserir();
        }
    }
}
