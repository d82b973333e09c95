/*
 * Wraps an inner product grid, GradeProdutosInicial1, passing on its product selection and
 * virtual-keyboard events and its price table. Show marks the inner grid as active through Tag,
 * and ManipulaTeclaForm forwards keys only while it is active. The Back button, or an Escape key
 * the inner grid leaves unhandled, raises OnFechar with DadosProc and then clears it.
 */
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using JalviVan.Fit.Code;
using TorleRix.Util;
using System.Windows.Input;

namespace JalviVan.Fit.Controls
{
	/// <summary>
	/// Interaction logic for GradeProdutos.xaml
	/// </summary>
	public partial class GradeProdutos 
	{
        #region campos
        public bool Inicializado;
        #endregion

        #region delegates
        public delegate void TecladoVirtual(int xTpTeclado);
        public event TecladoVirtual OnTecladoVirtual;

        public delegate void Selecionou(int xIdProduto, string xCodigo, XElement xElement, decimal xQtde = 0, string xInfAdProd = "");

        public event Selecionou OnSelecionou;

        public delegate void Fechar(XElement xElement);

        public event Fechar OnFechar;
        #endregion

        #region variáveis

        /// <summary>
        /// Registro_Localizar hands this to the inner grid, and on close it goes to OnFechar and is
        /// set to null.
        /// </summary>
        public XElement DadosProc;

        #endregion

        #region propriedades
        public int IdTabPreco
        {
			get { return GradeProdutosInicial1.IdTabPreco; }
			set { GradeProdutosInicial1.IdTabPreco = value; }
        }
        #endregion

        #region ações e métodos
        public void Registro_Localizar()
		{
			// The inner grid runs its search first and gets the current DadosProc only after that.
			GradeProdutosInicial1.Registro_LocalizarEsquerda(false);
			GradeProdutosInicial1.DadosProc = DadosProc;
        }

        public void Show(bool GradeInicial = true)
        {
            if (GradeInicial)
            {
                GradeProdutosInicial1.Visibility = Visibility.Visible;
                // Show(false) changes nothing, so Tag stays unset and ManipulaTeclaForm ignores
                // keys.
                Tag = GradeProdutosInicial1;
            }
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if(Tag == GradeProdutosInicial1)
            {
                GradeProdutosInicial1.ManipulaTeclaForm(xEvTecla);
                // Escape closes only when the inner grid did not mark the key as handled.
                if(!xEvTecla.Handled && xEvTecla.Key == Key.Escape)
                {
                    OnFechar?.Invoke(DadosProc);
                    DadosProc = null;
                } 
            }
        }

        #endregion

        #region eventos
        public GradeProdutos()
		{
			Inicializado = false;
			InitializeComponent();
			Code.Configuracoes.Cor_PDV.InicializarCores(this, null);
			GradeProdutosInicial1.Container = true;
			ImgVoltar.Loaded += Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
			GradeProdutosInicial1.OnSelecionou += GradeProdutosInicial1_OnSelecionou;
			// DadosProc is still null here; Registro_Localizar passes the real value later.
			GradeProdutosInicial1.DadosProc = DadosProc;
			GradeProdutosInicial1.Controle = GridItens;
			GradeProdutosInicial1.OnTecladoVirtual += GradeProdutosInicial1_OnTecladoVirtual;
        }

        private void GradeProdutosInicial1_OnTecladoVirtual(int xTpTeclado)
        {
            OnTecladoVirtual?.Invoke(xTpTeclado);
        }

        private void BtnVoltar_Click(object sender, RoutedEventArgs e)
		{
			OnFechar?.Invoke(DadosProc);
			DadosProc = null;
        }

        private void GradeProdutosInicial1_OnSelecionou(int xIdProduto, string xCodigo, XElement xElement, decimal xQtde = 0, string xInfAdProd = "")
        {
			OnSelecionou?.Invoke(xIdProduto, xCodigo, xElement, xQtde, xInfAdProd);
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
		}
		#endregion
	}
}
