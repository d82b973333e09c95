/*
 * Runs a WPF screen that lists e-commerce orders under status tabs. Orders live in three static
 * lists: active, cancelled and delivered. The constructor starts a thread that waits for the
 * configuration thread, then runs IniciarEcommerce. IniciarEcommerce sets IsEnableIOT to false, so
 * Registro_Inicar_Funcoes afterwards starts a polling thread and a sound thread rather than IoT
 * message handling. Polling, IoT messages, tab changes and status edits all merge their results
 * into the shared lists, and CarregarDadosGrid builds the visible rows from those lists. Side
 * panels are opened through Controls, which records the open panel in Tag;
 * CtrlFecharSuperior_OnFechar hides every panel and clears Tag, and ManipulaTeclaForm routes keys
 * depending on whether Tag is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Media;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Newtonsoft.Json;
using ObvaVan.Models;
using ObvaVan.Reciever;
using JalviVan.Ecommerce.Controls.Code;
using JalviVan.Ecommerce.Controls.Interfaces;
using JalviVan.Ecommerce.Controls.Session;
using static JalviVan.Ecommerce.Controls.Session.clConfiguracoes;
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Estrutura.Models.InterfaceModels;
using SeltaTix.Models;
using SeltaTix.Models.Loja;
using SeltaTix.Models.Servico;
using SeltaTix.Shared.Util;
using SeltaTix.Shared.Util.Exceptions;
using Log = SeltaTix.Shared.Util.Log;


namespace JalviVan.Ecommerce.Controls.Ecommerce
{
	/// <summary>
	/// Interaction logic for PedidosEcommerceAdm.xaml
	/// </summary>
	public partial class PedidosEcommerceAdm : UserControl
	{
		public delegate void PedidoLocalizado();

		/// <summary>
		/// Raised from the sound loop through the dispatcher with the number of distinct order ids
		/// that are Novo or Aceito plus those orders, or with (0, null) when there are none.
		/// </summary>
		public delegate void PedidosEmAberto(int numPedidos, List<IPedidoZenlenex> pedidos);

		/// <summary>
		/// Raised after a successful import when the caller asked to import as a sale; it carries
		/// the local id returned by the import and the remote order Guid.
		/// </summary>
		public delegate void Finalizar(int pedidoId, Guid? pedidoIdGuid);

		public event PedidosEmAberto OnPedidosEmAberto;

		/// <summary>
		/// Private event raised with the local id right after ImportarPedido succeeds, before the
		/// screen is refreshed.
		/// </summary>
		private delegate void PedidoImportado(int pedidoId);

		private event PedidoImportado OnImportado;

		public event Finalizar OnFinalizar;

		/// <summary>
		/// Raised by Hide and by btnVoltarTela_Click just before this control becomes hidden.
		/// </summary>
		public event Fechou OnFechou;


		/// <summary>
		/// Paginação que será utilizada 
		/// </summary>
		private readonly int _paginacao = 20;

		/// <summary>
		/// When true, Registro_MontarPedido adds a selection checkbox column to every row.
		/// btnMostrarCheck_Click and F7 toggle it; LimparSelecionados and
		/// Registro_OcultarBotoesStatusPedidosSelecionados turn it off.
		/// </summary>
		private bool MostrarCheckBox = false;
		/// <summary>
		/// Orders ticked in checkbox mode, kept unique by Id through ChkSelecaoPedido_StateChanged.
		/// btnMudarSituacaoPedidos_Click advances these orders and LimparSelecionados empties the
		/// list.
		/// </summary>
		private List<IPedidoZenlenex> PedidosSelecionados = new List<IPedidoZenlenex>();

		/// <summary>
		///     Deve permancer false notifica que o pedido sera importado na caixa.
		/// </summary>
		private bool GerarPedidoTela { get; set; }
		/// <summary>
		/// Taken from Configuracoes.Chave in IniciarEcommerce and passed as a string to IOTReciever
		/// as its identifier.
		/// </summary>
		public Guid IdTerminal { get; private set; }
		/// <summary>
		/// Selects IoT handling over polling in Registro_Inicar_Funcoes. When it is true, the tab
		/// handlers only redraw from cache and do not query the server.
		/// </summary>
		public bool IsEnableIOT { get; private set; }

		/// <summary>
		/// Holds the tab being shown. Novo and Aceito share the "new orders" tab, and most code
		/// normalises both to Aceito; the initial Novo is mapped to Aceito by Show.
		/// </summary>
		private StatusPedidoEnum StatusAtual { get; set; } = StatusPedidoEnum.Novo;

		/// <summary>
		/// Static, so every instance shares these lists and the constructor of any new instance
		/// empties them. The polling thread, IoT callbacks and UI handlers all read and modify
		/// them.
		/// </summary>
		private static List<IPedidoZenlenex> PedidoAtivos { get; set; }
		private static List<IPedidoZenlenex> PedidosCancelados { get; set; }
		private static List<IPedidoZenlenex> PedidosFinalizados { get; set; }

		/// <summary>
		/// Created in IniciarEcommerce. The sound loop only uses it through the dispatcher, so
		/// IniciarEcommerce must finish before a sound can play.
		/// </summary>
		private SoundPlayer SoundPlayer { get; set; }

		/// <summary>
		/// Static receiver set by Registro_RegistrarLoja_IOT and cleared by Registro_Cancelar_IOT.
		/// </summary>
		private static IOTReciever IotService { get; set; }

		private static DadosLoja DadosEcommerceLoja { get; set; }

		/// <summary>
		///     Significa que a caixa está aberta e será lançada neste movimento.
		/// </summary>
		public Guid? IdMov { get; set; }

		public int TpMov { get; set; }

		/// <summary>
		///     IdCadastro Do cliente da venda.
		/// </summary>
		public int IdCadastro { get; set; }

		public int IdTransportadora { get; set; }

		/// <summary>
		///     Código da tabela de preço aplicada.
		/// </summary>
		public int IdTabPreco { get; set; }

		/// <summary>
		///     Cpf ou CNPJ do cliente da venda.
		/// </summary>
		public string Documento { get; set; }

		/// <summary>
		///     Id do vendedor que está configurado no terminal.
		/// </summary>
		public int IdVendedor { get; set; }

		/// <summary>
		/// Wires the theme, the panel events and the background start-up; IniciarEcommerce itself
		/// runs on a separate thread.
		/// </summary>
		public PedidosEcommerceAdm()
		{
			InitializeComponent();

			// Applies the configured logging switch before any logging below.
			Log.HabilitarLog = Configuracoes.LogAtivo;

			// Theme colours have to be applied before the Loaded handlers below recolour the
			// images.
			Configuracoes.CorTema.InicializarCores(this);

			ImgVoltarTela.Loaded += Configuracoes.CorTema.ImageTerciaria_Loaded;

			imgInformacao.Loaded += Configuracoes.CorTema.ImageTerciaria_Loaded;
			imgSincronizacao.Loaded += Configuracoes.CorTema.ImageTerciaria_Loaded;

			// These lists are static, so constructing another instance discards every order cached
			// by an earlier one.
			PedidoAtivos = new List<IPedidoZenlenex>();
			PedidosCancelados = new List<IPedidoZenlenex>();
			PedidosFinalizados = new List<IPedidoZenlenex>();

			// The services panel turns the store on or off and starts or stops the background
			// threads through these two handlers.
			ctrlServicoEcommerce.OnExecutarServico += CtrlServicoEcommerce_OnExecutarServico;
			ctrlServicoEcommerce.OnExecutarThreads += CtrlServicoEcommerce_OnExecutarThreads;
			ctrlPedidosEcommerce.OnFechou += CtrlFecharSuperior_OnFechar;

			// The filter panel reuses the common close handler and asks for a grid rebuild when
			// its filter changes.
			ctrlFiltrarPedidos.OnFechar += CtrlFecharSuperior_OnFechar;
			ctrlFiltrarPedidos.OnFiltrarPedidos += CtrlFiltroPedidos_OnFiltrarPedidos;

			// The bulk status-change bar starts hidden; btnMostrarCheck_Click shows it.
			GridMudarSituacaoPedidos.Visibility = Visibility.Hidden;

			// Busy-waits in 100 ms steps until ThreadConfigEcommerce ends, then initialises the
			// integration off the UI thread. ThreadConfigEcommerce must already be assigned,
			// because the loop reads IsAlive on it.
			EcommerceThreadsSession.ThreadInicialEcommerce = new Thread(delegate ()
			{
				while (EcommerceThreadsSession.ThreadConfigEcommerce.IsAlive)
				{
					Thread.Sleep(100);
				}
				IniciarEcommerce();
			});

			EcommerceThreadsSession.ThreadInicialEcommerce.Name = "ThreadInicialEcommerce";

			// Registro_Inicar_Funcoes later waits on this same thread, so background polling never
			// starts before initialisation ends.
			EcommerceThreadsSession.ThreadInicialEcommerce.Start();
		}

		/// <summary>
		/// A filter change rebuilds the grid from the cached lists without querying the server.
		/// </summary>
		private void CtrlFiltroPedidos_OnFiltrarPedidos()
		{
			RefazerGrid();
		}


		/// <summary>
		/// Clearing first is required: when rows exist, CarregarDadosGrid appends one row instead
		/// of drawing the first page.
		/// </summary>
		private void RefazerGrid()
		{

			Registro_Limpar_Grid_Pedidos();
			CarregarDadosGrid();
		}
		/// <summary>
		/// Starts the background functions only when automatic querying is enabled in the
		/// configuration file read here.
		/// </summary>
		public void VerificarThreads()
		{
			if (Configuracoes.LerArquivo().ConsultaAutomaticaAtiva)
			{
				Registro_Inicar_Funcoes();
			}
		}
		/// <summary>
		/// Called by the services panel: true starts polling and sound, false aborts the threads
		/// and drops the IoT receiver.
		/// </summary>
		private void CtrlServicoEcommerce_OnExecutarThreads(bool value)
		{
			if (value)
			{
				Registro_Inicar_Funcoes();
			}
			else
			{
				Registro_Cancelar_Funcoes();
			}
		}

		/// <summary>
		/// Called by the services panel to open or close the store through the integration session.
		/// </summary>
		private void CtrlServicoEcommerce_OnExecutarServico(bool value)
		{
			if (value)
			{
				SessionEcommerce.ECommerce.AbrirLoja(Configuracoes);
			}
			else
			{
				SessionEcommerce.ECommerce.FecharLoja();
			}
		}

		/// <summary>
		///     Método responsável por validar funções ok esc e etc para a venda.
		/// <para>Somente quando a venda não estiver </para>
		/// </summary>
		/// <param name="e"></param>
		public void ManipulaTeclaForm(KeyEventArgs e)
		{
			// Function keys are handled first; when Controls consumes the key, nothing else runs.
			if (Controls(e.Key)) return;

			// A null Tag means no side panel is open, so keys act on the order list itself.
			bool isTagNull = Tag == null;
			if (isTagNull)
			{
				if (e.Key == Key.Return)
				{
					// grdPedidos.Tag holds a row button; Registro_GerarNovoFilhoGrid sets it to
					// the last row added. Enter opens that order.
					if (grdPedidos.Tag != null && grdPedidos != null && grdPedidos.Children.Count > 0)
					{
						btnVisualizarPedido_Click((Button) grdPedidos.Tag, null);
					}
				}
				else if (e.Key == Key.Escape && ctrlStatusServico.Visibility == Visibility.Visible)
				{
					// With the status panel showing, Escape closes only that panel and not the
					// whole screen.
					ctrlStatusServico.Hide();
					ctrlStatusServico.Visibility = Visibility.Hidden;
				}
				else if (e.Key == Key.Escape || e.Key == Key.F12)
				{
					// Otherwise Escape or F12 hides the screen, which raises OnFechou.
					Hide();
					e.Handled = true;
				}
				else if (e.Key == Key.Up || e.Key == Key.Down)
				{
					// Up and Down move the highlighted row through the shared grid helper.
					Configuracoes.ControleGrid.ManipulaRegistrosGrid(ScrollPedidos, grdPedidos, e.Key, this, true);
					e.Handled = true;
				}
				else if (e.Key == Key.Left || e.Key == Key.Right)
				{
					//Tab Esquerda
					if (rdbNovosPedidos.IsChecked ?? false)
					{
						// Left and Right move to a neighbouring status tab. Setting IsChecked
						// fires that radio's Checked handler, which changes StatusAtual and loads
						// the orders.
						if (e.Key == Key.Left)
						{
							rdbCancelados.IsChecked = true;
						}
						else
						{
							rdbEmPreparo.IsChecked = true;
						}
					}
					else if (rdbEmPreparo.IsChecked ?? false)
					{
						if (e.Key == Key.Left)
						{
							rdbNovosPedidos.IsChecked = true;
						}
						else
						{
							rdbEntregar.IsChecked = true;
						}
					}
					else if (rdbEntregar.IsChecked ?? false)
					{
						if (e.Key == Key.Left)
						{
							rdbEmPreparo.IsChecked = true;
						}
						else
						{
							rdbFinalizado.IsChecked = true;
						}
					}
					else if (rdbFinalizado.IsChecked ?? false)
					{
						if (e.Key == Key.Left)
						{
							rdbEntregar.IsChecked = true;
						}
						else
						{
							rdbCancelados.IsChecked = true;
						}
					}
					else if (rdbCancelados.IsChecked ?? false)
					{
						if (e.Key == Key.Left)
						{
							rdbEntregar.IsChecked = true;
						}
						else
						{
							rdbNovosPedidos.IsChecked = true;
						}
					}

					e.Handled = true;
				}
				else
				{
					// Any other key goes to the search box; its text change reloads the grid
					// through txtPesquisa_TextChanged.
					txtPesquisa.Text = Configuracoes.RetornaStringControle(txtPesquisa.Text, e, false);
				}
			}
			else
			{
				// With a panel open, a panel that implements IControlsExtender gets the key
				// itself; otherwise the key edits the search text, with the flag set to true.
				if (Tag is IControlsExtender extender)
				{
					extender.KeyDownControl(e);
				}
				else
				{
					txtPesquisa.Text = Configuracoes.RetornaStringControle(txtPesquisa.Text, e, true);
				}
			}
		}

		/// <summary>
		/// Runs on ThreadInicialEcommerce. It sets LojaAtivada and MensagemAPi, which F5 and the
		/// information button later show.
		/// </summary>
		public void IniciarEcommerce()
		{
			try
			{
				Configuracoes.MostrarCarregando("E-Commerce", "Carregando Configurações da Aplicação de E-Commerce");
				// Chave.Value throws when no key is configured; the general catch then marks the
				// store inactive.
				IdTerminal = Configuracoes.Chave.Value;

				// IoT stays off, so Registro_Inicar_Funcoes always takes the polling path after
				// this method.
				IsEnableIOT = false;

				// Returns whether the store integration started; a false result without an
				// exception leaves LojaAtivada and MensagemAPi unchanged.
				var isLojaAtivada = SessionEcommerce.ECommerce.IniciarDadosIntegracao(IsEnableIOT, Configuracoes);
				ctrlPedidosEcommerce.OnFechou += CtrlFecharSuperior_OnFechar;
				// The detail control reports imports and status changes back here, and both
				// refresh the shared lists and the grid.
				ctrlPedidosEcommerce.OnPedidoImportado += CtrlPedidosEcommerce_OnPedidoImportado;
				ctrlPedidosEcommerce.OnPedidoAlterouStatus += CtrlPedidosEcommerce_OnPedidoAlterouStatus;
				// Created here so the sound loop, which starts only after this thread ends, finds
				// it ready.
				SoundPlayer = new SoundPlayer(Properties.Resources.Sino);

				if (isLojaAtivada)
				{
					SessionEcommerce.LojaAtivada = true;
					SessionEcommerce.MensagemAPi = "Integrações E-commerce Executando com Sucesso.";
				}
				
			}
			catch (TratamentoIntegracaoException tEx)
			{
				// A typed integration error keeps its own message for the status panel; any other
				// error gets a generic message. Both mark the store inactive.
				SessionEcommerce.LogEcommerce(tEx, "Registro_Carregar_Dados");
				SessionEcommerce.MensagemAPi = tEx.Message;
				SessionEcommerce.LojaAtivada = false;
			}
			catch (Exception ex)
			{
				SessionEcommerce.LogEcommerce(ex, "Registro_Carregar_Dados");
				SessionEcommerce.MensagemAPi = "Houve um Problema ao Iniciar as Integrações E-commerce.";
				SessionEcommerce.LojaAtivada = false;
			}
			finally
			{
				// Runs whatever happened, so the loading overlay never stays up after
				// initialisation.
				Configuracoes.OcultarCarregando();
			}
		}

		/// <summary>
		/// Returns true when the key was consumed. It opens the panel chosen by the key, or the
		/// panel passed in value, and toggles the panel off when it is already the one in Tag.
		/// </summary>
		private bool Controls(Key key, IControlsExtender value = null, bool visibleGridVisualizacao = false)
		{

			// While a panel is open, these keys return false, so ManipulaTeclaForm forwards them
			// to the open panel instead of switching panels.
			var keysException = new List<Key>() { Key.F1, Key.Enter, Key.Escape, Key.F2 };

			// Permitir que o Caixa use as teclas de função para abertura de das teclas de função
			if (Tag != null && keysException.Contains(key))
			{
				return false;
			}

			// Selecionando Controle

			if (value == null)
			{

				// CONTROLE DE MUDANÇA DE SITUAÇÃO DE PEDIDOS
				if (key == Key.F1)
				{
					// F1 advances the selected orders only while the bulk bar is visible. In every
					// case it then falls through to the Tag check, which with no panel open
					// compares null to null and just closes the panels.
					if (GridMudarSituacaoPedidos.Visibility == Visibility.Visible)
					{
						btnMudarSituacaoPedidos_Click(null, null);
					}
				}
				else if (key == Key.F3)
				{
					// The filter and services panels also show the grdVisualizacao overlay behind
					// them.
					visibleGridVisualizacao = true;
					value = ctrlFiltrarPedidos;
				}
				else if (key == Key.F4)
				{
					visibleGridVisualizacao = true;
					value = ctrlServicoEcommerce;
				}
				else if (key == Key.F5)
				{
					// The status panel shows the stored API message only when the store is
					// inactive; otherwise the message is empty.
					string _mensagemOffiline = string.Empty;

					if (!SessionEcommerce.LojaAtivada)
					{
						_mensagemOffiline = SessionEcommerce.MensagemAPi;
					}

					ctrlStatusServico.Iniciar(_mensagemOffiline, SessionEcommerce.LojaAtivada);
					value = ctrlStatusServico;
				}
				else if (key == Key.F6)
				{
					visibleGridVisualizacao = true;
					value = ctrlSincronizarPedidos;
				}
				else if (key == Key.F7)
				{
					// F7 toggles checkbox mode, closes every panel and ends here, skipping the
					// panel logic below.
					btnMostrarCheck_Click(null, null);
					CtrlFecharSuperior_OnFechar();
					return true;
				}
				else
					return false;
			}

			// Pressing the key of the panel already open closes it, so each function key acts as a
			// toggle.
			if (Tag == value)
			{
				CtrlFecharSuperior_OnFechar();
			}
			else
			{
				// Another panel is closed first, so at most one panel is visible and Tag refers to
				// it.
				CtrlFecharSuperior_OnFechar();

				if (visibleGridVisualizacao)
				{
					grdVisualizacao.Visibility = Visibility.Visible;
				}

				Tag = value;
				// Lets the panel close itself through the common handler, which also clears Tag.
				value.OnFechar += CtrlFecharSuperior_OnFechar;
				value.Visibility = Visibility.Visible;
				value.Show();
			}

			return true;
		}

		/// <summary>
		///     Quando clicar em um pedido será invocado. passando o pedido como parametro.
		/// </summary>
		public void FecharPedido()
		{
			// Hides only the order detail control; Tag and the other panels are left as they are.
			ctrlPedidosEcommerce.Hide();
		}

		/// <summary>
		///     Toda vez que for clicado em outra função essa função será invocada para fechar ou ocultar o que não está em uso.
		/// </summary>
		private void CtrlFecharSuperior_OnFechar()
		{
			// Ressetando Controles generecos.
			Tag = null;
			// Clearing Tag sends keys back to the list branch of ManipulaTeclaForm; every panel,
			// including the order detail, is then hidden.
			grdVisualizacao.Visibility = Visibility.Hidden;
			// Verifica controles especificos.
			ctrlStatusServico.Visibility = Visibility.Hidden;
			ctrlServicoEcommerce.Visibility = Visibility.Hidden;

			ctrlPedidosEcommerce.Visibility = Visibility.Hidden;
			ctrlSincronizarPedidos.Visibility = Visibility.Hidden;
			ctrlFiltrarPedidos.Visibility = Visibility.Hidden;
		}

		private void CtrlPedidosEcommerce_OnPedidoImportado(IPedidoZenlenex pedido, bool xImportarComoVenda)
		{
			try
			{

                // Site Mercado orders are imported without first being switched to
                // accepted.
                if (pedido.CodigoAplicacao != AplicacaoEstrutura.SiteMercado)
                {
					// Alterar para aceito.
					if (pedido.TpStatusPedido == StatusPedidoEnum.Novo)
					{
						// Orders still Novo are accepted on the server first, and the returned
						// copy replaces pedido for the import. Orders of the application code
						// excluded above skip this step.
						pedido = SessionEcommerce.ECommerce.IntegracaoEcommerce.PedidoService.Registro_AlterarStatusPedido(pedido.Id.Value, StatusPedidoEnum.Aceito);
					}
				}

				// ImportarPedido creates the local sale and returns its id, or null when nothing
				// was imported.
				var service = new EcommercePedidoService();
				//Importar e Gerar uma Venda 
				var pedidoId = service.ImportarPedido(pedido);

				// A null id ends the handler without refreshing the screen or raising any event.
				if (!pedidoId.HasValue) return;

				OnImportado?.Invoke(pedidoId.Value);

				// Clears Tag, redraws from the cache, hides the detail control, then starts a
				// server query that is not awaited.
				Tag = null;
				Reigstro_Apresentar_PedidosStatus(StatusAtual);
				ctrlPedidosEcommerce.Hide();
				ctrlPedidosEcommerce.Visibility = Visibility.Hidden;

				Registro_Consultar_Pedidos(StatusAtual, true);

				// Import as a sale hands the ids to OnFinalizar. Otherwise the import is recorded
				// on the server with Guid.Empty as the movement and series 0.
				if (xImportarComoVenda)
				{
					OnFinalizar?.Invoke(pedidoId.Value, pedido.Id);
				}
				else
				{
					Registro_Salvar_Importacao_Pedido(pedido.Id, Guid.Empty, pedidoId.Value, 0);
				}
			}
			catch (TratamentoIntegracaoException eT)
			{
				// Errors from any step are only shown. When saving the import record fails,
				// ImportarPedido has already run, so the local sale exists.
				SessionEcommerce.LogEcommerce(eT, "CtrlPedidosEcommerce_OnPedidoImportado");
				Configuracoes.MostrarMensagem("Ecommerce", "Houve um problema ao Confirmar o Pedido e importar. Detalhes: " + eT.Message, TpMensagem.Erro);
			}
			catch (Exception ex)
			{
				SessionEcommerce.LogEcommerce(ex, "CtrlPedidosEcommerce_OnPedidoImportado");
				Configuracoes.MostrarMensagem("Ecommerce", "Houve um problema ao Confirmar o Pedido e importar. Motivo: " + ex.Message, TpMensagem.Erro);
			}
		}

		private void CtrlPedidosEcommerce_OnPedidoAlterouStatus(IPedidoZenlenex pedido, StatusPedidoEnum status)
		{
			try
			{
				IPedidoZenlenex xRet;
				try
				{
					// The server returns the updated order, which is then moved between the cached
					// lists below.
					xRet = SessionEcommerce.ECommerce.IntegracaoEcommerce.PedidoService.Registro_AlterarStatusPedido(pedido.Id.Value, status);
				}
				catch (TratamentoIntegracaoException) when (status == StatusPedidoEnum.Entregue && (pedido.CodigoAplicacao == AplicacaoEstrutura.Ifood || pedido.CodigoAplicacao == AplicacaoEstrutura.IfoodV2))
				{
					// Reached only when the server refused Entregue for one of the two application
					// codes in the filter; the unchanged local order is used as the result.
					xRet = pedido;
				}

				// EmPreparo updates the cached active order in place. Entregue and Cancelado move
				// it to the delivered or cancelled list. Any other status leaves the lists to the
				// refresh below.
				if (status == StatusPedidoEnum.EmPreparo)
				{
					var firstPedido = PedidoAtivos.FirstOrDefault(x => x.Id == xRet.Id);

					if (firstPedido != null)
					{
						firstPedido.TpStatusPedido = status;
					}
				}
				else if (status == StatusPedidoEnum.Entregue)
				{
					PedidoAtivos.RemoveAll(x => x.Id == xRet.Id);
					xRet.TpStatusPedido = StatusPedidoEnum.Entregue;
					PedidosFinalizados.Add(xRet);
				}
				else if (status == StatusPedidoEnum.Cancelado)
				{
					PedidoAtivos.RemoveAll(x => x.Id == xRet.Id);
					xRet.TpStatusPedido = StatusPedidoEnum.Cancelado;
					PedidosCancelados.Add(xRet);
				}

				// Same refresh as after an import: redraw from cache, close the detail control,
				// then start a query that is not awaited.
				Tag = null;
				Reigstro_Apresentar_PedidosStatus(StatusAtual);
				ctrlPedidosEcommerce.Hide();
				ctrlPedidosEcommerce.Visibility = Visibility.Hidden;

				Registro_Consultar_Pedidos(StatusAtual, true);
			}
			catch (TratamentoIntegracaoException eT)
			{
				SessionEcommerce.LogEcommerce(eT, "CtrlPedidosEcommerce_OnPedidoAlterouStatus");
				Configuracoes.MostrarMensagem("Alterar Pedido Ecommerce", eT.Message, TpMensagem.Erro);
				// Errors are shown and swallowed, so callers such as btnMudarSituacaoPedidos_Click
				// continue with the next order.
				return;
			}
			catch (Exception ex)
			{
				SessionEcommerce.LogEcommerce(ex, "CtrlPedidosEcommerce_OnPedidoAlterouStatus");
				Configuracoes.MostrarMensagem("Alterar Pedido Ecommerce", "Não foi possível alterar o pedido. Motivo: " + ex.Message, TpMensagem.Erro);
				return;
			}
			finally
			{
				// Hides the overlay that btnMudarSituacaoPedidos_Click may have shown before
				// calling in.
				Configuracoes.OcultarCarregando();
			}
		}

		/// <summary>
		///     Enviar todas as tabs.
		/// </summary>
		public void Show()
		{
			// Selects the radio for the current status, which can itself trigger a query. Novo,
			// Rejeitado and Aceito all open the new-orders tab and are stored as Aceito.
			switch (StatusAtual)
			{
				case StatusPedidoEnum.Rejeitado:
				case StatusPedidoEnum.Novo:
				case StatusPedidoEnum.Aceito:
					rdbNovosPedidos.IsChecked = true;
					StatusAtual = StatusPedidoEnum.Aceito;
					break;
				case StatusPedidoEnum.EmPreparo:
					rdbEmPreparo.IsChecked = true;
					break;
				case StatusPedidoEnum.Entregar:
					rdbEntregar.IsChecked = true;
					break;
				case StatusPedidoEnum.Entregue:
					rdbFinalizado.IsChecked = true;
					break;
				case StatusPedidoEnum.Cancelado:
					rdbCancelados.IsChecked = true;
					break;
			}


			// Redraws from the cached lists at once, then closes any panel left open before the
			// screen is shown.
			Reigstro_Apresentar_PedidosStatus(StatusAtual);
			CtrlFecharSuperior_OnFechar();
			Visibility = Visibility.Visible;
		}

		public void Hide()
		{
			// Subscribers are notified before the control becomes hidden.
			OnFechou?.Invoke();
			Visibility = Visibility.Hidden;
		}

		public delegate void Fechou();

		#region Registro_METODOS E FUNCIONALIDADES

		/// <summary>
		///     Funcão responsável por começaras Threads que consultam novos pedidos caso não esteja ocorrendo uma integração via IOT
		/// </summary>
		public void Registro_Inicar_Funcoes()
		{
			try
			{
				// Blocks the caller until initialisation has ended, so IsEnableIOT and SoundPlayer
				// are set before anything starts.
				while (EcommerceThreadsSession.ThreadInicialEcommerce.IsAlive)
				{
					Thread.Sleep(100);
				}

				// With IoT, pushed messages replace the polling thread; the sound thread below
				// starts in both cases.
				if (IsEnableIOT)
				{
					SessionEcommerce.LogEcommerce("Função iniciadas Registrar IOT");
					Registro_RegistrarLoja_IOT();
				}
				else
				{
					// A thread is created only when none is stored and the loop's own active flag
					// is off, so repeated calls do not start a second poller.
					if (EcommerceThreadsSession.ThreadConsultaPedidosStatus == null
						&& !EcommerceThreadsSession.IsActivceConsultaPedidosStatus)
					{
						EcommerceThreadsSession.ThreadConsultaPedidosStatus = new Thread(delegate ()
						{
							Registro_Func_Thread_Consultar_Pedidos_Status();
						});

						EcommerceThreadsSession.ThreadConsultaPedidosStatus.Name = "ThreadConsultaPedidosStatus";
						EcommerceThreadsSession.ThreadConsultaPedidosStatus.Start();
						SessionEcommerce.LogEcommerce("Função iniciadas ThreadConsultaPedidosStatus");
					}
					else
					{
						SessionEcommerce.LogEcommerce("Função ja em execução ThreadConsultaPedidosStatus");
					}
				}

				// Same guard for the sound loop; IsActiveThreadSom is set by the loop and cleared
				// in its finally block.
				if (EcommerceThreadsSession.ThreadSom == null && !EcommerceThreadsSession.IsActiveThreadSom)
				{
					EcommerceThreadsSession.ThreadSom = new Thread(delegate ()
					{
						Registro_Func_Thread_Executar_Som();
					});

					EcommerceThreadsSession.ThreadSom.Name = "ThreadSom";
					EcommerceThreadsSession.ThreadSom.Start();
					SessionEcommerce.LogEcommerce("Função iniciadas Registro_Func_Thread_Executar_Som");
				}
				else
				{
					SessionEcommerce.LogEcommerce("Função ja em execução Registro_Func_Thread_Executar_Som");
				}
			}
			catch (Exception ex)
			{
				// Start-up failures are only logged, leaving whatever threads did start running.
				SessionEcommerce.LogEcommerce(ex, "Registro_Inicar_Funcoes");
			}
		}



		/// <summary>
		///     Toda vez que chamar todas threas serão canceladas.
		/// </summary>
		public void Registro_Cancelar_Funcoes()
		{
			// Threads are stopped before the IoT receiver is dropped.
			Registro_Cancelar_Threads();
			Registro_Cancelar_IOT();
		}

		private void Registro_Liberar_RadiosButton()
		{
			// Radios are re-enabled after a query, ending the lock set by
			// Registro_Bloquear_RadiosButton.
			if (rdbCancelados != null) rdbCancelados.IsEnabled = true;
			if (rdbEmPreparo != null) rdbEmPreparo.IsEnabled = true;
			if (rdbEntregar != null) rdbEntregar.IsEnabled = true;
			if (rdbFinalizado != null) rdbFinalizado.IsEnabled = true;
			if (rdbNovosPedidos != null) rdbNovosPedidos.IsEnabled = true;
		}

		private void Registro_Bloquear_RadiosButton()
		{
			// Disabled during a query so a tab change cannot start an overlapping query.
			if (rdbCancelados != null) rdbCancelados.IsEnabled = false;
			if (rdbEmPreparo != null) rdbEmPreparo.IsEnabled = false;
			if (rdbEntregar != null) rdbEntregar.IsEnabled = false;
			if (rdbFinalizado != null) rdbFinalizado.IsEnabled = false;
			if (rdbNovosPedidos != null) rdbNovosPedidos.IsEnabled = false;
		}

		/// <summary>
		///     Cancelar todas as trheads a qualquer momento.
		/// </summary>
		public static void Registro_Cancelar_Threads()
		{
			// Abort is requested on each stored thread that exists; any exception is logged and
			// the references below are still cleared.
			try
			{
				if (EcommerceThreadsSession.ThreadConfigEcommerce != null)
					EcommerceThreadsSession.ThreadConfigEcommerce.Abort();

				if (EcommerceThreadsSession.ThreadInicialEcommerce != null)
					EcommerceThreadsSession.ThreadInicialEcommerce.Abort();

				if (EcommerceThreadsSession.ThreadSom != null)
					EcommerceThreadsSession.ThreadSom.Abort();

				if (EcommerceThreadsSession.ThreadConsultaPedidosStatus != null)
					EcommerceThreadsSession.ThreadConsultaPedidosStatus.Abort();
			}
			catch (Exception ex)
			{
				SessionEcommerce.LogEcommerce(ex, "Registro_Cancelar_Threads");
			}

			// The polling and sound loops keep running only while these references are non-null,
			// and the null values let Registro_Inicar_Funcoes create new threads later.
			EcommerceThreadsSession.ThreadSom = null;
			EcommerceThreadsSession.ThreadConsultaPedidosStatus = null;
		}

		/// <summary>
		///     Consultar Novos Pedidos que ainda não foram carregados em aplicação.
		/// </summary>
		private List<IPedidoZenlenex> Registro_Busca_Novos_Pedidos()
		{
			try
			{
				var pedidos = new List<IPedidoZenlenex>();

				// Searches from seven days back to seven days ahead, first for Aceito and then for
				// Novo orders, and joins both results.
				var pedidosAceitos = SessionEcommerce.ECommerce.IntegracaoEcommerce.PedidoService.Registro_BuscarPedido(DateTime.Now.AddDays(-7), DateTime.Now.AddDays(7), StatusPedidoEnum.Aceito);
				pedidos.AddRange(pedidosAceitos);

				var pedidosNovos = SessionEcommerce.ECommerce.IntegracaoEcommerce.PedidoService.Registro_BuscarPedido(DateTime.Now.AddDays(-7), DateTime.Now.AddDays(7), StatusPedidoEnum.Novo);
				pedidos.AddRange(pedidosNovos);


				// The count logged covers only the Novo query.
				SessionEcommerce.LogEcommerce($"Busca de Novos pedidos Relaizado, Encontrados {pedidosNovos?.Count ?? 0}");

				return pedidos;
			}
			catch (Exception ex)
			{
				// Any failure yields an empty list, which callers treat as no new orders.
				SessionEcommerce.LogEcommerce(ex, "Registro_Busca_Novos_Pedidos");
				return new List<IPedidoZenlenex>();
			}
		}

		/// <summary>
		///     Consultar Pedidos com o status selecionado.
		/// </summary>
		/// <param name="status"></param>
		private async Task Registro_Consultar_Pedidos(StatusPedidoEnum status, bool limparTela)
		{
			// Callers do not await this Task. Task.Yield defers the rest to a later dispatcher
			// turn; when called on the UI thread, the server calls after it still run on that
			// thread.
			SessionEcommerce.LogEcommerce("Realizando Consulta de Pedidos " + status);
			await Task.Yield();
			Registro_Bloquear_RadiosButton();
			Configuracoes.MostrarCarregando("Buscando Pedidos", "Realizando a Busca dos Pedidos");
			try
			{
				List<IPedidoZenlenex> pedidos = new List<IPedidoZenlenex>();

				// Search windows differ by tab. Entregue and Cancelado use one day back to two
				// ahead; at 10:00 on day D that is D-1 10:00 to D+2 10:00. EmPreparo, Entregar and
				// Rejeitado use 25 days back to 7 ahead. Novo and Aceito use
				// Registro_Busca_Novos_Pedidos.
				if (status != StatusPedidoEnum.Novo && status != StatusPedidoEnum.Aceito)
				{
					SessionEcommerce.LogEcommerce("Executando Consulta de Pedidos " + status);

					if (status == StatusPedidoEnum.Entregue || status == StatusPedidoEnum.Cancelado)
					{
						pedidos = SessionEcommerce.ECommerce.IntegracaoEcommerce.PedidoService.Registro_BuscarPedido(DateTime.Now.AddDays(-1), DateTime.Now.AddDays(2), status);
					}
					else
					{
						pedidos = SessionEcommerce.ECommerce.IntegracaoEcommerce.PedidoService.Registro_BuscarPedido(DateTime.Now.AddDays(-25), DateTime.Now.AddDays(7), status);
					}

					SessionEcommerce.LogEcommerce("Finalizando Consulta de Pedidos " + status);
				}
				else
				{
					pedidos = Registro_Busca_Novos_Pedidos();
				}

				// The result is merged into the shared lists and then drawn; limparTela false
				// appends at most one row to the existing grid.
				MergeListas(status, pedidos);
				Registro_Carregar_Retorna_Pedidos_Tela(limparTela);
			}
			catch (Exception ex)
			{
				SessionEcommerce.LogEcommerce(ex, "Registro_Consultar_Pedidos");
			}
			finally
			{
				// Runs on both success and failure, hiding the overlay and unlocking the tabs.
				Configuracoes.OcultarCarregando();
				Registro_Liberar_RadiosButton();
			}
		}

		private void Reigstro_Apresentar_PedidosStatus(StatusPedidoEnum status)
		{
			// Skips the redraw while one is already pending from Registro_Gerar_Pedidos_Tela. The
			// status is passed on, but the rows shown always follow StatusAtual.
			if (!GerarPedidoTela)
			{
				Registro_Gerar_Pedidos_Tela(status);
			}
		}

		private void LimparSelecionados()
		{
			// Leaves checkbox mode, forgets every selection and hides the bulk bar; the grid is
			// not rebuilt here.
			MostrarCheckBox = false;
			PedidosSelecionados.Clear();
			GridMudarSituacaoPedidos.Visibility = Visibility.Hidden;
		}

		/// <summary>
		///     Ação responsável por aguardar os pedidos atualizar na function que consulta os pedidos com os status solicitado.
		/// </summary>
		/// <param name="status"></param>
		private async Task Registro_Gerar_Pedidos_Tela(StatusPedidoEnum status, bool limparTela = true)
		{
			// The flag is raised before yielding, so redraw requests made before the deferred draw
			// runs are dropped. Example: two IoT messages arriving in the same dispatcher turn
			// produce one redraw.
			GerarPedidoTela = true;

			await Task.Yield();

			try
			{
				Registro_Carregar_Retorna_Pedidos_Tela(limparTela);
			}
			catch (Exception ex)
			{
				SessionEcommerce.LogEcommerce(ex, "Registro_Gerar_Pedidos_Tela");
			}
			finally
			{
				// Always cleared so later redraw requests are accepted again.
				GerarPedidoTela = false;
			}
		}

		/// <summary>
		/// Salvar Informações integração. 
		/// </summary>
		public void Registro_Salvar_Importacao_Pedido(Guid? idPedido, Guid? idMov, int NNf, int serie)
		{
			// idMov and idPedido are unwrapped with .Value, so a null for either throws before
			// anything is sent.
			var importacao = new SeltaTix.Estrutura.Models.Models.Importacao.DadosImportacao()
			{
				DataImportacao = DateTime.Now,
				VendaId = idMov.Value,
				VendaNota = NNf,
				VendaSerie = serie
			};

			(bool CadastradoComSucesso, string Falha) = SessionEcommerce.ECommerce.IntegracaoEcommerce.PedidoService.Registro_SalvarImportacaoPedido(idPedido.Value, SessionEcommerce.ECommerce.LojaServico.Id.Value, importacao);

			if (!CadastradoComSucesso)
			{
				// A failed save becomes an exception carrying the server's reason, which the
				// import handler then shows.
				throw new Exception("Erro ao Salvar dados de importação - " + Falha);
			}
		}

		private void MergeListas(StatusPedidoEnum statusPesquisa, List<IPedidoZenlenex> pedidosRecebidos)
		{

			// For the status queried, each case removes the received ids from the other lists,
			// drops the cached orders of that status and adds the received ones. Example for Novo:
			// cache [A Novo, B EmPreparo] and received [A Aceito, C Novo] end as [B, A, C].
			switch (statusPesquisa)
			{
				case StatusPedidoEnum.Entregue:

					SessionEcommerce.LogEcommerce("Executando Consulta de Pedidos " + statusPesquisa);

					// The delivered list is rebuilt from the server result, and those ids are
					// removed from the active and cancelled lists.
					var listFinalizadosId = pedidosRecebidos.Select(xr => xr.Id).ToList();

					if (!PedidoAtivos.IsNullOrEmpty() && !pedidosRecebidos.IsNullOrEmpty())
					{
						PedidoAtivos.RemoveAll(x => listFinalizadosId.Exists(s => s.Value == x.Id));
					}

					if (!PedidosCancelados.IsNullOrEmpty())
					{
						PedidosCancelados.RemoveAll(x => listFinalizadosId.Exists(s => s.Value == x.Id));
					}

					if (!PedidosFinalizados.IsNullOrEmpty())
					{
						// Every cached Entregue order is dropped, even ones absent from this
						// result, because the result replaces them.
						PedidosFinalizados.RemoveAll(x => x.TpStatusPedido.Value == statusPesquisa);
					}

					PedidosFinalizados.AddRange(pedidosRecebidos);

					SessionEcommerce.LogEcommerce("Finalizando Consulta de Pedidos " + statusPesquisa);
					break;


				case StatusPedidoEnum.Cancelado:

					SessionEcommerce.LogEcommerce("Executando Consulta de Pedidos " + statusPesquisa);
					// Mirror of the Entregue case for the cancelled list.
					var listCanceladosId = pedidosRecebidos.Select(xr => xr.Id).ToList();

					if (!PedidoAtivos.IsNullOrEmpty() && !pedidosRecebidos.IsNullOrEmpty())
					{
						PedidoAtivos.RemoveAll(x => listCanceladosId.Exists(s => s.Value == x.Id));
					}

					if (PedidosFinalizados.Count > 0)
					{
						PedidosFinalizados.RemoveAll(x => listCanceladosId.Exists(s => s.Value == x.Id));
					}

					if (!PedidosCancelados.IsNullOrEmpty())
					{
						PedidosCancelados.RemoveAll(x => x.TpStatusPedido.Value == statusPesquisa);
					}

					PedidosCancelados.AddRange(pedidosRecebidos);

					SessionEcommerce.LogEcommerce("Finalizando Consulta de Pedidos " + statusPesquisa);
					break;


				case StatusPedidoEnum.EmPreparo:
				case StatusPedidoEnum.Entregar:
				case StatusPedidoEnum.Rejeitado:
					SessionEcommerce.LogEcommerce("Executando Consulta de Pedidos " + statusPesquisa);
					// EmPreparo, Entregar and Rejeitado all live in the active list, so only
					// entries of the queried status there are replaced.
					var listId = pedidosRecebidos.Select(xr => xr.Id).ToList();

					if (!PedidoAtivos.IsNullOrEmpty() && !pedidosRecebidos.IsNullOrEmpty())
					{
						PedidoAtivos.RemoveAll(x => listId.Exists(s => s.Value == x.Id));
					}

					if (!PedidoAtivos.IsNullOrEmpty())
					{
						PedidoAtivos.RemoveAll(x => x.TpStatusPedido.Value == statusPesquisa);
					}

					if (!pedidosRecebidos.IsNullOrEmpty())
					{
						PedidoAtivos.AddRange(pedidosRecebidos);
					}

					SessionEcommerce.LogEcommerce("Finalizando Consulta de Pedidos " + statusPesquisa);
					break;


				case StatusPedidoEnum.Novo:
				case StatusPedidoEnum.Aceito:
					SessionEcommerce.LogEcommerce("Executando Consulta de Pedidos " + statusPesquisa);
					// Novo and Aceito are fetched together, so both are dropped from the active
					// list before the fresh result is added.
					var listAbertosId = pedidosRecebidos.Select(xr => xr.Id).ToList();

					if (!PedidoAtivos.IsNullOrEmpty() && !pedidosRecebidos.IsNullOrEmpty())
					{
						PedidoAtivos.RemoveAll(x => listAbertosId.Exists(s => s.Value == x.Id));
					}

					if (!PedidoAtivos.IsNullOrEmpty())
					{
						PedidoAtivos.RemoveAll(x => x.TpStatusPedido.Value == StatusPedidoEnum.Novo);
						PedidoAtivos.RemoveAll(x => x.TpStatusPedido.Value == StatusPedidoEnum.Aceito);
					}

					if (!pedidosRecebidos.IsNullOrEmpty())
					{
						PedidoAtivos.AddRange(pedidosRecebidos);
					}

					SessionEcommerce.LogEcommerce("Finalizando Consulta de Pedidos " + statusPesquisa);
					break;
			}
		}

		/// <summary>
		///     Encerrar Conexão caso esteja usando o iot
		/// </summary>
		public void Registro_Cancelar_IOT()
		{
			// Only the static reference is cleared; no call is made on the receiver itself.
			IotService = null;
		}

		/// <summary>
		///     Registrar Iot caso desejar integrar usando o Zenlenex Iot.
		/// </summary>
		public void Registro_RegistrarLoja_IOT()
		{
			// The terminal id identifies this receiver. Both handlers are attached before
			// Registro_Inicializar, so no early message is missed.
			IotService = new IOTReciever(IdTerminal.ToString(), string.Empty, string.Empty);
			IotService.OnRegistroMsgNaoSerializadaRecebida += Iot_OnRegistroMsgNaoSerializadaRecebida;
			IotService.OnRegistroMsgRecebida += Iot_OnRegistroMsgRecebida;
			IotService.Registro_Inicializar();
		}

		private void Iot_OnRegistroMsgNaoSerializadaRecebida(string mensagem)
		{
			try
			{
				// Raw messages are parsed as JSON with Newtonsoft.Json. Status changes apply to
				// the first listed order id only.
				var data = JsonConvert.DeserializeObject<IOTPedidosMensagem>(mensagem);

				var xIdPedido = data.Pedidos.FirstOrDefault().ToGuid();

				switch (data.TpStatus)
				{
					case StatusPedidoEnum.Rejeitado:
					case StatusPedidoEnum.Novo:
					case StatusPedidoEnum.Aceito:

						// New orders are fetched by all listed ids and appended to the active list
						// without checking for ids already there.
						var pedidoIds = data.Pedidos.Select(x => x.ToGuid()).ToList();

						var pedidosEncontrados = SessionEcommerce.ECommerce.IntegracaoEcommerce.PedidoService.Registro_BuscarPedidos(pedidoIds);

						PedidoAtivos.AddRange(pedidosEncontrados);

						Registro_Func_Thread_Executar_Som();

						break;
					case StatusPedidoEnum.EmPreparo:
					case StatusPedidoEnum.Entregar:
						// Status changes only touch orders already cached; unknown ids are
						// ignored.
						if (PedidoAtivos.Any(x => x.Id == xIdPedido))
						{
							PedidoAtivos.FirstOrDefault(x => x.Id == xIdPedido).TpStatusPedido = data.TpStatus;
						}

						break;
					case StatusPedidoEnum.Entregue:

						// Entregue and Cancelado move the cached order out of the active list into
						// the delivered or cancelled list.
						if (PedidoAtivos.Any(x => x.Id == xIdPedido))
						{
							var itemRm = PedidoAtivos.FirstOrDefault(x => x.Id == xIdPedido);
							PedidoAtivos.Remove(itemRm);
							PedidosFinalizados.Add(itemRm);
						}

						break;
					case StatusPedidoEnum.Cancelado:

						if (PedidoAtivos.Any(x => x.Id == xIdPedido))
						{
							var itemRm = PedidoAtivos.FirstOrDefault(x => x.Id == xIdPedido);
							PedidoAtivos.Remove(itemRm);
							PedidosCancelados.Add(itemRm);
						}

						break;
				}

				// Redraws the current tab once after any message type.
				Reigstro_Apresentar_PedidosStatus(StatusAtual);
			}
			catch (Exception ex)
			{
				SessionEcommerce.LogEcommerce(ex, "Iot_OnRegistroMsgNaoSerializadaRecebida");
			}
		}

		private void Iot_OnRegistroMsgRecebida(IOTMensagem mensagem)
		{
			try
			{
				// New-order messages fetch and append the orders. Every other type, cancellation
				// included, is read as a status change for the first listed id.
				switch (mensagem.Tipo)
				{
					case IOTMensagem.TpMensagem.INTEGRACAO_PEDIDO_NOVOPEDIDO:
						var data = JsonConvert.DeserializeObject<IOTPedidosMensagem>(mensagem.Conteudo);

						var pedidoIds = data.Pedidos.Select(x => x.ToGuid()).ToList();

						var pedidosEncontrados = SessionEcommerce.ECommerce.IntegracaoEcommerce.PedidoService.Registro_BuscarPedidos(pedidoIds);

						PedidoAtivos.AddRange(pedidosEncontrados);

						Registro_Func_Thread_Executar_Som();

						break;
					case IOTMensagem.TpMensagem.INTEGRACAO_PEDIDO_CANCELAMENTOPEDIDO:
					default:

						var dataObj = JsonConvert.DeserializeObject<IOTPedidosMensagem>(mensagem.Conteudo);

						var xIdPedido = dataObj.Pedidos.FirstOrDefault().ToGuid();

						switch (dataObj.TpStatus)
						{
							// From Rejeitado through Entregar, the order stays in the active list
							// and only its status changes.
							case StatusPedidoEnum.Rejeitado:
							case StatusPedidoEnum.Novo:
							case StatusPedidoEnum.Aceito:
							case StatusPedidoEnum.EmPreparo:
							case StatusPedidoEnum.Entregar:
							{
								if (PedidoAtivos.Any(x => x.Id == xIdPedido))
								{
									PedidoAtivos.FirstOrDefault(x => x.Id == xIdPedido).TpStatusPedido = dataObj.TpStatus;
								}
								break;
							}
							case StatusPedidoEnum.Entregue:
							{
								if (PedidoAtivos.Any(x => x.Id == xIdPedido))
								{
									var itemRm = PedidoAtivos.FirstOrDefault(x => x.Id == xIdPedido);
									PedidoAtivos.Remove(itemRm);
									PedidosFinalizados.Add(itemRm);
								}
								break;
							}
							case StatusPedidoEnum.Cancelado:
							{
								if (PedidoAtivos.Any(x => x.Id == xIdPedido))
								{
									var itemRm = PedidoAtivos.FirstOrDefault(x => x.Id == xIdPedido);
									PedidoAtivos.Remove(itemRm);
									PedidosCancelados.Add(itemRm);
								}
								break;
							}

						}
						break;
				}

				Reigstro_Apresentar_PedidosStatus(StatusAtual);
			}
			catch (Exception ex)
			{
				SessionEcommerce.LogEcommerce(ex, "Iot_OnRegistroMsgRecebida");
			}
		}

		/// <summary>
		///     Função responsável por executar som quando existir pedidos não aceitos
		/// </summary>
		public void Registro_Func_Thread_Executar_Som()
		{
			try
			{
				// Counts down ticks between OnPedidosEmAberto notifications. From 0 the event
				// fires, the counter is set to 8 and drops to 7, so with open orders the bell
				// rings every tick and the event fires on ticks 1, 9, 17 and so on. After an idle
				// tick the counter is 9, so the event fires as soon as orders reappear.
				int somHoraAgora = 0;

				// The loop ends once Registro_Cancelar_Threads sets ThreadSom to null.
				while (EcommerceThreadsSession.ThreadSom != null)
				{
					try
					{
						EcommerceThreadsSession.IsActiveThreadSom = true;
						if (PedidoAtivos != null && PedidoAtivos.Any(x => x.TpStatusPedido == StatusPedidoEnum.Novo || x.TpStatusPedido == StatusPedidoEnum.Aceito))
						{
							// SoundPlayer is reloaded and played on the UI thread each tick while
							// a Novo or Aceito order is cached.
							Dispatcher.BeginInvoke((Action) (() =>
							{
								SoundPlayer.Load();
								SoundPlayer.Play();
							}));

							if (somHoraAgora <= 0 || somHoraAgora == 9)
							{
								somHoraAgora = 8;

								// The list is copied on this thread before dispatching, so the
								// handler gets a stable snapshot.
								var xPedidosEmAberto = PedidoAtivos.Where(x => x.TpStatusPedido == StatusPedidoEnum.Novo || x.TpStatusPedido == StatusPedidoEnum.Aceito)
									.ToList();

								Dispatcher.BeginInvoke((Action) (() =>
								{
									var numPedidos = 0;

									if (!xPedidosEmAberto.IsNullOrEmpty())
									{
										// Counts distinct ids. Example: three entries carrying two
										// ids give 2.
										numPedidos = xPedidosEmAberto.GroupBy(z => z.Id).Select(z => z.Key).Count();
									}

									OnPedidosEmAberto?.Invoke(numPedidos, xPedidosEmAberto);
								}));
							}

							somHoraAgora--;
						}
						else
						{
							Dispatcher.BeginInvoke((Action) (() =>
							{
								// With no open orders, subscribers are told 0 and get a null list.
								OnPedidosEmAberto?.Invoke(0, null);
							}));

							somHoraAgora = 9;
						}
					}
					catch (Exception ex)
					{
						SessionEcommerce.LogEcommerce(ex, "ExecutarSomExebicacao");
					}

					// Errors inside one tick are logged, and the loop still sleeps and tries
					// again.
					Thread.Sleep(ControllerEcommerceThreads.TimeThreadSom);
				}
			}
			catch (Exception ex)
			{
				SessionEcommerce.LogEcommerce(ex, "Registro_Func_Thread_Executar_Som");
			}
			finally
			{
				// Clearing the flag lets Registro_Inicar_Funcoes start a new sound thread.
				EcommerceThreadsSession.IsActiveThreadSom = false;
			}
		}

		/// <summary>
		///     Consultar Novos Pedidos sem estar consultado pelos mesmo status
		/// </summary>
		public void Registro_Consultar_Novos_Pedidos()
		{
            // The server query runs on the calling thread, which is the polling thread; only the
            // list changes below go to the UI thread.
            var xRetPedidos = Registro_Busca_Novos_Pedidos();

			// Dispatcher.Invoke waits for the changes, so the shared lists are updated before the
			// caller continues.
			Dispatcher.Invoke((Action)(() =>
			{
			// Cached Novo and Aceito orders are dropped first, because the fetched result replaces
			// them.
			PedidoAtivos.RemoveAll(x => x.TpStatusPedido == StatusPedidoEnum.Novo || x.TpStatusPedido == StatusPedidoEnum.Aceito);

			if (!xRetPedidos.IsNullOrEmpty())
			{
				// Also drops any cached order whose application code appears among the fetched
				// codes and whose reference appears among the fetched references. The two are
				// checked as separate lists, not as pairs.
				PedidoAtivos.RemoveAll(x => xRetPedidos.Select(z => z.CodigoAplicacao).ToList().Contains(x.CodigoAplicacao) && xRetPedidos.Select(z => z.CodigoReferecia).ToList().Contains(x.CodigoReferecia));
			}

			if (xRetPedidos.Count > 0)
			{
				var lstNaoImportados = new List<IPedidoZenlenex>();

				// With no active and no cancelled orders cached, every fetched order is taken.
				if (lstNaoImportados.Count == 0 && PedidosCancelados.Count == 0 && PedidoAtivos.Count == 0)
				{
					lstNaoImportados.AddRange(xRetPedidos);
				}
				else
				{
					if (PedidoAtivos != null && PedidoAtivos.Count > 0)
					{
						lstNaoImportados = xRetPedidos.Where(x => !PedidoAtivos.Select(xx => xx.Id).Contains(x.Id)).ToList();
					}

					if (PedidoAtivos != null && PedidosFinalizados.Count > 0)
					{
						lstNaoImportados = xRetPedidos.Where(x => !PedidosFinalizados.Select(xx => xx.Id).Contains(x.Id)).ToList();
					}

					if (PedidoAtivos != null && PedidosCancelados.Count > 0)
					{
						lstNaoImportados = xRetPedidos.Where(x => !PedidosCancelados.Select(xx => xx.Id).Contains(x.Id)).ToList();
					}
				}

				if (lstNaoImportados != null && lstNaoImportados.Count() > 0)
				{
					// The orders selected above are appended to the active list.
					PedidoAtivos.AddRange(lstNaoImportados);
				}
			}
			}));

			// The new-orders tab is redrawn asynchronously only while it is the one shown.
			if (StatusAtual == StatusPedidoEnum.Aceito || StatusAtual == StatusPedidoEnum.Novo)
			{
                Dispatcher.BeginInvoke((Action)(() =>
                {
					Reigstro_Apresentar_PedidosStatus(StatusPedidoEnum.Aceito);
                }));
			}
		}

		/// <summary>
		///     Consultar novamente os pedidos com o status atual.
		/// </summary>
		public void Registro_Func_Thread_Consultar_Pedidos_Status()
		{
			try
			{
				// Polls until Registro_Cancelar_Threads clears ThreadConsultaPedidosStatus.
				while (EcommerceThreadsSession.ThreadConsultaPedidosStatus != null)
				{
					try
					{
						EcommerceThreadsSession.IsActivceConsultaPedidosStatus = true;
						// New orders are refreshed on every tick, whatever tab is shown, so the
						// sound loop and badge stay current.
						Registro_Consultar_Novos_Pedidos();

						if (StatusAtual != StatusPedidoEnum.Novo && StatusAtual != StatusPedidoEnum.Aceito)
						{
							// Other tabs are requeried on the UI thread with limparTela false, so
							// the existing rows stay and at most one row is appended.
							Dispatcher.BeginInvoke((Action) (() =>
							{
								Registro_Consultar_Pedidos(StatusAtual, false);
							}));
						}
						else if (StatusAtual == StatusPedidoEnum.Novo || StatusAtual == StatusPedidoEnum.Aceito)
						{
                            Dispatcher.BeginInvoke((Action) (() =>
							{
								Reigstro_Apresentar_PedidosStatus(StatusPedidoEnum.Aceito);
							}));
						}
					}
					catch (Exception ex)
					{
						SessionEcommerce.LogEcommerce(ex, "Consultar_Pedidos_Status");
					}

					// An error in one tick is logged, and polling continues after the configured
					// interval.
					Thread.Sleep(ControllerEcommerceThreads.TimeThreadConsultaPedido);
				}
			}
			catch (Exception ex)
			{
				SessionEcommerce.LogEcommerce(ex, "Registro_Func_Thread_Consultar_Pedidos_Status");
			}
			finally
			{
				// Clearing the flag lets Registro_Inicar_Funcoes start a new poller.
				EcommerceThreadsSession.IsActivceConsultaPedidosStatus = false;
			}
		}

		#endregion

		#region Buttons de eventos do Radio Button

		private void rdbEntregar_Checked(object sender, RoutedEventArgs e)
		{
			// Ignores the event until the e-commerce session exists, as when the radio is first
			// checked while loading.
			if (SessionEcommerce.ECommerce == null) return;

			if (SessionEcommerce.ECommerce.IntegracaoEcommerce != null)
			{
				// With IoT, the cached lists are already current, so the tab is only redrawn.
				if (IsEnableIOT)
				{
					StatusAtual = StatusPedidoEnum.Entregar;
					Reigstro_Apresentar_PedidosStatus(StatusPedidoEnum.Entregar);
				}
				else
				{
					// Re-checking the current tab does nothing. Otherwise the query counter is
					// reset and the tab is queried and redrawn from scratch.
					if (StatusAtual == StatusPedidoEnum.Entregar) return;

					EcommerceThreadsSession.CountConsultaPedidoStatus = 0;

					StatusAtual = StatusPedidoEnum.Entregar;
					Registro_Consultar_Pedidos(StatusPedidoEnum.Entregar, true);
				}
			}
		}

		#endregion

		private void btnVoltarTela_Click(object sender, RoutedEventArgs e)
		{
			// Does the same as Hide: notifies subscribers, then hides the control.
			OnFechou?.Invoke();
			Visibility = Visibility.Hidden;
		}

		private void rdbEmPreparo_Checked(object sender, RoutedEventArgs e)
		{
			// Same flow as the other tab handlers, for EmPreparo.
			if (SessionEcommerce.ECommerce == null) return;

			if (SessionEcommerce.ECommerce.IntegracaoEcommerce != null)
			{
				if (IsEnableIOT)
				{
					StatusAtual = StatusPedidoEnum.EmPreparo;
					Reigstro_Apresentar_PedidosStatus(StatusPedidoEnum.EmPreparo);
				}
				else
				{
					if (StatusAtual == StatusPedidoEnum.EmPreparo) return;

					EcommerceThreadsSession.CountConsultaPedidoStatus = 0;

					StatusAtual = StatusPedidoEnum.EmPreparo;
					Registro_Consultar_Pedidos(StatusPedidoEnum.EmPreparo, true);

				}
			}
		}

		private void rdbFinalizado_Checked(object sender, RoutedEventArgs e)
		{
			// Same flow for the delivered tab, stored as Entregue.
			if (SessionEcommerce.ECommerce == null) return;

			if (SessionEcommerce.ECommerce.IntegracaoEcommerce != null)
			{
				if (IsEnableIOT)
				{
					StatusAtual = StatusPedidoEnum.Entregue;
					Reigstro_Apresentar_PedidosStatus(StatusPedidoEnum.Entregue);
				}
				else
				{
					if (StatusAtual == StatusPedidoEnum.Entregue) return;

					EcommerceThreadsSession.CountConsultaPedidoStatus = 0;
					StatusAtual = StatusPedidoEnum.Entregue;

					Registro_Consultar_Pedidos(StatusPedidoEnum.Entregue, true);
				}
			}
		}

		private void rdbCancelados_Checked(object sender, RoutedEventArgs e)
		{
			// Same flow for the cancelled tab.
			if (SessionEcommerce.ECommerce == null) return;

			if (SessionEcommerce.ECommerce.IntegracaoEcommerce != null)
			{
				if (IsEnableIOT)
				{
					StatusAtual = StatusPedidoEnum.Cancelado;
					Reigstro_Apresentar_PedidosStatus(StatusPedidoEnum.Cancelado);
				}
				else
				{
					if (StatusAtual == StatusPedidoEnum.Cancelado) return;

					EcommerceThreadsSession.CountConsultaPedidoStatus = 0;
					StatusAtual = StatusPedidoEnum.Cancelado;
					Registro_Consultar_Pedidos(StatusPedidoEnum.Cancelado, true);
				}
			}
		}

		private void rdbNovosPedidos_Checked(object sender, RoutedEventArgs e)
		{
			// The new-orders tab always uses Aceito, which also covers Novo orders.
			if (SessionEcommerce.ECommerce == null) return;

			if (SessionEcommerce.ECommerce.IntegracaoEcommerce != null)
			{
				if (IsEnableIOT)
				{
					StatusAtual = StatusPedidoEnum.Aceito;
					Reigstro_Apresentar_PedidosStatus(StatusPedidoEnum.Aceito);
				}
				else
				{
					if (StatusAtual == StatusPedidoEnum.Aceito) return;

					EcommerceThreadsSession.CountConsultaPedidoStatus = 0;
					StatusAtual = StatusPedidoEnum.Aceito;

					Registro_Consultar_Pedidos(StatusPedidoEnum.Aceito, true);
				}
			}
		}

		#region Método de geração de Pedidos na Tela

		private void ScrollPedidos_ScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			// Appends one row when a scroll lands within 100 pixels of the bottom. Example: offset
			// 500, viewport 400 and extent 980 give 1000, which is at least 980, so a row loads.
			if (e.VerticalChange != 0 && (e.VerticalOffset + e.ViewportHeight) + 100 >= e.ExtentHeight)
			{
				CarregarDadosGrid();
			}
		}

		private void CarregarDadosGrid()
		{
			// Picks the cached list for the current tab, applies the search text and panel
			// filters, removes duplicates and either draws the first page or appends one row.
			List<IPedidoZenlenex> pedidosTela = new List<IPedidoZenlenex>();

			// The new-orders tab shows Novo, Aceito and Rejeitado from the active list.
			if (StatusAtual == StatusPedidoEnum.Novo || StatusAtual == StatusPedidoEnum.Aceito || StatusAtual == StatusPedidoEnum.Rejeitado)
			{
				if (!string.IsNullOrWhiteSpace(txtPesquisa.Text))
				{
					// FiltrarVenda applies the status filter itself together with the text match.
					pedidosTela = FiltrarVenda(PedidoAtivos, StatusPedidoEnum.Novo, StatusPedidoEnum.Aceito, StatusPedidoEnum.Rejeitado);
				}
				else
				{
					pedidosTela = PedidoAtivos.Where(z => z.TpStatusPedido == StatusPedidoEnum.Novo
					|| z.TpStatusPedido == StatusPedidoEnum.Aceito
					|| z.TpStatusPedido == StatusPedidoEnum.Rejeitado).ToList();
				}
			}
			else if (StatusAtual == StatusPedidoEnum.Cancelado)
			{
				if (!string.IsNullOrWhiteSpace(txtPesquisa.Text))
				{
					pedidosTela = FiltrarVenda(PedidosCancelados, StatusPedidoEnum.Cancelado);
				}
				else
				{
					pedidosTela = PedidosCancelados.Where(z => z.TpStatusPedido == StatusPedidoEnum.Cancelado).ToList();
				}
				// The cancelled and delivered tabs hide the checkbox toggle as well as the bulk
				// bar.
				Registro_OcultarBotoesStatusPedidosSelecionados(true);
			}
			else if (StatusAtual == StatusPedidoEnum.EmPreparo)
			{
				if (!string.IsNullOrWhiteSpace(txtPesquisa.Text))
				{
					pedidosTela = FiltrarVenda(PedidoAtivos, StatusPedidoEnum.EmPreparo);
				}
				else
				{
					pedidosTela = PedidoAtivos.Where(z => z.TpStatusPedido == StatusPedidoEnum.EmPreparo).ToList();
				}
			}
			else if (StatusAtual == StatusPedidoEnum.Entregue)
			{
				if (!string.IsNullOrWhiteSpace(txtPesquisa.Text))
				{
					pedidosTela = FiltrarVenda(PedidosFinalizados, StatusPedidoEnum.Entregue);
				}
				else
				{
					pedidosTela = PedidosFinalizados.Where(z => z.TpStatusPedido == StatusPedidoEnum.Entregue).ToList();
				}
				Registro_OcultarBotoesStatusPedidosSelecionados(true);
			}
			else if (StatusAtual == StatusPedidoEnum.Entregar)
			{
				if (!string.IsNullOrWhiteSpace(txtPesquisa.Text))
				{
					pedidosTela = FiltrarVenda(PedidoAtivos, StatusPedidoEnum.Entregar);
				}
				else
				{
					pedidosTela = PedidoAtivos.Where(z => z.TpStatusPedido == StatusPedidoEnum.Entregar).ToList();
				}
			}

			// The date range and import filters from the filter panel apply on every tab.
			pedidosTela = FiltrarPedidos(pedidosTela);

			// With nothing to show, the grid is cleared and the empty message drawn.
			if (pedidosTela.IsNullOrEmpty())
			{
				CarregarGridVazia(true);
				return;
			}

			var pedidosOrdenados = new List<IPedidoZenlenex>();
			// Groups by reference plus application code, keeping one row per external order.
			var pedidosAgrupados =
				pedidosTela
					.GroupBy(x => new { x.CodigoReferecia, x.CodigoAplicacao })
					.Select(x => x.Key)
					.ToList();

			if (pedidosTela.Count > 0)
			{
				foreach (var agrupado in pedidosAgrupados)
				{
					try
					{
						// Keeps the copy with the earliest DUpdate. Example: two copies of one
						// reference updated at 10:00 and 10:05 keep the 10:00 copy.
						pedidosOrdenados.Add(pedidosTela.Where(x => x.CodigoReferecia == agrupado.CodigoReferecia && x.CodigoAplicacao == agrupado.CodigoAplicacao).OrderBy(x => x.DUpdate).FirstOrDefault());
					}
					catch (Exception ex)
					{
						SessionEcommerce.LogEcommerce(ex, "Retorna_Pedidos_Tela");
					}
				}
			}

			// When rows already exist, this is a scroll-driven append of exactly one row, taken
			// from the deduplicated pedidosOrdenados by position (row count + 1), as the first
			// page is. Example: 5 rows on screen and 8 orders add the 6th order. If there
			// are fewer orders than rows + 1, nothing is added.
			if (grdPedidos.RowDefinitions.Count > 0)
			{
				if ((grdPedidos.RowDefinitions.Count + 1) <= pedidosOrdenados.Count)
				{
					var x = pedidosOrdenados.Take(grdPedidos.RowDefinitions.Count + 1).LastOrDefault();
					Registro_GerarNovoFilhoGrid(x);
				}
			}
			else
			{
				// The first page draws at most _paginacao (20) orders.
				pedidosTela = pedidosOrdenados.Take(_paginacao).ToList();

				foreach (var xPedido in pedidosTela)
				{
					Registro_GerarNovoFilhoGrid(xPedido);
				}
			}
		}

		private List<IPedidoZenlenex> FiltrarPedidos(List<IPedidoZenlenex> pedidos)
		{
			// Text that does not parse gives null, and a null bound is skipped below.
			var dataInicial = ctrlFiltrarPedidos.TxtDataInicial.Text.ToDateNullable();
			var dataFinal = ctrlFiltrarPedidos.txtDataFinal.Text.ToDateNullable();
			var mostraImportados = ctrlFiltrarPedidos.rdbMostraImportados.IsChecked.ToBoolean();

			// Equal dates with the same zero time are widened to the whole day. Example: both
			// bounds at midnight of one day give an end of 23:59:59 that day.
			if (dataInicial.HasValue && dataFinal.HasValue && dataInicial.Value.Date == dataFinal.Value.Date)
			{
				// Mesma data inicial e final sem horário: considera o dia inteiro.
				var horaFinal = dataFinal.Value.TimeOfDay;
				var horaInicio = dataInicial.Value.TimeOfDay;

				if ((horaFinal == TimeSpan.Zero || horaFinal.TotalSeconds < 1) && (horaFinal == horaInicio))
				{
					dataFinal = dataFinal.Value.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
				}
			}

			// Both bounds are inclusive on DataCriacao.
			if (dataInicial.HasValue)
			{
				pedidos = pedidos.Where(x => x.DataCriacao >= dataInicial).ToList();
			}

			if (dataFinal.HasValue)
			{
				pedidos = pedidos.Where(x => x.DataCriacao <= dataFinal).ToList();
			}

			// Imported orders, those with DadosImportacao set, are hidden unless the panel option
			// to show them is checked.
			if (!mostraImportados)
			{
				pedidos = pedidos.Where(x => x.DadosImportacao == null).ToList();
			}

			return pedidos;
		}

		/// <summary>
		///     Adicionar Fulho no grid quando existir pedidos
		/// </summary>
		private void Registro_GerarNovoFilhoGrid(IPedidoZenlenex pedido)
		{
			// A null comes from an empty group pick or a failed build, and adds no row.
			if (pedido == null) return;

			var xPedidoBtn = Registro_MontarPedido(pedido);

			if (xPedidoBtn != null)
			{
				var rowDefinition = new RowDefinition();
				// Each order takes a new grid row, so the row count equals the number of rows
				// drawn, which CarregarDadosGrid relies on.
				grdPedidos.RowDefinitions.Add(rowDefinition);
				grdPedidos.Children.Add(xPedidoBtn);
				// grdPedidos.Tag ends up holding the last added row, which Enter opens.
				grdPedidos.Tag = xPedidoBtn;

				Grid.SetRow(xPedidoBtn, grdPedidos.RowDefinitions.Count - 1);
				Grid.SetColumn(xPedidoBtn, 0);
			}
		}

		#region Visualizar Pedidos

		private void btnVisualizarPedido_Click(object sender, RoutedEventArgs e)
		{
			// Gets the order from the first child of the row grid: Registro_MontarPedido adds the
			// tagged TextBlock first. The empty-message row has an untagged TextBlock there, so it
			// yields null and nothing opens.
			var pedido = ((TextBlock) ((Grid) ((Button) sender).Content).Children[0]).Tag as IPedidoZenlenex;

			if (pedido == null) return;

			// Setting Tag marks the detail control as open, so ManipulaTeclaForm stops treating
			// keys as list navigation.
			Tag = ctrlPedidosEcommerce;
			ctrlPedidosEcommerce.Show(pedido);
		}

		#endregion

		#region Limpar Pedidos

		private void Registro_Limpar_Grid_Pedidos()
		{
			try
			{
				// Children and row definitions are both cleared, so the next load starts at row 0
				// and draws a full first page.
				if (grdPedidos != null && grdPedidos.Children != null)
					grdPedidos.Children.Clear();

				if (!grdPedidos.RowDefinitions.IsNullOrEmpty())
					grdPedidos.RowDefinitions.Clear();
			}
			catch (Exception ex)
			{
				SessionEcommerce.LogEcommerce(ex, "Registro_Limpar_Grid_Pedidos");
			}
		}

		#endregion

		#region Retorna Pedidos Sem Resultado

		private Button Registro_RetornarBotaoSemPedidos()
		{
			try
			{
				// Styled like an order row but without a click handler, so clicking the message
				// does nothing.
				var itemBtn = new Button()
				{
					Focusable = false,
					Tag = grdPedidos,
					Padding = new Thickness(0),
					Template = (ControlTemplate) FindResource("BotaoPadrao"),
					OverridesDefaultStyle = true,
					BorderBrush = (Brush) new BrushConverter().ConvertFrom("#00FFFFFF"),
					BorderThickness = new Thickness(0),
					Margin = new Thickness(0, 0, 4, 4),
					Cursor = Cursors.Hand,
					Height = 60,
					HorizontalContentAlignment = HorizontalAlignment.Stretch,
					VerticalContentAlignment = VerticalAlignment.Stretch,
				};

				// Five columns, with the message centred in the star column across both rows.
				var grid = new Grid();
				grid.Margin = new Thickness(-1);

				var row = new RowDefinition();
				row.Height = new GridLength(1, GridUnitType.Star);
				grid.RowDefinitions.Add(row);

				var row1 = new RowDefinition();
				row1.Height = new GridLength(1, GridUnitType.Star);
				grid.RowDefinitions.Add(row1);

				var cArea = new ColumnDefinition()
				{
					MinWidth = 120,
					Width = GridLength.Auto
				};

				var cNCliente = new ColumnDefinition()
				{
					MinWidth = 140,
					Width = GridLength.Auto
				};

				var cCliente = new ColumnDefinition()
				{
					Width = new GridLength(1, GridUnitType.Star)
				};

				var cValor = new ColumnDefinition()
				{
					MinWidth = 80,
					Width = GridLength.Auto
				};

				var cSituacao = new ColumnDefinition()
				{
					MinWidth = 200,
					Width = GridLength.Auto
				};

				grid.ColumnDefinitions.Add(cArea);
				grid.ColumnDefinitions.Add(cNCliente);
				grid.ColumnDefinitions.Add(cCliente);
				grid.ColumnDefinitions.Add(cValor);
				grid.ColumnDefinitions.Add(cSituacao);

				var itemTxtMsg = new TextBlock();
				itemTxtMsg.Text = "Nenhum pedido encontrado na situação selecionada.";
				itemTxtMsg.FontSize = 19;
				itemTxtMsg.Foreground = (Brush) FindResource("Terciaria_ForeColor");
				itemTxtMsg.TextWrapping = TextWrapping.NoWrap;
				itemTxtMsg.TextTrimming = TextTrimming.CharacterEllipsis;
				itemTxtMsg.VerticalAlignment = VerticalAlignment.Center;
				itemTxtMsg.HorizontalAlignment = HorizontalAlignment.Center;

				grid.Children.Add(itemTxtMsg);

				itemBtn.Background = (SolidColorBrush) FindResource("Terciaria_Background");

				Grid.SetRow(itemTxtMsg, 0);
				Grid.SetRowSpan(itemTxtMsg, 2);
				Grid.SetColumn(itemTxtMsg, 2);

				itemBtn.Content = grid;
				return itemBtn;
			}
			catch (Exception ex)
			{
				SessionEcommerce.LogEcommerce(ex, "Registro_RetornarBotaoSemPedidos");
				// A failed resource lookup is logged and gives null.
				return null;
			}
		}

		#endregion

		#region Montar Pedidos

		private Button Registro_MontarPedido(IPedidoZenlenex pedido)
		{
			try
			{
				// Builds one order row as a button holding a two-row grid.
				var itemBtn = new Button();
				itemBtn.Focusable = false;
				itemBtn.Tag = grdPedidos;
				itemBtn.Padding = new Thickness(0);
				itemBtn.Template = (ControlTemplate) FindResource("BotaoPadrao");
				itemBtn.OverridesDefaultStyle = true;
				itemBtn.BorderBrush = (Brush) new BrushConverter().ConvertFrom("#00FFFFFF");
				itemBtn.BorderThickness = new Thickness(0);
				itemBtn.Margin = new Thickness(0, 0, 4, 4);
				itemBtn.Cursor = Cursors.Hand;
				itemBtn.Height = 60;
				itemBtn.HorizontalContentAlignment = HorizontalAlignment.Stretch;
				itemBtn.VerticalContentAlignment = VerticalAlignment.Stretch;

				var grid = new Grid();
				grid.Margin = new Thickness(-1);

				var row = new RowDefinition();
				row.Height = new GridLength(1, GridUnitType.Star);
				grid.RowDefinitions.Add(row);

				var row1 = new RowDefinition();
				row1.Height = new GridLength(1, GridUnitType.Star);
				grid.RowDefinitions.Add(row1);

				var cArea = new ColumnDefinition()
				{
					MinWidth = 100,
					Width = GridLength.Auto
				};

				var cArea2 = new ColumnDefinition()
				{
					Width = GridLength.Auto,
					MaxWidth = 200
				};

				var cNCliente = new ColumnDefinition()
				{
					Width = new GridLength(1, GridUnitType.Star)
				};

				var cCliente = new ColumnDefinition()
				{
					MinWidth = 100,
					Width = GridLength.Auto,
					MaxWidth = 100
				};

				var cValor = new ColumnDefinition()
				{
					MinWidth = 200,
					Width = GridLength.Auto,
					MaxWidth = 200
				};

				var cSituacao = new ColumnDefinition()
				{
					MinWidth = 50,
					MaxWidth = 200,
					Width = GridLength.Auto
				};

				var areaColumn = new ColumnDefinition()
				{
					MinWidth = 50,
					MaxWidth = 50,
					Width = GridLength.Auto
				};

				// Column use: 0 code and date, 2 payment and customer, 3 badge, 4 integration and
				// scheduling, 5 quantity and total, 6 icon. Index 7 is added for the checkbox when
				// MostrarCheckBox is on.
				grid.ColumnDefinitions.Add(cArea);
				grid.ColumnDefinitions.Add(cArea2);
				grid.ColumnDefinitions.Add(cNCliente);
				grid.ColumnDefinitions.Add(cCliente);
				grid.ColumnDefinitions.Add(cValor);
				grid.ColumnDefinitions.Add(cSituacao);
				grid.ColumnDefinitions.Add(areaColumn);

				var _NIdentificacao = string.Empty;

				// The label is the order code, else the reference, else "N/a".
				if (!pedido.CodigoPedido.IsNullOrWhiteSpace())
				{
					_NIdentificacao = pedido.CodigoPedido;
				}
				else if (pedido.CodigoReferecia.IsNullOrWhiteSpace())
				{
					_NIdentificacao = "N/a";
				}
				else
				{
					_NIdentificacao = pedido.CodigoReferecia;
				}

				var itemCliente = new TextBlock();
				// The order is stored on this first child; btnVisualizarPedido_Click reads it from
				// Children[0], so it must stay the first element added.
				itemCliente.Tag = pedido;
				itemCliente.Inlines.Add(new Bold(new Run(_NIdentificacao)));
				itemCliente.Inlines.Add(new Run($" - {pedido.DataCriacao:dd/MM HH:mm}"));
				itemCliente.FontSize = 20;
				itemCliente.Foreground = (Brush) FindResource("Terciaria_ForeColor");
				itemCliente.Margin = new Thickness(10, 0, 10, 0);
				itemCliente.VerticalAlignment = VerticalAlignment.Center;
				itemCliente.TextWrapping = TextWrapping.NoWrap;
				itemCliente.TextTrimming = TextTrimming.CharacterEllipsis;

				grid.Children.Add(itemCliente);

				var _nomeCliente = pedido.Cliente?.Nome;
				var _tipoPagamento = string.Empty;
				// Shows the first payment not yet made. If every payment is made, "PAG ONLINE" is
				// shown; with no payments the label is empty.
				if (pedido.Pagamentos != null)
				{
					var pag = pedido.Pagamentos.FirstOrDefault(x => !x.PagamentoRealizado);
					if (pag == null)
					{
						pag = pedido.Pagamentos.Where(x => x.PagamentoRealizado).OrderByDescending(x => x.Valor).FirstOrDefault();
						if (pag != null)
						{
							_tipoPagamento = "PAG ONLINE";
						}
					}
					else
					{
						_tipoPagamento = pag.Nome;
					}
				}

				var itemPay = new TextBlock();
				itemPay.Inlines.Add(new Bold(new Run(_tipoPagamento)));
				if (!string.IsNullOrEmpty(_nomeCliente))
				{
					itemPay.Inlines.Add(new Run(" - " + _nomeCliente));
				}
				itemPay.FontSize = 15;
				itemPay.Foreground = (Brush) FindResource("Terciaria_ForeColor");
				itemPay.TextWrapping = TextWrapping.NoWrap;
				itemPay.TextTrimming = TextTrimming.CharacterEllipsis;

				grid.Children.Add(itemPay);

				itemPay.VerticalAlignment = VerticalAlignment.Center;

				// DataCriacao is unwrapped, so an order without a creation date makes this row
				// fail and be skipped.
				var prazoPedido = Registro_ObterPrazoPedido(pedido.DataCriacao.Value);

				// The theme brush is cloned so that recolouring and the opacity set below affect
				// only this row.
				var background = ((SolidColorBrush) TryFindResource("Terciaria_Background"))?.Clone();
				var opacity = 1.0;

				// An order rejected before is darkened and desaturated, and this takes precedence.
				// Otherwise a Novo or Aceito order older than two minutes gets a hue shift.
				if (GerenciadorPedidosRejeitados.ConferirSePedidoJaFoiRejeitado(pedido.CodigoReferecia))
				{
					background = new SolidColorBrush(Configuracoes.CorTema
						.AdicionarBrightness(
							Configuracoes.CorTema.AdicionarSaturation(background.Color, -10), -0.25m)
					);
				}
				else if (prazoPedido)
				{
					if (pedido.TpStatusPedido == StatusPedidoEnum.Novo || pedido.TpStatusPedido == StatusPedidoEnum.Aceito)
					{
						background = new SolidColorBrush(Configuracoes.CorTema.AdicionarHue(background.Color, 5));
					}
				}

				// Adicionar badge para pedidos há mais de 24 horas ou já importados
				Border badgePedidoAntigo = null;
				// Orders older than 24 hours get a "+24h" badge.
				if (pedido.DataCriacao != null && pedido.DataCriacao < DateTime.Now.AddHours(-24))
				{
					badgePedidoAntigo = new Border()
					{
						Background = new SolidColorBrush(Color.FromRgb(192, 69, 51)),
						CornerRadius = new CornerRadius(3),
						Padding = new Thickness(8, 4, 8, 4),
						ToolTip = "Este pedido foi feito há mais de 24 horas",
						VerticalAlignment = VerticalAlignment.Center,
						HorizontalAlignment = HorizontalAlignment.Center,
					};
					badgePedidoAntigo.Child = new TextBlock()
					{
						Text = "+24h",
						Foreground = Brushes.White,
						FontWeight = FontWeights.SemiBold,
						VerticalAlignment = VerticalAlignment.Center,
						HorizontalAlignment = HorizontalAlignment.Center,
					};
				}
				// The import badge reuses the same variable, so an order that is both old and
				// imported shows only "Importado".
				if (pedido.DadosImportacao != null)
				{
					badgePedidoAntigo = new Border()
					{
						Background = new SolidColorBrush(Color.FromRgb(90, 150, 50)),
						CornerRadius = new CornerRadius(3),
						Padding = new Thickness(8, 4, 8, 4),
						ToolTip = "Pedido já foi importado",
						VerticalAlignment = VerticalAlignment.Center,
						HorizontalAlignment = HorizontalAlignment.Center,
					};
					badgePedidoAntigo.Child = new TextBlock()
					{
						Text = "Importado",
						Foreground = Brushes.White,
						FontWeight = FontWeights.SemiBold,
						VerticalAlignment = VerticalAlignment.Center,
						HorizontalAlignment = HorizontalAlignment.Center,
					};
				}
				if (badgePedidoAntigo != null)
				{
					Grid.SetColumn(badgePedidoAntigo, 3);
					Grid.SetRow(badgePedidoAntigo, 0);
					Grid.SetRowSpan(badgePedidoAntigo, 2);
					grid.Children.Add(badgePedidoAntigo);
				}

				// Opacity stays at 1.0 for every row.
				background.Opacity = opacity;

				itemBtn.Background = background;

				var itemNomeIntegracao = new TextBlock();
				itemNomeIntegracao.Text = pedido.CodigoAplicacao.ToIntegracaoName();
				itemNomeIntegracao.FontSize = 15;
				itemNomeIntegracao.FontWeight = FontWeights.Bold;
				itemNomeIntegracao.Foreground = (Brush) FindResource("Terciaria_ForeColor");
				itemNomeIntegracao.Margin = new Thickness(0, 0, 10, 0);
				itemNomeIntegracao.VerticalAlignment = VerticalAlignment.Center;
				itemNomeIntegracao.TextWrapping = TextWrapping.NoWrap;
				itemNomeIntegracao.TextTrimming = TextTrimming.CharacterEllipsis;
				itemNomeIntegracao.TextAlignment = TextAlignment.Center;

				grid.Children.Add(itemNomeIntegracao);

				#region Grid Agendamento

				var itemAgendamento = new TextBlock();
				// Scheduled orders show their window in the second row of column 4, or "Sem
				// agendamento" when either bound is missing.
				if (pedido.Agendamento)
				{

					if (!pedido.DataAgendamentoInicial.HasValue || !pedido.DataAgendamentoFinal.HasValue)
					{
						itemAgendamento.Text = "Sem agendamento";
					}
					else
					{
						var formatoHora = "HH:mm:ss";
						var formatoData = "dd/MM/yyyy";
						// The date shown is the start date when both bounds fall on the same day,
						// else the end date. Example: 18:00:00 to 19:00:00 on one day shows that
						// day then "18:00:00 até 19:00:00".
						var mesmodia = Converte.ToDate(pedido.DataAgendamentoInicial.Value.ToString(formatoData)) == Converte.ToDate(pedido.DataAgendamentoFinal.Value.ToString(formatoData)) ? pedido.DataAgendamentoInicial : pedido.DataAgendamentoFinal;

						itemAgendamento.Text = $"{mesmodia.Value.ToString(formatoData)} {pedido.DataAgendamentoInicial.Value.ToString(formatoHora)} até {pedido.DataAgendamentoFinal.Value.ToString(formatoHora)}";
					}

					itemAgendamento.FontSize = 12;
					itemAgendamento.FontWeight = FontWeights.Bold;
					itemAgendamento.Foreground = (Brush) FindResource("Terciaria_ForeColor");
					itemAgendamento.Margin = new Thickness(0, 0, 10, 0);
					itemAgendamento.VerticalAlignment = VerticalAlignment.Center;
					itemAgendamento.TextWrapping = TextWrapping.NoWrap;
					itemAgendamento.TextTrimming = TextTrimming.CharacterEllipsis;
					itemAgendamento.TextAlignment = TextAlignment.Center;

					grid.Children.Add(itemAgendamento);
				}

				#endregion

				#region Grid Quantidade

				var itemTxtQtd = new TextBlock();

				itemTxtQtd.Inlines.Add(new Run("Qtd. Itens: "));
				// Quantity uses the configured decimal places. Example: CasasQuantidade 3 gives
				// format F3, so 2 shows as "2.000" or "2,000" depending on culture.
				itemTxtQtd.Inlines.Add(
					new Bold(new Run($"{pedido.QuantidadeItens.ToString($"F{Configuracoes.CasasQuantidade}")}")));

				itemTxtQtd.FontSize = 16;
				itemTxtQtd.Foreground = (Brush) FindResource("Terciaria_ForeColor");
				itemTxtQtd.Margin = new Thickness(0, 0, 10, 0);
				itemTxtQtd.VerticalAlignment = VerticalAlignment.Bottom;
				itemTxtQtd.TextWrapping = TextWrapping.NoWrap;
				itemTxtQtd.TextTrimming = TextTrimming.CharacterEllipsis;
				itemTxtQtd.TextAlignment = TextAlignment.Right;

				grid.Children.Add(itemTxtQtd);

				#endregion

				#region Grid Total

				var itemTxtTotal = new TextBlock();

				itemTxtTotal.Inlines.Add(new Run("Total: "));
				itemTxtTotal.Inlines.Add(
					new Bold(new Run(clConfiguracoes.RetornaValor(pedido.ValorTotal, 2))));

				itemTxtTotal.FontSize = 16;
				itemTxtTotal.Foreground = (Brush) FindResource("Terciaria_ForeColor");
				itemTxtTotal.Margin = new Thickness(0, 0, 10, 0);
				itemTxtTotal.VerticalAlignment = VerticalAlignment.Top;
				itemTxtTotal.TextWrapping = TextWrapping.NoWrap;
				itemTxtTotal.TextAlignment = TextAlignment.Right;
				itemTxtTotal.TextTrimming = TextTrimming.CharacterEllipsis;
				grid.Children.Add(itemTxtTotal);

				#endregion

				var itemImgIcon = new Image();
				itemImgIcon.Source = new BitmapImage(pedido.GetImageIntegracao());
				itemImgIcon.Width = 30;
				itemImgIcon.Height = 30;

				grid.Children.Add(itemImgIcon);

				// Checkbox mode adds an eighth column for a selection box.
				if (MostrarCheckBox)
				{
					ColumnDefinition faixaCheckBox = new ColumnDefinition()
					{
						MinWidth = 50,
						MaxWidth = 50,
						Width = new GridLength(1, GridUnitType.Star)
					};

					grid.ColumnDefinitions.Add(faixaCheckBox);

					CheckBox chkSelecaoPedido = new CheckBox()
					{
						Tag = pedido,
						VerticalAlignment = VerticalAlignment.Center,
						HorizontalAlignment = HorizontalAlignment.Center
					};

					chkSelecaoPedido.Checked += ChkSelecaoPedido_StateChanged;
					chkSelecaoPedido.Unchecked += ChkSelecaoPedido_StateChanged;
					// The click is marked handled so it does not bubble up to the row button and
					// open the order.
					chkSelecaoPedido.Click += (s, e) =>
					{
						e.Handled = true;
					};
					chkSelecaoPedido.Style = (System.Windows.Style) FindResource("CheckBoxZenlenex");
					Border containerChk = new Border()
					{
						Background = Brushes.Transparent,
						Padding = new Thickness(10),
						Child = chkSelecaoPedido
					};
					// Clicking the padding around the box toggles it too. A null state stays null,
					// since the negation of a null bool? is null.
					containerChk.MouseLeftButtonDown += (s, e) =>
					{
						chkSelecaoPedido.IsChecked = !chkSelecaoPedido.IsChecked ?? null;
						e.Handled = true;
					};

					grid.Children.Add(containerChk);

					Grid.SetColumn(containerChk, 7);
					Grid.SetRow(containerChk, 0);
					Grid.SetRowSpan(containerChk, 2);

					// Selections survive grid rebuilds because they are restored by Id. The
					// Checked event fires again, and the handler ignores the duplicate.
					if (PedidosSelecionados.Any(x => x.Id == pedido.Id))
					{
						chkSelecaoPedido.IsChecked = true;
					}
				}

				// With scheduling, the integration name sits in the top row and the window below
				// it; otherwise the name spans both rows.
				if (pedido.Agendamento)
				{
					Grid.SetColumn(itemNomeIntegracao, 4);
					Grid.SetColumn(itemAgendamento, 4);
					Grid.SetRow(itemNomeIntegracao, 0);
					Grid.SetRow(itemAgendamento, 1);
				}
				else
				{
					Grid.SetColumn(itemNomeIntegracao, 4);
					Grid.SetRow(itemNomeIntegracao, 0);
					Grid.SetRowSpan(itemNomeIntegracao, 2);
				}

				Grid.SetRow(itemCliente, 0);

				Grid.SetRow(itemPay, 0);
				Grid.SetRowSpan(itemPay, 2);

				itemPay.VerticalAlignment = VerticalAlignment.Center;

				Grid.SetRow(itemTxtQtd, 0);
				Grid.SetRow(itemTxtTotal, 1);

				Grid.SetColumn(itemImgIcon, 6);

				Grid.SetRowSpan(itemImgIcon, 2);

				Grid.SetColumn(itemCliente, 0);
				Grid.SetColumn(itemPay, 2);
				Grid.SetColumn(itemTxtQtd, 5);
				Grid.SetColumn(itemTxtTotal, 5);

				Grid.SetRowSpan(itemCliente, 3);
				Grid.SetRowSpan(itemTxtTotal, 2);

				itemBtn.Content = grid;
				// Every order row opens its details on click.
				itemBtn.Click += btnVisualizarPedido_Click;

				return itemBtn;
			}
			catch (Exception ex)
			{
				SessionEcommerce.LogEcommerce(ex, "Registro_MontarPedido");
				// A failed build is logged and gives null, so Registro_GerarNovoFilhoGrid skips
				// the order.
				return null;
			}
		}
		#endregion

		/// <summary>
		///     Sempre irá Retornar falso quando o pedido tiver sido feito a menos de 2 minutos.
		/// </summary>
		/// <param name="xDataCriacaoPedido"></param>
		/// <returns></returns>
		private bool Registro_ObterPrazoPedido(DateTime xDataCriacaoPedido)
		{
			// True only when strictly more than two minutes have passed. Example: created three
			// minutes ago gives true; created exactly two minutes ago gives false.
			return DateTime.Now.Subtract(xDataCriacaoPedido).TotalMinutes > 2;
		}

		#region Checkbox da Tela.

		private void ChkSelecaoPedido_StateChanged(object sender, RoutedEventArgs e)
		{
			// Keeps PedidosSelecionados in step with the checkbox, using the order stored in the
			// checkbox Tag.
			if (sender is CheckBox chk)
			{
				var pedido = chk.Tag as IPedidoZenlenex;

				if (pedido == null) return;

				if (chk.IsChecked == true)
				{
					// Adiciona caso seja chamado duas vezes
					if (PedidosSelecionados.Any(x => x.Id == pedido.Id)) return;

					PedidosSelecionados.Add(pedido);

				}
				else
				{
					// Remove caso seja chamado duas vezes
					if (PedidosSelecionados.Any(x => x.Id == pedido.Id))
					{
						// Removal matches by Id, so a record refreshed into a different instance
						// is removed as well.
						PedidosSelecionados.RemoveAll(x => x.Id == pedido.Id);
					}
				}
			}
		}

		#endregion

		#endregion

		#region Controls Para Pesquisar e Mudar a Tela

		private void CarregarGridVazia(bool limparTela)
		{
			// Leaves checkbox mode but keeps the toggle visible.
			Registro_OcultarBotoesStatusPedidosSelecionados();

			if (limparTela)
			{
				// Without clearing, the message is appended below the existing rows.
				Registro_Limpar_Grid_Pedidos();
			}

			var xMsg = Registro_RetornarBotaoSemPedidos();

			xMsg.Focusable = true;

			if (xMsg == null) return;

			// The message takes a row of its own, at the end.
			var rowDefinition = new RowDefinition();
			grdPedidos.RowDefinitions.Add(rowDefinition);
			grdPedidos.Children.Add(xMsg);

			Grid.SetRow(xMsg, grdPedidos.RowDefinitions.Count - 1);
			Grid.SetColumn(xMsg, 0);
		}

		private void Registro_OcultarBotoesStatusPedidosSelecionados(bool xTodos = false)
		{
			// Always hides the bulk bar and turns checkbox mode off. xTodos also hides the toggle,
			// which the cancelled and delivered tabs use.
			MostrarCheckBox = false;
			GridMudarSituacaoPedidos.Visibility = Visibility.Hidden;
			GridMostrarCheck.Visibility = Visibility.Visible;

			if (xTodos)
			{
				GridMostrarCheck.Visibility = Visibility.Hidden;
			}
		}

		private void Registro_Carregar_Retorna_Pedidos_Tela(bool limparTela)
		{
			try
			{
				//Limpar todas telas tudo de uma vez pode causar tempo devido a grid.

				if (limparTela)
				{
					// Skipping the clear makes CarregarDadosGrid append at most one row, as the
					// polling refresh requests.
					Registro_Limpar_Grid_Pedidos();
				}

				CarregarDadosGrid();
			}
			catch (Exception ex)
			{
				SessionEcommerce.LogEcommerce(ex, "Registro_Carregar_Retorna_Pedidos_Tela");
			}
		}

		/// <summary>
		///     Sempre que for mudar um registro...
		/// </summary>
		private void txtPesquisa_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Each text change clears the grid and reloads the first page; CarregarDadosGrid reads
			// the search text itself.
			try
			{
				// Pesquisa
				Registro_Limpar_Grid_Pedidos();
				CarregarDadosGrid();
			}
			catch (Exception ex)
			{
				Log.SalvarLogDia("Erro Filtrar Vendas do ECommere: " + ex.GetMessageException());
			}
		}

		private List<IPedidoZenlenex> FiltrarVenda(List<IPedidoZenlenex> pedidos, params StatusPedidoEnum[] status)
		{
			try
			{
				// A null or empty list is returned unchanged.
				if (pedidos.IsNullOrEmpty())
				{
					return pedidos;
				}

				// Both sides are upper-cased, so the match ignores case. Example: "rua" matches an
				// address containing "Rua".
				var value = txtPesquisa.Text?.ToUpper() ?? "";

				// An order matches when any of five text fields contains the search text and its
				// status is one of those given.
				pedidos = pedidos.Where(z => 
					(z.Cliente?.Nome?.ToUpper().Contains(value) ?? false) 
				 || (z.Cliente?.Documento?.ToUpper().Contains(value) ?? false)
				 || (z.CodigoPedido?.ToUpper().Contains(value) ?? false)
				 || (z.CodigoReferecia?.ToUpper().Contains(value) ?? false)
				 || (z.EnderecoEntrega?.EnderecoCompleto?.ToUpper().Contains(value) ?? false)
				).Where(z => z.TpStatusPedido.HasValue && status.Contains(z.TpStatusPedido.Value)).ToList();

				return pedidos;
			}
			catch (Exception ex)
			{
				Log.SalvarLogDia("Erro Filtrar Vendas ECommere: " + ex.GetMessageException());
				// On error the input list is returned unfiltered.
				return pedidos;
			}
		}

		/// <summary>
		///    Clicar no checkbox superior.
		/// </summary>
		private void btnMostrarCheck_Click(object sender, RoutedEventArgs e)
		{
			// Toggles checkbox mode and rebuilds so rows gain or lose the checkbox column;
			// PedidosSelecionados is kept, so earlier ticks come back.
			if (GridMudarSituacaoPedidos.Visibility == Visibility.Visible)
			{
				GridMudarSituacaoPedidos.Visibility = Visibility.Hidden;
				MostrarCheckBox = false;
				RefazerGrid();
			}
			else if (GridMudarSituacaoPedidos.Visibility != Visibility.Visible)
			{
				GridMudarSituacaoPedidos.Visibility = Visibility.Visible;
				MostrarCheckBox = true;
				RefazerGrid();
			}
		}

		private void btnMudarSituacaoPedidos_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Moves each selected order one step: Novo to Aceito, Aceito to EmPreparo,
				// EmPreparo to Entregar, Entregar to Entregue. Rejeitado marks an order with no
				// next step, and that order only gets a message.
				int mudancaSucesso = 0;
				foreach (var item in PedidosSelecionados)
				{
					StatusPedidoEnum statusFinal = StatusPedidoEnum.Rejeitado;
					switch (item.TpStatusPedido)
					{
						case StatusPedidoEnum.Novo:
							statusFinal = StatusPedidoEnum.Aceito; break;
						case StatusPedidoEnum.Aceito:
							statusFinal = StatusPedidoEnum.EmPreparo; break;
						case StatusPedidoEnum.EmPreparo:
							statusFinal = StatusPedidoEnum.Entregar; break;
						case StatusPedidoEnum.Entregar:
							statusFinal = StatusPedidoEnum.Entregue; break;
						default:
							statusFinal = StatusPedidoEnum.Rejeitado; break;
					}

					if(statusFinal == StatusPedidoEnum.Rejeitado)
						Configuracoes.MostrarMensagem("E-commerce", $"Não é possivel passar o pedido {item.CodigoPedido} para o próximo status pois ele está {item.TpStatusPedidoDescricao}", TpMensagem.Erro);
					else
						{
						Configuracoes.MostrarCarregando("E-Commerce", $"Alterando Status do pedido {item.CodigoPedido} para {statusFinal}");
						// The status handler runs synchronously for each order, refreshes the
						// lists and hides the overlay in its finally block.
						CtrlPedidosEcommerce_OnPedidoAlterouStatus(item, statusFinal);
						mudancaSucesso++;
					}
				}

				// Selections are cleared and the grid rebuilt once after all orders are processed.
				LimparSelecionados();
				RefazerGrid();
				
				if(mudancaSucesso > 0)
					Configuracoes.MostrarMensagem("E-commerce", $"{mudancaSucesso} Pedidos alterados com sucesso", TpMensagem.Erro);
			}
			catch(Exception ex)
			{
				Configuracoes.MostrarCarregando("E-Commerce", "Houve um erro ao alterar status do pedido. Detalhe: " + ex.Message);
			}
			finally
			{
				Configuracoes.OcultarCarregando();
			}
		}

		private void btnInformacaoEcommerce_Click(object sender, RoutedEventArgs e)
		{
			if (ctrlStatusServico.Visibility != Visibility.Visible)
			{
				string _mensagemOffiline = string.Empty;

				if (!SessionEcommerce.LojaAtivada)
				{
					_mensagemOffiline = SessionEcommerce.MensagemAPi;
				}

				// value is passed in, so Controls skips its key branches and opens the status
				// panel without the overlay.
				ctrlStatusServico.Iniciar(_mensagemOffiline, SessionEcommerce.LojaAtivada);

				this.Controls(Key.F5, ctrlStatusServico);
			}
		}

		private void btnSincronizarPedidos_Click(object sender, RoutedEventArgs e)
		{
			if (ctrlSincronizarPedidos.Visibility != Visibility.Visible)
			{
				// Runs the F6 branch of Controls, which opens the sync panel with the overlay.
				this.Controls(Key.F6);
			}
			else
			{
				CtrlFecharSuperior_OnFechar();
			}
		}

		private void btnFiltros_Click(object sender, RoutedEventArgs e)
		{
			if (ctrlFiltrarPedidos.Visibility != Visibility.Visible)
			{
				// Runs the F3 branch of Controls, which opens the filter panel with the overlay.
				this.Controls(Key.F3);
			}
			else
			{
				CtrlFecharSuperior_OnFechar();
			}
		}

		private void btnServicos_Click(object sender, RoutedEventArgs e)
		{
			if (ctrlServicoEcommerce.Visibility != Visibility.Visible)
			{
				// Passes the panel and the overlay flag directly, as the F4 key branch would.
				this.Controls(Key.F4, ctrlServicoEcommerce, true);
			}
			else
			{
				CtrlFecharSuperior_OnFechar();
			}
		}



		#endregion
	}
}
