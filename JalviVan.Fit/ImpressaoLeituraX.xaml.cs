/*
 * Shows a dialog of yes/no options for a cash report and returns the user's choice to the caller
 * through the Cancelar and Visualizar flags once the window closes. The constructor sets the mode,
 * hides the Encerrantes row when Configuracoes.WsPosto is blank, picks which stored record to use,
 * then loads the saved choices into the radio buttons. The arrow keys move a selection border over
 * the grid rows and flip the option on the selected row. Confirm, view and Escape close the
 * window, and confirm and view first write the current choices back as a pipe-separated string.
 */
using System;
using System.Linq;
using System.Collections.Generic;


using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using JalviVan.Fit.Code;
using TorleRix.WPF.Toolkit;
using TorleRix.Util;

namespace JalviVan.Fit {
    /// <summary>
    /// Interaction logic for ImpressaoLeituraX.xaml
    /// </summary>
    public partial class ImpressaoLeituraX : Window {
        /// <summary>
        /// Row of the grid that holds the selection border BrdSel, kept in 0..6, or 0..5 when the
        /// Encerrantes row is hidden. The value wraps: with the Encerrantes row shown, Up from row
        /// 0 gives -1, which becomes 6, and Down from 6 gives 7, which becomes 0.
        /// </summary>
        public int LinhaRegistro {
            get {
                return linha_reg;
            }
            set {
                // Reads xNaoMostrarPosto, so it is only correct once the constructor has set that
                // field.
                if (value < 0) value = (xNaoMostrarPosto == true ? 5 : 6);
                if (value > (xNaoMostrarPosto == true ? 5 : 6)) value = 0;

                Grid.SetRow(BrdSel, value);
                linha_reg = value;
            }
        }
        
        /// <summary>
        /// Read by the caller after Close. Only the cancel path sets it to true.
        /// </summary>
        public bool Cancelar {
            get {
                return cancelar;
            }
        }

        /// <summary>
        /// True only when the window was closed through the view path (button or F2).
        /// </summary>
        public bool Visualizar {
            get {
                return visualizar;
            }
        }
        private Configuracoes.TpTelaConfiguracaoLeituraX TpTelaConfiguracaoLeituraX;
        private Classe.code.clPDV.TpRegMaster TpRelatorio { get; set; }
        /// <summary>
        /// The next properties read the live radio buttons, so the caller should read them after
        /// the dialog closes. Converte.CBool turns the nullable IsChecked into a plain bool.
        /// </summary>
        public bool ModeloDetalhado { get { return Converte.CBool(RdModeloSim.IsChecked); } }
        public bool DetalharSubCat { get { return Converte.CBool(RdAgrupSubSim.IsChecked); } }
        public bool DetalharProd { get { return Converte.CBool(RdAgrupProdSim.IsChecked); } }
        public bool DetalharVendedor { get { return Converte.CBool(RdAgrupVendSim.IsChecked); } }
        public bool DetalharVendedorItem { get { return Converte.CBool(RdAgrupVendItemSim.IsChecked); } }
        public bool AgruparFormaPagPorCancelamento { get { return Converte.CBool(RdCancSim.IsChecked); } }
        public bool Encerrantes { get {
                // With no WsPosto the Encerrantes row is hidden, so this reports false whatever
                // the hidden radio holds.
                if (string.IsNullOrWhiteSpace(Configuracoes.WsPosto)) return false;
                else return Converte.CBool(RdEncSim.IsChecked);
            }
        }
        private bool xNaoMostrarPosto;
        /// <summary>
        /// Sets the Sim defaults, then overwrites them from the saved record for TpRelatorio. That
        /// record must already be set when this runs.
        /// </summary>
        public void Registro_PreencherPadroes() {
            // Preenche todos os radiobuttons com o padrão SIM
            RdAgrupProdSim.IsChecked = true;
            RdAgrupVendSim.IsChecked = true;
            RdAgrupVendItemSim.IsChecked = true;
            RdModeloSim.IsChecked = true;
            RdEncSim.IsChecked = true;

            // Pega o ultimo registro de relatorio, pega o memo e verifica as configurações
            try {
                Classe.code.clPDV CLRegMaster = new Classe.code.clPDV();

                CLRegMaster.StringConexao = Configuracoes.StringConexao;
                CLRegMaster.Id_Master = Configuracoes.Id_Master;
                CLRegMaster.Id_LojaMaster = Configuracoes.Id_Loja;

                CLRegMaster.Registro_LocalizarCod(TpRelatorio);
                // Stops with the defaults when RetNumero is 1 or the stored text has no separator.
                if (CLRegMaster.RetNumero == 1 || !CLRegMaster.VConfig.Contains("|")) {
                    return;
                }

                // Fields are positional: model, product, seller, cancellation, Encerrantes,
                // subcategory, seller per item. This is not the order of the grid rows. Only a
                // field that converts to 0 switches its option to Não. For example, "1|0|1|1|0"
                // sets product and Encerrantes to Não and leaves the rest as they were.
                string[] sConfigs = CLRegMaster.VConfig.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                // Seta: Modelo Detalhado
                if (Converte.CInt(sConfigs[0]) == 0) {
                    RdModeloNao.IsChecked = true;
                }
                // Seta: Agrupar por Produto
                if (Converte.CInt(sConfigs[1]) == 0) {
                    RdAgrupProdNao.IsChecked = true;
                }
                // Seta: Agrupar por Vendedor
                if (Converte.CInt(sConfigs[2]) == 0) {
                    RdAgrupVendNao.IsChecked = true;
                }
                // Seta: Agrupar por Cancelamento
                if (Converte.CInt(sConfigs[3]) == 0) {
                    RdCancNao.IsChecked = true;
                }
                // Seta: Encerrantes
                if (Converte.CInt(sConfigs[4]) == 0) {
                    RdEncNao.IsChecked = true;
                }
                // Seta: Detalhamento Adicional de Categoria
                if (sConfigs.Length > 5) if (Converte.CInt(sConfigs[5]) == 0) {
                        RdAgrupSubNao.IsChecked = true;
                    }

                // Seta: Detalhamento Adicional de Vendedor do Item 
                if (sConfigs.Length > 6) if (Converte.CInt(sConfigs[6]) == 0) {
                        RdAgrupVendItemNao.IsChecked = true;
                    }

            } catch {
            }
        }

        /// <summary>
        /// Writes all seven flags in the same positional order the loader reads, "1" for Sim and
        /// anything else "0". For example, model Sim, product Sim, seller Não, and the rest Sim
        /// gives "1|1|0|1|1|1|1". Any exception is swallowed, so the callers still close the
        /// window.
        /// </summary>
        public void Registro_SalvarPadroes() {
            try {
                Classe.code.clPDV CLRegMaster = new Classe.code.clPDV();

                CLRegMaster.StringConexao = Configuracoes.StringConexao;
                CLRegMaster.Id_Master = Configuracoes.Id_Master;
                CLRegMaster.Id_LojaMaster = Configuracoes.Id_Loja;

                string xConfigs = (RdModeloSim.IsChecked == true ? "1" : "0");
                xConfigs += "|" + (RdAgrupProdSim.IsChecked == true ? "1" : "0");
                xConfigs += "|" + (RdAgrupVendSim.IsChecked == true ? "1" : "0");
                xConfigs += "|" + (RdCancSim.IsChecked == true ? "1" : "0");
                xConfigs += "|" + (RdEncSim.IsChecked == true ? "1" : "0");
                xConfigs += "|" + (RdAgrupSubSim.IsChecked == true ? "1" : "0");
                xConfigs += "|" + (RdAgrupVendItemSim.IsChecked == true ? "1" : "0");
                CLRegMaster.Registro_SalvarMaster(TpRelatorio, xConfigs);

            } catch {
            }
        }
        private int linha_reg = 0;
        private bool cancelar = false;
        private bool visualizar = false;
        /// <summary>
        /// True when the dialog was opened for a reprint. It changes how cancelling behaves.
        /// </summary>
        private bool Reimpressao = false;
        /// <summary>
        /// The order of steps matters. InitializeComponent must come before any control is touched.
        /// xNaoMostrarPosto must be set before LinhaRegistro is used. TpRelatorio must be chosen
        /// before Registro_PreencherPadroes reads the stored record.
        /// </summary>
        public ImpressaoLeituraX(Guid? xIdSessao , bool xReimpressao, Configuracoes.TpTelaConfiguracaoLeituraX xTpTelaConfiguracaoLeituraX) {
            Reimpressao = xReimpressao;
            TpTelaConfiguracaoLeituraX = xTpTelaConfiguracaoLeituraX;
            Configuracoes.AlterarRenderizacao(this);
            InitializeComponent();
            xNaoMostrarPosto = string.IsNullOrWhiteSpace(Configuracoes.WsPosto);
            if (xNaoMostrarPosto)
            {
                // Removing the row definition and collapsing its controls drops the Encerrantes
                // line. The border is then made shorter to match.
                GrdPadroes.RowDefinitions.Remove(LinhaEncerrantes);
                lblTituloEnc.Visibility = Visibility.Collapsed;
                lblDescEnc.Visibility = Visibility.Collapsed;
                RdEncSim.Visibility = Visibility.Collapsed;
                RdEncNao.Visibility = Visibility.Collapsed;
                BrdPrincipal.Height = 560;
            }
            switch (xTpTelaConfiguracaoLeituraX) {
                case Configuracoes.TpTelaConfiguracaoLeituraX.Salvar:
                    txtSalvar.Text = "Salvar";
                    txtCancelar.Text = "Cancelar";
                    BtnVisualizar.Visibility = Visibility.Collapsed;
                    // TpRelatorio picks which saved record is read and written. Salvar uses the
                    // RelatorioCaixa record and Imprimir uses the RelatorioCaixaF7 record.
                    TpRelatorio = Classe.code.clPDV.TpRegMaster.RelatorioCaixa;
                    break;
                case Configuracoes.TpTelaConfiguracaoLeituraX.Imprimir:
                    txtSalvar.Text = "Imprimir";
                    txtCancelar.Text = "Cancelar";
                    BtnVisualizar.Visibility = Visibility.Visible;
                    TpRelatorio = Classe.code.clPDV.TpRegMaster.RelatorioCaixaF7;
                    break;
            }
            Configuracoes.Cor_PDV.InicializarCores(this, null);
            Configuracoes.WhiteLabel(this, "Principal");
            Registro_PreencherPadroes();
        }


        /// <summary>
        /// Clears both flags so the caller sees a plain confirm, saves the choices, then closes.
        /// </summary>
        private void BtnConfirmar_Click(object sender, RoutedEventArgs e) {
            cancelar = false;
            visualizar = false;
            Registro_SalvarPadroes();

            Close();
        }
        /// <summary>
        /// Does not save the choices. On a reprint it always cancels. Otherwise it cancels only in
        /// Imprimir mode and only when the user answers "Sim" to the question. In Salvar mode it
        /// closes with cancelar unchanged.
        /// </summary>
        private void BtnCancelar_Click(object sender, RoutedEventArgs e) {
            if (!Reimpressao) {
                if (TpTelaConfiguracaoLeituraX == Configuracoes.TpTelaConfiguracaoLeituraX.Imprimir) {
                    if (Configuracoes.MostrarMensagem("Cancelar Leitura de Caixa", "Deseja realmente cancelar a impressão da Leitura de Caixa?", Mensagem.TpMensagem.Pergunta) == "Sim") cancelar = true;
                }
            } else {
                cancelar = true;
            }
            Close();
        }
        /// <summary>
        /// Logs the key pressed and the element stored in the window's Tag. Logging errors are
        /// ignored so the key is still handled.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e) {
            try {
                var FocusElemnt = this.Tag as FrameworkElement;
                string nomeFoco = FocusElemnt == null ? null : String.IsNullOrEmpty(FocusElemnt.Name)
                    ? FocusElemnt.GetType().Name
                    : FocusElemnt.Name;
                Log.SalvarLogDia("_keyDown", this.GetType().Name + " FOCO: " + (FocusElemnt == null ? "NULL" : nomeFoco) + " TECLA: " + e.Key.ToString());
            } catch { }
            switch (e.Key) {
                case Key.Up:
                    LinhaRegistro -= 1;
                    break;
                case Key.Down:
                    LinhaRegistro += 1;
                    break;
                case Key.Left:
                case Key.Right:
                    // The row numbers here follow the grid layout: 0 model, 1 subcategory, 2
                    // product, 3 seller, 4 seller per item, 5 cancellation, 6 Encerrantes. Left
                    // and Right both flip between Sim and Não.
                    switch(LinhaRegistro) {
                        case 0:
                            if (Converte.CBool(RdModeloSim.IsChecked)) RdModeloNao.IsChecked = true;
                            else RdModeloSim.IsChecked = true;
                            break;
                        case 1:
                            if (Converte.CBool(RdAgrupSubSim.IsChecked)) RdAgrupSubNao.IsChecked = true;
                            else RdAgrupSubSim.IsChecked = true;
                            break;
                        case 2:
                            if (Converte.CBool(RdAgrupProdSim.IsChecked)) RdAgrupProdNao.IsChecked = true;
                            else RdAgrupProdSim.IsChecked = true;
                            break;
                        case 3:
                            if (Converte.CBool(RdAgrupVendSim.IsChecked)) RdAgrupVendNao.IsChecked = true;
                            else RdAgrupVendSim.IsChecked = true;
                            break;
                        case 4:
                            if (Converte.CBool(RdAgrupVendItemSim.IsChecked)) RdAgrupVendItemNao.IsChecked = true;
                            else RdAgrupVendItemSim.IsChecked = true;
                            break;
                        case 5:
                            if (Converte.CBool(RdCancSim.IsChecked)) RdCancNao.IsChecked = true;
                            else RdCancSim.IsChecked = true;
                            break;
                        case 6:
                            if (Converte.CBool(RdEncSim.IsChecked)) RdEncNao.IsChecked = true;
                            else RdEncSim.IsChecked = true;
                            break;
                    }
                    break;
                case Key.F1:
                    // F1, F2 and Escape call the click handlers with null arguments. The handlers
                    // do not use the arguments. F2 takes the view path in either mode.
                    BtnConfirmar_Click(null, null);
                    break;
                case Key.F2:
                    BtnVisualizar_Click(null, null);
                    break;
                case Key.Escape:
                    BtnCancelar_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// A left-button press anywhere lets the user drag the borderless window. Any exception
        /// from DragMove is swallowed.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e) {
            try {
                if (e.ChangedButton == MouseButton.Left) {
                    this.DragMove();
                }
            } catch {
            }
        }

        /// <summary>
        /// Same as confirm, but it sets visualizar so the caller can show the report instead of
        /// going straight on.
        /// </summary>
        private void BtnVisualizar_Click(object sender, RoutedEventArgs e)
        {
            cancelar = false;
            visualizar = true;
            Registro_SalvarPadroes();

            Close();
        }
    }
}
