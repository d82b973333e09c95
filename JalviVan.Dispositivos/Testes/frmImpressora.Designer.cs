namespace JalviVan.Dispositivos.Testes
{
    partial class frmImpressora
    {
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
            this.cboBaud = new System.Windows.Forms.ComboBox();
            this.cboPorta = new System.Windows.Forms.ComboBox();
            this.cboModelo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btNumItem = new System.Windows.Forms.Button();
            this.btNumCupom = new System.Windows.Forms.Button();
            this.btcancelaItem = new System.Windows.Forms.Button();
            this.btReducaoZ = new System.Windows.Forms.Button();
            this.btLeituraX = new System.Windows.Forms.Button();
            this.btiniciaFechamento = new System.Windows.Forms.Button();
            this.btFechaVenda = new System.Windows.Forms.Button();
            this.btformapag = new System.Windows.Forms.Button();
            this.btCancelaCupom = new System.Windows.Forms.Button();
            this.btVendeItem = new System.Windows.Forms.Button();
            this.btAbreCupom = new System.Windows.Forms.Button();
            this.btAbreGaveta = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btStatus = new System.Windows.Forms.Button();
            this.btSuprimento = new System.Windows.Forms.Button();
            this.btSangria = new System.Windows.Forms.Button();
            this.btDesativar = new System.Windows.Forms.Button();
            this.btAtivar = new System.Windows.Forms.Button();
            this.lblRetTexto = new System.Windows.Forms.Label();
            this.lblRetID = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btpoucoPapel = new System.Windows.Forms.Button();
            this.cmbStopBits = new System.Windows.Forms.ComboBox();
            this.cmbParidade = new System.Windows.Forms.ComboBox();
            this.cmbDataBits = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboBaud
            // 
            this.cboBaud.FormattingEnabled = true;
            this.cboBaud.Location = new System.Drawing.Point(277, 24);
            this.cboBaud.Name = "cboBaud";
            this.cboBaud.Size = new System.Drawing.Size(100, 21);
            this.cboBaud.TabIndex = 24;
            // 
            // cboPorta
            // 
            this.cboPorta.FormattingEnabled = true;
            this.cboPorta.Location = new System.Drawing.Point(188, 24);
            this.cboPorta.Name = "cboPorta";
            this.cboPorta.Size = new System.Drawing.Size(83, 21);
            this.cboPorta.TabIndex = 23;
            // 
            // cboModelo
            // 
            this.cboModelo.FormattingEnabled = true;
            this.cboModelo.Location = new System.Drawing.Point(15, 24);
            this.cboModelo.Name = "cboModelo";
            this.cboModelo.Size = new System.Drawing.Size(167, 21);
            this.cboModelo.TabIndex = 22;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(274, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Baud";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(185, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Porta";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Modelo";
            // 
            // btNumItem
            // 
            this.btNumItem.Location = new System.Drawing.Point(354, 137);
            this.btNumItem.Name = "btNumItem";
            this.btNumItem.Size = new System.Drawing.Size(168, 23);
            this.btNumItem.TabIndex = 72;
            this.btNumItem.Text = "Num Item";
            this.btNumItem.UseVisualStyleBackColor = true;
            this.btNumItem.Click += new System.EventHandler(this.btNumItem_Click);
            // 
            // btNumCupom
            // 
            this.btNumCupom.Location = new System.Drawing.Point(354, 108);
            this.btNumCupom.Name = "btNumCupom";
            this.btNumCupom.Size = new System.Drawing.Size(168, 23);
            this.btNumCupom.TabIndex = 71;
            this.btNumCupom.Text = "Num Cupom";
            this.btNumCupom.UseVisualStyleBackColor = true;
            this.btNumCupom.Click += new System.EventHandler(this.btNumCupom_Click);
            // 
            // btcancelaItem
            // 
            this.btcancelaItem.Location = new System.Drawing.Point(180, 79);
            this.btcancelaItem.Name = "btcancelaItem";
            this.btcancelaItem.Size = new System.Drawing.Size(168, 23);
            this.btcancelaItem.TabIndex = 69;
            this.btcancelaItem.Text = "Cancela Item";
            this.btcancelaItem.UseVisualStyleBackColor = true;
            this.btcancelaItem.Click += new System.EventHandler(this.btcancelaItem_Click);
            // 
            // btReducaoZ
            // 
            this.btReducaoZ.Location = new System.Drawing.Point(6, 137);
            this.btReducaoZ.Name = "btReducaoZ";
            this.btReducaoZ.Size = new System.Drawing.Size(168, 23);
            this.btReducaoZ.TabIndex = 68;
            this.btReducaoZ.Text = "Reducao Z";
            this.btReducaoZ.UseVisualStyleBackColor = true;
            this.btReducaoZ.Click += new System.EventHandler(this.btReducaoZ_Click);
            // 
            // btLeituraX
            // 
            this.btLeituraX.Location = new System.Drawing.Point(6, 108);
            this.btLeituraX.Name = "btLeituraX";
            this.btLeituraX.Size = new System.Drawing.Size(168, 23);
            this.btLeituraX.TabIndex = 67;
            this.btLeituraX.Text = "Leitura X";
            this.btLeituraX.UseVisualStyleBackColor = true;
            this.btLeituraX.Click += new System.EventHandler(this.btLeituraX_Click);
            // 
            // btiniciaFechamento
            // 
            this.btiniciaFechamento.Location = new System.Drawing.Point(354, 21);
            this.btiniciaFechamento.Name = "btiniciaFechamento";
            this.btiniciaFechamento.Size = new System.Drawing.Size(168, 23);
            this.btiniciaFechamento.TabIndex = 66;
            this.btiniciaFechamento.Text = "Inicia Fech.";
            this.btiniciaFechamento.UseVisualStyleBackColor = true;
            this.btiniciaFechamento.Click += new System.EventHandler(this.btiniciaFechamento_Click);
            // 
            // btFechaVenda
            // 
            this.btFechaVenda.Location = new System.Drawing.Point(354, 79);
            this.btFechaVenda.Name = "btFechaVenda";
            this.btFechaVenda.Size = new System.Drawing.Size(168, 23);
            this.btFechaVenda.TabIndex = 65;
            this.btFechaVenda.Text = "Fecha Venda";
            this.btFechaVenda.UseVisualStyleBackColor = true;
            this.btFechaVenda.Click += new System.EventHandler(this.btFechaVenda_Click);
            // 
            // btformapag
            // 
            this.btformapag.Location = new System.Drawing.Point(354, 50);
            this.btformapag.Name = "btformapag";
            this.btformapag.Size = new System.Drawing.Size(168, 23);
            this.btformapag.TabIndex = 64;
            this.btformapag.Text = "Forma Pag";
            this.btformapag.UseVisualStyleBackColor = true;
            this.btformapag.Click += new System.EventHandler(this.btformapag_Click);
            // 
            // btCancelaCupom
            // 
            this.btCancelaCupom.Location = new System.Drawing.Point(180, 108);
            this.btCancelaCupom.Name = "btCancelaCupom";
            this.btCancelaCupom.Size = new System.Drawing.Size(168, 23);
            this.btCancelaCupom.TabIndex = 63;
            this.btCancelaCupom.Text = "Cancela Cupom";
            this.btCancelaCupom.UseVisualStyleBackColor = true;
            this.btCancelaCupom.Click += new System.EventHandler(this.btCancelaCupom_Click);
            // 
            // btVendeItem
            // 
            this.btVendeItem.Location = new System.Drawing.Point(180, 50);
            this.btVendeItem.Name = "btVendeItem";
            this.btVendeItem.Size = new System.Drawing.Size(168, 23);
            this.btVendeItem.TabIndex = 62;
            this.btVendeItem.Text = "Vende Item";
            this.btVendeItem.UseVisualStyleBackColor = true;
            this.btVendeItem.Click += new System.EventHandler(this.btVendeItem_Click);
            // 
            // btAbreCupom
            // 
            this.btAbreCupom.Location = new System.Drawing.Point(180, 21);
            this.btAbreCupom.Name = "btAbreCupom";
            this.btAbreCupom.Size = new System.Drawing.Size(168, 23);
            this.btAbreCupom.TabIndex = 61;
            this.btAbreCupom.Text = "Abre Cupom";
            this.btAbreCupom.UseVisualStyleBackColor = true;
            this.btAbreCupom.Click += new System.EventHandler(this.btAbreCupom_Click);
            // 
            // btAbreGaveta
            // 
            this.btAbreGaveta.Location = new System.Drawing.Point(6, 79);
            this.btAbreGaveta.Name = "btAbreGaveta";
            this.btAbreGaveta.Size = new System.Drawing.Size(168, 23);
            this.btAbreGaveta.TabIndex = 60;
            this.btAbreGaveta.Text = "AbreGaveta";
            this.btAbreGaveta.UseVisualStyleBackColor = true;
            this.btAbreGaveta.Click += new System.EventHandler(this.btAbreGaveta_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Maroon;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Location = new System.Drawing.Point(122, 113);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblStatus.Size = new System.Drawing.Size(425, 22);
            this.lblStatus.TabIndex = 59;
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btStatus
            // 
            this.btStatus.BackColor = System.Drawing.SystemColors.Control;
            this.btStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btStatus.Location = new System.Drawing.Point(16, 113);
            this.btStatus.Name = "btStatus";
            this.btStatus.Size = new System.Drawing.Size(100, 22);
            this.btStatus.TabIndex = 58;
            this.btStatus.Text = "Verificar Status";
            this.btStatus.UseVisualStyleBackColor = true;
            this.btStatus.Click += new System.EventHandler(this.btStatus_Click);
            // 
            // btSuprimento
            // 
            this.btSuprimento.Location = new System.Drawing.Point(6, 50);
            this.btSuprimento.Name = "btSuprimento";
            this.btSuprimento.Size = new System.Drawing.Size(168, 23);
            this.btSuprimento.TabIndex = 57;
            this.btSuprimento.Text = "Suprimento";
            this.btSuprimento.UseVisualStyleBackColor = true;
            this.btSuprimento.Click += new System.EventHandler(this.btSuprimento_Click);
            // 
            // btSangria
            // 
            this.btSangria.Location = new System.Drawing.Point(6, 21);
            this.btSangria.Name = "btSangria";
            this.btSangria.Size = new System.Drawing.Size(168, 23);
            this.btSangria.TabIndex = 56;
            this.btSangria.Text = "Sangria";
            this.btSangria.UseVisualStyleBackColor = true;
            this.btSangria.Click += new System.EventHandler(this.btSangria_Click);
            // 
            // btDesativar
            // 
            this.btDesativar.Location = new System.Drawing.Point(473, 22);
            this.btDesativar.Name = "btDesativar";
            this.btDesativar.Size = new System.Drawing.Size(75, 69);
            this.btDesativar.TabIndex = 55;
            this.btDesativar.Text = "Desativar";
            this.btDesativar.UseVisualStyleBackColor = true;
            this.btDesativar.Click += new System.EventHandler(this.btDesativar_Click);
            // 
            // btAtivar
            // 
            this.btAtivar.Location = new System.Drawing.Point(383, 22);
            this.btAtivar.Name = "btAtivar";
            this.btAtivar.Size = new System.Drawing.Size(84, 69);
            this.btAtivar.TabIndex = 54;
            this.btAtivar.Text = "Ativar";
            this.btAtivar.UseVisualStyleBackColor = true;
            this.btAtivar.Click += new System.EventHandler(this.btAtivar_Click);
            // 
            // lblRetTexto
            // 
            this.lblRetTexto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRetTexto.BackColor = System.Drawing.Color.Green;
            this.lblRetTexto.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblRetTexto.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRetTexto.ForeColor = System.Drawing.Color.White;
            this.lblRetTexto.Location = new System.Drawing.Point(80, 396);
            this.lblRetTexto.Name = "lblRetTexto";
            this.lblRetTexto.Size = new System.Drawing.Size(468, 68);
            this.lblRetTexto.TabIndex = 75;
            this.lblRetTexto.Text = "Retorno";
            // 
            // lblRetID
            // 
            this.lblRetID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRetID.BackColor = System.Drawing.Color.Navy;
            this.lblRetID.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblRetID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRetID.ForeColor = System.Drawing.Color.White;
            this.lblRetID.Location = new System.Drawing.Point(15, 396);
            this.lblRetID.Name = "lblRetID";
            this.lblRetID.Size = new System.Drawing.Size(59, 68);
            this.lblRetID.TabIndex = 74;
            this.lblRetID.Text = "0";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.btpoucoPapel);
            this.groupBox1.Controls.Add(this.btSuprimento);
            this.groupBox1.Controls.Add(this.btSangria);
            this.groupBox1.Controls.Add(this.btAbreGaveta);
            this.groupBox1.Controls.Add(this.btNumItem);
            this.groupBox1.Controls.Add(this.btAbreCupom);
            this.groupBox1.Controls.Add(this.btNumCupom);
            this.groupBox1.Controls.Add(this.btVendeItem);
            this.groupBox1.Controls.Add(this.btcancelaItem);
            this.groupBox1.Controls.Add(this.btReducaoZ);
            this.groupBox1.Controls.Add(this.btiniciaFechamento);
            this.groupBox1.Controls.Add(this.btLeituraX);
            this.groupBox1.Controls.Add(this.btformapag);
            this.groupBox1.Controls.Add(this.btCancelaCupom);
            this.groupBox1.Controls.Add(this.btFechaVenda);
            this.groupBox1.Location = new System.Drawing.Point(16, 141);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(531, 250);
            this.groupBox1.TabIndex = 77;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ações de Teste";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 192);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(105, 13);
            this.label4.TabIndex = 75;
            this.label4.Text = "Envio de Parametros";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(6, 208);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(515, 34);
            this.textBox1.TabIndex = 74;
            // 
            // btpoucoPapel
            // 
            this.btpoucoPapel.Location = new System.Drawing.Point(180, 137);
            this.btpoucoPapel.Name = "btpoucoPapel";
            this.btpoucoPapel.Size = new System.Drawing.Size(168, 23);
            this.btpoucoPapel.TabIndex = 73;
            this.btpoucoPapel.Text = "Pouco Papel";
            this.btpoucoPapel.UseVisualStyleBackColor = true;
            this.btpoucoPapel.Click += new System.EventHandler(this.btpoucoPapel_Click);
            // 
            // cmbStopBits
            // 
            this.cmbStopBits.FormattingEnabled = true;
            this.cmbStopBits.Location = new System.Drawing.Point(277, 70);
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.Size = new System.Drawing.Size(100, 21);
            this.cmbStopBits.TabIndex = 105;
            // 
            // cmbParidade
            // 
            this.cmbParidade.FormattingEnabled = true;
            this.cmbParidade.Location = new System.Drawing.Point(15, 70);
            this.cmbParidade.Name = "cmbParidade";
            this.cmbParidade.Size = new System.Drawing.Size(167, 21);
            this.cmbParidade.TabIndex = 103;
            // 
            // cmbDataBits
            // 
            this.cmbDataBits.FormattingEnabled = true;
            this.cmbDataBits.Location = new System.Drawing.Point(188, 70);
            this.cmbDataBits.Name = "cmbDataBits";
            this.cmbDataBits.Size = new System.Drawing.Size(83, 21);
            this.cmbDataBits.TabIndex = 104;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(274, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 13);
            this.label6.TabIndex = 108;
            this.label6.Text = "StopBits";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(185, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 107;
            this.label5.Text = "DataBits";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 54);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 13);
            this.label7.TabIndex = 106;
            this.label7.Text = "Paridade";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(9, 166);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(513, 23);
            this.button1.TabIndex = 76;
            this.button1.Text = "Relatorio Gerencial";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmImpressora
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559, 477);
            this.Controls.Add(this.cmbStopBits);
            this.Controls.Add(this.cmbParidade);
            this.Controls.Add(this.cmbDataBits);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblRetTexto);
            this.Controls.Add(this.lblRetID);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btStatus);
            this.Controls.Add(this.btDesativar);
            this.Controls.Add(this.btAtivar);
            this.Controls.Add(this.cboBaud);
            this.Controls.Add(this.cboPorta);
            this.Controls.Add(this.cboModelo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmImpressora";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmImpressora";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cboBaud;
        private System.Windows.Forms.ComboBox cboPorta;
        private System.Windows.Forms.ComboBox cboModelo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btNumItem;
        private System.Windows.Forms.Button btNumCupom;
        private System.Windows.Forms.Button btcancelaItem;
        private System.Windows.Forms.Button btReducaoZ;
        private System.Windows.Forms.Button btLeituraX;
        private System.Windows.Forms.Button btiniciaFechamento;
        private System.Windows.Forms.Button btFechaVenda;
        private System.Windows.Forms.Button btformapag;
        private System.Windows.Forms.Button btCancelaCupom;
        private System.Windows.Forms.Button btVendeItem;
        private System.Windows.Forms.Button btAbreCupom;
        private System.Windows.Forms.Button btAbreGaveta;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btStatus;
        private System.Windows.Forms.Button btSuprimento;
        private System.Windows.Forms.Button btSangria;
        private System.Windows.Forms.Button btDesativar;
        private System.Windows.Forms.Button btAtivar;
        private System.Windows.Forms.Label lblRetTexto;
        private System.Windows.Forms.Label lblRetID;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btpoucoPapel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ComboBox cmbStopBits;
        private System.Windows.Forms.ComboBox cmbParidade;
        private System.Windows.Forms.ComboBox cmbDataBits;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button button1;
    }
}
