namespace lanvoLix
{
	partial class MainForm
	{
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.StatusLabel0 = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
			this.panelButton = new System.Windows.Forms.Panel();
			this.btnCihazBaglantiYap = new System.Windows.Forms.Button();
			this.btnCihazEslesmeYap = new System.Windows.Forms.Button();
			this.btnGizle = new System.Windows.Forms.Button();
			this.btnKapat = new System.Windows.Forms.Button();
			this.labelAciklama = new System.Windows.Forms.Label();
			this.panelAyrac2 = new System.Windows.Forms.Panel();
			this.tabControlAna = new System.Windows.Forms.TabControl();
			this.tabPageLog = new System.Windows.Forms.TabPage();
			this.textboxLog = new System.Windows.Forms.RichTextBox();
			this.tabDigerIslemler = new System.Windows.Forms.TabPage();
			this.editOzelKodu = new System.Windows.Forms.TextBox();
			this.btnHataAciklamasiCikart = new System.Windows.Forms.Button();
			this.btnYenidenBaslat = new System.Windows.Forms.Button();
			this.btnCekmeceAc = new System.Windows.Forms.Button();
			this.groupCihazAyarlari = new System.Windows.Forms.GroupBox();
			this.cbCardInfoReqDisable = new System.Windows.Forms.CheckBox();
			this.btnAyarlariUygula = new System.Windows.Forms.Button();
			this.cbCanExitFromSaleWithX = new System.Windows.Forms.CheckBox();
			this.cbmenuExtDeviceInSet = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnCihazDurumUyarla = new System.Windows.Forms.Button();
			this.comboCihazDrm = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupKasiyerGirisi = new System.Windows.Forms.GroupBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.comboKasiyerID = new System.Windows.Forms.ComboBox();
			this.editKasiyerSifresi = new System.Windows.Forms.TextBox();
			this.BtnKasiyerGirisi = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.LabelKasiyerSifresi = new System.Windows.Forms.Label();
			this.LabelKasiyerID = new System.Windows.Forms.Label();
			this.tabCihazBilgileri = new System.Windows.Forms.TabPage();
			this.textboxCihazBilgileri = new System.Windows.Forms.RichTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnVersBilgileri = new System.Windows.Forms.Button();
			this.btnTemizle = new System.Windows.Forms.Button();
			this.tabRaporlar = new System.Windows.Forms.TabPage();
			this.btnRaporAl = new System.Windows.Forms.Button();
			this.groupParametreler = new System.Windows.Forms.GroupBox();
			this.ZRaporTarih2 = new System.Windows.Forms.DateTimePicker();
			this.ZRaporTarih1 = new System.Windows.Forms.DateTimePicker();
			this.checkDetay = new System.Windows.Forms.CheckBox();
			this.numBasZNo = new System.Windows.Forms.NumericUpDown();
			this.LabelBitZNo = new System.Windows.Forms.Label();
			this.numBitisZNo = new System.Windows.Forms.NumericUpDown();
			this.LabelBasZNo = new System.Windows.Forms.Label();
			this.panelRadioRaporlar = new System.Windows.Forms.Panel();
			this.radioXRaporu = new System.Windows.Forms.RadioButton();
			this.radioZMaliZNo = new System.Windows.Forms.RadioButton();
			this.radioZMaliTarih = new System.Windows.Forms.RadioButton();
			this.radioZRaporu = new System.Windows.Forms.RadioButton();
			this.panelAyrac3 = new System.Windows.Forms.Panel();
			this.notifyIconSatis = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenuSatis = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextFormGoster = new System.Windows.Forms.ToolStripMenuItem();
			this.contextFormKapat = new System.Windows.Forms.ToolStripMenuItem();
			this.timerSatis = new System.Windows.Forms.Timer(this.components);
			this.statusStrip1.SuspendLayout();
			this.panelButton.SuspendLayout();
			this.tabControlAna.SuspendLayout();
			this.tabPageLog.SuspendLayout();
			this.tabDigerIslemler.SuspendLayout();
			this.groupCihazAyarlari.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupKasiyerGirisi.SuspendLayout();
			this.tabCihazBilgileri.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabRaporlar.SuspendLayout();
			this.groupParametreler.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numBasZNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBitisZNo)).BeginInit();
			this.panelRadioRaporlar.SuspendLayout();
			this.contextMenuSatis.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.StatusLabel0,
			this.StatusLabel1,
			this.StatusLabel2,
			this.StatusLabel3});
			this.statusStrip1.Location = new System.Drawing.Point(0, 564);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(474, 22);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.TabIndex = 24;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// StatusLabel0
			// 
			this.StatusLabel0.AutoSize = false;
			this.StatusLabel0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.StatusLabel0.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.StatusLabel0.ForeColor = System.Drawing.Color.White;
			this.StatusLabel0.Name = "StatusLabel0";
			this.StatusLabel0.Size = new System.Drawing.Size(85, 17);
			this.StatusLabel0.Text = "Kapalı";
			// 
			// StatusLabel1
			// 
			this.StatusLabel1.AutoSize = false;
			this.StatusLabel1.Name = "StatusLabel1";
			this.StatusLabel1.Size = new System.Drawing.Size(110, 17);
			this.StatusLabel1.Text = "Kasiyer ID : -1";
			this.StatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// StatusLabel2
			// 
			this.StatusLabel2.AutoSize = false;
			this.StatusLabel2.Name = "StatusLabel2";
			this.StatusLabel2.Size = new System.Drawing.Size(120, 17);
			this.StatusLabel2.Text = "Bağlantı : Kablo";
			this.StatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// StatusLabel3
			// 
			this.StatusLabel3.AutoSize = false;
			this.StatusLabel3.Name = "StatusLabel3";
			this.StatusLabel3.Size = new System.Drawing.Size(215, 17);
			this.StatusLabel3.Text = "ComPort: COM1:115200";
			this.StatusLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelButton
			// 
			this.panelButton.Controls.Add(this.btnCihazBaglantiYap);
			this.panelButton.Controls.Add(this.btnCihazEslesmeYap);
			this.panelButton.Controls.Add(this.btnGizle);
			this.panelButton.Controls.Add(this.btnKapat);
			this.panelButton.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButton.Location = new System.Drawing.Point(0, 524);
			this.panelButton.Name = "panelButton";
			this.panelButton.Size = new System.Drawing.Size(474, 40);
			this.panelButton.TabIndex = 25;
			// 
			// btnCihazBaglantiYap
			// 
			this.btnCihazBaglantiYap.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCihazBaglantiYap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnCihazBaglantiYap.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.btnCihazBaglantiYap.ForeColor = System.Drawing.Color.Brown;
			this.btnCihazBaglantiYap.Location = new System.Drawing.Point(80, 0);
			this.btnCihazBaglantiYap.Name = "btnCihazBaglantiYap";
			this.btnCihazBaglantiYap.Size = new System.Drawing.Size(152, 40);
			this.btnCihazBaglantiYap.TabIndex = 23;
			this.btnCihazBaglantiYap.Text = "Cihaz Bağlantısı Yap";
			this.btnCihazBaglantiYap.UseVisualStyleBackColor = true;
			this.btnCihazBaglantiYap.Click += new System.EventHandler(this.BtnCihazBaglantiYapClick);
			// 
			// btnCihazEslesmeYap
			// 
			this.btnCihazEslesmeYap.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCihazEslesmeYap.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCihazEslesmeYap.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.btnCihazEslesmeYap.ForeColor = System.Drawing.Color.Brown;
			this.btnCihazEslesmeYap.Location = new System.Drawing.Point(232, 0);
			this.btnCihazEslesmeYap.Name = "btnCihazEslesmeYap";
			this.btnCihazEslesmeYap.Size = new System.Drawing.Size(162, 40);
			this.btnCihazEslesmeYap.TabIndex = 22;
			this.btnCihazEslesmeYap.Text = "Cihaz Eşleştirmesi Yap";
			this.btnCihazEslesmeYap.UseVisualStyleBackColor = true;
			this.btnCihazEslesmeYap.Click += new System.EventHandler(this.BtnCihazEslesmeYapClick);
			// 
			// btnGizle
			// 
			this.btnGizle.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnGizle.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnGizle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.btnGizle.ForeColor = System.Drawing.Color.Black;
			this.btnGizle.Location = new System.Drawing.Point(394, 0);
			this.btnGizle.Name = "btnGizle";
			this.btnGizle.Size = new System.Drawing.Size(80, 40);
			this.btnGizle.TabIndex = 18;
			this.btnGizle.Text = "Gizle";
			this.btnGizle.UseVisualStyleBackColor = true;
			this.btnGizle.Click += new System.EventHandler(this.BtnGizleClick);
			// 
			// btnKapat
			// 
			this.btnKapat.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnKapat.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnKapat.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.btnKapat.ForeColor = System.Drawing.Color.Black;
			this.btnKapat.Location = new System.Drawing.Point(0, 0);
			this.btnKapat.Name = "btnKapat";
			this.btnKapat.Size = new System.Drawing.Size(80, 40);
			this.btnKapat.TabIndex = 16;
			this.btnKapat.Text = "Kapat";
			this.btnKapat.UseVisualStyleBackColor = true;
			this.btnKapat.Click += new System.EventHandler(this.BtnKapatClick);
			// 
			// labelAciklama
			// 
			this.labelAciklama.BackColor = System.Drawing.Color.White;
			this.labelAciklama.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelAciklama.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.labelAciklama.Location = new System.Drawing.Point(0, 0);
			this.labelAciklama.Name = "labelAciklama";
			this.labelAciklama.Size = new System.Drawing.Size(474, 40);
			this.labelAciklama.TabIndex = 26;
			this.labelAciklama.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelAyrac2
			// 
			this.panelAyrac2.BackColor = System.Drawing.Color.Gray;
			this.panelAyrac2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAyrac2.Location = new System.Drawing.Point(0, 40);
			this.panelAyrac2.Name = "panelAyrac2";
			this.panelAyrac2.Size = new System.Drawing.Size(474, 3);
			this.panelAyrac2.TabIndex = 27;
			// 
			// tabControlAna
			// 
			this.tabControlAna.Controls.Add(this.tabPageLog);
			this.tabControlAna.Controls.Add(this.tabDigerIslemler);
			this.tabControlAna.Controls.Add(this.tabCihazBilgileri);
			this.tabControlAna.Controls.Add(this.tabRaporlar);
			this.tabControlAna.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlAna.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.tabControlAna.Location = new System.Drawing.Point(0, 43);
			this.tabControlAna.Name = "tabControlAna";
			this.tabControlAna.SelectedIndex = 0;
			this.tabControlAna.Size = new System.Drawing.Size(474, 481);
			this.tabControlAna.TabIndex = 28;
			// 
			// tabPageLog
			// 
			this.tabPageLog.Controls.Add(this.textboxLog);
			this.tabPageLog.Location = new System.Drawing.Point(4, 22);
			this.tabPageLog.Name = "tabPageLog";
			this.tabPageLog.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageLog.Size = new System.Drawing.Size(466, 455);
			this.tabPageLog.TabIndex = 0;
			this.tabPageLog.Text = "İşlem Akışı";
			this.tabPageLog.UseVisualStyleBackColor = true;
			// 
			// textboxLog
			// 
			this.textboxLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textboxLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textboxLog.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.textboxLog.Location = new System.Drawing.Point(3, 3);
			this.textboxLog.Name = "textboxLog";
			this.textboxLog.Size = new System.Drawing.Size(460, 449);
			this.textboxLog.TabIndex = 14;
			this.textboxLog.Text = "";
			// 
			// tabDigerIslemler
			// 
			this.tabDigerIslemler.Controls.Add(this.editOzelKodu);
			this.tabDigerIslemler.Controls.Add(this.btnHataAciklamasiCikart);
			this.tabDigerIslemler.Controls.Add(this.btnYenidenBaslat);
			this.tabDigerIslemler.Controls.Add(this.btnCekmeceAc);
			this.tabDigerIslemler.Controls.Add(this.groupCihazAyarlari);
			this.tabDigerIslemler.Controls.Add(this.groupBox1);
			this.tabDigerIslemler.Controls.Add(this.groupKasiyerGirisi);
			this.tabDigerIslemler.Location = new System.Drawing.Point(4, 22);
			this.tabDigerIslemler.Name = "tabDigerIslemler";
			this.tabDigerIslemler.Padding = new System.Windows.Forms.Padding(3);
			this.tabDigerIslemler.Size = new System.Drawing.Size(466, 455);
			this.tabDigerIslemler.TabIndex = 1;
			this.tabDigerIslemler.Text = "Diğer İşlemler ";
			this.tabDigerIslemler.UseVisualStyleBackColor = true;
			// 
			// editOzelKodu
			// 
			this.editOzelKodu.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.editOzelKodu.Location = new System.Drawing.Point(151, 402);
			this.editOzelKodu.MaxLength = 4;
			this.editOzelKodu.Name = "editOzelKodu";
			this.editOzelKodu.Size = new System.Drawing.Size(146, 30);
			this.editOzelKodu.TabIndex = 125;
			this.editOzelKodu.Text = "0";
			this.editOzelKodu.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.editOzelKodu.Visible = false;
			// 
			// btnHataAciklamasiCikart
			// 
			this.btnHataAciklamasiCikart.Location = new System.Drawing.Point(61, 362);
			this.btnHataAciklamasiCikart.Name = "btnHataAciklamasiCikart";
			this.btnHataAciklamasiCikart.Size = new System.Drawing.Size(350, 25);
			this.btnHataAciklamasiCikart.TabIndex = 124;
			this.btnHataAciklamasiCikart.Text = "Hata Kodu Açıklaması Al";
			this.btnHataAciklamasiCikart.UseVisualStyleBackColor = true;
			this.btnHataAciklamasiCikart.Visible = false;
			this.btnHataAciklamasiCikart.Click += new System.EventHandler(this.BtnHataAciklamasiCikartClick);
			// 
			// btnYenidenBaslat
			// 
			this.btnYenidenBaslat.Location = new System.Drawing.Point(61, 290);
			this.btnYenidenBaslat.Name = "btnYenidenBaslat";
			this.btnYenidenBaslat.Size = new System.Drawing.Size(350, 30);
			this.btnYenidenBaslat.TabIndex = 123;
			this.btnYenidenBaslat.Text = "Cihazı Yeniden Başlat (Restart)";
			this.btnYenidenBaslat.UseVisualStyleBackColor = true;
			this.btnYenidenBaslat.Click += new System.EventHandler(this.BtnYenidenBaslatClick);
			// 
			// btnCekmeceAc
			// 
			this.btnCekmeceAc.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCekmeceAc.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.btnCekmeceAc.Location = new System.Drawing.Point(61, 326);
			this.btnCekmeceAc.Name = "btnCekmeceAc";
			this.btnCekmeceAc.Size = new System.Drawing.Size(350, 30);
			this.btnCekmeceAc.TabIndex = 121;
			this.btnCekmeceAc.Text = "Çekmece Açma İsteği Gönder";
			this.btnCekmeceAc.UseVisualStyleBackColor = true;
			this.btnCekmeceAc.Click += new System.EventHandler(this.BtnCekmeceAcClick);
			// 
			// groupCihazAyarlari
			// 
			this.groupCihazAyarlari.Controls.Add(this.cbCardInfoReqDisable);
			this.groupCihazAyarlari.Controls.Add(this.btnAyarlariUygula);
			this.groupCihazAyarlari.Controls.Add(this.cbCanExitFromSaleWithX);
			this.groupCihazAyarlari.Controls.Add(this.cbmenuExtDeviceInSet);
			this.groupCihazAyarlari.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.groupCihazAyarlari.Location = new System.Drawing.Point(10, 171);
			this.groupCihazAyarlari.Name = "groupCihazAyarlari";
			this.groupCihazAyarlari.Size = new System.Drawing.Size(446, 99);
			this.groupCihazAyarlari.TabIndex = 36;
			this.groupCihazAyarlari.TabStop = false;
			this.groupCihazAyarlari.Text = "Cihaz Ayarları";
			// 
			// cbCardInfoReqDisable
			// 
			this.cbCardInfoReqDisable.AutoSize = true;
			this.cbCardInfoReqDisable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbCardInfoReqDisable.Location = new System.Drawing.Point(13, 71);
			this.cbCardInfoReqDisable.Name = "cbCardInfoReqDisable";
			this.cbCardInfoReqDisable.Size = new System.Drawing.Size(310, 17);
			this.cbCardInfoReqDisable.TabIndex = 121;
			this.cbCardInfoReqDisable.Text = "CARD INFO (ÖKC üzerinden kart bilgisi okumayı kapat)";
			this.cbCardInfoReqDisable.UseVisualStyleBackColor = true;
			// 
			// btnAyarlariUygula
			// 
			this.btnAyarlariUygula.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAyarlariUygula.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.btnAyarlariUygula.Location = new System.Drawing.Point(243, 21);
			this.btnAyarlariUygula.Name = "btnAyarlariUygula";
			this.btnAyarlariUygula.Size = new System.Drawing.Size(181, 34);
			this.btnAyarlariUygula.TabIndex = 120;
			this.btnAyarlariUygula.Text = "Ayarlari Uygula";
			this.btnAyarlariUygula.UseVisualStyleBackColor = true;
			this.btnAyarlariUygula.Click += new System.EventHandler(this.BtnAyarlariUygulaClick);
			// 
			// cbCanExitFromSaleWithX
			// 
			this.cbCanExitFromSaleWithX.AutoSize = true;
			this.cbCanExitFromSaleWithX.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbCanExitFromSaleWithX.Location = new System.Drawing.Point(13, 48);
			this.cbCanExitFromSaleWithX.Name = "cbCanExitFromSaleWithX";
			this.cbCanExitFromSaleWithX.Size = new System.Drawing.Size(225, 17);
			this.cbCanExitFromSaleWithX.TabIndex = 119;
			this.cbCanExitFromSaleWithX.Text = "Kullanıcı \"X\" tuşu ile satıştan çıkabilsin";
			this.cbCanExitFromSaleWithX.UseVisualStyleBackColor = true;
			// 
			// cbmenuExtDeviceInSet
			// 
			this.cbmenuExtDeviceInSet.AutoSize = true;
			this.cbmenuExtDeviceInSet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbmenuExtDeviceInSet.Location = new System.Drawing.Point(13, 25);
			this.cbmenuExtDeviceInSet.Name = "cbmenuExtDeviceInSet";
			this.cbmenuExtDeviceInSet.Size = new System.Drawing.Size(160, 17);
			this.cbmenuExtDeviceInSet.TabIndex = 118;
			this.cbmenuExtDeviceInSet.Text = "Manüel kullanıma izin ver";
			this.cbmenuExtDeviceInSet.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.btnCihazDurumUyarla);
			this.groupBox1.Controls.Add(this.comboCihazDrm);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.groupBox1.Location = new System.Drawing.Point(10, 93);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(446, 65);
			this.groupBox1.TabIndex = 35;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Cihaz Durumu Ayarla";
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label2.Location = new System.Drawing.Point(3, 43);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(440, 19);
			this.label2.TabIndex = 89;
			this.label2.Text = "*** Cihazın mevcut durumunu Cihaz Bilgileri kulakçığından öğrene bilirsiniz.";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnCihazDurumUyarla
			// 
			this.btnCihazDurumUyarla.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCihazDurumUyarla.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.btnCihazDurumUyarla.Location = new System.Drawing.Point(278, 16);
			this.btnCihazDurumUyarla.Name = "btnCihazDurumUyarla";
			this.btnCihazDurumUyarla.Size = new System.Drawing.Size(148, 26);
			this.btnCihazDurumUyarla.TabIndex = 88;
			this.btnCihazDurumUyarla.Text = "Durumu Uyarla";
			this.btnCihazDurumUyarla.UseVisualStyleBackColor = true;
			this.btnCihazDurumUyarla.Click += new System.EventHandler(this.BtnCihazDurumUyarlaClick);
			// 
			// comboCihazDrm
			// 
			this.comboCihazDrm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboCihazDrm.FormattingEnabled = true;
			this.comboCihazDrm.Items.AddRange(new object[] {
			"02 - Satış",
			"03 - Admin"});
			this.comboCihazDrm.Location = new System.Drawing.Point(131, 20);
			this.comboCihazDrm.Name = "comboCihazDrm";
			this.comboCihazDrm.Size = new System.Drawing.Size(120, 21);
			this.comboCihazDrm.TabIndex = 87;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.label1.Location = new System.Drawing.Point(16, 20);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 19);
			this.label1.TabIndex = 86;
			this.label1.Text = "Cihaz Durumu";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupKasiyerGirisi
			// 
			this.groupKasiyerGirisi.Controls.Add(this.comboKasiyerID);
			this.groupKasiyerGirisi.Controls.Add(this.editKasiyerSifresi);
			this.groupKasiyerGirisi.Controls.Add(this.BtnKasiyerGirisi);
			this.groupKasiyerGirisi.Controls.Add(this.label3);
			this.groupKasiyerGirisi.Controls.Add(this.LabelKasiyerSifresi);
			this.groupKasiyerGirisi.Controls.Add(this.LabelKasiyerID);
			this.groupKasiyerGirisi.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.groupKasiyerGirisi.Location = new System.Drawing.Point(10, 5);
			this.groupKasiyerGirisi.Margin = new System.Windows.Forms.Padding(5);
			this.groupKasiyerGirisi.Name = "groupKasiyerGirisi";
			this.groupKasiyerGirisi.Size = new System.Drawing.Size(446, 76);
			this.groupKasiyerGirisi.TabIndex = 34;
			this.groupKasiyerGirisi.TabStop = false;
			this.groupKasiyerGirisi.Text = "Kasiyer Giriş İşlemi";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Items.AddRange(new object[] {
			"00",
			"01",
			"02",
			"03"});
			this.comboBox1.Location = new System.Drawing.Point(131, 19);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(120, 21);
			this.comboBox1.TabIndex = 85;
			// 
			// comboKasiyerID
			// 
			this.comboKasiyerID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboKasiyerID.FormattingEnabled = true;
			this.comboKasiyerID.Items.AddRange(new object[] {
			"00",
			"01",
			"02",
			"03"});
			this.comboKasiyerID.Location = new System.Drawing.Point(131, 18);
			this.comboKasiyerID.Name = "comboKasiyerID";
			this.comboKasiyerID.Size = new System.Drawing.Size(120, 21);
			this.comboKasiyerID.TabIndex = 85;
			// 
			// editKasiyerSifresi
			// 
			this.editKasiyerSifresi.Location = new System.Drawing.Point(131, 46);
			this.editKasiyerSifresi.MaxLength = 4;
			this.editKasiyerSifresi.Name = "editKasiyerSifresi";
			this.editKasiyerSifresi.Size = new System.Drawing.Size(120, 22);
			this.editKasiyerSifresi.TabIndex = 84;
			// 
			// BtnKasiyerGirisi
			// 
			this.BtnKasiyerGirisi.Cursor = System.Windows.Forms.Cursors.Hand;
			this.BtnKasiyerGirisi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.BtnKasiyerGirisi.Location = new System.Drawing.Point(278, 43);
			this.BtnKasiyerGirisi.Name = "BtnKasiyerGirisi";
			this.BtnKasiyerGirisi.Size = new System.Drawing.Size(148, 26);
			this.BtnKasiyerGirisi.TabIndex = 31;
			this.BtnKasiyerGirisi.Text = "Kasiyer Girişi Yap";
			this.BtnKasiyerGirisi.UseVisualStyleBackColor = true;
			this.BtnKasiyerGirisi.Click += new System.EventHandler(this.BtnKasiyerGirisiClick);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.label3.Location = new System.Drawing.Point(16, 20);
			this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(110, 19);
			this.label3.TabIndex = 26;
			this.label3.Text = "Kasiyer ID";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label3.DoubleClick += new System.EventHandler(this.Label3DoubleClick);
			// 
			// LabelKasiyerSifresi
			// 
			this.LabelKasiyerSifresi.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.LabelKasiyerSifresi.Location = new System.Drawing.Point(16, 47);
			this.LabelKasiyerSifresi.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabelKasiyerSifresi.Name = "LabelKasiyerSifresi";
			this.LabelKasiyerSifresi.Size = new System.Drawing.Size(110, 19);
			this.LabelKasiyerSifresi.TabIndex = 28;
			this.LabelKasiyerSifresi.Text = "Kasiyer Şifresi";
			this.LabelKasiyerSifresi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// LabelKasiyerID
			// 
			this.LabelKasiyerID.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.LabelKasiyerID.Location = new System.Drawing.Point(16, 19);
			this.LabelKasiyerID.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabelKasiyerID.Name = "LabelKasiyerID";
			this.LabelKasiyerID.Size = new System.Drawing.Size(110, 19);
			this.LabelKasiyerID.TabIndex = 26;
			this.LabelKasiyerID.Text = "Kasiyer ID";
			this.LabelKasiyerID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabCihazBilgileri
			// 
			this.tabCihazBilgileri.Controls.Add(this.textboxCihazBilgileri);
			this.tabCihazBilgileri.Controls.Add(this.panel1);
			this.tabCihazBilgileri.Location = new System.Drawing.Point(4, 22);
			this.tabCihazBilgileri.Name = "tabCihazBilgileri";
			this.tabCihazBilgileri.Padding = new System.Windows.Forms.Padding(3);
			this.tabCihazBilgileri.Size = new System.Drawing.Size(466, 455);
			this.tabCihazBilgileri.TabIndex = 3;
			this.tabCihazBilgileri.Text = "Cihaz Bilgileri";
			this.tabCihazBilgileri.UseVisualStyleBackColor = true;
			// 
			// textboxCihazBilgileri
			// 
			this.textboxCihazBilgileri.BackColor = System.Drawing.Color.White;
			this.textboxCihazBilgileri.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textboxCihazBilgileri.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textboxCihazBilgileri.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.textboxCihazBilgileri.Location = new System.Drawing.Point(3, 41);
			this.textboxCihazBilgileri.Margin = new System.Windows.Forms.Padding(5);
			this.textboxCihazBilgileri.Name = "textboxCihazBilgileri";
			this.textboxCihazBilgileri.ReadOnly = true;
			this.textboxCihazBilgileri.Size = new System.Drawing.Size(460, 411);
			this.textboxCihazBilgileri.TabIndex = 37;
			this.textboxCihazBilgileri.Text = "";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnVersBilgileri);
			this.panel1.Controls.Add(this.btnTemizle);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(460, 38);
			this.panel1.TabIndex = 36;
			// 
			// btnVersBilgileri
			// 
			this.btnVersBilgileri.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnVersBilgileri.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnVersBilgileri.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.btnVersBilgileri.Location = new System.Drawing.Point(0, 0);
			this.btnVersBilgileri.Name = "btnVersBilgileri";
			this.btnVersBilgileri.Size = new System.Drawing.Size(385, 38);
			this.btnVersBilgileri.TabIndex = 36;
			this.btnVersBilgileri.Text = "Cihaz Bilgilerilerini Al";
			this.btnVersBilgileri.UseVisualStyleBackColor = true;
			this.btnVersBilgileri.Click += new System.EventHandler(this.BtnVersBilgileriClick);
			// 
			// btnTemizle
			// 
			this.btnTemizle.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnTemizle.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnTemizle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.btnTemizle.Location = new System.Drawing.Point(385, 0);
			this.btnTemizle.Name = "btnTemizle";
			this.btnTemizle.Size = new System.Drawing.Size(75, 38);
			this.btnTemizle.TabIndex = 35;
			this.btnTemizle.Text = "Temizle";
			this.btnTemizle.UseVisualStyleBackColor = true;
			this.btnTemizle.Click += new System.EventHandler(this.BtnTemizleClick);
			// 
			// tabRaporlar
			// 
			this.tabRaporlar.Controls.Add(this.btnRaporAl);
			this.tabRaporlar.Controls.Add(this.groupParametreler);
			this.tabRaporlar.Controls.Add(this.panelRadioRaporlar);
			this.tabRaporlar.Location = new System.Drawing.Point(4, 22);
			this.tabRaporlar.Name = "tabRaporlar";
			this.tabRaporlar.Padding = new System.Windows.Forms.Padding(3);
			this.tabRaporlar.Size = new System.Drawing.Size(466, 455);
			this.tabRaporlar.TabIndex = 2;
			this.tabRaporlar.Text = "Raporlar";
			this.tabRaporlar.UseVisualStyleBackColor = true;
			// 
			// btnRaporAl
			// 
			this.btnRaporAl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRaporAl.Location = new System.Drawing.Point(254, 13);
			this.btnRaporAl.Name = "btnRaporAl";
			this.btnRaporAl.Size = new System.Drawing.Size(208, 46);
			this.btnRaporAl.TabIndex = 2;
			this.btnRaporAl.Text = "Rapor Al";
			this.btnRaporAl.UseVisualStyleBackColor = true;
			this.btnRaporAl.Click += new System.EventHandler(this.BtnRaporAlClick);
			// 
			// groupParametreler
			// 
			this.groupParametreler.Controls.Add(this.ZRaporTarih2);
			this.groupParametreler.Controls.Add(this.ZRaporTarih1);
			this.groupParametreler.Controls.Add(this.checkDetay);
			this.groupParametreler.Controls.Add(this.numBasZNo);
			this.groupParametreler.Controls.Add(this.LabelBitZNo);
			this.groupParametreler.Controls.Add(this.numBitisZNo);
			this.groupParametreler.Controls.Add(this.LabelBasZNo);
			this.groupParametreler.Location = new System.Drawing.Point(254, 69);
			this.groupParametreler.Name = "groupParametreler";
			this.groupParametreler.Size = new System.Drawing.Size(208, 104);
			this.groupParametreler.TabIndex = 1;
			this.groupParametreler.TabStop = false;
			this.groupParametreler.Text = "Rapor Parametreleri";
			// 
			// ZRaporTarih2
			// 
			this.ZRaporTarih2.CustomFormat = "dd-MM-yyyy";
			this.ZRaporTarih2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ZRaporTarih2.Location = new System.Drawing.Point(115, 89);
			this.ZRaporTarih2.Margin = new System.Windows.Forms.Padding(2);
			this.ZRaporTarih2.Name = "ZRaporTarih2";
			this.ZRaporTarih2.Size = new System.Drawing.Size(105, 21);
			this.ZRaporTarih2.TabIndex = 39;
			// 
			// ZRaporTarih1
			// 
			this.ZRaporTarih1.CustomFormat = "dd-MM-yyyy";
			this.ZRaporTarih1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ZRaporTarih1.Location = new System.Drawing.Point(97, 89);
			this.ZRaporTarih1.Margin = new System.Windows.Forms.Padding(2);
			this.ZRaporTarih1.Name = "ZRaporTarih1";
			this.ZRaporTarih1.Size = new System.Drawing.Size(105, 21);
			this.ZRaporTarih1.TabIndex = 38;
			// 
			// checkDetay
			// 
			this.checkDetay.AutoSize = true;
			this.checkDetay.Location = new System.Drawing.Point(99, 19);
			this.checkDetay.Margin = new System.Windows.Forms.Padding(2);
			this.checkDetay.Name = "checkDetay";
			this.checkDetay.Size = new System.Drawing.Size(66, 17);
			this.checkDetay.TabIndex = 35;
			this.checkDetay.Text = "Detaylı";
			this.checkDetay.UseVisualStyleBackColor = true;
			// 
			// numBasZNo
			// 
			this.numBasZNo.Location = new System.Drawing.Point(97, 43);
			this.numBasZNo.Margin = new System.Windows.Forms.Padding(2);
			this.numBasZNo.Maximum = new decimal(new int[] {
			4000,
			0,
			0,
			0});
			this.numBasZNo.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numBasZNo.Name = "numBasZNo";
			this.numBasZNo.Size = new System.Drawing.Size(105, 21);
			this.numBasZNo.TabIndex = 34;
			this.numBasZNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numBasZNo.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// LabelBitZNo
			// 
			this.LabelBitZNo.Location = new System.Drawing.Point(5, 73);
			this.LabelBitZNo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabelBitZNo.Name = "LabelBitZNo";
			this.LabelBitZNo.Size = new System.Drawing.Size(89, 19);
			this.LabelBitZNo.TabIndex = 33;
			this.LabelBitZNo.Text = "Bitiş Z-No";
			this.LabelBitZNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numBitisZNo
			// 
			this.numBitisZNo.Location = new System.Drawing.Point(97, 71);
			this.numBitisZNo.Margin = new System.Windows.Forms.Padding(2);
			this.numBitisZNo.Maximum = new decimal(new int[] {
			4000,
			0,
			0,
			0});
			this.numBitisZNo.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numBitisZNo.Name = "numBitisZNo";
			this.numBitisZNo.Size = new System.Drawing.Size(105, 21);
			this.numBitisZNo.TabIndex = 32;
			this.numBitisZNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numBitisZNo.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// LabelBasZNo
			// 
			this.LabelBasZNo.Location = new System.Drawing.Point(5, 45);
			this.LabelBasZNo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.LabelBasZNo.Name = "LabelBasZNo";
			this.LabelBasZNo.Size = new System.Drawing.Size(89, 19);
			this.LabelBasZNo.TabIndex = 31;
			this.LabelBasZNo.Text = "Başlg Z-No";
			this.LabelBasZNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panelRadioRaporlar
			// 
			this.panelRadioRaporlar.Controls.Add(this.radioXRaporu);
			this.panelRadioRaporlar.Controls.Add(this.radioZMaliZNo);
			this.panelRadioRaporlar.Controls.Add(this.radioZMaliTarih);
			this.panelRadioRaporlar.Controls.Add(this.radioZRaporu);
			this.panelRadioRaporlar.Location = new System.Drawing.Point(3, 3);
			this.panelRadioRaporlar.Name = "panelRadioRaporlar";
			this.panelRadioRaporlar.Size = new System.Drawing.Size(245, 170);
			this.panelRadioRaporlar.TabIndex = 0;
			// 
			// radioXRaporu
			// 
			this.radioXRaporu.ForeColor = System.Drawing.Color.MediumBlue;
			this.radioXRaporu.Location = new System.Drawing.Point(6, 137);
			this.radioXRaporu.Name = "radioXRaporu";
			this.radioXRaporu.Size = new System.Drawing.Size(233, 22);
			this.radioXRaporu.TabIndex = 3;
			this.radioXRaporu.TabStop = true;
			this.radioXRaporu.Text = "X Raporu";
			this.radioXRaporu.UseVisualStyleBackColor = true;
			this.radioXRaporu.CheckedChanged += new System.EventHandler(this.RadioZRaporuCheckedChanged);
			// 
			// radioZMaliZNo
			// 
			this.radioZMaliZNo.ForeColor = System.Drawing.Color.MediumBlue;
			this.radioZMaliZNo.Location = new System.Drawing.Point(7, 98);
			this.radioZMaliZNo.Name = "radioZMaliZNo";
			this.radioZMaliZNo.Size = new System.Drawing.Size(232, 22);
			this.radioZMaliZNo.TabIndex = 2;
			this.radioZMaliZNo.TabStop = true;
			this.radioZMaliZNo.Text = "Mali Hafıza Z Raporu (İki Z No Arası)";
			this.radioZMaliZNo.UseVisualStyleBackColor = true;
			this.radioZMaliZNo.CheckedChanged += new System.EventHandler(this.RadioZRaporuCheckedChanged);
			// 
			// radioZMaliTarih
			// 
			this.radioZMaliTarih.ForeColor = System.Drawing.Color.MediumBlue;
			this.radioZMaliTarih.Location = new System.Drawing.Point(6, 58);
			this.radioZMaliTarih.Name = "radioZMaliTarih";
			this.radioZMaliTarih.Size = new System.Drawing.Size(233, 22);
			this.radioZMaliTarih.TabIndex = 1;
			this.radioZMaliTarih.TabStop = true;
			this.radioZMaliTarih.Text = "Mali Hafıza Z Raporu (İki Tarih Arası)";
			this.radioZMaliTarih.UseVisualStyleBackColor = true;
			this.radioZMaliTarih.CheckedChanged += new System.EventHandler(this.RadioZRaporuCheckedChanged);
			// 
			// radioZRaporu
			// 
			this.radioZRaporu.ForeColor = System.Drawing.Color.MediumBlue;
			this.radioZRaporu.Location = new System.Drawing.Point(7, 16);
			this.radioZRaporu.Name = "radioZRaporu";
			this.radioZRaporu.Size = new System.Drawing.Size(232, 24);
			this.radioZRaporu.TabIndex = 0;
			this.radioZRaporu.TabStop = true;
			this.radioZRaporu.Text = "Z Raporu";
			this.radioZRaporu.UseVisualStyleBackColor = true;
			this.radioZRaporu.CheckedChanged += new System.EventHandler(this.RadioZRaporuCheckedChanged);
			// 
			// panelAyrac3
			// 
			this.panelAyrac3.BackColor = System.Drawing.Color.Peru;
			this.panelAyrac3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelAyrac3.Location = new System.Drawing.Point(0, 521);
			this.panelAyrac3.Name = "panelAyrac3";
			this.panelAyrac3.Size = new System.Drawing.Size(474, 3);
			this.panelAyrac3.TabIndex = 29;
			// 
			// notifyIconSatis
			// 
			this.notifyIconSatis.ContextMenuStrip = this.contextMenuSatis;
			this.notifyIconSatis.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconSatis.Icon")));
			this.notifyIconSatis.Text = "SELNETEC Midetia Verifone MX915 Servis";
			this.notifyIconSatis.Visible = true;
			this.notifyIconSatis.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NotifyIconSatisMouseDoubleClick);
			// 
			// contextMenuSatis
			// 
			this.contextMenuSatis.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.contextFormGoster,
			this.contextFormKapat});
			this.contextMenuSatis.Name = "contextMenuStrip1";
			this.contextMenuSatis.Size = new System.Drawing.Size(161, 48);
			// 
			// contextFormGoster
			// 
			this.contextFormGoster.Name = "contextFormGoster";
			this.contextFormGoster.Size = new System.Drawing.Size(160, 22);
			this.contextFormGoster.Text = "Programı Göster";
			this.contextFormGoster.Click += new System.EventHandler(this.ContextFormGosterClick);
			// 
			// contextFormKapat
			// 
			this.contextFormKapat.Name = "contextFormKapat";
			this.contextFormKapat.Size = new System.Drawing.Size(160, 22);
			this.contextFormKapat.Text = "Programı Kapat";
			this.contextFormKapat.Click += new System.EventHandler(this.ContextFormKapatClick);
			// 
			// timerSatis
			// 
			this.timerSatis.Interval = 1000;
			this.timerSatis.Tick += new System.EventHandler(this.TimerSatisTick);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(474, 586);
			this.Controls.Add(this.panelAyrac3);
			this.Controls.Add(this.tabControlAna);
			this.Controls.Add(this.panelAyrac2);
			this.Controls.Add(this.labelAciklama);
			this.Controls.Add(this.panelButton);
			this.Controls.Add(this.statusStrip1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SELNETEC Midetia Verifone MX915 Servis";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormFormClosing);
			this.Load += new System.EventHandler(this.MainFormLoad);
			this.Shown += new System.EventHandler(this.MainFormShown);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.panelButton.ResumeLayout(false);
			this.tabControlAna.ResumeLayout(false);
			this.tabPageLog.ResumeLayout(false);
			this.tabDigerIslemler.ResumeLayout(false);
			this.tabDigerIslemler.PerformLayout();
			this.groupCihazAyarlari.ResumeLayout(false);
			this.groupCihazAyarlari.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupKasiyerGirisi.ResumeLayout(false);
			this.groupKasiyerGirisi.PerformLayout();
			this.tabCihazBilgileri.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tabRaporlar.ResumeLayout(false);
			this.groupParametreler.ResumeLayout(false);
			this.groupParametreler.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numBasZNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBitisZNo)).EndInit();
			this.panelRadioRaporlar.ResumeLayout(false);
			this.contextMenuSatis.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
