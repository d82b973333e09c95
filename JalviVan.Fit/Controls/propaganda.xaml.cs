/*
 * Shows a list of ads fetched from an API, one HTML page at a time, in an embedded WebBrowser with
 * optional answer buttons and a timed skip control. Loading the window calls Registro_Show, which
 * fetches the list and sorts it; Registro_ProximaPropaganda then advances IndexAtual, renders the
 * page and builds the buttons. When a page finishes loading, a background thread running
 * WorkTimeHtml drives the progress bar and countdown through the dispatcher, and then either
 * advances on its own or enables skipping. The static th field is both the running timer thread
 * and its stop signal, because setting it to null ends the timer loop. Answering by button or F
 * key posts the reply and moves on, and Registro_Fechar resets all state and closes the window.
 */
using static JalviVan.Fit.Classe.code.propaganda.clPropaganda;
using JalviVan.Fit.Classe.code.propaganda.model;
using JalviVan.Fit.Code;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using JalviVan.Ecommerce.Controls.Extender;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for Propaganda.xaml
    /// </summary>
    public partial class Propaganda : Window
    {
        /// <summary>
        /// Set once the colour setup in Registro_GerarBotoes has run, so the colours are applied
        /// only once per window.
        /// </summary>
        private bool CorInicializada = false;
        WebBrowser wbPrincipal;
        /// <summary>
        /// Static, so it is shared by every instance of this window. While it is non-null,
        /// WorkTimeHtml keeps looping and wbPrincipal_LoadCompleted starts no second timer. Setting
        /// it to null asks the loop to stop.
        /// </summary>
        static Thread th = null;
        /// <summary>
        /// Null means the list has not been fetched yet. Registro_Show relies on this to choose
        /// between calling the API and advancing to the next ad.
        /// </summary>
        private List<JalviVan.Fit.Classe.code.propaganda.model.clHtml> Propagandas = null;
        /// <summary>
        /// Starts at -1 because Registro_ProximaPropaganda increments it before reading, so the
        /// first ad shown is index 0.
        /// </summary>
        int IndexAtual = -1;
     

        public Propaganda()
        {
            InitializeComponent();
        }

        #region Métodos

        /// <summary>
        /// Runs on the timer thread. Each pass sleeps about 10 ms and pushes the progress value and
        /// countdown to the UI with a synchronous Dispatcher.Invoke, so about 100 ticks make one
        /// second.
        /// </summary>
        private void WorkTimeHtml()
        {

            int TempoTotal;
            int i = 0; int timer = 0;

            // Ticks until the ad ends. For example, TempoExibicao 5 gives 500 ticks, about 5
            // seconds. When TempoExibicao is 0, TempoMinimo sets the bar length instead.
            int xMax = (TorleRix.Util.Converte.ToInt(Propagandas[IndexAtual].TempoExibicao * 100));
            if (Propagandas[IndexAtual].TempoExibicao == 0)
                xMax = (TorleRix.Util.Converte.ToInt(Propagandas[IndexAtual].TempoMinimo * 100));
         
            // Invoke blocks until the UI thread has disabled skipping and set the bar maximum, so
            // this happens before the first tick.
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    btnFecharPropaganda.IsEnabled = false;

                    txtMensagem.Text = "Aguarde";

                    this.pgrPropaganda.Maximum = xMax;

                    TempoTotal = (int)Propagandas[IndexAtual].TempoMinimo * 100;
                    // The countdown shows whole seconds, starting from TempoMinimo.
                    txtTempo.Text = TorleRix.Util.Converte.ToInt(Propagandas[IndexAtual].TempoMinimo).ToString();
                }
                catch (Exception ex)
                {}
            }));     
          
            while (th != null)
            {
                Thread.Sleep(10);
                // Checked again after the sleep, so a stop request made during the sleep causes no
                // further UI update.
                if (th == null)
                {
                    break;
                }
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        this.pgrPropaganda.Value = i;

                        // The closure reads and resets timer on the UI thread. This is consistent
                        // only because Invoke waits, and it fires about once per 100 ticks, which
                        // lowers the shown seconds by one.
                        if (((timer == 99) && (txtTempo.Text != "")))
                        {
                            timer = 0;
                            int xTempo = TorleRix.Util.Converte.ToInt(txtTempo.Text) - 1;
                            txtTempo.Text = xTempo.ToString();

                            // Once the countdown reaches zero, the close button is enabled and
                            // labelled for Escape, even while the bar keeps filling.
                            if (xTempo <= 0)
                            {
                                txtMensagem.Text = "Pular";
                                txtTempo.Text = "ESC ";
                                btnFecharPropaganda.IsEnabled = true;

                            }
                        }
                    }
                    catch (Exception)
                    {}
                }));

                if (th == null)
                {
                    break;
                }
              
                // Reaching xMax clears th so the loop ends after this pass.
                if (i == xMax)// time on
                {
                    th = null;
                    //Finalizou mas ainda nao respondeu
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        // Only ads with TempoExibicao advance by themselves. An ad timed only by
                        // TempoMinimo stays until the user skips or answers.
                        if (Propagandas[IndexAtual].TempoExibicao > 0)                        
                            Registro_ProximaPropaganda();    
                    }));
                }

                
                i++;
                timer++;
            }

            th = null;
        }

        /// <summary>
        /// The extra thread only marshals straight back through Dispatcher.Invoke, so the browser
        /// work itself runs on the UI thread.
        /// </summary>
        private void CarregarHTML(bool xVisible)
        {                      
            new System.Threading.Thread(delegate()
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        // The browser is created on first use and reused afterwards. This way the
                        // LoadCompleted handler is attached only once.
                        if (wbPrincipal == null)
                        {
                            wbPrincipal = new WebBrowser();
                            Panel.SetZIndex(wbPrincipal, 1);
                            wbPrincipal.Visibility = System.Windows.Visibility.Visible;
                            wbPrincipal.Margin = new Thickness(0);
                            wbPrincipal.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                            wbPrincipal.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                            wbPrincipal.OverridesDefaultStyle = true;
                           
                            ScrollViewer.SetHorizontalScrollBarVisibility(wbPrincipal, ScrollBarVisibility.Hidden);
                            ScrollViewer.SetCanContentScroll(wbPrincipal, false);
                            ScrollViewer.SetVerticalScrollBarVisibility(wbPrincipal, ScrollBarVisibility.Disabled);
                         

                            GridWbBrowser.Children.Add(wbPrincipal);
                            Grid.SetRow(wbPrincipal, 0);
                            wbPrincipal.LoadCompleted += wbPrincipal_LoadCompleted;
                        }
                        // With false, a blank page is loaded instead of the current ad's HTML.
                        if (xVisible)
                        {
                            wbPrincipal.NavigateToString(Propagandas[IndexAtual].Html);
                            wbPrincipal.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            wbPrincipal.NavigateToString("<html></html>");
                            wbPrincipal.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    catch
                    {
                      
                    }
                }));
            }).Start();            
        }

        /// <summary>
        /// Moves to the next ad and resets the skip button, progress bar and countdown to their
        /// waiting state before the page loads and the timer starts. Any exception closes the
        /// window.
        /// </summary>
        private void Registro_ProximaPropaganda()
        {           
            try
            {
                IndexAtual++;

                // Moving past the last ad closes the window through Registro_Fechar.
                if (Propagandas.Count == IndexAtual)
                    Registro_Fechar();

                // RespostasDisponiveis holds the answer texts separated by ';'. For example,
                // "Sim;Não" gives two buttons.
                string[] xbotoes = Propagandas[IndexAtual].RespostasDisponiveis.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                this.btnFecharPropaganda.Visibility = System.Windows.Visibility.Visible;
                this.pgrPropaganda.Visibility = System.Windows.Visibility.Visible;
                this.txtMensagem.Text = "Aguarde";
                this.txtTempo.Text = "";
                btnFecharPropaganda.IsEnabled = false;

                this.pgrPropaganda.Minimum = 0;
                this.pgrPropaganda.Value = 0;

                // With no timing at all, an ad that has answers hides the close button so only an
                // answer moves on. An ad without answers can be skipped right away.
                if (((Propagandas[IndexAtual].TempoExibicao == 0) && (Propagandas[IndexAtual].TempoMinimo == 0)))
                {
                     if (xbotoes.Length > 0)
                    {
                        this.btnFecharPropaganda.Visibility = System.Windows.Visibility.Collapsed;
                    }
                     else
                    {
                        this.txtMensagem.Text = "Pular";
                        this.txtTempo.Text = "ESC ";
                        this.btnFecharPropaganda.IsEnabled = true;
                    }
                    this.pgrPropaganda.Visibility = System.Windows.Visibility.Collapsed;
                    
                }
                this.Visibility = System.Windows.Visibility.Visible;
                this.UpdateLayout();                
                CarregarHTML(true);
                // The raw split may hold empty entries, and Registro_GerarBotoes skips those
                // itself.
                Registro_GerarBotoes(Propagandas[IndexAtual].RespostasDisponiveis.Split(';'));
            }
            catch (Exception ex)
            {
                Registro_Fechar();
                th = null;
            }
        }

        /// <summary>
        /// Shows a loading message while fetching the ads for Configuracoes.Dominio. An empty list,
        /// a non-OK status or an exception closes the window, and the loading message is hidden in
        /// every case.
        /// </summary>
        private void Registro_ConsultarAPI()
        {
            try
            {
                Configuracoes.MostrarCarregando("Localizando Ofertas", "Por favor aguarde enquanto localizamos as ofertas disponíveis para seu Ponto de Venda", null, false, null);
                Classe.code.propaganda.clPropaganda.Propaganda clpropaganda = new Classe.code.propaganda.clPropaganda.Propaganda(Configuracoes.UrlAPIPropaganda);


                var retorno = clpropaganda.BuscarPropaganda(Configuracoes.Dominio);

                if (retorno.Item3 == HttpStatusCode.OK)
                {
                    Propagandas = retorno.Item1;
                    if (Propagandas == null || Propagandas.Count == 0)
                    {
                        Registro_Fechar();
                        th = null;
                        return;
                    }
                    // Ads with a higher Nivel are shown first.
                    Propagandas = Propagandas.OrderByDescending(x => x.Nivel).ToList();
                    Registro_ProximaPropaganda();
                }
                else
                {
                    Registro_Fechar();
                    th = null;
                }
            }
            catch (Exception ex)
            {
                th = null;
                Registro_Fechar();
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Posts the chosen answer for the current ad with a new (empty) Id and the logged-in user.
        /// </summary>
        private void Registro_EnviarChekin(string xResposta)
        {
            try
            {
                Configuracoes.MostrarCarregando("Enviando Feedback", "Por favor aguarde enquanto enviamos o feedback da oferta.", null, false, null);
                 
                clAnuncioResposta anuncioResposta = new clAnuncioResposta
                                                    {
                                                        AnuncioId = Propagandas[IndexAtual].AnuncioId,
                                                        Id = Guid.Empty,
                                                        Resposta = xResposta,
                                                        Usuario =Configuracoes.Login_Master
                                                    };

                Classe.code.propaganda.clPropaganda.Propaganda clpropaganda = new Classe.code.propaganda.clPropaganda.Propaganda(Configuracoes.UrlAPIPropaganda);
                var retorno = clpropaganda.ConfirmarLeitura(anuncioResposta);
                if (retorno.Item3 == HttpStatusCode.OK)
                {
                    // On success, this takes the same path as pressing close: it stops the timer
                    // and shows the next ad. Any other status closes the window.
                    this.btnFecharPropaganda_Click(null, null);
                }
                else
                {
                    Registro_Fechar();
                }
            }
            catch 
            {
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Clears the buttons, stops the timer and drops the list. A later Registro_Show on a
        /// reused instance would therefore fetch again.
        /// </summary>
        public void Registro_Fechar()
        {
            try
            {
                this.Registro_Limpar();
                this.Visibility = System.Windows.Visibility.Collapsed;
                th = null;
                IndexAtual = -1;
                Propagandas = null;
                this.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// The first call fetches from the API; later calls advance to the next ad.
        /// </summary>
        public void Registro_Show()
        {
            if (this.Propagandas == null)
            {
                this.Propagandas = new List<clHtml>();
                Registro_ConsultarAPI();
            }
            else
                Registro_ProximaPropaganda();    
        }

        /// <summary>
        /// Rebuilds GridBotoes as one row with one column per non-empty answer. Each button is
        /// labelled with its function key number and the answer text.
        /// </summary>
        private void Registro_GerarBotoes(string[] Botoes)
        {
            Registro_Limpar();

            Configuracoes.AlterarRenderizacao(Window.GetWindow(this));

            if (!CorInicializada)
            {
                    Configuracoes.Cor_PDV.InicializarCores(this, null);
                    CorInicializada = true;
            }
            Configuracoes.WhiteLabel(this, "Propaganda");
            GridBotoes.ColumnDefinitions.Clear();
            GridBotoes.RowDefinitions.Clear();
            GridBotoes.RowDefinitions.Add(new RowDefinition());
            Button btnPrimeiro = null;
            // Increments only for buttons that are actually created, so the label "F2" always
            // matches the second child of GridBotoes.
            int xPosicao = 1;
            foreach (var item in Botoes)
            {
                if (string.IsNullOrEmpty(item))
                    continue;

                GridBotoes.ColumnDefinitions.Add(new ColumnDefinition());

                Button btn = new Button();
                if (btnPrimeiro == null) btnPrimeiro = btn;

                TextBlock xTxtInline = new TextBlock();
                xTxtInline.Inlines.Add(new Bold(new Run("F" + xPosicao.ToString() + " ")));
                xTxtInline.Inlines.Add(new Run(item));     

                xTxtInline.FontSize = 30;
                btn.Content = xTxtInline;
                // The answer text is kept in Tag, and btn_Click sends it as the reply.
                btn.Tag = item;
                btn.Padding = new Thickness(10);
                btn.Visibility = System.Windows.Visibility.Visible;
                btn.HorizontalAlignment = HorizontalAlignment.Right;
                btn.Margin = new Thickness(0, 15, 15, 15);
                btn.MinWidth = 100;


                btn.Template = this.FindResource("BotaoPadrao") as ControlTemplate;
                btn.Background = this.FindResource("Terciaria_DestaqueBackground") as Brush;
                btn.BorderBrush = this.FindResource("Terciaria_DestaqueBackground") as Brush;
                btn.BorderThickness = new Thickness(0);
                // Without focus, the buttons do not take keyboard input, so keys keep reaching the
                // window's KeyDown handling.
                btn.Focusable = false;

                btn.Foreground = this.FindResource("Terciaria_ImageColor") as Brush;
                btn.SetBackgroundFocus(this.FindResource("Terciaria_Background") as Brush);
                btn.SetBackgroundHover(this.FindResource("Terciaria_BackHover") as Brush);
                btn.SetBackgroundDown(this.FindResource("Terciaria_BackDown") as Brush);
                
                btn.Click += btn_Click;
           
                // Places each button in the column just added for it.
                Grid.SetColumn(btn, GridBotoes.ColumnDefinitions.Count - 1);
                Grid.SetRow(btn, 0);
                this.GridBotoes.Children.Add(btn);
                xPosicao++;
            }          
        }
    
        /// <summary>
        /// Escape skips only when the countdown has enabled the close button. A function key
        /// presses the matching answer button.
        /// </summary>
        public void ManipulaTeclaForm(System.Windows.Input.KeyEventArgs xEvTecla)
        {
            try
            {
                switch (xEvTecla.Key)
                {
                    case Key.Escape:
                        if(btnFecharPropaganda.IsEnabled)
                            this.btnFecharPropaganda_Click(null, null);                      
                        break;
                    default:
                        if (xEvTecla.Key.ToString().Contains("F"))
                        {
                            // Removes the letter F from the key name. For example, F2 becomes "2",
                            // which selects the second button.
                            int xPosicao = TorleRix.Util.Converte.ToInt(xEvTecla.Key.ToString().Replace("F", ""));
                            if (xPosicao > 0)
                            {
                                // GridBotoes holds only the answer buttons, since
                                // Registro_GerarBotoes clears it first, so the index maps directly
                                // onto them.
                                if (GridBotoes.Children.Count >= xPosicao)
                                {
                                    btn_Click(GridBotoes.Children[xPosicao-1], null);
                                }
                            }
                        }
                       
                        break;
                }
            }
            catch{

            }
            finally
            {
            
                // Every key is marked handled, whether or not it matched an action.
                xEvTecla.Handled = true;
               
            }
          
        }

        public void Registro_Limpar()
        {
            this.GridBotoes.Children.Clear();
        }


        #endregion
        #region Eventos

        private void WbPrincipal_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Also called from ManipulaTeclaForm, with a grid child as sender and null arguments.
        /// </summary>
        protected void btn_Click(object sender, EventArgs e)
        {
            var xResposta = ((Button)sender).Tag.ToString();
            string alert = xResposta.ToString();
            Registro_EnviarChekin(alert);
        }

        /// <summary>
        /// Clearing th stops any running timer before the next ad starts its own.
        /// </summary>
        private void btnFecharPropaganda_Click(object sender, RoutedEventArgs e)
        {
            th = null;
            Registro_ProximaPropaganda();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Registro_Show();
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Logs the element stored in the window's Tag, by name or type, together with the
                // key, before handling it.
                FrameworkElement xFoco = Tag as FrameworkElement;
                string xNomeFoco = (xFoco == null) ? null : (string.IsNullOrEmpty(xFoco.Name) ? xFoco.GetType().Name : xFoco.Name);
                TorleRix.Util.Log.SalvarLogDia("_keyDown", this.GetType().Name + " FOCO: " + ((xFoco == null) ? "NULL" : xNomeFoco) + " TECLA: " + e.Key.ToString());
            }
            catch (Exception ex)
            { /*Nao faz nada*/
            }
            this.ManipulaTeclaForm(e);
        }

        private void wbPrincipal_LoadCompleted(object sender, NavigationEventArgs e)
        {
            // Hides the page's scrollbars through the browser's execScript.
            var javaScriptCode = "document.body.style.overflow ='hidden'";
            WebBrowser browser = (WebBrowser)sender;
            browser.InvokeScript("execScript", new object[] { javaScriptCode, "JavaScript" });

            // Starts the timer only for ads with some timing and only if no timer thread is still
            // running.
            if (Propagandas != null)
                if (Propagandas[IndexAtual].TempoExibicao > 0 || Propagandas[IndexAtual].TempoMinimo > 0)
                    if (th == null)
                    {
                        th = new Thread(new ThreadStart(WorkTimeHtml));
                        th.Start();
                    }
        }
        #endregion
    }
}
