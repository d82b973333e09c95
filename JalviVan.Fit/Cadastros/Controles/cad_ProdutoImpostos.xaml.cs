/*
 * Edits one tax configuration record (ICMS, PIS, COFINS, IS and IBS/CBS codes and rates) in a WPF
 * user control. Values move between the screen controls and a Produto_Imposto object, which does
 * the database lookup, save and delete. Show fills the combo boxes, picks the default ICMS regime
 * from the store's own data, then loads the record named by IdImposto, or leaves a blank form when
 * it is zero. Registro_Preencher copies the record into the controls while xCarregandoTela keeps
 * the selection handlers quiet, and Registro_PreenchePropriedades copies the controls back before
 * each save or delete. Results reach the host through OnFechou, OnInseriu and GridConsulta.
 */
using System;
using System.Windows.Controls;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using System.Windows.Input;
using static JalviVan.Fit.Code.Configuracoes;
using System.Windows.Threading;
using JalviVan.Fit.Style;
using System.Windows;
using TorleRix.Util;
using System.Threading;
using System.Data;
using static JalviVan.Fit.Classe.code.clProduto;
using static JalviVan.Fit.Classe.code.clConfiguracao;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Interação lógica para cad_ProdutoImpostos.xaml
    /// </summary>
    public partial class cad_ProdutoImpostos : UserControl, IKeyDown
    {
        /// <summary>
        /// While true, the SelectionChanged handlers return at once instead of rebuilding the CST
        /// list, wiping ICMS values or reloading the record. It is true while Show fills the combos
        /// and while a record is copied into the controls. It starts true, so selection changes
        /// raised before Show finishes its setup are ignored.
        /// </summary>
        private bool xCarregandoTela = true;
        /// <summary>
        /// Data object shared by load, save and delete. The constructor creates it with the
        /// connection and store context. Registro_Preencher replaces it with a new instance each
        /// time it loads a non-zero IdImposto. Throughout this control, a RetNumero of 1 after a
        /// call is treated as failure, and RetTexto carries the detail.
        /// </summary>
        private Produto_Imposto xProdImp;
        /// <summary>
        /// Title passed to every message box this control shows.
        /// </summary>
        private string TituloTela = "Configuração de Impostos";
        /// <summary>
        /// Switches the status label from the success message back to the editing message five
        /// seconds after a save. Starting a new record or another save stops it.
        /// </summary>
        private DispatcherTimer xTimerMensagem;
        private int idimposto = 0;
        private int idregime = 0;

        public delegate void Fechar();
        /// <summary>
        /// Raised when the screen should close: on the Sair button, on Escape, after a delete that
        /// did not fail, and after a simple save that did not fail. The control does not hide or
        /// remove itself; it only raises this event.
        /// </summary>
        public event Fechar OnFechou;

        public delegate void Inseriu(int xIdRegistro);
        /// <summary>
        /// Raised only by the simple-save button, after a save that did not fail, with the saved
        /// record's id. It fires before OnFechou.
        /// </summary>
        public event Inseriu OnInseriu;

        /// <summary>
        /// Obtém a lista do grid, junto com o novo registro (caso tenha sido inserido).
        /// </summary>
        public DataTable GridConsulta;

        /// <summary>
        /// ID da configuração de impostos para manutenção dos cadastros (caso não seja passado, o 
        /// cadastro será no modo novo)
        /// </summary>
        public int IdImposto
        {
            // Zero means a new record, and Registro_Preencher then only clears the form.
            // Registro_Salvar overwrites it with the id read back after a save. Pagination sets it
            // before reloading.
            get { return idimposto; }
            set { idimposto = value; }
        }



        /// <summary>
        /// Limpa os campos em tela para um novo registro.
        /// </summary>
        private void Registro_Limpar(bool xAfetaTimer)
        {
            // Puts the regime combo back on its first entry. When no regime is passed in,
            // Registro_Preencher then reads the regime for its lookup from this combo.
            cmbRegime.SelectedIndex = 0;
            // Resets the ICMS numeric fields to "0,00" through the same helper used when the user
            // changes the ICMS CST.
            Registro_Limpar_ICMS();

            // An id text of "0" makes the next save an insert. Registro_PreenchePropriedades takes
            // the id from this box, and Registro_Salvar treats id 0 as new.
            txtIdImposto.Text = "0";
            txtDescImposto.Text = string.Empty;
            txtCFOP.Text = string.Empty;
            txtCBenef.Text = string.Empty;
            cmbIcmsTipo.SelectedIndex = 0;

            cmbIcmsCst.Text = string.Empty;
            // ICMS-style numeric fields get "0,00" as their empty value. The IS and IBS/CBS fields
            // below are left blank instead, which is also how the load path shows a null value.
            txtEcfAliquta.Text = "0,00";

            cmbPisCst.Text = string.Empty;
            txtPisAliquota.Text = string.Empty;
            cmbCofinsCst.Text = string.Empty;
            txtCofinsAliquota.Text = string.Empty;

            // The IS CST goes back to 999, the same value Registro_Preencher uses when the stored
            // IS CST is blank.
            cmbIsCst.SelectedValue = "999";
            txtIsCClassTrib.Text = string.Empty;
            txtIsAliquota.Text = string.Empty;
            txtIsAliquotaEspec.Text = string.Empty;

            // For the IBS/CBS CST, 999 acts as "no CST". Registro_HabilitarIbsCbs locks and
            // empties every IBS/CBS field for it, and the required-field checks skip the
            // classification code for it.
            cmbIbsCbsCst.SelectedValue = "999";
            txtIbsCbsCClassTrib.Text = string.Empty;
            // An empty value matches the fallback Registro_Preencher uses when the stored CAtivSN
            // is blank.
            cmbCAtivSN.SelectedValue = "";
            txtPIBSSN.Text = string.Empty;
            txtPCBSSN.Text = string.Empty;

            txtIbsUfAliquota.Text = string.Empty;
            txtIbsUFPDif.Text = string.Empty;
            txtIbsUFPRedAliq.Text = string.Empty;
            txtIbsUFPAliqEfet.Text = string.Empty;

            txtIbsMunAliquota.Text = string.Empty;
            txtIbsMunPDif.Text = string.Empty;
            txtIbsMunPRedAliq.Text = string.Empty;
            txtIbsMunPAliqEfet.Text = string.Empty;

            txtCbsAliquota.Text = string.Empty;
            txtCbsPDif.Text = string.Empty;
            txtCbsPRedAliq.Text = string.Empty;
            txtCbsPAliqEfet.Text = string.Empty;

            // The regular-taxation CST also returns to 999, the same value used on load when the
            // stored one is blank.
            cmbCSTTribReg.SelectedValue = "999";
            txtIbsCbsCClassTribReg.Text = string.Empty;

            txtTribRegIbsUfPerc.Text = string.Empty;
            txtTribRegIbsMunPerc.Text = string.Empty;
            txtTribRegCbsPerc.Text = string.Empty;


            txtMonoPadraoAdRemIbs.Text = string.Empty;
            txtMonoPadraoAdRemCbs.Text = string.Empty;

            txtMonoRetenAdRemIbs.Text = string.Empty;
            txtMonoRetenAdRemCbs.Text = string.Empty;

            txtMonoRetAdRemIbs.Text = string.Empty;
            txtMonoRetAdRemCbs.Text = string.Empty;

            txtMonoAvAliqIbsUf.Text = string.Empty;
            txtMonoAvAliqIbsMun.Text = string.Empty;
            txtMonoAvAliqCbs.Text = string.Empty;
            txtMonoAvAliqIbsReten.Text = string.Empty;
            txtMonoAvAliqCbsReten.Text = string.Empty;

            // These two values are not read from or written to any control in this file, so they
            // are cleared directly on the data object. A record started with Novo then does not
            // inherit them when the same object is saved.
            if (xProdImp != null)
            {
                xProdImp.IbsCbs_pMonoDifIBS = null;
                xProdImp.IbsCbs_pMonoDifCBS = null;
            }


            // Only the Novo button passes true. It cancels a pending success-message revert and
            // shows the editing label and icon immediately. Registro_Preencher passes false and
            // leaves the status area to its caller.
            if (xAfetaTimer)
            {
                LblEdicaoTela.Text = "Você está editando este registro";
                ImgEdicaoTela.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                xTimerMensagem.Stop();
            }


            // Puts the cursor in the description, the first required field.
            txtDescImposto.Focus();
        }

        /// <summary>
        /// Deleta o registro posicionado em tela.
        /// </summary>
        private void Registro_Deletar()
        {
            // The screen is copied into xProdImp first, so the delete acts on the id shown in
            // txtIdImposto, not on the IdImposto property.
            Registro_PreenchePropriedades();
            xProdImp.Registro_Deletar();

            // On failure, the message shows RetTexto and the screen stays open. Any other
            // RetNumero closes the screen through OnFechou.
            if (xProdImp.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + xProdImp.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }
            else
                FecharTela();
        }

        /// <summary>
        /// Salva as alterações realizadas na tela para o banco de dados.
        /// </summary>
        private void Registro_Salvar(bool xModoSimples = false)
        {
            // Cancels any pending revert left by a previous save before this save begins.
            xTimerMensagem.Stop();

            // If validation fails, the method returns before xProdImp is touched, so nothing is
            // written.
            if (!Registro_VerificarCamposObrigatorios())
                return;

            Registro_PreenchePropriedades();

            // Captured before the save, because the id is read back from xProdImp afterwards and
            // may differ from the value checked here.
            bool xNovo = (xProdImp.IdImposto == 0);
            xProdImp.Registro_Salvar();

            // The user sees RetTexto. IdImposto, the grid and the form are left unchanged.
            if (xProdImp.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser gravado. Detalhe: " + xProdImp.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }
            else
            {
                // Updated even in simple mode, so the reload below and later pagination work with
                // the saved record.
                IdImposto = xProdImp.IdImposto;

                // Simple mode stops here, with no grid row, no reload and no status message.
                // BtnSalvarSimples_Click raises OnInseriu and OnFechou right after this call.
                if (xModoSimples)
                    return;

                // Only inserts add a row, holding just the new id in its first column, so the
                // navigation buttons can reach the record. Nothing is added when the host left
                // GridConsulta null.
                if (xNovo)
                {
                    GridConsulta?.Rows.Add(new object[]
                    {
                        IdImposto
                    });
                }


                // Reloads from the database so the form shows the record as stored. This also
                // rebuilds xProdImp and reapplies the IBS/CBS field locks.
                Registro_Preencher();

                LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
                ImgEdicaoTela.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));

                // The success message stays for five seconds. The tick puts back the editing label
                // and icon and stops the timer.
                xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
                xTimerMensagem.Tick += new EventHandler((object s, EventArgs e) =>
                {
                    ImgEdicaoTela.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                    LblEdicaoTela.Text = "Você está editando este registro";
                    xTimerMensagem.Stop();
                });
                xTimerMensagem.Start();
            }
        }

        /// <summary>
        /// Verifica se os campos obrigatórios foram informados.
        /// </summary>
        private bool Registro_VerificarCamposObrigatorios()
        {
            // The checks run in a fixed order and stop at the first failure. Each failure focuses
            // the control at fault and shows a warning. The method returns true only when every
            // check passes.
            if (string.IsNullOrWhiteSpace(this.txtDescImposto.Text))
            {
                txtDescImposto.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Descrição da Configuração de Impostos.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.txtCFOP.Text))
            {
                txtCFOP.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o CFOP da Configuração de Impostos.", Mensagem.TpMensagem.Alerta);
                return false;
            }


            // The regime is checked through the combo's Text, so a combo showing no text counts as
            // missing.
            if (string.IsNullOrWhiteSpace(this.cmbRegimeICMS.Text))
            {
                cmbRegimeICMS.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o Regime da Configuração de Impostos.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            // The CFOP must lie between 5000 and 6999 inclusive: 5102 passes, while 4999 or 7000
            // are rejected. The blank check comes earlier, so an empty CFOP is reported as missing
            // rather than invalid.
            if (Converte.CInt(txtCFOP.Text) < 5000 || Converte.CInt(txtCFOP.Text) > 6999)
            {
                txtCFOP.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "O CFOP informado é inválido.", Mensagem.TpMensagem.Alerta);
                return false;
            }


            if (string.IsNullOrWhiteSpace(this.cmbIcmsTipo.Text))
            {
                cmbIcmsTipo.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o Tipo de ICMS da Configuração de Impostos.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.cmbPisCst.Text))
            {
                cmbPisCst.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o PIS da Configuração de Impostos.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (string.IsNullOrWhiteSpace(this.cmbCofinsCst.Text))
            {
                cmbCofinsCst.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o COFINS da Configuração de Impostos.", Mensagem.TpMensagem.Alerta);
                return false;
            }


            // The classification code is required only when a real CST is chosen. With 999 the
            // field is read-only and emptied, so this check is skipped.
            if (Converte.ToInt(cmbIbsCbsCst.SelectedValue) != 999 && string.IsNullOrWhiteSpace(this.txtIbsCbsCClassTrib.Text))
            {
                txtIbsCbsCClassTrib.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o código da classificação tributária do IBS e CBS.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            // Same rule for regular taxation. Here the focus goes to the CST combo rather than to
            // the empty code field.
            if (Converte.ToInt(cmbCSTTribReg.SelectedValue) != 999 && string.IsNullOrWhiteSpace(this.txtIbsCbsCClassTribReg.Text))
            {
                cmbCSTTribReg.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o código da classificação tributária de tributação regular do IBS e CBS.", Mensagem.TpMensagem.Alerta);
                return false;
            }




            // A percentage may equal 100 but not exceed it: 100,00 passes and 100,01 is rejected.
            // Only the deferral and reduction percentages are range-checked; the rates themselves
            // are not.
            if (Converte.ToDecimal(txtIbsUFPDif.Text) > 100)
            {
                txtIbsUFPDif.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "O percentual de diferimento do IBS UF não pode ser maior que 100%.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (Converte.ToDecimal(txtIbsUFPRedAliq.Text) > 100)
            {
                txtIbsUFPRedAliq.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "O percentual de redução de alíquota do IBS UF não pode ser maior que 100%.", Mensagem.TpMensagem.Alerta);
                return false;
            }


            if (Converte.ToDecimal(txtIbsMunPDif.Text) > 100)
            {
                txtIbsMunPDif.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "O percentual de diferimento do IBS Municipal não pode ser maior que 100%.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (Converte.ToDecimal(txtIbsMunPRedAliq.Text) > 100)
            {
                txtIbsMunPRedAliq.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "O percentual de redução de alíquota do IBS Municipal não pode ser maior que 100%.", Mensagem.TpMensagem.Alerta);
                return false;
            }


            if (Converte.ToDecimal(txtCbsPDif.Text) > 100)
            {
                txtCbsPDif.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "O percentual de diferimento do CBS não pode ser maior que 100%.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (Converte.ToDecimal(txtCbsPRedAliq.Text) > 100)
            {
                txtCbsPRedAliq.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "O percentual de redução de alíquota do CBS não pode ser maior que 100%.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Chooses which IBS/CBS fields are editable from the main CST, and empties every field it
        /// makes read-only, so values that no longer apply are not copied back on save.
        /// </summary>
        private void Registro_HabilitarIbsCbs()
        {
            // There are three outcomes. CST 999 locks every field, including the classification
            // code. CST 620 locks the standard and regular-taxation fields but unlocks the
            // single-phase (Mono) fields. Any other CST unlocks the standard fields and locks the
            // Mono ones.
            bool limpaTudo = Converte.ToInt(cmbIbsCbsCst.SelectedValue) == 999;
            bool limpaParcial = Converte.ToInt(cmbIbsCbsCst.SelectedValue) == 620;


            txtIbsCbsCClassTrib.IsReadOnly = limpaTudo;
            if (txtIbsCbsCClassTrib.IsReadOnly) txtIbsCbsCClassTrib.Text = "";

            txtIbsUfAliquota.IsReadOnly = limpaTudo || limpaParcial;
            if (txtIbsUfAliquota.IsReadOnly) txtIbsUfAliquota.Text = "";

            txtIbsUFPDif.IsReadOnly = limpaTudo || limpaParcial;
            if (txtIbsUFPDif.IsReadOnly) txtIbsUFPDif.Text = "";

            txtIbsUFPRedAliq.IsReadOnly = limpaTudo || limpaParcial;
            if (txtIbsUFPRedAliq.IsReadOnly) txtIbsUFPRedAliq.Text = "";

            txtIbsUFPAliqEfet.IsReadOnly = limpaTudo || limpaParcial;
            if (txtIbsUFPAliqEfet.IsReadOnly) txtIbsUFPAliqEfet.Text = "";


            txtIbsMunAliquota.IsReadOnly = limpaTudo || limpaParcial;
            if (txtIbsMunAliquota.IsReadOnly) txtIbsMunAliquota.Text = "";

            txtIbsMunPDif.IsReadOnly = limpaTudo || limpaParcial;
            if (txtIbsMunPDif.IsReadOnly) txtIbsMunPDif.Text = "";

            txtIbsMunPRedAliq.IsReadOnly = limpaTudo || limpaParcial;
            if (txtIbsMunPRedAliq.IsReadOnly) txtIbsMunPRedAliq.Text = "";

            txtIbsMunPAliqEfet.IsReadOnly = limpaTudo || limpaParcial;
            if (txtIbsMunPAliqEfet.IsReadOnly) txtIbsMunPAliqEfet.Text = "";


            txtCbsAliquota.IsReadOnly = limpaTudo || limpaParcial;
            if (txtCbsAliquota.IsReadOnly) txtCbsAliquota.Text = "";

            txtCbsPDif.IsReadOnly = limpaTudo || limpaParcial;
            if (txtCbsPDif.IsReadOnly) txtCbsPDif.Text = "";

            txtCbsPRedAliq.IsReadOnly = limpaTudo || limpaParcial;
            if (txtCbsPRedAliq.IsReadOnly) txtCbsPRedAliq.Text = "";

            txtCbsPAliqEfet.IsReadOnly = limpaTudo || limpaParcial;
            if (txtCbsPAliqEfet.IsReadOnly) txtCbsPAliqEfet.Text = "";


            // Locking the regular-taxation CST also forces it back to 999. The call at the end
            // then turns that into locked dependent fields.
            cmbCSTTribReg.IsReadOnly = limpaTudo || limpaParcial;
            if (cmbCSTTribReg.IsReadOnly) cmbCSTTribReg.SelectedValue = "999";

            // These four fields are set here and set again by Registro_HabilitarIbsCbsTribReg at
            // the end; that second result is the one that stays. For CST 999 or 620 both settings
            // agree, because the combo was just forced to 999.
            txtIbsCbsCClassTribReg.IsReadOnly = limpaTudo || limpaParcial;
            if (txtIbsCbsCClassTribReg.IsReadOnly) txtIbsCbsCClassTribReg.Text = "";

            txtTribRegIbsUfPerc.IsReadOnly = limpaTudo || limpaParcial;
            if (txtTribRegIbsUfPerc.IsReadOnly) txtTribRegIbsUfPerc.Text = "";

            txtTribRegIbsMunPerc.IsReadOnly = limpaTudo || limpaParcial;
            if (txtTribRegIbsMunPerc.IsReadOnly) txtTribRegIbsMunPerc.Text = "";

            txtTribRegCbsPerc.IsReadOnly = limpaTudo || limpaParcial;
            if (txtTribRegCbsPerc.IsReadOnly) txtTribRegCbsPerc.Text = "";


            // The Mono fields follow the opposite rule: editable only for CST 620, read-only and
            // emptied for every other value, including 999.
            txtMonoPadraoAdRemIbs.IsReadOnly = limpaTudo || !limpaParcial;
            if (txtMonoPadraoAdRemIbs.IsReadOnly) txtMonoPadraoAdRemIbs.Text = "";

            txtMonoPadraoAdRemCbs.IsReadOnly = limpaTudo || !limpaParcial;
            if (txtMonoPadraoAdRemCbs.IsReadOnly) txtMonoPadraoAdRemCbs.Text = "";

            txtMonoRetenAdRemIbs.IsReadOnly = limpaTudo || !limpaParcial;
            if (txtMonoRetenAdRemIbs.IsReadOnly) txtMonoRetenAdRemIbs.Text = "";

            txtMonoRetenAdRemCbs.IsReadOnly = limpaTudo || !limpaParcial;
            if (txtMonoRetenAdRemCbs.IsReadOnly) txtMonoRetenAdRemCbs.Text = "";

            txtMonoRetAdRemIbs.IsReadOnly = limpaTudo || !limpaParcial;
            if (txtMonoRetAdRemIbs.IsReadOnly) txtMonoRetAdRemIbs.Text = "";

            txtMonoRetAdRemCbs.IsReadOnly = limpaTudo || !limpaParcial;
            if (txtMonoRetAdRemCbs.IsReadOnly) txtMonoRetAdRemCbs.Text = "";

            txtMonoAvAliqIbsUf.IsReadOnly = limpaTudo || !limpaParcial;
            if (txtMonoAvAliqIbsUf.IsReadOnly) txtMonoAvAliqIbsUf.Text = "";

            txtMonoAvAliqIbsMun.IsReadOnly = limpaTudo || !limpaParcial;
            if (txtMonoAvAliqIbsMun.IsReadOnly) txtMonoAvAliqIbsMun.Text = "";

            txtMonoAvAliqCbs.IsReadOnly = limpaTudo || !limpaParcial;
            if (txtMonoAvAliqCbs.IsReadOnly) txtMonoAvAliqCbs.Text = "";

            txtMonoAvAliqIbsReten.IsReadOnly = limpaTudo || !limpaParcial;
            if (txtMonoAvAliqIbsReten.IsReadOnly) txtMonoAvAliqIbsReten.Text = "";

            txtMonoAvAliqCbsReten.IsReadOnly = limpaTudo || !limpaParcial;
            if (txtMonoAvAliqCbsReten.IsReadOnly) txtMonoAvAliqCbsReten.Text = "";

            // Runs last so the regular-taxation fields follow the current cmbCSTTribReg value,
            // which may have just been forced to 999.
            Registro_HabilitarIbsCbsTribReg();
        }

        /// <summary>
        /// Locks and empties the regular-taxation classification and the three percentages when
        /// that CST is 999, and unlocks them for any other value. It is called on its own when only
        /// that combo changes, and at the end of Registro_HabilitarIbsCbs.
        /// </summary>
        private void Registro_HabilitarIbsCbsTribReg()
        {
            bool limpaTudo = Converte.ToInt(cmbCSTTribReg.SelectedValue) == 999;

            txtIbsCbsCClassTribReg.IsReadOnly = limpaTudo;
            if (txtIbsCbsCClassTribReg.IsReadOnly) txtIbsCbsCClassTribReg.Text = "";

            txtTribRegIbsUfPerc.IsReadOnly = limpaTudo;
            if (txtTribRegIbsUfPerc.IsReadOnly) txtTribRegIbsUfPerc.Text = "";

            txtTribRegIbsMunPerc.IsReadOnly = limpaTudo;
            if (txtTribRegIbsMunPerc.IsReadOnly) txtTribRegIbsMunPerc.Text = "";

            txtTribRegCbsPerc.IsReadOnly = limpaTudo;
            if (txtTribRegCbsPerc.IsReadOnly) txtTribRegCbsPerc.Text = "";
        }

        /// <summary>
        /// Preenche os campos em tela com os dados do registro consultado.
        /// </summary>
        private void Registro_Preencher(int? idRegimeNovo = null)
        {
            // Starts from a cleared form, so any field the record does not fill keeps its default
            // text. With IdImposto 0, the cleared form is the whole result.
            Registro_Limpar(false);

            if (IdImposto == 0)
                return;

            // A new object, carrying the connection and store context, is built for each load. It
            // becomes the xProdImp that later saves and deletes fill.
            xProdImp = new Produto_Imposto()
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja
            };

            xProdImp.IdImposto = IdImposto;
            // The regime is part of the lookup. cmbRegime_SelectionChanged passes the newly chosen
            // regime. Otherwise the combo's value is used, which the clearing step above has just
            // reset to its first entry.
            xProdImp.IdRegime = idRegimeNovo ?? Converte.ToInt(cmbRegime.SelectedValue);
            xProdImp.Registro_LocalizarID();

            // On failure, the form stays cleared and xCarregandoTela keeps whatever value it had.
            if (xProdImp.RetNumero == 1)
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser pesquisado. Detalhe: " + xProdImp.RetTexto, Mensagem.TpMensagem.Alerta);
            else
            {
                // Silences the selection handlers while combos are set below. Otherwise changing
                // the regime or ICMS type would reset the CST list index, and changing the CST
                // would wipe the ICMS values being loaded.
                xCarregandoTela = true;

                // The stored ICMS CST sets the regime and ICMS type combos first, because the CST
                // list is built from both. For example, CST 60 gives regime 2 and type 1, and
                // CSOSN 102 gives regime 1 and type 0. A code not listed here leaves both combos
                // unchanged.
                switch (Converte.CInt(xProdImp.Icms_cst))
                {
                    case 0:
                    case 2:
                    case 15:
                    case 20:
                    case 40:
                    case 41:
                    case 50:
                    case 51:
                    case 53:
                    case 61:
                    case 90:
                    case 909:
                        cmbRegimeICMS.SelectedValue = 2;
                        cmbIcmsTipo.SelectedValue = 0;
                        break;

                    case 10:
                    case 30:
                    case 60:
                    case 70:
                    case 109:
                    case 419:
                        cmbRegimeICMS.SelectedValue = 2;
                        cmbIcmsTipo.SelectedValue = 1;
                        break;

                    case 101:
                    case 102:
                    case 300:
                    case 400:
                    case 900:
                        cmbRegimeICMS.SelectedValue = 1;
                        cmbIcmsTipo.SelectedValue = 0;
                        break;

                    case 201:
                    case 202:
                    case 203:
                    case 500:
                        cmbRegimeICMS.SelectedValue = 1;
                        cmbIcmsTipo.SelectedValue = 1;
                        break;
                }

                // Rebuilds the CST list for the chosen regime and type without moving the
                // selection, so the stored CST can be selected just below.
                RecarregarICMS(false);

                txtIdImposto.Text = xProdImp.IdImposto.ToString();
                cmbRegime.SelectedValue = xProdImp.IdRegime;
                txtDescImposto.Text = xProdImp.DescImposto;
                // A CFOP of 0 is shown as an empty box, which the required-field check then
                // reports as missing.
                txtCFOP.Text = xProdImp.Cfop == 0 ? string.Empty : xProdImp.Cfop.ToString();
                txtCBenef.Text = xProdImp.CBebef;
                cmbIcmsCst.SelectedValue = xProdImp.Icms_cst;
                cmbIcmsModBaseCalculo.SelectedValue = xProdImp.Icms_modBc;
                // Each decimal is formatted with as many places as its box's CasasDecimais. For
                // example, 12.5 in a box with 2 places becomes "12.50" or "12,50", depending on
                // the current culture.
                txtIcmsReducaoBaseCalculo.Text = xProdImp.Icms_pRedBC.ToString("F" + txtIcmsReducaoBaseCalculo.CasasDecimais);
                txtIcmsPFCP.Text = xProdImp.Icms_pFCP.ToString("F" + txtIcmsPFCP.CasasDecimais);
                txtIcmsPFCPST.Text = xProdImp.Icms_pFCPST.ToString("F" + txtIcmsPFCPST.CasasDecimais);
                txtIcmsAliquota.Text = xProdImp.Icms_pIcms.ToString("F" + txtIcmsAliquota.CasasDecimais);
                cmbIcmsStModBaseCalculo.SelectedValue = xProdImp.Icms_modBcSt;
                txtIcmsStMva.Text = xProdImp.Icms_pMvaVunidSt.ToString("F" + txtIcmsStMva.CasasDecimais);
                txtIcmsStReducaoBC.Text = xProdImp.Icms_pRedBcSt.ToString("F" + txtIcmsStReducaoBC.CasasDecimais);
                txtIcmsStAliquota.Text = xProdImp.Icms_pIcmsSt.ToString("F" + txtIcmsStAliquota.CasasDecimais);
                txtIcmsStPercentualBcOperacao.Text = xProdImp.Icms_pBcOp.ToString("F" + txtIcmsStPercentualBcOperacao.CasasDecimais);
                cmbIcmsMotDesoneracao.SelectedValue = xProdImp.Icms_motDesIcms;
                cmbUfSt.Text = xProdImp.Icms_ufSt;
                txtIcmsAliqCredito.Text = xProdImp.Icms_pCredSn.ToString("F" + txtIcmsAliqCredito.CasasDecimais);
                txtIcmsAliqEstadual.Text = xProdImp.Icms_pRedSn.ToString("F" + txtIcmsAliqEstadual.CasasDecimais);

                cmbPisCst.SelectedValue = xProdImp.Pis_cst;
                txtPisAliquota.Text = xProdImp.Pis_percVunidPis.ToString("F" + txtPisAliquota.CasasDecimais);
                cmbCofinsCst.SelectedValue = xProdImp.Cofins_cst;
                txtCofinsAliquota.Text = xProdImp.Cofins_percVunidCofins.ToString("F" + txtCofinsAliquota.CasasDecimais);
                txtEcfAliquta.Text = xProdImp.Ecf_aliq.ToString("F" + txtEcfAliquta.CasasDecimais);
                cmbIndDeduzDesoneracao.SelectedValue = xProdImp.Icms_indDeduzDeson;
                txtPRedBCEfet.Text = xProdImp.PRedBCEfet.ToString("F" + txtPRedBCEfet.CasasDecimais);
                txtPIcmsEfet.Text = xProdImp.PIcmsEfet.ToString("F" + txtPIcmsEfet.CasasDecimais);

                // Called after the CST is set, so the visible ICMS fields match the loaded code.
                // Registro_Limpar_ICMS is not called here, so the values just loaded stay in
                // place.
                VisualizaCamposICMS();

                // A blank stored CST falls back to 999, the same value the clearing step uses.
                cmbIsCst.SelectedValue = string.IsNullOrWhiteSpace(xProdImp.Is_cst) ? "999" : xProdImp.Is_cst;
                txtIsCClassTrib.Text = xProdImp.Is_cClassTrib;
                // A null value becomes an empty box rather than "0,00", which keeps "no value"
                // apart from zero.
                txtIsAliquota.Text = xProdImp.Is_pIs == null ? "" : xProdImp.Is_pIs.Value.ToString("F" + txtIsAliquota.CasasDecimais);
                txtIsAliquotaEspec.Text = xProdImp.Is_pISEspec == null ? "" : xProdImp.Is_pISEspec.Value.ToString("F" + txtIsAliquotaEspec.CasasDecimais);



                cmbIbsCbsCst.SelectedValue = string.IsNullOrWhiteSpace(xProdImp.IbsCbs_cst) ? "999" : xProdImp.IbsCbs_cst;
                txtIbsCbsCClassTrib.Text = xProdImp.IbsCbs_cClassTrib;

                txtIbsUfAliquota.Text = xProdImp.IbsUf_pIBSUF == null ? "" : xProdImp.IbsUf_pIBSUF.Value.ToString("F" + txtIbsUfAliquota.CasasDecimais);
                txtIbsUFPDif.Text = xProdImp.IbsUf_pDif == null ? "" : xProdImp.IbsUf_pDif.Value.ToString("F" + txtIbsUFPDif.CasasDecimais);
                txtIbsUFPRedAliq.Text = xProdImp.IbsUf_pRedAliq == null ? "" : xProdImp.IbsUf_pRedAliq.Value.ToString("F" + txtIbsUFPRedAliq.CasasDecimais);
                txtIbsUFPAliqEfet.Text = xProdImp.IbsUf_pAliqEfet == null ? "" : xProdImp.IbsUf_pAliqEfet.Value.ToString("F" + txtIbsUFPAliqEfet.CasasDecimais);

                txtIbsMunAliquota.Text = xProdImp.IbsMun_pIBSMun == null ? "" : xProdImp.IbsMun_pIBSMun.Value.ToString("F" + txtIbsMunAliquota.CasasDecimais);
                txtIbsMunPDif.Text = xProdImp.IbsMun_pDif == null ? "" : xProdImp.IbsMun_pDif.Value.ToString("F" + txtIbsMunPDif.CasasDecimais);
                txtIbsMunPRedAliq.Text = xProdImp.IbsMun_pRedAliq == null ? "" : xProdImp.IbsMun_pRedAliq.Value.ToString("F" + txtIbsMunPRedAliq.CasasDecimais);
                txtIbsMunPAliqEfet.Text = xProdImp.IbsMun_pAliqEfet == null ? "" : xProdImp.IbsMun_pAliqEfet.Value.ToString("F" + txtIbsMunPAliqEfet.CasasDecimais);

                txtCbsAliquota.Text = xProdImp.Cbs_pCBS == null ? "" : xProdImp.Cbs_pCBS.Value.ToString("F" + txtCbsAliquota.CasasDecimais);
                txtCbsPDif.Text = xProdImp.Cbs_pDif == null ? "" : xProdImp.Cbs_pDif.Value.ToString("F" + txtCbsPDif.CasasDecimais);
                txtCbsPRedAliq.Text = xProdImp.Cbs_pRedAliq == null ? "" : xProdImp.Cbs_pRedAliq.Value.ToString("F" + txtCbsPRedAliq.CasasDecimais);
                txtCbsPAliqEfet.Text = xProdImp.Cbs_pAliqEfet == null ? "" : xProdImp.Cbs_pAliqEfet.Value.ToString("F" + txtCbsPAliqEfet.CasasDecimais);


                cmbCSTTribReg.SelectedValue = string.IsNullOrWhiteSpace(xProdImp.IbsCbs_CSTReg) ? "999" : xProdImp.IbsCbs_CSTReg;
                txtIbsCbsCClassTribReg.Text = xProdImp.IbsCbs_cClassTribReg;
                txtTribRegIbsUfPerc.Text = xProdImp.IbsCbs_pAliqEfetRegIBSUF == null ? "" : xProdImp.IbsCbs_pAliqEfetRegIBSUF.Value.ToString("F" + txtTribRegIbsUfPerc.CasasDecimais);
                txtTribRegIbsMunPerc.Text = xProdImp.IbsCbs_pAliqEfetRegIBSMun == null ? "" : xProdImp.IbsCbs_pAliqEfetRegIBSMun.Value.ToString("F" + txtTribRegIbsMunPerc.CasasDecimais);
                txtTribRegCbsPerc.Text = xProdImp.IbsCbs_pAliqEfetRegCBS == null ? "" : xProdImp.IbsCbs_pAliqEfetRegCBS.Value.ToString("F" + txtTribRegCbsPerc.CasasDecimais);



                cmbCAtivSN.SelectedValue = string.IsNullOrWhiteSpace(xProdImp.CAtivSN) ? "" : xProdImp.CAtivSN;
                txtPIBSSN.Text = xProdImp.PIBSSN == null ? "" : xProdImp.PIBSSN.Value.ToString("F" + txtPIBSSN.CasasDecimais);
                txtPCBSSN.Text = xProdImp.PCBSSN == null ? "" : xProdImp.PCBSSN.Value.ToString("F" + txtPCBSSN.CasasDecimais);



                txtMonoPadraoAdRemIbs.Text = xProdImp.IbsCbs_pAdRemIbsMono == null ? "" : xProdImp.IbsCbs_pAdRemIbsMono.Value.ToString("F" + txtMonoPadraoAdRemIbs.CasasDecimais);
                txtMonoPadraoAdRemCbs.Text = xProdImp.IbsCbs_pAdRemCbsMono == null ? "" : xProdImp.IbsCbs_pAdRemCbsMono.Value.ToString("F" + txtMonoPadraoAdRemCbs.CasasDecimais);

                txtMonoRetenAdRemIbs.Text = xProdImp.IbsCbs_adRemIBSReten == null ? "" : xProdImp.IbsCbs_adRemIBSReten.Value.ToString("F" + txtMonoRetenAdRemIbs.CasasDecimais);
                txtMonoRetenAdRemCbs.Text = xProdImp.IbsCbs_adRemCBSReten == null ? "" : xProdImp.IbsCbs_adRemCBSReten.Value.ToString("F" + txtMonoRetenAdRemCbs.CasasDecimais);

                txtMonoRetAdRemIbs.Text = xProdImp.IbsCbs_adRemIBSRet == null ? "" : xProdImp.IbsCbs_adRemIBSRet.Value.ToString("F" + txtMonoRetAdRemIbs.CasasDecimais);
                txtMonoRetAdRemCbs.Text = xProdImp.IbsCbs_adRemCBSRet == null ? "" : xProdImp.IbsCbs_adRemCBSRet.Value.ToString("F" + txtMonoRetAdRemCbs.CasasDecimais);


                txtMonoAvAliqIbsUf.Text = xProdImp.IbsAv_pAliqMonoUF == null ? "" : xProdImp.IbsAv_pAliqMonoUF.Value.ToString("F" + txtMonoAvAliqIbsUf.CasasDecimais);
                txtMonoAvAliqIbsMun.Text = xProdImp.IbsAv_pAliqMonoMun == null ? "" : xProdImp.IbsAv_pAliqMonoMun.Value.ToString("F" + txtMonoAvAliqIbsMun.CasasDecimais);
                txtMonoAvAliqCbs.Text = xProdImp.CbsAv_pAliqMono == null ? "" : xProdImp.CbsAv_pAliqMono.Value.ToString("F" + txtMonoAvAliqCbs.CasasDecimais);
                txtMonoAvAliqIbsReten.Text = xProdImp.IbsAv_pAliqMonoReten == null ? "" : xProdImp.IbsAv_pAliqMonoReten.Value.ToString("F" + txtMonoAvAliqIbsReten.CasasDecimais);
                txtMonoAvAliqCbsReten.Text = xProdImp.CbsAv_pAliqMonoReten == null ? "" : xProdImp.CbsAv_pAliqMonoReten.Value.ToString("F" + txtMonoAvAliqCbsReten.CasasDecimais);

                // Applied after every value is loaded. Locking a field also empties it, so a
                // stored value in a field that the loaded CSTs make read-only is removed from the
                // screen.
                Registro_HabilitarIbsCbs();

                // The handlers become active again only after a successful load.
                xCarregandoTela = false;
            }
        }

        /// <summary>
        /// Preenche as propriedades de persistencia de dados do registro.
        /// </summary>
        private void Registro_PreenchePropriedades()
        {
            // Copies every control into xProdImp without validating anything. Registro_Salvar
            // validates before calling it; Registro_Deletar does not. The id comes from
            // txtIdImposto, so the "0" left by the clearing step means insert.
            xProdImp.IdImposto = Converte.CInt(txtIdImposto.Text);
            xProdImp.IdRegime = Converte.CInt(cmbRegime.SelectedValue);
            xProdImp.DescImposto = txtDescImposto.Text;
            xProdImp.Cfop = Converte.CInt(txtCFOP.Text);
            xProdImp.Cfop = Converte.CInt(txtCFOP.Text);
            xProdImp.CBebef = Converte.CString(txtCBenef.Text);
            xProdImp.Icms_cst = Converte.CString(cmbIcmsCst.SelectedValue);
            xProdImp.Icms_modBc = Converte.CInt(cmbIcmsModBaseCalculo.SelectedValue);
            xProdImp.Icms_pRedBC = Converte.CDecimal(txtIcmsReducaoBaseCalculo.Text, txtIcmsReducaoBaseCalculo.CasasDecimais);
            xProdImp.Icms_pIcms = Converte.CDecimal(txtIcmsAliquota.Text, txtIcmsAliquota.CasasDecimais);
            xProdImp.Icms_modBcSt = Converte.CInt(cmbIcmsStModBaseCalculo.SelectedValue);
            xProdImp.Icms_pMvaVunidSt = Converte.CDecimal(txtIcmsStMva.Text, txtIcmsStMva.CasasDecimais);
            xProdImp.Icms_pRedBcSt = Converte.CDecimal(txtIcmsStReducaoBC.Text, txtIcmsStReducaoBC.CasasDecimais);
            xProdImp.Icms_pIcmsSt = Converte.CDecimal(txtIcmsStAliquota.Text, txtIcmsStAliquota.CasasDecimais);
            xProdImp.Icms_pFCP = Converte.CDecimal(txtIcmsPFCP.Text, txtIcmsPFCP.CasasDecimais);
            xProdImp.Icms_pFCPST = Converte.CDecimal(txtIcmsPFCPST.Text, txtIcmsPFCPST.CasasDecimais);
            xProdImp.Icms_motDesIcms = Converte.CInt(cmbIcmsMotDesoneracao.SelectedValue);
            xProdImp.Icms_pBcOp = Converte.CDecimal(txtIcmsStPercentualBcOperacao.Text, txtIcmsStPercentualBcOperacao.CasasDecimais);
            // The UF is taken from the combo's Text, the same property Registro_Preencher writes
            // it to.
            xProdImp.Icms_ufSt = cmbUfSt.Text;
            xProdImp.Icms_pCredSn = Converte.CDecimal(txtIcmsAliqCredito.Text, txtIcmsAliqCredito.CasasDecimais);
            xProdImp.Icms_pRedSn = Converte.CDecimal(txtIcmsAliqEstadual.Text, txtIcmsAliqEstadual.CasasDecimais);

            xProdImp.Pis_cst = Converte.CString(cmbPisCst.SelectedValue);
            xProdImp.Pis_percVunidPis = Converte.CDecimal(txtPisAliquota.Text, txtPisAliquota.CasasDecimais);
            xProdImp.Cofins_cst = Converte.CString(cmbCofinsCst.SelectedValue);
            xProdImp.Cofins_percVunidCofins = Converte.CDecimal(txtCofinsAliquota.Text, txtCofinsAliquota.CasasDecimais);
            xProdImp.Ecf_aliq = Converte.CDecimal(txtEcfAliquta.Text, txtEcfAliquta.CasasDecimais);
            xProdImp.Icms_indDeduzDeson = Converte.CInt(cmbIndDeduzDesoneracao.SelectedValue);
            xProdImp.PRedBCEfet = Converte.CDecimal(txtPRedBCEfet.Text, txtPRedBCEfet.CasasDecimais);
            xProdImp.PIcmsEfet = Converte.CDecimal(txtPIcmsEfet.Text, txtPIcmsEfet.CasasDecimais);


            xProdImp.Is_cst = Converte.CString(cmbIsCst.SelectedValue);
            xProdImp.Is_cClassTrib = txtIsCClassTrib.Text;
            xProdImp.Is_pIs = Converte.CDecimal(txtIsAliquota.Text, txtIsAliquota.CasasDecimais);
            xProdImp.Is_pISEspec = Converte.CDecimal(txtIsAliquotaEspec.Text, txtIsAliquotaEspec.CasasDecimais);


            xProdImp.IbsCbs_cst = Converte.CString(cmbIbsCbsCst.SelectedValue);
            xProdImp.IbsCbs_cClassTrib = txtIbsCbsCClassTrib.Text;
            xProdImp.IbsUf_pIBSUF = Converte.CDecimal(txtIbsUfAliquota.Text, txtIbsUfAliquota.CasasDecimais);
            xProdImp.IbsUf_pDif = Converte.CDecimal(txtIbsUFPDif.Text, txtIbsUFPDif.CasasDecimais);
            xProdImp.IbsUf_pRedAliq = Converte.CDecimal(txtIbsUFPRedAliq.Text, txtIbsUFPRedAliq.CasasDecimais);
            xProdImp.IbsUf_pAliqEfet = Converte.CDecimal(txtIbsUFPAliqEfet.Text, txtIbsUFPAliqEfet.CasasDecimais);
            xProdImp.IbsMun_pIBSMun = Converte.CDecimal(txtIbsMunAliquota.Text, txtIbsMunAliquota.CasasDecimais);
            xProdImp.IbsMun_pDif = Converte.CDecimal(txtIbsMunPDif.Text, txtIbsMunPDif.CasasDecimais);
            xProdImp.IbsMun_pRedAliq = Converte.CDecimal(txtIbsMunPRedAliq.Text, txtIbsMunPRedAliq.CasasDecimais);
            xProdImp.IbsMun_pAliqEfet = Converte.CDecimal(txtIbsMunPAliqEfet.Text, txtIbsMunPAliqEfet.CasasDecimais);

            xProdImp.Cbs_pCBS = Converte.CDecimal(txtCbsAliquota.Text, txtCbsAliquota.CasasDecimais);
            xProdImp.Cbs_pDif = Converte.CDecimal(txtCbsPDif.Text, txtCbsPDif.CasasDecimais);
            xProdImp.Cbs_pRedAliq = Converte.CDecimal(txtCbsPRedAliq.Text, txtCbsPRedAliq.CasasDecimais);
            xProdImp.Cbs_pAliqEfet = Converte.CDecimal(txtCbsPAliqEfet.Text, txtCbsPAliqEfet.CasasDecimais);


            xProdImp.IbsCbs_CSTReg = Converte.CString(cmbCSTTribReg.SelectedValue);
            xProdImp.IbsCbs_cClassTribReg = txtIbsCbsCClassTribReg.Text;
            xProdImp.IbsCbs_pAliqEfetRegIBSUF = Converte.CDecimal(txtTribRegIbsUfPerc.Text, txtTribRegIbsUfPerc.CasasDecimais);
            xProdImp.IbsCbs_pAliqEfetRegIBSMun = Converte.CDecimal(txtTribRegIbsMunPerc.Text, txtTribRegIbsMunPerc.CasasDecimais);
            xProdImp.IbsCbs_pAliqEfetRegCBS = Converte.CDecimal(txtTribRegCbsPerc.Text, txtTribRegCbsPerc.CasasDecimais);

            xProdImp.CAtivSN = Converte.CString(cmbCAtivSN.SelectedValue);

            // Only these two fields test for blank text and store null in that case. The other
            // decimal fields go straight through Converte.CDecimal.
            xProdImp.PIBSSN = !string.IsNullOrWhiteSpace(txtPIBSSN.Text) ? Converte.CDecimal(txtPIBSSN.Text, txtPIBSSN.CasasDecimais) : null;
            xProdImp.PCBSSN = !string.IsNullOrWhiteSpace(txtPCBSSN.Text) ? Converte.CDecimal(txtPCBSSN.Text, txtPCBSSN.CasasDecimais) : null;



            xProdImp.IbsCbs_pAdRemIbsMono = Converte.CDecimal(txtMonoPadraoAdRemIbs.Text, txtMonoPadraoAdRemIbs.CasasDecimais);
            xProdImp.IbsCbs_pAdRemCbsMono = Converte.CDecimal(txtMonoPadraoAdRemCbs.Text, txtMonoPadraoAdRemCbs.CasasDecimais);
            xProdImp.IbsCbs_adRemIBSReten = Converte.CDecimal(txtMonoRetenAdRemIbs.Text, txtMonoRetenAdRemIbs.CasasDecimais);
            xProdImp.IbsCbs_adRemCBSReten = Converte.CDecimal(txtMonoRetenAdRemCbs.Text, txtMonoRetenAdRemCbs.CasasDecimais);
            xProdImp.IbsCbs_adRemIBSRet = Converte.CDecimal(txtMonoRetAdRemIbs.Text, txtMonoRetAdRemIbs.CasasDecimais);
            xProdImp.IbsCbs_adRemCBSRet = Converte.CDecimal(txtMonoRetAdRemCbs.Text, txtMonoRetAdRemCbs.CasasDecimais);


            xProdImp.IbsAv_pAliqMonoUF = Converte.CDecimal(txtMonoAvAliqIbsUf.Text, txtMonoAvAliqIbsUf.CasasDecimais);
            xProdImp.IbsAv_pAliqMonoMun = Converte.CDecimal(txtMonoAvAliqIbsMun.Text, txtMonoAvAliqIbsMun.CasasDecimais);
            xProdImp.CbsAv_pAliqMono = Converte.CDecimal(txtMonoAvAliqCbs.Text, txtMonoAvAliqCbs.CasasDecimais);
            xProdImp.IbsAv_pAliqMonoReten = Converte.CDecimal(txtMonoAvAliqIbsReten.Text, txtMonoAvAliqIbsReten.CasasDecimais);
            xProdImp.CbsAv_pAliqMonoReten = Converte.CDecimal(txtMonoAvAliqCbsReten.Text, txtMonoAvAliqCbsReten.CasasDecimais);
        }

        /// <summary>
        /// Inicializa uma nova instância da classe cad_ProdutoImpostos.
        /// </summary>
        public cad_ProdutoImpostos()
        {
            // Builds the timer and a first data object with the connection and store context, so
            // save and delete have an object to fill before any record is loaded.
            InitializeComponent();
            xTimerMensagem = new DispatcherTimer();
            xProdImp = new Produto_Imposto();
            xProdImp.StringConexao = Configuracoes.StringConexao;
            xProdImp.Id_Master = Configuracoes.Id_Master;
            xProdImp.Id_LojaMaster = Configuracoes.Id_Loja;
        }

        /// <summary>
        /// Exibe a tela na modalidade informada. (padrão = novo registro)
        /// </summary>
        public void Show(bool xExibirSalvarSimples = false)
        {
            Focus();

            // Handlers stay silent while the combo lists are filled, because filling a combo can
            // raise SelectionChanged.
            xCarregandoTela = true;

            PreencheDrop.TpRegime(cmbRegimeICMS);
            PreencheDrop.TpICMS(cmbIcmsTipo);
            PreencheDrop.ModBCIcms(cmbIcmsModBaseCalculo);
            PreencheDrop.ModBCIcmsSt(cmbIcmsStModBaseCalculo);
            PreencheDrop.MotDesoneracaoIcms(cmbIcmsMotDesoneracao);
            PreencheDrop.Cst_Pis(cmbPisCst);
            PreencheDrop.Cst_Cofins(cmbCofinsCst);
            PreencheDrop.UF(cmbUfSt, true);
            PreencheDrop.RegimeTributario(cmbRegime);
            PreencheDrop.IndDesoneracaoIcmsTotalNFe(cmbIndDeduzDesoneracao);
            PreencheDrop.CST_IBSCBS(cmbIbsCbsCst);
            PreencheDrop.CAtivSN(cmbCAtivSN);
            // The regular-taxation CST combo gets the same list as the main IBS/CBS CST combo.
            PreencheDrop.CST_IBSCBS(cmbCSTTribReg);
            PreencheDrop.CST_IS(cmbIsCst);

            cmbRegime.SelectedIndex = 0;

            //só pra verificar se eh tem SN:
            Loja_Dados xDadosLoja = new();
            xDadosLoja.StringConexao = Configuracoes.StringConexao;
            xDadosLoja.Id_Master = Configuracoes.Id_Master;
            xDadosLoja.Id_LojaMaster = Configuracoes.Id_Loja;
            xDadosLoja.IdLoja = Configuracoes.Id_Loja;
            // The store's record is read only to choose the default ICMS regime. A Crt of 3
            // selects regime 2 and any other value selects regime 1, the same two values the CST
            // mapping in Registro_Preencher uses.
            xDadosLoja.Registro_LocalizarID();
            if (xDadosLoja.Crt == 3)
            {
                cmbRegimeICMS.SelectedValue = 2;
            }
            else
            {
                cmbRegimeICMS.SelectedValue = 1;
            }
            cmbIcmsTipo.SelectedIndex = 0;
            // With the default regime and type set, the CST list is built and its first entry
            // selected.
            RecarregarICMS();

            // Handlers are re-enabled before the record is loaded. Registro_Preencher silences
            // them again around its own combo changes.
            xCarregandoTela = false;

            Registro_Preencher();


            // A new record gets the first CST of the default list, because the clearing step
            // inside Registro_Preencher empties the CST combo's text.
            if (IdImposto == 0)
            {
                cmbIcmsCst.SelectedIndex = 0;
            }

            // WPF controls may only be touched on their own dispatcher thread, so the background
            // thread waits and then queues the focus change through BeginInvoke instead of calling
            // Focus directly.
            new Thread(() =>
            {
                Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    txtDescImposto.Focus();
                }));
            }).Start(); //dando um delay pra tela carregar totalmente e depois setar o foco no campo descrição;

            // The button layout is applied last and does not depend on the loaded data.
            Registro_TpTela(xExibirSalvarSimples);
        }


        /// <summary>
        /// Simple mode shows only the simple-save button and hides Novo, Salvar, Deletar and the
        /// four navigation buttons. Normal mode is the reverse.
        /// </summary>
        private void Registro_TpTela(bool xExibirSalvarSimples)
        {
            if (xExibirSalvarSimples)
            {
                BtnNovo.Visibility = Visibility.Collapsed;
                BtnSalvar.Visibility = Visibility.Collapsed;
                BtnDeletar.Visibility = Visibility.Collapsed;
                BtnPrimeiro.Visibility = Visibility.Collapsed;
                BtnVoltar.Visibility = Visibility.Collapsed;
                BtnAvancar.Visibility = Visibility.Collapsed;
                BtnUltimo.Visibility = Visibility.Collapsed;
                BtnSalvarSimples.Visibility = Visibility.Visible;
            }
            else
            {
                BtnNovo.Visibility = Visibility.Visible;
                BtnSalvar.Visibility = Visibility.Visible;
                BtnDeletar.Visibility = Visibility.Visible;
                BtnPrimeiro.Visibility = Visibility.Visible;
                BtnVoltar.Visibility = Visibility.Visible;
                BtnAvancar.Visibility = Visibility.Visible;
                BtnUltimo.Visibility = Visibility.Visible;
                BtnSalvarSimples.Visibility = Visibility.Collapsed;
            }
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            FecharTela();
        }

        /// <summary>
        /// Fecha a tela e dispara o evento para o chamando faça o tratamento necessário.
        /// </summary>
        private void FecharTela()
        {
            OnFechou?.Invoke();
        }

        private void BtnNovo_Click(object sender, RoutedEventArgs e)
        {
            Registro_Limpar(true);
        }

        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Salvar();

        }

        private void BtnSalvarSimples_Click(object sender, RoutedEventArgs e)
        {

            // Validated here, before the wait cursor is shown. Registro_Salvar checks again and
            // passes, since nothing changes in between.
            if (!Registro_VerificarCamposObrigatorios())
                return;

            Mouse.OverrideCursor = Cursors.Wait;
            Registro_Salvar(true);
            Mouse.OverrideCursor = null;

            // RetNumero 1 means the save failed and Registro_Salvar has already shown the message,
            // so the screen stays open. Otherwise the host receives the new id and is then told to
            // close, in that order.
            if (xProdImp.RetNumero == 1)
                return;

            OnInseriu?.Invoke(xProdImp.IdImposto);
            OnFechou?.Invoke();
        }

        private void BtnDeletar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Deletar();
        }

        private void cmbRegimeICMS_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while loading. A user change of regime rebuilds the CST list and selects its
            // first entry.
            if (xCarregandoTela)
                return;

            RecarregarICMS();
        }

        private void cmbIcmsTipo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while loading. A user change of ICMS type rebuilds the CST list the same way
            // as a regime change.
            if (xCarregandoTela)
                return;

            RecarregarICMS();
        }

        private void cmbIcmsCst_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A user change of CST updates which ICMS fields are shown and resets the ICMS numeric
            // values to "0,00", so rates typed for the previous CST are not kept.
            if (xCarregandoTela)
                return;

            VisualizaCamposICMS();
            Registro_Limpar_ICMS();
        }

        private void RecarregarICMS(bool xAlterarIndex = true)
        {
            // The CST list depends on both the regime and the ICMS type, so it is rebuilt from
            // their current values.
            PreencheDrop.CST_ICMS(new ComboBox[] { cmbIcmsCst }, Converte.CInt(cmbRegimeICMS.SelectedValue), Converte.CInt(cmbIcmsTipo.SelectedValue));

            // The load path passes false so it can select the stored CST afterwards.
            if (xAlterarIndex)
                cmbIcmsCst.SelectedIndex = 0;
        }

        private void Registro_Limpar_ICMS()
        {
            // Each ICMS rate and percentage goes back to "0,00". The ECF rate and the two
            // effective-rate fields are not touched here.
            txtIcmsStMva.Text = "0,00";
            txtIcmsAliqCredito.Text = "0,00";
            txtIcmsAliqEstadual.Text = "0,00";
            txtIcmsReducaoBaseCalculo.Text = "0,00";
            txtIcmsAliquota.Text = "0,00";
            txtIcmsStMva.Text = "0,00";
            txtIcmsPFCP.Text = "0,00";
            txtIcmsPFCPST.Text = "0,00";
            txtIcmsStReducaoBC.Text = "0,00";
            txtIcmsStAliquota.Text = "0,00";
            txtIcmsStPercentualBcOperacao.Text = "0,00";
        }

        private void VisualizaCamposICMS()
        {
            // Every control is first returned to its default hidden or disabled state and its
            // default grid column and span. The switch then turns on only what the selected CST
            // needs. Without that reset, layout changes made for one CST, such as those for 101,
            // 202 and 203, would remain after switching to another.
            int xIcmsCst = Converte.CInt(cmbIcmsCst.SelectedValue);

            txtEcfAliquta.Mask = TextBoxMask.Numero;
            txtEcfAliquta.IsEnabled = true;

            LblIcmsReducaoBaseCalculo.Visibility = Visibility.Hidden;
            lblIcmsAliqCredito.Visibility = Visibility.Hidden;
            lblIcmsAliqEstadual.Visibility = Visibility.Hidden;
            Grid.SetColumn(lblIcmsAliqEstadual, 1);

            txtIcmsReducaoBaseCalculo.Visibility = Visibility.Hidden;
            txtIcmsAliqCredito.Visibility = Visibility.Hidden;
            Grid.SetColumnSpan(txtIcmsAliqCredito, 1);

            txtIcmsAliqEstadual.Visibility = Visibility.Hidden;
            Grid.SetColumn(txtIcmsAliqEstadual, 1);
            Grid.SetColumnSpan(txtIcmsAliqEstadual, 1);

            LnRgNormalModBaseCalculo.Visibility = Visibility.Hidden;

            cmbIcmsMotDesoneracao.IsEnabled = false;

            txtIcmsPFCP.IsEnabled = false;
            txtIcmsPFCPST.IsEnabled = false;

            LnRgNormalSt.Visibility = Visibility.Hidden;
            LnRgNormalStPartilha.Visibility = Visibility.Hidden;
            LnRgSimplesAliqCredito.Visibility = Visibility.Hidden;
            lblPRedIcmsEfet.Visibility = Visibility.Hidden;
            lblPIcmsEfet.Visibility = Visibility.Hidden;
            txtPRedBCEfet.Visibility = Visibility.Hidden;
            txtPIcmsEfet.Visibility = Visibility.Hidden;

            // For example, CST 20 shows the base-calculation line and the reduction field and
            // enables the FCP rate and the exemption reason. CST 60 disables the ECF rate and
            // shows the effective-rate fields. A code not listed, such as 2 or 15, leaves
            // everything in the reset state.
            switch (xIcmsCst)
            {
                case 0:
                    //ICMS000 - Tributada integralmente
                    LnRgNormalModBaseCalculo.Visibility = Visibility.Visible;
                    txtIcmsPFCP.IsEnabled = true;
                    break;

                case 10:
                    //ICMS010 - Tributada e com cobrança do ICMS por substituição tributária
                    LnRgNormalModBaseCalculo.Visibility = Visibility.Visible;
                    LnRgNormalSt.Visibility = Visibility.Visible;
                    txtIcmsPFCP.IsEnabled = true;
                    txtIcmsPFCPST.IsEnabled = true;
                    break;

                case 20:
                case 51:
                    //ICMS020 - Com redução de base de cálculo
                    //ICMS051 - Com diferimento parcial
                    LnRgNormalModBaseCalculo.Visibility = Visibility.Visible;
                    cmbIcmsMotDesoneracao.IsEnabled = true;
                    LblIcmsReducaoBaseCalculo.Visibility = Visibility.Visible;
                    txtIcmsReducaoBaseCalculo.Visibility = Visibility.Visible;
                    txtIcmsPFCP.IsEnabled = true;
                    break;

                case 30:
                    //ICMS030 - Isenta ou não tributada e com cobrança do ICMS por substituição tributária
                    LnRgNormalSt.Visibility = Visibility.Visible;
                    txtIcmsPFCPST.IsEnabled = true;
                    break;

                case 40:
                    //ICMS040 - Isenta
                    LnRgNormalModBaseCalculo.Visibility = Visibility.Visible;
                    cmbIcmsMotDesoneracao.IsEnabled = true;
                    // Isenta removes the numeric mask from the ECF rate and disables it, as codes
                    // 60, 400 and 500 do below.
                    txtEcfAliquta.Mask = TextBoxMask.Nenhum;
                    txtEcfAliquta.IsEnabled = false;
                    break;

                case 41:
                case 50:
                    //ICMS041 e ICMS050 - Não tributada
                    LnRgNormalModBaseCalculo.Visibility = Visibility.Visible;
                    cmbIcmsMotDesoneracao.IsEnabled = true;
                    break;

                case 60:
                case 400: //CSOSN400 - Não tributada pelo Simples Nacional
                case 500: //CSOSN500 - ICMS cobrado anteriormente por Substituição Tributária (substituído) ou por antecipação
                    //ICMS060 - ICMS cobrado ant. por substituição tributária
                    txtEcfAliquta.Mask = TextBoxMask.Nenhum;
                    txtEcfAliquta.IsEnabled = false;
                    lblPRedIcmsEfet.Visibility = Visibility.Visible;
                    lblPIcmsEfet.Visibility = Visibility.Visible;
                    txtPRedBCEfet.Visibility = Visibility.Visible;
                    txtPIcmsEfet.Visibility = Visibility.Visible;
                    break;

                case 70:
                case 90:
                    //ICMS070 e ICMS090 - Com redução de base de cálculo e cobrança do ICMS por substituição tributária
                    LnRgNormalModBaseCalculo.Visibility = Visibility.Visible;
                    LblIcmsReducaoBaseCalculo.Visibility = Visibility.Visible;
                    txtIcmsReducaoBaseCalculo.Visibility = Visibility.Visible;
                    LnRgNormalSt.Visibility = Visibility.Visible;
                    txtIcmsPFCP.IsEnabled = true;
                    txtIcmsPFCPST.IsEnabled = true;
                    cmbIcmsMotDesoneracao.IsEnabled = true;
                    break;

                case 101:
                    //CSOSN101 - Tributada pelo Simples Nacional com permissão de crédito
                    LnRgSimplesAliqCredito.Visibility = Visibility.Visible;
                    lblIcmsAliqCredito.Visibility = Visibility.Visible;
                    txtIcmsAliqCredito.Visibility = Visibility.Visible;
                    // CSOSN 101 is the only code that widens the credit rate box to two columns;
                    // the state rate beside it stays hidden for this code.
                    Grid.SetColumnSpan(txtIcmsAliqCredito, 2);
                    break;

                case 109:
                case 909:
                    //ICMS090 - Recuperação de crédito e Outros
                    LnRgNormalModBaseCalculo.Visibility = Visibility.Visible;
                    LblIcmsReducaoBaseCalculo.Visibility = Visibility.Visible;
                    txtIcmsReducaoBaseCalculo.Visibility = Visibility.Visible;
                    LnRgNormalSt.Visibility = Visibility.Visible;
                    LnRgNormalStPartilha.Visibility = Visibility.Visible;
                    break;

                case 201:
                    //CSOSN201 - Tributada pelo Simples Nacional com permissão de crédito e com ICMS por substituição tributária
                    LnRgNormalSt.Visibility = Visibility.Visible;
                    LnRgSimplesAliqCredito.Visibility = Visibility.Visible;
                    txtIcmsAliqCredito.Visibility = Visibility.Visible;
                    txtIcmsAliqEstadual.Visibility = Visibility.Visible;
                    lblIcmsAliqCredito.Visibility = Visibility.Visible;
                    lblIcmsAliqEstadual.Visibility = Visibility.Visible;
                    txtIcmsPFCPST.IsEnabled = true;
                    break;

                case 202: //CSOSN202 - Tributada pelo Simples Nacional com ICMS por substituição tributária
                case 203: //CSOSN203 - Isenção ICMS pelo Simples Nacional, para faixa de receita bruta
                    LnRgNormalSt.Visibility = Visibility.Visible;
                    LnRgSimplesAliqCredito.Visibility = Visibility.Visible;
                    txtIcmsAliqEstadual.Visibility = Visibility.Visible;
                    lblIcmsAliqEstadual.Visibility = Visibility.Visible;

                    // Codes 202 and 203 show the state rate without the credit rate, moving it to
                    // the first column and stretching it over two. The reset at the top moves it
                    // back for other codes.
                    Grid.SetColumn(lblIcmsAliqEstadual, 0);
                    Grid.SetColumn(txtIcmsAliqEstadual, 0);
                    Grid.SetColumnSpan(txtIcmsAliqEstadual, 2);
                    txtIcmsPFCPST.IsEnabled = true;
                    break;

                case 900:
                    //CSOSN900 - Outros
                    LnRgNormalModBaseCalculo.Visibility = Visibility.Visible;
                    LblIcmsReducaoBaseCalculo.Visibility = Visibility.Visible;
                    txtIcmsReducaoBaseCalculo.Visibility = Visibility.Visible;
                    LnRgNormalSt.Visibility = Visibility.Visible;
                    LnRgSimplesAliqCredito.Visibility = Visibility.Visible;
                    txtIcmsAliqCredito.Visibility = Visibility.Visible;
                    txtIcmsAliqEstadual.Visibility = Visibility.Visible;
                    lblIcmsAliqCredito.Visibility = Visibility.Visible;
                    txtIcmsPFCPST.IsEnabled = true;
                    lblIcmsAliqEstadual.Visibility = Visibility.Visible;
                    lblPRedIcmsEfet.Visibility = Visibility.Visible;
                    lblPIcmsEfet.Visibility = Visibility.Visible;
                    txtPRedBCEfet.Visibility = Visibility.Visible;
                    txtPIcmsEfet.Visibility = Visibility.Visible;
                    break;

                case 300: //CSOSN300 - Imune
                case 102: //CSOSN102 - Tributada pelo Simples Nacional sem permissão de crédito
                case 103: //CSOSN103 - Isenção do ICMS no Simples Nacional para faixa de receita bruta
                case 419:
                    break;
            }

            // The deduct-exemption indicator is editable exactly when the exemption reason is,
            // that is, for CST 20, 40, 41, 50, 51, 70 and 90.
            cmbIndDeduzDesoneracao.IsEnabled = cmbIcmsMotDesoneracao.IsEnabled;
        }

        private void BtnUltimo_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(DirecaoRegistroGrid.Ultimo);
        }

        private void BtnAvancar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(DirecaoRegistroGrid.Avancar);
        }

        private void BtnVoltar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(DirecaoRegistroGrid.Voltar);
        }

        private void BtnPrimeiro_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(DirecaoRegistroGrid.Primeiro);
        }

        private void Registro_Paginacao(DirecaoRegistroGrid xDirecao)
        {
            // ManipulaRegistroGrid finds the target id in GridConsulta relative to the current
            // IdImposto. The record is loaded only when a positive id comes back; otherwise the
            // form stays as it is.
            int xIdReg = Configuracoes.ManipulaRegistroGrid(GridConsulta, xDirecao, string.Empty, IdImposto);

            if (xIdReg > 0)
            {
                IdImposto = xIdReg;
                Registro_Preencher();
            }
        }

        private void cmbRegime_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while loading, since the load itself sets this combo.
            if (xCarregandoTela)
                return;

            // Only a saved record is reloaded for the new regime. With id 0 there is nothing to
            // look up, and the form keeps what was typed.
            if (Converte.CInt(txtIdImposto.Text) == 0)
                return;

            int xRegimeId = Converte.ToInt(cmbRegime.SelectedValue);
            Registro_Preencher(xRegimeId);
        }

        /// <summary>
        /// Manipula as teclas pressionadas no container pai, recebendo as teclas e aplicando as ações correspondentes.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            // Enter acts like Tab and moves focus to the next control. Escape closes the screen.
            // Both mark the key as handled, so the parent container does not process it further.
            if (xEvTecla.Key == Key.Return)
            {
                TraversalRequest xTR = new TraversalRequest(FocusNavigationDirection.Next);

                if (Keyboard.FocusedElement is UIElement xFocusedElement)
                {
                    xFocusedElement.MoveFocus(xTR);
                }

                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Escape)
            {
                FecharTela();
                xEvTecla.Handled = true;
            }
        }

        public void Registro_Display()
        {
        }

        private void cmbIbsCbsCst_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while loading. A user change of the main IBS/CBS CST re-runs the lock rules,
            // which may empty fields.
            if (xCarregandoTela)
                return;

            Registro_HabilitarIbsCbs();
        }

        private void cmbCSTTribReg_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while loading. A user change only re-evaluates the regular-taxation fields.
            if (xCarregandoTela)
                return;

            Registro_HabilitarIbsCbsTribReg();
        }
    }
}
