namespace JalviVan.Fit.Cadastros.Controles.EdicaoContingencia
{
    partial class frmEdicaoContingencia_2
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
            this.label1 = new System.Windows.Forms.Label();
            this.tbMovFaturaPags = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.tbMovFaturaPags)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "tbMovFaturaPags";
            // 
            // tbMovFaturaPags
            // 
            this.tbMovFaturaPags.AllowUserToAddRows = false;
            this.tbMovFaturaPags.AllowUserToDeleteRows = false;
            this.tbMovFaturaPags.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tbMovFaturaPags.Location = new System.Drawing.Point(12, 27);
            this.tbMovFaturaPags.Name = "tbMovFaturaPags";
            this.tbMovFaturaPags.ReadOnly = true;
            this.tbMovFaturaPags.Size = new System.Drawing.Size(819, 200);
            this.tbMovFaturaPags.TabIndex = 1;
            this.tbMovFaturaPags.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tbMovFaturaPags_CellContentClick);
            // 
            // frmEdicaoContingencia_2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(843, 239);
            this.Controls.Add(this.tbMovFaturaPags);
            this.Controls.Add(this.label1);
            this.Name = "frmEdicaoContingencia_2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edição contingência";
            this.Load += new System.EventHandler(this.frmEdicaoContingencia_2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tbMovFaturaPags)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView tbMovFaturaPags;
    }
}
