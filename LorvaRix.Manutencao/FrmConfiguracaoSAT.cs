/*
 * Declares the form's controls and sets up its starting state. The constructor fills a table of
 * RTF descriptions keyed by each button's Name, binds the two printer combo boxes, restores the
 * saved library path and then selects the Nenhum action. The xTipoAcao property is the single
 * switch for which panel is visible: assigning it stores the value and then recomputes the
 * visibility of the tab control and all nine panels declared here. The backing field starts at
 * Nenhum without touching any control, so the constructor's final assignment through the property
 * is what first brings the panels into a consistent state.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace LorvaRix.Manutencao
{
    public partial class FrmConfiguracaoSAT : System.Windows.Forms.Form
    {
        /// <summary>
        /// Two string columns: chave holds a button's Name and texto holds a complete RTF document.
        /// AdicionaDescricao adds one row per call and no key constraint is set, so registering the
        /// same button twice leaves two rows with the same chave.
        /// </summary>
        private System.Data.DataTable xDescricaoFuncao;
		/// <summary>
		/// Disposed by the Dispose override when it is not null, before the base form is disposed.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblOpcaoSelecionada;
		private System.Windows.Forms.Button btnAtualizarSoftwareSAT;
		private System.Windows.Forms.Button btnDesbloquearSAT;
		private System.Windows.Forms.Button btnBloquearSAT;
		private System.Windows.Forms.Button btnConsultarSessao;
		private System.Windows.Forms.Button btnExtrairLogs;
		private System.Windows.Forms.Button btnTrocarSenha;
		private System.Windows.Forms.Button btnConsultarStatus;
		private System.Windows.Forms.Button btnTeste;
		private System.Windows.Forms.Button btnConfigurarRede;
		private System.Windows.Forms.Button btnConsultarSAT;
		private System.Windows.Forms.Button btnAssociarAssinatura;
		private System.Windows.Forms.Button btnAtivarSAT;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabComando;
        private System.Windows.Forms.TabPage tabResposta;
        private System.Windows.Forms.TabPage tabDescricao;
        private System.Windows.Forms.RichTextBox rtfDescricao;
        private System.Windows.Forms.Panel pnlAtivarSAT;
        private System.Windows.Forms.Button btnExecutar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtAtivacao_CodAtivacao;
        private System.Windows.Forms.TextBox txtAtivacao_CNPJContribuinte;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbAtivacao_UF;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbtAtivacao_RenovacaoICP;
        private System.Windows.Forms.RadioButton rbtAtivacao_ICP;
        private System.Windows.Forms.RadioButton rbtAtivacao_ACSAT;
        private System.Windows.Forms.Panel pnlAssociarAssinatura;
        private System.Windows.Forms.TextBox txtAssociarAssinatura_AssinaturaAC;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtAssociarAssinatura_CNPJsh;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtAssociarAssinatura_CNPJContribuinte;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtAssociarAssinatura_CodAtivacao;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel pnlConsultarSAT;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel pnlRede;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtRede_CodAtivacao;
        private System.Windows.Forms.TextBox txtRede_SenhaProxy;
        private System.Windows.Forms.TextBox txtRede_UsuarioProxy;
        private System.Windows.Forms.TextBox txtRede_PortaProxy;
        private System.Windows.Forms.TextBox txtRede_IPproxy;
        private System.Windows.Forms.ComboBox cmbRede_Proxy;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbRede_TipoRede;
        private System.Windows.Forms.TextBox txtRede_DNSsecundario;
        private System.Windows.Forms.TextBox txtRede_DNSprimario;
        private System.Windows.Forms.TextBox txtRede_Gateway;
        private System.Windows.Forms.TextBox txtRede_MascaraRede;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtRede_IP;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbRede_Interface;
        private System.Windows.Forms.Panel pnlCodAtivacao;
        private System.Windows.Forms.TextBox txtCod_CodAtivacao;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Panel pnlTesteFim;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtTeste_XML;
        private System.Windows.Forms.TextBox txtTeste_CodAtivacao;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Panel pnlConsultaSessao;
        private System.Windows.Forms.TextBox txtConsultaSessao_Sessao;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtConsultaSessao_CodAtivacao;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Panel pnlSenha;
        private System.Windows.Forms.CheckBox chkSenha_UtlilizarEmer;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtSenha_RedigitacaoSenha;
        private System.Windows.Forms.TextBox txtSenha_NovaSenha;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtSenha_CodAtivacao;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.RichTextBox rtfResposta;
        private System.Windows.Forms.Panel pnlInicial;
        private System.Windows.Forms.Label label30;
        /// <summary>
        /// Its text is written unchanged into the dllSAT element of LorvaRix.xml.
        /// </summary>
        private System.Windows.Forms.TextBox txtInicial_DLL;
        private System.Windows.Forms.Button btnInicial_BuscaDLL;
        private System.Windows.Forms.OpenFileDialog ofdDLL;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtInicial_Porta;
        private System.Windows.Forms.Label label32;
        /// <summary>
        /// Bound to two fixed strings. With no ValueMember, SelectedValue is the chosen string
        /// itself, and that string is written as TipoImpressora.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbInicial_TpImpressora;
        private System.Windows.Forms.Label label33;
        /// <summary>
        /// Bound to the names of the ModeloImpressora enum. The selected name is written as
        /// ModeloImpressora.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbInicial_ModeloImp;
        /// <summary>
        /// Both this value and the session number pass through Converte.CInt before they are
        /// written as QtdColunas and NumeroSessao.
        /// </summary>
        private System.Windows.Forms.TextBox txtInicial_QtdColunas;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtInicial_NumSessao;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Button btnInicial_Gravar;
        /// <summary>
        /// Used only to choose the folder for LorvaRix.xml. This is separate from ofdDLL above.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog fbdDll;
        /// <summary>
        /// Its handler signs the vendor CNPJ joined to the taxpayer CNPJ and puts the signed XML
        /// into txtAssociarAssinatura_AssinaturaAC.
        /// </summary>
        private System.Windows.Forms.Button btnGerarAssinatura;
        private System.Windows.Forms.Button btnTesteImpressao;

        public FrmConfiguracaoSAT()
        {
            // Must run first. None of the control fields has an initializer, and every line below
            // reads them, including the button Text and Name in AdicionaDescricao.
            InitializeComponent();

            // Descrição de cada função, procurada pelo nome do botão em Button_Click
            this.xDescricaoFuncao = new System.Data.DataTable("DescricaoFuncao");
            this.xDescricaoFuncao.Columns.Add("chave", typeof(string));
            this.xDescricaoFuncao.Columns.Add("texto", typeof(string));
            // The button's Text is copied into the RTF at this point, so changing a caption later
            // does not change its stored description.
            this.AdicionaDescricao(this.btnAtivarSAT, "Ativa o equipamento SAT para o CNPJ do contribuinte, definindo o código de ativação.");
            this.AdicionaDescricao(this.btnAssociarAssinatura, "Associa ao SAT a assinatura do aplicativo comercial: CNPJ da software house seguido do CNPJ do contribuinte, assinados.");
            this.AdicionaDescricao(this.btnConsultarSAT, "Verifica se o equipamento SAT está em operação.");
            this.AdicionaDescricao(this.btnConfigurarRede, "Envia ao SAT a configuração da interface de rede e do proxy.");
            this.AdicionaDescricao(this.btnTeste, "Envia ao SAT um CF-e de teste, transmitido à SEFAZ sem valor fiscal.");
            this.AdicionaDescricao(this.btnConsultarStatus, "Mostra o status operacional do SAT: rede, bateria, memória, certificado e CF-e emitidos.");
            this.AdicionaDescricao(this.btnTrocarSenha, "Troca o código de ativação do SAT, informando o código atual ou o código de emergência.");
            this.AdicionaDescricao(this.btnExtrairLogs, "Mostra os registros de operação gravados no SAT.");
            this.AdicionaDescricao(this.btnConsultarSessao, "Mostra o retorno do comando executado na sessão informada.");
            this.AdicionaDescricao(this.btnBloquearSAT, "Bloqueia o equipamento SAT.");
            this.AdicionaDescricao(this.btnDesbloquearSAT, "Desbloqueia o equipamento SAT.");
            this.AdicionaDescricao(this.btnAtualizarSoftwareSAT, "Atualiza o software básico do equipamento SAT.");

            // The Shown handler later clears the Text of both combo boxes, so after the form
            // appears they show no selection text.
            this.cmbInicial_TpImpressora.DataSource = new string[] { "GENERICO", "SWEDA_SI150" };
            // GetNames returns the names ordered by their underlying values, so the lowest-valued
            // printer model is selected at first.
            this.cmbInicial_ModeloImp.DataSource = System.Enum.GetNames(typeof(LorvaRix.v006.Estrutura.SatReceiptPrinter.ModeloImpressora));

            // A blank or whitespace-only saved path leaves the text box as it was.
            if (!string.IsNullOrWhiteSpace(Properties.Settings.Default.Local_DLL))
            {
                this.txtInicial_DLL.Text = Properties.Settings.Default.Local_DLL;
            }

            // Assigned through the property so that the setter runs. This shows pnlInicial and
            // hides the tab control and the other eight panels. Writing xtipoacao directly would
            // leave visibility as InitializeComponent set it.
            this.xTipoAcao = TipoAcao.Nenhum;
        }

        /// <summary>
        /// Acrescenta a descrição do botão em RTF; os caracteres fora do ASCII vão como \'hh (Windows-1252)
        /// </summary>
        private void AdicionaDescricao(System.Windows.Forms.Button xBotao, string xTexto)
        {
            // Sets up a cp1252 document with Arial as font f0 at size 10 (fs counts half-points).
            // The caption that follows is in bold.
            var rtf = new System.Text.StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0 Arial;}}\\f0\\fs20\\b ");
            // The literal \b0\par\par ends the bold run and adds two paragraph breaks between the
            // caption and the text. Being ASCII, these control words pass through the loop
            // unchanged.
            foreach (char c in xBotao.Text + "\\b0\\par\\par " + xTexto)
            {
                // Any character above 127 becomes a hex escape of its UTF-16 code. For example,
                // "Descrição" is written as Descri\'e7\'e3o, because ç is 0xE7 and ã is 0xE3,
                // which have the same codes in Windows-1252.
                rtf.Append(c > 127 ? "\\'" + ((int)c).ToString("x2") : c.ToString());
            }
            // Closes the group opened by the header, so each stored text is a complete RTF
            // document.
            rtf.Append("}");
            // The key is the button's Name, not its caption, so editing a caption does not change
            // how the row is found.
            this.xDescricaoFuncao.Rows.Add(xBotao.Name, rtf.ToString());
        }

        #region TipoAcao
        /// <summary>
        /// A member added here needs its own visibility line in the setter below. Otherwise
        /// choosing it shows the tab control with no input panel.
        /// </summary>
        private enum TipoAcao
        {
            /// <summary>
            /// Being the first member, this is the value the backing field starts with.
            /// </summary>
            Nenhum,
            /// <summary>
            /// The setter compares members only for equality, so their numeric values do not matter
            /// to the code shown.
            /// </summary>
            ConsultarSAT,
            ConsultarStatus,
            ExtrairLogs,
            BloquearSAT,
            DesbloquearSAT,
            TrocarSenha,
            AtualizarSoftwareSAT,
            ConfigurarRede,
            AssociarAssinatura,
            AtivarSAT,
            Teste,
            ConsultarSessao,
        }
        /// <summary>
        /// Backing field for xTipoAcao. Assign through the property, not here, or the panels fall
        /// out of step with the chosen action. Its default is Nenhum, but nothing is shown or
        /// hidden until the property is first assigned.
        /// </summary>
        private TipoAcao xtipoacao;
        /// <summary>
        /// Each assignment rewrites the visibility of every panel, even when the value is
        /// unchanged, so at most one input panel is left visible. Example: setting BloquearSAT
        /// shows the tab control and pnlCodAtivacao, and hides the other eight panels, pnlInicial
        /// among them.
        /// </summary>
        private TipoAcao xTipoAcao
        {
            get
            {
                return this.xtipoacao;
            }
            set
            {
                // Stored first because every visibility line below reads the field, not the
                // incoming value.
                this.xtipoacao = value;

                // Nenhum means no action is chosen, and only the initial setup panel is shown.
                this.pnlInicial.Visible = this.xtipoacao == TipoAcao.Nenhum;
                // Derived from pnlInicial rather than from the field, so this line must stay after
                // the one above. The setup panel and the tab control are never visible at the same
                // time.
                this.tabControl1.Visible = !this.pnlInicial.Visible;

                // Each of these three panels belongs to exactly one action.
                this.pnlAtivarSAT.Visible = this.xtipoacao == TipoAcao.AtivarSAT;
                this.pnlAssociarAssinatura.Visible = this.xtipoacao == TipoAcao.AssociarAssinatura;
                this.pnlConsultarSAT.Visible = this.xtipoacao == TipoAcao.ConsultarSAT;

                // Holds the network and proxy inputs and is shown only for ConfigurarRede.
                this.pnlRede.Visible = this.xtipoacao == TipoAcao.ConfigurarRede;
                // One panel is shared by these five actions. Every other action hides it, so an
                // action moved into this list must not need any further input.
                this.pnlCodAtivacao.Visible =
                    this.xtipoacao == TipoAcao.ConsultarStatus ||
                    this.xtipoacao == TipoAcao.ExtrairLogs ||
                    this.xtipoacao == TipoAcao.BloquearSAT ||
                    this.xtipoacao == TipoAcao.DesbloquearSAT ||
                    this.xtipoacao == TipoAcao.AtualizarSoftwareSAT;

                // Like the two lines after it, this panel belongs to a single action, so
                // ConsultarSAT through ConsultarSessao each show one panel.
                this.pnlTesteFim.Visible = this.xtipoacao == TipoAcao.Teste;
                this.pnlConsultaSessao.Visible = this.xtipoacao == TipoAcao.ConsultarSessao;
                // Trocar senha gets its own panel rather than the shared pnlCodAtivacao, because
                // it needs the new password twice and the emergency-code choice.
                this.pnlSenha.Visible = this.xtipoacao == TipoAcao.TrocarSenha;
            }
        }
        #endregion
    }
}
