// The fiscal cash register (ÖKC) stand-in: it keeps the device's state (cashier, mode, the open
// document, the day's totals, the Z records, the card batch, the drawer) and works out every
// answer from the requests it gets. What a device would print goes to Kagit and the console.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PCPOSOKC;

namespace OkcCihaz
{
    public class Satir
    {
        public int Kisim;
        public string Ad;
        public long Tutar, Indirim;
    }

    public class KartOdemesi
    {
        public string AcquirerId, BatchNum, StanNum, AuthCode, CardNum;
        public long Tutar;
        public bool Iptal;
    }

    public class GunToplami
    {
        public int ZNo, FisSay, IptalSay;
        public DateTime Tarih = DateTime.Today;
        public long Toplam;
        public SortedDictionary<int, long> Kdv = new SortedDictionary<int, long>();
        public SortedDictionary<int, long> Odeme = new SortedDictionary<int, long>();
    }

    public class Belge
    {
        public string Tip;
        public long TahsilatTutari = -1;
        public List<Satir> Satirlar = new List<Satir>();
        public List<KeyValuePair<int, long>> Odemeler = new List<KeyValuePair<int, long>>();
        public long Toplam { get { return TahsilatTutari >= 0 ? TahsilatTutari : Satirlar.Sum(s => s.Tutar - s.Indirim); } }
        public long Odenen { get { return Odemeler.Sum(o => o.Value); } }
    }

    public class Cihaz
    {
        public const string Marka = "SANAL OKC", Model = "OKC-TEST", SeriNo = "OK00000001", MaliNo = "OK00000001", Versiyon = "1.0.0";
        public static readonly string[] KdvSlotlari = { "01", "10", "20", "00", "ff", "ff", "ff", "ff" };
        public static readonly string[] Bankalar = { "0062", "0046", "0064" };
        private static readonly string[] FKasiyerler = { "00", "01", "02", "03" };
        private const string FKasiyerSifresi = "1234";

        public volatile bool KagitYok;
        public int Port;
        public string EcrMode = "02", KasiyerId = "255", EcrConfig, LogoName;
        public int TranStatus = 1, FisNo = 0;
        public Belge AcikBelge;
        public GunToplami Gun = new GunToplami { ZNo = 1 };
        public List<GunToplami> ZKayitlari = new List<GunToplami>();
        public List<KartOdemesi> KartBatch = new List<KartOdemesi>();

        private readonly object FKilit = new object();
        private readonly List<string> FKagit = new List<string>();
        private readonly List<TcpClient> FIstemciler = new List<TcpClient>();
        private TcpListener FDinleyici;
        private DateTime FCekmeceAcildi = DateTime.MinValue;

        public void Baslat(int APort)
        {
            FDinleyici = new TcpListener(IPAddress.Loopback, APort);
            FDinleyici.Start();
            Port = ((IPEndPoint)FDinleyici.LocalEndpoint).Port;
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient AIstemci;
                    try { AIstemci = FDinleyici.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    lock (FIstemciler) FIstemciler.Add(AIstemci);
                    new Thread(() => Baglanti(AIstemci)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        public void Durdur()
        {
            FDinleyici.Stop();
            lock (FIstemciler) FIstemciler.ForEach(i => i.Close());
        }

        /// <summary>Everything printed so far, one line each.</summary>
        public string Kagit
        {
            get { lock (FKagit) return string.Join("\n", FKagit); }
        }

        private void Yaz(string AFormat, params object[] AArgs)
        {
            string ASatir = string.Format(CultureInfo.InvariantCulture, AFormat, AArgs);
            lock (FKagit) FKagit.Add(ASatir);
            Console.WriteLine(ASatir);
        }

        private static string TL(long AKurus)
        {
            return (AKurus / 100m).ToString("0.00", CultureInfo.InvariantCulture);
        }

        private static long Sayi(string AMetin)
        {
            long ASonuc;
            return long.TryParse((AMetin ?? "").Trim(), out ASonuc) ? ASonuc : 0;
        }

        private static int KdvOrani(int AKisim)
        {
            return int.Parse(KdvSlotlari[AKisim % 4]);
        }

        /// <summary>FreeText: format (2), layout (2), the length in hex (2), the ISO-8859-9 bytes in hex.</summary>
        private static string SerbestMetin(string AFreeText)
        {
            try
            {
                int AUzunluk = Convert.ToInt32(AFreeText.Substring(4, 2), 16);
                return Encoding.GetEncoding("iso-8859-9").GetString(Utils.HexStr2ByteArr(AFreeText.Substring(6, AUzunluk * 2)));
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void Baglanti(TcpClient AIstemci)
        {
            bool AEslesti = false;
            using (AIstemci)
            {
                Stream AAkis = AIstemci.GetStream();
                while (true)
                {
                    EcrFrame AIstek;
                    try { AIstek = EcrFrame.Read(AAkis); }
                    catch (Exception) { return; }
                    Members ACevap;
                    lock (FKilit) ACevap = Cevapla(AIstek.Tag, AIstek.Mem, ref AEslesti);
                    // Without paper the request is carried out but no answer is sent.
                    if (KagitYok) continue;
                    try { EcrFrame.Write(AAkis, AIstek.Tag, ACevap); }
                    catch (Exception) { return; }
                    if (AIstek.Tag == Tags.tag_47_ECRRestartReq) return;
                }
            }
        }

        private Members Cevapla(Tags ATag, Members AIstek, ref bool AEslesti)
        {
            Members ACevap = new Members();
            int AHata = 0;
            if (ATag == Tags.tag_03_ECRConnectionReq)
            {
                AEslesti = true;
                Kimlik(ref ACevap);
                ACevap.groupDF41.ExtDevVendorName = AIstek.groupDF41.ExtDevVendorName;
                ACevap.groupDF41.ExtDevModel = AIstek.groupDF41.ExtDevModel;
                ACevap.groupDF41.ExtDevSerial = AIstek.groupDF41.ExtDevSerial;
            }
            else if (!AEslesti)
                AHata = 251;
            else switch (ATag)
            {
                case Tags.tag_11_ECRDeviceStatusReq:
                    Kimlik(ref ACevap);
                    ACevap.EcrMode = EcrMode;
                    ACevap.CashierId = KasiyerId;
                    ACevap.TranStatus = TranStatus.ToString();
                    ACevap.ZNum = Gun.ZNo.ToString("D4");
                    ACevap.ReceiptNum = FisNo.ToString("D4");
                    ACevap.EJNum = "0001";
                    ACevap.FiscalId = MaliNo;
                    ACevap.AppVersion = Versiyon;
                    ACevap.TranDate = DateTime.Now.ToString("yyMMdd");
                    ACevap.TranTime = DateTime.Now.ToString("HHmmss");
                    break;
                case Tags.tag_41_ECRCashierLogonReq:
                    AHata = KasiyerKontrolu(AIstek);
                    if (AHata == 0) KasiyerId = AIstek.CashierId;
                    break;
                case Tags.tag_43_ECRCashierLockLogonReq:
                    AHata = KasiyerKontrolu(AIstek);
                    if (AHata == 0 && AIstek.EcrMode != "02" && AIstek.EcrMode != "03") AHata = 5;
                    if (AHata == 0) EcrMode = AIstek.EcrMode;
                    break;
                case Tags.tag_15_ECRStartDocumentReq: AHata = BelgeAc(AIstek); break;
                case Tags.tag_19_ECRReceiptLineReq: AHata = SatirIslemi(AIstek); break;
                case Tags.tag_57_ECRMultipleSaleReq: AHata = CokluSatis(AIstek); break;
                case Tags.tag_21_ECRPriceChangeReq: Toplamlar(ref ACevap); break;
                case Tags.tag_23_ECRPaymentLineReq: AHata = Odeme(AIstek, ref ACevap); break;
                case Tags.tag_26_ECRCardInfoReq:
                    KartOdemesi AKart = KartBatch.LastOrDefault();
                    if (AKart == null) AHata = 268;
                    else KartBilgisi(AKart, ref ACevap);
                    break;
                case Tags.tag_29_ECRBelgeMesajiReq:
                    string AMetin = SerbestMetin(AIstek.FreeText);
                    if (AMetin == null) AHata = 4;
                    else Yaz("{0}", AMetin);
                    break;
                case Tags.tag_17_ECREndDocumentReq: AHata = BelgeKapat(AIstek); break;
                case Tags.tag_31_ECRReportReq: AHata = Rapor(AIstek); break;
                case Tags.tag_37_ECRGetKDVRateReq: ACevap.VatRates = string.Concat(KdvSlotlari); break;
                case Tags.tag_61_ECRGetMenuReq:
                    ACevap.DepList = Enumerable.Range(0, 8).Select(i => new DepListTable
                    {
                        Idx = i.ToString("D2"), TaxGroupId = (i % 4).ToString(), Name = "KISIM " + (i + 1),
                        LimitPrice = "000000100000", UnitPrice = "000000000000", Unit = "ADET", Programmed = "1"
                    }).ToArray();
                    break;
                case Tags.tag_59_ECRbankaTanimRequest:
                    ACevap.BankList = Bankalar.Select(b => new BankListTable { AcquirerId = b, BankStat = "1", BankVersion = "0001" }).ToArray();
                    ACevap.BankListCnt = Bankalar.Length;
                    break;
                case Tags.tag_45_ECRSetupReq:
                    EcrConfig = AIstek.EcrConfig;
                    LogoName = AIstek.LogoName;
                    Yaz("AYARLAR: {0} {1}", EcrConfig, LogoName);
                    break;
                case Tags.tag_47_ECRRestartReq:
                    AEslesti = false;
                    Yaz("*** CİHAZ YENİDEN BAŞLATILIYOR ***");
                    break;
                case Tags.tag_52_ECRDrawerOpenReq:
                    FCekmeceAcildi = DateTime.Now;
                    Yaz("*** ÇEKMECE AÇILDI ***");
                    break;
                case Tags.tag_53_ECRDrawerStatusReq:
                    // An opened drawer closes again by itself after three seconds.
                    ACevap.DrawerStat = (DateTime.Now - FCekmeceAcildi).TotalSeconds < 3 ? "1" : "0";
                    break;
                default:
                    AHata = 30;
                    break;
            }
            ACevap.InternalErrNum = AHata.ToString();
            return ACevap;
        }

        private void Kimlik(ref Members ACevap)
        {
            ACevap.groupDF41.EcrVendorName = Marka;
            ACevap.groupDF41.EcrModel = Model;
            ACevap.groupDF41.EcrSerial = SeriNo;
            // Bits 0 (paired), 2 (fiscal), 3 (user mode) and 4 (parameters loaded) set.
            ACevap.groupDF6F.status = "1D";
        }

        private int KasiyerKontrolu(Members AIstek)
        {
            return FKasiyerler.Contains(AIstek.CashierId) && AIstek.CashierPwd == FKasiyerSifresi ? 0 : 203;
        }

        private static string BelgeAdi(string ATip)
        {
            switch (ATip)
            {
                case "02": return "FATURA";
                case "03": return "E-FATURA";
                case "04": return "E-ARŞİV FATURA";
                case "05": return "YEMEK KARTI FİŞİ";
                case "0F": return "CARİ TAHSİLAT";
                case "08": return "FATURA TAHSİLATI";
                default: return "FİŞ";
            }
        }

        private int BelgeAc(Members AIstek)
        {
            if (KasiyerId == "255") return 219;
            if (EcrMode != "02") return 15;
            if (TranStatus != 1) return 220;
            Belge ABelge = new Belge { Tip = AIstek.DocumentType };
            switch (AIstek.DocumentType)
            {
                case "00": break;
                case "02": case "03": case "04":
                    if (string.IsNullOrEmpty(AIstek.Tckn) && string.IsNullOrEmpty(AIstek.Vkn)) return 2;
                    break;
                case "05":
                    if (string.IsNullOrEmpty(AIstek.Title)) return 2;
                    break;
                case "0F": case "08":
                    ABelge.TahsilatTutari = Sayi(AIstek.Amount) + (AIstek.DocumentType == "08" ? Sayi(AIstek.Commision) : 0);
                    if (ABelge.TahsilatTutari <= 0) return 222;
                    break;
                default: return 5;
            }
            AcikBelge = ABelge;
            TranStatus = 3;
            FisNo++;
            Yaz("{0} NO:{1:D4}  KASİYER:{2}  {3:dd.MM.yyyy HH:mm}", BelgeAdi(ABelge.Tip), FisNo, KasiyerId, DateTime.Now);
            if (!string.IsNullOrEmpty(AIstek.Tckn)) Yaz("TCKN: {0}", AIstek.Tckn);
            if (!string.IsNullOrEmpty(AIstek.Vkn)) Yaz("VKN: {0}", AIstek.Vkn);
            if (!string.IsNullOrEmpty(AIstek.Title)) Yaz("{0}", AIstek.Title);
            if (!string.IsNullOrEmpty(AIstek.BillSerialNo)) Yaz("BELGE NO: {0}", AIstek.BillSerialNo);
            if (ABelge.TahsilatTutari >= 0)
                Yaz("TAHSİLAT {0}  KOMİSYON {1}", TL(Sayi(AIstek.Amount)), TL(ABelge.TahsilatTutari - Sayi(AIstek.Amount)));
            return 0;
        }

        /// <summary>A1 adds an item (department 0 to 7, amount above zero); A3 discounts the last one.</summary>
        private int KalemEkle(string AIslem, long AKisim, long ATutar, string AAd)
        {
            if (AIslem == "A1")
            {
                if (AKisim < 0 || AKisim > 7) return 221;
                if (ATutar <= 0) return 222;
                AcikBelge.Satirlar.Add(new Satir { Kisim = (int)AKisim, Ad = AAd, Tutar = ATutar });
                Yaz("{0,-20} %{1,-2} {2,10}", AAd, KdvOrani((int)AKisim), TL(ATutar));
                return 0;
            }
            if (AIslem == "A3")
            {
                Satir ASon = AcikBelge.Satirlar.LastOrDefault();
                if (ASon == null || ATutar <= 0 || ATutar > ASon.Tutar - ASon.Indirim) return 232;
                ASon.Indirim += ATutar;
                Yaz("{0,-24} {1,10}", "İNDİRİM", "-" + TL(ATutar));
                return 0;
            }
            return 5;
        }

        private int SatirIslemi(Members AIstek)
        {
            if (AIstek.ProcessType == "A7")
            {
                if (AcikBelge == null) return 201;
                Yaz("*** {0} İPTAL EDİLDİ ***", BelgeAdi(AcikBelge.Tip));
                AcikBelge = null;
                TranStatus = 1;
                Gun.IptalSay++;
                return 0;
            }
            if (AcikBelge == null || TranStatus != 3 || AcikBelge.TahsilatTutari >= 0) return 201;
            return KalemEkle(AIstek.ProcessType, Sayi(AIstek.DepartmentId), Sayi(AIstek.Amount), AIstek.ItemName);
        }

        /// <summary>
        /// The first BatchItemCnt rows; an item's amount is UnitPrice x Quantity / 1000, and a
        /// line with its quantity and unit (UnitCode 2 KG, else ADET) is printed before it.
        /// </summary>
        private int CokluSatis(Members AIstek)
        {
            if (AcikBelge == null || TranStatus != 3 || AcikBelge.TahsilatTutari >= 0) return 201;
            long ASay = Sayi(AIstek.BatchItemCnt);
            if (AIstek.BatchTranItems == null || ASay < 1 || ASay > AIstek.BatchTranItems.Length) return 5;
            for (int i = 0; i < ASay; i++)
            {
                BatchTranItem AKalem = AIstek.BatchTranItems[i];
                if (AKalem.ProcessType == "A1")
                    Yaz("{0:0.###} {1} X {2}", Sayi(AKalem.Quantity) / 1000m, AKalem.UnitCode == "2" ? "KG" : "ADET", TL(Sayi(AKalem.UnitPrice)));
                long ATutar = AKalem.ProcessType == "A1"
                    ? (long)Math.Round(Sayi(AKalem.UnitPrice) * Sayi(AKalem.Quantity) / 1000m, MidpointRounding.AwayFromZero)
                    : Sayi(AKalem.Amount);
                int AHata = KalemEkle(AKalem.ProcessType, Sayi(AKalem.DepartId), ATutar, AKalem.ItemName);
                if (AHata != 0) return AHata;
            }
            return 0;
        }

        private void Toplamlar(ref Members ACevap)
        {
            Belge ABelge = AcikBelge ?? new Belge();
            List<VATGroupTotalTable> AKdvler = new List<VATGroupTotalTable>();
            if (ABelge.TahsilatTutari >= 0)
                AKdvler.Add(new VATGroupTotalTable { VatRate = "00", TotalAmount = ABelge.TahsilatTutari.ToString("D12"), TotalVatAmt = "000000000000" });
            else
                foreach (var AGrup in ABelge.Satirlar.GroupBy(s => KdvOrani(s.Kisim)).OrderBy(g => g.Key))
                {
                    long ATutar = AGrup.Sum(s => s.Tutar - s.Indirim);
                    long AKdv = (long)Math.Round(ATutar * AGrup.Key / (100m + AGrup.Key), MidpointRounding.AwayFromZero);
                    AKdvler.Add(new VATGroupTotalTable { VatRate = AGrup.Key.ToString("D2"), TotalAmount = ATutar.ToString("D12"), TotalVatAmt = AKdv.ToString("D12") });
                }
            ACevap.VATGrpTotal = AKdvler.ToArray();
            ACevap.VatGrpItemCnt = AKdvler.Count;
            ACevap.PaymentSummary = ABelge.Odemeler.GroupBy(o => o.Key).OrderBy(g => g.Key).Select(g => new PaymentSummaryTable
            {
                PaymentType = g.Key.ToString("D2"), Count = g.Count().ToString(), Amount = g.Sum(o => o.Value).ToString("D12")
            }).ToArray();
            ACevap.PaymentSummryCnt = ACevap.PaymentSummary.Length;
        }

        private static string OdemeAdi(int ATip)
        {
            string[] AAdlar = { "NAKİT", "KREDİ KARTI", "DÖVİZ", "ÇEK", "YEMEK KARTI", "YEMEK ÇEKİ", "YEMEK KARTI (HARİCİ)", "MOBİL ÖDEME", "DİĞER ÖDEME", "KREDİ" };
            return AAdlar[ATip - 1];
        }

        private static void KartBilgisi(KartOdemesi AKart, ref Members ACevap)
        {
            ACevap.AcquirerId = AKart.AcquirerId;
            ACevap.BatchNum = AKart.BatchNum;
            ACevap.StanNum = AKart.StanNum;
            ACevap.AuthCode = AKart.AuthCode;
            ACevap.CardNum = AKart.CardNum;
            ACevap.Amount = AKart.Tutar.ToString("D12");
        }

        /// <summary>
        /// Cash may go over the open amount, other kinds may not. A card payment is kept in the
        /// card batch; ProcessType 30 voids the card payment with the same acquirer, batch and stan.
        /// </summary>
        private int Odeme(Members AIstek, ref Members ACevap)
        {
            if (AIstek.ProcessType == "30")
            {
                KartOdemesi AIptal = KartBatch.FirstOrDefault(k => !k.Iptal && k.AcquirerId == AIstek.AcquirerId && k.BatchNum == AIstek.BatchNum && k.StanNum == AIstek.StanNum);
                if (AIptal == null) return 265;
                AIptal.Iptal = true;
                Yaz("*** KART ÖDEMESİ İPTAL *** {0} ACQ:{1} BATCH:{2} STAN:{3}", TL(AIptal.Tutar), AIptal.AcquirerId, AIptal.BatchNum, AIptal.StanNum);
                return 0;
            }
            int ATip = (int)Sayi(AIstek.PaymentType);
            if (ATip < 1 || ATip > 10) return 272;
            if (AcikBelge == null || TranStatus != 3) return 201;
            long ATutar = Sayi(AIstek.Amount);
            if (ATutar <= 0 || (ATip != 1 && ATutar > AcikBelge.Toplam - AcikBelge.Odenen)) return 222;
            AcikBelge.Odemeler.Add(new KeyValuePair<int, long>(ATip, ATutar));
            Yaz("{0,-24} {1,10}", OdemeAdi(ATip), TL(ATutar));
            if (ATip == 2)
            {
                int AStan = KartBatch.Count + 1;
                KartOdemesi AKart = new KartOdemesi
                {
                    AcquirerId = Bankalar[0], BatchNum = "000001", StanNum = AStan.ToString("D6"),
                    AuthCode = (AStan * 7919 % 1000000).ToString("D6"), CardNum = "540061******" + AStan.ToString("D4"), Tutar = ATutar
                };
                KartBatch.Add(AKart);
                KartBilgisi(AKart, ref ACevap);
                Yaz("KART: {0}  ONAY KODU: {1}", AKart.CardNum, AKart.AuthCode);
            }
            if (AcikBelge.Odenen >= AcikBelge.Toplam) TranStatus = 4;
            return 0;
        }

        private int BelgeKapat(Members AIstek)
        {
            if (AcikBelge == null || TranStatus != 4) return 223;
            long AToplam = AcikBelge.Toplam, AParaUstu = AcikBelge.Odenen - AToplam;
            Yaz("{0,-24} {1,10}", "TOPLAM", TL(AToplam));
            if (AParaUstu > 0) Yaz("{0,-24} {1,10}", "PARA ÜSTÜ", TL(AParaUstu));
            if (!string.IsNullOrEmpty(AIstek.FreeText)) Yaz("{0}", SerbestMetin(AIstek.FreeText));
            Yaz("FİŞ NO:{0:D4}  Z NO:{1:D4}  {2}", FisNo, Gun.ZNo, MaliNo);
            Gun.FisSay++;
            Gun.Toplam += AToplam;
            foreach (Satir ASatir in AcikBelge.Satirlar)
                Ekle(Gun.Kdv, KdvOrani(ASatir.Kisim), ASatir.Tutar - ASatir.Indirim);
            foreach (var AOdeme in AcikBelge.Odemeler)
                Ekle(Gun.Odeme, AOdeme.Key, AOdeme.Value);
            if (AParaUstu > 0) Ekle(Gun.Odeme, 1, -AParaUstu);
            AcikBelge = null;
            TranStatus = 1;
            return 0;
        }

        private static void Ekle(SortedDictionary<int, long> AToplamlar, int AAnahtar, long ATutar)
        {
            long AEski;
            AToplamlar.TryGetValue(AAnahtar, out AEski);
            AToplamlar[AAnahtar] = AEski + ATutar;
        }

        private void GunYaz(GunToplami AGun)
        {
            Yaz("Z NO:{0:D4}  {1:dd.MM.yyyy}  FİŞ:{2}  İPTAL:{3}", AGun.ZNo, AGun.Tarih, AGun.FisSay, AGun.IptalSay);
            foreach (var AKdv in AGun.Kdv) Yaz("  KDV %{0,-19} {1,10}", AKdv.Key, TL(AKdv.Value));
            foreach (var AOdeme in AGun.Odeme) Yaz("  {0,-22} {1,10}", OdemeAdi(AOdeme.Key), TL(AOdeme.Value));
            Yaz("  {0,-22} {1,10}", "TOPLAM", TL(AGun.Toplam));
        }

        /// <summary>
        /// 100000 X and 200000 Z print the day's totals (Z also stores them and starts a new day);
        /// 400101/400201 by date (yyMMdd) and 400105/400205 by Z number print the stored Z records,
        /// in detail (4001xx) or as a summary (4002xx).
        /// </summary>
        private int Rapor(Members AIstek)
        {
            if (EcrMode != "03") return 16;
            if (AcikBelge != null) return 220;
            string ATip = AIstek.ReportType;
            if (ATip == "100000" || ATip == "200000")
            {
                Yaz("*** {0} RAPORU ***", ATip == "100000" ? "X" : "Z");
                GunYaz(Gun);
                if (ATip == "200000")
                {
                    ZKayitlari.Add(Gun);
                    Gun = new GunToplami { ZNo = Gun.ZNo + 1 };
                    FisNo = 0;
                }
                return 0;
            }
            List<GunToplami> AKayitlar;
            if (ATip == "400101" || ATip == "400201")
            {
                DateTime ABas, ABit;
                if (!DateTime.TryParseExact(AIstek.StartDate, "yyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out ABas) ||
                    !DateTime.TryParseExact(AIstek.EndDate, "yyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out ABit) || ABas > ABit)
                    return 5;
                AKayitlar = ZKayitlari.Where(z => z.Tarih >= ABas && z.Tarih <= ABit).ToList();
            }
            else if (ATip == "400105" || ATip == "400205")
            {
                long ABas = Sayi(AIstek.StartZNo), ABit = Sayi(AIstek.EndZNo);
                if (ABas > ABit) return 5;
                AKayitlar = ZKayitlari.Where(z => z.ZNo >= ABas && z.ZNo <= ABit).ToList();
            }
            else
                return 5;
            if (AKayitlar.Count == 0) return 236;
            bool ADetay = ATip.StartsWith("4001");
            Yaz("*** MALİ HAFIZA {0} RAPORU ***", ADetay ? "DETAY" : "ÖZET");
            foreach (GunToplami AZ in AKayitlar)
            {
                if (ADetay) GunYaz(AZ);
                else Yaz("Z NO:{0:D4}  {1:dd.MM.yyyy}  {2,10}", AZ.ZNo, AZ.Tarih, TL(AZ.Toplam));
            }
            Yaz("{0,-24} {1,10}", "GENEL TOPLAM", TL(AKayitlar.Sum(z => z.Toplam)));
            return 0;
        }
    }
}
