using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JalviVan.Fit.Code;
using TorleRix.Util;
using JalviVan.Fit.Style;

namespace JalviVan.Fit.Cadastros.Controles
{
	/// <summary>
	/// Interaction logic for cad_ProdutoUltimaMovFiltro.xaml
	/// </summary>
	public partial class cad_ProdutoUltimaMovFiltro : UserControl, JalviVan.Fit.Code.IKeyDown
	{
		//Evento para retorno - Fechar
		public delegate void Fechar();
		/// <summary>
		/// Raised on Escape, on Sair and after a confirmed print; the owner hides the popup.
		/// </summary>
		public event Fechar OnFechou;

		//Evento Confirmar
		public delegate void ConfirmarImpressao(DateTime xDateInicial, DateTime xDateFinal);
		/// <summary>
		/// Receives the chosen range once the dates pass validation.
		/// </summary>
		public event ConfirmarImpressao OnConfirmarImpressao;

		private void RegistroLimpar()
		{
			try
			{
				// Defaults to the last 7 days ending now.
				TxtDataInicial.Text = DateTime.Now.AddDays(-7).ToString("dd/MM/yyyy HH:mm");
				TxtDataFinal.Text = DateTime.Now.ToString("dd/MM/yyyy HH:mm");

			}
			catch
			{

			}
		}

		public void Show()
		{
			// Defaults are reset every time the popup opens, so earlier entries are not kept.
			this.Focus();
			RegistroLimpar();
		}

		public void ManipulaTeclaForm(KeyEventArgs e)
		{
			//ENTER
			if (e.Key == Key.Return)
			{
				// Enter moves focus to the next field, like Tab.
				TraversalRequest Tecla = new TraversalRequest(FocusNavigationDirection.Next);

				UIElement ElementoFocus = Keyboard.FocusedElement as UIElement;
				if (ElementoFocus != null) { ElementoFocus.MoveFocus(Tecla); }

				e.Handled = true;
			}

			//ESC
			if (e.Key == Key.Escape)
			{
				// Escape closes without printing.
				OnFechou?.Invoke();
				e.Handled = true;
			}
		}

        public void Registro_Display()
        {
            //Não é usado no display consulta. Deixo para ficar padronizado
            if(JalviVan.Fit.Code.clDispositivos.Display.ModeloDisplay == JalviVan.Dispositivos.Display.clDisplay.TpModeloDisplay.DT_520)
            {

            }
        }

		public cad_ProdutoUltimaMovFiltro()
		{
			this.InitializeComponent();
			JalviVan.Fit.Code.Configuracoes.Cor_PDV.InicializarCores(this);
			RegistroLimpar();
		}

		private void BtnSair_Click(object sender, RoutedEventArgs e)
		{
			OnFechou?.Invoke();
		}

		private void BtnConfirmar_Click(object sender, RoutedEventArgs e)
		{
			// Invalid dates keep the popup open so they can be corrected.
			if (Code.Configuracoes.ValidarDataInicialFinal(TxtDataInicial, TxtDataFinal, false) == false) return;

			// Times are set so the range runs from the start of the first day to the last
			// second of the final day.
			OnConfirmarImpressao?.Invoke(Converte.CDate(TxtDataInicial.Text).Date, Converte.CDate(TxtDataFinal.Text).Date.AddDays(1).AddSeconds(-1));

			// The popup closes after the print request.
			OnFechou?.Invoke();
		}
	}
}
