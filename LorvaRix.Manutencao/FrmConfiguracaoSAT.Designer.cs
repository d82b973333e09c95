using System.Windows.Forms;

namespace LorvaRix.Manutencao {
    partial class FrmConfiguracaoSAT {
        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfiguracaoSAT));
            this.lblOpcaoSelecionada = new System.Windows.Forms.Label();
            this.btnAtualizarSoftwareSAT = new System.Windows.Forms.Button();
            this.btnDesbloquearSAT = new System.Windows.Forms.Button();
            this.btnBloquearSAT = new System.Windows.Forms.Button();
            this.btnConsultarSessao = new System.Windows.Forms.Button();
            this.btnExtrairLogs = new System.Windows.Forms.Button();
            this.btnTrocarSenha = new System.Windows.Forms.Button();
            this.btnConsultarStatus = new System.Windows.Forms.Button();
            this.btnTeste = new System.Windows.Forms.Button();
            this.btnConfigurarRede = new System.Windows.Forms.Button();
            this.btnConsultarSAT = new System.Windows.Forms.Button();
            this.btnAssociarAssinatura = new System.Windows.Forms.Button();
            this.btnAtivarSAT = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabResposta = new System.Windows.Forms.TabPage();
            this.rtfResposta = new System.Windows.Forms.RichTextBox();
            this.tabDescricao = new System.Windows.Forms.TabPage();
            this.rtfDescricao = new System.Windows.Forms.RichTextBox();
            this.tabComando = new System.Windows.Forms.TabPage();
            this.btnExecutar = new System.Windows.Forms.Button();
            this.pnlCodAtivacao = new System.Windows.Forms.Panel();
            this.txtCod_CodAtivacao = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.pnlAtivarSAT = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbtAtivacao_RenovacaoICP = new System.Windows.Forms.RadioButton();
            this.rbtAtivacao_ICP = new System.Windows.Forms.RadioButton();
            this.rbtAtivacao_ACSAT = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbAtivacao_UF = new System.Windows.Forms.ComboBox();
            this.txtAtivacao_CNPJContribuinte = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAtivacao_CodAtivacao = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlAssociarAssinatura = new System.Windows.Forms.Panel();
            this.btnGerarAssinatura = new System.Windows.Forms.Button();
            this.txtAssociarAssinatura_AssinaturaAC = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAssociarAssinatura_CNPJsh = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtAssociarAssinatura_CNPJContribuinte = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAssociarAssinatura_CodAtivacao = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlConsultarSAT = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.pnlRede = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtRede_CodAtivacao = new System.Windows.Forms.TextBox();
            this.txtRede_SenhaProxy = new System.Windows.Forms.TextBox();
            this.txtRede_UsuarioProxy = new System.Windows.Forms.TextBox();
            this.txtRede_PortaProxy = new System.Windows.Forms.TextBox();
            this.txtRede_IPproxy = new System.Windows.Forms.TextBox();
            this.cmbRede_Proxy = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbRede_TipoRede = new System.Windows.Forms.ComboBox();
            this.txtRede_DNSsecundario = new System.Windows.Forms.TextBox();
            this.txtRede_DNSprimario = new System.Windows.Forms.TextBox();
            this.txtRede_Gateway = new System.Windows.Forms.TextBox();
            this.txtRede_MascaraRede = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtRede_IP = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbRede_Interface = new System.Windows.Forms.ComboBox();
            this.pnlSenha = new System.Windows.Forms.Panel();
            this.chkSenha_UtlilizarEmer = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtSenha_RedigitacaoSenha = new System.Windows.Forms.TextBox();
            this.txtSenha_NovaSenha = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtSenha_CodAtivacao = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.pnlTesteFim = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.txtTeste_XML = new System.Windows.Forms.TextBox();
            this.txtTeste_CodAtivacao = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.pnlConsultaSessao = new System.Windows.Forms.Panel();
            this.txtConsultaSessao_Sessao = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtConsultaSessao_CodAtivacao = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.pnlInicial = new System.Windows.Forms.Panel();
            this.btnTesteImpressao = new System.Windows.Forms.Button();
            this.btnInicial_Gravar = new System.Windows.Forms.Button();
            this.txtInicial_NumSessao = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtInicial_QtdColunas = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.cmbInicial_ModeloImp = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.cmbInicial_TpImpressora = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtInicial_Porta = new System.Windows.Forms.TextBox();
            this.btnInicial_BuscaDLL = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.txtInicial_DLL = new System.Windows.Forms.TextBox();
            this.ofdDLL = new System.Windows.Forms.OpenFileDialog();
            this.fbdDll = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControl1.SuspendLayout();
            this.tabResposta.SuspendLayout();
            this.tabDescricao.SuspendLayout();
            this.tabComando.SuspendLayout();
            this.pnlCodAtivacao.SuspendLayout();
            this.pnlAtivarSAT.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlAssociarAssinatura.SuspendLayout();
            this.pnlConsultarSAT.SuspendLayout();
            this.pnlRede.SuspendLayout();
            this.pnlSenha.SuspendLayout();
            this.pnlTesteFim.SuspendLayout();
            this.pnlConsultaSessao.SuspendLayout();
            this.pnlInicial.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblOpcaoSelecionada
            // 
            this.lblOpcaoSelecionada.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lblOpcaoSelecionada.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblOpcaoSelecionada.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpcaoSelecionada.ForeColor = System.Drawing.Color.White;
            this.lblOpcaoSelecionada.Location = new System.Drawing.Point(143, 39);
            this.lblOpcaoSelecionada.Name = "lblOpcaoSelecionada";
            this.lblOpcaoSelecionada.Size = new System.Drawing.Size(595, 58);
            this.lblOpcaoSelecionada.TabIndex = 13;
            this.lblOpcaoSelecionada.Text = "Zenlenex Transmissor";
            this.lblOpcaoSelecionada.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAtualizarSoftwareSAT
            // 
            this.btnAtualizarSoftwareSAT.Location = new System.Drawing.Point(12, 423);
            this.btnAtualizarSoftwareSAT.Name = "btnAtualizarSoftwareSAT";
            this.btnAtualizarSoftwareSAT.Size = new System.Drawing.Size(125, 26);
            this.btnAtualizarSoftwareSAT.TabIndex = 12;
            this.btnAtualizarSoftwareSAT.Tag = "7";
            this.btnAtualizarSoftwareSAT.Text = "Atualizar Software SAT";
            this.btnAtualizarSoftwareSAT.UseVisualStyleBackColor = true;
            this.btnAtualizarSoftwareSAT.Click += new System.EventHandler(Button_Click);
            // 
            // btnDesbloquearSAT
            // 
            this.btnDesbloquearSAT.Location = new System.Drawing.Point(12, 389);
            this.btnDesbloquearSAT.Name = "btnDesbloquearSAT";
            this.btnDesbloquearSAT.Size = new System.Drawing.Size(125, 26);
            this.btnDesbloquearSAT.TabIndex = 11;
            this.btnDesbloquearSAT.Tag = "5";
            this.btnDesbloquearSAT.Text = "Desbloquear SAT";
            this.btnDesbloquearSAT.UseVisualStyleBackColor = true;
            this.btnDesbloquearSAT.Click += new System.EventHandler(Button_Click);
            // 
            // btnBloquearSAT
            // 
            this.btnBloquearSAT.Location = new System.Drawing.Point(12, 353);
            this.btnBloquearSAT.Name = "btnBloquearSAT";
            this.btnBloquearSAT.Size = new System.Drawing.Size(125, 26);
            this.btnBloquearSAT.TabIndex = 10;
            this.btnBloquearSAT.Tag = "4";
            this.btnBloquearSAT.Text = "Bloquear SAT";
            this.btnBloquearSAT.UseVisualStyleBackColor = true;
            this.btnBloquearSAT.Click += new System.EventHandler(Button_Click);
            // 
            // btnConsultarSessao
            // 
            this.btnConsultarSessao.Location = new System.Drawing.Point(12, 318);
            this.btnConsultarSessao.Name = "btnConsultarSessao";
            this.btnConsultarSessao.Size = new System.Drawing.Size(125, 26);
            this.btnConsultarSessao.TabIndex = 9;
            this.btnConsultarSessao.Tag = "12";
            this.btnConsultarSessao.Text = "Consultar Sessão";
            this.btnConsultarSessao.UseVisualStyleBackColor = true;
            this.btnConsultarSessao.Click += new System.EventHandler(Button_Click);
            // 
            // btnExtrairLogs
            // 
            this.btnExtrairLogs.Location = new System.Drawing.Point(12, 282);
            this.btnExtrairLogs.Name = "btnExtrairLogs";
            this.btnExtrairLogs.Size = new System.Drawing.Size(125, 26);
            this.btnExtrairLogs.TabIndex = 8;
            this.btnExtrairLogs.Tag = "3";
            this.btnExtrairLogs.Text = "Extrair Logs";
            this.btnExtrairLogs.UseVisualStyleBackColor = true;
            this.btnExtrairLogs.Click += new System.EventHandler(Button_Click);
            // 
            // btnTrocarSenha
            // 
            this.btnTrocarSenha.Location = new System.Drawing.Point(12, 247);
            this.btnTrocarSenha.Name = "btnTrocarSenha";
            this.btnTrocarSenha.Size = new System.Drawing.Size(125, 26);
            this.btnTrocarSenha.TabIndex = 7;
            this.btnTrocarSenha.Tag = "6";
            this.btnTrocarSenha.Text = "Trocar Senha";
            this.btnTrocarSenha.UseVisualStyleBackColor = true;
            this.btnTrocarSenha.Click += new System.EventHandler(Button_Click);
            // 
            // btnConsultarStatus
            // 
            this.btnConsultarStatus.Location = new System.Drawing.Point(12, 212);
            this.btnConsultarStatus.Name = "btnConsultarStatus";
            this.btnConsultarStatus.Size = new System.Drawing.Size(125, 26);
            this.btnConsultarStatus.TabIndex = 6;
            this.btnConsultarStatus.Tag = "2";
            this.btnConsultarStatus.Text = "Consultar Status";
            this.btnConsultarStatus.UseVisualStyleBackColor = true;
            this.btnConsultarStatus.Click += new System.EventHandler(Button_Click);
            // 
            // btnTeste
            // 
            this.btnTeste.Location = new System.Drawing.Point(12, 178);
            this.btnTeste.Name = "btnTeste";
            this.btnTeste.Size = new System.Drawing.Size(125, 26);
            this.btnTeste.TabIndex = 5;
            this.btnTeste.Tag = "11";
            this.btnTeste.Text = "Teste Fim a Fim";
            this.btnTeste.UseVisualStyleBackColor = true;
            this.btnTeste.Click += new System.EventHandler(Button_Click);
            // 
            // btnConfigurarRede
            // 
            this.btnConfigurarRede.Location = new System.Drawing.Point(12, 143);
            this.btnConfigurarRede.Name = "btnConfigurarRede";
            this.btnConfigurarRede.Size = new System.Drawing.Size(125, 26);
            this.btnConfigurarRede.TabIndex = 4;
            this.btnConfigurarRede.Tag = "8";
            this.btnConfigurarRede.Text = "Configurar Rede";
            this.btnConfigurarRede.UseVisualStyleBackColor = true;
            this.btnConfigurarRede.Click += new System.EventHandler(Button_Click);
            // 
            // btnConsultarSAT
            // 
            this.btnConsultarSAT.Location = new System.Drawing.Point(12, 108);
            this.btnConsultarSAT.Name = "btnConsultarSAT";
            this.btnConsultarSAT.Size = new System.Drawing.Size(125, 26);
            this.btnConsultarSAT.TabIndex = 3;
            this.btnConsultarSAT.Tag = "1";
            this.btnConsultarSAT.Text = "Consultar SAT";
            this.btnConsultarSAT.UseVisualStyleBackColor = true;
            this.btnConsultarSAT.Click += new System.EventHandler(Button_Click);
            // 
            // btnAssociarAssinatura
            // 
            this.btnAssociarAssinatura.Location = new System.Drawing.Point(12, 73);
            this.btnAssociarAssinatura.Name = "btnAssociarAssinatura";
            this.btnAssociarAssinatura.Size = new System.Drawing.Size(125, 26);
            this.btnAssociarAssinatura.TabIndex = 2;
            this.btnAssociarAssinatura.Tag = "9";
            this.btnAssociarAssinatura.Text = "Associar Assinatura";
            this.btnAssociarAssinatura.UseVisualStyleBackColor = true;
            this.btnAssociarAssinatura.Click += new System.EventHandler(Button_Click);
            // 
            // btnAtivarSAT
            // 
            this.btnAtivarSAT.Location = new System.Drawing.Point(12, 38);
            this.btnAtivarSAT.Name = "btnAtivarSAT";
            this.btnAtivarSAT.Size = new System.Drawing.Size(125, 26);
            this.btnAtivarSAT.TabIndex = 1;
            this.btnAtivarSAT.Tag = "10";
            this.btnAtivarSAT.Text = "Ativar SAT";
            this.btnAtivarSAT.UseVisualStyleBackColor = true;
            this.btnAtivarSAT.Click += new System.EventHandler(Button_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabResposta);
            this.tabControl1.Controls.Add(this.tabDescricao);
            this.tabControl1.Controls.Add(this.tabComando);
            this.tabControl1.Location = new System.Drawing.Point(143, 103);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(591, 346);
            this.tabControl1.TabIndex = 13;
            // 
            // tabResposta
            // 
            this.tabResposta.BackColor = System.Drawing.SystemColors.Control;
            this.tabResposta.Controls.Add(this.rtfResposta);
            this.tabResposta.Location = new System.Drawing.Point(4, 22);
            this.tabResposta.Name = "tabResposta";
            this.tabResposta.Padding = new Padding(3);
            this.tabResposta.Size = new System.Drawing.Size(583, 320);
            this.tabResposta.TabIndex = 1;
            this.tabResposta.Text = "Resposta";
            // 
            // rtfResposta
            // 
            this.rtfResposta.Dock = DockStyle.Fill;
            this.rtfResposta.Location = new System.Drawing.Point(3, 3);
            this.rtfResposta.Name = "rtfResposta";
            this.rtfResposta.Size = new System.Drawing.Size(577, 314);
            this.rtfResposta.TabIndex = 1;
            this.rtfResposta.Text = "";
            // 
            // tabDescricao
            // 
            this.tabDescricao.BackColor = System.Drawing.SystemColors.Control;
            this.tabDescricao.Controls.Add(this.rtfDescricao);
            this.tabDescricao.Location = new System.Drawing.Point(4, 22);
            this.tabDescricao.Name = "tabDescricao";
            this.tabDescricao.Size = new System.Drawing.Size(583, 320);
            this.tabDescricao.TabIndex = 2;
            this.tabDescricao.Text = "Descrição";
            // 
            // rtfDescricao
            // 
            this.rtfDescricao.Dock = DockStyle.Fill;
            this.rtfDescricao.Location = new System.Drawing.Point(0, 0);
            this.rtfDescricao.Name = "rtfDescricao";
            this.rtfDescricao.Size = new System.Drawing.Size(583, 320);
            this.rtfDescricao.TabIndex = 0;
            this.rtfDescricao.Text = "";
            // 
            // tabComando
            // 
            this.tabComando.BackColor = System.Drawing.SystemColors.Control;
            this.tabComando.Controls.Add(this.btnExecutar);
            this.tabComando.Controls.Add(this.pnlCodAtivacao);
            this.tabComando.Controls.Add(this.pnlAtivarSAT);
            this.tabComando.Controls.Add(this.pnlAssociarAssinatura);
            this.tabComando.Controls.Add(this.pnlConsultarSAT);
            this.tabComando.Controls.Add(this.pnlRede);
            this.tabComando.Controls.Add(this.pnlSenha);
            this.tabComando.Controls.Add(this.pnlTesteFim);
            this.tabComando.Controls.Add(this.pnlConsultaSessao);
            this.tabComando.Location = new System.Drawing.Point(4, 22);
            this.tabComando.Name = "tabComando";
            this.tabComando.Padding = new Padding(3);
            this.tabComando.Size = new System.Drawing.Size(583, 320);
            this.tabComando.TabIndex = 0;
            this.tabComando.Text = "Comando";
            // 
            // btnExecutar
            // 
            this.btnExecutar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnExecutar.Location = new System.Drawing.Point(456, 288);
            this.btnExecutar.Name = "btnExecutar";
            this.btnExecutar.Size = new System.Drawing.Size(121, 26);
            this.btnExecutar.TabIndex = 9;
            this.btnExecutar.Text = "Executar Comando";
            this.btnExecutar.UseVisualStyleBackColor = true;
            this.btnExecutar.Click += new System.EventHandler(this.btnExecutar_Click);
            // 
            // pnlCodAtivacao
            // 
            this.pnlCodAtivacao.Controls.Add(this.txtCod_CodAtivacao);
            this.pnlCodAtivacao.Controls.Add(this.label24);
            this.pnlCodAtivacao.Location = new System.Drawing.Point(6, 6);
            this.pnlCodAtivacao.Name = "pnlCodAtivacao";
            this.pnlCodAtivacao.Size = new System.Drawing.Size(571, 244);
            this.pnlCodAtivacao.TabIndex = 6;
            // 
            // txtCod_CodAtivacao
            // 
            this.txtCod_CodAtivacao.Location = new System.Drawing.Point(7, 17);
            this.txtCod_CodAtivacao.MaxLength = 32;
            this.txtCod_CodAtivacao.Name = "txtCod_CodAtivacao";
            this.txtCod_CodAtivacao.Size = new System.Drawing.Size(193, 20);
            this.txtCod_CodAtivacao.TabIndex = 1;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(7, 4);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(103, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "Código de Ativação:";
            // 
            // pnlAtivarSAT
            // 
            this.pnlAtivarSAT.Controls.Add(this.groupBox1);
            this.pnlAtivarSAT.Controls.Add(this.label3);
            this.pnlAtivarSAT.Controls.Add(this.cmbAtivacao_UF);
            this.pnlAtivarSAT.Controls.Add(this.txtAtivacao_CNPJContribuinte);
            this.pnlAtivarSAT.Controls.Add(this.label2);
            this.pnlAtivarSAT.Controls.Add(this.txtAtivacao_CodAtivacao);
            this.pnlAtivarSAT.Controls.Add(this.label1);
            this.pnlAtivarSAT.Location = new System.Drawing.Point(6, 6);
            this.pnlAtivarSAT.Name = "pnlAtivarSAT";
            this.pnlAtivarSAT.Size = new System.Drawing.Size(571, 244);
            this.pnlAtivarSAT.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtAtivacao_RenovacaoICP);
            this.groupBox1.Controls.Add(this.rbtAtivacao_ICP);
            this.groupBox1.Controls.Add(this.rbtAtivacao_ACSAT);
            this.groupBox1.Location = new System.Drawing.Point(245, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(194, 72);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tipo de Certificado";
            // 
            // rbtAtivacao_RenovacaoICP
            // 
            this.rbtAtivacao_RenovacaoICP.AutoSize = true;
            this.rbtAtivacao_RenovacaoICP.Enabled = false;
            this.rbtAtivacao_RenovacaoICP.Location = new System.Drawing.Point(6, 54);
            this.rbtAtivacao_RenovacaoICP.Name = "rbtAtivacao_RenovacaoICP";
            this.rbtAtivacao_RenovacaoICP.Size = new System.Drawing.Size(156, 17);
            this.rbtAtivacao_RenovacaoICP.TabIndex = 2;
            this.rbtAtivacao_RenovacaoICP.Text = "RENOVAÇÃO ICP-BRASIL ";
            this.rbtAtivacao_RenovacaoICP.UseVisualStyleBackColor = true;
            // 
            // rbtAtivacao_ICP
            // 
            this.rbtAtivacao_ICP.AutoSize = true;
            this.rbtAtivacao_ICP.Enabled = false;
            this.rbtAtivacao_ICP.Location = new System.Drawing.Point(6, 37);
            this.rbtAtivacao_ICP.Name = "rbtAtivacao_ICP";
            this.rbtAtivacao_ICP.Size = new System.Drawing.Size(89, 17);
            this.rbtAtivacao_ICP.TabIndex = 1;
            this.rbtAtivacao_ICP.Text = "ICP - BRASIL";
            this.rbtAtivacao_ICP.UseVisualStyleBackColor = true;
            // 
            // rbtAtivacao_ACSAT
            // 
            this.rbtAtivacao_ACSAT.AutoSize = true;
            this.rbtAtivacao_ACSAT.Checked = true;
            this.rbtAtivacao_ACSAT.Enabled = false;
            this.rbtAtivacao_ACSAT.Location = new System.Drawing.Point(6, 19);
            this.rbtAtivacao_ACSAT.Name = "rbtAtivacao_ACSAT";
            this.rbtAtivacao_ACSAT.Size = new System.Drawing.Size(106, 17);
            this.rbtAtivacao_ACSAT.TabIndex = 0;
            this.rbtAtivacao_ACSAT.TabStop = true;
            this.rbtAtivacao_ACSAT.Text = "AC-SAT - SEFAZ";
            this.rbtAtivacao_ACSAT.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(159, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "UF :";
            // 
            // cmbAtivacao_UF
            // 
            this.cmbAtivacao_UF.Enabled = false;
            this.cmbAtivacao_UF.FormattingEnabled = true;
            this.cmbAtivacao_UF.Items.AddRange(new object[] {
            "AC",
            "AL",
            "AM",
            "AP",
            "BA",
            "CE",
            "DF",
            "ES",
            "GO",
            "MA",
            "MG",
            "MS",
            "MT",
            "PA",
            "PB",
            "PE",
            "PI",
            "PR",
            "RJ",
            "RN",
            "RO",
            "RR",
            "RS",
            "SC",
            "SE",
            "SP",
            "TO"});
            this.cmbAtivacao_UF.Location = new System.Drawing.Point(159, 55);
            this.cmbAtivacao_UF.Name = "cmbAtivacao_UF";
            this.cmbAtivacao_UF.Size = new System.Drawing.Size(40, 21);
            this.cmbAtivacao_UF.TabIndex = 5;
            this.cmbAtivacao_UF.Text = "SP";
            // 
            // txtAtivacao_CNPJContribuinte
            // 
            this.txtAtivacao_CNPJContribuinte.Location = new System.Drawing.Point(7, 56);
            this.txtAtivacao_CNPJContribuinte.MaxLength = 14;
            this.txtAtivacao_CNPJContribuinte.Name = "txtAtivacao_CNPJContribuinte";
            this.txtAtivacao_CNPJContribuinte.Size = new System.Drawing.Size(146, 20);
            this.txtAtivacao_CNPJContribuinte.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "CNPJ do Contribuinte:";
            // 
            // txtAtivacao_CodAtivacao
            // 
            this.txtAtivacao_CodAtivacao.Location = new System.Drawing.Point(7, 17);
            this.txtAtivacao_CodAtivacao.MaxLength = 32;
            this.txtAtivacao_CodAtivacao.Name = "txtAtivacao_CodAtivacao";
            this.txtAtivacao_CodAtivacao.Size = new System.Drawing.Size(193, 20);
            this.txtAtivacao_CodAtivacao.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Código de Ativação:";
            // 
            // pnlAssociarAssinatura
            // 
            this.pnlAssociarAssinatura.Controls.Add(this.btnGerarAssinatura);
            this.pnlAssociarAssinatura.Controls.Add(this.txtAssociarAssinatura_AssinaturaAC);
            this.pnlAssociarAssinatura.Controls.Add(this.label7);
            this.pnlAssociarAssinatura.Controls.Add(this.txtAssociarAssinatura_CNPJsh);
            this.pnlAssociarAssinatura.Controls.Add(this.label4);
            this.pnlAssociarAssinatura.Controls.Add(this.txtAssociarAssinatura_CNPJContribuinte);
            this.pnlAssociarAssinatura.Controls.Add(this.label5);
            this.pnlAssociarAssinatura.Controls.Add(this.txtAssociarAssinatura_CodAtivacao);
            this.pnlAssociarAssinatura.Controls.Add(this.label6);
            this.pnlAssociarAssinatura.Location = new System.Drawing.Point(6, 6);
            this.pnlAssociarAssinatura.Name = "pnlAssociarAssinatura";
            this.pnlAssociarAssinatura.Size = new System.Drawing.Size(571, 244);
            this.pnlAssociarAssinatura.TabIndex = 3;
            // 
            // btnGerarAssinatura
            // 
            this.btnGerarAssinatura.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnGerarAssinatura.Location = new System.Drawing.Point(464, 114);
            this.btnGerarAssinatura.Name = "btnGerarAssinatura";
            this.btnGerarAssinatura.Size = new System.Drawing.Size(94, 23);
            this.btnGerarAssinatura.TabIndex = 8;
            this.btnGerarAssinatura.Text = "Gerar Assinatura";
            this.btnGerarAssinatura.UseVisualStyleBackColor = true;
            this.btnGerarAssinatura.Click += new System.EventHandler(this.btnGerarAssinatura_Click);
            // 
            // txtAssociarAssinatura_AssinaturaAC
            // 
            this.txtAssociarAssinatura_AssinaturaAC.Location = new System.Drawing.Point(206, 17);
            this.txtAssociarAssinatura_AssinaturaAC.Multiline = true;
            this.txtAssociarAssinatura_AssinaturaAC.Name = "txtAssociarAssinatura_AssinaturaAC";
            this.txtAssociarAssinatura_AssinaturaAC.Size = new System.Drawing.Size(353, 95);
            this.txtAssociarAssinatura_AssinaturaAC.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(206, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(154, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Assinatura Aplicativo Comercial";
            // 
            // txtAssociarAssinatura_CNPJsh
            // 
            this.txtAssociarAssinatura_CNPJsh.Location = new System.Drawing.Point(7, 92);
            this.txtAssociarAssinatura_CNPJsh.Name = "txtAssociarAssinatura_CNPJsh";
            this.txtAssociarAssinatura_CNPJsh.Size = new System.Drawing.Size(193, 20);
            this.txtAssociarAssinatura_CNPJsh.TabIndex = 5;
            this.txtAssociarAssinatura_CNPJsh.Text = "00000000000000";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(116, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "CNPJ Software House:";
            // 
            // txtAssociarAssinatura_CNPJContribuinte
            // 
            this.txtAssociarAssinatura_CNPJContribuinte.Location = new System.Drawing.Point(7, 56);
            this.txtAssociarAssinatura_CNPJContribuinte.MaxLength = 14;
            this.txtAssociarAssinatura_CNPJContribuinte.Name = "txtAssociarAssinatura_CNPJContribuinte";
            this.txtAssociarAssinatura_CNPJContribuinte.Size = new System.Drawing.Size(193, 20);
            this.txtAssociarAssinatura_CNPJContribuinte.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "CNPJ do Contribuinte:";
            // 
            // txtAssociarAssinatura_CodAtivacao
            // 
            this.txtAssociarAssinatura_CodAtivacao.Location = new System.Drawing.Point(7, 17);
            this.txtAssociarAssinatura_CodAtivacao.MaxLength = 32;
            this.txtAssociarAssinatura_CodAtivacao.Name = "txtAssociarAssinatura_CodAtivacao";
            this.txtAssociarAssinatura_CodAtivacao.Size = new System.Drawing.Size(193, 20);
            this.txtAssociarAssinatura_CodAtivacao.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(103, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Código de Ativação:";
            // 
            // pnlConsultarSAT
            // 
            this.pnlConsultarSAT.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.pnlConsultarSAT.Controls.Add(this.label10);
            this.pnlConsultarSAT.Location = new System.Drawing.Point(6, 6);
            this.pnlConsultarSAT.Name = "pnlConsultarSAT";
            this.pnlConsultarSAT.Size = new System.Drawing.Size(571, 276);
            this.pnlConsultarSAT.TabIndex = 5;
            // 
            // label10
            // 
            this.label10.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.label10.Location = new System.Drawing.Point(2, 83);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(567, 87);
            this.label10.TabIndex = 0;
            this.label10.Text = "Nenhum parâmetro precisa ser informado para este comando";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlRede
            // 
            this.pnlRede.Controls.Add(this.label21);
            this.pnlRede.Controls.Add(this.label20);
            this.pnlRede.Controls.Add(this.label19);
            this.pnlRede.Controls.Add(this.label18);
            this.pnlRede.Controls.Add(this.label17);
            this.pnlRede.Controls.Add(this.label16);
            this.pnlRede.Controls.Add(this.label15);
            this.pnlRede.Controls.Add(this.label14);
            this.pnlRede.Controls.Add(this.label13);
            this.pnlRede.Controls.Add(this.label12);
            this.pnlRede.Controls.Add(this.txtRede_CodAtivacao);
            this.pnlRede.Controls.Add(this.txtRede_SenhaProxy);
            this.pnlRede.Controls.Add(this.txtRede_UsuarioProxy);
            this.pnlRede.Controls.Add(this.txtRede_PortaProxy);
            this.pnlRede.Controls.Add(this.txtRede_IPproxy);
            this.pnlRede.Controls.Add(this.cmbRede_Proxy);
            this.pnlRede.Controls.Add(this.label11);
            this.pnlRede.Controls.Add(this.cmbRede_TipoRede);
            this.pnlRede.Controls.Add(this.txtRede_DNSsecundario);
            this.pnlRede.Controls.Add(this.txtRede_DNSprimario);
            this.pnlRede.Controls.Add(this.txtRede_Gateway);
            this.pnlRede.Controls.Add(this.txtRede_MascaraRede);
            this.pnlRede.Controls.Add(this.label9);
            this.pnlRede.Controls.Add(this.txtRede_IP);
            this.pnlRede.Controls.Add(this.label8);
            this.pnlRede.Controls.Add(this.cmbRede_Interface);
            this.pnlRede.Location = new System.Drawing.Point(6, 6);
            this.pnlRede.Name = "pnlRede";
            this.pnlRede.Size = new System.Drawing.Size(571, 244);
            this.pnlRede.TabIndex = 0;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(307, 32);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(39, 13);
            this.label21.TabIndex = 14;
            this.label21.Text = "Proxy :";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(279, 54);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(67, 13);
            this.label20.TabIndex = 16;
            this.label20.Text = "IP do Proxy :";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(264, 75);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(82, 13);
            this.label19.TabIndex = 18;
            this.label19.Text = "Porta do Proxy :";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(253, 96);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(93, 13);
            this.label18.TabIndex = 20;
            this.label18.Text = "Usuário do Proxy :";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(258, 117);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(88, 13);
            this.label17.TabIndex = 22;
            this.label17.Text = "Senha do Proxy :";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(33, 96);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(76, 13);
            this.label16.TabIndex = 8;
            this.label16.Text = "DNS Primário :";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(54, 75);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(55, 13);
            this.label15.TabIndex = 6;
            this.label15.Text = "Gateway :";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(11, 54);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(98, 13);
            this.label14.TabIndex = 4;
            this.label14.Text = "Máscara de Rede :";
            this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(16, 117);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(93, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "DNS Secundário :";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 138);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(106, 13);
            this.label12.TabIndex = 24;
            this.label12.Text = "Código de Ativação :";
            // 
            // txtRede_CodAtivacao
            // 
            this.txtRede_CodAtivacao.Location = new System.Drawing.Point(109, 135);
            this.txtRede_CodAtivacao.MaxLength = 32;
            this.txtRede_CodAtivacao.Name = "txtRede_CodAtivacao";
            this.txtRede_CodAtivacao.Size = new System.Drawing.Size(375, 20);
            this.txtRede_CodAtivacao.TabIndex = 25;
            // 
            // txtRede_SenhaProxy
            // 
            this.txtRede_SenhaProxy.Enabled = false;
            this.txtRede_SenhaProxy.Location = new System.Drawing.Point(346, 114);
            this.txtRede_SenhaProxy.Name = "txtRede_SenhaProxy";
            this.txtRede_SenhaProxy.Size = new System.Drawing.Size(138, 20);
            this.txtRede_SenhaProxy.TabIndex = 23;
            // 
            // txtRede_UsuarioProxy
            // 
            this.txtRede_UsuarioProxy.Enabled = false;
            this.txtRede_UsuarioProxy.Location = new System.Drawing.Point(346, 93);
            this.txtRede_UsuarioProxy.Name = "txtRede_UsuarioProxy";
            this.txtRede_UsuarioProxy.Size = new System.Drawing.Size(138, 20);
            this.txtRede_UsuarioProxy.TabIndex = 21;
            // 
            // txtRede_PortaProxy
            // 
            this.txtRede_PortaProxy.Enabled = false;
            this.txtRede_PortaProxy.Location = new System.Drawing.Point(346, 72);
            this.txtRede_PortaProxy.Name = "txtRede_PortaProxy";
            this.txtRede_PortaProxy.Size = new System.Drawing.Size(138, 20);
            this.txtRede_PortaProxy.TabIndex = 19;
            // 
            // txtRede_IPproxy
            // 
            this.txtRede_IPproxy.Enabled = false;
            this.txtRede_IPproxy.Location = new System.Drawing.Point(346, 51);
            this.txtRede_IPproxy.Name = "txtRede_IPproxy";
            this.txtRede_IPproxy.Size = new System.Drawing.Size(138, 20);
            this.txtRede_IPproxy.TabIndex = 17;
            // 
            // cmbRede_Proxy
            // 
            this.cmbRede_Proxy.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.cmbRede_Proxy.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cmbRede_Proxy.FormattingEnabled = true;
            this.cmbRede_Proxy.Items.AddRange(new object[] {
            "NENHUM",
            "COM CONFIGURAÇÃO",
            "TRANSPARENTE"});
            this.cmbRede_Proxy.Location = new System.Drawing.Point(346, 29);
            this.cmbRede_Proxy.Name = "cmbRede_Proxy";
            this.cmbRede_Proxy.Size = new System.Drawing.Size(138, 21);
            this.cmbRede_Proxy.TabIndex = 15;
            this.cmbRede_Proxy.Text = "NENHUM";
            this.cmbRede_Proxy.SelectedIndexChanged += new System.EventHandler(this.cmbRede_Proxy_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(268, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(78, 13);
            this.label11.TabIndex = 12;
            this.label11.Text = "Tipo de Rede :";
            // 
            // cmbRede_TipoRede
            // 
            this.cmbRede_TipoRede.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.cmbRede_TipoRede.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cmbRede_TipoRede.Enabled = false;
            this.cmbRede_TipoRede.FormattingEnabled = true;
            this.cmbRede_TipoRede.Items.AddRange(new object[] {
            "ETHERNET"});
            this.cmbRede_TipoRede.Location = new System.Drawing.Point(346, 7);
            this.cmbRede_TipoRede.Name = "cmbRede_TipoRede";
            this.cmbRede_TipoRede.Size = new System.Drawing.Size(138, 21);
            this.cmbRede_TipoRede.TabIndex = 13;
            this.cmbRede_TipoRede.Text = "ETHERNET";
            // 
            // txtRede_DNSsecundario
            // 
            this.txtRede_DNSsecundario.Enabled = false;
            this.txtRede_DNSsecundario.Location = new System.Drawing.Point(109, 114);
            this.txtRede_DNSsecundario.Name = "txtRede_DNSsecundario";
            this.txtRede_DNSsecundario.Size = new System.Drawing.Size(138, 20);
            this.txtRede_DNSsecundario.TabIndex = 11;
            // 
            // txtRede_DNSprimario
            // 
            this.txtRede_DNSprimario.Enabled = false;
            this.txtRede_DNSprimario.Location = new System.Drawing.Point(109, 93);
            this.txtRede_DNSprimario.Name = "txtRede_DNSprimario";
            this.txtRede_DNSprimario.Size = new System.Drawing.Size(138, 20);
            this.txtRede_DNSprimario.TabIndex = 9;
            // 
            // txtRede_Gateway
            // 
            this.txtRede_Gateway.Enabled = false;
            this.txtRede_Gateway.Location = new System.Drawing.Point(109, 72);
            this.txtRede_Gateway.Name = "txtRede_Gateway";
            this.txtRede_Gateway.Size = new System.Drawing.Size(138, 20);
            this.txtRede_Gateway.TabIndex = 7;
            // 
            // txtRede_MascaraRede
            // 
            this.txtRede_MascaraRede.Enabled = false;
            this.txtRede_MascaraRede.Location = new System.Drawing.Point(109, 51);
            this.txtRede_MascaraRede.Name = "txtRede_MascaraRede";
            this.txtRede_MascaraRede.Size = new System.Drawing.Size(138, 20);
            this.txtRede_MascaraRede.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(86, 33);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "IP :";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtRede_IP
            // 
            this.txtRede_IP.Enabled = false;
            this.txtRede_IP.Location = new System.Drawing.Point(109, 30);
            this.txtRede_IP.Name = "txtRede_IP";
            this.txtRede_IP.Size = new System.Drawing.Size(138, 20);
            this.txtRede_IP.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(54, 11);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Interface :";
            // 
            // cmbRede_Interface
            // 
            this.cmbRede_Interface.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.cmbRede_Interface.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cmbRede_Interface.FormattingEnabled = true;
            this.cmbRede_Interface.Items.AddRange(new object[] {
            "DHCP",
            "IP FIXO"});
            this.cmbRede_Interface.Location = new System.Drawing.Point(109, 8);
            this.cmbRede_Interface.Name = "cmbRede_Interface";
            this.cmbRede_Interface.Size = new System.Drawing.Size(138, 21);
            this.cmbRede_Interface.TabIndex = 1;
            this.cmbRede_Interface.Text = "DHCP";
            this.cmbRede_Interface.SelectedIndexChanged += new System.EventHandler(this.cmbRede_Interface_SelectedIndexChanged);
            // 
            // pnlSenha
            // 
            this.pnlSenha.Controls.Add(this.chkSenha_UtlilizarEmer);
            this.pnlSenha.Controls.Add(this.label29);
            this.pnlSenha.Controls.Add(this.txtSenha_RedigitacaoSenha);
            this.pnlSenha.Controls.Add(this.txtSenha_NovaSenha);
            this.pnlSenha.Controls.Add(this.label27);
            this.pnlSenha.Controls.Add(this.txtSenha_CodAtivacao);
            this.pnlSenha.Controls.Add(this.label28);
            this.pnlSenha.Location = new System.Drawing.Point(6, 6);
            this.pnlSenha.Name = "pnlSenha";
            this.pnlSenha.Size = new System.Drawing.Size(571, 244);
            this.pnlSenha.TabIndex = 9;
            // 
            // chkSenha_UtlilizarEmer
            // 
            this.chkSenha_UtlilizarEmer.AutoSize = true;
            this.chkSenha_UtlilizarEmer.Location = new System.Drawing.Point(143, 10);
            this.chkSenha_UtlilizarEmer.Name = "chkSenha_UtlilizarEmer";
            this.chkSenha_UtlilizarEmer.Size = new System.Drawing.Size(152, 17);
            this.chkSenha_UtlilizarEmer.TabIndex = 0;
            this.chkSenha_UtlilizarEmer.Text = "Utilizar código emergencial";
            this.chkSenha_UtlilizarEmer.UseVisualStyleBackColor = true;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(23, 74);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(114, 13);
            this.label29.TabIndex = 5;
            this.label29.Text = "Redigite Novo Código:";
            // 
            // txtSenha_RedigitacaoSenha
            // 
            this.txtSenha_RedigitacaoSenha.Location = new System.Drawing.Point(143, 71);
            this.txtSenha_RedigitacaoSenha.MaxLength = 32;
            this.txtSenha_RedigitacaoSenha.Name = "txtSenha_RedigitacaoSenha";
            this.txtSenha_RedigitacaoSenha.Size = new System.Drawing.Size(193, 20);
            this.txtSenha_RedigitacaoSenha.TabIndex = 6;
            // 
            // txtSenha_NovaSenha
            // 
            this.txtSenha_NovaSenha.Location = new System.Drawing.Point(143, 49);
            this.txtSenha_NovaSenha.MaxLength = 32;
            this.txtSenha_NovaSenha.Name = "txtSenha_NovaSenha";
            this.txtSenha_NovaSenha.Size = new System.Drawing.Size(193, 20);
            this.txtSenha_NovaSenha.TabIndex = 4;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(5, 52);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(132, 13);
            this.label27.TabIndex = 3;
            this.label27.Text = "Novo Código de Ativação:";
            // 
            // txtSenha_CodAtivacao
            // 
            this.txtSenha_CodAtivacao.Location = new System.Drawing.Point(143, 27);
            this.txtSenha_CodAtivacao.MaxLength = 32;
            this.txtSenha_CodAtivacao.Name = "txtSenha_CodAtivacao";
            this.txtSenha_CodAtivacao.Size = new System.Drawing.Size(193, 20);
            this.txtSenha_CodAtivacao.TabIndex = 2;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(4, 30);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(133, 13);
            this.label28.TabIndex = 1;
            this.label28.Text = "Código de Ativação Atual :";
            // 
            // pnlTesteFim
            // 
            this.pnlTesteFim.Controls.Add(this.label23);
            this.pnlTesteFim.Controls.Add(this.txtTeste_XML);
            this.pnlTesteFim.Controls.Add(this.txtTeste_CodAtivacao);
            this.pnlTesteFim.Controls.Add(this.label22);
            this.pnlTesteFim.Location = new System.Drawing.Point(6, 6);
            this.pnlTesteFim.Name = "pnlTesteFim";
            this.pnlTesteFim.Size = new System.Drawing.Size(571, 244);
            this.pnlTesteFim.TabIndex = 7;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(7, 39);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(86, 13);
            this.label23.TabIndex = 1;
            this.label23.Text = "XML para Teste:";
            // 
            // txtTeste_XML
            // 
            this.txtTeste_XML.Location = new System.Drawing.Point(10, 55);
            this.txtTeste_XML.Multiline = true;
            this.txtTeste_XML.Name = "txtTeste_XML";
            this.txtTeste_XML.Size = new System.Drawing.Size(550, 175);
            this.txtTeste_XML.TabIndex = 3;
            // 
            // txtTeste_CodAtivacao
            // 
            this.txtTeste_CodAtivacao.Location = new System.Drawing.Point(7, 17);
            this.txtTeste_CodAtivacao.MaxLength = 32;
            this.txtTeste_CodAtivacao.Name = "txtTeste_CodAtivacao";
            this.txtTeste_CodAtivacao.Size = new System.Drawing.Size(210, 20);
            this.txtTeste_CodAtivacao.TabIndex = 0;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(7, 4);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(103, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "Código de Ativação:";
            // 
            // pnlConsultaSessao
            // 
            this.pnlConsultaSessao.Controls.Add(this.txtConsultaSessao_Sessao);
            this.pnlConsultaSessao.Controls.Add(this.label26);
            this.pnlConsultaSessao.Controls.Add(this.txtConsultaSessao_CodAtivacao);
            this.pnlConsultaSessao.Controls.Add(this.label25);
            this.pnlConsultaSessao.Location = new System.Drawing.Point(6, 6);
            this.pnlConsultaSessao.Name = "pnlConsultaSessao";
            this.pnlConsultaSessao.Size = new System.Drawing.Size(571, 244);
            this.pnlConsultaSessao.TabIndex = 8;
            // 
            // txtConsultaSessao_Sessao
            // 
            this.txtConsultaSessao_Sessao.Location = new System.Drawing.Point(7, 52);
            this.txtConsultaSessao_Sessao.MaxLength = 6;
            this.txtConsultaSessao_Sessao.Name = "txtConsultaSessao_Sessao";
            this.txtConsultaSessao_Sessao.Size = new System.Drawing.Size(193, 20);
            this.txtConsultaSessao_Sessao.TabIndex = 3;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(7, 39);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(45, 13);
            this.label26.TabIndex = 2;
            this.label26.Text = "Sessão:";
            // 
            // txtConsultaSessao_CodAtivacao
            // 
            this.txtConsultaSessao_CodAtivacao.Location = new System.Drawing.Point(7, 17);
            this.txtConsultaSessao_CodAtivacao.MaxLength = 32;
            this.txtConsultaSessao_CodAtivacao.Name = "txtConsultaSessao_CodAtivacao";
            this.txtConsultaSessao_CodAtivacao.Size = new System.Drawing.Size(193, 20);
            this.txtConsultaSessao_CodAtivacao.TabIndex = 1;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(7, 4);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(103, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "Código de Ativação:";
            // 
            // pnlInicial
            // 
            this.pnlInicial.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.pnlInicial.Controls.Add(this.btnTesteImpressao);
            this.pnlInicial.Controls.Add(this.btnInicial_Gravar);
            this.pnlInicial.Controls.Add(this.txtInicial_NumSessao);
            this.pnlInicial.Controls.Add(this.label36);
            this.pnlInicial.Controls.Add(this.txtInicial_QtdColunas);
            this.pnlInicial.Controls.Add(this.label35);
            this.pnlInicial.Controls.Add(this.label33);
            this.pnlInicial.Controls.Add(this.cmbInicial_ModeloImp);
            this.pnlInicial.Controls.Add(this.label32);
            this.pnlInicial.Controls.Add(this.cmbInicial_TpImpressora);
            this.pnlInicial.Controls.Add(this.label31);
            this.pnlInicial.Controls.Add(this.txtInicial_Porta);
            this.pnlInicial.Location = new System.Drawing.Point(143, 100);
            this.pnlInicial.Name = "pnlInicial";
            this.pnlInicial.Size = new System.Drawing.Size(595, 349);
            this.pnlInicial.TabIndex = 14;
            // 
            // btnTesteImpressao
            // 
            this.btnTesteImpressao.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnTesteImpressao.Location = new System.Drawing.Point(10, 313);
            this.btnTesteImpressao.Name = "btnTesteImpressao";
            this.btnTesteImpressao.Size = new System.Drawing.Size(121, 26);
            this.btnTesteImpressao.TabIndex = 16;
            this.btnTesteImpressao.Text = "Imprimir Teste";
            this.btnTesteImpressao.UseVisualStyleBackColor = true;
            this.btnTesteImpressao.Visible = false;
            this.btnTesteImpressao.Click += new System.EventHandler(this.btnTesteImpressao_Click);
            // 
            // btnInicial_Gravar
            // 
            this.btnInicial_Gravar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnInicial_Gravar.Location = new System.Drawing.Point(460, 313);
            this.btnInicial_Gravar.Name = "btnInicial_Gravar";
            this.btnInicial_Gravar.Size = new System.Drawing.Size(121, 26);
            this.btnInicial_Gravar.TabIndex = 15;
            this.btnInicial_Gravar.Text = "Gravar";
            this.btnInicial_Gravar.UseVisualStyleBackColor = true;
            this.btnInicial_Gravar.Click += new System.EventHandler(this.btnInicial_Gravar_Click);
            // 
            // txtInicial_NumSessao
            // 
            this.txtInicial_NumSessao.Location = new System.Drawing.Point(320, 93);
            this.txtInicial_NumSessao.Name = "txtInicial_NumSessao";
            this.txtInicial_NumSessao.Size = new System.Drawing.Size(118, 20);
            this.txtInicial_NumSessao.TabIndex = 14;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(245, 96);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(73, 13);
            this.label36.TabIndex = 13;
            this.label36.Text = "Num Sessão :";
            // 
            // txtInicial_QtdColunas
            // 
            this.txtInicial_QtdColunas.Location = new System.Drawing.Point(122, 93);
            this.txtInicial_QtdColunas.Name = "txtInicial_QtdColunas";
            this.txtInicial_QtdColunas.Size = new System.Drawing.Size(118, 20);
            this.txtInicial_QtdColunas.TabIndex = 12;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(46, 96);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(74, 13);
            this.label35.TabIndex = 11;
            this.label35.Text = "Qtd. Colunas :";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(18, 74);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(102, 13);
            this.label33.TabIndex = 7;
            this.label33.Text = "Modelo Impressora :";
            // 
            // cmbInicial_ModeloImp
            // 
            this.cmbInicial_ModeloImp.FormattingEnabled = true;
            this.cmbInicial_ModeloImp.Location = new System.Drawing.Point(122, 71);
            this.cmbInicial_ModeloImp.Name = "cmbInicial_ModeloImp";
            this.cmbInicial_ModeloImp.Size = new System.Drawing.Size(316, 21);
            this.cmbInicial_ModeloImp.TabIndex = 8;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(32, 52);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(88, 13);
            this.label32.TabIndex = 5;
            this.label32.Text = "Tipo Impressora :";
            // 
            // cmbInicial_TpImpressora
            // 
            this.cmbInicial_TpImpressora.FormattingEnabled = true;
            this.cmbInicial_TpImpressora.Location = new System.Drawing.Point(122, 49);
            this.cmbInicial_TpImpressora.Name = "cmbInicial_TpImpressora";
            this.cmbInicial_TpImpressora.Size = new System.Drawing.Size(316, 21);
            this.cmbInicial_TpImpressora.TabIndex = 6;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(2, 31);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(118, 13);
            this.label31.TabIndex = 3;
            this.label31.Text = "Porta de Comunicação:";
            // 
            // txtInicial_Porta
            // 
            this.txtInicial_Porta.Location = new System.Drawing.Point(122, 28);
            this.txtInicial_Porta.Name = "txtInicial_Porta";
            this.txtInicial_Porta.Size = new System.Drawing.Size(316, 20);
            this.txtInicial_Porta.TabIndex = 4;
            // 
            // btnInicial_BuscaDLL
            // 
            this.btnInicial_BuscaDLL.Location = new System.Drawing.Point(714, 12);
            this.btnInicial_BuscaDLL.Name = "btnInicial_BuscaDLL";
            this.btnInicial_BuscaDLL.Size = new System.Drawing.Size(24, 20);
            this.btnInicial_BuscaDLL.TabIndex = 2;
            this.btnInicial_BuscaDLL.Text = "...";
            this.btnInicial_BuscaDLL.UseVisualStyleBackColor = true;
            this.btnInicial_BuscaDLL.Click += new System.EventHandler(btnInicial_Confirma_Click);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(8, 15);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(57, 13);
            this.label30.TabIndex = 0;
            this.label30.Text = "DLL SAT :";
            // 
            // txtInicial_DLL
            // 
            this.txtInicial_DLL.Enabled = false;
            this.txtInicial_DLL.Location = new System.Drawing.Point(67, 12);
            this.txtInicial_DLL.Name = "txtInicial_DLL";
            this.txtInicial_DLL.Size = new System.Drawing.Size(641, 20);
            this.txtInicial_DLL.TabIndex = 1;
            this.txtInicial_DLL.Text = "SAT.dll";
            // 
            // ofdDLL
            // 
            this.ofdDLL.FileName = "DLL SAT";
            this.ofdDLL.Filter = "(*.dll)|*.dll";
            this.ofdDLL.Title = "DLL SAT";
            // 
            // FrmConfiguracaoSAT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 460);
            this.Controls.Add(this.lblOpcaoSelecionada);
            this.Controls.Add(this.btnAtualizarSoftwareSAT);
            this.Controls.Add(this.btnDesbloquearSAT);
            this.Controls.Add(this.btnBloquearSAT);
            this.Controls.Add(this.btnConsultarSessao);
            this.Controls.Add(this.btnExtrairLogs);
            this.Controls.Add(this.btnTrocarSenha);
            this.Controls.Add(this.btnConsultarStatus);
            this.Controls.Add(this.btnTeste);
            this.Controls.Add(this.btnConfigurarRede);
            this.Controls.Add(this.btnInicial_BuscaDLL);
            this.Controls.Add(this.btnConsultarSAT);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.btnAssociarAssinatura);
            this.Controls.Add(this.txtInicial_DLL);
            this.Controls.Add(this.btnAtivarSAT);
            this.Controls.Add(this.pnlInicial);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmConfiguracaoSAT";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Manutenção Zenlenex - SAT";
            this.Shown += new System.EventHandler(this.FrmConfiguracaoSAT_Shown);
            this.tabControl1.ResumeLayout(false);
            this.tabResposta.ResumeLayout(false);
            this.tabDescricao.ResumeLayout(false);
            this.tabComando.ResumeLayout(false);
            this.pnlCodAtivacao.ResumeLayout(false);
            this.pnlCodAtivacao.PerformLayout();
            this.pnlAtivarSAT.ResumeLayout(false);
            this.pnlAtivarSAT.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlAssociarAssinatura.ResumeLayout(false);
            this.pnlAssociarAssinatura.PerformLayout();
            this.pnlConsultarSAT.ResumeLayout(false);
            this.pnlRede.ResumeLayout(false);
            this.pnlRede.PerformLayout();
            this.pnlSenha.ResumeLayout(false);
            this.pnlSenha.PerformLayout();
            this.pnlTesteFim.ResumeLayout(false);
            this.pnlTesteFim.PerformLayout();
            this.pnlConsultaSessao.ResumeLayout(false);
            this.pnlConsultaSessao.PerformLayout();
            this.pnlInicial.ResumeLayout(false);
            this.pnlInicial.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
