namespace JalviVan.Fit.Service.testes
{
    partial class frmPublicar
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPublicar));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblUltimoRetorno = new System.Windows.Forms.Label();
            this.btnSyncService = new System.Windows.Forms.Button();
            this.txtURLSyncService = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnPausar = new System.Windows.Forms.Button();
            this.btnIniciar = new System.Windows.Forms.Button();
            this.btnDesinstalar = new System.Windows.Forms.Button();
            this.btnInstalar = new System.Windows.Forms.Button();
            this.lblServico = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "JalviVan - Sync Service (clique duplo para abrir)";
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblUltimoRetorno);
            this.groupBox1.Controls.Add(this.btnSyncService);
            this.groupBox1.Controls.Add(this.txtURLSyncService);
            this.groupBox1.Location = new System.Drawing.Point(12, 136);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(520, 238);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Teste Manual";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(157, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Endereço do Servico Publicado";
            // 
            // lblUltimoRetorno
            // 
            this.lblUltimoRetorno.Location = new System.Drawing.Point(14, 69);
            this.lblUltimoRetorno.Name = "lblUltimoRetorno";
            this.lblUltimoRetorno.Size = new System.Drawing.Size(494, 153);
            this.lblUltimoRetorno.TabIndex = 10;
            this.lblUltimoRetorno.Text = "Ultimo Retorno";
            // 
            // btnSyncService
            // 
            this.btnSyncService.Location = new System.Drawing.Point(433, 42);
            this.btnSyncService.Name = "btnSyncService";
            this.btnSyncService.Size = new System.Drawing.Size(75, 20);
            this.btnSyncService.TabIndex = 9;
            this.btnSyncService.Text = "Ativar";
            this.btnSyncService.UseVisualStyleBackColor = true;
            this.btnSyncService.Click += new System.EventHandler(this.btnSyncService_Click);
            // 
            // txtURLSyncService
            // 
            this.txtURLSyncService.Location = new System.Drawing.Point(14, 42);
            this.txtURLSyncService.Name = "txtURLSyncService";
            this.txtURLSyncService.Size = new System.Drawing.Size(413, 20);
            this.txtURLSyncService.TabIndex = 8;
            this.txtURLSyncService.Text = "http://192.168.0.10:8844/syncservice/";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnPausar);
            this.groupBox2.Controls.Add(this.btnIniciar);
            this.groupBox2.Controls.Add(this.btnDesinstalar);
            this.groupBox2.Controls.Add(this.btnInstalar);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(520, 118);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Servico - SyncService";
            // 
            // btnPausar
            // 
            this.btnPausar.Location = new System.Drawing.Point(274, 31);
            this.btnPausar.Name = "btnPausar";
            this.btnPausar.Size = new System.Drawing.Size(105, 20);
            this.btnPausar.TabIndex = 13;
            this.btnPausar.Text = "Pausar";
            this.btnPausar.UseVisualStyleBackColor = true;
            this.btnPausar.Click += new System.EventHandler(this.btnPausar_Click);
            // 
            // btnIniciar
            // 
            this.btnIniciar.Location = new System.Drawing.Point(144, 31);
            this.btnIniciar.Name = "btnIniciar";
            this.btnIniciar.Size = new System.Drawing.Size(105, 20);
            this.btnIniciar.TabIndex = 12;
            this.btnIniciar.Text = "Iniciar";
            this.btnIniciar.UseVisualStyleBackColor = true;
            this.btnIniciar.Click += new System.EventHandler(this.btnIniciar_Click);
            // 
            // btnDesinstalar
            // 
            this.btnDesinstalar.Location = new System.Drawing.Point(404, 31);
            this.btnDesinstalar.Name = "btnDesinstalar";
            this.btnDesinstalar.Size = new System.Drawing.Size(105, 20);
            this.btnDesinstalar.TabIndex = 11;
            this.btnDesinstalar.Text = "Desinstalar";
            this.btnDesinstalar.UseVisualStyleBackColor = true;
            this.btnDesinstalar.Click += new System.EventHandler(this.btnDesinstalar_Click);
            // 
            // btnInstalar
            // 
            this.btnInstalar.Location = new System.Drawing.Point(14, 31);
            this.btnInstalar.Name = "btnInstalar";
            this.btnInstalar.Size = new System.Drawing.Size(105, 20);
            this.btnInstalar.TabIndex = 10;
            this.btnInstalar.Text = "Instalar";
            this.btnInstalar.UseVisualStyleBackColor = true;
            this.btnInstalar.Click += new System.EventHandler(this.btnInstalar_Click);
            // 
            // lblServico
            // 
            this.lblServico.Location = new System.Drawing.Point(26, 71);
            this.lblServico.Name = "lblServico";
            this.lblServico.Size = new System.Drawing.Size(494, 46);
            this.lblServico.TabIndex = 14;
            this.lblServico.Text = "Ultimo Retorno";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmPublicar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 388);
            this.Controls.Add(this.lblServico);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmPublicar";
            this.Text = "JalviVan - Sync Service";
            this.Resize += new System.EventHandler(this.frmPublicar_Resize);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblUltimoRetorno;
        private System.Windows.Forms.Button btnSyncService;
        private System.Windows.Forms.TextBox txtURLSyncService;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnPausar;
        private System.Windows.Forms.Button btnIniciar;
        private System.Windows.Forms.Button btnDesinstalar;
        private System.Windows.Forms.Button btnInstalar;
        private System.Windows.Forms.Label lblServico;
        private System.Windows.Forms.Timer timer1;
    }
}
