/*
 * Handles the form's file-based work: startup, reading the settings file into form fields, reading
 * the operation command, checking that the input files each operation needs exist, and loading the
 * sales XML into totals, document type and register payment codes. All methods share the form's
 * F-prefixed fields: IslemOncesiTemizlik resets them before an operation, IslemKoduDosyasiYukle
 * sets FIslemKodu, and IslemOncesiKontroller checks files against it. FaturaMasterBilgileriAl then
 * calls FaturaFisBilgiAyarla for the receipt/invoice decision and GetEslestirmeOdemeKodu for each
 * payment row. Failures are reported through SonucMesajAyarla and ExceptionLogKaydiAyarla, and the
 * method returns false so the caller can stop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using VCLClasses;

namespace lanvoLix
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Runs when the form is first shown. It records the executable's folder, removes any
		/// result file left from before startup, may switch the number culture, sets the UI
		/// defaults and starts the sales timer.
		/// </summary>
		void MainFormShown(object sender, EventArgs e)
		{
			FExeDizini = Directory.GetParent(Application.ExecutablePath).ToString();
			try
			{
				if (File.Exists(prjDosyaYollari.dosyaEntegreSonucu)) File.Delete(prjDosyaYollari.dosyaEntegreSonucu);
				string ANumberDecimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
				string ANumberGroupSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator;
				string ACurrencyDecimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
				string ACurrencyGroupSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyGroupSeparator;
				// Only the decimal separator is tested. When it is ".", the application culture
				// becomes en-US with "," as decimal and "." as group separator for both numbers
				// and currency, so 1234.5 formats as "1.234,5" and culture-aware parsing reads
				// "12,50" as 12.5.
				if (ANumberDecimalSeparator == ".")
				{
					Application.CurrentCulture = new CultureInfo("en-US")
					{
						NumberFormat =
						{
							CurrencyDecimalSeparator = ",",
							CurrencyGroupSeparator   = ".",
							NumberDecimalSeparator   = ",",
							NumberGroupSeparator     = "."
						}
					};
				}
				FKontrol                = true;
				tabControlAna.TabPages[0].Select();
				comboKasiyerID.SelectedIndex = 0;
				comboCihazDrm.SelectedIndex = 0;
				radioZRaporu.Checked    = true;
				// Device mapping setup runs only when the connection flag is already set at this
				// point.
				if (FBaglantiDrm) CihazEslestirmeAyarla();
				// The interval is set before the timer is enabled. The direct call runs the first
				// tick at once instead of waiting a full interval.
				timerSatis.Interval     = FTimerInterval;
				timerSatis.Enabled      = true;
				TimerSatisTick(sender,e);
			}
			catch (Exception ex)
			{
                // A startup failure is reported in three ways: the status text, the exception log
                // (written only when enabled in settings) and the result message.
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla(MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
				SonucMesajAyarla(true,true,string.Format("HATA=Main Form Shown=Uygulama başlangiç işlemlerinde hata oluştu. {0}",ex.Message));
			}
		}

        /// <summary>
        /// Appends the message and stack trace to a per-day exception log, but only when
        /// FLogKayitERP is 1. AyarlarDosyasiYukle defaults it to 2, so logging stays off unless the
        /// settings file has LOGKAYIT_ERP set to 1.
        /// </summary>
        public void ExceptionLogKaydiAyarla(string MessageKodu, string EXMessage, string EXStackTrace)
        {
            if (FLogKayitERP == 1)
            {
                string AYedekKlasoru = ExceptionYedekKlasoruOlustur();
                // There is one file per timestamp value in a per-day folder. If the file already
                // exists, it is loaded first so new entries are appended rather than overwriting
                // it; a new file starts from an empty list.
                string ADosyaAdi = AYedekKlasoru + string.Format("\\{0}.txt", GetZamanDegeriDateTime(DateTime.Now));
                // MStrException is a shared list. Clearing it first keeps lines from an earlier
                // call, which may have used another file, out of this file.
                MStrException.Clear();
                if (File.Exists(ADosyaAdi))
                    MStrException.LoadFromFile(ADosyaAdi);
                // A blank message or stack trace adds no entry. If both are blank and the file is
                // new, the list stays empty and nothing is written.
                if (EXMessage.Trim() != "")
                    MStrException.Add(string.Format("{0} {1}: EXMessage: \r\n {2}", 
                        GetFormatliZamanDegeriDateTime(DateTime.Now),
                        MessageKodu,
                        EXMessage.Trim()));
                if (EXStackTrace.Trim() != "")
                    MStrException.Add(string.Format("{0} {1}: EXStackTrace: \r\n {2}",
                        GetFormatliZamanDegeriDateTime(DateTime.Now),
                        MessageKodu,
                        EXStackTrace.Trim()));
                if (MStrException.Text.Trim() != "")
                    MStrException.SaveToFile(ADosyaAdi);
            }
        }

		/// <summary>
		/// Resets settings fields to their defaults, then reads the settings file one line at a
		/// time as a key and a value. It then derives the settings folder, fills the status bar and
		/// builds the connection summary. It returns true only when the file exists and is read
		/// without an exception.
		/// </summary>
		public bool AyarlarDosyasiYukle()
		{
			try
			{
				FKontrol             = false;
				FexMessageSTR        = "";
				FErpFisSonuMesaji    = "";
                FCekmeceDrm          = 0;
                // The value 2 is the default kept for these flags when their key is missing from
                // the file.
                FLogKayitOKC         = 2;
                FLogKayitERP         = 2;
                FKKartBilgiSorgula   = 2;

				FAnaKlasor           = "";
				FAyarlarKlasoru      = "";

				StatusLabel0.Text    = "Kapalı";
			
				if (File.Exists(prjDosyaYollari.dosyaAyarlar))
				{
					TStringList sList  = new TStringList();
					sList.LoadFromFile(prjDosyaYollari.dosyaAyarlar);
					string AStr = "";
					for(int i =0; i < sList.Count; i++)
					{
						// NUL characters are stripped so that padded lines compare correctly
						// against the keys.
						AStr = sList[i].Trim(); AStr = AStr.Replace("\0", "");
						// If the line has no FAyracVirgul separator, Split returns the whole line,
						// FSatirKodu equals the line and the line is skipped. This guard keeps the
						// [1] index below from failing. Only the second field is used, so a line
						// with three fields keeps only its middle one as the value.
						FSatirKodu = AStr.Trim().Split(FAyracVirgul)[0];
						if (AStr != "" &&
							FSatirKodu != AStr)
						{
							FSatirKodu  = AStr.Trim().Split(FAyracVirgul)[0];
							FSatirVerisi = AStr.Trim().Split(FAyracVirgul)[1];
							// Unknown keys are ignored, and a repeated key overwrites the earlier
							// value. Numeric keys pass their own fallback to the conversion
							// helpers, for example 2 for BAGLANTI_TIPI and 115200 for BAUDRATE.
							// FISSONUFORMATI and FISSONUDUZENI with an empty value leave the
							// previous value unchanged.
							if (FSatirKodu == "ANAKLASOR")
								FAnaKlasor = FSatirVerisi;
							else if (FSatirKodu == "BAGLANTI_TIPI")
								FBaglantiTipi = StrToIntDef(FSatirVerisi, 2);
							else if (FSatirKodu == "IPNO")
								FIPNo = FSatirVerisi;
							else if (FSatirKodu == "PORTNO")
								FPortNo = StrToIntDef(FSatirVerisi, 41200); 
							else if (FSatirKodu == "BAUDRATE")
								FBaudRate = StrToIntDef(FSatirVerisi, 115200);
							else if (FSatirKodu == "COMPORT")
								FComPort = FSatirVerisi;
							else if (FSatirKodu == "CIHAZKODU")
								FCihazKodu = FSatirVerisi;
							else if (FSatirKodu == "FISLIMITI")
								FFisLimiti = StrToDecimalDef(FSatirVerisi, 1000);
							else if (FSatirKodu == "KASIYERID")
								FErpKasiyerID = StrToIntDef(FSatirVerisi, 0);
							else if (FSatirKodu == "KASIYERSIFRE")
								FErpKasiyerSifre = FSatirVerisi;
							else if (FSatirKodu == "FISSONUMESAJI")
								FErpFisSonuMesaji = FSatirVerisi.Trim();
							else if (FSatirKodu == "FISSONUFORMATI" &&
									 FSatirVerisi.Trim() != "")
								FErpFisSonuFormati = StrToIntDef(FSatirVerisi, 1);
							else if (FSatirKodu == "FISSONUDUZENI" &&
									 FSatirVerisi.Trim() != "")
								FErpFisSonuDuzeni = StrToIntDef(FSatirVerisi, 1);
                            else if (FSatirKodu == "CEKMECEACMA_SEKLI")
                                FCekmeceDrm = StrToIntDef(FSatirVerisi, 0);
                            else if (FSatirKodu == "LOGKAYIT_OKC")
                                FLogKayitOKC = StrToIntDef(FSatirVerisi, 2);
                            else if (FSatirKodu == "LOGKAYIT_ERP")
                                FLogKayitERP = StrToIntDef(FSatirVerisi, 2);
                            else if (FSatirKodu == "KARTLI_SATISDA_PINGAT")
                                FKartliSatisdaPingAt = StrToIntDef(FSatirVerisi, 2);
                            else if (FSatirKodu == "BILGI_SORGUSU_VAR")
                                FKKartBilgiSorgula = StrToIntDef(FSatirVerisi, 2);
                            else if (FSatirKodu == "YEMEK_CEKIKARTI_KULLAN")
                                FYemekCekiKartiKullan = StrToIntDef(FSatirVerisi, 2);
                            else if (FSatirKodu == "YEMEK_CEKIKARTI_BASLIK")
                                FYemekCekiKartiBaslik = FSatirVerisi;
                        }
					}
					// The settings folder is derived from ANAKLASOR. For example,
					// "C:\YeniNesilServis" becomes "C:\LanvoLix\LanvoLixData\".
					FAyarlarKlasoru = FAnaKlasor.Replace("YeniNesilServis","LanvoLix"); 
					FAyarlarKlasoru = FAyarlarKlasoru + "\\LanvoLixData\\";
					// An empty meal-card title falls back to "Yemek Kartı". The meal-card check in
					// FaturaMasterBilgileriAl relies on this title.
					if (FYemekCekiKartiBaslik.Trim() == "")
                        FYemekCekiKartiBaslik = "Yemek Kartı";
					// The receipt limit is passed through MaxDecimal with 1000 before
					// FaturaFisBilgiAyarla uses it as the invoice threshold.
					FFisLimiti = MaxDecimal(FFisLimiti, 1000);

					// The password is decoded only when one is present. Otherwise
					// FErpKasiyerSifreNormal keeps its earlier value.
					if (FErpKasiyerSifre.Trim() != "")
						FErpKasiyerSifreNormal = VeriSifreCoz(FErpKasiyerSifre);
					StatusLabel1.Text = string.Format("Kasiyer ID : {0}", "-1");	
					// Type 2 shows cable and COM port labels, and type 1 shows TCP/IP labels. Any
					// other value leaves both labels unchanged.
					if (FBaglantiTipi == 2)
					{
						StatusLabel2.Text = string.Format("Bağlantı : {0}","Kablo");
						StatusLabel3.Text = string.Format("ComPort : {0}:{1}",FComPort, FBaudRate);	
					}
					else if (FBaglantiTipi == 1)
					{
						StatusLabel2.Text = string.Format("Bağlantı : {0}", "TCP/IP");
						StatusLabel3.Text = string.Format("IP : {0}:{1}", FIPNo, FPortNo.ToString());	
					}
					// The summary starts in COM-port form and is replaced only for type 1. Every
					// other type, including unexpected values, yields "port:baud".
					FBaglantiTipiSTR = string.Format("{0}:{1}", FComPort, FBaudRate.ToString());
					if (FBaglantiTipi == 1) FBaglantiTipiSTR   = string.Format("{0}:{1}", FIPNo, FPortNo.ToString());
					return true; 
				}
				else
				{
					// With no settings file, the fields keep the defaults set at the top of the
					// method.
					SonucMesajAyarla(true,true,string.Format("HATA=Eksik Dosya=Ayarlar dosyası bulunamadı. {0}",
													prjDosyaYollari.dosyaAyarlar));
					return false;
				}
			}
			catch (Exception ex)
			{
				exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla(MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
				SonucMesajAyarla(true,true,string.Format("HATA=Dosya Okuma=Ayarlar dosyası okuma hatası. {0}",
													prjDosyaYollari.dosyaAyarlar));
				return false;
			}
		}

		/// <summary>
		/// Builds the per-day sales backup folder under Temp\TempSatis next to the executable and
		/// stores it in FSatisYedekKlasoru. FaturaMasterBilgileriAl reads that field right after
		/// calling this. CreateDirectory also creates any missing parent folders.
		/// </summary>
		public void SatisYedekKlasoruOlustur()
		{
			FSatisYedekKlasoru =  Directory.GetParent(Application.ExecutablePath).ToString() +
					                   string.Format("\\Temp\\TempSatis\\{0}",GetZamanDegeriDate(DateTime.Now));
			if (!Directory.Exists(FSatisYedekKlasoru))
				Directory.CreateDirectory(FSatisYedekKlasoru);
		}

		/// <summary>
		/// Same per-day pattern under Temp\TempIslem. The path is kept in FIslemYedekKlasoru and
		/// also returned.
		/// </summary>
		public string IslemYedekKlasoruOlustur()
		{
			FIslemYedekKlasoru =  Directory.GetParent(Application.ExecutablePath).ToString() +
					                   string.Format("\\Temp\\TempIslem\\{0}",GetZamanDegeriDate(DateTime.Now));
			if (FIslemYedekKlasoru != "" &&
				!Directory.Exists(FIslemYedekKlasoru))
				Directory.CreateDirectory(FIslemYedekKlasoru);
			return FIslemYedekKlasoru;
		}

		/// <summary>
		/// Per-day folder under Temp\TempException used by ExceptionLogKaydiAyarla. It is returned
		/// only and not kept in a field.
		/// </summary>
		public string ExceptionYedekKlasoruOlustur()
		{
			string AExceptionKlasoru = 
                Directory.GetParent(Application.ExecutablePath).ToString() +
					string.Format("\\Temp\\TempException\\{0}", GetZamanDegeriDate(DateTime.Now));
			if (!Directory.Exists(AExceptionKlasoru))
				Directory.CreateDirectory(AExceptionKlasoru);
			return AExceptionKlasoru;
		}

		/// <summary>
		/// Unlike the other folders, the OKC log folder has no per-day subfolder.
		/// </summary>
		public string OKCLogKlasoruOlustur()
		{
			FOKCLogKlasoru =  Directory.GetParent(Application.ExecutablePath).ToString() +
					                   "\\Temp\\TempOKCLog";
			if (!Directory.Exists(FOKCLogKlasoru))
				Directory.CreateDirectory(FOKCLogKlasoru);
			return FOKCLogKlasoru;
		}

		/// <summary>
		/// Deletes the command, sales and collection input files after an operation. Without the
		/// command file, the next IslemKoduDosyasiYukle returns false, so the same command is not
		/// run twice.
		/// </summary>
		void IslemSonrasiTemizlik()
		{
			//PARAMETRE DOSYALARINI SİL
			if (File.Exists(prjDosyaYollari.dosyaIslemKodu))
				File.Delete(prjDosyaYollari.dosyaIslemKodu);
			if (File.Exists(prjDosyaYollari.dosyaFatura))
				File.Delete(prjDosyaYollari.dosyaFatura);
            if (File.Exists(prjDosyaYollari.dosyaCariHr))
                File.Delete(prjDosyaYollari.dosyaCariHr);
		}

		/// <summary>
		/// Deletes the previous result file and returns every per-operation field to its start
		/// value. Most start at zero or empty. The exceptions are FSatisIslemTipi, FOKCBirimKodu
		/// and FOKCOdemeKodu at 1, and FErpKisimKodu at -1.
		/// </summary>
		void IslemOncesiTemizlik()
		{
			//PARAMETRE DOSYALARINI SİL
			if (File.Exists(prjDosyaYollari.dosyaEntegreSonucu))
				File.Delete(prjDosyaYollari.dosyaEntegreSonucu);
            FBelgeIptalEdildi = false;
			FUrunDongu                  = 0;
			FUrunSay                    = 0;
            FSatisIslemTipi             = 1;
			FIslemTipiMesaji            = "";
			FoldHataKodu    			= 0;
			FoldHataKoduSTR             = "";

			FHataKodu                   = 0;
			FHataKoduSTR                = "";

            FCihazDrmKodu               = 0;
			FCihazDrmKoduSTR            = "";

            FBelgeDrmKodu               = 0;
			FBelgeDrmKoduSTR            = "";

			FexMessageSTR               = "";
			FKisaMesaj                  = "";

            FErpToplamFIS               = 0;
			FErpToplamODENECEK          = 0;
			FErpToplamHAREKET           = 0;
			FErpKDVTutari               = 0;
			FErpCariId                  = 0;
			FErpCariAdi                 = "";
			FErpCariUnvani              = "";
			FErpTCVergiNo               = "";
			FErpBlBankaKodu             = 0;
			FErpPosTanimi               = "";
			FErpTaksitSayisi            = 0;
			FErpKisimKodu               = -1;
			FErpBelgeTipi               = 0;
			FTahsilatKodu               = 0;
			FErpFaturaKesilsin          = 0;
			FFaturaEvrakNo              = "";
			FIrsaliyeDurumu             = 0;
			FBelgeKopyaSayisi           = 0;
			FnewKasiyerID               = "";
			FnewKasiyerSifre            = "";
			FOKCPluKisimNo              = 0;
			FOKCBirimKodu               = 1;
			FOKCUrunAdi					= "";
			FOKCBarkodu					= "";
			FOKCBLStokKodu				= 0; 
			FOKCUrunBirimi				= "";
            FOKCBirimFiyat              = 0;
			FOKCMiktari					= 0;
			FOKCUrunTutari				= 0;
			FOKCIndTutari               = 0;
			FOKCOdenecekTutar           = 0;
			FOKCAraToplamFis            = 0;
			FOKCAraToplamOdeme          = 0;
			FRaporKodu                  = 0;
			FRaporKoduSTR               = "";

            FOKCOdemeKodu               = 1;
			FOKCOdemeKoduSTR            = "";
            hariciSonucTipi          = 0;
            hariciOdemeKoduDiger     = 0;
            hariciOdemeNakit         = 0;
            hariciOdemeKKarti        = 0;
            hariciOdemeDiger         = 0;
		}

		/// <summary>
		/// Reads the first line of the command file as the operation code. A missing file returns
		/// false with no message, while an empty file or empty first line reports an error.
		/// </summary>
		public bool IslemKoduDosyasiYukle()
		{
			try
			{
				FexMessageSTR  = "";
				FIslemKodu     = "";

				if (File.Exists(prjDosyaYollari.dosyaIslemKodu))
				{
					TStringList sList  = new TStringList();
					sList.LoadFromFile(prjDosyaYollari.dosyaIslemKodu);
					if (sList.Count > 0) FIslemKodu = sList[0].Trim();
					if (FIslemKodu == "")
					{
						SonucMesajAyarla(true,true,"HATA=İşlem Kodu=İşlem kodu belirtilmemiş");
						return false;
					}
					return true;
				}
				else return false;
			}
			catch (Exception ex)
			{
				exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla(MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
				FIslemKodu = "";
				SonucMesajAyarla(true,true,string.Format("HATA=Dosya Okuma=İşlem kodu dosyası okuma hatası. {0}",
													prjDosyaYollari.dosyaIslemKodu));
				return false;
			}
		}

		/// <summary>
		/// Checks that the input files each operation needs exist. SATISGONDER needs the sales and
		/// mapping files, AVANSYEMEK the mapping file, and CARITAHSILAT and FATURATAHSILAT the
		/// collection file. Any other code passes. The checks run in order, so a SATISGONDER call
		/// missing both files reports the sales file.
		/// </summary>
		public bool IslemOncesiKontroller()
		{
			try
			{
				FexMessageSTR  = "";
				if (FIslemKodu == "SATISGONDER" &&
					!File.Exists(prjDosyaYollari.dosyaFatura))
				{
					SonucMesajAyarla(true, true, string.Format("HATA=EKSIKDOSYA=Satış dosyası bulunamadı. {0}",
						prjDosyaYollari.dosyaFatura));
					return false;
				}
				if ((FIslemKodu == "SATISGONDER" || FIslemKodu == "AVANSYEMEK") &&
					!File.Exists(prjDosyaYollari.dosyaEslestirmeler))
				{
					SonucMesajAyarla(true, true, string.Format("HATA=EKSIKDOSYA=Eşleştirme dosyası bulunamadı. {0}",
						prjDosyaYollari.dosyaEslestirmeler));
					return false;
				}
				if ((FIslemKodu == "CARITAHSILAT" || FIslemKodu == "FATURATAHSILAT") &&
					!File.Exists(prjDosyaYollari.dosyaCariHr))
				{
					SonucMesajAyarla(true, true, string.Format("HATA=EKSIKDOSYA=Tahsilat dosyası bulunamadı. {0}",
						prjDosyaYollari.dosyaCariHr));
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla(MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
				SonucMesajAyarla(true,true,string.Format("HATA=GENEL=İşlem öncesi kontroller yapılırken bir hata oluştu. {0}",ex.Message));
				return false;
			}
		}

		/// <summary>
		/// Maps a document type to its display label. Type 1 and unknown values get the default
		/// receipt label. A non-zero FTahsilatKodu of 1 or 2 overrides any type, so type 3 with
		/// FTahsilatKodu 2 gives "Fatura tahsilat işlemi".
		/// </summary>
		public string GetBelgeTipiAdi(int ABelgeTipi)
		{
            string AResult = "Fiş işlemi";
			try
			{
				switch(ABelgeTipi)
				{
					case 0 : AResult = "Fiş işlemi"; break;
                    case 2 : AResult = "Fatura işlemi"; break;
                    case 3 : AResult = "E-Fatura işlemi"; break;
                    case 4 : AResult = "E-Arşiv işlemi"; break;
                    case 5 : AResult = "Yemek Kartı işlemi"; break;
                    default: AResult = "Fiş işlemi"; break;
				}
				if (FTahsilatKodu == 1) 
                    AResult = "Cari tahsilat işlemi";
                else if (FTahsilatKodu == 2)
                    AResult = "Fatura tahsilat işlemi";
				return AResult; 
			}
			catch { return "Fiş işlemi"; }
		}

        /// <summary>
        /// Decides between a receipt and an invoice. It chooses an invoice when the total reaches a
        /// positive limit or the ERP asked for one. With a limit of 1000, a total of 1500 gives an
        /// invoice, while a total of 999 with the flag at 0 stays a receipt and returns true
        /// without showing a dialog.
        /// </summary>
        public bool FaturaFisBilgiAyarla(int AFaturaDrm)
        {
            try
            {
                FErpBelgeTipi = 0;// Fiş Kes
                if ((FErpToplamFIS >= FFisLimiti && FFisLimiti > 0) || 
                    FErpFaturaKesilsin == 1)
                {
                    FErpBelgeTipi = 2;// Paketlenmiş Fatura
                    // The e-invoice state shifts the type: 0 keeps 2, 1 gives 3 and 2 gives 4.
                    if (AFaturaDrm > 0) FErpBelgeTipi = AFaturaDrm + 2;
                    FErpFaturaKesilsin = 1;
                    // Only an empty number is replaced, with the fixed string shown, so the dialog
                    // opens with a value. A non-empty number is passed on whatever its length.
                    if (FErpTCVergiNo == "" ||
                       (FErpTCVergiNo.Length < 10 || FErpTCVergiNo.Length > 12))
                    {
                        if (FErpTCVergiNo == "")
                            FErpTCVergiNo = "11111111111"; 
                    }
                    //VERGİ NO, FATURA NO BİLGİLERİNİ ÇEK
                    using (FaturaBilgileri AFatBilgi = new FaturaBilgileri())
                    {
                        AFatBilgi.edtTCVergiNo.Text = FErpTCVergiNo;
                        // The combo index is the type minus 2, so types 2, 3 and 4 select items 0,
                        // 1 and 2. The item order in the dialog must follow this.
                        AFatBilgi.comboFaturaTipi.SelectedIndex = FErpBelgeTipi - 2;
                        AFatBilgi.checkIrsaliyeDrm.Checked = false;
                        AFatBilgi.edtFaturaNo.Text = "FSD";    //E-FATURA VB NUMARALAR OTOMATİK ÜRETİYOR
                        // The dialog's answer is read from edtSonuc. Any text other than "TAMAM"
                        // returns false, and FaturaMasterBilgileriAl passes that on to stop the
                        // sale.
                        AFatBilgi.ShowDialog();
                        if (AFatBilgi.edtSonuc.Text == "TAMAM")
                        {
                            //FATURA TİPİ TESPİT ET, BELGE TİPİ UYGULA
                            string AComboStr = AFatBilgi.comboFaturaTipi.Text.Trim();
                            // The user's choice is turned back into a type as item index plus 2,
                            // the reverse of the mapping used to open the dialog.
                            if (AComboStr != "")
                                FErpBelgeTipi = AFatBilgi.comboFaturaTipi.Items.IndexOf(AComboStr) + 2;
                            // vergi nosu / fatura no 
                            FErpTCVergiNo = AFatBilgi.edtTCVergiNo.Text;
                            FFaturaEvrakNo = AFatBilgi.edtFaturaNo.Text;
                            FIrsaliyeDurumu = AFatBilgi.checkIrsaliyeDrm.Checked ? 1 : 0;
                        }
                        else return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, a failure here is logged but sets no result message.
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla(MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
                return false;
            }
        }

		/// <summary>
		/// Loads the sales XML, resets the master fields and saves a timestamped copy in the day's
		/// backup folder before parsing. It reads the totals and customer data from each
		/// /WFT/FATURA node and decides the document type. When meal cards are enabled, it also
		/// maps each closed-invoice payment row to a register payment code.
		/// </summary>
		public bool FaturaMasterBilgileriAl()
		{
			try
			{
				if (File.Exists(prjDosyaYollari.dosyaFatura))
				{
					FexMessageSTR			   = "";
					FErpToplamFIS			   = 0;
					FErpToplamODENECEK		   = 0;
					FErpKDVTutari			   = 0;
					FErpCariId				   = 0;
					FErpCariAdi				   = "";
					FErpCariUnvani			   = "";
					FErpTCVergiNo			   = "";
					FErpBelgeTipi			   = 0;// Fiş Kes
					FErpFaturaKesilsin         = 0;
					FFaturaEvrakNo			   = "";
					FIrsaliyeDurumu		       = 0;// irsaliye Kes
					FBelgeKopyaSayisi          = 0;// (Firmadaki kullanıma göre 0-4);
					// With no resolver, loading does not fetch external resources that the
					// document refers to.
					XMLERPFatura.XmlResolver   = null;
					XMLERPFatura.Load(prjDosyaYollari.dosyaFatura);
					XmlNodeList XMLROOTList    = XMLERPFatura.SelectNodes("/WFT/FATURA");
					// The backup is written before any field is checked, so the input is kept even
					// when a later step fails.
					SatisYedekKlasoruOlustur();
					XMLERPFatura.Save(FSatisYedekKlasoru + 
					             string.Format("\\{0}.xml",GetZamanDegeriDateTime(DateTime.Now)));
                    int AEFaturaDrm            = 0;
                    int AKapaliFaturaHareketSay = 0;
                    bool AYemekKartiOdemesi    = false;
					// Every FATURA node overwrites the same fields, and a missing element keeps
					// the value reset above or set by an earlier node. FaturaFisBilgiAyarla runs
					// once per node, so several nodes can open the dialog several times.
					foreach(XmlNode  XMLROOT in XMLROOTList)
					{
						if (XMLROOT["NOEND_YZK_TOPLAM_FIS"] != null)
							FErpToplamFIS   = StrToDecimalDef(XMLROOT["NOEND_YZK_TOPLAM_FIS"].InnerText.Trim(), 0);
						if (XMLROOT["NOEND_YZK_TOPLAM_ODENECEK"] != null)
							FErpToplamODENECEK  = StrToDecimalDef(XMLROOT["NOEND_YZK_TOPLAM_ODENECEK"].InnerText.Trim(), 0);
						if (XMLROOT["NOEND_YZK_TOPLAM_IND"] != null)
							FErpKDVTutari           = StrToDecimalDef(XMLROOT["NOEND_YZK_TOPLAM_IND"].InnerText.Trim(), 0);
						if (XMLROOT["BLCRKODU"] != null)
							FErpCariId              = StrToIntDef(XMLROOT["BLCRKODU"].InnerText.Trim(), 0);
						if (XMLROOT["ADI_SOYADI"] != null)
							FErpCariAdi             = XMLROOT["ADI_SOYADI"].InnerText.Trim();
						if (XMLROOT["TICARI_UNVANI"] != null)
							FErpCariUnvani          = XMLROOT["TICARI_UNVANI"].InnerText.Trim();
						if (XMLROOT["VERGI_NO"] != null)
							FErpTCVergiNo           = XMLROOT["VERGI_NO"].InnerText.Trim();
						if (XMLROOT["NOEND_YZK_FATURAKESILSIN"] != null)
							FErpFaturaKesilsin      = StrToIntDef(XMLROOT["NOEND_YZK_FATURAKESILSIN"].InnerText.Trim(), 0);
                        if (XMLROOT["NOEND_YZK_EFATURA_DRM"] != null)
                            AEFaturaDrm             = StrToIntDef(XMLROOT["NOEND_YZK_EFATURA_DRM"].InnerText.Trim(), 0);
						// A missing, zero or negative total stops the load here, before any
						// invoice dialog is shown.
						if (FErpToplamFIS <= 0)
						{
							SonucMesajAyarla(true,true,"HATA=Satış Bilgileri=Satış genel bilgileri alınamadı.");
							return false;
						}
                        if (!FaturaFisBilgiAyarla(AEFaturaDrm))
                            return false;
					}
                    // Payment mapping runs only when FYemekCekiKartiKullan is 1, and its default
                    // is 2. When it is skipped, the row count stays 0 and type 5 is never set.
                    if (FYemekCekiKartiKullan == 1)
                    {
                        if (FYemekCekiKartiBaslik.Trim() == "")
                        {
                            SonucMesajAyarla(true, true, "HATA=Satış Bilgileri=Yemek Çeki/Kartı başlık bilgisi alanı boş geçilemez.");
                            return false;
                        }
                        // Declared outside the loop, so a row without ISLEM_TURU reuses the
                        // previous row's operation code.
                        int AErpIslemKodu = 0;
                        XmlNodeList XMLODEMEList = XMLERPFatura.SelectNodes("/WFT/KAPALIFATURA/HAREKET");
                        foreach (XmlNode XMLODEME in XMLODEMEList)
                        {
                            // Per-row values are cleared so a missing element does not carry a
                            // value over from the previous row.
                            FErpBlBankaKodu = 0;
                            FErpPosTanimi = "";
                            FOKCOdemeKodu = 0;          //OKC_ODEMETIPLERI 0-20
                            FOKCOdenecekTutar = 0;
                            if (XMLODEME["ISLEM_TURU"] != null)
                                AErpIslemKodu = StrToIntDef(XMLODEME["ISLEM_TURU"].InnerText.Trim(), 0);
                            if (XMLODEME["BLBNHSKODU"] != null)
                                FErpBlBankaKodu = StrToInt64Def(XMLODEME["BLBNHSKODU"].InnerText.Trim(), 0);
                            if (XMLODEME["POS_DETAY"] != null)
                                FErpPosTanimi = XMLODEME["POS_DETAY"].InnerText.Trim();
                            if (XMLODEME["KPB_ATUT"] != null)
                                FOKCOdenecekTutar = StrToDecimalDef(XMLODEME["KPB_ATUT"].InnerText.Trim(), 0);
                            // Code 1 is the default and is kept for advance rows (type 3), which
                            // skip the mapping.
                            FOKCOdemeKodu = 1;
                            if (AErpIslemKodu == 3) //Hesap->Avans
                            {
                                //AVANS ODEMESI, NORMAL FIS GIBI DEVAM EDİLECEK
                            }
                            else
                            {
                                // Card rows drop the POS name before matching.
                                // GetEslestirmeOdemeKodu may also clear the bank code for "ODEME"
                                // mapping rows.
                                if (AErpIslemKodu == 4) //Kredi Kartı/POS
                                    FErpPosTanimi = "";
                                // A type 6 payment with neither a bank code nor a POS name goes
                                // straight to register code 2 without a mapping lookup. A row that
                                // maps to no payment stops the load with the mapping's error.
                                if (AErpIslemKodu == 6 && //Diğer odeme turleri
                                    FErpBlBankaKodu == 0 &&
                                    FErpPosTanimi == "")
                                    FOKCOdemeKodu = 2;
                                else if (!GetEslestirmeOdemeKodu(AErpIslemKodu, FErpBlBankaKodu, FErpPosTanimi))
                                    return false;
                            }
                            AKapaliFaturaHareketSay++;
                            // Register payment code 5 marks a meal-card payment.
                            if (!AYemekKartiOdemesi && FOKCOdemeKodu == 5)
                                AYemekKartiOdemesi = true;
                        }
                    } 
					// Only a single meal-card row changes the type. One row mapped to 5 gives type
					// 5, while two rows mapped to 5 and 1 keep the type chosen earlier.
					if (AYemekKartiOdemesi &&
						AKapaliFaturaHareketSay == 1)
						FErpBelgeTipi = 5;// Yemek Kartı
					return true;
				}
				else
				{
					SonucMesajAyarla(true,true,string.Format("HATA=EKSIKDOSYA=Satis dosyası bulunamadı. {0}",
										prjDosyaYollari.dosyaFatura));
					return false;
				}
			}
			catch (Exception ex)
			{
				exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla(MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
				SonucMesajAyarla(true,true,string.Format("HATA=DOSYAOKUMA=Satis dosyası okuma hatası. {0}",
															prjDosyaYollari.dosyaFatura));
				return false;
			}
		}

		/// <summary>
		/// Scans the mapping file for "01" rows, where field 2 is the ERP department and field 3 is
		/// the register section. The first match is returned, so a row like "01,x,7,3" gives 3 for
		/// department 7. The result is -1 when nothing matches and 0 on an exception, including a
		/// matching row with too few fields.
		/// </summary>
		public int GetEslestirmeKisimNo(int AERPDepartNo)
		{
			try
			{
				FexMessageSTR     = "";
				int AResult       = -1;
				int ATmpDepartNo  = 0;
				string AStrTmp    = "";
				// Departments from -1 upward are searched. A lower value falls to the else branch
				// and reports the mapping-file message even when the file exists.
				if (File.Exists(prjDosyaYollari.dosyaEslestirmeler) && AERPDepartNo > -2)
				{
					TStringList sList  = new TStringList();
					sList.LoadFromFile(prjDosyaYollari.dosyaEslestirmeler);
					for(int i =0; i < sList.Count; i++)
					{
						AStrTmp = sList[i].Trim(); AStrTmp = AStrTmp.Replace("\0", "");
						if (AStrTmp != "")
						{
							FSatirKodu = AStrTmp.Trim().Split(FAyracVirgul)[0];
							if (FSatirKodu == "01")
							{
								ATmpDepartNo         = StrToIntDef(AStrTmp.Trim().Split(FAyracVirgul)[2], 0); 
								if (ATmpDepartNo == AERPDepartNo)
								{
									AResult    = StrToIntDef(AStrTmp.Trim().Split(FAyracVirgul)[3], 0);
									return AResult;
								}
							}
						}
					}
				}
				else SonucMesajAyarla(true,true,"HATA=EKSIKDOSYA=Eşleştirme dosyası bulunamadı." +
					                       prjDosyaYollari.dosyaEslestirmeler);
				return AResult;
			}
			catch (Exception ex)
			{
				exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla(MethodBase.GetCurrentMethod().Name,ex.Message,ex.StackTrace);
				SonucMesajAyarla(true,true,string.Format("HATA=SATIS=Eşleştirme dosya okuma hatası. {0}",ex.Message));
				return 0;
			}
		}

		/// <summary>
		/// Finds the register payment code for an ERP payment in the mapping file's "07" rows.
		/// Field 2 is the ERP operation code, 3 the register payment code, 4 the bank code, 6 the
		/// POS name and 7 the installment count. The first row matching all three keys sets
		/// FOKCOdemeKodu and FErpTaksitSayisi. The -1 start value signals that no row matched.
		/// </summary>
		public bool GetEslestirmeOdemeKodu(int AErpIslemKodu, long AErpBlBankaKodu, string APosTanimi)
		{
			try
			{
				FexMessageSTR     = "";
				string ASTR       = "";
				int ATmpIslemKodu = -1;
                long ATmpBankaKodu = 0;
                string ATmpPosAdi = "";
                // These local keys may be cleared inside the loop. Once cleared by an "ODEME" row,
                // they stay cleared for every later row.
                long ABlBankaKodu = AErpBlBankaKodu;
                string APosInfo = APosTanimi;
                string AESDrm = "";
				FOKCOdemeKodu      = -1;
                FErpTaksitSayisi = 0;
				if (File.Exists(prjDosyaYollari.dosyaEslestirmeler))
				{
					TStringList sList  = new TStringList();
					sList.LoadFromFile(prjDosyaYollari.dosyaEslestirmeler);
					for(int i =0; i < sList.Count; i++)
					{
						ASTR = sList[i]; ASTR = ASTR.Replace("\0", "");
						if (ASTR != "")
						{
							FSatirKodu = ASTR.Trim().Split(FAyracVirgul)[0];
							if (FSatirKodu == "07")
							{
                                AESDrm               = ASTR.Trim().Split(FAyracVirgul)[1];
								ATmpIslemKodu        = StrToIntDef(ASTR.Trim().Split(FAyracVirgul)[2], 0);
                                ATmpBankaKodu        = StrToInt64Def(ASTR.Trim().Split(FAyracVirgul)[4], 0);
                                ATmpPosAdi           = ASTR.Trim().Split(FAyracVirgul)[6];
								// For card payments, an "ODEME" row matches on the operation code
								// alone. Type 4 with bank 12 is compared as bank 0 with an empty
								// POS name.
								if (AESDrm == "ODEME" && AErpIslemKodu == 4)
								{
									ABlBankaKodu = 0;
									APosInfo = "";
								}
								if (ATmpIslemKodu == AErpIslemKodu &&
									ATmpBankaKodu == ABlBankaKodu &&
								    ATmpPosAdi == APosInfo.Trim())
								{
									FOKCOdemeKodu      = StrToIntDef(ASTR.Trim().Split(FAyracVirgul)[3], 0);
                                    FErpTaksitSayisi = StrToIntDef(ASTR.Trim().Split(FAyracVirgul)[7], 0);
									break;
								}
							}
						}
					}
					if (FOKCOdemeKodu == -1)
					{
						SonucMesajAyarla(true,true,"HATA=ODEMEKODU=Cihaz Ödeme kodu geçersiz. Ödeme eşleştirmesi yapılamadı.");
						return false;
					}
					return true;
				}
                else SonucMesajAyarla(true, true, "HATA=ODEMEKODU=Eşleştirmeler dosyası bulunamadı." +
											   prjDosyaYollari.dosyaEslestirmeler);
				return false;
			}
			catch (Exception ex)
			{
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla(MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
				SonucMesajAyarla(true,true,"HATA=ODEMEKODU=Eşleştirmeler dosyası okuma hatası. " + ex.Message);
				return false;
			}
		}

        /// <summary>
        /// Shows the device payment form for the given total and copies its results into the
        /// hariciOdeme fields only when it closes with OK. On any other close, hariciSonucTipi
        /// stays 0 and the amount fields keep their earlier values. Result type 3 is reported as a
        /// cancelled receipt.
        /// </summary>
        public void CihazOdemeIslemleriFormu(decimal AOdemeToplami)
        {
            hariciSonucTipi = 0;
            FCihazOdemesi AFCihazOdemesi = new FCihazOdemesi();
            AFCihazOdemesi.OdemeIlkIslemleri(AOdemeToplami);
            UygulamaGizleGoster(1);
            if (AFCihazOdemesi.ShowDialog(this) == DialogResult.OK)
            {
                hariciSonucTipi = AFCihazOdemesi.SonucTipi;
                hariciOdemeNakit = AFCihazOdemesi.OdemeNakit;
                hariciOdemeKKarti = AFCihazOdemesi.OdemeKKarti;
                hariciOdemeDiger = AFCihazOdemesi.OdemeDiger;
                hariciOdemeKoduDiger = AFCihazOdemesi.OdemeKoduDiger;
                if (hariciSonucTipi == 3)
                    SonucMesajAyarla(true, true, "HATA=ODEME=Fiş kullanıcı tarafından iptal edildi.");
            }
            AFCihazOdemesi.Dispose();
		}
    }
}
