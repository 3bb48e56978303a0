/*
 * Polls for a command file and carries out the command on the fiscal device (ÖKC), writing a TAMAM
 * or HATA result through SonucMesajAyarla. TimerSatisTick runs only when the device is connected,
 * no other device exchange is running and the command file exists. It then loads the file, pings,
 * logs the cashier in and switches the device mode if needed, and branches on FIslemKodu. Most
 * helpers share one pattern: set TranPrms.ReqTag (and any fields the request needs), call
 * OKCSendCmd2ECRCalistirNormal, then judge success only by FHataKodu. The shared state is
 * TranPrms, FHataKodu, FGenelIslemVar and FSatisIslemVar, so only one request should be built at a
 * time.
 */
using Microsoft.Win32;
using PCPOSOKC;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Timers;

namespace lanvoLix
{
	public partial class MainForm : Form
	{
        /// <summary>
        /// One poll cycle. The timer is switched off while a command runs and switched back on in
        /// the finally block, so later ticks cannot start a second run while this one waits on the
        /// device or a dialog.
        /// </summary>
        private void TimerSatisTick(object sender, EventArgs e)
        {
            try
            {
                // FKontrol is the gate for the whole run: the cashier and mode steps set it false
                // on failure, and every command branch below requires it to be true.
                FexMessageSTR = "";
                FKontrol=true;
                // FGenelIslemVar is set to true by the device helpers below, so while a device
                // exchange is marked as running this tick does nothing.
                if (GetCihazBaglantiDurumu() && !FGenelIslemVar && File.Exists(prjDosyaYollari.dosyaIslemKodu)) 
                {
                    try
                    {
                        // FSatisIslemVar marks this run, which keeps the else branch below from
                        // reporting a missing connection in the middle of a run.
                        FSatisIslemVar = true;
                        timerSatis.Enabled = false;
                        FOzelKullanim = "";
                        // The special-usage text is read only while its edit box is visible;
                        // OKCOdemeEkle shows a message box when this value is "1".
                        if (editOzelKodu.Visible) FOzelKullanim = editOzelKodu.Text;

                        // If the command file cannot be loaded, no branch runs, but the finally
                        // block still cleans up and turns the timer back on.
                        if (IslemKoduDosyasiYukle())
                        {
                            IslemOncesiTemizlik();
                            FBelgeSatirMesaji = "";

                            // The result of this ping is ignored here; OKCPing returns false
                            // without contacting the device once FHataKodu is nonzero, so an
                            // earlier failure is not masked.
                            OKCPing();

                            // An empty, null or "255" cashier ID is treated as no cashier logged
                            // in. A failed logon clears FKontrol, so no command is dispatched.
                            if (FOKCKasiyerID == null || FOKCKasiyerID == "" || FOKCKasiyerID == "255")
                            {
                                if (!OKCKasiyerGirisiYap()) FKontrol = false;
                                OKCPing();
                            }
                            // The device state code 2 is taken as sales mode, and "02" is the mode
                            // requested. A failure clears FKontrol in the same way as a failed
                            // logon.
                            if (FCihazDrmKodu != 2) //Satış Modunda değil
                            {
                                if (!CihazModuDegistir("02")) FKontrol = false;
                                OKCPing();
                            }
                            textboxLog.Clear();
                            // All three codes share one sending path, and each starts with the
                            // collection code reset to 0.
                            if ((FKontrol && (FIslemKodu == "SATISGONDER" || FIslemKodu == "FATURATAHSILAT" || FIslemKodu == "CARITAHSILAT")))
                            {
                                // A drawer setting of 2 opens the drawer before the sale is sent;
                                // a setting of 1 opens it only after the document completes, in
                                // BelgeFisFaturaTamamla.
                                if (FCekmeceDrm == 2) CekmeceAc();
                                FTahsilatKodu = 0;
                                // Satışı Gönder ya da Fatura Tahsilat
                                SatisGonderimIslemleri();
                            }
                            else if (FKontrol && FIslemKodu == "BELGEBASLAT") //Belge başlat
                            {
                                // This return is inside the inner try, so the finally block still
                                // runs.
                                if (!OKCPing()) return; //DUR!!
                                //Belge Başlatma
                                if (FBelgeDrmKodu != 3 && FBelgeDrmKodu != 4) //Satış belgesi ya da iade belgesi yok
                                {
                                    //Yeni Bir Belge Başlat
                                    if (BelgeFisFaturaBaslat())
                                    {
                                        // On success FHataKodu is 0, so the message carries "0" as
                                        // its code.
                                        SonucMesajAyarla(true, true, String.Format("TAMAM=Belge Başlatma={0}: {1} başlatıldı.", FHataKodu.ToString(), GetBelgeTipiAdi(FErpBelgeTipi)));
                                        return;
                                    }
                                    SonucMesajAyarla(true, true, String.Format("HATA=Belge Başlatma={0} başlatılamadı. {1}: {2}", GetBelgeTipiAdi(FErpBelgeTipi), FHataKodu.ToString(), FHataKoduSTR));
                                    return;
                                }
                                // States 3 and 4 mean a document is already open. That case is
                                // reported as TAMAM, so the caller can carry on with that
                                // document.
                                SonucMesajAyarla(true, true, String.Format("TAMAM=Belge Başlatma={0} daha önceden başlatılmış.", GetBelgeTipiAdi(FErpBelgeTipi)) );
                            } else if (FKontrol && FIslemKodu == "BELGEIPTAL") //Belge iptal
                            {
                                // A failed ping ends the branch without writing a result here; the
                                // finally block still runs.
                                if (!OKCPing()) return; //DUR!!
                                //Belge İptal
                                if (FBelgeDrmKodu == 3 || FBelgeDrmKodu == 4) //Satış belgesi ya da iade belgesi
                                {
                                    // Passing false stops BelgeFisFaturaIptal from writing its own
                                    // success message, so this branch writes the only success
                                    // result.
                                    if (BelgeFisFaturaIptal(false))
                                    {
                                        SonucMesajAyarla(true, true, String.Format("TAMAM=Belge İptal={0}: {1} iptali başarılı.", FHataKodu.ToString(), GetBelgeTipiAdi(FErpBelgeTipi)));
                                        return;
                                    }
                                    SonucMesajAyarla(true, true, String.Format("HATA=Belge İptal={0} iptal edilemedi. {1}: {2}", GetBelgeTipiAdi(FErpBelgeTipi), FHataKodu.ToString(), FHataKoduSTR));
                                    return;
                                }
                                // With no open document there is nothing to cancel, and this is
                                // reported as TAMAM rather than as an error.
                                SonucMesajAyarla(true, true, String.Format("TAMAM=Belge İptal={0}, iptal edilecek belge yok.", GetBelgeTipiAdi(FErpBelgeTipi)));
                            }
                            else if (FKontrol && FIslemKodu == "KDVBILGILERIAL") GetKDVTanimBilgileri();
                            else if (FKontrol && FIslemKodu == "KISIMBILGILERIAL") GetKisimTanimBilgileri();
                            else if (FKontrol && FIslemKodu == "BANKABILGILERIAL") GetBankaTanimBilgileri();
                            else if (FKontrol && FIslemKodu == "POSODEMEIPTAL") PosOdemeIptalIslemi();
                        }
                    }
                    finally 
                    {
                        // This runs on every exit from the inner try, including the early returns.
                        // The invoice file is deleted only after a SATISGONDER command.
                        this.IslemSonrasiTemizlik();
                        if (FIslemKodu == "SATISGONDER" && File.Exists(prjDosyaYollari.dosyaFatura)) File.Delete(prjDosyaYollari.dosyaFatura);
                        FSatisIslemVar = false;
                        this.timerSatis.Enabled = true;
                    }
                }
                else
                {
                    // While the device is disconnected and a result file is present, the pending
                    // command file is removed.
                    if (!GetCihazBaglantiDurumu() && File.Exists(prjDosyaYollari.dosyaEntegreSonucu)) File.Delete(prjDosyaYollari.dosyaIslemKodu);
                    // A command file is waiting, no run is active, and the device is disconnected,
                    // so a BAGLANTIYOK error is written as the result.
                    if (File.Exists(prjDosyaYollari.dosyaIslemKodu) && !FSatisIslemVar && !FGenelIslemVar && !GetCihazBaglantiDurumu()) //Dosya var, işlem yok ve ÖKC bağlantısı yoksa
                    {
                        SonucMesajAyarla(true, true, "HATA=BAGLANTIYOK=ÖKC bağlantısı yok.");
                        this.IslemSonrasiTemizlik();
                    }
                }
            }
            catch (Exception ex)
            {

                // An exception from the inner try reaches this point only after the finally block
                // has run. An exception from the condition or the else branch reaches only this
                // block, which repeats the cleanup and turns the timer back on.
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla("TimerSatisTick", ex.Message, ex.StackTrace);
                SonucMesajAyarla(true, true, String.Format("HATA=Timer Satış=Uygulama başlangiç işlemlerinde hata oluştu. {0}" ,ex.Message));
                this.IslemSonrasiTemizlik();
                if (FIslemKodu == "SATISGONDER" && File.Exists(prjDosyaYollari.dosyaFatura)) File.Delete(prjDosyaYollari.dosyaFatura);
                this.timerSatis.Enabled = true;
            }
        }

        /// <summary>
        /// Asks for the card payment to cancel and sends its cancel (payment process type 30).
        /// The dialog's Vazgeç writes its own result.
        /// </summary>
        private bool PosOdemeIptalIslemi()
        {
            try
            {
                PosOdemeIptal APosOdemeIptal = new PosOdemeIptal();
                // The window state is changed before the modal dialog opens.
                UygulamaGizleGoster(1);
                APosOdemeIptal.ShowDialog(this);
                // Any dialog result other than TAMAM ends the method without a device call.
                if (APosOdemeIptal.editSonuc.Text != "TAMAM") return false;
                // The acquirer, batch and STAN values are stored in fields, not passed as
                // arguments. They are trimmed because the dialog text may carry spaces.
                FAcquirerID = APosOdemeIptal.editAcquirerID.Text.Trim();
                FBatchNo = APosOdemeIptal.editBatchNo.Text.Trim();
                FStanNo = APosOdemeIptal.editStanNo.Text.Trim();
                FGenelIslemVar = true;
                // Type "30" is set only around this one send and cleared right after it, and also
                // in the catch block, so later payment lines do not carry it.
                FOdemeIslemTipi = "30";
                TranPrms.ReqTag = Tags.tag_23_ECRPaymentLineReq;
                OKCSendCmd2ECRCalistirNormal(TranPrms);
                FOdemeIslemTipi = "";
                if (FHataKodu == 0)
                {
                    SonucMesajAyarla(true, true, "TAMAM=Pos Ödeme İptali=Pos ödeme iptal edildi.");
                    return true;
                }
                SonucMesajAyarla(true, true, String.Format("HATA=Pos Ödeme İptali=Pos ödeme iptal edilemedi. {0}: {1}", FHataKodu.ToString(), FHataKoduSTR));
                return false;
            }
            catch (Exception ex)
            {
                FOdemeIslemTipi = "";
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla("PosOdemeIptalIslemi", ex.Message, ex.StackTrace);
                SonucMesajAyarla(true, true, String.Format("HATA=Pos Ödeme İptali=Pos ödeme iptal edilirken bir hata oluştu. ex: {0}", FexMessageSTR));
                return false;
            }
        }

        /// <summary>
        /// Sends the cashier logon request. On failure the result tells the user to log in on the
        /// device itself.
        /// </summary>
        bool OKCKasiyerGirisiYap()
        {
            try
            {
                //Kasiyer i gir
                FGenelIslemVar = true;
                TranPrms.ReqTag = Tags.tag_41_ECRCashierLogonReq;
                OKCSendCmd2ECRCalistirNormal(TranPrms);
                if (FHataKodu == 0) return true;
                else
                {
                    SonucMesajAyarla(true, true, String.Format("HATA=Kasiyer=Kasiyer girişi yapılamadı. Lütfen cihazdan giriş yapınız. {0}: {1}", FHataKodu.ToString(), FHataKoduSTR));
                    return false;
                }
            }
            catch (Exception ex)
            {
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla("OKCKasiyerGirisiYap", ex.Message, ex.StackTrace);
                SonucMesajAyarla(true, true, String.Format("HATA=Kasiyer=Kasiyer girişi yapılırken bir hata oluştu. ex: {0}", FexMessageSTR));
                return false;
            }
        }

        /// <summary>
        /// A lighter status ping that calls EI.SendCmd2ECR directly with fresh request and response
        /// members. It does not go through OKCSendCmd2ECRCalistirNormal, so FHataKodu is not
        /// updated here. Ping2Sonucu is only ever set to true, so callers must reset it themselves.
        /// The call replaces TranPrms' tag and members, so whatever request was prepared in
        /// TranPrms is lost.
        /// </summary>
        private bool OKCPing2()
        {
            try
            {
                TranPrms.ReqTag = Tags.tag_11_ECRDeviceStatusReq;
                TranPrms.reqMem = new Members();
                TranPrms.rspMem = new Members();

                EI.SendCmd2ECR(TranPrms.ReqTag, TranPrms.reqMem, ref TranPrms.rspMem);
                // InternalErrNum arrives as text; "0" means the device accepted the status
                // request.
                if (Convert.ToInt32(TranPrms.rspMem.InternalErrNum) == 0)
                {
                    Ping2Sonucu = true;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                exMessageDurumAyarla(ex.Message);
                return false;
            }
        }
		/// <summary>
		/// Full status ping through the common send path. It sends nothing when FHataKodu is
		/// already nonzero, so once an earlier step fails, every later ping reports false.
		/// </summary>
		private bool OKCPing()
		{
            try
            {
                if (FHataKodu == 0)
                {
                    FGenelIslemVar = true;
                    TranPrms.ReqTag = Tags.tag_11_ECRDeviceStatusReq;
                    OKCSendCmd2ECRCalistirNormal(TranPrms);

                    if (FHataKodu == 0) return true;
                    else return false;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla("OKCPing", ex.Message, ex.StackTrace);                
                // On an exception the busy flag is cleared, so the next timer tick is not blocked
                // by FGenelIslemVar.
                FGenelIslemVar = false;
                return false;
            }
		}

		/// <summary>
		/// The requested mode is stored in FCihazModu before the send, because the send call
		/// receives only TranPrms. The error text always names sales mode, whatever mode was
		/// requested.
		/// </summary>
		private bool CihazModuDegistir(string ACihazModu)
		{

            try
            {
                FGenelIslemVar = true;
                FCihazModu = ACihazModu;
                TranPrms.ReqTag = Tags.tag_43_ECRCashierLockLogonReq;
                OKCSendCmd2ECRCalistirNormal(TranPrms);
                if (FHataKodu == 0) 
                    return true;
                else
                {
                    SonucMesajAyarla(true, true, String.Format("HATA=Satış Modu=Cihaz satış moduna alınamadı. {0}: {1}", FHataKodu.ToString(), FHataKoduSTR));
                    return false;
                }
            }
            catch (Exception ex)
            {
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla("CihazModuDegistir", ex.Message, ex.StackTrace);                
                SonucMesajAyarla(true, true, String.Format("HATA=Satış Modu=Cihaz satış moduna alınırken bir hata oluştu. ex: {0}", FexMessageSTR));
                return false;
            }
		}

		/// <summary>
		/// Sends the start-document request. On failure it writes its own HATA result.
		/// </summary>
		private bool BelgeFisFaturaBaslat()
		{
            
            try
            {
                FGenelIslemVar = true;
                TranPrms.ReqTag = Tags.tag_15_ECRStartDocumentReq;
                OKCSendCmd2ECRCalistirNormal(TranPrms);
                if (FHataKodu == 0) return true;
                else
                {
                    SonucMesajAyarla(true, true, String.Format("HATA=Belge Başlatma={0} başlatılamadı. {1}: {2}", GetBelgeTipiAdi(FErpBelgeTipi), FHataKodu.ToString(), FHataKoduSTR) );
                    return false;
                }
            }
            catch (Exception ex)
            {
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla("BelgeFisFaturaBaslat", ex.Message, ex.StackTrace);                
                SonucMesajAyarla(true, true, String.Format("HATA=Belge Başlatma={0} başlatılırken bir hata oluştu. ex: {1}", GetBelgeTipiAdi(FErpBelgeTipi), FexMessageSTR) );
                return false;
            }
		}

		/// <summary>
		/// Cancels the open document by sending a receipt line of type 7; products use type 1 and
		/// discounts type 3, as in OKCUrunIndirimEkle. FBelgeIptalEdildi is cleared before the send
		/// and set only on success. FHataKoduOzel is assigned after the send, so an exception
		/// thrown during the send reports whatever value it held before.
		/// </summary>
		private bool BelgeFisFaturaIptal(bool oldMesajVerilsin, bool aOdemeIslemi = false)
		{
            try
            {
                FGenelIslemVar = true;
                TranPrms.ReqTag = Tags.tag_19_ECRReceiptLineReq;
                FSatisIslemTipi = 7;
                FBelgeIptalEdildi=false;
                OKCSendCmd2ECRCalistirNormal(TranPrms);
                FHataKoduOzel="IPTAL";
                // For a payment cancel, HATA_SOR is put in front of IPTAL in the result tag.
                if (aOdemeIslemi) FHataKoduOzel="HATA_SOR;IPTAL";
                if (FHataKodu == 0)
                {
                    FBelgeIptalEdildi=true;
                    // Even a successful cancel is reported with a HATA prefix and carries
                    // FoldHataKodu rather than the current code, so the caller learns that the
                    // document did not go through.
                    if (oldMesajVerilsin) SonucMesajAyarla(true, true, String.Format("HATA={0}={1} iptal edildi. {2}: {3}", FHataKoduOzel, GetBelgeTipiAdi(FErpBelgeTipi), FoldHataKodu.ToString(), FoldHataKoduSTR));
                    return (true);
                }
                else
                {
                    SonucMesajAyarla(true, true, String.Format("HATA={0}={1} iptal edilemedi. {2}: {3}", FHataKoduOzel, GetBelgeTipiAdi(FErpBelgeTipi), FHataKodu.ToString(), FHataKoduSTR) );
                    return false;
                }
            }
            catch (Exception ex)
            {
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla("BelgeFisFaturaIptal", ex.Message, ex.StackTrace);
                FBelgeIptalEdildi=false;
                SonucMesajAyarla(true, true, String.Format("HATA={0}={1} iptal edilirken bir hata oluştu. ex: {2}", FHataKoduOzel, GetBelgeTipiAdi(FErpBelgeTipi), FexMessageSTR));
                return false;
            }
		}

		/// <summary>
		/// Sends one receipt line whose type comes from the caller. The caller must have prepared
		/// the line's data beforehand. Only types 1 and 3 get a name; any other type leaves the
		/// name empty in the error text.
		/// </summary>
		private bool OKCUrunIndirimEkle(int ASatisIslemTipi)
		{
            try
            {
                FGenelIslemVar = true;
                TranPrms.ReqTag = Tags.tag_19_ECRReceiptLineReq;
                FSatisIslemTipi = ASatisIslemTipi;

                OKCSendCmd2ECRCalistirNormal(TranPrms);
                string AIslemAdi="";
                if (ASatisIslemTipi==1) AIslemAdi="Ürün";
                else if (ASatisIslemTipi==3) AIslemAdi="İndirim";
                if (FHataKodu!=0)
                {
                    SonucMesajAyarla(true, true, String.Format("HATA={0} Ekle={1} gönderilemedi. {2}: {3}", AIslemAdi, AIslemAdi, FHataKodu.ToString(), FHataKoduSTR));
                    return false;
                }
                else return true;
            }
            catch (Exception ex)
            {
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla("OKCUrunIndirimEkle", ex.Message, ex.StackTrace);
                if (ASatisIslemTipi== 1) SonucMesajAyarla(true, true, String.Format("HATA=Ürün Ekle=Ürün gönderilirken bir hata oluştu. {0}", FexMessageSTR));
                else if (ASatisIslemTipi == 3) SonucMesajAyarla(true, true, String.Format("HATA=İndirim Ekle=İndirim gönderilirken bir hata oluştu. {0}", FexMessageSTR));
                return false;
            }
		}
		
 		/// <summary>
 		/// Sets no request tag or fields. It sends whatever the caller has already placed in
 		/// TranPrms, so the caller must fill TranPrms fully before calling.
 		/// </summary>
 		private bool OKCCokluUrunIndirimEkle()
		{
            try
            {
                FGenelIslemVar = true;
                OKCSendCmd2ECRCalistirNormal(TranPrms);
                if (FHataKodu != 0)
                {
                    SonucMesajAyarla(true, true, String.Format("HATA=Çoklu Gönderim=Çoklu gönderim işlemi yapılamadı. {0}: {1}", FHataKodu.ToString(), FHataKoduSTR));
                    return false;
                }
                else return true;
            }
            catch (Exception ex)
            {
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla("OKCCokluUrunIndirimEkle", ex.Message, ex.StackTrace);
                SonucMesajAyarla(true, true, String.Format("HATA=Çoklu Gönderim=Çoklu gönderim yapılırken bir hata oluştu. {0}", FexMessageSTR));
                return false;
            }
		}

		/// <summary>
		/// Messages are collected only when FLogKayitERP is 1. Blank or all-space messages are
		/// dropped, and a null message throws when Trim is called.
		/// </summary>
		public void IslemLogKaydiAyarla(string AMesaj)
		{
            if (FLogKayitERP == 1 && AMesaj.Trim()!="") MStrIslemLoglari.Add(AMesaj);
		}
		
		/// <summary>
		/// Prints a free-text line on the open document through a direct send. An empty text
		/// returns false without contacting the device, and a null text throws inside the try and
		/// also returns false.
		/// </summary>
		private bool BelgeyeAciklamaYaz(string AAciklama)
		{
            try
            {
                if (AAciklama.Length > 0)
                {
                    IslemLogKaydiAyarla(String.Format("Açıkma Yazama İşlemi: {0}", AAciklama));
                    FBelgeSatirMesaji = AAciklama;
                    TranPrms.ReqTag = Tags.tag_29_ECRBelgeMesajiReq;
                    TranPrms.reqMem = new Members();
                    TranPrms.rspMem = new Members();
                    // The header is two zero-padded decimal digits for the end format, two for the
                    // layout, and the character count as lowercase hex. For example, format 1,
                    // layout 2 and a 20-character text give "0102" followed by "14".
                    TranPrms.reqMem.FreeText = FErpFisSonuFormati.ToString().PadLeft(2, '0') + FErpFisSonuDuzeni.ToString().PadLeft(2, '0') + String.Format("{0:x2}", FBelgeSatirMesaji.Length); //2+2+2
                    TranPrms.reqMem.PaperStation = "1"; //1
                    byte[] bufSatirMesaji = Utils.GetByteArrayISO_8859_9(FBelgeSatirMesaji);
                    // The text's ISO-8859-9 bytes follow the header as a hex string.
                    TranPrms.reqMem.FreeText += Utils.ByteArrayToHexString(bufSatirMesaji, bufSatirMesaji.Length);
                    EI.SendCmd2ECR(TranPrms.ReqTag, TranPrms.reqMem, ref TranPrms.rspMem);
                    // The direct send bypasses the common wrapper, so the device error number is
                    // copied into FHataKodu here before it is tested.
                    HataKoduCihazDurumuBilgiAyarla(Convert.ToInt32(TranPrms.rspMem.InternalErrNum), false);
                    
                    if (FHataKodu == 0) return true;
                    else return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla("BelgeyeAciklamaYaz",ex.Message, ex.StackTrace);
                return false;
            }
		}

		/// <summary>
		/// Exceptions are swallowed so that a failed background ping never stops the UI timer.
		/// </summary>
		private void timerPing2Tick(object sender, EventArgs e)
		{
            try
            {
                OKCPing2();
            }
            catch (Exception)
            {
            }
		}

		/// <summary>
		/// Optionally asks the device for card details, then optionally polls until the payment
		/// reference fields are filled. TranPrms.reqMem is reused rather than replaced, so fields
		/// set by earlier requests are still present.
		/// </summary>
		private bool GetKKartBilgileri(bool AKartOkumaVar)
		{
            try
            {
                if (AKartOkumaVar)
                {

                    TranPrms.ReqTag = Tags.tag_26_ECRCardInfoReq;

                    FErpTaksitSayisi = MaxInt32(FErpTaksitSayisi, 0);
                    // Installments are sent only when there is more than one; for example, 3
                    // becomes "0003".
                    if (FErpTaksitSayisi > 1) TranPrms.reqMem.InstallmentCnt = FErpTaksitSayisi.ToString().PadLeft(4, '0');
                    // The amount is sent only when the sum to be paid plus the difference is
                    // positive. OKCTutarAyarla is called with 100, and its result is zero-padded
                    // to 12 digits.
                    if ((FOKCOdenecekTutar + FOKCOdemeFarki) > 0)
                    {
                        TranPrms.reqMem.Amount = OKCTutarAyarla((FOKCOdenecekTutar + FOKCOdemeFarki), 100).ToString().PadLeft(12, '0');
                    }
                    TranPrms.reqMem.TranAction = "0";
                    TranPrms.reqMem.InternalErrNum = "0";

                    EI.SendCmd2ECR(TranPrms.ReqTag, TranPrms.reqMem, ref TranPrms.rspMem);

                    HataKoduCihazDurumuBilgiAyarla(Convert.ToInt32(TranPrms.rspMem.InternalErrNum), false);
                    IslemLogKaydiAyarla(String.Format("{0} TL Kredi kart ödemesi. {1}: {2}", (FOKCOdenecekTutar + FOKCOdemeFarki).ToString(), FHataKodu.ToString(), FHataKoduSTR));
                }

                // OKCPing2 never sets this flag back to false, so it is reset before the loop.
                Ping2Sonucu = false;
                if (FKartliSatisdaPingAt == 1)
                {
                    // Pings every 250 ms. The loop stops when both the acquirer ID and the batch
                    // number are non-empty, after 30 attempts, or after the first ping that
                    // succeeds. For example, if the first ping succeeds while both references are
                    // still empty, i becomes 1, the thread sleeps 250 ms, and the loop ends.
                    int i = 0;
                    do
                    {
                        OKCPing2();
                        if (FAcquirerID.Trim() != "" && FBatchNo.Trim() != "")
                        {
                            break;
                        }
                        else
                        {
                            i++;
                            System.Threading.Thread.Sleep(250);
                            if (i == 30)
                            {
                                break;
                            }
                        }
                    } while (Ping2Sonucu == false);

                    // After the loop, TranPrms holds the status exchange from OKCPing2, and that
                    // is what is parsed here.
                    OKCBilgiPars(TranPrms);
                    // If both payment references are present, an error code is overridden to 0 and
                    // the card step is treated as successful.
                    if (FHataKodu != 0 && FAcquirerID.Trim() != "" && FBatchNo.Trim() != "")
                    {
                        FHataKodu = 0;
                        HataKoduCihazDurumuBilgiAyarla(FHataKodu, false);
                    }
                }

                if (FHataKodu != 0)
                {
                    SonucMesajAyarla(true, true, String.Format("HATA=HATA_SOR;Kredi Kart Bilgileri=Kredi kart bilgileri alınamadı. {0}: {1}", FHataKodu.ToString(), FHataKoduSTR));
                    return false;
                }
                OKCBilgiPars(TranPrms);
                return true;
            }
            catch (Exception ex)
            {
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla("GetKKartBilgileri", ex.Message, ex.StackTrace);                                                
                SonucMesajAyarla(true, true, String.Format("HATA=HATA_SOR;Kredi Kart Bilgileri=Kredi kart bilgileri alınırken bir hata oluştu. {0}", FexMessageSTR));
                return false;
            }
		}


        /// <summary>
        /// Sends one payment line. For a card payment (code 2) it may first read the card and poll
        /// the device, then it prints the payment references on the document and asks for the
        /// subtotal. A failure that cannot be recovered cancels the document.
        /// </summary>
        private bool OKCOdemeEkle(int AOdemeKodu, bool aVeresiye = false)
		{
            try
            {
                FGenelIslemVar = true;

                FBelgeSatirMesaji = "";

                // The references are cleared so that any values seen afterwards come from this
                // payment.
                FAcquirerID = "";
                FBatchNo = "";
                FStanNo = "";

                // A code of 0 or less keeps the payment code from the previous call.
                if (AOdemeKodu > 0) FOKCOdemeKodu = AOdemeKodu;
                TranPrms.ReqTag = Tags.tag_23_ECRPaymentLineReq;
                FOdemeIslemTipi = "";
                OKCSendCmd2ECRCalistirNormal(TranPrms);
                FOKCOdemeKoduSTR = GetOdemeKoduAciklamasi(AOdemeKodu);

                // In special usage mode the device result is shown after every send, even when the
                // code is 0.
                if (FOzelKullanim == "1") MessageBox.Show(String.Format("Ödeme işleminde hata oluştu. HataDrm: {0}: {1}", FHataKodu.ToString(), FHataKoduSTR));

                if (FHataKodu != 0)
                {
                    SonucMesajAyarla(true, true, String.Format("HATA=HATA_SOR;{0} Ödeme Ekle={1} ödemesi gönderilemedi. {2}: {3}", FOKCOdemeKoduSTR, FOKCOdemeKoduSTR, FHataKodu.ToString(), FHataKoduSTR));
                    return false;
                }
                else
                {
                    if (AOdemeKodu == 2)
                    {
                        FKontrol = true;

                            // The 4 s wait after the card step runs only when card polling or a
                            // card query is switched on.
                            if (FKartliSatisdaPingAt == 1 || FKKartBilgiSorgula == 1)
                            {
                                FKontrol = GetKKartBilgileri(FKKartBilgiSorgula == 1);
                                System.Threading.Thread.Sleep(4000);
                            }
                        
                        if (!FKontrol)
                        {
                            // Passing true here makes the cancel result carry the earlier error
                            // code that caused the cancel.
                            BelgeFisFaturaIptal(true,false);
                            return false;
                        }
                        else
                        {
                            // The acquirer, batch and STAN values are printed on the document. A
                            // failure to print them does not fail the payment.
                            String StrAktarimBilgi = String.Format("AcqID:{0}, Batch:{1}, Stan:{2} ", FAcquirerID, FBatchNo, FStanNo);
                            BelgeyeAciklamaYaz(StrAktarimBilgi);
                        }
                    }
                    else if (AOdemeKodu == 5) // Nakit Att Ödeme ise
                    {
                        System.Threading.Thread.Sleep(5000);
                    }

                    if (!aVeresiye)
                    {
                        // A failed subtotal is handled by case. If card references exist, the
                        // request is retried after 4 s, and if it fails again the paid sum is
                        // added by hand; for example, 100 with a difference of 0 adds 100. For a
                        // code 5 payment the method waits 5 s and goes on. In every other case the
                        // document is cancelled.
                        if (!OKCFisAraToplamAl()) 
                        {
                            if (FAcquirerID.Trim() != "" && FBatchNo.Trim() != "")
                            {
                                System.Threading.Thread.Sleep(4000);
                                if (!OKCFisAraToplamAl()) FOKCAraToplamOdeme += FOKCOdenecekTutar + FOKCOdemeFarki;
                            }
                            else if (AOdemeKodu == 5)
                            {
                                System.Threading.Thread.Sleep(5000);
                            }
                            else
                            {
                                BelgeFisFaturaIptal(true, false);
                                return false;
                            }
                        }
                    }
                    // A credit sale skips the subtotal and takes the whole ERP total as already
                    // paid.
                    if (aVeresiye) FOKCAraToplamOdeme=FErpToplamODENECEK;
                    return true;
                }
            }
            catch (Exception ex)
            {
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla("OKCOdemeEkle", ex.Message, ex.StackTrace);
                SonucMesajAyarla(true, true, String.Format("HATA=HATA_SOR;{0} Ödeme Ekle={1} ödemesi gönderilirken bir hata oluştu. {2}", FOKCOdemeKoduSTR, FOKCOdemeKoduSTR, FexMessageSTR));
                return false;
            }
		}

		/// <summary>
		/// Sends the subtotal request and writes no result message, leaving callers to decide how
		/// to handle a failure. On an exception the busy flag is cleared.
		/// </summary>
		private bool OKCFisAraToplamAl()
		{
            try
            {
                FGenelIslemVar = true;
                TranPrms.ReqTag = Tags.tag_21_ECRPriceChangeReq;
                OKCSendCmd2ECRCalistirNormal(TranPrms);
                if (FHataKodu == 0) return true;
                else return false;
            }
            catch (Exception ex)
            {
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla("OKCFisAraToplamAl", ex.Message, ex.StackTrace);
                FGenelIslemVar = false;
                return false;
            }
		}

		/// <summary>
		/// Sends the end-document request. On success it reports the earlier error code, and a
		/// drawer setting of 1 opens the drawer after the document is complete.
		/// </summary>
		private bool BelgeFisFaturaTamamla()
		{
            
            try
            {
                FGenelIslemVar = true;
                TranPrms.ReqTag = Tags.tag_17_ECREndDocumentReq;
                OKCSendCmd2ECRCalistirNormal(TranPrms);
                if (FHataKodu == 0) 
                {
                    SonucMesajAyarla(true, true, String.Format("TAMAM=TAMAM={0} tamamlandı. {1}: {2}", GetBelgeTipiAdi(FErpBelgeTipi), FoldHataKodu.ToString(), FoldHataKoduSTR));
                    if (FCekmeceDrm==1) CekmeceAc();
                    return true;
                }
                else
                {
                    SonucMesajAyarla(true, true, String.Format("HATA=HATA_SOR;{0} Tamamlama={1} tamamlanamadı. {2}: {3}", GetBelgeTipiAdi(FErpBelgeTipi), GetBelgeTipiAdi(FErpBelgeTipi), FHataKodu.ToString(), FHataKoduSTR) );
                    return false;
                }
            }
            catch (Exception ex)
            {
                exMessageDurumAyarla(ex.Message);
                ExceptionLogKaydiAyarla("BelgeFisFaturaTamamla", ex.Message, ex.StackTrace);
                SonucMesajAyarla(true, true, String.Format("HATA=HATA_SOR;{0} Tamamlama={1} tamalanırken bir hata oluştu. ex: {2}", GetBelgeTipiAdi(FErpBelgeTipi), GetBelgeTipiAdi(FErpBelgeTipi) , FexMessageSTR));
                return false;
            }
		}

        /// <summary>
        /// Adds one label-and-value line to the box and scrolls to the caret. The label is padded
        /// on the right to 20 characters and then upper-cased, and empty or null values add
        /// nothing. For example, "Batch" with "42" gives "BATCH", 15 spaces, then ": 42".
        /// </summary>
        public void DisplayMember(RichTextBox rtb, string strExplain, string strMember)
        {
            if (strMember != null && strMember != "")
            {
                rtb.AppendText(String.Format("{0,-20}", strExplain).ToUpper() + ": " + strMember + "\n");
                rtb.ScrollToCaret();
            }
        }

	}
}
