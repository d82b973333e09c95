namespace prjLibMELRADEX
{
    partial class frmInterativo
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
            this.lblLinha1 = new System.Windows.Forms.Label();
            this.lblLinha2 = new System.Windows.Forms.Label();
            this.lblLinha3 = new System.Windows.Forms.Label();
            this.lblLinha4 = new System.Windows.Forms.Label();
            this.lblLinha5 = new System.Windows.Forms.Label();
            this.lblLinha6 = new System.Windows.Forms.Label();
            this.txb = new System.Windows.Forms.TextBox();
            this.lblMsgm = new System.Windows.Forms.Label();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnDebito = new System.Windows.Forms.Button();
            this.btnCredito = new System.Windows.Forms.Button();
            this.btnParceladoLoja = new System.Windows.Forms.Button();
            this.btnParceladoAdm = new System.Windows.Forms.Button();
            this.btnVoucher = new System.Windows.Forms.Button();
            this.lblVista = new System.Windows.Forms.Label();
            this.lblParc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblLinha1
            // 
            this.lblLinha1.AutoSize = true;
            this.lblLinha1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinha1.Location = new System.Drawing.Point(12, 5);
            this.lblLinha1.Name = "lblLinha1";
            this.lblLinha1.Size = new System.Drawing.Size(51, 20);
            this.lblLinha1.TabIndex = 0;
            this.lblLinha1.Text = "label1";
            // 
            // lblLinha2
            // 
            this.lblLinha2.AutoSize = true;
            this.lblLinha2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinha2.Location = new System.Drawing.Point(12, 34);
            this.lblLinha2.Name = "lblLinha2";
            this.lblLinha2.Size = new System.Drawing.Size(51, 20);
            this.lblLinha2.TabIndex = 0;
            this.lblLinha2.Text = "label2";
            // 
            // lblLinha3
            // 
            this.lblLinha3.AutoSize = true;
            this.lblLinha3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinha3.Location = new System.Drawing.Point(12, 57);
            this.lblLinha3.Name = "lblLinha3";
            this.lblLinha3.Size = new System.Drawing.Size(51, 20);
            this.lblLinha3.TabIndex = 0;
            this.lblLinha3.Text = "label3";
            // 
            // lblLinha4
            // 
            this.lblLinha4.AutoSize = true;
            this.lblLinha4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinha4.Location = new System.Drawing.Point(12, 79);
            this.lblLinha4.Name = "lblLinha4";
            this.lblLinha4.Size = new System.Drawing.Size(51, 20);
            this.lblLinha4.TabIndex = 0;
            this.lblLinha4.Text = "label4";
            // 
            // lblLinha5
            // 
            this.lblLinha5.AutoSize = true;
            this.lblLinha5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinha5.Location = new System.Drawing.Point(157, 34);
            this.lblLinha5.Name = "lblLinha5";
            this.lblLinha5.Size = new System.Drawing.Size(246, 20);
            this.lblLinha5.TabIndex = 4;
            this.lblLinha5.Text = "Credito Parcelado Administradora";
            // 
            // lblLinha6
            // 
            this.lblLinha6.AutoSize = true;
            this.lblLinha6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinha6.Location = new System.Drawing.Point(157, 57);
            this.lblLinha6.Name = "lblLinha6";
            this.lblLinha6.Size = new System.Drawing.Size(151, 20);
            this.lblLinha6.TabIndex = 0;
            this.lblLinha6.Text = "Cancelar Transação";
            // 
            // txb
            // 
            this.txb.Location = new System.Drawing.Point(16, 109);
            this.txb.Name = "txb";
            this.txb.Size = new System.Drawing.Size(471, 20);
            this.txb.TabIndex = 1;
            this.txb.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txb_KeyUp);
            // 
            // lblMsgm
            // 
            this.lblMsgm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMsgm.AutoSize = true;
            this.lblMsgm.Font = new System.Drawing.Font("Microsoft Sans Serif", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgm.Location = new System.Drawing.Point(25, 62);
            this.lblMsgm.MaximumSize = new System.Drawing.Size(420, 0);
            this.lblMsgm.Name = "lblMsgm";
            this.lblMsgm.Size = new System.Drawing.Size(76, 30);
            this.lblMsgm.TabIndex = 0;
            this.lblMsgm.Text = "Texto";
            this.lblMsgm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsgm.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.CausesValidation = false;
            this.btnCancelar.Location = new System.Drawing.Point(369, 24);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(98, 42);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "4 - Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Visible = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnDebito
            // 
            this.btnDebito.Location = new System.Drawing.Point(16, 79);
            this.btnDebito.Name = "btnDebito";
            this.btnDebito.Size = new System.Drawing.Size(98, 42);
            this.btnDebito.TabIndex = 5;
            this.btnDebito.Text = "1 - Debito";
            this.btnDebito.UseVisualStyleBackColor = true;
            this.btnDebito.Visible = false;
            this.btnDebito.Click += new System.EventHandler(this.btnDebito_Click);
            // 
            // btnCredito
            // 
            this.btnCredito.Location = new System.Drawing.Point(16, 24);
            this.btnCredito.Name = "btnCredito";
            this.btnCredito.Size = new System.Drawing.Size(98, 42);
            this.btnCredito.TabIndex = 6;
            this.btnCredito.Text = "0 - Credito";
            this.btnCredito.UseVisualStyleBackColor = true;
            this.btnCredito.Visible = false;
            this.btnCredito.Click += new System.EventHandler(this.btnCredito_Click);
            // 
            // btnParceladoLoja
            // 
            this.btnParceladoLoja.Location = new System.Drawing.Point(186, 24);
            this.btnParceladoLoja.Name = "btnParceladoLoja";
            this.btnParceladoLoja.Size = new System.Drawing.Size(98, 42);
            this.btnParceladoLoja.TabIndex = 7;
            this.btnParceladoLoja.Text = "2 - Loja";
            this.btnParceladoLoja.UseVisualStyleBackColor = true;
            this.btnParceladoLoja.Visible = false;
            this.btnParceladoLoja.Click += new System.EventHandler(this.btnParceladoLoja_Click);
            // 
            // btnParceladoAdm
            // 
            this.btnParceladoAdm.Location = new System.Drawing.Point(186, 79);
            this.btnParceladoAdm.Name = "btnParceladoAdm";
            this.btnParceladoAdm.Size = new System.Drawing.Size(98, 42);
            this.btnParceladoAdm.TabIndex = 8;
            this.btnParceladoAdm.Text = "3 - Adm";
            this.btnParceladoAdm.UseVisualStyleBackColor = true;
            this.btnParceladoAdm.Visible = false;
            this.btnParceladoAdm.Click += new System.EventHandler(this.btnParceladoAdm_Click);
            // 
            // btnVoucher
            // 
            this.btnVoucher.Location = new System.Drawing.Point(369, 79);
            this.btnVoucher.Name = "btnVoucher";
            this.btnVoucher.Size = new System.Drawing.Size(98, 42);
            this.btnVoucher.TabIndex = 9;
            this.btnVoucher.Text = "5 - Voucher";
            this.btnVoucher.UseVisualStyleBackColor = true;
            this.btnVoucher.Visible = false;
            this.btnVoucher.Click += new System.EventHandler(this.btnVoucher_Click);
            // 
            // lblVista
            // 
            this.lblVista.AutoSize = true;
            this.lblVista.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVista.Location = new System.Drawing.Point(16, 5);
            this.lblVista.Name = "lblVista";
            this.lblVista.Size = new System.Drawing.Size(56, 17);
            this.lblVista.TabIndex = 10;
            this.lblVista.Text = "A Vista:";
            this.lblVista.Visible = false;
            // 
            // lblParc
            // 
            this.lblParc.AutoSize = true;
            this.lblParc.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParc.Location = new System.Drawing.Point(186, 5);
            this.lblParc.Name = "lblParc";
            this.lblParc.Size = new System.Drawing.Size(110, 17);
            this.lblParc.TabIndex = 11;
            this.lblParc.Text = "Cred Parcelado:";
            this.lblParc.Visible = false;
            // 
            // frmInterativo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 141);
            this.Controls.Add(this.lblParc);
            this.Controls.Add(this.lblVista);
            this.Controls.Add(this.btnVoucher);
            this.Controls.Add(this.btnParceladoAdm);
            this.Controls.Add(this.btnParceladoLoja);
            this.Controls.Add(this.btnCredito);
            this.Controls.Add(this.btnDebito);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.lblMsgm);
            this.Controls.Add(this.txb);
            this.Controls.Add(this.lblLinha6);
            this.Controls.Add(this.lblLinha5);
            this.Controls.Add(this.lblLinha4);
            this.Controls.Add(this.lblLinha3);
            this.Controls.Add(this.lblLinha2);
            this.Controls.Add(this.lblLinha1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInterativo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInterativo_FormClosing);
            this.Load += new System.EventHandler(this.frmInterativo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label lblLinha1;
        public System.Windows.Forms.Label lblLinha2;
        public System.Windows.Forms.Label lblLinha3;
        public System.Windows.Forms.Label lblLinha4;
        public System.Windows.Forms.Label lblLinha5;
        public System.Windows.Forms.Label lblLinha6;
        public System.Windows.Forms.TextBox txb;
        public System.Windows.Forms.Label lblMsgm;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnDebito;
        private System.Windows.Forms.Button btnCredito;
        private System.Windows.Forms.Button btnParceladoLoja;
        private System.Windows.Forms.Button btnParceladoAdm;
        private System.Windows.Forms.Button btnVoucher;
        private System.Windows.Forms.Label lblVista;
        private System.Windows.Forms.Label lblParc;
    }
}
