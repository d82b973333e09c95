namespace prjLibMELRADEX
{
    partial class frmScope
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
            this.lblPagamentoValor = new System.Windows.Forms.Label();
            this.lblPnts = new System.Windows.Forms.Label();
            this.lblMsgm1 = new System.Windows.Forms.Label();
            this.lblMsgm = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblPagamentoValor
            // 
            this.lblPagamentoValor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPagamentoValor.AutoSize = true;
            this.lblPagamentoValor.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPagamentoValor.Location = new System.Drawing.Point(234, 9);
            this.lblPagamentoValor.Name = "lblPagamentoValor";
            this.lblPagamentoValor.Size = new System.Drawing.Size(14, 20);
            this.lblPagamentoValor.TabIndex = 34;
            this.lblPagamentoValor.Text = "t";
            this.lblPagamentoValor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPagamentoValor.Visible = false;
            // 
            // lblPnts
            // 
            this.lblPnts.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPnts.AutoSize = true;
            this.lblPnts.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPnts.Location = new System.Drawing.Point(333, 206);
            this.lblPnts.Name = "lblPnts";
            this.lblPnts.Size = new System.Drawing.Size(38, 31);
            this.lblPnts.TabIndex = 33;
            this.lblPnts.Text = "...";
            this.lblPnts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPnts.Visible = false;
            // 
            // lblMsgm1
            // 
            this.lblMsgm1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMsgm1.AutoSize = true;
            this.lblMsgm1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgm1.Location = new System.Drawing.Point(26, 9);
            this.lblMsgm1.Name = "lblMsgm1";
            this.lblMsgm1.Size = new System.Drawing.Size(61, 20);
            this.lblMsgm1.TabIndex = 32;
            this.lblMsgm1.Text = "TEXTO";
            this.lblMsgm1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsgm1.Visible = false;
            // 
            // lblMsgm
            // 
            this.lblMsgm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMsgm.AutoSize = true;
            this.lblMsgm.Font = new System.Drawing.Font("Microsoft Sans Serif", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgm.Location = new System.Drawing.Point(25, 62);
            this.lblMsgm.MaximumSize = new System.Drawing.Size(420, 0);
            this.lblMsgm.Name = "lblMsgm";
            this.lblMsgm.Size = new System.Drawing.Size(99, 30);
            this.lblMsgm.TabIndex = 31;
            this.lblMsgm.Text = "TEXTO";
            this.lblMsgm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMsgm.Visible = false;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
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
            // 
            // frmScope
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 141);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblPagamentoValor);
            this.Controls.Add(this.lblPnts);
            this.Controls.Add(this.lblMsgm1);
            this.Controls.Add(this.lblMsgm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmScope";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmScope_FormClosing);
            this.Load += new System.EventHandler(this.frmScope_Load);
            this.Shown += new System.EventHandler(this.frmScope_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        

        #endregion

        public System.Windows.Forms.Label lblPagamentoValor;
        public System.Windows.Forms.Label lblPnts;
        public System.Windows.Forms.Label lblMsgm1;
        public System.Windows.Forms.Label lblMsgm;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
