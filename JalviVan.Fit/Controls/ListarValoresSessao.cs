/*
 * WPF user control that lists the current session's cash movements of one launch type, shades the
 * ones that have been reversed, and lets a user with the right permission reverse a movement.
 * Setting TpLancamento also sets it on the embedded AdicionarValores control.
 * Registro_PreencherTela then sets the caption, loads the rows, fills the embedded control and
 * runs the optional credential check that opens the drawer. Each row built by
 * RetornaGridReg_Valores stores its value id in the inner Grid's Tag, which the row's button
 * handler reads to start Registro_Estorno. Registro_Estorno saves a negated copy of the movement,
 * tagged with XML that points back to the original, and always reloads the list. Keys go to
 * AdicionarValores first, and any key it leaves unhandled raises OnFechar.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using System.Xml.Linq;
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using JalviVan.Dispositivos.Display;
using JalviVan.Dispositivos.Impressor.NF;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Classe.code.clPagamento;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls;
namespace JalviVan.Fit.Controls;

public partial class ListarValoresSessao : UserControl, IKeyDown
{
	/// <summary>
	/// Signature of OnFechar, which is raised after a key the embedded control leaves unhandled, or
	/// after an insertion when FecharAposInsercao is true.
	/// </summary>
	public delegate void Fechar();

	/// <summary>
	/// Backing field for FecharAposInsercao. The constructor sets it to true, so by default the
	/// control raises OnFechar after a value is inserted instead of refreshing the list.
	/// </summary>
	private bool fecharaposinsercao;

	private Configuracoes.TpLanc tplancamento;

	/// <summary>
	/// Set this before Registro_PreencherTela. The caption, the query filter, the empty-list text,
	/// the permission code and the printed receipt all read it, and the setter also passes it to
	/// AdicionarValores.
	/// </summary>
	public Configuracoes.TpLanc TpLancamento
	{
		get
		{
			return tplancamento;
		}
		set
		{
			tplancamento = value;
			AdicionarValores.TpLancamento = tplancamento;
		}
	}

	public bool FecharAposInsercao
	{
		get
		{
			return Converte.CBool(fecharaposinsercao);
		}
		set
		{
			fecharaposinsercao = Converte.CBool(value);
		}
	}

	public event Fechar OnFechar;

	/// <summary>
	/// Runs in this order: caption, list reload, embedded form fill, then the permission check,
	/// whose result becomes the return value. A type outside the four cases leaves the caption
	/// unchanged. Any exception gives false.
	/// </summary>
	public bool Registro_PreencherTela()
	{
		try
		{
			switch (TpLancamento)
			{
			case Configuracoes.TpLanc.Suprimento:
				TxtTpLancamento.Text = "Suprimento";
				break;
			case Configuracoes.TpLanc.Sangria:
				TxtTpLancamento.Text = "Sangria";
				break;
			case Configuracoes.TpLanc.Despesa:
				TxtTpLancamento.Text = "Despesa";
				break;
			case Configuracoes.TpLanc.Receita:
				TxtTpLancamento.Text = "Receita";
				break;
			}
			Registro_LocalizarUltimosValores();
			AdicionarValores.Registro_PreencherTela();
			return Registro_VerificarConfiguracao(TpLancamento);
		}
		catch
		{
			return false;
		}
	}

	/// <summary>
	/// Does nothing and returns true unless AberturaGavetaAntesMovValores is 1. In that case two
	/// credential prompts run in sequence. In each loop, a null out message ends the check with
	/// false. A message that converts to a true integer flag ends the loop. Any other message sets
	/// resenhalOperador and prompts again.
	/// </summary>
	private bool Registro_VerificarConfiguracao(Configuracoes.TpLanc xTpLancamento)
	{
		try
		{
			if (Configuracoes.AberturaGavetaAntesMovValores == 1)
			{
				int xIdMasterAuxiliar = Configuracoes.Id_Master;
				string xMsgRetorno = string.Empty;
				bool resenhalOperador = false;
				while (true)
				{
					xIdMasterAuxiliar = Configuracoes.ValidarPermissao(530111, resenhalOperador, Configuracoes.Login_Master, 0, "Confirme as credenciais com permissão de abertura de gaveta.", out xMsgRetorno);
					if (xMsgRetorno == null)
					{
						return false;
					}
					if (Converte.CBool(Converte.CInt(xMsgRetorno)))
					{
						break;
					}
					resenhalOperador = true;
				}
				// The flag is cleared so the second prompt starts fresh, even if the first loop
				// repeated.
				resenhalOperador = false;
				// Sangria and Despesa ask for 530103. Every other type, Suprimento and Receita
				// included, asks for 540132. The id returned by the first prompt is passed to the
				// second as its auxiliary id.
				int nPer = ((xTpLancamento == Configuracoes.TpLanc.Sangria || xTpLancamento == Configuracoes.TpLanc.Despesa) ? 530103 : 540132);
				int nIdMasater=0;
                while (true)
				{
                    nIdMasater = Configuracoes.ValidarPermissao(nPer, resenhalOperador, Configuracoes.Login_Master, xIdMasterAuxiliar, "Confirme as credenciais com permissão Movimentação de Valores.", out xMsgRetorno);
					if (xMsgRetorno == null)
					{
						return false;
					}
					if (Converte.CBool(Converte.CInt(xMsgRetorno)))
					{
						break;
					}
					resenhalOperador = true;
				}
				// Only after both prompts succeed is the second prompt's id handed to
				// AdicionarValores and the drawer opened.
				AdicionarValores.WithAutorization(nIdMasater);
				Configuracoes.Registro_AbrirGaveta(true);
			}
			return true;
		}
		catch
		{
			return false;
		}
	}

	/// <summary>
	/// Always empties the grid's rows and children. With xSemRegistro true it also clears the Tag
	/// and adds a single placeholder row whose text depends on TpLancamento, and is empty for an
	/// unknown type. Exceptions are rethrown to the caller.
	/// </summary>
	private void Registro_LimparGrid_Valores(bool xSemRegistro)
	{
		try
		{
			GridScrollValores.Children.Clear();
			GridScrollValores.RowDefinitions.Clear();
			if (xSemRegistro)
			{
				GridScrollValores.Tag = null;
				RowDefinition rowDefinition = new RowDefinition();
				GridScrollValores.RowDefinitions.Add(rowDefinition);
				Border border = new Border();
				border.Name = "BrdSemMov";
				border.Cursor = Cursors.Arrow;
				border.Background = (Brush)FindResource("Secundaria_Background");
				border.Margin = new Thickness(0.0, 0.0, 0.0, 10.0);
				border.Padding = new Thickness(5.0);
				border.Height = 42.0;
				border.Child = new TextBlock
				{
					Foreground = (Brush)FindResource("Secundaria_ForeColor"),
					VerticalAlignment = VerticalAlignment.Center,
					FontSize = 20.0,
					Text = ((TpLancamento == Configuracoes.TpLanc.Suprimento) ? "Nenhum Suprimento foi Realizado" : ((TpLancamento == Configuracoes.TpLanc.Sangria) ? "Nenhuma Sangria foi Realizada" : ((TpLancamento == Configuracoes.TpLanc.Despesa) ? "Nenhuma Despesa foi Realizada" : ((TpLancamento == Configuracoes.TpLanc.Receita) ? "Nenhuma Receita foi Realizada" : string.Empty)))),
					TextAlignment = TextAlignment.Center
				};
				GridScrollValores.Children.Add(border);
				// Count - 1 is the row just added, which here is always row 0.
				Grid.SetRow(border, GridScrollValores.RowDefinitions.Count - 1);
				Grid.SetColumn(border, 0);
			}
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Queries the movements for the current master, session and launch type behind a loading
	/// overlay. A RetNumero of 1, a null list or an empty list shows the placeholder. Otherwise one
	/// row is added per item, in list order. Any exception also falls back to the placeholder. This
	/// runs after each reversal, and after an insertion when the control stays open.
	/// </summary>
	public void Registro_LocalizarUltimosValores()
	{
		try
		{
			Configuracoes.MostrarCarregando("Localizando Movimentos", "Por favor, aguarde Enquanto Localizamos os Movimentos realizados na Sessão Atual", null, xAjusteProgress: false);
			Movimentacao_Sessao_Valor movimentacao_Sessao_Valor = new Movimentacao_Sessao_Valor();
			movimentacao_Sessao_Valor.Id_Master = Configuracoes.Id_Master;
			movimentacao_Sessao_Valor.StringConexao = Configuracoes.StringConexao;
			movimentacao_Sessao_Valor.IdSessao = Configuracoes.Id_Sessao;
			movimentacao_Sessao_Valor.TpLancamento = (int)TpLancamento;
			List<Movimentacao_Sessao_Valor.fn_tbMovSessoesValores> list = movimentacao_Sessao_Valor.Registro_LocalizarSessoesValores();
			if (movimentacao_Sessao_Valor.RetNumero == 1 || list == null || list.Count == 0)
			{
				Registro_LimparGrid_Valores(xSemRegistro: true);
				Configuracoes.OcultarCarregando();
				return;
			}
			// Both lookups are computed once over the whole list, because whether a row counts as
			// reversed can depend on other rows in the list.
			List<Guid?> xEstornados = Retorna_IdEstornados(list);
			List<(Guid?, Guid?)> xOrigem = Retorna_IdOrigem(list);
			Registro_LimparGrid_Valores(xSemRegistro: false);
			foreach (Movimentacao_Sessao_Valor.fn_tbMovSessoesValores item in list)
			{
				RowDefinition rowDefinition = new RowDefinition();
				GridScrollValores.RowDefinitions.Add(rowDefinition);
				Border gridReg_Valores = RetornaGridReg_Valores(item.IdValor, item.DInsert, item.VLanc, item.DescPag, xEstornados, xOrigem);
				GridScrollValores.Children.Add(gridReg_Valores);
				Grid.SetRow(gridReg_Valores, GridScrollValores.RowDefinitions.Count - 1);
				Grid.SetColumn(gridReg_Valores, 0);
			}
			// The loading overlay is hidden here, in the early return above and in the catch.
			Configuracoes.OcultarCarregando();
		}
		catch
		{
			Registro_LimparGrid_Valores(xSemRegistro: true);
			Configuracoes.OcultarCarregando();
		}
	}

	/// <summary>
	/// Collects the IdOrigem Guid of every row whose XmlAdic root is named "Estorno", which is the
	/// shape written by Registro_RetornaInfEstorno. Any exception during the scan yields an empty
	/// list, so no row is marked as reversed by id.
	/// </summary>
	private static List<Guid?> Retorna_IdEstornados(List<Movimentacao_Sessao_Valor.fn_tbMovSessoesValores> xtbValores)
	{
		try
		{
			List<Guid?> list = xtbValores.Where((Movimentacao_Sessao_Valor.fn_tbMovSessoesValores x) => x.XmlAdic != null && x.XmlAdic.Name.LocalName.Equals("Estorno") && !x.XmlAdic.Element("IdOrigem").IsEmpty).Select(delegate(Movimentacao_Sessao_Valor.fn_tbMovSessoesValores s)
			{
				XElement xElement = s.XmlAdic.Element("IdOrigem");
				return (Guid?)((xElement != null) ? Converte.ToGuid(xElement.Value) : null);
			}).ToList();
			return list.Any() ? list : new List<Guid?>();
		}
		catch
		{
			return new List<Guid?>();
		}
	}

	/// <summary>
	/// For every row whose XmlAdic root is "Pagamento" with a non-empty IdFinPag, pairs the row's
	/// own IdValor with that IdFinPag Guid. Any exception yields an empty list.
	/// </summary>
	private static List<(Guid? IdValorOrigem, Guid? IdFinOrigem)> Retorna_IdOrigem(List<Movimentacao_Sessao_Valor.fn_tbMovSessoesValores> xtbValores)
	{
		try
		{
			List<(Guid?, Guid?)> list = xtbValores.Where((Movimentacao_Sessao_Valor.fn_tbMovSessoesValores x) => x.XmlAdic != null && x.XmlAdic.Name.LocalName.Equals("Pagamento") && !x.XmlAdic.Element("IdFinPag").IsEmpty).Select(delegate(Movimentacao_Sessao_Valor.fn_tbMovSessoesValores s)
			{
				Guid? idValor = s.IdValor;
				XElement xElement = s.XmlAdic.Element("IdFinPag");
				return (idValor: idValor, idFin: (Guid?)((xElement != null) ? Converte.ToGuid(xElement.Value) : null));
			}).ToList();
			return list.Any() ? list : new List<(Guid?, Guid?)>();
		}
		catch
		{
			return new List<(Guid?, Guid?)>();
		}
	}

	/// <summary>
	/// A row counts as reversed when any of three things holds: its value is negative, its id is
	/// named by an Estorno row, or it is a Pagamento row whose IdFinPag appears among the reversed
	/// ids. Example: row A with id a and value 50, and row B with value -50 and XmlAdic
	/// &lt;Estorno&gt;&lt;IdOrigem&gt;a&lt;/IdOrigem&gt;&lt;/Estorno&gt;. This gives xEstornados =
	/// [a], so A is reversed by id and B by its negative value. Both get the shaded background and
	/// no button.
	/// </summary>
	private Border RetornaGridReg_Valores(Guid? xIdValor, DateTime xData, decimal xValor, string xDescPag, List<Guid?> xEstornados, List<(Guid? IdValorOrigem, Guid? IdFinOrigem)> xOrigem)
	{
		try
		{
			bool estornado = false;
			if (xValor < decimal.Zero || xEstornados.Any((Guid? x) => x.Value == xIdValor) || xOrigem.Any(((Guid? IdValorOrigem, Guid? IdFinOrigem) x) => x.IdValorOrigem == xIdValor && xEstornados.Any((Guid? w) => w.Value == x.IdFinOrigem)))
			{
				estornado = true;
			}
			SolidColorBrush solidColorBrush = (SolidColorBrush)FindResource("Terciaria_Background");
			// The shaded background starts from the Terciaria_Background color, then goes through
			// AdicionarSaturation with -0.5 and AdicionarBrightness with -0.05.
			solidColorBrush = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AdicionarSaturation(solidColorBrush.Color, -0.5m), -0.05m));
			Border border = new Border();
			// The hyphens are removed because WPF element names must be valid identifiers. A null
			// id gives just "BrdProd".
			border.Name = "BrdProd" + xIdValor.ToString().Replace("-", "");
			if (estornado)
			{
				border.Background = solidColorBrush;
			}
			else
			{
				border.Background = (Brush)FindResource("Secundaria_Background");
			}
			border.Margin = new Thickness(0.0, 0.0, 0.0, 2.0);
			border.Padding = new Thickness(5.0);
			border.Height = 50.0;
			Grid grid = new Grid();
			// sfButtonEstorno_Click reads this Tag through the button's Parent, so the button must
			// stay a direct child of this grid.
			grid.Tag = xIdValor;
			grid.VerticalAlignment = VerticalAlignment.Center;
			RowDefinition rowDefinition = new RowDefinition();
			rowDefinition.Height = GridLength.Auto;
			grid.RowDefinitions.Add(rowDefinition);
			// Four columns: description (auto, min 100), date (star, takes the remaining width),
			// value (auto, min 100) and button (auto, min 40).
			ColumnDefinition columnDefinition = new ColumnDefinition();
			columnDefinition.Width = GridLength.Auto;
			columnDefinition.MinWidth = 100.0;
			ColumnDefinition columnDefinition2 = new ColumnDefinition();
			columnDefinition2.Width = new GridLength(1.0, GridUnitType.Star);
			ColumnDefinition columnDefinition3 = new ColumnDefinition();
			columnDefinition3.Width = GridLength.Auto;
			columnDefinition3.MinWidth = 100.0;
			ColumnDefinition columnDefinition4 = new ColumnDefinition();
			columnDefinition4.Width = GridLength.Auto;
			columnDefinition4.MinWidth = 40.0;
			grid.ColumnDefinitions.Add(columnDefinition);
			grid.ColumnDefinitions.Add(columnDefinition2);
			grid.ColumnDefinitions.Add(columnDefinition3);
			grid.ColumnDefinitions.Add(columnDefinition4);
			// This text block is never given a row or column, so it sits at row 0, column 0. Being
			// collapsed, it takes no space.
			TextBlock element = new TextBlock
			{
				Text = xIdValor.ToString(),
				Visibility = Visibility.Collapsed
			};
			grid.Children.Add(element);
			TextBlock textBlock = new TextBlock();
			textBlock.Text = xDescPag.ToString();
			textBlock.FontSize = 20.0;
			textBlock.FontWeight = FontWeights.Bold;
			textBlock.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
			textBlock.Foreground = (Brush)FindResource("Secundaria_DestaqueForeColor");
			textBlock.TextWrapping = TextWrapping.NoWrap;
			textBlock.TextTrimming = TextTrimming.CharacterEllipsis;
			textBlock.TextAlignment = TextAlignment.Left;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			grid.Children.Add(textBlock);
			TextBlock textBlock2 = new TextBlock();
			// Shows day/month and the 24-hour time, without the year.
			textBlock2.Text = xData.ToString("dd/MM - HH:mm");
			textBlock2.FontSize = 18.0;
			textBlock2.Name = "TxtData";
			textBlock2.Foreground = (Brush)FindResource("Secundaria_ForeColor");
			textBlock2.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
			textBlock2.TextWrapping = TextWrapping.NoWrap;
			textBlock2.VerticalAlignment = VerticalAlignment.Center;
			textBlock2.TextAlignment = TextAlignment.Center;
			textBlock2.TextTrimming = TextTrimming.CharacterEllipsis;
			grid.Children.Add(textBlock2);
			TextBlock textBlock3 = new TextBlock();
			textBlock3.Text = Configuracoes.RetornaValor(xValor);
			textBlock3.FontSize = 20.0;
			textBlock3.FontWeight = FontWeights.Bold;
			textBlock3.Foreground = (Brush)FindResource("Secundaria_ForeColor");
			textBlock3.Margin = new Thickness(0.0, 0.0, 5.0, 0.0);
			textBlock3.TextWrapping = TextWrapping.NoWrap;
			textBlock3.TextTrimming = TextTrimming.CharacterEllipsis;
			textBlock3.TextAlignment = TextAlignment.Right;
			textBlock3.VerticalAlignment = VerticalAlignment.Center;
			textBlock3.HorizontalAlignment = HorizontalAlignment.Right;
			grid.Children.Add(textBlock3);
			Button button = new Button();
			TextBlock textBlock4 = new TextBlock();
			textBlock4.Text = "x";
			textBlock4.Margin = new Thickness(0.0, 2.0, 0.0, 0.0);
			textBlock4.VerticalAlignment = VerticalAlignment.Center;
			button.Content = textBlock4;
			button.Background = new SolidColorBrush(Colors.Transparent);
			textBlock4.FontSize = 32.0;
			button.Padding = new Thickness(0.0);
			button.Height = 50.0;
			button.ToolTip = "Realizar Estorno";
			button.Width = 40.0;
			button.Focusable = false;
			button.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
			button.FontWeight = FontWeights.Bold;
			button.BorderThickness = new Thickness(0.0);
			button.VerticalContentAlignment = VerticalAlignment.Top;
			button.HorizontalContentAlignment = HorizontalAlignment.Center;
			button.Foreground = (Brush)FindResource("Secundaria_ForeColor");
			button.Visibility = Visibility.Visible;
			button.Click += sfButtonEstorno_Click;
			// The button is hidden on reversed rows and on any row that has a Pagamento origin, so
			// only plain, unreversed movements can be reversed from this list.
			if (estornado || xOrigem.Any(((Guid? IdValorOrigem, Guid? IdFinOrigem) x) => x.IdValorOrigem == xIdValor && x.IdFinOrigem.HasValue))
			{
				button.Visibility = Visibility.Collapsed;
			}
			grid.Children.Add(button);
			Grid.SetRow(textBlock, 0);
			Grid.SetRow(textBlock2, 0);
			Grid.SetRow(textBlock3, 0);
			Grid.SetRow(button, 0);
			Grid.SetColumn(textBlock, 0);
			Grid.SetColumn(textBlock2, 1);
			Grid.SetColumn(textBlock3, 2);
			Grid.SetColumn(button, 3);
			border.Child = grid;
			return border;
		}
		catch (Exception)
		{
			// A failure still returns an empty Border, so the caller's loop adds the row and
			// continues.
			return new Border();
		}
	}

	/// <summary>
	/// Marking the event handled stops the click from bubbling further. If the button's parent is
	/// not the row grid, CGuid receives null.
	/// </summary>
	private void sfButtonEstorno_Click(object sender, RoutedEventArgs e)
	{
		e.Handled = true;
		Guid? xId = Converte.CGuid(((sender as Button)?.Parent as Grid)?.Tag);
		Registro_Estorno(xId);
	}

	/// <summary>
	/// Loops on the permission prompt. A null message leaves without action. An accepted login
	/// makes exactly one attempt and then breaks. Anything else prompts again. The movement is
	/// reloaded by id and refused unless it belongs to the current session. The finally block
	/// resets the printer transaction and reloads the list on every exit, including the cancelled
	/// prompt.
	/// </summary>
	private void Registro_Estorno(Guid? xId)
	{
		try
		{
			string xMsgRetorno = string.Empty;
			bool resenhalOperador = false;
			int idLogin;
			while (true)
			{
				idLogin = Configuracoes.ValidarPermissao(540126, resenhalOperador, Configuracoes.Login_Master, 0, "Confirme seu Login para realizar o Estorno do Valor. (Obrigatório)", out xMsgRetorno);
				if (xMsgRetorno == null)
				{
					break;
				}
				if (Converte.CBool(Converte.CInt(xMsgRetorno)))
				{
					Configuracoes.MostrarCarregando("Inserindo Estorno", "Procurando Movimentacão na Sessão Atual");
					Movimentacao_Sessao_Valor movimentacao_Sessao_Valor = new Movimentacao_Sessao_Valor();
					// The lookup and the later save run under the id returned by the prompt, while
					// the new row's IdOperador is the session's Id_Master.
					movimentacao_Sessao_Valor.Id_Master = idLogin;
					movimentacao_Sessao_Valor.Id_LojaMaster = Configuracoes.Id_Loja;
					movimentacao_Sessao_Valor.StringConexao = Configuracoes.StringConexao;
					movimentacao_Sessao_Valor.IdValor = xId;
					movimentacao_Sessao_Valor.Registro_LocalizarId();
					if (movimentacao_Sessao_Valor.RetNumero == 1)
					{
						Configuracoes.MostrarMensagem("Inserir Movimentação", movimentacao_Sessao_Valor.RetTexto, Mensagem.TpMensagem.Alerta);
						break;
					}
					if (movimentacao_Sessao_Valor.IdSessao != Configuracoes.Id_Sessao)
					{
						Configuracoes.MostrarMensagem("Inserir Movimentação", "Não é possível Estornar essa Movimentacão. ", Mensagem.TpMensagem.Alerta);
						break;
					}
					int idResponsavel = movimentacao_Sessao_Valor.IdResponsavel;
					// Example: an original VLanc of 120.00 gives a reversal of -120.00. The
					// negative value alone is enough to shade the new row in the list.
					decimal valorEstorno = movimentacao_Sessao_Valor.VLanc * -1m;
					int idPag = movimentacao_Sessao_Valor.IdPag;
					string xDescPag = Registro_RetornaDescPagDados(idLogin, movimentacao_Sessao_Valor.IdPag);
					Configuracoes.MostrarCarregando("Inserindo Estorno", "Estamos inserindo a Movimentação vinculada a Sessão Atual");
					// The thermal printer is used when set; otherwise the ECF printer is used.
					clDispositivos.Impressora clImpressora = clDispositivos.ImpressoraTermica ?? clDispositivos.ImpressoraECF;
					movimentacao_Sessao_Valor = new Movimentacao_Sessao_Valor();
					movimentacao_Sessao_Valor.Id_Master = idLogin;
					movimentacao_Sessao_Valor.Id_LojaMaster = Configuracoes.Id_Loja;
					movimentacao_Sessao_Valor.StringConexao = Configuracoes.StringConexao;
					// Printing happens before the save, and only when TipoImpressao is
					// "Automático". A print error (RetNumero 1) shows its message and breaks, so
					// no reversal is saved.
					if (clImpressora.TipoImpressao == "Automático")
					{
						// The receipt number is the count from Registro_RetCountBD for this
						// session, type and configured sequence kind, plus one. Example: 3
						// existing gives 4.
						int xNroSequencial = movimentacao_Sessao_Valor.Registro_RetCountBD(Configuracoes.Id_Sessao, (int)TpLancamento, Configuracoes.TpNroSequencialMovValores) + 1;
						// The return fields are reset so that only this print's result is checked
						// below.
						clImpressora.Impressor.RetNumero = 0;
						clImpressora.Impressor.RetTexto = "";
						// The large layout is used only when the configured model is 1; any other
						// value gets the small one.
						clImpressorNaoFiscal.TpVersaoLayout versaoLayout = (Configuracoes.TpModeloImpressaoValores == 1) ? clImpressorNaoFiscal.TpVersaoLayout.Grande : clImpressorNaoFiscal.TpVersaoLayout.Pequeno;
						// A type outside these four prints nothing. RetNumero stays 0 and the save
						// goes ahead.
						switch (TpLancamento)
						{
						case Configuracoes.TpLanc.Sangria:
							clImpressora.Impressor.Sangria(versaoLayout, xNroSequencial, valorEstorno, xDescPag, Converte.ParseString(Configuracoes.Id_Sessao), Configuracoes.Usuario_Master, Converte.ParseString(Configuracoes.Nro_Caixa), "", "Estorno da Movimentacão Id: " + xId, Configuracoes.ViasImpressaoValores);
							break;
						case Configuracoes.TpLanc.Suprimento:
							clImpressora.Impressor.Suprimento(versaoLayout, xNroSequencial, valorEstorno, xDescPag, Converte.ParseString(Configuracoes.Id_Sessao), Configuracoes.Usuario_Master, Converte.ParseString(Configuracoes.Nro_Caixa), "", "Estorno da Movimentacão Id: " + xId, Configuracoes.ViasImpressaoValores);
							break;
						case Configuracoes.TpLanc.Despesa:
							clImpressora.Impressor.Despesa(versaoLayout, xNroSequencial, valorEstorno, xDescPag, Converte.ParseString(Configuracoes.Id_Sessao), Configuracoes.Usuario_Master, Converte.ParseString(Configuracoes.Nro_Caixa), "", "Estorno da Movimentacão Id: " + xId, Configuracoes.ViasImpressaoValores);
							break;
						case Configuracoes.TpLanc.Receita:
							clImpressora.Impressor.Receita(versaoLayout, xNroSequencial, valorEstorno, xDescPag, Converte.ParseString(Configuracoes.Id_Sessao), Configuracoes.Usuario_Master, Converte.ParseString(Configuracoes.Nro_Caixa), "", "Estorno da Movimentacão Id: " + xId, Configuracoes.ViasImpressaoValores);
							break;
						}
						if (clImpressora.Impressor.RetNumero == 1)
						{
							Configuracoes.MostrarMensagem("Inserir Movimentação", clImpressora.Impressor.RetTexto, Mensagem.TpMensagem.Alerta);
							break;
						}
					}
					movimentacao_Sessao_Valor.IdValor = null;
					movimentacao_Sessao_Valor.IdSessao = Configuracoes.Id_Sessao;
					movimentacao_Sessao_Valor.IdOperador = Configuracoes.Id_Master;
					movimentacao_Sessao_Valor.IdResponsavel = idResponsavel;
					movimentacao_Sessao_Valor.Observacao = "";
					movimentacao_Sessao_Valor.VLanc = valorEstorno;
					movimentacao_Sessao_Valor.IdPag = idPag;
					movimentacao_Sessao_Valor.TpLancamento = (int)TpLancamento;
					// The XML written here is <Estorno><IdOrigem>id</IdOrigem></Estorno>, which
					// Retorna_IdEstornados reads on the next load to shade the original row.
					movimentacao_Sessao_Valor.XmlAdic = Registro_RetornaInfEstorno(xId);
					movimentacao_Sessao_Valor.Registro_Salvar();
					// On a save error the message is shown without hiding the overlay here. The
					// reload in finally shows and then hides it again.
					if (movimentacao_Sessao_Valor.RetNumero == 1)
					{
						Configuracoes.MostrarMensagem("Inserir Movimentação", movimentacao_Sessao_Valor.RetTexto, Mensagem.TpMensagem.Alerta);
						break;
					}
					Configuracoes.OcultarCarregando();
					break;
				}
				resenhalOperador = true;
			}
		}
		catch
		{
			// Exceptions are swallowed after the overlay is hidden, and the finally block still
			// runs.
			Configuracoes.OcultarCarregando();
		}
		finally
		{
			clDispositivos.Registro_AlterarTransacaoImpressoras(false);
			Registro_LocalizarUltimosValores();
		}
	}

	/// <summary>
	/// Looks up the payment description shown on the printed receipt. Any failure returns an empty
	/// string.
	/// </summary>
	private string Registro_RetornaDescPagDados(int xIdLogin, int xIdPag)
	{
		try
		{
			Pagamento_Dados pagamento_Dados = new Pagamento_Dados
			{
				Id_Master = xIdLogin,
				Id_LojaMaster = Configuracoes.Id_Loja,
				StringConexao = Configuracoes.StringConexao,
				IdPag = xIdPag
			};
			pagamento_Dados.Registro_LocalizarID();
			return pagamento_Dados.DescPag;
		}
		catch
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// The embedded AdicionarValores gets every key first. Any key it leaves unhandled closes this
	/// control through OnFechar.
	/// </summary>
	public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
	{
		AdicionarValores.ManipulaTeclaForm(xEvTecla);
		if (!xEvTecla.Handled)
		{
			this.OnFechar?.Invoke();
		}
	}

	public void Registro_Display()
	{
		if (clDispositivos.Display.ModeloDisplay == clDisplay.TpModeloDisplay.Web_Socket)
		{
		}
	}

	/// <summary>
	/// Only FecharAposInsercao defaults to true. The insertion handler is attached before InserirBD
	/// is set on the embedded control.
	/// </summary>
	public ListarValoresSessao()
	{
		fecharaposinsercao = true;
		InitializeComponent();
		ImgVoltar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
		AdicionarValores.OnValorInserido += AdicionarValores_OnValorInserido;
		AdicionarValores.InserirBD = true;
		Configuracoes.Cor_PDV.InicializarCores(this);
	}

	/// <summary>
	/// After an insertion, either asks the host to close or reloads the list, depending on
	/// FecharAposInsercao.
	/// </summary>
	private void AdicionarValores_OnValorInserido(int xIdFPag, decimal xValor)
	{
		if (FecharAposInsercao)
		{
			this.OnFechar?.Invoke();
		}
		else
		{
			Registro_LocalizarUltimosValores();
		}
	}

	/// <summary>
	/// Builds an Escape key-down and routes it through ManipulaTeclaForm, so the cancel button
	/// behaves like pressing Escape. The embedded control sees it first, and OnFechar is raised
	/// only if that control leaves it unhandled.
	/// </summary>
	private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
	{
		PresentationSource source = PresentationSource.FromDependencyObject(this);
		KeyEventArgs xEvTecla = new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, Key.Escape)
		{
			RoutedEvent = UIElement.KeyDownEvent
		};
		ManipulaTeclaForm(xEvTecla);
	}

	/// <summary>
	/// Builds the marker read back by Retorna_IdEstornados. A null id gives an empty IdOrigem
	/// element.
	/// </summary>
	private XElement Registro_RetornaInfEstorno(Guid? xIdValor)
	{
		return new XElement("Estorno", new XElement("IdOrigem", xIdValor.ToString()));
	}
}
