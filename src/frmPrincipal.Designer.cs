namespace HD1CManager
{
    partial class frmPrincipal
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrincipal));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkTodos = new System.Windows.Forms.CheckBox();
            this.chkBoxPaises = new System.Windows.Forms.CheckedListBox();
            this.btnImportWeb = new System.Windows.Forms.Button();
            this.stBar = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsEstado = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnGrabar = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkAllRadios = new System.Windows.Forms.CheckBox();
            this.chkListRadios = new System.Windows.Forms.CheckedListBox();
            this.btnDonate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCantidad = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTotSelected = new System.Windows.Forms.Label();
            this.txtLocationCSV = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnLocation = new System.Windows.Forms.Button();
            this.CSVFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox2.SuspendLayout();
            this.stBar.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkTodos);
            this.groupBox2.Controls.Add(this.chkBoxPaises);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(229, 244);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Country";
            // 
            // chkTodos
            // 
            this.chkTodos.AutoSize = true;
            this.chkTodos.Enabled = false;
            this.chkTodos.Location = new System.Drawing.Point(6, 221);
            this.chkTodos.Name = "chkTodos";
            this.chkTodos.Size = new System.Drawing.Size(45, 17);
            this.chkTodos.TabIndex = 1;
            this.chkTodos.Text = "ALL";
            this.chkTodos.UseVisualStyleBackColor = true;
            this.chkTodos.CheckedChanged += new System.EventHandler(this.chkTodos_CheckedChanged_1);
            // 
            // chkBoxPaises
            // 
            this.chkBoxPaises.CheckOnClick = true;
            this.chkBoxPaises.Enabled = false;
            this.chkBoxPaises.FormattingEnabled = true;
            this.chkBoxPaises.Location = new System.Drawing.Point(6, 19);
            this.chkBoxPaises.Name = "chkBoxPaises";
            this.chkBoxPaises.Size = new System.Drawing.Size(217, 184);
            this.chkBoxPaises.TabIndex = 0;
            this.chkBoxPaises.SelectedIndexChanged += new System.EventHandler(this.chkBoxPaises_SelectedIndexChanged);
            // 
            // btnImportWeb
            // 
            this.btnImportWeb.Location = new System.Drawing.Point(12, 294);
            this.btnImportWeb.Name = "btnImportWeb";
            this.btnImportWeb.Size = new System.Drawing.Size(75, 23);
            this.btnImportWeb.TabIndex = 2;
            this.btnImportWeb.Text = "Download";
            this.btnImportWeb.UseVisualStyleBackColor = true;
            this.btnImportWeb.Click += new System.EventHandler(this.BtnImportWeb_Click);
            // 
            // stBar
            // 
            this.stBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tsEstado});
            this.stBar.Location = new System.Drawing.Point(0, 413);
            this.stBar.Name = "stBar";
            this.stBar.Size = new System.Drawing.Size(677, 30);
            this.stBar.TabIndex = 3;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(88, 25);
            this.toolStripStatusLabel1.Text = "STATUS :";
            // 
            // tsEstado
            // 
            this.tsEstado.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.tsEstado.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.tsEstado.Name = "tsEstado";
            this.tsEstado.Size = new System.Drawing.Size(574, 25);
            this.tsEstado.Spring = true;
            // 
            // btnGrabar
            // 
            this.btnGrabar.Enabled = false;
            this.btnGrabar.Location = new System.Drawing.Point(117, 294);
            this.btnGrabar.Name = "btnGrabar";
            this.btnGrabar.Size = new System.Drawing.Size(75, 23);
            this.btnGrabar.TabIndex = 4;
            this.btnGrabar.Text = "Export CSV";
            this.btnGrabar.UseVisualStyleBackColor = true;
            this.btnGrabar.Click += new System.EventHandler(this.BtnGrabar_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkAllRadios);
            this.groupBox1.Controls.Add(this.chkListRadios);
            this.groupBox1.Location = new System.Drawing.Point(400, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 244);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Radios";
            // 
            // chkAllRadios
            // 
            this.chkAllRadios.AutoSize = true;
            this.chkAllRadios.Enabled = false;
            this.chkAllRadios.Location = new System.Drawing.Point(7, 221);
            this.chkAllRadios.Name = "chkAllRadios";
            this.chkAllRadios.Size = new System.Drawing.Size(45, 17);
            this.chkAllRadios.TabIndex = 1;
            this.chkAllRadios.Text = "ALL";
            this.chkAllRadios.UseVisualStyleBackColor = true;
            this.chkAllRadios.CheckedChanged += new System.EventHandler(this.ChkAllRadios_CheckedChanged);
            // 
            // chkListRadios
            // 
            this.chkListRadios.CheckOnClick = true;
            this.chkListRadios.Enabled = false;
            this.chkListRadios.FormattingEnabled = true;
            this.chkListRadios.Items.AddRange(new object[] {
            "Ailunce HD1",
            "Retevis RT52",
            "Retevis RT3S / RT90 / RT84 / RT82",
            "AnyTone",
            "Radioddity GD-77",
            "TYT MD-380 / MD-2017 / MD-9600",
            "Baofeng DM-1701",
            "Baofeng DM-860 (BF-1801)",
            "BTECH DMR-6X2",
            "Motorola DGP-6150+"});
            this.chkListRadios.Location = new System.Drawing.Point(7, 20);
            this.chkListRadios.Name = "chkListRadios";
            this.chkListRadios.Size = new System.Drawing.Size(237, 184);
            this.chkListRadios.TabIndex = 0;
            // 
            // btnDonate
            // 
            this.btnDonate.Image = global::HD1CManager.Properties.Resources.btn_donate_paypal;
            this.btnDonate.Location = new System.Drawing.Point(510, 323);
            this.btnDonate.Name = "btnDonate";
            this.btnDonate.Size = new System.Drawing.Size(140, 36);
            this.btnDonate.TabIndex = 6;
            this.btnDonate.UseVisualStyleBackColor = true;
            this.btnDonate.Click += new System.EventHandler(this.BtnDonate_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 329);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(218, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Contact lists are generated in My Documents";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 362);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(638, 36);
            this.label2.TabIndex = 8;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(282, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Total DMR ID";
            // 
            // lblCantidad
            // 
            this.lblCantidad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCantidad.Location = new System.Drawing.Point(285, 65);
            this.lblCantidad.Name = "lblCantidad";
            this.lblCantidad.Size = new System.Drawing.Size(70, 23);
            this.lblCantidad.TabIndex = 10;
            this.lblCantidad.Text = "0";
            this.lblCantidad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(248, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(146, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Number of DMR IDs selected";
            // 
            // lblTotSelected
            // 
            this.lblTotSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotSelected.Location = new System.Drawing.Point(282, 131);
            this.lblTotSelected.Name = "lblTotSelected";
            this.lblTotSelected.Size = new System.Drawing.Size(73, 23);
            this.lblTotSelected.TabIndex = 12;
            this.lblTotSelected.Text = "0";
            this.lblTotSelected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtLocationCSV
            // 
            this.txtLocationCSV.Location = new System.Drawing.Point(99, 263);
            this.txtLocationCSV.Name = "txtLocationCSV";
            this.txtLocationCSV.Size = new System.Drawing.Size(304, 20);
            this.txtLocationCSV.TabIndex = 13;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 266);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "CSV Location:";
            // 
            // btnLocation
            // 
            this.btnLocation.Location = new System.Drawing.Point(412, 262);
            this.btnLocation.Name = "btnLocation";
            this.btnLocation.Size = new System.Drawing.Size(75, 23);
            this.btnLocation.TabIndex = 15;
            this.btnLocation.Text = "Change";
            this.btnLocation.UseVisualStyleBackColor = true;
            this.btnLocation.Click += new System.EventHandler(this.btnLocation_Click);
            // 
            // frmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(677, 443);
            this.Controls.Add(this.btnLocation);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtLocationCSV);
            this.Controls.Add(this.lblTotSelected);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblCantidad);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDonate);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnGrabar);
            this.Controls.Add(this.stBar);
            this.Controls.Add(this.btnImportWeb);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Easy DMR Contacts Generator By SELMEVIK - Version 1.1.2";
            this.Load += new System.EventHandler(this.FrmPrincipal_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.stBar.ResumeLayout(false);
            this.stBar.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnImportWeb;
        private System.Windows.Forms.StatusStrip stBar;
        private System.Windows.Forms.CheckedListBox chkBoxPaises;
        private System.Windows.Forms.CheckBox chkTodos;
        private System.Windows.Forms.Button btnGrabar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkAllRadios;
        private System.Windows.Forms.CheckedListBox chkListRadios;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel tsEstado;
        private System.Windows.Forms.Button btnDonate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblCantidad;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblTotSelected;
        private System.Windows.Forms.TextBox txtLocationCSV;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnLocation;
        private System.Windows.Forms.FolderBrowserDialog CSVFolder;
    }
}
