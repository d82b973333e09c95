namespace JalviVan.Dispositivos.Testes
{
    partial class frmBalanca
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

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblStatus = new System.Windows.Forms.Label();
            this.btStatus = new System.Windows.Forms.Button();
            this.btnPesar = new System.Windows.Forms.Button();
            this.lblRetTexto = new System.Windows.Forms.Label();
            this.lblRetID = new System.Windows.Forms.Label();
            this.btAtivar = new System.Windows.Forms.Button();
            this.btDesativar = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboPorta = new System.Windows.Forms.ComboBox();
            this.cboModelo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboBaud = new System.Windows.Forms.ComboBox();
            this.cmbParidade = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbDataBits = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbStopBits = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Maroon;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Location = new System.Drawing.Point(121, 57);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblStatus.Size = new System.Drawing.Size(726, 22);
            this.lblStatus.TabIndex = 87;
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btStatus
            // 
            this.btStatus.BackColor = System.Drawing.SystemColors.Control;
            this.btStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btStatus.Location = new System.Drawing.Point(15, 57);
            this.btStatus.Name = "btStatus";
            this.btStatus.Size = new System.Drawing.Size(100, 22);
            this.btStatus.TabIndex = 86;
            this.btStatus.Text = "Verificar Status";
            this.btStatus.UseVisualStyleBackColor = true;
            this.btStatus.Click += new System.EventHandler(this.btStatus_Click);
            // 
            // btnPesar
            // 
            this.btnPesar.Location = new System.Drawing.Point(6, 21);
            this.btnPesar.Name = "btnPesar";
            this.btnPesar.Size = new System.Drawing.Size(820, 23);
            this.btnPesar.TabIndex = 56;
            this.btnPesar.Text = "Pegar Peso";
            this.btnPesar.UseVisualStyleBackColor = true;
            this.btnPesar.Click += new System.EventHandler(this.btnPesar_Click);
            // 
            // lblRetTexto
            // 
            this.lblRetTexto.BackColor = System.Drawing.Color.Green;
            this.lblRetTexto.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblRetTexto.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRetTexto.ForeColor = System.Drawing.Color.White;
            this.lblRetTexto.Location = new System.Drawing.Point(74, 152);
            this.lblRetTexto.Name = "lblRetTexto";
            this.lblRetTexto.Size = new System.Drawing.Size(773, 68);
            this.lblRetTexto.TabIndex = 89;
            this.lblRetTexto.Text = "Retorno";
            this.lblRetTexto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRetID
            // 
            this.lblRetID.BackColor = System.Drawing.Color.Navy;
            this.lblRetID.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblRetID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRetID.ForeColor = System.Drawing.Color.White;
            this.lblRetID.Location = new System.Drawing.Point(12, 152);
            this.lblRetID.Name = "lblRetID";
            this.lblRetID.Size = new System.Drawing.Size(59, 68);
            this.lblRetID.TabIndex = 88;
            this.lblRetID.Text = "0";
            this.lblRetID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btAtivar
            // 
            this.btAtivar.Location = new System.Drawing.Point(684, 25);
            this.btAtivar.Name = "btAtivar";
            this.btAtivar.Size = new System.Drawing.Size(63, 23);
            this.btAtivar.TabIndex = 84;
            this.btAtivar.Text = "Ativar";
            this.btAtivar.UseVisualStyleBackColor = true;
            this.btAtivar.Click += new System.EventHandler(this.btAtivar_Click);
            // 
            // btDesativar
            // 
            this.btDesativar.Location = new System.Drawing.Point(753, 25);
            this.btDesativar.Name = "btDesativar";
            this.btDesativar.Size = new System.Drawing.Size(94, 23);
            this.btDesativar.TabIndex = 85;
            this.btDesativar.Text = "Desativar";
            this.btDesativar.UseVisualStyleBackColor = true;
            this.btDesativar.Click += new System.EventHandler(this.btDesativar_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnPesar);
            this.groupBox1.Location = new System.Drawing.Point(15, 85);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(832, 64);
            this.groupBox1.TabIndex = 90;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ações de Teste";
            // 
            // cboPorta
            // 
            this.cboPorta.FormattingEnabled = true;
            this.cboPorta.Location = new System.Drawing.Point(188, 28);
            this.cboPorta.Name = "cboPorta";
            this.cboPorta.Size = new System.Drawing.Size(83, 21);
            this.cboPorta.TabIndex = 82;
            // 
            // cboModelo
            // 
            this.cboModelo.FormattingEnabled = true;
            this.cboModelo.Location = new System.Drawing.Point(15, 28);
            this.cboModelo.Name = "cboModelo";
            this.cboModelo.Size = new System.Drawing.Size(167, 21);
            this.cboModelo.TabIndex = 81;
            this.cboModelo.SelectedIndexChanged += new System.EventHandler(this.cboModelo_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(274, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 80;
            this.label3.Text = "Baud";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(185, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 79;
            this.label2.Text = "Porta";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 78;
            this.label1.Text = "Modelo";
            // 
            // cboBaud
            // 
            this.cboBaud.FormattingEnabled = true;
            this.cboBaud.Location = new System.Drawing.Point(277, 28);
            this.cboBaud.Name = "cboBaud";
            this.cboBaud.Size = new System.Drawing.Size(100, 21);
            this.cboBaud.TabIndex = 83;
            // 
            // cmbParidade
            // 
            this.cmbParidade.FormattingEnabled = true;
            this.cmbParidade.Location = new System.Drawing.Point(383, 28);
            this.cmbParidade.Name = "cmbParidade";
            this.cmbParidade.Size = new System.Drawing.Size(83, 21);
            this.cmbParidade.TabIndex = 93;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(472, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 92;
            this.label4.Text = "DataBits";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(380, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 13);
            this.label5.TabIndex = 91;
            this.label5.Text = "Paridade";
            // 
            // cmbDataBits
            // 
            this.cmbDataBits.FormattingEnabled = true;
            this.cmbDataBits.Location = new System.Drawing.Point(472, 28);
            this.cmbDataBits.Name = "cmbDataBits";
            this.cmbDataBits.Size = new System.Drawing.Size(100, 21);
            this.cmbDataBits.TabIndex = 94;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(578, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 13);
            this.label6.TabIndex = 95;
            this.label6.Text = "StopBits";
            // 
            // cmbStopBits
            // 
            this.cmbStopBits.FormattingEnabled = true;
            this.cmbStopBits.Location = new System.Drawing.Point(578, 28);
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.Size = new System.Drawing.Size(100, 21);
            this.cmbStopBits.TabIndex = 96;
            // 
            // frmBalanca
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 230);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbStopBits);
            this.Controls.Add(this.cmbParidade);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbDataBits);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btStatus);
            this.Controls.Add(this.lblRetTexto);
            this.Controls.Add(this.lblRetID);
            this.Controls.Add(this.btAtivar);
            this.Controls.Add(this.btDesativar);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cboPorta);
            this.Controls.Add(this.cboModelo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboBaud);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmBalanca";
            this.Text = "frmBalanca";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btStatus;
        private System.Windows.Forms.Button btnPesar;
        private System.Windows.Forms.Label lblRetTexto;
        private System.Windows.Forms.Label lblRetID;
        private System.Windows.Forms.Button btAtivar;
        private System.Windows.Forms.Button btDesativar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cboPorta;
        private System.Windows.Forms.ComboBox cboModelo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboBaud;
        private System.Windows.Forms.ComboBox cmbParidade;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbDataBits;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbStopBits;
    }
}
