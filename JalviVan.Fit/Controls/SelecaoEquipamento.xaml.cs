/*
 * Shows a choice of fiscal emission devices and reports the chosen one to its host. The host calls
 * Registro_Preencher to show one button for each configured device. Each button is labeled with a
 * function-key shortcut taken from that device's position in the Impressoras list, and an NF-e
 * button is added when allowed. Button clicks, F1–F4 keys passed in through ManipulaTeclaForm, and
 * a lone available option all end in Registro_LocalizarEquipamento. That method matches the
 * shortcut number against the button tags and raises OnSelecionou. Escape and the back button
 * raise OnFechar instead.
 */
using System.Windows;
using System.Windows.Controls;
using TorleRix;
using Util = TorleRix.Util;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Code.clDispositivos;
using System;
using System.Windows.Input;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Lógica interna para SelecaoEquipamento.xaml
    /// </summary>
    public partial class SelecaoEquipamento : UserControl
    {
        /// <summary>
        /// Raised with the chosen printer. xTpMov is passed as 10 only for the NF-e choice and is
        /// left null for every other device.
        /// </summary>
        public delegate void Selecionou(
            Impressora xImpressora,
            int? xTpMov = null);
        public event Selecionou OnSelecionou;
        public delegate void Fechar();
        public event Fechar OnFechar;
        public void Registro_Preencher()
        {
            // Every button starts hidden with a default order, so a device that is absent on this
            // call stays hidden.
            BtnOrcamento.Visibility =Visibility.Collapsed;
            BtnOrcamento.TabIndex = 0;
            BtnSat.Visibility =Visibility.Collapsed;
            BtnSat.TabIndex = 1;
            BtnNFCe.Visibility =Visibility.Collapsed;
            BtnNFCe.TabIndex = 2;
            BtnECF.Visibility =Visibility.Collapsed;
            BtnECF.TabIndex = 3;
            BtnNFE.Visibility =Visibility.Collapsed;
            BtnNFE.TabIndex = 4;

            int xTabIndice = -1;
            int xQtdeEquipamentos = 0;

            if (ImpressoraOrcamento != null)
            {
                xQtdeEquipamentos++;
                // The shortcut follows the device's position in Impressoras, not the button order.
                // A device at index 2 gets "F3" and TabIndex 2, and that TabIndex also becomes its
                // grid column below.
                xTabIndice = Impressoras.FindIndex(x => x.TpMovPadrao == ImpressoraOrcamento.TpMovPadrao);
                TxtAtalhoOrcamento.Text = "F" + (xTabIndice + 1).ToString();
                BtnOrcamento.Tag = TxtAtalhoOrcamento.Text;
                BtnOrcamento.TabIndex = xTabIndice;
                BtnOrcamento.Visibility = Visibility.Visible;
            }

            if (ImpressoraSAT != null)
            {
                xQtdeEquipamentos++;
                xTabIndice = Impressoras.FindIndex(x => x.TpMovPadrao == ImpressoraSAT.TpMovPadrao);
                TxtAtalhoSat.Text = "F" + (xTabIndice + 1).ToString();
                BtnSat.Tag = TxtAtalhoSat.Text;
                BtnSat.TabIndex = xTabIndice;
                BtnSat.Visibility = Visibility.Visible;
            }

            if (ImpressoraNFCe != null)
            {
                xQtdeEquipamentos++;
                xTabIndice = Impressoras.FindIndex(x => x.TpMovPadrao == ImpressoraNFCe.TpMovPadrao);
                TxtAtalhoNFCe.Text = "F" + (xTabIndice + 1).ToString();
                BtnNFCe.Tag = TxtAtalhoNFCe.Text;
                BtnNFCe.TabIndex = xTabIndice;
                BtnNFCe.Visibility = Visibility.Visible;
            }

            if (ImpressoraECF != null)
            {
                xQtdeEquipamentos++;
                xTabIndice = Impressoras.FindIndex(x => x.TpMovPadrao == ImpressoraECF.TpMovPadrao);
                TxtAtalhoECF.Text = "F" + (xTabIndice + 1).ToString();
                BtnECF.Tag = TxtAtalhoECF.Text;
                BtnECF.TabIndex = xTabIndice;
                BtnECF.Visibility = Visibility.Visible;
            }

            if (Configuracoes.PermiteEmissaoNFe)
            {
                xQtdeEquipamentos++;
                // NF-e is numbered by how many options were counted, or after the highest shortcut
                // of the devices above if that is larger. With three devices before it, it becomes "F4".
                int xNumNFe = xQtdeEquipamentos;
                foreach (Control xBtn in new Control[] { BtnOrcamento, BtnSat, BtnNFCe, BtnECF })
                    if (xBtn.Visibility == Visibility.Visible)
                        xNumNFe = Math.Max(xNumNFe, xBtn.TabIndex + 2);
                TxtAtalhoNFe.Text = "F" + xNumNFe;
                BtnNFE.Tag = TxtAtalhoNFe.Text;
                // Unlike the devices, NF-e keeps TabIndex equal to its shortcut number rather than
                // one less. With three devices before it, it gets "F4" and TabIndex 4, so it sits
                // in column 4.
                BtnNFE.TabIndex = xNumNFe;
                BtnNFE.Visibility = Visibility.Visible;
            }

            // With exactly one counted option no choice is shown. Instead the shortcut number of
            // the last device found above is selected at once.
            if (xQtdeEquipamentos == 1)
            {
                Registro_LocalizarEquipamento(xTabIndice + 1);
            }
            else
            {
                // Columns follow TabIndex, so visible buttons are laid out in shortcut order.
                // Hidden buttons are placed too, but being collapsed they take no space.
                Grid.SetColumn(BtnOrcamento, BtnOrcamento.TabIndex);
                Grid.SetColumn(BtnSat, BtnSat.TabIndex);
                Grid.SetColumn(BtnNFCe, BtnNFCe.TabIndex);
                Grid.SetColumn(BtnECF, BtnECF.TabIndex);
                Grid.SetColumn(BtnNFE, BtnNFE.TabIndex);
            }
        }
        private void Registro_LocalizarEquipamento(int xF)
        {
            // Checked in this fixed order, the first button whose tag equals "F" plus xF wins. If
            // no tag matches, no event is raised.
            if (BtnOrcamento.Tag?.ToString() == "F" + xF)
            {
                OnSelecionou?.Invoke(ImpressoraOrcamento);
            }
            else if (BtnSat.Tag?.ToString() == "F" + xF)
            {
                OnSelecionou?.Invoke(ImpressoraSAT);
            }
            else if (BtnNFCe.Tag?.ToString() == "F" + xF)
            {
                OnSelecionou?.Invoke(ImpressoraNFCe);
            }
            else if (BtnECF.Tag?.ToString() == "F" + xF)
            {
                // ECF is passed on only when the store's state is "SP". In any other state a
                // warning is shown and no event is raised.
                if (Configuracoes.Loja_UF == "SP")
                    OnSelecionou?.Invoke(ImpressoraECF);
                else
                    Configuracoes.MostrarMensagem("Aviso", "NÃO FOI POSSÍVEL FINALIZAR A VENDA." +
                        "\nMotivo: modelo de emissão selecionado se encontra bloqueado no Estado de " +
                        Configuracoes.Loja_UF, Mensagem.TpMensagem.Alerta);
            }
            else if (BtnNFE.Tag?.ToString() == "F" + xF)
            {
                OnSelecionou?.Invoke(ImpressoraTermica, 10);
            }
        }
        /// <summary>
        /// The host feeds key presses in here. Only Escape and F1–F4 are handled, and they are
        /// marked Handled so they go no further. A shortcut numbered F5 or higher can only be
        /// reached by clicking its button.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                OnFechar?.Invoke();
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.F1)
            {
                Registro_LocalizarEquipamento(1);
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.F2)
            {
                Registro_LocalizarEquipamento(2);
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.F3)
            {
                Registro_LocalizarEquipamento(3);
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.F4)
            {
                Registro_LocalizarEquipamento(4);
                xEvTecla.Handled = true;
            }
        }
        public SelecaoEquipamento()
        {
            InitializeComponent();
            // Colors are applied after InitializeComponent, which creates the elements they style.
            Configuracoes.Cor_PDV.InicializarCores(this);
            ImgVoltar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
        }

        /// <summary>
        /// Each button handler strips the "F" from its own tag and sends the number through the
        /// same lookup the keys use. Clicking a button and pressing its shortcut therefore pick the
        /// same device.
        /// </summary>
        private void BtnOrcamento_Click(object sender, RoutedEventArgs e)
            => Registro_LocalizarEquipamento(Util.Converte.CInt(((Control)sender).Tag.ToString().Replace("F", "")));

        private void BtnSat_Click(object sender, RoutedEventArgs e)
            => Registro_LocalizarEquipamento(Util.Converte.CInt(((Control)sender).Tag.ToString().Replace("F", "")));

        private void BtnNFCe_Click(object sender, RoutedEventArgs e)
            => Registro_LocalizarEquipamento(Util.Converte.CInt(((Control)sender).Tag.ToString().Replace("F", "")));

        private void BtnECF_Click(object sender, RoutedEventArgs e)
            => Registro_LocalizarEquipamento(Util.Converte.CInt(((Control)sender).Tag.ToString().Replace("F", "")));

        private void BtnNFE_Click(object sender, RoutedEventArgs e)
            => Registro_LocalizarEquipamento(Util.Converte.CInt(((Control)sender).Tag.ToString().Replace("F", "")));

        /// <summary>
        /// The back button closes the same way Escape does, by raising OnFechar.
        /// </summary>
        private void BtnVoltar_Click(object sender, RoutedEventArgs e)
            => OnFechar?.Invoke();

    }
}
