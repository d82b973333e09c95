/*
 * Settings panel for the e-commerce service. Show loads the saved configuration into three radio
 * buttons. Hide signals OnFechar, hides the panel, saves the choices and then raises
 * OnExecutarServico and OnExecutarThreads with the service and automatic-sync selections. Escape
 * goes through Hide, but F4 only signals and hides, without saving or raising those events.
 */
using JalviVan.Ecommerce.Controls.Interfaces;
using JalviVan.Ecommerce.Controls.Model;
using static JalviVan.Ecommerce.Controls.Session.clConfiguracoes;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorleRix.Util;

namespace JalviVan.Ecommerce.Controls.Ecommerce
{
    /// <summary>
    /// Interação lógica para ServicoEcommerce.xaml
    /// </summary>
    public partial class ServicoEcommerce : UserControl, IControlsExtender
    {
        public event FecharTela OnFechar;
        public delegate void ExecucaoServico(Boolean value);
        /// <summary>
        /// OnExecutarServico gets the service-active choice and OnExecutarThreads the
        /// automatic-sync choice; both are raised only from Hide.
        /// </summary>
        public event ExecucaoServico OnExecutarThreads;
        public event ExecucaoServico OnExecutarServico;

        public ServicoEcommerce()
        {
            InitializeComponent();
            Configuracoes.CorTema.InicializarCores(this, null);
        }
        public new void Show()
        {
            this.Visibility = Visibility.Visible;
            var conteudo = Configuracoes.LerArquivo();
            rdbIniciarComServicoAtivo.IsChecked = conteudo.IniciarServicoAtivo;
            rdbServicoAtivo.IsChecked = conteudo.ServicoAtivo;
            rdbSincronizacaoAutomaticaAtiva.IsChecked = conteudo.ConsultaAutomaticaAtiva;
        }
        public new void Hide()
        {
            // OnFechar runs before the save, so its handlers still see the previously saved file.
            OnFechar();
            this.Visibility = Visibility.Hidden;
            // Saving comes before the two events, so handlers that read the configuration file get
            // the new values.
            this.SalvarArquivo();
            OnExecutarServico?.Invoke(rdbServicoAtivo.IsChecked.Value);
            OnExecutarThreads?.Invoke(rdbSincronizacaoAutomaticaAtiva.IsChecked.Value);
        }
        public new void KeyDownControl(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Hide();
            }
            else if (e.Key == Key.F4)
            {
                OnFechar();
                this.Visibility = Visibility.Hidden;
            }
        }

        private void SalvarArquivo()
        {
            // Returns without saving when the control is null, for example before
            // InitializeComponent has created it.
            if(rdbSincronizacaoAutomaticaAtiva == null)
            {
                return;
            }
            // Converte.ToBoolean turns each nullable IsChecked into a plain bool for the model.
            var arquivo = new ArquivoConfiguracaoModel
            {
                ConsultaAutomaticaAtiva = Converte.ToBoolean(rdbSincronizacaoAutomaticaAtiva.IsChecked),
                IniciarServicoAtivo = Converte.ToBoolean(rdbIniciarComServicoAtivo.IsChecked),
                ServicoAtivo = Converte.ToBoolean(rdbServicoAtivo.IsChecked)
            };
            Configuracoes.SalvarArquivo(arquivo);
        }

        private void btnFecharTela_Click(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        private void rdbServico_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void rdbIniciarComServico_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void rdbSincronizacaoAutomatica_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Explicit interface member that forwards to the WPF Visibility property.
        /// </summary>
        Visibility IControlsExtender.Visibility { get => this.Visibility; set => this.Visibility = value; }

    }
}
