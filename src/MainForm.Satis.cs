/*
 * Sends one ERP document to the device, either a sale or a collection, and completes the device
 * document only when the recorded payments cover its subtotal. SatisGonderimIslemleri picks the
 * mode from FIslemKodu and runs pre-checks; SatisVerileriToOKC then cancels any pending device
 * document, starts a new one and drives the product, subtotal and payment steps in order. Product
 * lines go out in batches of up to 40 slots, and a discounted product takes two slots. ERP payment
 * rows are mapped to device payment codes, and a collection can keep asking for payment through a
 * form until nothing is due. The steps share state through the form's fields: the loaded
 * XMLERPFatura, the shared TranPrms request, running totals, FHataKodu and FBelgeIptalEdildi.
 * Because of that they must run in the order SatisVerileriToOKC uses, and the smaller helpers that
 * query the drawer and the definitions reuse the same TranPrms.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using PCPOSOKC;
using System.Diagnostics;
using System.Globalization;
using VCLClasses;

namespace lanvoLix
{
    public partial class MainForm : Form
    {
        /* Tahsilatlarda ödeme alanı gereklidir. */
        public bool TahsilatOdemeKalemiEkle()
        {
            // Loads the collection rows from prjDosyaYollari.dosyaCariHr into XMLERPFatura and
            // adds one device payment per HAREKET node. It then keeps asking for payment through
            // CihazOdemeIslemleriFormu while the subtotal is not covered. Returns false on a start
            // failure, an unmatched payment code, a cancel from the form, the attempt check or any
            // exception. Returns true when the loop condition is false, when the form returns 4,
            // or when the document is already cancelled.
            try
            {
                // These collection fields are cleared up front so values from a previous run do
                // not carry into this one. Each is overwritten below only when its XML element is
                // present.
                FexMessageSTR = "";
                FOKCOdemeFarki = 0;
                FtahsilTCVergiNo = "";
                FtahsilBelgeNo = "";
                FtahsilTutari = 0;
                FtahsilAboneNo = "";
                FtahsilKurumCariAdi = "";
                FtahsilKomisyonDrm = 0;
                FtahsilKomisyonTutari = 0.0M;
                FtahsilBelgeTarihi = DateTime.Now;
                // AErpIslemKodu is not reset per node, so a node without ISLEM_TURU reuses the
                // previous node's type, or 0 for the first node. SatisBelgesiAcildi lets the
                // device document start at most once per call.
                int AErpIslemKodu = 0;
                bool SatisBelgesiAcildi = false; 
                // Load replaces whatever XMLERPFatura held before, so after a collection it
                // contains the collection file rather than any earlier sale XML.
                XMLERPFatura.Load(prjDosyaYollari.dosyaCariHr);
                XmlNodeList xnl = XMLERPFatura.SelectNodes("/WCH/CARIHAREKET/HAREKET");
                foreach (XmlNode xnlFaturaAltBilgiNode in xnl)
                {
                    // Bank code, POS name, payment code and amount are reset for every node, so an
                    // absent element means 0 or empty rather than the previous node's value.
                    FErpBlBankaKodu = 0; FErpPosTanimi = ""; FOKCOdemeKodu = 0;
                    FOKCOdenecekTutar = 0;
                    if (xnlFaturaAltBilgiNode["ISLEM_TURU"] != null) AErpIslemKodu = StrToIntDef(xnlFaturaAltBilgiNode["ISLEM_TURU"].InnerText.Trim(), 0);

                    if (xnlFaturaAltBilgiNode["BLBNHSKODU"] != null) FErpBlBankaKodu = StrToInt64Def(xnlFaturaAltBilgiNode["BLBNHSKODU"].InnerText.Trim(), 0);
                    if (xnlFaturaAltBilgiNode["POS_DETAY"] != null) FErpPosTanimi = xnlFaturaAltBilgiNode["POS_DETAY"].InnerText.Trim();

                    // Amounts go through StrToDecimalDef with default 0, so unparsable text
                    // becomes 0. TARIHI goes through Convert.ToDateTime instead, which throws on
                    // bad text and ends in the catch below.
                    if (xnlFaturaAltBilgiNode["KPB_ATUT"] != null) FOKCOdenecekTutar = StrToDecimalDef(xnlFaturaAltBilgiNode["KPB_ATUT"].InnerText.Trim(), 0);
                    if (xnlFaturaAltBilgiNode["TARIHI"] != null) FtahsilBelgeTarihi = Convert.ToDateTime(xnlFaturaAltBilgiNode["TARIHI"].InnerText.Trim());
                    if (xnlFaturaAltBilgiNode["KURUM_CARI_ADI"] != null) FtahsilKurumCariAdi = xnlFaturaAltBilgiNode["KURUM_CARI_ADI"].InnerText.Trim();
                    if (xnlFaturaAltBilgiNode["TCVERGI_NO"] != null) FtahsilTCVergiNo = xnlFaturaAltBilgiNode["TCVERGI_NO"].InnerText.Trim();
                    if (xnlFaturaAltBilgiNode["BELGE_NO"] != null) FtahsilBelgeNo = xnlFaturaAltBilgiNode["BELGE_NO"].InnerText.Trim();
                    if (xnlFaturaAltBilgiNode["ABONE_NO"] != null) FtahsilAboneNo = xnlFaturaAltBilgiNode["ABONE_NO"].InnerText.Trim();
                    if (xnlFaturaAltBilgiNode["KOMISYON_DURUMU"] != null) FtahsilKomisyonDrm = StrToIntDef(xnlFaturaAltBilgiNode["KOMISYON_DURUMU"].InnerText.Trim(), 0);
                    if (xnlFaturaAltBilgiNode["KOMISYON_TUTARI"] != null) FtahsilKomisyonTutari = StrToDecimalDef(xnlFaturaAltBilgiNode["KOMISYON_TUTARI"].InnerText.Trim(), 0);
                    FOKCOdemeKodu = 1; // Tahsilatlarda Ödeme Türü "NAKİT-Ödeme Sınıfı:1" Varsayılan Veriliyor.

                    // Commission is charged only when KOMISYON_DURUMU is 1 and the operation is
                    // FATURATAHSILAT. For example, KPB_ATUT 100.00 with KOMISYON_TUTARI 2.50 gives
                    // 102.50 to pay, while the same row under CARITAHSILAT gives 100.00.
                    if (FtahsilKomisyonDrm != 1 || FIslemKodu != "FATURATAHSILAT") FtahsilKomisyonTutari = 0.0M;

                    FtahsilTutari = FOKCOdenecekTutar;

                    /* Masraf Cari Tahsilat var veya yok fark etmeksizin tahsilat eklenir.(1-Cari Tahsilat, 2-Fatura Tahsilat) */
                    {
                        // FOKCAraToplamFis is assigned, not added to. After several nodes, the
                        // request loop below therefore compares against the last node's amount
                        // plus its commission.
                        FOKCOdenecekTutar = FtahsilTutari + FtahsilKomisyonTutari;
                        FOKCAraToplamFis = FOKCOdenecekTutar;

                        /* Tahsilatlarda ödeme alanı gereklidir. Bir belge başlatılır.*/
                        if (!SatisBelgesiAcildi && FBelgeDrmKodu != 3 && FBelgeDrmKodu != 4)
                        {
                            if (!BelgeFisFaturaBaslat())
                            {
                                SonucMesajAyarla(true, true, string.Format("HATA=Belge Başlatma={0} başlatılamadı. {1}: {2}", GetBelgeTipiAdi(FErpBelgeTipi), FHataKodu.ToString(), FHataKoduSTR));
                                return false;
                            }
                            SatisBelgesiAcildi = true;
                        }

                        // Type 3 clears the POS name and skips matching, so the row goes out with
                        // the default code 1. Type 4 clears the POS name and then goes through
                        // matching. Type 6 with neither a bank code nor a POS name is sent as code
                        // 2, and every other case is left to GetEslestirmeOdemeKodu before the -1
                        // check below.
                        if (AErpIslemKodu == 3) // Masraf Hesapla
                        {
                            FErpPosTanimi = "";
                        }
                        else
                        {
                            if (AErpIslemKodu == 4) //Masraf Tahsilat
                                FErpPosTanimi = "";

                            if (AErpIslemKodu == 6 && FErpBlBankaKodu == 0 && FErpPosTanimi == "") // Kredi Kartı Hesapla
                                FOKCOdemeKodu = 2;   // 2-KREDİ KARTı Ödeme Türü.
                            else
                                GetEslestirmeOdemeKodu(AErpIslemKodu, FErpBlBankaKodu, FErpPosTanimi);
                        }
                        // When no payment matches, the document is cancelled and no later record
                        // is sent.
                        if (FOKCOdemeKodu != -1)
                            OKCOdemeEkle(FOKCOdemeKodu, false);
                        else
                        {
                            SonucMesajAyarla(true, true, "HATA=ODEMEKODU=Cihaz Ödeme kodu geçersiz. Ödeme eşleştirmesi yapılamadı.");
                            BelgeFisFaturaIptal(false, false);
                            return false;
                        }
                        
                    }
                }

                int AOdemeIstemeSayisi;
                // When the document is already cancelled the request loop is skipped entirely and
                // the method still returns true.
                if (!FBelgeIptalEdildi)
                {
                    AOdemeIstemeSayisi = 0;
                    // The remaining amount is FOKCAraToplamFis minus FOKCAraToplamOdeme. Nothing
                    // in this method assigns FOKCAraToplamOdeme, so the remainder shrinks only
                    // through the calls made inside the loop, and a form result of 3 stops the
                    // loop.
                    while (((FOKCAraToplamFis - FOKCAraToplamOdeme) > 0) && (hariciSonucTipi != 3))
                    {
                        if (FBelgeIptalEdildi) return false;
                        // UygulamaGizleGoster(1) is called once, before the first request only.
                        if (AOdemeIstemeSayisi == 0) UygulamaGizleGoster(1);
                        AOdemeIstemeSayisi = AOdemeIstemeSayisi + 1;

                        if ((FOKCAraToplamFis - FOKCAraToplamOdeme) <= 0) break;
                        CihazOdemeIslemleriFormu(FOKCAraToplamFis - FOKCAraToplamOdeme);

                        // After the form closes, FOKCOdenecekTutar holds the whole remainder, so
                        // result 2 pays all of it in cash. Result 1 overwrites it with each split
                        // amount below.
                        FOKCOdenecekTutar = (FOKCAraToplamFis - FOKCAraToplamOdeme);
                        if (hariciSonucTipi == 3)
                        {
                            return false;
                        }
                        else if (hariciSonucTipi == 2)
                        {
                            OKCOdemeEkle(1, false);   // 1-Nakit Ödeme Türü, "Tam" Parametresi= false Gönderilir.
                        }
                        else if (hariciSonucTipi == 1)
                        {
                            // Result 1 sends up to three partial payments in the order card,
                            // other, cash, each only when its amount is above zero. For example,
                            // 60 card and 40 cash on a remaining 100 sends code 2 for 60 and then
                            // code 1 for 40.
                            if (hariciOdemeKKarti > 0)
                            {
                                FOKCOdenecekTutar = hariciOdemeKKarti;
                                OKCOdemeEkle(2, false); // 2-K.K.Ödeme Türü, "Tam" Parametresi= false Gönderilir.
                            }
                            if (hariciOdemeDiger > 0)
                            {
                                FOKCOdenecekTutar = hariciOdemeDiger;
                                OKCOdemeEkle(hariciOdemeKoduDiger, false); // Diğer Ödeme Türü, "Tam" Parametresi= false Gönderilir.
                            }
                            if (hariciOdemeNakit > 0)
                            {
                                FOKCOdenecekTutar = hariciOdemeNakit;
                                OKCOdemeEkle(1, false);   // 1-Nakit Ödeme Türü, "Tam" Parametresi= false Gönderilir.
                            }
                        }
                        else if (hariciSonucTipi == 4) return true;
                        // A hariciSonucTipi outside 1 to 4 adds no payment, so the loop repeats
                        // and only this count check ends it.
                        if (AOdemeIstemeSayisi > 5 && hariciSonucTipi != 3) //En fazla 5 kere otomatik veya elle ödeme istenir.
                            return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // Any exception, including a bad TARIHI date, is logged with the document type
                // name and reported as a collection error. Cancelling the device document is left
                // to the caller's failure path.
                exMessageDurumAyarla(e.Message);
                ExceptionLogKaydiAyarla(GetBelgeTipiAdi(FErpBelgeTipi), e.Message, e.StackTrace);
                SonucMesajAyarla(true, true, string.Format("HATA=ODEME=Tahsilat işleminde bir sorun meydana geldi. {0}", e.Message));
                return false;
            }
        }

        /// <summary>
        /// Ödeme İşlemleri
        /// Standart ve Erken Ürün Bilgileri Cihaza gönderildikten sonra bu metod aktif edilir.
        /// </summary>
        /// <returns></returns>
        public bool XMLSatisOdemeIslemleri()
        {
            // Reads payment rows from /WFT/KAPALIFATURA/HAREKET in the already loaded XMLERPFatura
            // and sends one device payment per row, each with the "Tam" flag false. With no rows,
            // a single cash payment of FErpToplamODENECEK is sent with the flag true instead.
            try
            {
                FexMessageSTR = "";
                bool ATamOdeme = true;
                int AErpIslemKodu = 0;
                bool AOdemeEklendi = false;
                // FOKCOdemeFarki is the gap between the device subtotal and the ERP payable total,
                // for example 100.02 - 100.00 = 0.02. It is cleared again for the single full cash
                // payment.
                FOKCOdemeFarki = FOKCAraToplamFis - FErpToplamODENECEK;
                KisaMesajAyarla(true, "Ödemelerin cihaza gönderim işlemi başlatıldı.");
                XmlNodeList xnl = XMLERPFatura.SelectNodes("/WFT/KAPALIFATURA/HAREKET");
                foreach (XmlNode xnlFaturaAltBilgiNode in xnl)
                {
                    // Any row at all switches off the full-payment fallback, even a row that later
                    // adds no payment.
                    ATamOdeme = false;
                    FErpBlBankaKodu = 0; FErpPosTanimi = ""; FOKCOdemeKodu = 0;
                    FOKCOdenecekTutar = 0;
                    // AErpIslemKodu carries over between rows when ISLEM_TURU is missing, while
                    // bank, POS and amount start from 0 or empty for each row.
                    if (xnlFaturaAltBilgiNode["ISLEM_TURU"] != null) AErpIslemKodu = StrToIntDef(xnlFaturaAltBilgiNode["ISLEM_TURU"].InnerText.Trim(), 0);
                    if (xnlFaturaAltBilgiNode["BLBNHSKODU"] != null) FErpBlBankaKodu = StrToInt64Def(xnlFaturaAltBilgiNode["BLBNHSKODU"].InnerText.Trim(), 0);
                    if (xnlFaturaAltBilgiNode["POS_DETAY"] != null) FErpPosTanimi = xnlFaturaAltBilgiNode["POS_DETAY"].InnerText.Trim();
                    if (xnlFaturaAltBilgiNode["KPB_ATUT"] != null) FOKCOdenecekTutar = StrToDecimalDef(xnlFaturaAltBilgiNode["KPB_ATUT"].InnerText.Trim(), 0);

                    FOKCOdemeKodu = 1; // Varsayılan Veriliyor.
                    // Same mapping as for collections: type 3 keeps the default code 1 without
                    // matching, and type 4 drops the POS name before matching. Type 6 with neither
                    // a bank code nor a POS name becomes code 2.
                    if (AErpIslemKodu == 3) // Masraf Hesapla
                    {
                        FErpPosTanimi = "";
                    }
                    else
                    {
                        if (AErpIslemKodu == 4) //Masraf Tahsilat
                            FErpPosTanimi = "";

                        if (AErpIslemKodu == 6 && FErpBlBankaKodu == 0 && FErpPosTanimi == "") // Kredi Kartı Hesapla
                            FOKCOdemeKodu = 2;   // 6-Ödeme Türü atanır. // K.KARTI = 2 Cihaza Gönderilen Olay...25.02.2020
                        else
                            GetEslestirmeOdemeKodu(AErpIslemKodu, FErpBlBankaKodu, FErpPosTanimi);
                    }
                    // AOdemeEklendi is overwritten on each row, so the check after the loop sees
                    // only the last row's result. An unmatched code returns false without
                    // cancelling here; SatisVerileriToOKC cancels afterwards unless the document
                    // is already cancelled.
                    if (FOKCOdemeKodu != -1)
                        AOdemeEklendi = OKCOdemeEkle(FOKCOdemeKodu, false);
                    else
                    {
                        SonucMesajAyarla(true, true, string.Format("HATA=ODEMEKODU=Ödeme kodu eşleştirilemedi. Erp Ödeme Kodu: {0}", AErpIslemKodu.ToString()));
                        return false;
                    }
                }
                // With no rows and an already cancelled document no payment is sent, so
                // AOdemeEklendi stays false and the error below is reported.
                if (ATamOdeme && !FBelgeIptalEdildi)
                {
                    FOKCOdemeFarki = 0;
                    FOKCOdemeKodu = 1;
                    FOKCOdenecekTutar = FErpToplamODENECEK;
                    AOdemeEklendi = OKCOdemeEkle(1, true);   // 1-Nakit Ödeme Türü, "Tam" Parametresi= true Gönderilir.
                }
                if (!AOdemeEklendi)
                {
                    SonucMesajAyarla(true, true, string.Format("HATA=HATA_SOR;{0} Ödeme Ekle={1} ödemesi gönderilemedi. {2}: {3}", FOKCOdemeKoduSTR, FOKCOdemeKoduSTR, FHataKodu.ToString(), FHataKoduSTR));
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                exMessageDurumAyarla(e.Message);
                ExceptionLogKaydiAyarla("SatisGonderimIslemleri", e.Message, e.StackTrace);
                SonucMesajAyarla(true, true, string.Format("HATA=HATA_SOR;ODEME=Ödeme işleminde bir sorun meydana geldi. {0}", e.Message));
                return false;
            }
        }

        /// <summary>
        /// Upper-cases the text under tr-TR so that i becomes İ and ı becomes I. For example,
        /// "çilek" becomes "ÇİLEK", where the invariant culture would give "ÇILEK".
        /// </summary>
        private string FixTurkishUpperCase(string text)
        {
            // Save the current culture information.
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;

            // Set the culture to Turkish.
            CultureInfo tr = new CultureInfo("tr-TR");
            // String.ToUpper() without arguments reads CurrentCulture, so the culture must be
            // switched before the call. Only the calling thread is affected, and it gets its
            // previous culture back before returning.
            Thread.CurrentThread.CurrentCulture = tr;

            // Convert to upper case.
            string trString = text.ToUpper();

            // Restore the original current culture.
            Thread.CurrentThread.CurrentCulture = ci;
            return trString;
        }

        /// <summary>
        /// Ürün Gönderim İşlemleri
        /// Hareket Kontrolleri Cihazdakiler ile karşılaştırılır.
        /// </summary>
        /// <returns></returns>
        public bool XMLSatisHareketIslemleri()
        {
            // Turns each /WFT/FATURAHAREKET/HAREKET node into device batch items and sends them
            // through OKCCokluUrunIndirimEkle in batches of at most 40 slots. Meanwhile it sums
            // the ERP line totals into FErpToplamHAREKET. Returns false on a department out of
            // range, a failed batch send, a total of zero or less, or an exception.
            try
            {
                FexMessageSTR = "";
                decimal FiyatKac = 0;
                decimal MiktarKac = 0;
                decimal IndirimTutari = 0;
                decimal ABrutTutar = 0;
                // FUrunSay counts the filled slots in the current batch and FUrunDongu is the next
                // array index. Both start at 0 so the first node opens a fresh request.
                FOKCBirimKodu = 1;
                FOKCPluKisimNo = 0;
                FOKCBarkodu = "";
                FErpToplamHAREKET = 0;
                FOKCBirimFiyat = 0;
                FOKCMiktari = 0;
                FOKCIndTutari = 0;
                FOKCUrunTutari = 0;
                FUrunDongu = 0;
                FUrunSay = 0;
                string AUrunStr = "";

                KisaMesajAyarla(false, "Satış hareketleri cihaza gönderiliyor");
                XmlNodeList xnl = XMLERPFatura.SelectNodes("/WFT/FATURAHAREKET/HAREKET");

                foreach (XmlNode xnlFaturaHareket in xnl)
                {
                    /* EkleSales */
                    FErpKisimKodu = -1; FOKCBarkodu = ""; FOKCBirimKodu = 1;
                    FErpSatirTutari = 0;
                    // STOK_ADI, BLSTKODU, NOEND_YZK_BIRIM_ENG, NOEND_YZK_TEMEL_FIYAT, MIKTARI_2
                    // and NOEND_YZK_INDIRIMTUTARI are read without a null check. A node missing
                    // any of them throws and the method ends in the catch; the three elements
                    // after them are optional.
                    FOKCUrunAdi = xnlFaturaHareket["STOK_ADI"].InnerText.Trim();
                    FOKCBLStokKodu = StrToInt64Def(xnlFaturaHareket["BLSTKODU"].InnerText.Trim(), 0);
                    FOKCUrunBirimi = xnlFaturaHareket["NOEND_YZK_BIRIM_ENG"].InnerText.Trim();
                    FiyatKac = StrToDecimalDef(xnlFaturaHareket["NOEND_YZK_TEMEL_FIYAT"].InnerText.Trim(), 0);
                    MiktarKac = StrToDecimalDef(xnlFaturaHareket["MIKTARI_2"].InnerText.Trim(), 0);
                    IndirimTutari = StrToDecimalDef(xnlFaturaHareket["NOEND_YZK_INDIRIMTUTARI"].InnerText.Trim(), 0);
                    if (xnlFaturaHareket["NOEND_YZK_SATIRTUTARI"] != null) FErpSatirTutari = StrToDecimalDef(xnlFaturaHareket["NOEND_YZK_SATIRTUTARI"].InnerText.Trim(), 0);
                    // When NOEND_YZK_DEPARTMAN is missing FErpKisimKodu stays -1, which later
                    // fails the department range check. Text that is present but unparsable gives
                    // 0.
                    if (xnlFaturaHareket["NOEND_YZK_DEPARTMAN"] != null) FErpKisimKodu = StrToIntDef(xnlFaturaHareket["NOEND_YZK_DEPARTMAN"].InnerText.Trim(), 0);
                    if (xnlFaturaHareket["BARKODU"] != null) FOKCBarkodu = xnlFaturaHareket["BARKODU"].InnerText.Trim();
                    // A barcode whose first character is "2" sends unit code 2. Otherwise the line
                    // keeps unit code 1.
                    if (FOKCBarkodu != "" && FOKCBarkodu.Substring(0, 1) == "2") FOKCBirimKodu = 2;
                    
                    // OKCTutarAyarla gets 100 for price and discount and 1000 for quantity. Its
                    // results are the numbers the batch items carry as padded text.
                    FOKCBirimFiyat = OKCTutarAyarla(FiyatKac, 100);
                    FOKCMiktari = OKCTutarAyarla(MiktarKac, 1000);
                    FOKCIndTutari = OKCTutarAyarla(IndirimTutari, 100);
                    // The product amount is NOEND_YZK_SATIRTUTARI plus the discount when that line
                    // total is positive. Otherwise it is quantity times price, rounded to 2 places
                    // away from zero.
                    ABrutTutar = (MiktarKac * FiyatKac);
                    if (FErpSatirTutari > 0)
                        FOKCUrunTutari = OKCTutarAyarla(FErpSatirTutari + IndirimTutari, 100);
                    else
                        FOKCUrunTutari = OKCTutarAyarla(Math.Round(ABrutTutar, 2, MidpointRounding.AwayFromZero), 100);
                    // FErpToplamHAREKET adds the net line value: the ERP line total when it is
                    // positive, otherwise rounded quantity times price minus the discount. For
                    // example, 3 x 1.335 = 4.005 rounds to 4.01 and, with a 0.50 discount, adds
                    // 3.51.
                    if (FErpSatirTutari > 0)
                        FErpToplamHAREKET = FErpToplamHAREKET + FErpSatirTutari;
                    else
                        FErpToplamHAREKET = FErpToplamHAREKET + (Math.Round((MiktarKac * FiyatKac), 2, MidpointRounding.AwayFromZero) - IndirimTutari);

                    // Departments count from 1 in the XML and from 0 on the device, so department
                    // 3 gives 2, sent as "02". Department 0 stays 0 and a missing department stays
                    // -1.
                    FOKCPluKisimNo = FErpKisimKodu;
                    if (FErpKisimKodu > 0 ) FOKCPluKisimNo = FErpKisimKodu - 1;
                    FOKCUrunAdi = FixTurkishUpperCase(FOKCUrunAdi);
                    // The name is upper-cased before it is cut to 20 characters. AUrunStr, built
                    // from the cut name, feeds both the progress message and the error message.
                    if (FOKCUrunAdi.Length > 20) FOKCUrunAdi = FOKCUrunAdi.Substring(0, 20);
                    AUrunStr = string.Format("{0}-{1}({2})", FOKCBLStokKodu.ToString(), FOKCUrunAdi, FOKCUrunBirimi);
                    FKisaMesaj = string.Format("Ürün Eklendi : {0}", AUrunStr);
                    // Only device departments 0 to 8 pass, so XML departments 0 to 9 are accepted.
                    // A department of 10 or more, or a missing one, stops the whole pass with
                    // false, after any earlier full batches have already been sent.
                    if (FOKCPluKisimNo < 0 || FOKCPluKisimNo > 8)
                    {
                        SonucMesajAyarla(true, true, string.Format("HATA=HAREKET=({0}) Kısım bilgisi hatalı. Ürün Eklenemedi: {1}", FOKCPluKisimNo.ToString(), AUrunStr));
                        return false;
                    }

                    /* İndirimli ürün son satıra sığmıyorsa mevcut paket gönderilir */
                    if (FUrunSay == 39 && IndirimTutari > 0)
                    {
                        // A discounted product needs two slots, so when 39 are filled the batch of
                        // 39 is sent first. For example, with slots 0 to 38 used, the next
                        // discounted item lands in slots 0 and 1 of a new request.
                        TranPrms.reqMem.BatchItemCnt = FUrunSay.ToString();
                        if (!OKCCokluUrunIndirimEkle()) return false;
                        FUrunSay = 0; FUrunDongu = 0;
                    }

                    /* BATCHSTRING */
                    if (FUrunSay == 0)
                    {
                        /* BatchEkleSales */
                        TranPrms.ReqTag = Tags.tag_57_ECRMultipleSaleReq;
                        // A new request and a 40-element item array are created only when the
                        // batch is empty. TranPrms is shared with every other device call, so its
                        // tag and members are replaced here.
                        TranPrms.reqMem = new Members();
                        TranPrms.rspMem = new Members();
                        TranPrms.rtbTranResult = textboxLog;
                        TranPrms.reqMem.BatchTranItems = new BatchTranItem[40];
                    }
                    if (FUrunSay <= 40)
                    {
                        FUrunSay = FUrunSay + 1;
                        // A1 marks a product item. Quantity is left-padded to 8 digits, the
                        // barcode to 13 (an empty barcode becomes thirteen zeros) and the unit
                        // price to 12, and Amount carries the same value as UnitPrice.
                        TranPrms.reqMem.BatchTranItems[FUrunDongu].ProcessType = "A1";
                        TranPrms.reqMem.BatchTranItems[FUrunDongu].DepartId = FOKCPluKisimNo.ToString().PadLeft(2, '0');
                        TranPrms.reqMem.BatchTranItems[FUrunDongu].CollId = "00";
                        TranPrms.reqMem.BatchTranItems[FUrunDongu].Quantity = FOKCMiktari.ToString().PadLeft(8, '0');
                        TranPrms.reqMem.BatchTranItems[FUrunDongu].Barcode = FOKCBarkodu.PadLeft(13, '0');
                        TranPrms.reqMem.BatchTranItems[FUrunDongu].Rate = "";
                        TranPrms.reqMem.BatchTranItems[FUrunDongu].TaxRate = "";
                        TranPrms.reqMem.BatchTranItems[FUrunDongu].UnitCode = FOKCBirimKodu.ToString();
                        TranPrms.reqMem.BatchTranItems[FUrunDongu].ItemName = FOKCUrunAdi;
                        TranPrms.reqMem.BatchTranItems[FUrunDongu].UnitPrice = FOKCBirimFiyat.ToString().PadLeft(12, '0');
                        TranPrms.reqMem.BatchTranItems[FUrunDongu].Amount = FOKCBirimFiyat.ToString().PadLeft(12, '0');
                        TranPrms.reqMem.BatchTranItems[FUrunDongu].TranId = "";
                        TranPrms.reqMem.BatchTranItems[FUrunDongu].FreeText = "";
                        if (IndirimTutari > 0)
                        {
                            // The discount fills the next slot as an A3 item with only its amount
                            // set. A discounted product therefore moves both FUrunDongu and
                            // FUrunSay on by two.
                            FUrunDongu = FUrunDongu + 1;
                            TranPrms.reqMem.BatchTranItems[FUrunDongu].ProcessType = "A3";
                            TranPrms.reqMem.BatchTranItems[FUrunDongu].DepartId = "00";
                            TranPrms.reqMem.BatchTranItems[FUrunDongu].CollId = "00";
                            TranPrms.reqMem.BatchTranItems[FUrunDongu].Quantity = "";
                            TranPrms.reqMem.BatchTranItems[FUrunDongu].Barcode = "";
                            TranPrms.reqMem.BatchTranItems[FUrunDongu].Rate = "";
                            TranPrms.reqMem.BatchTranItems[FUrunDongu].UnitCode = "";
                            TranPrms.reqMem.BatchTranItems[FUrunDongu].ItemName = "";
                            TranPrms.reqMem.BatchTranItems[FUrunDongu].UnitPrice = FOKCIndTutari.ToString().PadLeft(12, '0');
                            TranPrms.reqMem.BatchTranItems[FUrunDongu].Amount = FOKCIndTutari.ToString().PadLeft(12, '0');
                            TranPrms.reqMem.BatchTranItems[FUrunDongu].TranId = "";
                            TranPrms.reqMem.BatchTranItems[FUrunDongu].FreeText = "";
                            TranPrms.reqMem.BatchTranItems[FUrunDongu].TaxRate = "";
                            FUrunSay = FUrunSay + 1;
                        }
                        FUrunDongu = FUrunDongu + 1;
                    }
                  
                    // A full batch of 40 is sent at once. The counters are reset before the send,
                    // so the next node starts a new request because FUrunSay is 0 again.
                    if (FUrunSay == 40)
                    {
                        FUrunSay = 0; FUrunDongu = 0;
                        TranPrms.reqMem.BatchItemCnt = "40";
                        if (!OKCCokluUrunIndirimEkle()) return false;
                    }
                }

                /* Eğer Hareket Hiç Yoksa */
                if (FErpToplamHAREKET <= 0)
                {
                    // This also stops a file whose lines net to zero or less, not only an empty
                    // node list.
                    SonucMesajAyarla(true, true, "HATA=HAREKET=Satis dosyasında hareket kaydı mevcut değil.");
                    return false;
                }

                /* 40 kayıt dolmamışsa */
                if (FUrunSay > 0)
                {
                    // Sends the partly filled last batch with its slot count. When the count ended
                    // at exactly 40, that batch was already sent and FUrunSay is 0.
                    TranPrms.reqMem.BatchItemCnt = FUrunSay.ToString();
                    if (!OKCCokluUrunIndirimEkle()) return false;
                }
                return true;
            }
            catch (Exception e)
            {
                exMessageDurumAyarla(e.Message);
                ExceptionLogKaydiAyarla("XMLSatisHareketIslemleri", e.Message, e.StackTrace);
                SonucMesajAyarla(true, true, string.Format("HATA=HAREKET=. {0}", e.Message));
                return false;
            }
        }

        /// <summary>
        /// EXPane Ekranına Toplam Hareketler ve Kalan Ödeme Tutarını Yansıtır.
        /// </summary>
        public void KalanTutarMesajAyarla()
        {
            // The remaining amount is FOKCAraToplamFis minus FOKCAraToplamOdeme. The total shown
            // is the ERP line sum from the product pass, or the device subtotal once
            // SatisVerileriToOKC has copied it into FErpToplamHAREKET.
            KisaMesajAyarla(false, string.Format("Toplam Tutar : {0} / Kalan Tutar : {1}", FErpToplamHAREKET.ToString(), (FOKCAraToplamFis - FOKCAraToplamOdeme).ToString()));
        }

        /// <summary>
        /// Satis Dosyasından Cihaza Satış Gönderim İşlemleri
        /// </summary>
        /// <returns></returns>
        public bool SatisVerileriToOKC()
        {
            // Runs one document end to end: ping, cancel a pending device document when needed,
            // ping again, then run either the sale steps (start, products, subtotal, payments) or
            // the collection step. The document is completed only if the payments cover the
            // subtotal, and a failing step cancels it unless FBelgeIptalEdildi is already set.
            FexMessageSTR = "";
            FBelgeSatirMesaji = "";
            if (!OKCPing())
                return false;

            // With FBelgeDrmKodu 3 or 4, the device document is cancelled when FErpBelgeTipi or
            // FTahsilatKodu is positive, after a note is written on it. The note says the document
            // type changed when FErpBelgeTipi is positive, otherwise that the sale changed in the
            // ERP.
            if (FBelgeDrmKodu == 3 || FBelgeDrmKodu == 4)
            {
                if (FErpBelgeTipi > 0 || FTahsilatKodu > 0)
                {
                    string Aciklama = "Not: ERPde SATIŞ DEĞİŞTİ";
                    if (FErpBelgeTipi > 0) Aciklama = "Not: BELGE TİPİ DEĞİŞTİ.";
                    BelgeyeAciklamaYaz(Aciklama);
                    if (!BelgeFisFaturaIptal(false, false))
                    {
                        SonucMesajAyarla(true, true, string.Format("HATA=Tamamlanmayan Satış=Cihazda önceki {0} tamamlanmamış bu satış iptal edilemedi. Mevcut satışı yeniden gönderiniz.", GetBelgeTipiAdi(FErpBelgeTipi)));
                        return false;
                    }
                }
            }

            FBelgeSatirMesaji = "";
            // FBelgeIptalEdildi is cleared only after the possible cancel above, so the later
            // steps start as not cancelled.
            FBelgeIptalEdildi = false;

            if (!OKCPing())
                return false;
            // FTahsilatKodu 0 runs the sale steps, and a positive value runs only the collection
            // step.
            if (FTahsilatKodu == 0)
            {
                if (FBelgeDrmKodu != 3 && FBelgeDrmKodu != 4)
                {
                    if (!BelgeFisFaturaBaslat()) //OKC Fiş veya Fatura Başlat.
                    {
                        SonucMesajAyarla(true, true, string.Format("HATA=Belge Başlatma={0} başlatılamadı. {1}: {2}", GetBelgeTipiAdi(FErpBelgeTipi), FHataKodu.ToString(), FHataKoduSTR));
                        return false;
                    }
                }
                /* ÜRÜN HAREKETLERİ */
                if (!XMLSatisHareketIslemleri() && !FBelgeIptalEdildi) { BelgeFisFaturaIptal(true, false); return false; }
                /* SATIŞ BİLGİLERİ */
                if (!OKCFisAraToplamAl() && !FBelgeIptalEdildi)
                {
                    BelgeFisFaturaIptal(true, false);
                    return false;
                }
                // From here FErpToplamHAREKET holds the device subtotal instead of the sum of the
                // ERP lines.
                FErpToplamHAREKET = FOKCAraToplamFis; // 22.02.2021 OKCFisAraToplamAl() Yerine Bu Atama Kullanılıyor.
                /* Ödeme Bilgisi Gönder */
                if (!XMLSatisOdemeIslemleri() && !FBelgeIptalEdildi)
                {
                    BelgeFisFaturaIptal(true, true);
                    return false;
                }
            }
            if (FTahsilatKodu > 0)
            {
                /* Tahsilat Bilgisi Gönder */
                if (!TahsilatOdemeKalemiEkle() && !FBelgeIptalEdildi)
                {
                    BelgeFisFaturaIptal(true, false);
                    return false;
                }
            }
            // Completion needs at least one recorded payment, nothing left to pay and no cancel. A
            // step that failed after the document was already cancelled falls through to here,
            // because each failure condition above also requires !FBelgeIptalEdildi. It then lands
            // in the else branch, which sends no second cancel.
            if (FOKCAraToplamOdeme > 0 && (FOKCAraToplamFis - FOKCAraToplamOdeme) <= 0 && !FBelgeIptalEdildi)
            {
                if (!BelgeFisFaturaTamamla())
                    return false;
                else
                    return true;
            }
            else
            {
                SonucMesajAyarla(true, true, string.Format("HATA=Belge Tamamlama={0} tamamlanamadı. {1}: {2}", GetBelgeTipiAdi(FErpBelgeTipi), FHataKodu.ToString(), FHataKoduSTR));
                if(!FBelgeIptalEdildi) BelgeFisFaturaIptal(true, false);
                return false;
            }
        }

        /// <summary>
        /// SATIŞ DOSYALARINI OKUYARAK İŞLEME DEVAM ET
        /// Belge Başlat-> Hareket Ekle -> Ödeme Ekle -> Belge Tamamla
        /// </summary>
        /// <returns>İşlem Başarılı ise True Başarısız ise False olarak döndürülür.</returns>
        public bool SatisGonderimIslemleri()
        {
            try
            {
                // Entry point for one sale or collection run. FIslemKodu CARITAHSILAT sets
                // FTahsilatKodu to 1 and FATURATAHSILAT sets it to 2. IslemOncesiKontroller must
                // pass first, and invoice master data is read only for sales.
                FKontrol = true;
                FexMessageSTR = "";
                // The operation log is cleared at the start, so the saved file holds only this
                // run.
                MStrIslemLoglari.Clear();
                string Islem = "Satış işlemi başlatıldı";
                if (FIslemKodu == "CARITAHSILAT" || FIslemKodu == "FATURATAHSILAT")
                {
                    FTahsilatKodu = 1;
                    Islem = "Cari tahsilat işlemi başlatıldı";
                    if (FIslemKodu == "FATURATAHSILAT")
                    {
                        FTahsilatKodu = 2;
                        Islem = "Fatura tahsilat işlemi başlatıldı";                        
                    }
                }
                KisaMesajAyarla(false, Islem);
                if (!IslemOncesiKontroller())
                    return false;

                // Collections skip FaturaMasterBilgileriAl and reach SatisVerileriToOKC with
                // FKontrol still true.
                if (FTahsilatKodu == 0)
                    FKontrol = FaturaMasterBilgileriAl();

                if (FKontrol)
                {
                    FKontrol = SatisVerileriToOKC();
                }

                // The log is saved whether sending succeeded or not, but only when FLogKayitERP is
                // 1, something was logged and IslemYedekKlasoruOlustur returns a folder. The file
                // is named after the timestamp from GetZamanDegeriDateTime.
                if (FLogKayitERP == 1 && MStrIslemLoglari.Text.Trim() != "")
                {
                    string LogKlasor = IslemYedekKlasoruOlustur();
                    if (LogKlasor != "")
                        MStrIslemLoglari.SaveToFile(LogKlasor + string.Format("\\{0}.txt", GetZamanDegeriDateTime(DateTime.Now)));
                }

                if (FKontrol) return true;

                return false;
            }
            catch (Exception e)
            {
                exMessageDurumAyarla(e.Message);
                ExceptionLogKaydiAyarla("SatisGonderimIslemleri", e.Message, e.StackTrace);
                SonucMesajAyarla(true, true, string.Format("HATA=Satış Gönderim=Satış gönderim işlemlerinde hata oluştu. {0} \r\n {1}", e.Message, e.StackTrace));
                // timerSatis is switched on only in this exception path; the normal return paths
                // leave it untouched here.
                timerSatis.Enabled = true;
                return false;
            }
        }

        /// <summary>
        /// Çekmece Satuasını Kontrol Etmek İçin OKCden veri çeker
        /// </summary>
        /// <returns></returns>
        private bool GetCekmeceDurumuAl()
        {
            try
            {
                FexMessageSTR = "";
                // FDrawerStat and FDrawerStatStr are cleared first, so a caller reads 0 and empty
                // text unless the device exchange sets them. Success is judged only by FHataKodu
                // being 0.
                FDrawerStat = 0;
                FDrawerStatStr = "";
                FGenelIslemVar = true;
                TranPrms.ReqTag = Tags.tag_53_ECRDrawerStatusReq;
                OKCSendCmd2ECRCalistirNormal(TranPrms);
                return (FHataKodu == 0);
            }
            catch (Exception e)
            {
                exMessageDurumAyarla("Çekmece durumu almınırken bir hata oluştu. ex: " + e.Message);
                ExceptionLogKaydiAyarla("GetCekmeceDurumuAl", e.Message, e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Çekmeceyi Açar
        /// </summary>
        /// <returns></returns>
        private bool CekmeceAc()
        {
            try
            {
                FexMessageSTR = "";
                // The open request is sent only after a successful status read that reports 0. A
                // status of 2 gets a message with its text, and every other outcome gets the
                // generic could-not-read message. Results go through KisaMesajAyarla, not
                // SonucMesajAyarla.
                if (GetCekmeceDurumuAl() && FDrawerStat == 0) /* FDrawerStat 0=Çekmece Kapalı*/
                {
                    TranPrms.ReqTag = Tags.tag_52_ECRDrawerOpenReq;
                    OKCSendCmd2ECRCalistirNormal(TranPrms);
                    if (FHataKodu == 0)
                    {
                        KisaMesajAyarla(false, "Çekmece açma isteği gönderildi.");
                        return true;
                    }
                    else
                    {
                        KisaMesajAyarla(false, string.Format("Çekmece açma isteği yapılamadı. {0}: {1}", FHataKodu.ToString(), FHataKoduSTR));
                        return false;
                    }
                }
                else
                {
                    if (FDrawerStat == 2) KisaMesajAyarla(false, string.Format("Çekmece durumu hatalı. {0}: {1}", FDrawerStat.ToString(), FDrawerStatStr));
                    else KisaMesajAyarla(false, "Çekmece durumu alınamadığı için çekmece açma isteği yapılamadı.");
                    return false;
                }
            }
            catch (Exception e)
            {
                exMessageDurumAyarla("Çekmece açma isteği gönderilirken bir hata oluştu. ex: " + e.Message);
                ExceptionLogKaydiAyarla("CekmeceAc", e.Message, e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// KDV Tanımlarını Okumak İçin Api ile Cihazdan Bilgi Alır
        /// </summary>
        /// <returns></returns>
        public bool GetKDVTanimBilgileri()
        {
            try
            {
                // Marks FGenelIslemVar, sets the tag on the shared TranPrms, sends it, and treats
                // FHataKodu 0 as success. The result goes out through SonucMesajAyarla with a
                // TAMAM or HATA prefix.
                FGenelIslemVar = true;
                TranPrms.ReqTag = Tags.tag_37_ECRGetKDVRateReq;
                OKCSendCmd2ECRCalistirNormal(TranPrms);
                if (FHataKodu == 0)
                {
                    SonucMesajAyarla(true, true, "TAMAM=KDV Bilgileri=KDV Tanım bilgileri alındı.");
                    return true;
                }
                else
                {
                    SonucMesajAyarla(true, true, string.Format("HATA=KDV Bilgileri=KDV Tanım bilgileri alınamadı. {0}: {1}", FHataKodu.ToString(), FHataKoduSTR));
                    return false;
                }
            }
            catch (Exception e)
            {
                exMessageDurumAyarla(e.Message);
                ExceptionLogKaydiAyarla("GetKDVTanimBilgileri", e.Message, e.StackTrace);
                SonucMesajAyarla(true, true, string.Format("HATA=KDV Bilgileri=KDV Tanım bilgileri alımında bir hata oluştu. {0}", e.Message));
                return false;
            }
        }

        /// <summary>
        /// Kısım Tanımlarını Okumak İçin Api ile Cihazdan Bilgi Alır
        /// </summary>
        /// <returns></returns>
        public bool GetKisimTanimBilgileri()
        {
            try
            {
                // Works like GetKDVTanimBilgileri, with the menu request tag and department texts.
                FGenelIslemVar = true;
                TranPrms.ReqTag = Tags.tag_61_ECRGetMenuReq;
                OKCSendCmd2ECRCalistirNormal(TranPrms);
                if (FHataKodu == 0)
                {
                    SonucMesajAyarla(true, true, "TAMAM=Kısım Bilgileri=Kısım Tanım bilgileri alındı.");
                    return true;
                }
                else
                {
                    SonucMesajAyarla(true, true, string.Format("HATA=Kısım Bilgileri=Kısım Tanım bilgileri alınamadı. {0}: {1}", FHataKodu.ToString(), FHataKoduSTR));
                    return false;
                }
            }
            catch (Exception e)
            {
                exMessageDurumAyarla(e.Message);
                ExceptionLogKaydiAyarla("GetKisimTanimBilgileri", e.Message, e.StackTrace);
                SonucMesajAyarla(true, true, string.Format("HATA=Kısım Bilgileri=Kısım Tanım bilgileri alımında bir hata oluştu. {0}", e.Message));
                return false;
            }
        }

        /// <summary>
        /// Banka Tanımlarını Okumak İçin Api ile Cihazdan Bilgi Alır
        /// </summary>
        /// <returns></returns>
        public bool GetBankaTanimBilgileri()
        {
            try
            {
                // Works like GetKDVTanimBilgileri, with the bank definition request tag and bank
                // texts.
                FGenelIslemVar = true;
                TranPrms.ReqTag = Tags.tag_59_ECRbankaTanimRequest;
                OKCSendCmd2ECRCalistirNormal(TranPrms);
                if (FHataKodu == 0)
                {
                    SonucMesajAyarla(true, true, "TAMAM=Banka Bilgileri=Banka Tanım bilgileri alındı.");
                    return true;
                }
                else
                {
                    SonucMesajAyarla(true, true, string.Format("HATA=Banka Bilgileri=Banka Tanım bilgileri alınamadı. {0}: {1}", FHataKodu.ToString(), FHataKoduSTR));
                    return false;
                }
            }
            catch (Exception e)
            {
                exMessageDurumAyarla(e.Message);
                ExceptionLogKaydiAyarla("GetBankaTanimBilgileri", e.Message, e.StackTrace);
                SonucMesajAyarla(true, true, string.Format("HATA=Banka Bilgileri=Banka Tanım bilgileri alımında bir hata oluştu. {0}", e.Message));
                return false;
            }
        }
    }
}
