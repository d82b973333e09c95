/*
 * Lists cadastro records whose TpCadastro is Transportadora and reports the chosen record's
 * IdCadastro through OnSelecionou. Registro_Limpar clears the filter and searches right away, so
 * the screen opens showing the result of an unfiltered search. Searches by document or by name
 * follow the same rule as the customer search, and the type filter is applied in memory to
 * whatever Registro_LocalizarLista returns. Escape and the close button raise OnFechar with no
 * data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorleRix.Util;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Classe.code.clCadastro;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Busca das transportadoras (cadastros do tipo Transportadora) para a venda.
    /// </summary>
    public partial class BuscarTransportadora : UserControl
    {
        public delegate void Selecionou(int xIdTransportadora);
        public event Selecionou OnSelecionou;

        public delegate void Fechar();
        public event Fechar OnFechar;

        public delegate void TecladoVirtual(int xTpTeclado);
        public event TecladoVirtual OnTecladoVirtual;

        /// <summary>
        /// This row wrapper's ToString shows the formatted document and the name.
        /// </summary>
        private class Transportadora
        {
            public Cadastro_Dados Dados { get; set; }
            public override string ToString() => Funcoes.FormataDocumento(Dados.Doc) + " - " + Dados.XNome;
        }

        public BuscarTransportadora()
        {
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        public void Registro_Limpar()
        {
            TxtFiltro.Text = string.Empty;
            // The search runs with the empty filter before focus moves to it, so the operator
            // first sees the unfiltered result.
            Registro_Localizar();
            TxtFiltro.Focus();
        }

        private void Registro_Localizar()
        {
            string xFiltro = TxtFiltro.Text.Trim();
            // A valid document is searched by its alphanumeric characters, and any other text is
            // searched by name.
            bool xDocumento = Funcoes.ValidaDocumento(xFiltro);
            Cadastro_Dados xCad = new Cadastro_Dados
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Doc = xDocumento ? Converte.ToAlphaNumericString(xFiltro) : string.Empty,
                XNome = xDocumento ? string.Empty : xFiltro
            };

            try
            {
                // Records of any other type are dropped after the query. A null result counts as
                // empty, and an empty list shows no message.
                List<Cadastro_Dados> xLista = (xCad.Registro_LocalizarLista() ?? new List<Cadastro_Dados>()).Where(x => x.TpCadastro == (int)Cadastro_Dados.tpCadastro.Transportadora).ToList();
                LstTransportadoras.ItemsSource = xLista.Select(x => new Transportadora { Dados = x }).ToList();
                if (xLista.Count > 0)
                    LstTransportadoras.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Transportadora", "Erro ao localizar as transportadoras. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }

        private void Registro_Selecionar()
        {
            if (LstTransportadoras.SelectedItem is Transportadora xTransportadora)
                OnSelecionou?.Invoke(xTransportadora.Dados.IdCadastro);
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
                // Enter searches only while the filter has focus; elsewhere it selects, which does
                // nothing when no row is selected.
                if (TxtFiltro.IsFocused)
                    Registro_Localizar();
                else
                    Registro_Selecionar();
                xEvTecla.Handled = true;
            }
            else
                ListaTeclas.Mover(LstTransportadoras, xEvTecla);
        }

        private void TxtFiltro_GotFocus(object sender, RoutedEventArgs e)
        {
            OnTecladoVirtual?.Invoke(2);
        }

        private void LstTransportadoras_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Registro_Selecionar();
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            OnFechar?.Invoke();
        }

        private void BtnSelecionar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Selecionar();
        }
    }
}
