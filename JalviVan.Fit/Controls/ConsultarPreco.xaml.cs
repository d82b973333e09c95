/*
 * Implements a WPF price-lookup panel that turns a typed or scanned code into a product's price,
 * description, photo and any promotion currently in force. The host form passes keystrokes to
 * ManipulaTeclaForm: Return runs Registro_Procurar_Produto, Escape raises OnFechar, and other keys
 * edit TxtCodigo. A lookup parses the code, queries the product, may replace the quantity with a
 * scale reading, and then calls Registro_CarregarPromocaoVigente. That method resets to the
 * compact layout through Registro_LayoutPadrao and switches to the taller promotion layout only
 * when a promotion applies. The Achou flag makes the first key after a successful lookup clear the
 * screen before that key is handled.
 */
using JalviVan.Dispositivos.Impressor;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using System;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using static JalviVan.Fit.Classe.code.clProduto;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for ConsultarPreco.xaml
    /// </summary>
    public partial class ConsultarPreco : UserControl
    {
        public int IdCadastro { get; set; }
        /// <summary>
        /// Price table id passed to the product query, so the price shown depends on which table
        /// the host selects.
        /// </summary>
        public int IdTabPreco { set; get; }
        /// <summary>
        /// Fallback code, copied into TxtCodigo when the field is empty at lookup time.
        /// </summary>
        public string CodigoProduto { set; get; }
        /// <summary>
        /// Gate checked by the close timer, which raises OnFechar only if this is still true when
        /// it fires; clearing the screen or typing sets it back to false.
        /// </summary>
        public bool PodeFechar;

        public delegate void Fechar();
        /// <summary>
        /// Raised on Escape, on the cancel button (which goes through Escape) and on the close
        /// timer's tick; what closing means is up to the subscriber.
        /// </summary>
        public event Fechar OnFechar;

        public ConsultarPreco()
        {
            this.PodeFechar = false;

            InitializeComponent();
            this.ImgVoltar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            Configuracoes.Cor_PDV.InicializarCores(this);

            // The promotion panel starts hidden and only Registro_CarregarPromocaoVigente makes it
            // visible.
            this.BrdPromocoes.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Set only after a lookup finishes without error; ManipulaTeclaForm reads it to wipe the
        /// old result before the next code is typed.
        /// </summary>
        private bool Achou { set; get; }

        /// <summary>
        /// Reads the code from TxtCodigo, fills the price, description, photo and promotion fields,
        /// and shows a "not found" text on any failure instead of throwing.
        /// </summary>
        public void Registro_Procurar_Produto()
        {
            try
            {
                if (this.TxtCodigo.Text == string.Empty && string.IsNullOrEmpty(this.CodigoProduto))
                    return;

                // Copies the fallback code into the text box so the parsing below works from a
                // single source.
                if (this.TxtCodigo.Text == string.Empty)
                    this.TxtCodigo.Text = this.CodigoProduto;

                Configuracoes.MostrarCarregando("Localizando Produto", "Estamos Procurando Código digitado no Banco de Dados");

                clProduto.Produto_Dados Produto = new clProduto.Produto_Dados
                {
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    StringConexao = Configuracoes.StringConexao
                };

                decimal xQuantidade = 1;

                // Scale barcode case: 13 characters starting with "2", when TamanhoCodBalanca is
                // not 13. For example, with TamanhoCodBalanca 4, "2001230004509" gives
                // Substring(1,4) "0012", which becomes 12 and then "12", dropping the leading
                // zeros. The remaining digits are ignored and the quantity stays 1.
                if (this.TxtCodigo.Text.Length == 13 && this.TxtCodigo.Text.Substring(0, 1).Equals("2") && Configuracoes.TamanhoCodBalanca != 13)
                    Produto.CodProduto = Converte.ToInt(this.TxtCodigo.Text.Substring(1, Configuracoes.TamanhoCodBalanca)).ToString();
                else
                    if (this.TxtCodigo.Text.Contains("*"))
                {
                    // "quantity*code" input: "3*789" gives quantity 3 and code "789". Because
                    // empty entries are removed, "*789" has one element and is treated as the code
                    // alone with quantity 1.
                    string[] xLista = this.TxtCodigo.Text.Split(new string[] { "*" }, StringSplitOptions.RemoveEmptyEntries);

                    if (xLista.Length > 1)
                    {
                        xQuantidade = Converte.ToDecimal(xLista[0]);
                        Produto.CodProduto = Converte.ParseString(xLista[1]);
                    }
                    else
                        Produto.CodProduto = Converte.ParseString(xLista[0]);
                }
                else
                    Produto.CodProduto = this.TxtCodigo.Text;

                // A quantity of 0 is forced back to 1 so the totals computed below are not zero.
                if (xQuantidade == 0)
                    xQuantidade = 1;

                List<clProduto.Produto_Dados.ProdutoPesq> xProdutos = Produto.Registro_LocalizarPesqProd(this.IdTabPreco);
                Configuracoes.OcultarCarregando();

                // Treats RetNumero 1, null or an empty list as not found. Registro_Limpar also
                // empties TxtCodigo, and Achou stays false.
                if (Produto.RetNumero == 1 || xProdutos == null || xProdutos.Count == 0)
                {
                    this.Registro_Limpar();
                    this.TxtDescricao.Text = "Produto não Localizado";
                    return;
                }

                ///Se o produto for da balança(IndBal) e o modelo da balança estiver definido (clDispositivos.Balanca.ModeloBalanca != 0) faz a leitura do peso na balança.
                if (xProdutos[0].IndBal == 1 && clDispositivos.Balanca.ModeloBalanca != 0)
                {
                    // Repeats the scale read until it returns a positive weight, or until the user
                    // answers "Não". That answer throws into the catch below, which falls back to
                    // quantity 1, as does any exception from the read itself. The weight replaces
                    // any quantity parsed from "quantity*code".
                    Boolean xTentarNovamente = true;
                    while (xTentarNovamente)
                    {
                        try
                        {
                            Configuracoes.MostrarCarregando("Lendo Balança", "Aguarde enquanto realizamos a Leitura da Balança. Este procedimento pode demorar até 15 Segundos");
                            xQuantidade = clDispositivos.Balanca.PegarPeso();
                            Configuracoes.OcultarCarregando();

                            if (clDispositivos.Balanca.RetNumero == 1 || xQuantidade <= 0)
                            {
                                if (Configuracoes.MostrarMensagem("Leitura da Balança", "Não foi possível realizar a Leitura da Balança. Deseja tentar mais uma Vez?", Mensagem.TpMensagem.Pergunta)
                                    == "Não")
                                    throw new Exception();
                            }
                            else
                                xTentarNovamente = false;
                        }
                        catch
                        {
                            xQuantidade = Converte.CDecimal(1, Configuracoes.Casas_Qtde);
                            xTentarNovamente = false;
                        }
                    }
                }

                // Printer beep; any exception is swallowed so a printer problem does not stop the
                // price from being shown.
                try
                {
                    /// Mande um beep na impressora para acusar que passou o produto e já buscou na Base de Dados
                    if (clDispositivos.ImpressoraTermica != null)
                        clDispositivos.ImpressoraTermica.Impressor.AvisoSonoro(2, 150);
                }
                catch { }

                // The unit price and plain description are shown first and are overwritten below
                // when the quantity is not 1.
                this.TxtValor.Text = Configuracoes.RetornaValor(xProdutos[0].VUnCom);
                this.TxtDescricao.Text = Converte.CString(xProdutos[0].DescProduto);

                this.Registro_CarregarFotoProduto(xProdutos[0].CodProduto.ToString());

                // With a quantity other than 1, the value line shows the extended price. For
                // example, 2.5 KG at 4.00 gives 2.5 × 4.00 = 10.00, rounded to Casas_Valor. The
                // unit price moves under the description.
                if (xQuantidade != 1)
                {
                    this.TxtValor.Text = $"{Configuracoes.RetornaQuantidade(xQuantidade)} {xProdutos[0].UCom} = {Configuracoes.RetornaValor(Converte.CDecimal(xQuantidade * Converte.CDecimal(xProdutos[0].VUnCom, Configuracoes.Casas_Valor), Configuracoes.Casas_Valor))}";
                    this.TxtDescricao.Text = $"{Converte.CString(xProdutos[0].DescProduto)}{Environment.NewLine}{Configuracoes.RetornaValor(xProdutos[0].VUnCom)} {xProdutos[0].UCom}";
                }

                /// Monta as consultas de Preco/Promoção...
                Configuracoes.MostrarCarregando("Localizando Promoção", "Estamos Validando a Vigência de Promoções Para o Produto...");

                // The effective quantity (typed, weighed or 1) is passed on so promotion totals
                // match what is shown above.
                this.Registro_CarregarPromocaoVigente(Converte.CInt(xProdutos[0].IdProduto), xProdutos[0].CodProduto.ToString(), xProdutos[0].UCom.ToString(), xQuantidade);

                Configuracoes.OcultarCarregando();

                this.Achou = true;
            }
            catch
            {
                // Any exception in the lookup hides the loading indicator and shows "not found";
                // TxtCodigo keeps its text and Achou is not set.
                Configuracoes.OcultarCarregando();
                this.TxtDescricao.Text = "Produto não Localizado";
            }
        }

        /// <summary>
        /// Restores the compact layout, then takes the first promotion returned for the code whose
        /// IdProduto matches. It returns leaving the compact layout when there is none or its
        /// VPromocao is not positive; otherwise it computes the total for the quantity and fills
        /// the promotion panel.
        /// </summary>
        private void Registro_CarregarPromocaoVigente(int idProduto, string codProduto, string unidadeComercial, decimal xQuantidade = 1)
        {
            this.Registro_LayoutPadrao();

            clPromocao.Promocoes_Vigentes Promocao = new clPromocao.Promocoes_Vigentes
            {
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                StringConexao = Configuracoes.StringConexao,
                CodProduto = codProduto
            }
            .Registro_LocalizarPromocoesVigentes()
            .Where(p => p.IdProduto == idProduto)
            .FirstOrDefault();

            if (Promocao == null)
                return;

            if (Promocao.VPromocao <= 0)
                return;

            // For the progressive-discount type, VPromocao is read as a discount per full block of
            // QPromocao units rather than as a unit price.
            bool xPromoDesconto = Promocao.TpPromocao == (int)TipoPromocao.DescontoProgressivoXYZW;
            bool xPromocaoProgressiva = false;

            decimal valorDesconto = 0.0m;
            // Default total, which is what DE/POR promotions keep: quantity × promotional price.
            decimal xValorTotal = xQuantidade * Converte.CDecimal(Promocao.VPromocao, Configuracoes.Casas_Valor);

            /// Promoções : DePor, que é para todos os Dias e Horários e as demais que possuem detalhes de Quantidades e Valores minimos...
            if (Promocao.TpPromocao != (int)TipoPromocao.DePor)
            {
                // Every type except DE/POR shows the minimum-value and quantity fields and swaps
                // the DE/POR grid for the wholesale grid.
                this.LblValorMinimo.Visibility = Visibility.Visible;
                this.TxtValorMinimo.Visibility = Visibility.Visible;
                this.LblQuantidade.Visibility = Visibility.Visible;
                this.TxtQuantidade.Visibility = Visibility.Visible;
                this.GrdAtacado.Visibility = Visibility.Visible;
                this.GrdDePor.Visibility = Visibility.Collapsed;

                if (xPromoDesconto)
                {
                    this.LblPrecoUnitario.Text = "DESCONTO";
                    if (Promocao.QPromocao > 0 && xQuantidade >= Promocao.QPromocao)
                    {
                        xPromocaoProgressiva = true;
                        // Counts whole blocks only. With QPromocao 3, quantity 7, VPromocao 1.50
                        // and ValorVendaProduto 4.00: floor(7/3) = 2, so the discount is 3.00 and
                        // the total is 28.00 − 3.00 = 25.00.
                        decimal division = decimal.Floor(xQuantidade / Promocao.QPromocao);
                        valorDesconto = division * Promocao.VPromocao;
                        xValorTotal = (xQuantidade * Promocao.ValorVendaProduto) - valorDesconto;
                    }
                    else
                        xValorTotal = 0;
                }
                else if (xQuantidade >= Promocao.QPromocao)
                {
                    // The other quantity-based types price the whole quantity at VPromocao once it
                    // reaches QPromocao. With QPromocao 6 and VPromocao 3.50, quantity 6 gives
                    // 21.00 and quantity 5 gives 0, which later shows the "less than" message.
                    xValorTotal = xQuantidade * Promocao.VPromocao;
                }
                else
                {
                    xValorTotal = 0;
                }
            }

            // Both values are rounded to Casas_Valor before display.
            xValorTotal = Converte.CDecimal(xValorTotal, Configuracoes.Casas_Valor);
            valorDesconto = Converte.CDecimal(valorDesconto, Configuracoes.Casas_Valor);

            this.TxtValorOrig.Text = Configuracoes.RetornaValor(Promocao.ValorVendaProduto);

            this.TxtValorPromocaoDePor.Text = Configuracoes.RetornaValor(Promocao.VPromocao);

            this.TxtDescPromocao.Text = Promocao.DescPromocao;
            this.TxtValorPromocao.Text = Configuracoes.RetornaValor(Promocao.VPromocao);
            this.TxtDInicial.Text = Promocao.DInicio.Value.ToString("dd/MM/yyyy");
            this.TxtDFinal.Text = Promocao.DFinal.Value.ToString("dd/MM/yyyy");
            this.TxtValorMinimo.Text = Configuracoes.RetornaValor((decimal)Promocao.VMinimo);
            this.TxtQuantidade.Text = Configuracoes.RetornaQuantidade(Promocao.QPromocao);

            // Progressive discount shows either the applied total with its discount, or, below the
            // threshold, a line describing the discount offered for QPromocao units.
            if (xPromoDesconto)
            {
                this.TxtValorTotalPromocao.Text = xPromocaoProgressiva ? $"{Configuracoes.RetornaQuantidade(xQuantidade)} {unidadeComercial} = {Configuracoes.RetornaValor(xValorTotal)} (desconto {Configuracoes.RetornaValor(valorDesconto)})" :
                                                                          $"{Configuracoes.RetornaValor(Promocao.VPromocao)} de desconto na compra de {Configuracoes.RetornaQuantidade(Promocao.QPromocao)} {unidadeComercial}";
            }
            else
            {
                // A zero total means the quantity did not reach the threshold. The message reuses
                // the formatted quantity already placed in TxtQuantidade.
                this.TxtValorTotalPromocao.Text = xValorTotal <= 0 ? $"QUANTIDADE INFORMADA MENOR QUE {this.TxtQuantidade.Text} {unidadeComercial}" :
                                                  $"{Configuracoes.RetornaQuantidade(xQuantidade)} {unidadeComercial} X {this.TxtValorPromocao.Text} = R$ {xValorTotal}";
            }

            string TxtHorario = string.Empty;
            // DiasSemana is a bit mask: Sunday 1, Monday 2, up to Saturday 64. Every day except
            // Sunday is added with a "." prefix. Replacing " ." with " - " joins the days, and the
            // remaining dots are removed. For example, 65 gives "Dom .Sáb" and then "Dom - Sáb"; 6
            // gives ".Seg .Ter " and then "Seg - Ter ".
            if (Promocao.DiasSemana > 0)
            {
                if ((Promocao.DiasSemana & 1) > 0)
                    TxtHorario += "Dom ";

                if ((Promocao.DiasSemana & 2) > 0)
                    TxtHorario += ".Seg ";

                if ((Promocao.DiasSemana & 4) > 0)
                    TxtHorario += ".Ter ";

                if ((Promocao.DiasSemana & 8) > 0)
                    TxtHorario += ".Qua ";

                if ((Promocao.DiasSemana & 16) > 0)
                    TxtHorario += ".Qui ";

                if ((Promocao.DiasSemana & 32) > 0)
                    TxtHorario += ".Sex ";

                if ((Promocao.DiasSemana & 64) > 0)
                    TxtHorario += ".Sáb";

                TxtHorario = TxtHorario.Replace(" .", " - ").Replace(".", "");
            }

            string TxtHorarioPromocao = "";
            // Hours are integers in HHMM form. The range appears only when both ends are above
            // zero, so a start of 0000 hides it.
            if ((Promocao.HInicio > 0) && (Promocao.HFinal > 0))
            {
                TxtHorarioPromocao = $" | Das {FormataHora((int)Promocao.HInicio)} às {FormataHora((int)Promocao.HFinal)}";
            }

            string strValorMinimo = string.Empty;
            if (Promocao.VMinimo > 0)
            {
                // VMinimo is written here as a raw decimal, not through RetornaValor as the other
                // values are.
                strValorMinimo = $" | Cupom mínimo de R$ {Promocao.VMinimo}";
            }

            this.TxtHorario.Text = TxtHorario + TxtHorarioPromocao + strValorMinimo;

            this.TxtTipoPromoção.Text = "INFORMAÇÕES DA PROMOÇÃO - ";
            // Appends the enum's Description to the header. A TpPromocao value with no case leaves
            // only the prefix, and both wholesale types read "ATACADO".
            switch (Promocao.TpPromocao)
            {
                case (int)TipoPromocao.DePor:
                    this.TxtTipoPromoção.Text += EnumHelper.GetEnumDescription(TipoPromocao.DePor);
                    break;
                case (int)TipoPromocao.CadaXPagueY:
                    this.TxtTipoPromoção.Text += EnumHelper.GetEnumDescription(TipoPromocao.CadaXPagueY);
                    break;
                case (int)TipoPromocao.AtacadoValor:
                    this.TxtTipoPromoção.Text += EnumHelper.GetEnumDescription(TipoPromocao.AtacadoValor);
                    break;
                case (int)TipoPromocao.AtacadoPorcento:
                    this.TxtTipoPromoção.Text += EnumHelper.GetEnumDescription(TipoPromocao.AtacadoPorcento);
                    break;
                case (int)TipoPromocao.LeveXPagueY:
                    this.TxtTipoPromoção.Text += EnumHelper.GetEnumDescription(TipoPromocao.LeveXPagueY);
                    break;
                case (int)TipoPromocao.DescontoProgressivoXYZW:
                    this.TxtTipoPromoção.Text += EnumHelper.GetEnumDescription(TipoPromocao.DescontoProgressivoXYZW);
                    break;
            }

            // Switches to the taller promotion layout; Registro_LayoutPadrao reverses each of
            // these settings.
            this.VwBox.MaxHeight = 710;
            this.BrdPrincipal.Height = 700;
            this.BrdPrincipal.CornerRadius = new CornerRadius(0, 30, 0, 0);
            this.BrdConteudo.CornerRadius = new CornerRadius(0);
            this.BrdPromocoes.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Pads to four digits and splits off the last two as minutes: 830 becomes "0830" and then
        /// "08h30", and 1945 becomes "19h45".
        /// </summary>
        private static string FormataHora(int time)
        {
            string xHora = time.ToString("D4");
            string xHor = xHora.Substring(0, xHora.Length - 2);
            string xMin = xHora.Substring(xHora.Length - 2);
            return $"{xHor}h{xMin}";
        }

        /// <summary>
        /// Compact layout with no promotion. It runs before every promotion lookup and on clear, so
        /// an earlier promotion never stays on screen.
        /// </summary>
        private void Registro_LayoutPadrao()
        {
            this.VwBox.MaxHeight = 500;
            this.BrdPrincipal.Height = 600;
            this.BrdPrincipal.CornerRadius = new CornerRadius(0, 30, 0, 30);
            this.BrdConteudo.CornerRadius = new CornerRadius(0, 0, 0, 29);
            this.BrdPromocoes.Visibility = Visibility.Collapsed;

            this.GrdAtacado.Visibility = Visibility.Collapsed;
            this.GrdDePor.Visibility = Visibility.Visible;

            this.LblValorMinimo.Visibility = Visibility.Collapsed;
            this.TxtValorMinimo.Visibility = Visibility.Collapsed;
            this.LblQuantidade.Visibility = Visibility.Collapsed;
            this.TxtQuantidade.Visibility = Visibility.Collapsed;

            this.LblPrecoUnitario.Text = "PREÇO UNITÁRIO";
        }

        /// <summary>
        /// When no photo is returned, the image is hidden and the description spans both grid
        /// columns; when a photo exists, the description shares the row with it.
        /// </summary>
        private void Registro_CarregarFotoProduto(string xCodigo)
        {
            ImageSource xImageSource = Configuracoes.RetornaFotoProduto(xCodigo);

            if (xImageSource == null)
            {
                this.ImgProduto.Visibility = Visibility.Collapsed;
                Grid.SetColumnSpan(this.TxtDescricao, 2);
            }
            else
            {
                this.ImgProduto.Visibility = Visibility.Visible;
                Grid.SetColumnSpan(this.TxtDescricao, 1);
            }

            this.ImgProduto.Source = xImageSource;
        }

        /// <summary>
        /// Returns the screen to its idle state and resets PodeFechar, so a pending timed close
        /// does not fire.
        /// </summary>
        public void Registro_Limpar()
        {
            this.PodeFechar = false;

            this.TxtCodigo.Text = string.Empty;
            this.TxtValor.Text = string.Empty;
            this.Registro_CarregarFotoProduto("");
            this.TxtDescricao.Text = "Digite ou Passe o Produto";

            this.Registro_LayoutPadrao();

            this.TxtDescPromocao.Text = "-";
            this.TxtValorPromocao.Text = "-";
            this.TxtDInicial.Text = "-";
            this.TxtDFinal.Text = "-";
            this.TxtQuantidade.Text = "-";
            this.TxtValorMinimo.Text = "-";
            this.TxtValorTotalPromocao.Text = "-";
            this.TxtTipoPromoção.Text = "-";
        }

        /// <summary>
        /// Starts a two-minute DispatcherTimer and marks the panel as closable; any reset of
        /// PodeFechar before the tick prevents the close.
        /// </summary>
        private void FecharTimeout()
        {
            DispatcherTimer timer = new DispatcherTimer();
            timer.Tick += TimerFechar_Tick;
            timer.Interval = new TimeSpan(0, 2, 0);
            timer.Start();
            this.PodeFechar = true;
        }

        /// <summary>
        /// Fires once: it raises OnFechar only if PodeFechar is still set, then stops its own timer
        /// either way.
        /// </summary>
        void TimerFechar_Tick(object sender, EventArgs e)
        {
            if (this.PodeFechar)
            {
                this.OnFechar?.Invoke();
            }
            ((DispatcherTimer)sender).Stop();
        }

        /// <summary>
        /// Entry point for keys from the host. If the previous lookup succeeded, it clears first,
        /// so Escape after a result both clears and closes, and any other key starts a fresh code.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (this.Achou)
            {
                this.Registro_Limpar();
                this.Achou = false;
            }

            if (xEvTecla.Key == Key.Escape)
            {
                this.OnFechar?.Invoke();
            }
            else if (xEvTecla.Key == Key.Return)
            {
                this.Registro_Procurar_Produto();
            }
            else
            {
                // Keys are added to the code only while the control's Tag refers to TxtCodigo
                // (reference equality). Typing also cancels a pending timed close.
                if (this.Tag == this.TxtCodigo)
                {
                    this.PodeFechar = false;
                    this.TxtCodigo.Text = Configuracoes.RetornaStringControle(this.TxtCodigo.Text, xEvTecla, false, false);
                }
            }
        }

        /// <summary>
        /// Builds an Escape KeyEventArgs for this control's presentation source, so the cancel
        /// button follows exactly the same path as pressing Escape.
        /// </summary>
        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.PresentationSource xSource = System.Windows.PresentationSource.FromDependencyObject(this);
            KeyEventArgs KeyEventArgs = new KeyEventArgs(System.Windows.Input.Keyboard.PrimaryDevice,
                        xSource, 0, Key.Escape) { RoutedEvent = Keyboard.KeyDownEvent };
            this.ManipulaTeclaForm(KeyEventArgs);
        }

        /// <summary>
        /// Stored in TpPromocao as int. CadaXPagueY and AtacadoValor take the implicit values 1 and
        /// 2, while the rest are fixed explicitly. The Description text is what appears in the
        /// promotion header.
        /// </summary>
        private enum TipoPromocao
        {
            [Description("DE/POR")]
            DePor = 0,
            [Description("CADAXPAGUEY")]
            CadaXPagueY,
            [Description("ATACADO")]
            AtacadoValor,
            [Description("ATACADO")]
            AtacadoPorcento = 6,
            [Description("LEVEXPAGUEY")]
            LeveXPagueY = 7,
            [Description("XYZ=W")]
            DescontoProgressivoXYZW = 20
        }
    }
}
