/*
 * Shows a loading message whose content panel slides in and out by animating the top margin of
 * GridConteudo. Alterar, Fechar and Encerrar queue their work on the window's dispatcher, and each
 * request becomes an Acao added to one shared list. ProcessarFila walks that list: it starts
 * pending opens, and it holds back a hide or close until the last started open before it has been
 * shown for one second. When an entry or exit animation finishes, LimparProcessosAntigos prunes
 * finished actions and runs the queue again. Activation sets a no-activate window style, and the
 * user can pin the window or fire an optional cancel callback.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using JalviVan.Fit.Code;

namespace JalviVan.Fit;

public partial class Carregando : Window
{
	/// <summary>
	/// Abrir slides the content in, Ocultar slides it out and keeps the window, and Fechar slides
	/// it out and then closes the window.
	/// </summary>
	private enum TpAcao
	{
		Abrir,
		Ocultar,
		Fechar
	}

	private class Acao
	{
		public TpAcao TipoAcao { get; set; }

		/// <summary>
		/// Enqueue time; for a started Abrir it marks the start of the minimum one-second display
		/// that delays later hides.
		/// </summary>
		public DateTime DhReferencia { get; set; }

		/// <summary>
		/// 0 means pending and 1 means started; ProcessarFila sets 1, and LimparProcessosAntigos
		/// later removes started entries except the newest of each kind.
		/// </summary>
		public int Status { get; set; }

		public Acao(TpAcao xAcao, DateTime xDhRef)
		{
			TipoAcao = xAcao;
			DhReferencia = xDhRef;
			Status = 0;
		}
	}

	public delegate void ThAlterar(string Mensagem, string Extensao, bool Forcar, OnCancelar onCancelarAction);

	public delegate void OnCancelar();

	private List<Acao> listaacao = new List<Acao>();

	/// <summary>
	/// Retries the queue once the one-second minimum since the last open has passed; a newly
	/// started open stops it.
	/// </summary>
	private DispatcherTimer tmrSair = null;

	/// <summary>
	/// Exists only while a two-stage entry is under way, from the top margin at -76 to 0; an exit
	/// nulls it so the second stage cannot pull the content back.
	/// </summary>
	private DispatcherTimer tmrEntrar = null;

	private OnCancelar onCancelarAction = null;

	private const int GWL_EXSTYLE = -20;

	private const int WS_EX_NOACTIVATE = 134217728;

	private clCores xCores;

	private List<Acao> ListaAcao => listaacao;

	/// <summary>
	/// xCores must be built before Registro_PreencherFixar runs at the end, because that method
	/// styles the pin icon through it, and onCancelarAction must be set before the cancel button
	/// visibility is checked.
	/// </summary>
	public Carregando(string Mensagem, string Extensao, bool Forcar, OnCancelar onCancelarAction)
	{
		Configuracoes.AlterarRenderizacao(this);
		InitializeComponent();
		base.Title = Mensagem;
		TxtDescricao.Text = Mensagem;
		TxtExplicacao.Text = Extensao;
		this.onCancelarAction = onCancelarAction;
		Registro_ValidarBotaoSair();
		// A fresh clCores is built from Configuracoes.Cor_PDV, so the logos assigned below go on
		// this window's own instance and not on the shared setting.
		xCores = CriarCoresNaThreadDaJanela(Configuracoes.Cor_PDV);
		if (!string.IsNullOrWhiteSpace(Configuracoes.Cor_PDV_UriLogoCliente))
		{
			xCores.LogoCliente = BitmapImageDaUriString(Configuracoes.Cor_PDV_UriLogoCliente);
		}
		if (!string.IsNullOrWhiteSpace(Configuracoes.Cor_PDV_UriLogoZenlenex))
		{
			xCores.LogoZenlenex = BitmapImageDaUriString(Configuracoes.Cor_PDV_UriLogoZenlenex);
		}
		xCores.InicializarCores(this, xCores);
		xCores.ImageTerciaria_Loaded(ImgCancelar, null);
		ProcessoEntrar(Forcar);
		base.Activated += W_Activated;
		Registro_PreencherFixar();
	}

	private void Registro_PreencherFixar()
	{
		if (base.Topmost)
		{
			ImgFixar.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Desfixar.png"));
		}
		else
		{
			ImgFixar.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Fixar.png"));
		}
		xCores.ImageSecundaria_Loaded(ImgFixar, null);
	}

	/// <summary>
	/// The cancel button shows only when a callback exists; a null callback hides it.
	/// </summary>
	private void Registro_ValidarBotaoSair()
	{
		BtnSair.Visibility = Visibility.Hidden;
		if (onCancelarAction != null)
		{
			BtnSair.Visibility = Visibility.Visible;
		}
	}

	[DllImport("user32.dll", EntryPoint = "SetWindowLong")]
	public static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

	[DllImport("user32.dll", EntryPoint = "GetWindowLong")]
	public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

	/// <summary>
	/// On every activation the no-activate bit is ORed into the extended style, so the window keeps
	/// its other style bits and does not take the foreground when clicked.
	/// </summary>
	private void W_Activated(object sender, EventArgs e)
	{
		WindowInteropHelper windowInteropHelper = new WindowInteropHelper(this);
		SetWindowLong(windowInteropHelper.Handle, GWL_EXSTYLE, GetWindowLong(windowInteropHelper.Handle, GWL_EXSTYLE) | WS_EX_NOACTIVATE);
	}

	/// <summary>
	/// Any thread can call this. BeginInvoke only queues the update, so the method returns before
	/// the text or the queue changes.
	/// </summary>
	public void Alterar(string Mensagem, string Extensao, bool Forcar, OnCancelar onCancelarAction)
	{
		object[] args = new object[4] { Mensagem, Extensao, Forcar, onCancelarAction };
		Dispatcher.BeginInvoke(new ThAlterar(Thread_Alterar), args);
	}

	/// <summary>
	/// Forcar true clears all queued actions before the new open, so an earlier pending hide or
	/// close is dropped.
	/// </summary>
	private void Thread_Alterar(string Mensagem, string Extensao, bool Forcar, OnCancelar onCancelarAction)
	{
		base.Title = Mensagem;
		TxtDescricao.Text = Mensagem;
		TxtExplicacao.Text = Extensao;
		this.onCancelarAction = onCancelarAction;
		Registro_ValidarBotaoSair();
		ProcessoEntrar(Forcar);
	}

	/// <summary>
	/// Hides the content but leaves the window open, so Alterar can show it again.
	/// </summary>
	public void Fechar()
	{
		Dispatcher.BeginInvoke(new Action(delegate
		{
			ProcessoSair(xFechar: false);
		}));
	}

	/// <summary>
	/// Slides the content out, then closes the window once the animation completes.
	/// </summary>
	public void Encerrar()
	{
		Dispatcher.BeginInvoke(new Action(delegate
		{
			ProcessoSair(xFechar: true);
		}));
	}

	/// <summary>
	/// Starts from the current top margin. After a slide-out the margin is -100, which is at or
	/// below -76, so this stage stops at -76 and tmrEntrar brings the content to 0 one second
	/// later. Any higher margin goes straight to 0.
	/// </summary>
	private void AnimacaoEntrar()
	{
		Duration duration = new Duration(TimeSpan.FromSeconds(0.5));
		ThicknessAnimation thicknessAnimation = new ThicknessAnimation();
		thicknessAnimation.Duration = duration;
		thicknessAnimation.From = new Thickness(0.0, GridConteudo.Margin.Top, 0.0, 0.0);
		if (GridConteudo.Margin.Top <= -76.0)
		{
			thicknessAnimation.To = new Thickness(0.0, -76.0, 0.0, 0.0);
		}
		else
		{
			thicknessAnimation.To = new Thickness(0.0, 0.0, 0.0, 0.0);
		}
		Storyboard storyboard = new Storyboard();
		storyboard.Duration = duration;
		storyboard.Children.Add(thicknessAnimation);
		Storyboard.SetTarget(thicknessAnimation, GridConteudo);
		Storyboard.SetTargetProperty(thicknessAnimation, new PropertyPath(FrameworkElement.MarginProperty));
		storyboard.Completed += AnimacaoEntrarComp;
		storyboard.Begin();
		if (!(GridConteudo.Margin.Top <= -76.0) || tmrEntrar != null)
		{
			return;
		}
		tmrEntrar = new DispatcherTimer();
		tmrEntrar = new DispatcherTimer();
		tmrEntrar.Tick += TmrEntrar_Tick;
		tmrEntrar.Interval = new TimeSpan(0, 0, 0, 0, 1000);
		tmrEntrar.Start();
	}

	/// <summary>
	/// Second entry stage. It has no Completed handler, so it does not prune the queue.
	/// </summary>
	private void AnimacaoEntrarCompleto()
	{
		Duration duration = new Duration(TimeSpan.FromSeconds(0.5));
		ThicknessAnimation thicknessAnimation = new ThicknessAnimation();
		thicknessAnimation.Duration = duration;
		thicknessAnimation.From = new Thickness(0.0, GridConteudo.Margin.Top, 0.0, 0.0);
		thicknessAnimation.To = new Thickness(0.0);
		Storyboard storyboard = new Storyboard();
		storyboard.Duration = duration;
		storyboard.Children.Add(thicknessAnimation);
		Storyboard.SetTarget(thicknessAnimation, GridConteudo);
		Storyboard.SetTargetProperty(thicknessAnimation, new PropertyPath(FrameworkElement.MarginProperty));
		storyboard.Begin();
	}

	/// <summary>
	/// Moves the content to a top margin of -100, below the -76 test in AnimacaoEntrar, so the next
	/// open uses the two-stage entry.
	/// </summary>
	private void AnimacaoSair(bool xFechar)
	{
		Duration duration = new Duration(TimeSpan.FromSeconds(0.5));
		ThicknessAnimation thicknessAnimation = new ThicknessAnimation();
		thicknessAnimation.Duration = duration;
		thicknessAnimation.From = new Thickness(0.0, GridConteudo.Margin.Top, 0.0, 0.0);
		thicknessAnimation.To = new Thickness(0.0, -100.0, 0.0, 0.0);
		Storyboard storyboard = new Storyboard();
		storyboard.Duration = duration;
		storyboard.Children.Add(thicknessAnimation);
		Storyboard.SetTarget(thicknessAnimation, GridConteudo);
		Storyboard.SetTargetProperty(thicknessAnimation, new PropertyPath(FrameworkElement.MarginProperty));
		if (tmrEntrar != null)
		{
			tmrEntrar.Stop();
			tmrEntrar = null;
		}
		if (xFechar)
		{
			storyboard.Completed += AnimacaoSairComp_Fechar;
		}
		else
		{
			storyboard.Completed += AnimacaoSairComp;
		}
		storyboard.Begin();
	}

	/// <summary>
	/// Pruning runs before Close, so the queue is processed while the window still exists.
	/// </summary>
	private void AnimacaoSairComp_Fechar(object sender, EventArgs e)
	{
		LimparProcessosAntigos();
		try
		{
			Close();
		}
		catch
		{
		}
	}

	private void AnimacaoSairComp(object sender, EventArgs e)
	{
		LimparProcessosAntigos();
	}

	private void AnimacaoEntrarComp(object sender, EventArgs e)
	{
		LimparProcessosAntigos();
	}

	private void ProcessoEntrar(bool xForcar)
	{
		if (xForcar)
		{
			ListaAcao.Clear();
		}
		ListaAcao.Add(new Acao(TpAcao.Abrir, DateTime.Now));
		ProcessarFila();
	}

	private void ProcessoSair(bool xFechar)
	{
		if (xFechar)
		{
			ListaAcao.Add(new Acao(TpAcao.Fechar, DateTime.Now));
		}
		else
		{
			ListaAcao.Add(new Acao(TpAcao.Ocultar, DateTime.Now));
		}
		ProcessarFila();
	}

	/// <summary>
	/// Pending items are handled in list order. Example: an open starts at t=0 and a hide is queued
	/// at t=300 ms. The hide sets a 700 ms tmrSair and returns, which skips every later item. On
	/// the tick, the elapsed time is 1000 ms or more, so the hide starts.
	/// </summary>
	private void ProcessarFila()
	{
		DateTime? dhAbertura = null;
		foreach (Acao item in ListaAcao)
		{
			if (item.Status == 1 && item.TipoAcao == TpAcao.Abrir)
			{
				dhAbertura = item.DhReferencia;
				continue;
			}
			if (item.Status == 0 && item.TipoAcao == TpAcao.Abrir)
			{
				// Stops any deferred hide retry; the hide item stays pending in the list.
				if (tmrSair != null)
				{
					tmrSair.Stop();
				}
				item.Status = 1;
				AnimacaoEntrar();
				continue;
			}
			if (item.Status == 0 && (item.TipoAcao == TpAcao.Fechar || item.TipoAcao == TpAcao.Ocultar))
			{
				// dhAbertura is set only by an already-started Abrir earlier in the list, so a hide
				// with no prior open runs at once.
				if (dhAbertura.HasValue && DateTime.Now.Subtract(Converte.CDate(dhAbertura)).TotalMilliseconds < 1000.0)
				{
					try
					{
						tmrSair = new DispatcherTimer();
						tmrSair.Tick += TmrSair_Tick;
						// The interval is the time left in the one-second minimum: 1000 minus the
						// elapsed milliseconds.
						tmrSair.Interval = new TimeSpan(0, 0, 0, 0, Converte.CInt(1000.0 - DateTime.Now.Subtract(Converte.CDate(dhAbertura)).TotalMilliseconds));
						tmrSair.Start();
						return;
					}
					catch
					{
					}
				}
				// The item is marked started before its animation begins, so later runs of the
				// queue skip it.
				if (item.TipoAcao == TpAcao.Fechar)
				{
					item.Status = 1;
					AnimacaoSair(xFechar: true);
				}
				else if (item.TipoAcao == TpAcao.Ocultar)
				{
					item.Status = 1;
					AnimacaoSair(xFechar: false);
				}
			}
		}
	}

	/// <summary>
	/// Makes the timer fire once; ProcessarFila creates a new one if another delay is needed.
	/// </summary>
	private void TmrSair_Tick(object sender, EventArgs e)
	{
		((DispatcherTimer)sender).Stop();
		ProcessarFila();
	}

	private void TmrEntrar_Tick(object sender, EventArgs e)
	{
		tmrEntrar.Stop();
		tmrEntrar = null;
		AnimacaoEntrarCompleto();
	}

	/// <summary>
	/// Works on an array copy so ListaAcao can be changed during the loop. Scanning from the end
	/// keeps the newest started exit and the newest started open, so a later hide still finds its
	/// dhAbertura. Other started items are removed, and pending ones stay. Example: [Abrir 1,
	/// Ocultar 1, Abrir 1] keeps the last Abrir and the Ocultar.
	/// </summary>
	private void LimparProcessosAntigos()
	{
		Acao[] acoes = new Acao[ListaAcao.Count];
		ListaAcao.CopyTo(acoes);
		Acao acaoAbrir = null;
		Acao acaoSair = null;
		for (int i = acoes.Length - 1; i >= 0; i--)
		{
			if (acoes[i].Status != 0 && acaoSair == null && (acoes[i].TipoAcao == TpAcao.Fechar || acoes[i].TipoAcao == TpAcao.Ocultar))
			{
				acaoSair = acoes[i];
			}
			else if (acoes[i].Status != 0 && acaoAbrir == null && acoes[i].TipoAcao == TpAcao.Abrir)
			{
				acaoAbrir = acoes[i];
			}
			else if (acoes[i].Status != 0 && acoes[i] != acaoSair && acoes[i] != acaoAbrir)
			{
				ListaAcao.Remove(acoes[i]);
			}
		}
		ProcessarFila();
	}

	/// <summary>
	/// A null setting gives the default colours. A white-label setting copies its three hex
	/// colours, and any other setting copies hue, saturation and brightness for all three colour
	/// levels.
	/// </summary>
	private static clCores CriarCoresNaThreadDaJanela(clCores pdv)
	{
		if (pdv == null)
		{
			return new clCores.CorPadrao();
		}

		if (pdv is clCores.CorWhiteLabel corWhiteLabel)
		{
			return new clCores.CorWhiteLabel(corWhiteLabel.HexPrimaria, corWhiteLabel.HexSecundaria, corWhiteLabel.HexTerciaria, whitelabel: true);
		}

		return new clCores.CorPadrao(
			pdv.Hue_Primaria,
			pdv.Hue_Secundaria,
			pdv.Hue_Terciaria,
			pdv.Saturation_Primaria,
			pdv.Saturation_Secundaria,
			pdv.Saturation_Terciaria,
			pdv.Brightness_Primaria,
			pdv.Brightness_Secundaria,
			pdv.Brightness_Terciaria
		);
	}

	private static BitmapImage BitmapImageDaUriString(string uriString)
	{
		// Non-pack strings go through Uri(string), which throws for relative paths.
		Uri uri = (uriString.StartsWith("pack://", StringComparison.OrdinalIgnoreCase) ? new Uri(uriString, UriKind.Absolute) : new Uri(uriString));
		BitmapImage bitmapImage = new BitmapImage();
		bitmapImage.BeginInit();
		// OnLoad reads the whole image during EndInit, and Freeze makes it immutable so it can be
		// shared across threads.
		bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
		bitmapImage.UriSource = uri;
		bitmapImage.EndInit();
		if (bitmapImage.CanFreeze)
		{
			bitmapImage.Freeze();
		}
		return bitmapImage;
	}

	private void BtnSair_Click(object sender, RoutedEventArgs e)
	{
		onCancelarAction?.Invoke();
	}

	/// <summary>
	/// Toggles pinning. The taskbar entry shows only while unpinned, and the icon is refreshed to
	/// match.
	/// </summary>
	private void BtnFixar_Click(object sender, RoutedEventArgs e)
	{
		base.Topmost = !base.Topmost;
		UpdateLayout();
		base.ShowInTaskbar = !base.Topmost;
		UpdateLayout();
		Registro_PreencherFixar();
		UpdateLayout();
	}
}
