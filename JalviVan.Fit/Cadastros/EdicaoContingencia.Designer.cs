namespace JalviVan.Fit.Cadastros
{
    partial class EdicaoContingencia
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tbMovDados = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbMovDest = new System.Windows.Forms.DataGridView();
            this.tbMovProd = new System.Windows.Forms.DataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.tbMovFaturas = new System.Windows.Forms.DataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.tbMovDadosAppData = new JalviVan.Fit.tbMovDadosAppData();
            this.tbMovDadosBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tbMovDadosTableAdapter = new JalviVan.Fit.tbMovDadosAppDataTableAdapters.tbMovDadosTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.tbMovDados)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMovDest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMovProd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMovFaturas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMovDadosAppData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMovDadosBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tbMovDados
            // 
            this.tbMovDados.AllowUserToAddRows = false;
            this.tbMovDados.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tbMovDados.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.tbMovDados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tbMovDados.DefaultCellStyle = dataGridViewCellStyle2;
            this.tbMovDados.Location = new System.Drawing.Point(12, 35);
            this.tbMovDados.Name = "tbMovDados";
            this.tbMovDados.Size = new System.Drawing.Size(819, 108);
            this.tbMovDados.TabIndex = 0;
            this.tbMovDados.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tbMovDados_CellContentClick);
            this.tbMovDados.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.tbMovDados_CellEndEdit);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "tbMovDados";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 146);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "tbMovDest";
            // 
            // tbMovDest
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tbMovDest.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.tbMovDest.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tbMovDest.DefaultCellStyle = dataGridViewCellStyle4;
            this.tbMovDest.Location = new System.Drawing.Point(12, 162);
            this.tbMovDest.Name = "tbMovDest";
            this.tbMovDest.Size = new System.Drawing.Size(819, 113);
            this.tbMovDest.TabIndex = 3;
            this.tbMovDest.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.tbMovDest_CellEndEdit);
            // 
            // tbMovProd
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tbMovProd.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.tbMovProd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tbMovProd.DefaultCellStyle = dataGridViewCellStyle6;
            this.tbMovProd.Location = new System.Drawing.Point(12, 295);
            this.tbMovProd.Name = "tbMovProd";
            this.tbMovProd.Size = new System.Drawing.Size(819, 113);
            this.tbMovProd.TabIndex = 5;
            this.tbMovProd.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tbMovProd_CellContentClick);
            this.tbMovProd.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.tbMovProd_CellEndEdit);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 278);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "tbMovProd";
            // 
            // tbMovFaturas
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tbMovFaturas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.tbMovFaturas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tbMovFaturas.DefaultCellStyle = dataGridViewCellStyle8;
            this.tbMovFaturas.Location = new System.Drawing.Point(12, 429);
            this.tbMovFaturas.Name = "tbMovFaturas";
            this.tbMovFaturas.Size = new System.Drawing.Size(819, 113);
            this.tbMovFaturas.TabIndex = 7;
            this.tbMovFaturas.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tbMovFaturas_CellContentClick);
            this.tbMovFaturas.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.tbMovFaturas_CellEndEdit);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(12, 410);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "tbMovFaturas";
            // 
            // tbMovDadosAppData
            // 
            this.tbMovDadosAppData.DataSetName = "tbMovDadosAppData";
            this.tbMovDadosAppData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tbMovDadosBindingSource
            // 
            this.tbMovDadosBindingSource.DataMember = "tbMovDados";
            this.tbMovDadosBindingSource.DataSource = this.tbMovDadosAppData;
            // 
            // tbMovDadosTableAdapter
            // 
            this.tbMovDadosTableAdapter.ClearBeforeFill = true;
            // 
            // EdicaoContingencia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(843, 551);
            this.Controls.Add(this.tbMovFaturas);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbMovProd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbMovDest);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbMovDados);
            this.Name = "EdicaoContingencia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edição contingência";
            this.Load += new System.EventHandler(this.EdicaoContingencia_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tbMovDados)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMovDest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMovProd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMovFaturas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMovDadosAppData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMovDadosBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView tbMovDados;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView tbMovDest;
        private System.Windows.Forms.DataGridView tbMovProd;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView tbMovFaturas;
        private System.Windows.Forms.Label label4;
        private tbMovDadosAppData tbMovDadosAppData;
        private System.Windows.Forms.BindingSource tbMovDadosBindingSource;
        private tbMovDadosAppDataTableAdapters.tbMovDadosTableAdapter tbMovDadosTableAdapter;
    }
}
