namespace JalviVan.Dispositivos.Testes
{
    partial class frmTecladoDisplay
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbStopBits;
        private System.Windows.Forms.ComboBox cmbParidade;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbDataBits;
        private System.Windows.Forms.Button btAtivar;
        private System.Windows.Forms.Button btDesativar;
        private System.Windows.Forms.ComboBox cboPorta;
        private System.Windows.Forms.ComboBox cboModelo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboBaud;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btStatus;
        private System.Windows.Forms.Label lblRetTexto;
        private System.Windows.Forms.Label lblRetID;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btEscrever;
        private System.Windows.Forms.Button btPosicionar;
        private System.Windows.Forms.Button btLimparLinha;
        private System.Windows.Forms.Button btLimpar;
        private System.Windows.Forms.Button btEscreverLinha;
        private System.Windows.Forms.Label lblTexto;
        private System.Windows.Forms.Button btLimparTexto;
        private System.Windows.Forms.Button btCompleto;
        private System.Windows.Forms.Button btnMarquee;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label6 = new System.Windows.Forms.Label();
            this.cmbStopBits = new System.Windows.Forms.ComboBox();
            this.cmbParidade = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbDataBits = new System.Windows.Forms.ComboBox();
            this.btAtivar = new System.Windows.Forms.Button();
            this.btDesativar = new System.Windows.Forms.Button();
            this.cboPorta = new System.Windows.Forms.ComboBox();
            this.cboModelo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboBaud = new System.Windows.Forms.ComboBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btStatus = new System.Windows.Forms.Button();
            this.lblRetTexto = new System.Windows.Forms.Label();
            this.lblRetID = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btCompleto = new System.Windows.Forms.Button();
            this.btLimparTexto = new System.Windows.Forms.Button();
            this.lblTexto = new System.Windows.Forms.Label();
            this.btEscreverLinha = new System.Windows.Forms.Button();
            this.btEscrever = new System.Windows.Forms.Button();
            this.btPosicionar = new System.Windows.Forms.Button();
            this.btLimparLinha = new System.Windows.Forms.Button();
            this.btLimpar = new System.Windows.Forms.Button();
            this.btnMarquee = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(573, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 13);
            this.label6.TabIndex = 109;
            this.label6.Text = "StopBits";
            // 
            // cmbStopBits
            // 
            this.cmbStopBits.FormattingEnabled = true;
            this.cmbStopBits.Location = new System.Drawing.Point(573, 26);
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.Size = new System.Drawing.Size(100, 21);
            this.cmbStopBits.TabIndex = 110;
            // 
            // cmbParidade
            // 
            this.cmbParidade.FormattingEnabled = true;
            this.cmbParidade.Location = new System.Drawing.Point(378, 26);
            this.cmbParidade.Name = "cmbParidade";
            this.cmbParidade.Size = new System.Drawing.Size(83, 21);
            this.cmbParidade.TabIndex = 107;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(467, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 106;
            this.label4.Text = "DataBits";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(375, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 13);
            this.label5.TabIndex = 105;
            this.label5.Text = "Paridade";
            // 
            // cmbDataBits
            // 
            this.cmbDataBits.FormattingEnabled = true;
            this.cmbDataBits.Location = new System.Drawing.Point(467, 26);
            this.cmbDataBits.Name = "cmbDataBits";
            this.cmbDataBits.Size = new System.Drawing.Size(100, 21);
            this.cmbDataBits.TabIndex = 108;
            // 
            // btAtivar
            // 
            this.btAtivar.Location = new System.Drawing.Point(679, 23);
            this.btAtivar.Name = "btAtivar";
            this.btAtivar.Size = new System.Drawing.Size(63, 23);
            this.btAtivar.TabIndex = 103;
            this.btAtivar.Text = "Ativar";
            this.btAtivar.UseVisualStyleBackColor = true;
            this.btAtivar.Click += new System.EventHandler(this.btAtivar_Click);
            // 
            // btDesativar
            // 
            this.btDesativar.Location = new System.Drawing.Point(748, 23);
            this.btDesativar.Name = "btDesativar";
            this.btDesativar.Size = new System.Drawing.Size(94, 23);
            this.btDesativar.TabIndex = 104;
            this.btDesativar.Text = "Desativar";
            this.btDesativar.UseVisualStyleBackColor = true;
            this.btDesativar.Click += new System.EventHandler(this.btDesativar_Click);
            // 
            // cboPorta
            // 
            this.cboPorta.FormattingEnabled = true;
            this.cboPorta.Items.AddRange(new object[] {
            "PS2",
            "COM1",
            "COM2",
            "COM3",
            "COM4"});
            this.cboPorta.Location = new System.Drawing.Point(183, 26);
            this.cboPorta.Name = "cboPorta";
            this.cboPorta.Size = new System.Drawing.Size(83, 21);
            this.cboPorta.TabIndex = 101;
            // 
            // cboModelo
            // 
            this.cboModelo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModelo.FormattingEnabled = true;
            this.cboModelo.Location = new System.Drawing.Point(10, 26);
            this.cboModelo.Name = "cboModelo";
            this.cboModelo.Size = new System.Drawing.Size(167, 21);
            this.cboModelo.TabIndex = 100;
            this.cboModelo.SelectedIndexChanged += new System.EventHandler(this.cboModelo_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(269, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 99;
            this.label3.Text = "Baud";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(180, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 98;
            this.label2.Text = "Porta";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 97;
            this.label1.Text = "Modelo";
            // 
            // cboBaud
            // 
            this.cboBaud.FormattingEnabled = true;
            this.cboBaud.Location = new System.Drawing.Point(272, 26);
            this.cboBaud.Name = "cboBaud";
            this.cboBaud.Size = new System.Drawing.Size(100, 21);
            this.cboBaud.TabIndex = 102;
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Maroon;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Location = new System.Drawing.Point(116, 50);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblStatus.Size = new System.Drawing.Size(726, 22);
            this.lblStatus.TabIndex = 112;
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblStatus.Click += new System.EventHandler(this.lblStatus_Click);
            // 
            // btStatus
            // 
            this.btStatus.BackColor = System.Drawing.SystemColors.Control;
            this.btStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btStatus.Location = new System.Drawing.Point(10, 50);
            this.btStatus.Name = "btStatus";
            this.btStatus.Size = new System.Drawing.Size(100, 22);
            this.btStatus.TabIndex = 111;
            this.btStatus.Text = "Verificar Status";
            this.btStatus.UseVisualStyleBackColor = true;
            this.btStatus.Click += new System.EventHandler(this.btStatus_Click);
            // 
            // lblRetTexto
            // 
            this.lblRetTexto.BackColor = System.Drawing.Color.Green;
            this.lblRetTexto.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblRetTexto.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRetTexto.ForeColor = System.Drawing.Color.White;
            this.lblRetTexto.Location = new System.Drawing.Point(69, 336);
            this.lblRetTexto.Name = "lblRetTexto";
            this.lblRetTexto.Size = new System.Drawing.Size(773, 68);
            this.lblRetTexto.TabIndex = 114;
            this.lblRetTexto.Text = "Retorno";
            this.lblRetTexto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRetTexto.Click += new System.EventHandler(this.lblRetTexto_Click);
            // 
            // lblRetID
            // 
            this.lblRetID.BackColor = System.Drawing.Color.Navy;
            this.lblRetID.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblRetID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRetID.ForeColor = System.Drawing.Color.White;
            this.lblRetID.Location = new System.Drawing.Point(7, 336);
            this.lblRetID.Name = "lblRetID";
            this.lblRetID.Size = new System.Drawing.Size(59, 68);
            this.lblRetID.TabIndex = 113;
            this.lblRetID.Text = "0";
            this.lblRetID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnMarquee);
            this.groupBox1.Controls.Add(this.btCompleto);
            this.groupBox1.Controls.Add(this.btLimparTexto);
            this.groupBox1.Controls.Add(this.lblTexto);
            this.groupBox1.Controls.Add(this.btEscreverLinha);
            this.groupBox1.Controls.Add(this.btEscrever);
            this.groupBox1.Controls.Add(this.btPosicionar);
            this.groupBox1.Controls.Add(this.btLimparLinha);
            this.groupBox1.Controls.Add(this.btLimpar);
            this.groupBox1.Location = new System.Drawing.Point(10, 78);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(832, 246);
            this.groupBox1.TabIndex = 115;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ações de Teste";
            // 
            // btCompleto
            // 
            this.btCompleto.Location = new System.Drawing.Point(31, 192);
            this.btCompleto.Name = "btCompleto";
            this.btCompleto.Size = new System.Drawing.Size(150, 34);
            this.btCompleto.TabIndex = 7;
            this.btCompleto.Text = "COMPLETO";
            this.btCompleto.UseVisualStyleBackColor = true;
            this.btCompleto.Click += new System.EventHandler(this.btCompleto_Click);
            // 
            // btLimparTexto
            // 
            this.btLimparTexto.Location = new System.Drawing.Point(738, 19);
            this.btLimparTexto.Name = "btLimparTexto";
            this.btLimparTexto.Size = new System.Drawing.Size(81, 26);
            this.btLimparTexto.TabIndex = 6;
            this.btLimparTexto.Text = "LIMPAR";
            this.btLimparTexto.UseVisualStyleBackColor = true;
            this.btLimparTexto.Click += new System.EventHandler(this.btLimparTexto_Click);
            // 
            // lblTexto
            // 
            this.lblTexto.BackColor = System.Drawing.Color.White;
            this.lblTexto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTexto.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTexto.Location = new System.Drawing.Point(23, 21);
            this.lblTexto.Name = "lblTexto";
            this.lblTexto.Size = new System.Drawing.Size(709, 24);
            this.lblTexto.TabIndex = 5;
            this.lblTexto.Text = "TEXTO";
            this.lblTexto.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btEscreverLinha
            // 
            this.btEscreverLinha.Location = new System.Drawing.Point(343, 152);
            this.btEscreverLinha.Name = "btEscreverLinha";
            this.btEscreverLinha.Size = new System.Drawing.Size(150, 34);
            this.btEscreverLinha.TabIndex = 4;
            this.btEscreverLinha.Text = "ESCREVER LINHA";
            this.btEscreverLinha.UseVisualStyleBackColor = true;
            this.btEscreverLinha.Click += new System.EventHandler(this.btEscreverLinha_Click);
            // 
            // btEscrever
            // 
            this.btEscrever.Location = new System.Drawing.Point(187, 152);
            this.btEscrever.Name = "btEscrever";
            this.btEscrever.Size = new System.Drawing.Size(150, 34);
            this.btEscrever.TabIndex = 3;
            this.btEscrever.Text = "ESCREVER";
            this.btEscrever.UseVisualStyleBackColor = true;
            this.btEscrever.Click += new System.EventHandler(this.btEscrever_Click);
            // 
            // btPosicionar
            // 
            this.btPosicionar.Location = new System.Drawing.Point(31, 152);
            this.btPosicionar.Name = "btPosicionar";
            this.btPosicionar.Size = new System.Drawing.Size(150, 34);
            this.btPosicionar.TabIndex = 2;
            this.btPosicionar.Text = "POSICIONAR";
            this.btPosicionar.UseVisualStyleBackColor = true;
            this.btPosicionar.Click += new System.EventHandler(this.btPosicionar_Click);
            // 
            // btLimparLinha
            // 
            this.btLimparLinha.Location = new System.Drawing.Point(187, 112);
            this.btLimparLinha.Name = "btLimparLinha";
            this.btLimparLinha.Size = new System.Drawing.Size(150, 34);
            this.btLimparLinha.TabIndex = 1;
            this.btLimparLinha.Text = "LIMPAR LINHA";
            this.btLimparLinha.UseVisualStyleBackColor = true;
            this.btLimparLinha.Click += new System.EventHandler(this.btLimparLinha_Click);
            // 
            // btLimpar
            // 
            this.btLimpar.Location = new System.Drawing.Point(31, 112);
            this.btLimpar.Name = "btLimpar";
            this.btLimpar.Size = new System.Drawing.Size(150, 34);
            this.btLimpar.TabIndex = 0;
            this.btLimpar.Text = "LIMPAR TELA";
            this.btLimpar.UseVisualStyleBackColor = true;
            this.btLimpar.Click += new System.EventHandler(this.btLimpar_Click);
            // 
            // btnMarquee
            // 
            this.btnMarquee.Location = new System.Drawing.Point(341, 112);
            this.btnMarquee.Name = "btnMarquee";
            this.btnMarquee.Size = new System.Drawing.Size(150, 34);
            this.btnMarquee.TabIndex = 8;
            this.btnMarquee.Text = "MARQUEE";
            this.btnMarquee.UseVisualStyleBackColor = true;
            this.btnMarquee.Click += new System.EventHandler(this.btnMarquee_Click);
            // 
            // frmTecladoDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(841, 413);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btStatus);
            this.Controls.Add(this.lblRetTexto);
            this.Controls.Add(this.lblRetID);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbStopBits);
            this.Controls.Add(this.cmbParidade);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbDataBits);
            this.Controls.Add(this.btAtivar);
            this.Controls.Add(this.btDesativar);
            this.Controls.Add(this.cboPorta);
            this.Controls.Add(this.cboModelo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboBaud);
            this.KeyPreview = true;
            this.Name = "frmTecladoDisplay";
            this.Text = "frmTecladoDisplay";
            this.Load += new System.EventHandler(this.frmTecladoDisplay_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmTecladoDisplay_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
