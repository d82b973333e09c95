namespace TelriZo.TerminalServer.Microterminal
{
    partial class frmServer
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkTcpIp = new System.Windows.Forms.CheckBox();
            this.chkGertec = new System.Windows.Forms.CheckBox();
            this.btnServidor = new System.Windows.Forms.Button();
            this.lblUltimoRetorno = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkTcpIp);
            this.groupBox1.Controls.Add(this.chkGertec);
            this.groupBox1.Controls.Add(this.btnServidor);
            this.groupBox1.Controls.Add(this.lblUltimoRetorno);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(420, 200);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Servidor de Microterminais";
            // 
            // chkTcpIp
            // 
            this.chkTcpIp.AutoSize = true;
            this.chkTcpIp.Location = new System.Drawing.Point(14, 26);
            this.chkTcpIp.Name = "chkTcpIp";
            this.chkTcpIp.Size = new System.Drawing.Size(140, 17);
            this.chkTcpIp.TabIndex = 1;
            this.chkTcpIp.Text = "Microterminais TCP/IP";
            this.chkTcpIp.UseVisualStyleBackColor = true;
            // 
            // chkGertec
            // 
            this.chkGertec.AutoSize = true;
            this.chkGertec.Location = new System.Drawing.Point(14, 49);
            this.chkGertec.Name = "chkGertec";
            this.chkGertec.Size = new System.Drawing.Size(140, 17);
            this.chkGertec.TabIndex = 2;
            this.chkGertec.Text = "Microterminais Gertec";
            this.chkGertec.UseVisualStyleBackColor = true;
            // 
            // btnServidor
            // 
            this.btnServidor.Location = new System.Drawing.Point(331, 26);
            this.btnServidor.Name = "btnServidor";
            this.btnServidor.Size = new System.Drawing.Size(75, 23);
            this.btnServidor.TabIndex = 3;
            this.btnServidor.Text = "Iniciar";
            this.btnServidor.UseVisualStyleBackColor = true;
            this.btnServidor.Click += new System.EventHandler(this.btnServidor_Click);
            // 
            // lblUltimoRetorno
            // 
            this.lblUltimoRetorno.Location = new System.Drawing.Point(11, 79);
            this.lblUltimoRetorno.Name = "lblUltimoRetorno";
            this.lblUltimoRetorno.Size = new System.Drawing.Size(395, 108);
            this.lblUltimoRetorno.TabIndex = 4;
            this.lblUltimoRetorno.Text = "Servidor Parado";
            // 
            // frmServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 224);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmServer";
            this.Text = "Microterminal Server";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmServer_FormClosing);
            this.Load += new System.EventHandler(this.frmServer_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkTcpIp;
        private System.Windows.Forms.CheckBox chkGertec;
        private System.Windows.Forms.Button btnServidor;
        private System.Windows.Forms.Label lblUltimoRetorno;
    }
}
