using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using JalviVan.Fit.Code;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Rodapé das telas: loja, caixa, operador e versão do PDV, com o botão do teclado virtual.
    /// </summary>
    public partial class Detalhes : UserControl
    {
        public delegate void OnAbrirTeclado();
        public event OnAbrirTeclado AbrirTeclado;

        public Detalhes()
        {
            InitializeComponent();
        }

        public void PreencheDados()
        {
            Configuracoes.Cor_PDV.InicializarCores(this);
            TxtLoja.Text = Configuracoes.Loja_Nome;
            TxtCaixa.Text = "Caixa: " + Configuracoes.Nro_Caixa.ToString("000");
            TxtOperador.Text = "Operador: " + Configuracoes.Login_Master;
            TxtVersao.Text = "Versão: " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Shows (or hides) the button that opens the virtual keyboard.
        /// </summary>
        public void ExibirTeclado(bool xExibir = true)
        {
            BtnTeclado.Visibility = xExibir ? Visibility.Visible : Visibility.Collapsed;
        }

        private void BtnTeclado_Click(object sender, RoutedEventArgs e)
        {
            AbrirTeclado?.Invoke();
        }
    }
}
