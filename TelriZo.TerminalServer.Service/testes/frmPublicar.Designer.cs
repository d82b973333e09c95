namespace TelriZo.TerminalServer.Service.testes
{
    partial class frmPublicar
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Zenlenex PDV - Sync Service (clique duplo para abrir)";
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblUltimoRetorno);
            this.groupBox1.Controls.Add(this.btnSyncService);
            this.groupBox1.Controls.Add(this.txtURLSyncService);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(520, 364);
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
            this.txtURLSyncService.Text = "http://127.0.0.1:8844/terminal/";
            // 
            // frmPublicar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 388);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmPublicar";
            this.Text = "Zenlenex Terminal";
            this.Resize += new System.EventHandler(this.frmPublicar_Resize);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblUltimoRetorno;
        private System.Windows.Forms.Button btnSyncService;
        private System.Windows.Forms.TextBox txtURLSyncService;
        private System.Windows.Forms.Timer timer1;
    }
}
