namespace prjLibMELRADEX
{
    partial class frmZoop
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

        private void InitializeComponent()
        {
            this.lblMsgm1 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblPagamentoValor = new System.Windows.Forms.Label();
            this.lblMsgm = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMsgm1
            // 
            this.lblMsgm1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMsgm1.AutoSize = true;
            this.lblMsgm1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgm1.Location = new System.Drawing.Point(26, 9);
            this.lblMsgm1.MaximumSize = new System.Drawing.Size(250, 62);
            this.lblMsgm1.Name = "lblMsgm1";
            this.lblMsgm1.Size = new System.Drawing.Size(248, 40);
            this.lblMsgm1.TabIndex = 32;
            this.lblMsgm1.Text = "Referência de objeto não definida para uma instância de um objeto.";
            this.lblMsgm1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsgm1.Visible = false;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 137);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(499, 4);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 35;
            this.progressBar1.Value = 60;
            this.progressBar1.Click += new System.EventHandler(this.ProgressBar1_Click);
            // 
            // lblPagamentoValor
            // 
            this.lblPagamentoValor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPagamentoValor.AutoSize = true;
            this.lblPagamentoValor.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPagamentoValor.Location = new System.Drawing.Point(275, 9);
            this.lblPagamentoValor.Name = "lblPagamentoValor";
            this.lblPagamentoValor.Size = new System.Drawing.Size(14, 20);
            this.lblPagamentoValor.TabIndex = 34;
            this.lblPagamentoValor.Text = "t";
            this.lblPagamentoValor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPagamentoValor.Visible = false;
            // 
            // lblMsgm
            // 
            this.lblMsgm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMsgm.AutoSize = true;
            this.lblMsgm.Font = new System.Drawing.Font("Microsoft Sans Serif", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgm.Location = new System.Drawing.Point(25, 68);
            this.lblMsgm.MaximumSize = new System.Drawing.Size(420, 0);
            this.lblMsgm.Name = "lblMsgm";
            this.lblMsgm.Size = new System.Drawing.Size(99, 30);
            this.lblMsgm.TabIndex = 31;
            this.lblMsgm.Text = "TEXTO";
            this.lblMsgm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsgm.Visible = false;
            // 
            // frmZoop
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 141);
            this.Controls.Add(this.lblPagamentoValor);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblMsgm);
            this.Controls.Add(this.lblMsgm1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmZoop";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmZoop_FormClosing);
            this.Load += new System.EventHandler(this.FrmZoop_Load);
            this.Shown += new System.EventHandler(this.FrmZoop_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        public System.Windows.Forms.Label lblMsgm1;
        private System.Windows.Forms.ProgressBar progressBar1;
        public System.Windows.Forms.Label lblPagamentoValor;
        public System.Windows.Forms.Label lblMsgm;
    }
}
