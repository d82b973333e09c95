namespace prjLibMELRADEX
{
    partial class FrmErro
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
            this.lblMsgm = new System.Windows.Forms.Label();
            this.bntOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMsgm
            // 
            this.lblMsgm.AutoSize = true;
            this.lblMsgm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMsgm.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsgm.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblMsgm.Location = new System.Drawing.Point(23, 25);
            this.lblMsgm.MaximumSize = new System.Drawing.Size(250, 0);
            this.lblMsgm.Name = "lblMsgm";
            this.lblMsgm.Size = new System.Drawing.Size(0, 18);
            this.lblMsgm.TabIndex = 0;
            this.lblMsgm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntOk
            // 
            this.bntOk.AutoSize = true;
            this.bntOk.Location = new System.Drawing.Point(82, 85);
            this.bntOk.Name = "bntOk";
            this.bntOk.Size = new System.Drawing.Size(75, 23);
            this.bntOk.TabIndex = 1;
            this.bntOk.Text = "OK";
            this.bntOk.UseVisualStyleBackColor = true;
            this.bntOk.Click += new System.EventHandler(this.BntOk_Click);
            // 
            // FrmErro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(255, 120);
            this.Controls.Add(this.bntOk);
            this.Controls.Add(this.lblMsgm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmErro";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmErro_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label lblMsgm;
        private System.Windows.Forms.Button bntOk;
    }
}
