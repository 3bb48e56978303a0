/*
 * Collects Acquirer ID, Batch No and Stan No in a borderless, top-most dialog and reports the
 * outcome as text in the hidden editSonuc box. Tamam writes "TAMAM" and closes only when all three
 * boxes hold non-blank text; otherwise it shows a prompt and stays open. Vazgeç writes "VAZGEC",
 * posts an error result message and closes. The entry boxes and editSonuc are public, so code
 * outside the form can read them.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using PCPOSOKC;
namespace lanvoLix
{
	public class PosOdemeIptal : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelAna;
		private System.Windows.Forms.Button btnFaturaTamam;
		private System.Windows.Forms.Button btnFaturaVazgec;
		public System.Windows.Forms.TextBox editAcquirerID;
		public System.Windows.Forms.TextBox editBatchNo;
		public System.Windows.Forms.TextBox editStanNo;
		private System.Windows.Forms.Label labelAcquirerID;
		private System.Windows.Forms.Label labelBatchNo;
		private System.Windows.Forms.Label labelStanNo;
		public System.Windows.Forms.TextBox editSonuc;
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#region Constructor
		public PosOdemeIptal()
		{
			InitializeComponent();
		}
		#endregion
		
		#region VeriKontrolleri
	    /// <summary>
	    /// Checks run in order, and each stops the later ones once one fails. Whitespace-only
	    /// counts as blank, and nothing checks for digits, so " 12 " passes.
	    /// </summary>
	    private bool VeriKontrolleri()
            {
    	            bool LSonuc = true;
		
                    if (editAcquirerID.Text.Trim() == "")
			LSonuc = false;
		    if (LSonuc && editBatchNo.Text.Trim() == "")
			{
				LSonuc = false;
			}
		    if (LSonuc && editStanNo.Text.Trim() == "")
			{
				LSonuc = false;
			}
        	return LSonuc;
	    }
       	#endregion VeriKontrolleri		
		#region Events
		
		//BtnFaturaTamam
		void BtnFaturaTamamClick(object sender, System.EventArgs e)
		{
			if (VeriKontrolleri())
			{
                            editSonuc.Text = "TAMAM";
                            this.Close(); 
			}else
				MessageBox.Show("Lütfen bilgilerini tamamlayınız.");
		}
		//BtnFaturaVazgec
		void BtnFaturaVazgecClick(object sender, System.EventArgs e)
		{
		    // This is a new MainForm, never shown here, built only to call SonucMesajAyarla. It is
		    // a separate instance from any form already open.
		    MainForm FormMain = new MainForm();
		    
		    editSonuc.Text = "VAZGEC";
		    // The text follows the same "HATA=title=message" shape that the pairing failure uses.
		    FormMain.SonucMesajAyarla(true,true,"HATA=Pos Ödeme İptali=Pos ödeme iptal işleminden vazgeçtiniz.");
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
			/// <summary>
			/// editSonuc is made invisible here. MaxLength limits Acquirer ID to 4 characters and
			/// Batch No and Stan No to 6 each, but it limits only length, not content.
			/// </summary>
			void InitializeComponent()
		{
            this.editAcquirerID = new System.Windows.Forms.TextBox();
            this.editBatchNo = new System.Windows.Forms.TextBox();
            this.editStanNo = new System.Windows.Forms.TextBox();
            this.labelAcquirerID = new System.Windows.Forms.Label();
            this.labelBatchNo = new System.Windows.Forms.Label();
            this.labelStanNo = new System.Windows.Forms.Label();
            this.panelAna = new System.Windows.Forms.Panel();
            this.editSonuc = new System.Windows.Forms.TextBox();
            this.btnFaturaVazgec = new System.Windows.Forms.Button();
            this.btnFaturaTamam = new System.Windows.Forms.Button();
            this.panelAna.SuspendLayout();
            this.SuspendLayout();
            // 
            // editAcquirerID
            // 
            this.editAcquirerID.BackColor = System.Drawing.SystemColors.Window;
            this.editAcquirerID.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.editAcquirerID.Location = new System.Drawing.Point(158,20);
            this.editAcquirerID.MaxLength = 4;
            this.editAcquirerID.Name = "editAcquirerID";
            this.editAcquirerID.Size = new System.Drawing.Size(227,26);
            this.editAcquirerID.TabIndex = 0;
            // 
            // editBatchNo
            // 
            this.editBatchNo.BackColor = System.Drawing.SystemColors.Window;
            this.editBatchNo.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.editBatchNo.Location = new System.Drawing.Point(157,55);
            this.editBatchNo.MaxLength = 6;
            this.editBatchNo.Name = "editBatchNo";
            this.editBatchNo.Size = new System.Drawing.Size(227,26);
            this.editBatchNo.TabIndex = 118;
            // 
            // editStanNo
            // 
            this.editStanNo.BackColor = System.Drawing.SystemColors.Window;
            this.editStanNo.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.editStanNo.Location = new System.Drawing.Point(158,90);
            this.editStanNo.MaxLength = 6;
            this.editStanNo.Name = "editStanNo";
            this.editStanNo.Size = new System.Drawing.Size(227,26);
            this.editStanNo.TabIndex = 1;
            // 
            // labelAcquirerID
            // 
            this.labelAcquirerID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelAcquirerID.ForeColor = System.Drawing.Color.White;
            this.labelAcquirerID.Location = new System.Drawing.Point(10,23);
            this.labelAcquirerID.Name = "labelAcquirerID";
            this.labelAcquirerID.Size = new System.Drawing.Size(138,20);
            this.labelAcquirerID.TabIndex = 104;
            this.labelAcquirerID.Text = "Acquirer ID";
            this.labelAcquirerID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelBatchNo
            // 
            this.labelBatchNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelBatchNo.ForeColor = System.Drawing.Color.White;
            this.labelBatchNo.Location = new System.Drawing.Point(10,58);
            this.labelBatchNo.Name = "labelBatchNo";
            this.labelBatchNo.Size = new System.Drawing.Size(138,20);
            this.labelBatchNo.TabIndex = 113;
            this.labelBatchNo.Text = "Batch No";
            this.labelBatchNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelStanNo
            // 
            this.labelStanNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.labelStanNo.ForeColor = System.Drawing.Color.White;
            this.labelStanNo.Location = new System.Drawing.Point(10,93);
            this.labelStanNo.Name = "labelStanNo";
            this.labelStanNo.Size = new System.Drawing.Size(138,20);
            this.labelStanNo.TabIndex = 109;
            this.labelStanNo.Text = "Stan No";
            this.labelStanNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelAna
            // 
            this.panelAna.BackColor = System.Drawing.Color.RoyalBlue;
            this.panelAna.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAna.Controls.Add(this.editSonuc);
            this.panelAna.Controls.Add(this.editBatchNo);
            this.panelAna.Controls.Add(this.btnFaturaVazgec);
            this.panelAna.Controls.Add(this.btnFaturaTamam);
            this.panelAna.Controls.Add(this.labelBatchNo);
            this.panelAna.Controls.Add(this.labelStanNo);
            this.panelAna.Controls.Add(this.editAcquirerID);
            this.panelAna.Controls.Add(this.editStanNo);
            this.panelAna.Controls.Add(this.labelAcquirerID);
            this.panelAna.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAna.Location = new System.Drawing.Point(0,0);
            this.panelAna.Name = "panelAna";
            this.panelAna.Size = new System.Drawing.Size(404,223);
            this.panelAna.TabIndex = 114;
            // 
            // editSonuc
            // 
            this.editSonuc.BackColor = System.Drawing.SystemColors.Window;
            this.editSonuc.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.editSonuc.Location = new System.Drawing.Point(136,184);
            this.editSonuc.MaxLength = 20;
            this.editSonuc.Name = "editSonuc";
            this.editSonuc.Size = new System.Drawing.Size(97,26);
            this.editSonuc.TabIndex = 119;
            this.editSonuc.Visible = false;
            // 
            // btnFaturaVazgec
            // 
            this.btnFaturaVazgec.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnFaturaVazgec.ForeColor = System.Drawing.Color.Black;
            this.btnFaturaVazgec.Location = new System.Drawing.Point(259,131);
            this.btnFaturaVazgec.Name = "btnFaturaVazgec";
            this.btnFaturaVazgec.Size = new System.Drawing.Size(126,51);
            this.btnFaturaVazgec.TabIndex = 7;
            this.btnFaturaVazgec.Text = "Vazgeç";
            this.btnFaturaVazgec.UseVisualStyleBackColor = true;
            this.btnFaturaVazgec.Click += new System.EventHandler(this.BtnFaturaVazgecClick);
            // 
            // btnFaturaTamam
            // 
            this.btnFaturaTamam.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnFaturaTamam.ForeColor = System.Drawing.Color.Black;
            this.btnFaturaTamam.Location = new System.Drawing.Point(11,131);
            this.btnFaturaTamam.Name = "btnFaturaTamam";
            this.btnFaturaTamam.Size = new System.Drawing.Size(242,51);
            this.btnFaturaTamam.TabIndex = 6;
            this.btnFaturaTamam.Text = "Tamam";
            this.btnFaturaTamam.UseVisualStyleBackColor = true;
            this.btnFaturaTamam.Click += new System.EventHandler(this.BtnFaturaTamamClick);
            // 
            // PosOdemeIptal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F,13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(404,223);
            this.Controls.Add(this.panelAna);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PosOdemeIptal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PosOdemeIptal";
            this.TopMost = true;
            this.panelAna.ResumeLayout(false);
            this.panelAna.PerformLayout();
            this.ResumeLayout(false);
        }
	}
}
