using System;
using System.Drawing;
using System.Windows.Forms;
namespace lanvoLix
{
	/// <summary>
	/// The prompt shown while the device does not answer. FIslemTipi 2 asks for a paper change:
	/// Tamam asks the device again, Vazgeç stops waiting.
	/// </summary>
	public class FBilgiEkrani : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelAna;
		private System.Windows.Forms.Label labelMesaj;
		private System.Windows.Forms.Button btnTamam;
		private System.Windows.Forms.Button btnVazgec;

		public int FIslemTipi = 0;
		public string FAnaFormMesaji = "";
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#region Constructor
		public FBilgiEkrani()
		{
			InitializeComponent();
		}
		#endregion

		public void OdemeIlkIslemleri()
		{
			if (FIslemTipi == 2)
				labelMesaj.Text = string.Format("{0}\r\n\r\nLütfen cihazın kağıdını değiştirip Tamam'a basınız.", FAnaFormMesaji);
		}

		#region Events
		void BtnTamamClick(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}
		void BtnVazgecClick(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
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
			this.panelAna = new System.Windows.Forms.Panel();
			this.labelMesaj = new System.Windows.Forms.Label();
			this.btnTamam = new System.Windows.Forms.Button();
			this.btnVazgec = new System.Windows.Forms.Button();
			this.panelAna.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelMesaj
			// 
			this.labelMesaj.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.labelMesaj.ForeColor = System.Drawing.Color.White;
			this.labelMesaj.Location = new System.Drawing.Point(10, 12);
			this.labelMesaj.Name = "labelMesaj";
			this.labelMesaj.Size = new System.Drawing.Size(375, 106);
			this.labelMesaj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnTamam
			// 
			this.btnTamam.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.btnTamam.ForeColor = System.Drawing.Color.Black;
			this.btnTamam.Location = new System.Drawing.Point(11, 131);
			this.btnTamam.Name = "btnTamam";
			this.btnTamam.Size = new System.Drawing.Size(242, 51);
			this.btnTamam.TabIndex = 0;
			this.btnTamam.Text = "Tamam";
			this.btnTamam.UseVisualStyleBackColor = true;
			this.btnTamam.Click += new System.EventHandler(this.BtnTamamClick);
			// 
			// btnVazgec
			// 
			this.btnVazgec.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.btnVazgec.ForeColor = System.Drawing.Color.Black;
			this.btnVazgec.Location = new System.Drawing.Point(259, 131);
			this.btnVazgec.Name = "btnVazgec";
			this.btnVazgec.Size = new System.Drawing.Size(126, 51);
			this.btnVazgec.TabIndex = 1;
			this.btnVazgec.Text = "Vazgeç";
			this.btnVazgec.UseVisualStyleBackColor = true;
			this.btnVazgec.Click += new System.EventHandler(this.BtnVazgecClick);
			// 
			// panelAna
			// 
			this.panelAna.BackColor = System.Drawing.Color.RoyalBlue;
			this.panelAna.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelAna.Controls.Add(this.labelMesaj);
			this.panelAna.Controls.Add(this.btnTamam);
			this.panelAna.Controls.Add(this.btnVazgec);
			this.panelAna.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAna.Location = new System.Drawing.Point(0, 0);
			this.panelAna.Name = "panelAna";
			this.panelAna.Size = new System.Drawing.Size(404, 200);
			// 
			// FBilgiEkrani
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(404, 200);
			this.Controls.Add(this.panelAna);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FBilgiEkrani";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FBilgiEkrani";
			this.TopMost = true;
			this.panelAna.ResumeLayout(false);
			this.panelAna.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
