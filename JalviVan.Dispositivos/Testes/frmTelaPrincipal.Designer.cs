namespace JalviVan.Dispositivos.Testes
{
    partial class frmTelaPrincipal {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnTesteBalanca;
        private  System.Windows.Forms.Button btnTesteImpressora;
        private System.Windows.Forms.Button btnTesteCodigoBarra;
        private System.Windows.Forms.Button btTesteDisplay;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            btnTesteBalanca = new System.Windows.Forms.Button();
            btnTesteImpressora = new System.Windows.Forms.Button();
            btnTesteCodigoBarra = new System.Windows.Forms.Button();
            btTesteDisplay = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // btnTesteBalanca
            // 
            btnTesteBalanca.Location = new System.Drawing.Point(-9, -19);
            btnTesteBalanca.Name = "btnTesteBalanca";
            btnTesteBalanca.Size = new System.Drawing.Size(150, 150);
            btnTesteBalanca.TabIndex = 0;
            btnTesteBalanca.Text = "Teste Balança";
            btnTesteBalanca.UseVisualStyleBackColor = true;
            btnTesteBalanca.Click += btnTesteBalanca_Click;
            // 
            // btnTesteImpressora
            // 
            btnTesteImpressora.Location = new System.Drawing.Point(138, -19);
            btnTesteImpressora.Name = "btnTesteImpressora";
            btnTesteImpressora.Size = new System.Drawing.Size(150, 150);
            btnTesteImpressora.TabIndex = 1;
            btnTesteImpressora.Text = "Teste Impressora";
            btnTesteImpressora.UseVisualStyleBackColor = true;
            btnTesteImpressora.Click += btnTesteImpressora_Click;
            // 
            // btnTesteCodigoBarra
            // 
            btnTesteCodigoBarra.Location = new System.Drawing.Point(283, -21);
            btnTesteCodigoBarra.Name = "btnTesteCodigoBarra";
            btnTesteCodigoBarra.Size = new System.Drawing.Size(152, 152);
            btnTesteCodigoBarra.TabIndex = 2;
            btnTesteCodigoBarra.Text = "Teste Codigo de Barra";
            btnTesteCodigoBarra.UseVisualStyleBackColor = true;
            btnTesteCodigoBarra.Click += btnTesteCodigoBarra_Click;
            // 
            // btTesteDisplay
            // 
            btTesteDisplay.Location = new System.Drawing.Point(433, -21);
            btTesteDisplay.Name = "btTesteDisplay";
            btTesteDisplay.Size = new System.Drawing.Size(152, 152);
            btTesteDisplay.TabIndex = 3;
            btTesteDisplay.Text = "Teste Teclado Display";
            btTesteDisplay.UseVisualStyleBackColor = true;
            btTesteDisplay.Click += btTesteDisplay_Click;
            // 
            // frmTelaPrincipal
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(577, 111);
            Controls.Add(btTesteDisplay);
            Controls.Add(btnTesteCodigoBarra);
            Controls.Add(btnTesteImpressora);
            Controls.Add(btnTesteBalanca);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Name = "frmTelaPrincipal";
            Text = "frmTelaPrincipal";
            ResumeLayout(false);
        }
    }
}
