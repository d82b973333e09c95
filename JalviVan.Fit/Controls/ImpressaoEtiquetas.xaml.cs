/*
 * Runs a label-printing screen: the user picks a label layout from a list of buttons, then types
 * or scans a product code, optionally prefixed by a quantity and '*', and the matching labels are
 * sent to the configured label printer. Show loads the layout list and resets the input.
 * ManipulaTeclaForm routes keys to either the layout list or the product search, depending on
 * whether this.Tag points at GridScrollEtiqueta. The highlighted layout button lives in
 * GridScrollEtiqueta.Tag, and the hidden first TextBlock inside each button carries its layout id.
 * A successful print stores the chosen layout as the new default in Configuracoes.
 */
using JalviVan.Dispositivos.Display;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using TorleRix.Util;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace JalviVan.Fit.Controls
{
  public partial class ImpressaoEtiquetas : UserControl, IKeyDown
  {
    /// <summary>
    /// Layout id the list is filtered to; 0 means every layout is shown. It is set from
    /// Configuracoes.IdEtiquetaPadrao in Show, set to 0 by BtnTrocar_Click, and set from the
    /// clicked button in Registro_SelecionarEtiqueta.
    /// </summary>
    private int IdEtiquetaSelecionada;
    /// <summary>
    /// Rows from Etiqueta_Dados.Registro_Consulta, read through the eti_idEtiqueta and
    /// eti_descEtiqueta columns.
    /// </summary>
    private DataTable TbEtiquetas;

    /// <summary>
    /// Raised by Escape on an empty code box and by the cancel button; nothing happens when no
    /// handler is attached.
    /// </summary>
    public event ImpressaoEtiquetas.Fechar OnFechar;

    /// <summary>
    /// The selection is seeded before the list is filled, so a default id above 0 makes the list
    /// start collapsed to that single layout.
    /// </summary>
    public void Show()
    {
      this.IdEtiquetaSelecionada = JalviVan.Fit.Code.Configuracoes.IdEtiquetaPadrao;
      this.Registro_Preencher_Etiquetas();
      this.TxtCodigo.Text = string.Empty;
      this.Registro_Limpar();
      JalviVan.Fit.Code.Configuracoes.Registro_PreencherCaminhoImpressora(this.LblCaminhoImpressora);
    }

    /// <summary>
    /// Does nothing on empty input; any exception is discarded, and the finally block still hides
    /// the loading overlay.
    /// </summary>
    private void Registro_ProcurarProduto()
    {
      try
      {
        if (this.TxtCodigo.Text == string.Empty)
          return;
        JalviVan.Fit.Code.Configuracoes.MostrarCarregando("Localizando Produto", "Estamos Procurando Código digitado no Banco de Dados");
        // Text before the first '*' is the quantity, otherwise 1. For "3*789", xQtde is CInt("3")
        // = 3 and the code is "789". Text built with the Multiply key holds " * ", so both parts
        // keep their spaces and rely on Converte to handle them.
        int xQtde = this.TxtCodigo.Text.IndexOf("*") > -1 ? Converte.CInt(this.TxtCodigo.Text.Substring(0, this.TxtCodigo.Text.IndexOf('*'))) : 1;
        JalviVan.Fit.Classe.code.clProduto.Produto_Dados prodDados = new JalviVan.Fit.Classe.code.clProduto.Produto_Dados();
        prodDados.Id_Master = JalviVan.Fit.Code.Configuracoes.Id_Master;
        prodDados.Id_LojaMaster = JalviVan.Fit.Code.Configuracoes.Id_Loja;
        prodDados.StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao;
        prodDados.CodProduto = Converte.CString(this.TxtCodigo.Text.IndexOf("*") > -1 ? this.TxtCodigo.Text.Substring(this.TxtCodigo.Text.IndexOf('*') + 1) : this.TxtCodigo.Text);
        System.Collections.Generic.List<JalviVan.Fit.Classe.code.clProduto.Produto_Dados.ProdutoPesq> produtoPesqList = prodDados.Registro_LocalizarPesqProd();
        // RetNumero == 1 from the data object counts as failure, the same as a null or empty
        // result. Only the first match is printed.
        if (prodDados.RetNumero == 1 || produtoPesqList == null || produtoPesqList.Count == 0)
        {
          ((JalviVan.Dispositivos.Impressor.clPropriedadesImpressor) JalviVan.Fit.Code.clDispositivos.ImpressoraTermica.Impressor).AvisoSonoro((byte) 6, (short) 150);
          this.TxtMensagem.Text = "Código não Encontrado";
        }
        else
          this.Registro_Imprimir(xQtde, produtoPesqList[0].IdProduto, produtoPesqList[0].CodProduto, produtoPesqList[0].DescProduto);
      }
      catch
      {
      }
      finally
      {
        JalviVan.Fit.Code.Configuracoes.OcultarCarregando();
      }
    }

    /// <summary>
    /// Rebuilds the layout buttons from the database. When rows exist, it also puts keyboard focus
    /// on the list by setting this.Tag to the grid.
    /// </summary>
    private void Registro_Preencher_Etiquetas()
    {
      try
      {
        JalviVan.Fit.Classe.code.clEtiqueta.Etiqueta_Dados etiquetaDados = new JalviVan.Fit.Classe.code.clEtiqueta.Etiqueta_Dados();
        etiquetaDados.Id_Master = JalviVan.Fit.Code.Configuracoes.Id_Master;
        etiquetaDados.StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao;
        etiquetaDados.Id_LojaMaster = JalviVan.Fit.Code.Configuracoes.Id_Loja;
        JalviVan.Fit.Code.Configuracoes.MostrarCarregando("Localizando Formas de Pagamento", "Aguarde enquanto Localizamos as Formas de Pagamento Disponíveis");
        this.TbEtiquetas = etiquetaDados.Registro_Consulta();
        // An empty table, a null table and RetNumero == 1 all fall back to the "Nenhuma
        // Localizada" placeholder.
        if (this.TbEtiquetas == null || this.TbEtiquetas.Rows.Count == 0 || etiquetaDados.RetNumero == 1)
        {
          this.Registro_LimparGrid_Etiqueta(true);
        }
        else
        {
          this.Registro_LimparGrid_Etiqueta(false);
          this.Tag = this.GridScrollEtiqueta;
          // Removes the highlight from the previously selected button before the children are
          // cleared, because that button is about to leave the grid.
          if (this.GridScrollEtiqueta.Tag != null)
            JalviVan.Fit.Code.Configuracoes.Grid_PDV.RetiraFocusRegistro((System.Windows.Controls.Button) this.GridScrollEtiqueta.Tag);
          this.GridScrollEtiqueta.Tag = null;
          System.Windows.Controls.Button xBtnAtual = (System.Windows.Controls.Button) null;
          foreach (DataRow row in (InternalDataCollectionBase) this.TbEtiquetas.Rows)
          {
            bool local = true;
            // With a layout selected, every other row is skipped, so the list holds only that
            // layout's button.
            if (this.IdEtiquetaSelecionada > 0 && Converte.CInt(row["eti_idEtiqueta"]) != this.IdEtiquetaSelecionada)
              local = false;
            if (local)
            {
              this.GridScrollEtiqueta.RowDefinitions.Add(new RowDefinition());
              System.Windows.Controls.Button gridRegEtiqueta = this.RetornaGridReg_Etiqueta(Converte.CInt(row["eti_idEtiqueta"]), Converte.CString(row["eti_descEtiqueta"]), 80);
              this.GridScrollEtiqueta.Children.Add(gridRegEtiqueta);
              Grid.SetRow(gridRegEtiqueta, this.GridScrollEtiqueta.RowDefinitions.Count - 1);
              Grid.SetColumn(gridRegEtiqueta, 0);
              // Remembers the button of the saved default layout so it gets the highlight; when
              // there is no such button, the first child is used.
              if (Converte.CInt(row["eti_idEtiqueta"]) == JalviVan.Fit.Code.Configuracoes.IdEtiquetaPadrao)
                xBtnAtual = (System.Windows.Controls.Button) this.GridScrollEtiqueta.Children[this.GridScrollEtiqueta.Children.Count - 1];
            }
          }
          if (xBtnAtual == null)
            xBtnAtual = (System.Windows.Controls.Button) this.GridScrollEtiqueta.Children[0];
          if (this.GridScrollEtiqueta.Children.Count > 0)
          {
            this.GridScrollEtiqueta.Tag = xBtnAtual;
            // A 1 ms DispatcherTimer runs AdicionaFocusRegistro on a later dispatcher tick instead
            // of inside this method. The handler stops the timer, so it fires only once.
            DispatcherTimer timer = new DispatcherTimer()
            {
              Interval = new TimeSpan(0, 0, 0, 0, 1)
            };
            timer.Tick += (EventHandler) ((s, ev) =>
            {
              JalviVan.Fit.Code.Configuracoes.Grid_PDV.AdicionaFocusRegistro(this.ScrollEtiqueta, this.GridScrollEtiqueta, xBtnAtual, true, (Control) this);
              this.GridScrollEtiqueta.Tag = xBtnAtual;
              ((DispatcherTimer) s).Stop();
            });
            timer.Start();
          }
          // In single-layout mode the Trocar button and GridControles are shown and scrolling is
          // disabled; in full-list mode they are hidden and the scrollbar is automatic.
          if (this.IdEtiquetaSelecionada > 0)
          {
            this.BtnTrocar.Visibility = Visibility.Visible;
            this.ScrollEtiqueta.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
            this.GridControles.Visibility = Visibility.Visible;
          }
          else
          {
            this.BtnTrocar.Visibility = Visibility.Collapsed;
            this.ScrollEtiqueta.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            this.GridControles.Visibility = Visibility.Collapsed;
          }
          JalviVan.Fit.Code.Configuracoes.OcultarCarregando();
        }
      }
      catch
      {
        // On any error the list is reset to the placeholder, which also clears
        // GridScrollEtiqueta.Tag.
        this.Registro_LimparGrid_Etiqueta(true);
      }
      finally
      {
        JalviVan.Fit.Code.Configuracoes.OcultarCarregando();
      }
    }

    /// <summary>
    /// Always empties the grid. With xSemRegistro true, it also clears the highlighted-button
    /// reference and adds one non-focusable placeholder button that has no click handler.
    /// </summary>
    private void Registro_LimparGrid_Etiqueta(bool xSemRegistro)
    {
      try
      {
        this.GridScrollEtiqueta.Children.Clear();
        this.GridScrollEtiqueta.RowDefinitions.Clear();
        if (!xSemRegistro)
          return;
        // Cleared so that Enter or a new selection never refers to a button that was just removed.
        this.GridScrollEtiqueta.Tag = null;
        this.GridScrollEtiqueta.RowDefinitions.Add(new RowDefinition());
        System.Windows.Controls.Button button = new System.Windows.Controls.Button();
        button.Name = "BrdSemProd";
        button.Background = (Brush) this.FindResource("Primaria_Background");
        button.Focusable = false;
        button.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
        button.Padding = new Thickness(0.0);
        button.Tag = this.GridScrollEtiqueta;
        button.Template = (ControlTemplate) this.FindResource("BotaoPadrao");
        button.OverridesDefaultStyle = true;
        button.Height = 48.0;
        button.VerticalContentAlignment = VerticalAlignment.Center;
        button.HorizontalContentAlignment = HorizontalAlignment.Center;
        button.BorderBrush = (Brush) new BrushConverter().ConvertFrom("#00FFFFFF");
        button.BorderThickness = new Thickness(3.0);
        button.Cursor = System.Windows.Input.Cursors.Hand;
        TextBlock textBlock = new TextBlock();
        textBlock.Foreground = (Brush) this.FindResource("Primaria_DestaqueForeColor");
        textBlock.FontSize = 20.0;
        textBlock.VerticalAlignment = VerticalAlignment.Center;
        textBlock.Text = "Nenhuma Localizada";
        textBlock.TextAlignment = TextAlignment.Center;
        textBlock.HorizontalAlignment = HorizontalAlignment.Center;
        button.Content = textBlock;
        this.GridScrollEtiqueta.Children.Add(button);
        Grid.SetRow(button, this.GridScrollEtiqueta.RowDefinitions.Count - 1);
        Grid.SetColumn(button, 0);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// Builds one selectable row. The catch returns an empty Button, which has none of the inner
    /// Grid and id TextBlock that Registro_SelecionarEtiqueta reads.
    /// </summary>
    private System.Windows.Controls.Button RetornaGridReg_Etiqueta(
      int xIdEtiqueta,
      string xDescricao,
      int xHeight)
    {
      try
      {
        System.Windows.Controls.Button button1 = new System.Windows.Controls.Button();
        // WPF element names cannot contain '-', so the minus sign of a negative id is dropped: -5
        // gives "BrdFPag5".
        button1.Name = "BrdFPag" + xIdEtiqueta.ToString().Replace("-", "");
        button1.Click += new RoutedEventHandler(this.btnGridEtiqueta_Click);
        button1.Focusable = false;
        button1.Background = (Brush) this.FindResource("Primaria_Background");
        button1.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
        button1.Padding = new Thickness(0.0);
        button1.Tag = this.GridScrollEtiqueta;
        button1.Template = (ControlTemplate) this.FindResource("BotaoPadrao");
        button1.OverridesDefaultStyle = true;
        button1.Height = (double) xHeight;
        button1.BorderBrush = (Brush) new BrushConverter().ConvertFrom("#00FFFFFF");
        button1.BorderThickness = new Thickness(2.0);
        button1.ToolTip = "Clique para Selecionar esta Etiqueta";
        button1.Cursor = System.Windows.Input.Cursors.Hand;
        button1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
        button1.VerticalContentAlignment = VerticalAlignment.Stretch;
        button1.VerticalAlignment = VerticalAlignment.Top;
        Grid grid = new Grid();
        // A negative margin lets the content grid extend 1 unit past the button's padding edge on
        // every side.
        Thickness N = new Thickness(-1.0);
        grid.Margin = N;
        RowDefinition child1 = new RowDefinition();
        GridLength gridLength = new GridLength(1.0, GridUnitType.Star);
        child1.Height = gridLength;
        grid.RowDefinitions.Add(child1);
        ColumnDefinition child2 = new ColumnDefinition();
        gridLength = new GridLength(1.0, GridUnitType.Star);
        child2.Width = gridLength;
        grid.ColumnDefinitions.Add(child2);
        // This hidden TextBlock must stay the first child of the grid, because
        // Registro_SelecionarEtiqueta reads the id from Children[0].
        System.Windows.Controls.TextBlock textBlock1 = new System.Windows.Controls.TextBlock();
        textBlock1.Text = xIdEtiqueta.ToString();
        textBlock1.Visibility = Visibility.Collapsed;
        grid.Children.Add(textBlock1);
        System.Windows.Controls.TextBlock textBlock2 = new System.Windows.Controls.TextBlock();
        textBlock2.Text = xDescricao.ToString();
        textBlock2.FontSize = 28.0;
        textBlock2.FontWeight = FontWeights.Bold;
        textBlock2.Margin = new Thickness(10.0, 0.0, 0.0, 0.0);
        textBlock2.Foreground = (Brush) this.FindResource("Primaria_DestaqueForeColor");
        textBlock2.TextWrapping = TextWrapping.NoWrap;
        textBlock2.TextTrimming = TextTrimming.CharacterEllipsis;
        textBlock2.TextAlignment = TextAlignment.Left;
        textBlock2.VerticalAlignment = VerticalAlignment.Center;
        grid.Children.Add(textBlock2);
        Grid.SetRow(textBlock1, 0);
        Grid.SetRow(textBlock2, 0);
        Grid.SetColumn(textBlock2, 0);
        Grid.SetColumn(textBlock1, 0);
        button1.Content = grid;
        return button1;
      }
      catch
      {
        return new System.Windows.Controls.Button();
      }
    }

    /// <summary>
    /// Moves the highlight to the chosen button, reads its id and rebuilds the list filtered to it.
    /// this.Tag is cleared afterwards, so Enter then searches for a product instead of selecting a
    /// layout.
    /// </summary>
    private void Registro_SelecionarEtiqueta(System.Windows.Controls.Button xSelecao)
    {
      if (xSelecao == null)
        return;
      if (this.GridScrollEtiqueta.Tag != null)
        JalviVan.Fit.Code.Configuracoes.Grid_PDV.RetiraFocusRegistro((System.Windows.Controls.Button) this.GridScrollEtiqueta.Tag);
      JalviVan.Fit.Code.Configuracoes.Grid_PDV.AdicionaFocusRegistro(this.ScrollEtiqueta, this.GridScrollEtiqueta, xSelecao, true, (Control) this);
      this.GridScrollEtiqueta.Tag = xSelecao;
      // For a button built with id 12, Children[0].Text is "12", so IdEtiquetaSelecionada becomes
      // 12.
      this.IdEtiquetaSelecionada = Converte.CInt(((System.Windows.Controls.TextBlock) ((Grid) ((ContentControl) this.GridScrollEtiqueta.Tag).Content).Children[0]).Text);
      this.Registro_Preencher_Etiquetas();
      this.Tag = null;
    }

    /// <summary>
    /// Only resets the prompt text; the code box is left as it is.
    /// </summary>
    private void Registro_Limpar()
    {
      this.TxtMensagem.Text = "Digite ou Passe o Produto";
      this.TxtMensagem.Visibility = Visibility.Visible;
    }

    /// <summary>
    /// Loads the selected layout's settings, queries the label data for the product, builds the
    /// printer script and sends it to the configured port. On success the layout is saved as the
    /// default.
    /// </summary>
    private void Registro_Imprimir(
      int xQtde,
      int xIdProduto,
      string xCodigo,
      string xDescricao)
    {
      // With no label printer configured, the user is asked to choose one; printing stops if
      // Registro_SelecionarCaminhoImpressao returns false.
      if (string.IsNullOrEmpty(JalviVan.Fit.Code.Configuracoes.ImpressoraEtiqueta) && !JalviVan.Fit.Code.Configuracoes.Registro_SelecionarCaminhoImpressao(this.LblCaminhoImpressora))
        return;
      try
      {
        JalviVan.Fit.Classe.code.clEtiqueta.Etiqueta_Dados etiquetaDados = new JalviVan.Fit.Classe.code.clEtiqueta.Etiqueta_Dados();
        etiquetaDados.Id_Master = JalviVan.Fit.Code.Configuracoes.Id_Master;
        etiquetaDados.StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao;
        etiquetaDados.Id_LojaMaster = JalviVan.Fit.Code.Configuracoes.Id_Loja;
        etiquetaDados.IdEtiqueta = this.IdEtiquetaSelecionada;
        etiquetaDados.Registro_LocalizarID();
        if (etiquetaDados.RetNumero == 1)
        {
          ((JalviVan.Dispositivos.Impressor.clPropriedadesImpressor) JalviVan.Fit.Code.clDispositivos.ImpressoraTermica.Impressor).AvisoSonoro((byte) 6, (short) 150);
          JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Impressão de Etiquetas", "As configurações da etiqueta selecionada não foram encontradas.", Mensagem.TpMensagem.Alerta);
        }
        else
        {
          // The product filter is appended as SQL text built from the integer id, and xQtde is
          // passed through to the query.
          DataTable dataTable = etiquetaDados.Registro_ConsultaEtiquetas(" AND pro_idProduto = " + xIdProduto.ToString(), "Descricao", 500, xQtde);
          if (dataTable.Rows.Count == 0)
          {
            ((JalviVan.Dispositivos.Impressor.clPropriedadesImpressor) JalviVan.Fit.Code.clDispositivos.ImpressoraTermica.Impressor).AvisoSonoro((byte) 6, (short) 150);
            JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Impressão de Etiquetas", "Nenhum Produto foi selecionado para Impressão.", Mensagem.TpMensagem.Alerta);
          }
          else
          {
            string jobWork = string.Empty;
            string xEtiqueta = string.Empty;
            // The field list is split on ';' with empty entries dropped, so "cod;;desc;" becomes
            // ["cod", "desc"]. xEtiqueta is passed by ref but is not used afterwards.
            string str = TorleRix.Util.Impressao.Argox.Registro_RetornarScript(dataTable, etiquetaDados.Script, etiquetaDados.QCol, etiquetaDados.Campos.Split(new string[1]
            {
              ";"
            }, StringSplitOptions.RemoveEmptyEntries), ref xEtiqueta);
            TorleRix.Util.Impressao.ImprimirPorta("GENERICO", str, JalviVan.Fit.Code.Configuracoes.ImpressoraEtiqueta, 1);
            // Success or failure is read from the static Argox.RetNumero after the port write, and
            // RetTexto carries the reason.
            if (TorleRix.Util.Impressao.Argox.RetNumero == 1)
            {
              ((JalviVan.Dispositivos.Impressor.clPropriedadesImpressor) JalviVan.Fit.Code.clDispositivos.ImpressoraTermica.Impressor).AvisoSonoro((byte) 6, (short) 150);
              JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Impressão de Etiquetas", "Não foi possível realizar a impressão da etiqueta. Motivo: " + TorleRix.Util.Impressao.Argox.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
            {
              // Persists the configuration with the current layout id in place of the previous
              // default. The jobWork out value is not used here.
              JalviVan.Fit.Code.Configuracoes.CriarArquivoConfiguracao(out jobWork, JalviVan.Fit.Code.Configuracoes.StringConexao, JalviVan.Fit.Code.Configuracoes.PrefixoLoginCartao, JalviVan.Fit.Code.Configuracoes.ImpressoraEtiqueta, this.IdEtiquetaSelecionada, JalviVan.Fit.Code.Configuracoes.LocalBackupBD, JalviVan.Fit.Code.Configuracoes.DiasArmazenamentoBackup, JalviVan.Fit.Code.Configuracoes.LocalBackupVendas, JalviVan.Fit.Code.Configuracoes.TipoBackupVendas, JalviVan.Fit.Code.Configuracoes.TecladoVirtual, JalviVan.Fit.Code.Configuracoes.AltaQualidade, false);
              // Updating the in-memory default makes the next Show and list fill preselect this
              // layout.
              JalviVan.Fit.Code.Configuracoes.IdEtiquetaPadrao = this.IdEtiquetaSelecionada;
              ((JalviVan.Dispositivos.Impressor.clPropriedadesImpressor) JalviVan.Fit.Code.clDispositivos.ImpressoraTermica.Impressor).AvisoSonoro((byte) 2, (short) 150);
              this.TxtCodigo.Text = string.Empty;
              this.TxtMensagem.Text = xCodigo + " - " + xDescricao + " - Enviado para Impressão";
            }
          }
        }
      }
      catch (Exception ex)
      {
        JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Impressão de Etiquetas", "Houve um erro ao realizar a impressão da etiqueta. Motivo: " + ex.Message, Mensagem.TpMensagem.Alerta);
      }
    }

    /// <summary>
    /// Escape first clears typed text and only closes the screen when the box is already empty.
    /// Enter and the arrow keys act on the layout list only while this.Tag equals
    /// GridScrollEtiqueta.
    /// </summary>
    public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
    {
      if (xEvTecla.Key == Key.Escape)
      {
        if (this.TxtCodigo.Text.Length == 0)
        {
          ImpressaoEtiquetas.Fechar onFechar = this.OnFechar;
          if (onFechar == null)
            return;
          onFechar();
        }
        else
        {
          this.TxtCodigo.Text = string.Empty;
          this.Registro_Limpar();
        }
      }
      else if (xEvTecla.Key == Key.Return)
      {
        // this.Tag is set to the grid by Registro_Preencher_Etiquetas and cleared after a
        // selection, so Enter either confirms the highlighted layout or searches the typed code.
        if (this.Tag == this.GridScrollEtiqueta)
          this.Registro_SelecionarEtiqueta((System.Windows.Controls.Button) this.GridScrollEtiqueta.Tag);
        else
          this.Registro_ProcurarProduto();
      }
      else if (xEvTecla.Key == Key.F2)
        this.BtnTrocar_Click(null, null);
      else if (xEvTecla.Key == Key.Up || xEvTecla.Key == Key.Down)
      {
        if (this.Tag != this.GridScrollEtiqueta)
          return;
        JalviVan.Fit.Code.Configuracoes.Grid_PDV.ManipulaRegistrosGrid(this.ScrollEtiqueta, this.GridScrollEtiqueta, xEvTecla.Key, (Control) this, true);
      }
      else if (xEvTecla.Key == Key.Multiply && this.TxtCodigo.Text.IndexOf('*') == -1)
      {
        this.TxtCodigo.Text += " * ";
      }
      else
      {
        this.Registro_Limpar();
        // Any other key resets the prompt, and the new box text is computed from the key by
        // Configuracoes.RetornaStringControle.
        this.TxtCodigo.Text = JalviVan.Fit.Code.Configuracoes.RetornaStringControle(this.TxtCodigo.Text, xEvTecla);
      }
    }

    public void Registro_Display()
    {
    }

    /// <summary>
    /// Hooks color-loading handlers on each image before InicializarCores applies the palette to
    /// the whole control.
    /// </summary>
    public ImpressaoEtiquetas()
    {
      this.InitializeComponent();
      this.ImgImp.Loaded += new RoutedEventHandler(JalviVan.Fit.Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded);
      this.ImgVoltar.Loaded += new RoutedEventHandler(JalviVan.Fit.Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded);
      this.ImgCadastro.Loaded += new RoutedEventHandler(JalviVan.Fit.Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded);
      this.ImgUp.Loaded += new RoutedEventHandler(JalviVan.Fit.Code.Configuracoes.Cor_PDV.ImagePrimaria_Loaded);
      this.ImgDown.Loaded += new RoutedEventHandler(JalviVan.Fit.Code.Configuracoes.Cor_PDV.ImagePrimaria_Loaded);
      JalviVan.Fit.Code.Configuracoes.Cor_PDV.InicializarCores((Control) this);
    }

    private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
    {
      ImpressaoEtiquetas.Fechar onFechar = this.OnFechar;
      if (onFechar == null)
        return;
      onFechar();
    }

    /// <summary>
    /// Clearing the selection makes the rebuilt list show every layout again, with scrolling
    /// enabled.
    /// </summary>
    private void BtnTrocar_Click(object sender, RoutedEventArgs e)
    {
      this.IdEtiquetaSelecionada = 0;
      this.Registro_Preencher_Etiquetas();
    }

    /// <summary>
    /// The sender's Content is the inner Grid, whose Parent is the sender button itself.
    /// </summary>
    private void btnGridEtiqueta_Click(object sender, EventArgs e)
    {
      this.Registro_SelecionarEtiqueta((System.Windows.Controls.Button) ((Grid) ((ContentControl) sender).Content).Parent);
    }

    private void btnCaminhoImpressora_Click(object sender, RoutedEventArgs e)
    {
      JalviVan.Fit.Code.Configuracoes.Registro_SelecionarCaminhoImpressao(this.LblCaminhoImpressora);
    }

    /// <summary>
    /// When the hosting window is not an Administracao, a new one opens on the label screen;
    /// otherwise the existing window shows its label view internally.
    /// </summary>
    private void BtnAbrirTela_Click(object sender, RoutedEventArgs e)
    {
      if (System.Windows.Window.GetWindow((DependencyObject) this).GetType() != typeof (Administracao))
      {
        new Administracao().Show(Administracao.TpTelaInicial.Etiquetas, null, null);
      }
      else
      {
        Administracao window = (Administracao) System.Windows.Window.GetWindow((DependencyObject) this);
        window.MostrarEtiquetaInterna();
      }
    }

    public delegate void Fechar();
  }
}
