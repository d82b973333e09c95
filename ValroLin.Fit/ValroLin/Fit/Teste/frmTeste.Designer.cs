namespace ValroLin.Fit.Teste
{
    partial class frmTeste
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTeste));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btnPagSeguro = new System.Windows.Forms.Button();
            this.btnMockRetorno = new System.Windows.Forms.Button();
            this.btnVendaSiTef = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(12, 12);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(776, 393);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(697, 411);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(91, 27);
            this.button1.TabIndex = 1;
            this.button1.Text = "Ler Arquivo";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // btnPagSeguro
            // 
            this.btnPagSeguro.Location = new System.Drawing.Point(12, 411);
            this.btnPagSeguro.Name = "btnPagSeguro";
            this.btnPagSeguro.Size = new System.Drawing.Size(143, 27);
            this.btnPagSeguro.TabIndex = 2;
            this.btnPagSeguro.Text = "Abrir PagSeguro";
            this.btnPagSeguro.UseVisualStyleBackColor = true;
            this.btnPagSeguro.Click += new System.EventHandler(this.btnPagSeguro_Click);
            // 
            // btnMockRetorno
            // 
            this.btnMockRetorno.Location = new System.Drawing.Point(161, 411);
            this.btnMockRetorno.Name = "btnMockRetorno";
            this.btnMockRetorno.Size = new System.Drawing.Size(369, 27);
            this.btnMockRetorno.TabIndex = 3;
            this.btnMockRetorno.Text = "Mockar retorno SiTef (campos -> arq_retorno)";
            this.btnMockRetorno.UseVisualStyleBackColor = true;
            this.btnMockRetorno.Click += new System.EventHandler(this.btnMockRetorno_Click);
            // 
            // btnVendaSiTef
            // 
            this.btnVendaSiTef.Location = new System.Drawing.Point(12, 444);
            this.btnVendaSiTef.Name = "btnVendaSiTef";
            this.btnVendaSiTef.Size = new System.Drawing.Size(210, 27);
            this.btnVendaSiTef.TabIndex = 4;
            this.btnVendaSiTef.Text = "Disparar venda PIX no SiTef";
            this.btnVendaSiTef.UseVisualStyleBackColor = true;
            this.btnVendaSiTef.Click += new System.EventHandler(this.btnVendaSiTef_Click);
            // 
            // frmTeste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 485);
            this.Controls.Add(this.btnVendaSiTef);
            this.Controls.Add(this.btnMockRetorno);
            this.Controls.Add(this.btnPagSeguro);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Name = "frmTeste";
            this.Text = "frmTeste";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnPagSeguro;
        private System.Windows.Forms.Button btnMockRetorno;
        private System.Windows.Forms.Button btnVendaSiTef;
    }
}
