/*
 * Adds a nested delegate type, Fechar, to the partial ConsultaMovs user control.
 */
using System.Windows;
using System.Windows.Controls;
using TorleRix.Util;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clMovimentacao;

namespace JalviVan.Fit.Cadastros
{
	public partial class ConsultaMovs : UserControl, IKeyDown, IBotaoVoltar
	{
		#region atributos
		/// <summary>
		/// Matches any method that takes no arguments and returns void.
		/// </summary>
		public delegate void Fechar();
		#endregion
	}
}
