/*
 * Builds one command for the connected device from the form's fields and sends it, then turns the
 * device's reply code into a Turkish status text. It also opens the serial or TCP link, runs the
 * paper-change retry loop, and handles hiding, showing and closing the window. Most methods share
 * the form-level TranPrms object and the F* fields. The busy flags FGenelIslemVar and
 * FSatisIslemVar decide whether UygulamaKapat may end the process. A command path runs:
 * OKCSendCmd2ECRCalistirNormal fills reqMem, EI.SendCmd2ECR fills rspMem,
 * HataKoduCihazDurumuBilgiAyarla records the code, and OKCBilgiPars reads the reply.
 */
using System;
using System.Drawing;
using System.Threading.Tasks; //task icin
using System.Reflection;
using System.Diagnostics;

namespace lanvoLix
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fills reqMem for the given ReqTag, sends it with EI.SendCmd2ECR on this thread and
		/// passes the reply to HataKoduCihazDurumuBilgiAyarla and OKCBilgiPars. It returns true
		/// whenever no exception is thrown, even if the device answered with an error code; that
		/// code ends up in FHataKodu. Both exit paths set FIslemMsjBitir true, clear FGenelIslemVar
		/// and put FCihazModu back to "02".
		/// </summary>
		public bool OKCSendCmd2ECRCalistirNormal(TranParams TranPrms)
		{
			try
			{
				// IslemBeklemeMesaji is started further down while this flag is false, and both
				// exit paths set it back to true.
				FIslemMsjBitir = false;
				// The batch keeps the members its caller filled (the items of
				// XMLSatisHareketIslemleri). Every other command starts from empty members, so no
				// field from an earlier command leaks into this one.
				if (TranPrms.ReqTag != PCPOSOKC.Tags.tag_57_ECRMultipleSaleReq)
				{
					//Butun Bilgileri Sifirla
					TranPrms.reqMem = new PCPOSOKC.Members();
					TranPrms.rspMem = new PCPOSOKC.Members();
					
					// Replies go to the device-info box while FCihazBilgileriniAl is set and to
					// the log otherwise; the batch keeps whatever box its caller chose.
					if (FCihazBilgileriniAl == true)
						TranPrms.rtbTranResult = textboxCihazBilgileri;
					else
						TranPrms.rtbTranResult = textboxLog;
				}
				
				if (TranPrms.ReqTag == PCPOSOKC.Tags.tag_21_ECRPriceChangeReq)
				{
					// The response tables are allocated here, with 8 VAT group entries and 3
					// payment summary entries, before the send fills them.
					TranPrms.rspMem.VATGrpTotal = new PCPOSOKC.VATGroupTotalTable[8];
					TranPrms.rspMem.PaymentSummary = new PCPOSOKC.PaymentSummaryTable[3];
				}
				
				if (TranPrms.ReqTag == PCPOSOKC.Tags.tag_43_ECRCashierLockLogonReq)
				{
					// An empty FCihazModu falls back to "02". Both exit paths reset it to "02", so
					// a mode chosen for one lock logon is used by that logon only.
					if (FCihazModu != "")
						TranPrms.reqMem.EcrMode = FCihazModu;
					else
						TranPrms.reqMem.EcrMode = "02"; //Ara Satıs islemi
				}
				
				if (TranPrms.ReqTag == PCPOSOKC.Tags.tag_15_ECRStartDocumentReq)
				{
					// Collection codes 1 and 2 build the document from the Ftahsil* fields; any
					// other code builds an ERP document from the FErp* fields.
					if ((FTahsilatKodu == 1) || (FTahsilatKodu == 2))
					{
						//tahsilat tipi e-arsiv veya pos3000 e-arsiv ise
						TranPrms.reqMem.Irsaliye = "0";
						if (FTahsilatKodu == 1)
						{
							//eArsiv
							TranPrms.reqMem.DocumentType = "0F";
							// Only code 1 sends a transaction time, taken from the same document
							// date as TranDate.
							TranPrms.reqMem.TranTime = DateTimeTimeString(FtahsilBelgeTarihi);
						}
						else if (FTahsilatKodu == 2)
						{
							//Pos3000 eArsiv
							TranPrms.reqMem.DocumentType = "08";
							TranPrms.reqMem.SubscriberNo = FtahsilAboneNo;
							// The OKCTutarAyarla result is written as text and left-padded with
							// zeros to 12 characters, so 1250 becomes "000000001250". PadLeft
							// never shortens longer text.
							TranPrms.reqMem.Commision = OKCTutarAyarla(FtahsilKomisyonTutari,100).ToString().PadLeft(12,'0');
						}
						TranPrms.reqMem.Title = FtahsilKurumCariAdi;
						TranPrms.reqMem.Amount = OKCTutarAyarla(FtahsilTutari,100).ToString().PadLeft(12,'0');
						TranPrms.reqMem.TranDate = DateTimeDateString(FtahsilBelgeTarihi);
						TranPrms.reqMem.BillSerialNo = FtahsilBelgeNo;
						// The length alone picks the field: 11 characters go to Tckn, 10 go to
						// Vkn, and any other length sets neither.
						if (FtahsilTCVergiNo.Length == 11)
							TranPrms.reqMem.Tckn = FtahsilTCVergiNo;
						if (FtahsilTCVergiNo.Length == 10)
							TranPrms.reqMem.Vkn = FtahsilTCVergiNo;
					}
					else
					{
						// The document type is padded to two digits, so 5 is sent as "05". Types
						// 2, 3 and 4 also set Irsaliye to "0", and type 5 adds the meal-voucher
						// title.
						TranPrms.reqMem.DocumentType = FErpBelgeTipi.ToString().PadLeft(2,'0');
						if (FErpTCVergiNo.Length == 11)
							TranPrms.reqMem.Tckn = FErpTCVergiNo;
						if (FErpTCVergiNo.Length == 10)
							TranPrms.reqMem.Vkn = FErpTCVergiNo;
						if ((FErpBelgeTipi == 2) || (FErpBelgeTipi == 3) || (FErpBelgeTipi == 4))
							TranPrms.reqMem.Irsaliye = "0";
						if (FErpBelgeTipi == 5)
							TranPrms.reqMem.Title = FYemekCekiKartiBaslik;
						TranPrms.reqMem.BillSerialNo = FFaturaEvrakNo;
					}
				}
				
				if ((TranPrms.ReqTag == PCPOSOKC.Tags.tag_41_ECRCashierLogonReq)
				    || (TranPrms.ReqTag == PCPOSOKC.Tags.tag_43_ECRCashierLockLogonReq))
				{
					// A non-empty FnewKasiyerSifre means one-time credentials, which win over the
					// ERP cashier. Both new fields are cleared after either branch, so the next
					// logon falls back to the ERP cashier. ERP cashier 3 is sent as "03".
					if (FnewKasiyerSifre != "")
					{
						TranPrms.reqMem.CashierId = FnewKasiyerID;
						TranPrms.reqMem.CashierPwd = FnewKasiyerSifre;
					}
					else
					{
						TranPrms.reqMem.CashierId = FErpKasiyerID.ToString().PadLeft(2,'0');
						TranPrms.reqMem.CashierPwd = FErpKasiyerSifreNormal;
					}
					FnewKasiyerID = "";
					FnewKasiyerSifre = "";
				}
				
				if (TranPrms.ReqTag == PCPOSOKC.Tags.tag_19_ECRReceiptLineReq)
				{
					// The process type is "A" followed by FSatisIslemTipi, so 1 gives "A1". Type 1
					// sends the full item, type 3 only the discount amount, and any other type
					// only the process, department and collection fields.
					TranPrms.reqMem.ProcessType = "A" + FSatisIslemTipi.ToString();
					TranPrms.reqMem.DepartmentId = FOKCPluKisimNo.ToString().PadLeft(2,'0');
					TranPrms.reqMem.CollectionId = "00";
					if (FSatisIslemTipi == 1)
					{
						TranPrms.reqMem.UnitCode = FOKCBirimKodu.ToString();
						// The item fields are padded as they stand, without OKCTutarAyarla: amount
						// to 12 digits, quantity to 8 and barcode to 13. A barcode "123" becomes
						// "0000000000123".
						TranPrms.reqMem.Amount = FOKCUrunTutari.ToString().PadLeft(12,'0');
						TranPrms.reqMem.Quantity = FOKCMiktari.ToString().PadLeft(8,'0');
						TranPrms.reqMem.Barcode = FOKCBarkodu.PadLeft(13,'0');
						TranPrms.reqMem.ItemName = FOKCUrunAdi;
					}
					else if (FSatisIslemTipi == 3)
						TranPrms.reqMem.Amount = FOKCIndTutari.ToString().PadLeft(12,'0');
				}
				
				if (TranPrms.ReqTag == PCPOSOKC.Tags.tag_23_ECRPaymentLineReq)
				{
					// An empty FOdemeIslemTipi is a normal payment line. ProcessType is "02" only
					// when there is more than one installment and is left null otherwise.
					if (FOdemeIslemTipi == "")
					{
						TranPrms.reqMem.PaymentType = FOKCOdemeKodu.ToString().PadLeft(2,'0');
						
						if (FErpTaksitSayisi > 1)
							TranPrms.reqMem.ProcessType = "02";
						else
							TranPrms.reqMem.ProcessType = null;
						
						TranPrms.reqMem.CurrIndex = "00";
						
						// FOKCOdemeFarki is added to the amount due and then zeroed, so the
						// difference goes into one payment line only.
						TranPrms.reqMem.Amount = OKCTutarAyarla(FOKCOdenecekTutar + FOKCOdemeFarki,100).ToString().PadLeft(12,'0');
						
						if (FErpTaksitSayisi > 1)
							TranPrms.reqMem.InstallmentCnt = FErpTaksitSayisi.ToString().PadLeft(2,'0');
						
						//indirim-odeme durumlarında odemeden düşmesi için
						FOKCOdemeFarki = 0.00m;
					}
					else if ((FOdemeIslemTipi == "30") || (FOdemeIslemTipi == "50"))
					{
						// Process types "30" and "50" send a zero-amount card payment ("02") with
						// the acquirer id. Only "30" adds batch and STAN numbers, padded to 6
						// digits. Any other non-empty value leaves the payment members empty.
						TranPrms.reqMem.PaymentType = "02";
						TranPrms.reqMem.ProcessType = FOdemeIslemTipi;
						
						TranPrms.reqMem.Amount = OKCTutarAyarla(0.00m,100).ToString().PadLeft(12,'0');
						if (FOdemeIslemTipi == "30")
						{
							TranPrms.reqMem.BatchNum = FBatchNo.PadLeft(6,'0');
							TranPrms.reqMem.StanNum = FStanNo.PadLeft(6,'0');
						}
						TranPrms.reqMem.AcquirerId = FAcquirerID.PadLeft(4,'0');
					}
				}
				
				if ((TranPrms.ReqTag == PCPOSOKC.Tags.tag_17_ECREndDocumentReq) && (FErpFisSonuMesaji.Length > 0))
				{
					// FreeText is the format and layout as two digits each, then the message
					// length as two lowercase hex digits, then the message's ISO-8859-9 bytes as
					// hex. Format 1, layout 2 and an 11-character message give "0102" + "0b" + the
					// hex bytes. The encoding is single-byte, so the character count equals the
					// byte count.
					TranPrms.reqMem.FreeText = FErpFisSonuFormati.ToString().PadLeft(2,'0') + FErpFisSonuDuzeni.ToString().PadLeft(2,'0') + String.Format ("{0:x2}", FErpFisSonuMesaji.Length); // Length Bytes hex [1..40]
					byte[] bufFisSonuMesaji = PCPOSOKC.Utils.GetByteArrayISO_8859_9(FErpFisSonuMesaji);
					TranPrms.reqMem.FreeText = TranPrms.reqMem.FreeText + PCPOSOKC.Utils.ByteArrayToHexString(bufFisSonuMesaji,bufFisSonuMesaji.Length);
				}
				
				if ((TranPrms.ReqTag == PCPOSOKC.Tags.tag_29_ECRBelgeMesajiReq) && (FBelgeSatirMesaji.Length > 0))
				{
					// Same layout as the end-of-receipt text and the same format and layout
					// fields, plus paper station "1"; only the message comes from
					// FBelgeSatirMesaji.
					TranPrms.reqMem.FreeText = FErpFisSonuFormati.ToString().PadLeft(2,'0') + FErpFisSonuDuzeni.ToString().PadLeft(2,'0') + String.Format ("{0:x2}", FBelgeSatirMesaji.Length); // Length Bytes hex [1..40]
					TranPrms.reqMem.PaperStation = "1";
					byte[] bufSatirMesaji = PCPOSOKC.Utils.GetByteArrayISO_8859_9(FBelgeSatirMesaji);
					TranPrms.reqMem.FreeText = TranPrms.reqMem.FreeText + PCPOSOKC.Utils.ByteArrayToHexString(bufSatirMesaji,bufSatirMesaji.Length);
				}
				
				if (TranPrms.ReqTag == PCPOSOKC.Tags.tag_31_ECRReportReq)
				{
					// Z-number range reports take the two numeric boxes padded to four digits, so
					// 12 becomes "0012". Date range reports take the two date pickers instead.
					if ((FRaporKodu == 400105) || (FRaporKodu == 400205))
					{
						TranPrms.reqMem.StartZNo = numBasZNo.Value.ToString().PadLeft(4,'0');
						TranPrms.reqMem.EndZNo = numBitisZNo.Value.ToString().PadLeft(4,'0');
					}
					else if ((FRaporKodu == 400101) || (FRaporKodu == 400201))
					{
						TranPrms.reqMem.StartDate = DateTimePickerDateString(ZRaporTarih1);
						TranPrms.reqMem.EndDate = DateTimePickerDateString(ZRaporTarih2);
					}
					
					// Each case writes the digits of a hex literal, and x3 is only a minimum
					// width, so code 400101 is sent as the text "400101". Report codes not listed
					// here leave ReportType unset.
					switch (FRaporKodu)
					{
						case 100000: TranPrms.reqMem.ReportType = String.Format ("{0:x3}", 0x100000); break;
						case 200000: TranPrms.reqMem.ReportType = String.Format ("{0:x3}", 0x200000); break;
						case 400101: TranPrms.reqMem.ReportType = String.Format ("{0:x3}", 0x400101); break;
						case 400105: TranPrms.reqMem.ReportType = String.Format ("{0:x3}", 0x400105); break;
						case 400201: TranPrms.reqMem.ReportType = String.Format ("{0:x3}", 0x400201); break;
						case 400205: TranPrms.reqMem.ReportType = String.Format ("{0:x3}", 0x400205); break;
					}
				}
				
				if (TranPrms.ReqTag == PCPOSOKC.Tags.tag_61_ECRGetMenuReq)
				{
					// The department table gets 8 entries before the send; the bank list below
					// gets 15.
					TranPrms.rspMem.DepList = new PCPOSOKC.DepListTable[8];
				}
				
				if (TranPrms.ReqTag == PCPOSOKC.Tags.tag_59_ECRbankaTanimRequest)
				{
					TranPrms.rspMem.BankList = new PCPOSOKC.BankListTable[15];
				}
				
				if (TranPrms.ReqTag == PCPOSOKC.Tags.tag_26_ECRCardInfoReq)
				{
					// The installment count is first set to MaxInt32 of itself and 0. Counts above
					// 1 are padded to four digits here, against two on the payment line.
					FErpTaksitSayisi = MaxInt32(FErpTaksitSayisi,0);
					if (FErpTaksitSayisi > 1)
						TranPrms.reqMem.InstallmentCnt = FErpTaksitSayisi.ToString().PadLeft(4,'0');
					
					// The amount is only sent when the amount due plus the difference is positive;
					// otherwise Amount stays empty.
					if ((FOKCOdenecekTutar + FOKCOdemeFarki) > 0)
						TranPrms.reqMem.Amount = OKCTutarAyarla(FOKCOdenecekTutar + FOKCOdemeFarki,100).ToString().PadLeft(12,'0');
					
					TranPrms.reqMem.TranAction = "0";
					TranPrms.reqMem.InternalErrNum = "0";
				}
				
				if (TranPrms.ReqTag == PCPOSOKC.Tags.tag_45_ECRSetupReq)
				{
					// A checked box sets its bit in FecrConfig and a cleared box removes it.
					if (cbmenuExtDeviceInSet.Checked == true)
					{
						// FecrConfig is a field, so bits for unchecked options outside these three
						// keep their earlier values. Casting each mask to UInt64 before ~ makes
						// the complement clear only that one bit.
						FecrConfig = FecrConfig | 0x0002000; /* Bit 13 */
					}
					else FecrConfig = FecrConfig & ~(UInt64)(0x0002000);
					if (cbCanExitFromSaleWithX.Checked == true)
					{
						FecrConfig = FecrConfig | 0x0004000; /* Bit 14 */
					}
					else FecrConfig = FecrConfig & ~(UInt64)(0x0004000);
					if (cbCardInfoReqDisable.Checked == true)
					{
						FecrConfig = FecrConfig | 0x0001000; /* Bit 12 */
					}
					else FecrConfig = FecrConfig & ~(UInt64)(0x0001000);
					
					// Written as 16 uppercase hex digits, so a value with only bit 13 set becomes
					// "0000000000002000".
					TranPrms.reqMem.EcrConfig = String.Format("{0:X16}", FecrConfig);
					TranPrms.reqMem.LogoName = FnewLogoName;
				}
				
				// The wait message runs on a pool task that is not awaited, while the send below
				// blocks this thread until the device replies.
				Task.Factory.StartNew(() => IslemBeklemeMesaji());
				EI.SendCmd2ECR(TranPrms.ReqTag, TranPrms.reqMem, ref TranPrms.rspMem);
				
				// A non-numeric InternalErrNum throws and is handled by the catch. Passing true
				// turns on the paper-change retry for codes -7 and -8.
				HataKoduCihazDurumuBilgiAyarla(Convert.ToInt32(TranPrms.rspMem.InternalErrNum), true);
				OKCBilgiPars(TranPrms);
				
				FIslemMsjBitir = true;
				FGenelIslemVar = false;
				FCihazModu = "02";
				return true;
			}
			catch (Exception ex)
			{
				exMessageDurumAyarla(ex.Message);
				ExceptionLogKaydiAyarla(MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
				FIslemMsjBitir = true;
				FGenelIslemVar = false;
				FCihazModu = "02";
				return false;
			}
		}
		
		/// <summary>
		/// Sends a device status request through the shared TranPrms, replacing its tag and
		/// members. It returns the device's code, or -1 if an exception occurs.
		/// </summary>
		private int OKCPingKagitIslemi()
		{
			try
			{
				TranPrms.ReqTag = PCPOSOKC.Tags.tag_11_ECRDeviceStatusReq;
				TranPrms.reqMem = new PCPOSOKC.Members();
				TranPrms.rspMem = new PCPOSOKC.Members();
				
				EI.SendCmd2ECR(TranPrms.ReqTag, TranPrms.reqMem, ref TranPrms.rspMem);
				return Convert.ToInt32(TranPrms.rspMem.InternalErrNum);
			}
			catch (Exception ex)
			{
				exMessageDurumAyarla(ex.Message);
				return -1;
			}
		}
		
		/// <summary>
		/// Shows the info dialog in mode 2 with the current error text plus aMesaj, bringing the
		/// main window back first. It returns true only when the dialog closes with OK, and false
		/// on any exception.
		/// </summary>
		public bool KagitDegistirmeIslemi(string aMesaj = "")
		{
			try
			{
				using (FBilgiEkrani bf = new FBilgiEkrani())
				{
					bf.FIslemTipi = 2;
					bf.FAnaFormMesaji = (this.FHataKoduSTR + " " + aMesaj).Trim();
					bf.OdemeIlkIslemleri();
					UygulamaGizleGoster(1);
					
					if (bf.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
						return true;
					else
						return false;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}
		
		/// <summary>
		/// Keeps the previous code and text in the Fold* fields before storing the new ones.
		/// Negative codes are explained locally and others by the library. Only a connection
		/// request gets the prefix, and only the library text is trimmed.
		/// </summary>
		private void HataKoduCihazDurumuBilgiAyarla(int AHataKodu, bool ADurumKontroluYap = false)
		{
			string aislemtip = "";
			int DurumKontroluSayisi = 0;
			
			FoldHataKodu = FHataKodu;
			FoldHataKoduSTR = FHataKoduSTR;
			FHataKodu = AHataKodu;
			if (TranPrms.ReqTag == PCPOSOKC.Tags.tag_03_ECRConnectionReq)
				aislemtip = "Cihaz bağlantı işlemi.";
			
			if (FHataKodu < 0)
				FHataKoduSTR = string.Format("{0} {1}", aislemtip, GetHataDurumu(FHataKodu));
			else
				FHataKoduSTR = string.Format("{0} {1}", aislemtip, PCPOSOKC.EcrInterface.GetErrorExplain(FHataKodu)).Trim();
			
			if (ADurumKontroluYap == true)
			{
				if (FHataKodu != 0)
				{
					// While the code is -7 or -8 the user is asked to change the paper. OK pings
					// the device and stores its code. A still-failing ping waits 1.5 seconds and
					// pumps window messages before asking again. Cancel returns with the code
					// unchanged, and any other ping result ends the loop.
					while ((FHataKodu == -7) || (FHataKodu == -8))
					{
						if (KagitDegistirmeIslemi() == true)
						{
							FHataKodu = OKCPingKagitIslemi();
							// The text set inside the loop carries no connection prefix.
							FHataKoduSTR = (FHataKodu < 0) ? GetHataDurumu(FHataKodu) : PCPOSOKC.EcrInterface.GetErrorExplain(FHataKodu);
							if ((FHataKodu == -7) || (FHataKodu == -8))
							{
								System.Threading.Thread.Sleep(1500);
								++DurumKontroluSayisi;
								System.Windows.Forms.Application.DoEvents();
							}
						}
						else
							return;
					}
				}
			}
		}
		
		/// <summary>
		/// Payment codes 1 to 10 have texts; any other code gets the undefined-payment text.
		/// </summary>
		private string GetOdemeKoduAciklamasi(int AOdemeKodu)
		{
			try
			{
				switch (AOdemeKodu)
				{
					case (1): return "Nakit";
					case (2): return "Kredi Kartı";
					case (3): return "Döviz";
					case (4): return "Çek";
					case (5): return "Yemek Kartı (ÖKC Uyg.)";
					case (6): return "Yemek Çeki";
					case (7): return "Yemek Kartı (Harici Cihaz)";
					case (8): return "Mobil Ödeme (ÖKC Uyg.)";
					case (9): return "Diğer Ödeme";
					case (10): return "Kredi";
					default: return "Tanımsız ödeme kodu";
				}
			}
			
			catch
			{
				return "";
			}
		}
		
		/// <summary>
		/// Only the report codes listed here have texts; any other code gets the undefined-report
		/// text.
		/// </summary>
		private string GetRaporKoduAciklamasi(int ARaporKodu)
		{
			try
			{
				switch (ARaporKodu) // reports codes 
				{
					case (100000): return "X";
					case (100010): return "X Plu Satış (2 Plu Arası)";
					case (100020): return "X Plu Program (2 Plu Arası)";
					case (200000): return "Z";
					case (200010): return "Z Plu Satış (2 Plu Arası)";
					case (310000): return "Ekü Detay";
					case (320000): return "Ekü Z Detay";
					case (330001): return "Ekü Fiş Detay (Tarih Saat)";
					case (330002): return "Ekü Fiş Detay (Z no Fiş No)";
					case (341001): return "Ekü Tek Fiş Kopyası (Tarih Saat)";
					case (341002): return "Ekü Tek Fiş Kopyası (Z no Fiş No)";
					case (341003): return "Ekü Tek Fiş Kopyası (Tarih Saat Fiş No)";
					case (342001): return "Ekü Dönemsel Fiş Kopyası (İki Tarih Arası)";
					case (342002): return "Ekü Dönemsel Fiş Kopyası (Z no Fiş No)";
					case (342004): return "Ekü Dönemsel Fiş Kopyası (Z no Saat)";
					case (400101): return "Mali Hafıza Z Detay (İki Tarih Arası)";
					case (400105): return "Mali Hafıza Z Detay (İki Z No Arası)";
					case (400201): return "Mali Hafıza Z Özet (İki Tarih Arası)";
					case (400205): return "Mali Hafıza Z Özet (İki Z No Arası)";
					case (400305): return "Mali Hafıza Satış (Z no)";
					case (500000): return "Banka Gün Sonu";
					default: return "Tanımsız rapor kodu";
				}
			}
			catch
			{
				return "";
			}
		}
		
		/// <summary>
		/// Negative codes -1 to -20 are link and security errors, and zero or positive codes are
		/// device replies. Codes not listed, such as 19, fall to the default text.
		/// BaglantiYoluAcmaIslemleri also uses this for the COMM_Open result.
		/// </summary>
		private string GetHataDurumu(int AMesajKodu)
		{
			string aperr = string.Format("'{0}' Seri port bağlantı noktası kapalı", FComPort);
			if (FBaglantiTipi == 1)
				aperr = string.Format("{0}:{1} bağlantı noktası kapalı.", FIPNo, FPortNo.ToString());
			
			try
			{
				switch (AMesajKodu) // hata codes
				{
					case -1: return "Tanımsız Hata!";
					case -2: return "Frame Hatası!";
					case -3: return "Frame CRC Hatası!";
					case -4: return "Zaman Aşımı (Timeout) Hatası!";
					case -5: return "Sistem Hatası!";
					case -6: return "Port Kapalı veya Baglantı Kurulamadı!";
					case -7: return "ACK Zaman Aşımına Uğradı!";
					case -8: return "FRAME Zaman Aşımına Uğradı!";
					case -9: return "Uygulama Lisans Hatası!";
					case -10: return "Kullanıcı Yetki Hatası!";
					case -11: return "EXC Ayrıştırma Hatası!";
					case -12: return "EXC Ekleme Hatası!";
					case -13: return "Mesaj Doğrulama Hatası!";
					case -14: return "Kripto Doğrulama Hatası!";
					case -15: return "Geçersiz sertifika";
					case -16: return "Sertifika Süresi Bitmiş!";
					case -17: return "Sertifika Doğrulama Hatası!";
					case -18: return "ERC Versiyon Hatası!";
					case -19: return "Geçersiz Belge!";
					case -20: return "Şifreleme Hatası. Eşleştirme Gerekiyor!";
					case 0: return "Başarılı";
					case 1: return "Başarısız";
					case 2: return "Eksik Parametre";
					case 3: return "Uzunluk Hatası";
					case 4: return "Data Hatası";
					case 5: return "Hatalı Parametre";
					case 6: return "Dosya Hatası";
					case 7: return "DB hatası";
					case 8: return "Genel Hata";
					case 9: return "Kasiyer Girilmemiş";
					case 10: return "Mesaj Bütünlük Hatası";
					case 11: return "Hatalı Mesaj";
					case 12: return "Mesaj Uzunluk Hatası";
					case 13: return "Mesaj LRC Hatası";
					case 14: return "Kripto Hatası";
					case 15: return "Satış Konumuna Alınmalı";
					case 16: return "Yönetici Konumuna Alınmalı";
					case 17: return "Tanımsız Mesaj";
					case 18: return "Eşleşme Hatası";
					case 20: return "Bilinmeyen Seri No";
					case 30: return "Bilinmeyen Tag";
					case 31: return "Tag Uzunluk Hatası";
					case 41: return "Sertifika Doğrulama Hatası";
					case 90: return "Geçersiz İşlem";
					case 99: return "Sistem Hatası";
					case 200: return "Hatalı Giriş";
					case 201: return "Geçersiz İşlem";
					case 202: return "İşlem tamamlanmadı";
					case 203: return "Hatalı Şifre";
					case 204: return "Hatalı Parametre";
					case 205: return "Kök Sertifika Hatası";
					case 206: return "ECR Ayarları Yapılmalı";
					case 207: return "Z Raporu Alınmalı";
					case 208: return "Kasiyer Giriş Hatası";
					case 209: return "Cihaza Müdahale Edildi";
					case 210: return "Mali Hafıza Dolu";
					case 211: return "Ekü Bütünlük Hatası";
					case 212: return "Günlük Hafıza Dolu";
					case 213: return "Ekü Hatası";
					case 214: return "Mali hafıza iletişim hatası";
					case 215: return "TSM parametre bütünlük hatası";
					case 216: return "Ekü Dolu";
					case 217: return "ÖKC tarih/saat hatası";
					case 218: return "Günlük fiş limiti aşıldı";
					case 219: return "Kasiyer girişi yapılmalı";
					case 220: return "Yeni işlem başlatılamaz";
					case 221: return "Tanımsız kısım";
					case 222: return "Hatalı tutar";
					case 223: return "Ödeme tamamlanmalı";
					case 224: return "Kısım satış limiti aşıldı";
					case 225: return "Fiş tutar limiti aşıldı";
					case 226: return "Fatura yazıcısı bağlı değil";
					case 227: return "Tanımsız PLU";
					case 228: return "Kısım ID hatalı";
					case 229: return "PLU Stok yetersiz";
					case 230: return "Hatalı indirim oranı";
					case 231: return "İndirim sıfır olamaz";
					case 232: return "Hatalı indirim tutarı";
					case 233: return "Hatalı artırım oranı";
					case 234: return "Artırım sıfır olamaz";
					case 235: return "Hatalı artırım tutarı";
					case 236: return "Kayıt / Dosya bulunamadı";
					case 237: return "Bellek hatası";
					case 238: return "Dosya okuma hatası";
					case 239: return "Mali hafıza bütünlük hatası";
					case 240: return "Günlük Z Limiti aşıldı";
					case 241: return "Rapor yazdırılamadı";
					case 242: return "Banka yüklü değil";
					case 243: return "Kasa nakit yetersiz";
					case 244: return "Banka işlemi başarısız";
					case 245: return "NTP Güncelleme Hatası";
					case 246: return "Mali Uygulama Güncelleme Hatası";
					case 247: return "Ayarlara İzin Verilmez";
					case 248: return "Kısmi Ödeme Sınırı Aşıldı";
					case 249: return "Malileşmemiş ECR";
					case 250: return "GMP3 Anahtarın Süresi Doldu";
					case 251: return "Eşleştirme Gerekiyor";
					case 252: return "Belge İstasyonunda Kağıt Yok / Sonlandırılmış EJ";
					case 253: return "Makbuz İptal Edildi";
					case 254: return "Zaten Tanımlanmış Barkod";
					case 255: return "Tanımsız Grup No";
					case 256: return "KDV Oranı Programlanmadı!";
					case 257: return "Banka: Bağlantı kurulamadı";
					case 258: return "Banka: Cevap Alınamadı";
					case 259: return "Banka: Günsonu yapılmalı";
					case 260: return "Banka: Günsonu hatalı";
					case 261: return "Banka: Terminal keyleri yüklenmeli";
					case 262: return "Banka: Terminal kurulum yapılmalı";
					case 263: return "Banka: Terminal anahtar değişimi yapılmalı";
					case 264: return "Banka: Terminal Parametre yüklenmeli/Güncellenmeli";
					case 265: return "Banka: İşlem batch içerisinde bulunamadı";
					case 266: return "Banka: İşlem batch’e kaydedilemedi";
					case 267: return "Banka: İşlem batch içerisinde var ancak slip verilemiyor";
					case 268: return "Banka: Batch içerisinde işlem yok";
					case 269: return "Banka: Kullanıcı kesti";
					case 270: return "Banka: Kullanıcı Zaman Aşımı";
					case 271: return "Banka: BKM ID Bulunamadı";
					case 272: return "Ödeme Tipi Hatalı";
					case 274: return "Main ve Backup port aynı olamaz";
					case 275: return "Printer ve Backup port aynı olamaz";
					default: return "Tanımsız hata kodu";
				}
			}
			catch
			{
				return "";
			}
		}
		
		/// <summary>
		/// With 1 the window is shown and the tray icon hidden; with 2 the tray icon is shown and
		/// the window hidden; any other value does nothing.
		/// </summary>
		private void UygulamaGizleGoster(int AGizleGoster) //1 ise goster, 2 ise gizle
		{
			if (AGizleGoster == 1)
			{
				Show();
				notifyIconSatis.Visible = false;
			}
			else if (AGizleGoster == 2)
			{
				notifyIconSatis.Visible = true;
				Hide();
			}
		}
		
		private void UygulamaKapat()
		{
			// The process exits with code 2 only when neither a sale nor a general operation is
			// running; the port is closed first. Otherwise a busy message names the running
			// operation if FIslemKoduSTR is set.
			if ((FSatisIslemVar == false) && (FGenelIslemVar == false))
			{
				EI.COMM_Close();
				System.Environment.Exit(2);
			}
			else
			{
				if (FIslemKoduSTR != "")
					System.Windows.Forms.MessageBox.Show(string.Format("Cihaz meşgul! {0} yapılmakta", FIslemKoduSTR));
				else
					System.Windows.Forms.MessageBox.Show("Cihaz meşgul! Uygulama kapatılamaz.");
			}
		}
		
		private void MainFormFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Closing is always cancelled, so the window only goes to the tray; UygulamaKapat is
			// the way to end the process.
			e.Cancel = true;
			UygulamaGizleGoster(2);
		}
		
		private void ContextFormGosterClick(object sender, EventArgs e)
		{
			UygulamaGizleGoster(1);
		}
		
		private void ContextFormKapatClick(object sender, EventArgs e)
		{
			UygulamaKapat();
		}
		
		private void BtnKapatClick(object sender, EventArgs e)
		{
			UygulamaKapat();
		}
		
		private void BtnGizleClick(object sender, EventArgs e)
		{
			UygulamaGizleGoster(2);
		}
		
		private void NotifyIconSatisMouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			UygulamaGizleGoster(1);
		}
		
		private void MainFormLoad(object sender, EventArgs e)
		{
			this.Width = 490;
			this.Height = 625;
			// The form is placed in the bottom-right corner of the primary working area. With a
			// right edge of 1920 and a bottom of 1040, it lands at (1430, 415).
			Location = new Point(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Right - Size.Width,System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom - Size.Height);
			IslemOncesiTemizlik();
			editOzelKodu.Text = "";
			// The connection is opened only when the settings file loads, but logging to "Logs" is
			// turned on either way.
			if (AyarlarDosyasiYukle() == true)
				BaglantiYoluAcmaIslemleri(true);
			EI.SetLogStat(true,"Logs");
		}
		
		/// <summary>
		/// Closes any open connection and opens the one the settings name: BAGLANTI_TIPI 1 is
		/// TCP/IP to IPNO:PORTNO, any other the serial COMPORT at BAUDRATE. AMesajGoster also
		/// shows the outcome in the log.
		/// </summary>
		private void BaglantiYoluAcmaIslemleri(bool AMesajGoster)
		{
			try
			{
				// The old link is closed and both flags cleared first, because pairing belongs to
				// the previous connection and must be done again on the new one.
				EI.COMM_Close();
				FBaglantiDrm = false;
				FEslestirmeDrm = false;
				StatusLabel0.Text = "Kapalı";
				// Type 1 opens TCP with the IP and port, type 2 opens serial with the port and
				// baud rate, and a zero result means open. A failure code such as -6 is written
				// out through GetHataDurumu.
				int ASonuc = (FBaglantiTipi == 1) ? EI.COMM_Open(1, FIPNo, FPortNo) : EI.COMM_Open(2, FComPort, FBaudRate);
				FBaglantiDrm = (ASonuc == 0);
				if (!FBaglantiDrm)
					SonucMesajAyarla(true, AMesajGoster, string.Format("HATA={0}={1} bağlantısı açılamadı. {2}", ASonuc, FBaglantiTipiSTR, GetHataDurumu(ASonuc)));
				else if (AMesajGoster)
					KisaMesajAyarla(true, string.Format("{0} bağlantısı açıldı.", FBaglantiTipiSTR));
			}
			catch (Exception ex)
			{
				exMessageDurumAyarla(ex.Message);
				ExceptionLogKaydiAyarla(MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
				FBaglantiDrm = false;
			}
		}
		
		/// <summary>
		/// Pairs with the device on a worker task; the task sets FEslestirmeDrm and shows "Bağlı"
		/// when the device accepts, and clears FGenelIslemVar when it ends.
		/// </summary>
		public void CihazEslestirmeAyarla()
		{
			// FGenelIslemVar is set before the task starts, so UygulamaKapat refuses to exit while
			// pairing runs.
			FGenelIslemVar = true;
			FEslestirmeDrm = false;
			TranPrms.ReqTag = PCPOSOKC.Tags.tag_03_ECRConnectionReq;
			OKCSendCmd2ECRCalistirTask(TranPrms);
		}
	}
}
