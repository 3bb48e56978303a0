using System;
using System.Drawing;
using System.Windows.Forms;
namespace lanvoLix
{
	public class FaturaBilgileri : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelAna;
		private System.Windows.Forms.Button btnFaturaTamam;
		private System.Windows.Forms.Button btnFaturaVazgec;
		public System.Windows.Forms.TextBox edtTCVergiNo;
		public System.Windows.Forms.ComboBox comboFaturaTipi;
		public System.Windows.Forms.TextBox edtFaturaNo;
		public System.Windows.Forms.CheckBox checkIrsaliyeDrm;
		private System.Windows.Forms.Label labelTCVergiNo;
		private System.Windows.Forms.Label labelFaturaTipi;
		private System.Windows.Forms.Label labelFaturaNo;
		public System.Windows.Forms.TextBox edtSonuc;
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#region Constructor
		public FaturaBilgileri()
		{
			InitializeComponent();
		}
		#endregion

		#region VeriKontrolleri
		/// <summary>
		/// A TC identity number has 11 characters and a tax number 10; the invoice number may not
		/// be empty.
		/// </summary>
		private bool VeriKontrolleri()
		{
			bool LSonuc = true;

			if (edtTCVergiNo.Text.Trim().Length != 10 && edtTCVergiNo.Text.Trim().Length != 11)
				LSonuc = false;
			if (LSonuc && edtFaturaNo.Text.Trim() == "")
				LSonuc = false;
			return LSonuc;
		}
		#endregion VeriKontrolleri
		#region Events
		void BtnFaturaTamamClick(object sender, System.EventArgs e)
		{
			if (VeriKontrolleri())
			{
				edtSonuc.Text = "TAMAM";
				this.Close();
			}
			else
				MessageBox.Show("Lütfen bilgilerini tamamlayınız.");
		}
		void BtnFaturaVazgecClick(object sender, System.EventArgs e)
		{
			edtSonuc.Text = "VAZGEC";
			this.Close();
		}
		#endregion Events
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		void InitializeComponent()
		{
			this.edtTCVergiNo = new System.Windows.Forms.TextBox();
			this.comboFaturaTipi = new System.Windows.Forms.ComboBox();
			this.edtFaturaNo = new System.Windows.Forms.TextBox();
			this.checkIrsaliyeDrm = new System.Windows.Forms.CheckBox();
			this.labelTCVergiNo = new System.Windows.Forms.Label();
			this.labelFaturaTipi = new System.Windows.Forms.Label();
			this.labelFaturaNo = new System.Windows.Forms.Label();
			this.panelAna = new System.Windows.Forms.Panel();
			this.edtSonuc = new System.Windows.Forms.TextBox();
			this.btnFaturaVazgec = new System.Windows.Forms.Button();
			this.btnFaturaTamam = new System.Windows.Forms.Button();
			this.panelAna.SuspendLayout();
			this.SuspendLayout();
			// 
			// edtTCVergiNo
			// 
			this.edtTCVergiNo.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.edtTCVergiNo.Location = new System.Drawing.Point(158, 20);
			this.edtTCVergiNo.MaxLength = 11;
			this.edtTCVergiNo.Name = "edtTCVergiNo";
			this.edtTCVergiNo.Size = new System.Drawing.Size(227, 26);
			this.edtTCVergiNo.TabIndex = 0;
			// 
			// comboFaturaTipi
			// 
			this.comboFaturaTipi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFaturaTipi.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.comboFaturaTipi.Items.AddRange(new object[] {
			"Fatura",
			"E-Fatura",
			"E-Arşiv"});
			this.comboFaturaTipi.Location = new System.Drawing.Point(158, 55);
			this.comboFaturaTipi.Name = "comboFaturaTipi";
			this.comboFaturaTipi.Size = new System.Drawing.Size(227, 26);
			this.comboFaturaTipi.TabIndex = 1;
			// 
			// edtFaturaNo
			// 
			this.edtFaturaNo.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.edtFaturaNo.Location = new System.Drawing.Point(158, 90);
			this.edtFaturaNo.MaxLength = 16;
			this.edtFaturaNo.Name = "edtFaturaNo";
			this.edtFaturaNo.Size = new System.Drawing.Size(227, 26);
			this.edtFaturaNo.TabIndex = 2;
			// 
			// checkIrsaliyeDrm
			// 
			this.checkIrsaliyeDrm.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.checkIrsaliyeDrm.ForeColor = System.Drawing.Color.White;
			this.checkIrsaliyeDrm.Location = new System.Drawing.Point(158, 124);
			this.checkIrsaliyeDrm.Name = "checkIrsaliyeDrm";
			this.checkIrsaliyeDrm.Size = new System.Drawing.Size(227, 22);
			this.checkIrsaliyeDrm.TabIndex = 3;
			this.checkIrsaliyeDrm.Text = "İrsaliyeli Fatura";
			// 
			// labelTCVergiNo
			// 
			this.labelTCVergiNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.labelTCVergiNo.ForeColor = System.Drawing.Color.White;
			this.labelTCVergiNo.Location = new System.Drawing.Point(10, 23);
			this.labelTCVergiNo.Name = "labelTCVergiNo";
			this.labelTCVergiNo.Size = new System.Drawing.Size(138, 20);
			this.labelTCVergiNo.Text = "TC / Vergi No";
			this.labelTCVergiNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelFaturaTipi
			// 
			this.labelFaturaTipi.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.labelFaturaTipi.ForeColor = System.Drawing.Color.White;
			this.labelFaturaTipi.Location = new System.Drawing.Point(10, 58);
			this.labelFaturaTipi.Name = "labelFaturaTipi";
			this.labelFaturaTipi.Size = new System.Drawing.Size(138, 20);
			this.labelFaturaTipi.Text = "Fatura Tipi";
			this.labelFaturaTipi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelFaturaNo
			// 
			this.labelFaturaNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.labelFaturaNo.ForeColor = System.Drawing.Color.White;
			this.labelFaturaNo.Location = new System.Drawing.Point(10, 93);
			this.labelFaturaNo.Name = "labelFaturaNo";
			this.labelFaturaNo.Size = new System.Drawing.Size(138, 20);
			this.labelFaturaNo.Text = "Fatura No";
			this.labelFaturaNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panelAna
			// 
			this.panelAna.BackColor = System.Drawing.Color.RoyalBlue;
			this.panelAna.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelAna.Controls.Add(this.edtSonuc);
			this.panelAna.Controls.Add(this.btnFaturaVazgec);
			this.panelAna.Controls.Add(this.btnFaturaTamam);
			this.panelAna.Controls.Add(this.labelTCVergiNo);
			this.panelAna.Controls.Add(this.labelFaturaTipi);
			this.panelAna.Controls.Add(this.labelFaturaNo);
			this.panelAna.Controls.Add(this.edtTCVergiNo);
			this.panelAna.Controls.Add(this.comboFaturaTipi);
			this.panelAna.Controls.Add(this.edtFaturaNo);
			this.panelAna.Controls.Add(this.checkIrsaliyeDrm);
			this.panelAna.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAna.Location = new System.Drawing.Point(0, 0);
			this.panelAna.Name = "panelAna";
			this.panelAna.Size = new System.Drawing.Size(404, 250);
			// 
			// edtSonuc
			// 
			this.edtSonuc.Location = new System.Drawing.Point(136, 214);
			this.edtSonuc.MaxLength = 20;
			this.edtSonuc.Name = "edtSonuc";
			this.edtSonuc.Size = new System.Drawing.Size(97, 26);
			this.edtSonuc.Visible = false;
			// 
			// btnFaturaVazgec
			// 
			this.btnFaturaVazgec.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.btnFaturaVazgec.ForeColor = System.Drawing.Color.Black;
			this.btnFaturaVazgec.Location = new System.Drawing.Point(259, 158);
			this.btnFaturaVazgec.Name = "btnFaturaVazgec";
			this.btnFaturaVazgec.Size = new System.Drawing.Size(126, 51);
			this.btnFaturaVazgec.TabIndex = 5;
			this.btnFaturaVazgec.Text = "Vazgeç";
			this.btnFaturaVazgec.UseVisualStyleBackColor = true;
			this.btnFaturaVazgec.Click += new System.EventHandler(this.BtnFaturaVazgecClick);
			// 
			// btnFaturaTamam
			// 
			this.btnFaturaTamam.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.btnFaturaTamam.ForeColor = System.Drawing.Color.Black;
			this.btnFaturaTamam.Location = new System.Drawing.Point(11, 158);
			this.btnFaturaTamam.Name = "btnFaturaTamam";
			this.btnFaturaTamam.Size = new System.Drawing.Size(242, 51);
			this.btnFaturaTamam.TabIndex = 4;
			this.btnFaturaTamam.Text = "Tamam";
			this.btnFaturaTamam.UseVisualStyleBackColor = true;
			this.btnFaturaTamam.Click += new System.EventHandler(this.BtnFaturaTamamClick);
			// 
			// FaturaBilgileri
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(404, 250);
			this.Controls.Add(this.panelAna);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FaturaBilgileri";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FaturaBilgileri";
			this.TopMost = true;
			this.panelAna.ResumeLayout(false);
			this.panelAna.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
