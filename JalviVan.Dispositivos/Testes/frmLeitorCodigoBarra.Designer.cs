namespace JalviVan.Dispositivos.Testes
{
    partial class frmLeitorCodigoBarra
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cboModelo = new System.Windows.Forms.ComboBox();
            this.cboPorta = new System.Windows.Forms.ComboBox();
            this.cmbParidade = new System.Windows.Forms.ComboBox();
            this.cmbDataBits = new System.Windows.Forms.ComboBox();
            this.cmbStopBits = new System.Windows.Forms.ComboBox();
            this.btAtivar = new System.Windows.Forms.Button();
            this.btDesativar = new System.Windows.Forms.Button();
            this.btStatus = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lstCodigos = new System.Windows.Forms.ListBox();
            this.lblRetID = new System.Windows.Forms.Label();
            this.lblRetTexto = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labels
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Text = "Modelo";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(185, 11);
            this.label2.Text = "Porta";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(274, 11);
            this.label4.Text = "Paridade";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(380, 11);
            this.label5.Text = "Data Bits";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(486, 11);
            this.label6.Text = "Stop Bits";
            // 
            // combos
            // 
            this.cboModelo.Location = new System.Drawing.Point(15, 28);
            this.cboModelo.Name = "cboModelo";
            this.cboModelo.Size = new System.Drawing.Size(167, 21);
            this.cboPorta.Location = new System.Drawing.Point(188, 28);
            this.cboPorta.Name = "cboPorta";
            this.cboPorta.Size = new System.Drawing.Size(83, 21);
            this.cmbParidade.Location = new System.Drawing.Point(277, 28);
            this.cmbParidade.Name = "cmbParidade";
            this.cmbParidade.Size = new System.Drawing.Size(100, 21);
            this.cmbDataBits.Location = new System.Drawing.Point(383, 28);
            this.cmbDataBits.Name = "cmbDataBits";
            this.cmbDataBits.Size = new System.Drawing.Size(100, 21);
            this.cmbStopBits.Location = new System.Drawing.Point(489, 28);
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.Size = new System.Drawing.Size(100, 21);
            // 
            // btAtivar
            // 
            this.btAtivar.Location = new System.Drawing.Point(595, 26);
            this.btAtivar.Name = "btAtivar";
            this.btAtivar.Size = new System.Drawing.Size(63, 23);
            this.btAtivar.Text = "Ativar";
            this.btAtivar.UseVisualStyleBackColor = true;
            this.btAtivar.Click += new System.EventHandler(this.btAtivar_Click);
            // 
            // btDesativar
            // 
            this.btDesativar.Location = new System.Drawing.Point(664, 26);
            this.btDesativar.Name = "btDesativar";
            this.btDesativar.Size = new System.Drawing.Size(94, 23);
            this.btDesativar.Text = "Desativar";
            this.btDesativar.UseVisualStyleBackColor = true;
            this.btDesativar.Click += new System.EventHandler(this.btDesativar_Click);
            // 
            // btStatus
            // 
            this.btStatus.Location = new System.Drawing.Point(15, 57);
            this.btStatus.Name = "btStatus";
            this.btStatus.Size = new System.Drawing.Size(100, 22);
            this.btStatus.Text = "Verificar Status";
            this.btStatus.UseVisualStyleBackColor = true;
            this.btStatus.Click += new System.EventHandler(this.btStatus_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Maroon;
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Location = new System.Drawing.Point(121, 57);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(637, 22);
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lstCodigos
            // 
            this.lstCodigos.Location = new System.Drawing.Point(15, 85);
            this.lstCodigos.Name = "lstCodigos";
            this.lstCodigos.Size = new System.Drawing.Size(743, 160);
            // 
            // lblRetID
            // 
            this.lblRetID.BackColor = System.Drawing.Color.Navy;
            this.lblRetID.ForeColor = System.Drawing.Color.White;
            this.lblRetID.Location = new System.Drawing.Point(15, 252);
            this.lblRetID.Name = "lblRetID";
            this.lblRetID.Size = new System.Drawing.Size(59, 48);
            this.lblRetID.Text = "0";
            this.lblRetID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRetTexto
            // 
            this.lblRetTexto.BackColor = System.Drawing.Color.Green;
            this.lblRetTexto.ForeColor = System.Drawing.Color.White;
            this.lblRetTexto.Location = new System.Drawing.Point(77, 252);
            this.lblRetTexto.Name = "lblRetTexto";
            this.lblRetTexto.Size = new System.Drawing.Size(681, 48);
            this.lblRetTexto.Text = "Retorno";
            this.lblRetTexto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmLeitorCodigoBarra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 312);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label1, this.label2, this.label4, this.label5, this.label6,
                this.cboModelo, this.cboPorta, this.cmbParidade, this.cmbDataBits, this.cmbStopBits,
                this.btAtivar, this.btDesativar, this.btStatus, this.lblStatus, this.lstCodigos,
                this.lblRetID, this.lblRetTexto });
            this.Name = "frmLeitorCodigoBarra";
            this.Text = "Leitor de Código de Barras";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboModelo;
        private System.Windows.Forms.ComboBox cboPorta;
        private System.Windows.Forms.ComboBox cmbParidade;
        private System.Windows.Forms.ComboBox cmbDataBits;
        private System.Windows.Forms.ComboBox cmbStopBits;
        private System.Windows.Forms.Button btAtivar;
        private System.Windows.Forms.Button btDesativar;
        private System.Windows.Forms.Button btStatus;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ListBox lstCodigos;
        private System.Windows.Forms.Label lblRetID;
        private System.Windows.Forms.Label lblRetTexto;
    }
}
