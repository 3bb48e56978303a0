/*
 * Calls MainForm's rule methods directly through reflection, partly on a form that is created but
 * never shown, and checks the values they leave in fields and in the result file. The cases are
 * reading the settings file, the payment mapping, and choosing the document type from the receipt
 * limit and the e-invoice state. They also cover the refusals when the device is busy, the cashier
 * password is empty or wrong, a line or card void is rejected, or the paper-change screen is
 * cancelled.
 */
using System.IO;
using System.Windows.Forms;
using OkcCihaz;
using Xunit;

namespace lanvoLix.Tests
{
    /// <summary>The rules and error paths that the jobs rest on.</summary>
    public class KuralTestleri
    {
        [Fact]
        public void AyarlarDosyasiKurallari()
        {
            // Three lines are appended to the settings: a serial connection type, a receipt limit
            // of 500 and a line with no separator.
            using (OkcOrtami o = new OkcOrtami(false, "BAGLANTI_TIPI;2", "FISLIMITI;500", "bozuk satır"))
            {
                // The form is created without Show, and its methods are invoked one by one through
                // Cagir.
                o.Form = new MainForm();
                Assert.True((bool)o.Cagir("AyarlarDosyasiYukle"));
                Assert.Equal("ComPort : COM1:115200", o.Alan<ToolStripStatusLabel>("StatusLabel3").Text);
                // The appended 500 does not take effect, and the field still holds 1000.
                Assert.Equal(1000m, o.Alan<decimal>("FFisLimiti"));

                File.Delete(o.Dosya("okcayarlar.dat"));
                Assert.False((bool)o.Cagir("AyarlarDosyasiYukle"));
                // When the file is missing the method returns false and also passes the error to
                // the ERP through the result file.
                Assert.StartsWith("HATA=Eksik Dosya=Ayarlar dosyası bulunamadı.", File.ReadAllText(o.Dosya("entegrasyonsonuc.dat")));
            }
        }

        [Fact]
        public void OdemeEslestirmesiKurallari()
        {
            using (OkcOrtami o = new OkcOrtami(false))
            {
                o.Form = new MainForm();
                // A card payment of kind ODEME matches on the operation type alone.
                Assert.True((bool)o.Cagir("GetEslestirmeOdemeKodu", 4, 99L, "HERHANGI POS"));
                Assert.Equal(2, o.Alan<int>("FOKCOdemeKodu"));
                Assert.True((bool)o.Cagir("GetEslestirmeOdemeKodu", 6, 0L, "YEMEKKARTI"));
                Assert.Equal(5, o.Alan<int>("FOKCOdemeKodu"));

                // An unknown name under operation type 6 has no match, and the failure is written
                // to the result file.
                Assert.False((bool)o.Cagir("GetEslestirmeOdemeKodu", 6, 0L, "BILINMEYEN"));
                Assert.StartsWith("HATA=ODEMEKODU=Cihaz Ödeme kodu geçersiz.", File.ReadAllText(o.Dosya("entegrasyonsonuc.dat")));
                File.Delete(o.Dosya("okceslestirmeler.dat"));
                // With the mapping file deleted, every lookup fails with the missing-file error
                // instead.
                Assert.False((bool)o.Cagir("GetEslestirmeOdemeKodu", 1, 0L, ""));
                Assert.StartsWith("HATA=ODEMEKODU=Eşleştirmeler dosyası bulunamadı.", File.ReadAllText(o.Dosya("entegrasyonsonuc.dat")));
            }
        }

        [Fact]
        public void FisLimitiVeEFaturaDurumuBelgeTipiniBelirler()
        {
            using (OkcOrtami o = new OkcOrtami(false))
            {
                o.Form = new MainForm();
                // 999,99 stays under the limit and gives document type 0 with no dialog, while
                // 1000,00 reaches the limit and opens FaturaBilgileri.
                o.AlanAyarla("FErpToplamFIS", 999.99m);
                Assert.True((bool)o.Cagir("FaturaFisBilgiAyarla", 2));
                Assert.Equal(0, o.Alan<int>("FErpBelgeTipi"));

                string ATip = "";
                o.AlanAyarla("FErpToplamFIS", 1000.00m);
                o.Yanitla("FaturaBilgileri", f =>
                {
                    ATip = ((FaturaBilgileri)f).comboFaturaTipi.Text;
                    OkcOrtami.Yaz(f, "edtTCVergiNo", "123");
                    // A three-digit tax number is refused, and the box is answered beforehand
                    // because it opens modally inside this handler.
                    o.Yanitla("MessageBoxForm");
                    OkcOrtami.Bas(f, "btnFaturaTamam");
                    Assert.Equal("Lütfen bilgilerini tamamlayınız.", o.SonMesaj);
                    // A ten-digit number is accepted, and the E-Arşiv type shown in the combo ends
                    // up as document type 4.
                    OkcOrtami.Yaz(f, "edtTCVergiNo", "1234567890");
                    OkcOrtami.Bas(f, "btnFaturaTamam");
                });
                Assert.True((bool)o.Cagir("FaturaFisBilgiAyarla", 2));
                Assert.Equal("E-Arşiv", ATip);
                Assert.Equal(4, o.Alan<int>("FErpBelgeTipi"));
                Assert.Equal("1234567890", o.Alan<string>("FErpTCVergiNo"));
            }
        }

        [Fact]
        public void CihazMesgulkenDugmeIstekGondermez()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                o.AlanAyarla("FGenelIslemVar", true);
                o.Yanitla("MessageBoxForm");
                o.Tikla("BtnCekmeceAcClick");
                Assert.Equal("Cihaz meşgul veya bağlantı yok! Daha sonra yeniden deneyiniz.", o.SonMesaj);
                Assert.DoesNotContain("ÇEKMECE", o.Cihaz.Kagit);
            }
        }

        [Fact]
        public void BosKasiyerSifresiIleGirisYapilmaz()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                // With the password box still empty after start-up, the login button refuses with
                // a message.
                o.Yanitla("MessageBoxForm");
                o.Tikla("BtnKasiyerGirisiClick");
                Assert.Equal("Lütfen kasiyer şifresini belirtiniz.", o.SonMesaj);
            }
        }

        [Fact]
        public void AyarlardakiKasiyerSifresiYanlissaKomutKasiyerHatasiVerir()
        {
            using (OkcOrtami o = new OkcOrtami(true, "KASIYERSIFRE;OTk5OQ=="))
            {
                Assert.Equal("HATA=Kasiyer=Kasiyer girişi yapılamadı. Lütfen cihazdan giriş yapınız. 203: Hatalı Şifre", o.Komut("BELGEBASLAT"));
                // FisNo stays 0 because the failed login stopped BELGEBASLAT before any document
                // opened.
                Assert.Equal(0, o.Cihaz.FisNo);

                // The report's own login fails too: the report is not asked for.
                System.Windows.Forms.Timer ASonraki = null;
                o.Alan<RadioButton>("radioXRaporu").Checked = true;
                // The first box is closed and a second answer is armed from inside it, since the
                // report path shows two boxes in a row.
                o.Yanitla("MessageBoxForm", f => { o.Kapat(f); ASonraki = o.Yanitla("MessageBoxForm"); });
                o.Tikla("BtnRaporAlClick");
                // Stopping the returned timer keeps it from polling on after the test.
                ASonraki.Stop();
                Assert.EndsWith("Raporu isteği başarısız. 203: Hatalı Şifre", o.SonMesaj);
            }
        }

        [Fact]
        public void CihazinReddettigiKalemBelgeyiIptalEttirir()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                string ASonuc = o.Komut("SATISGONDER", Veri.Fatura("10,00", Veri.Kalem("Kalem", "10,00", "1", "0", "9"), Veri.Odeme(1, "10,00")));
                Assert.Equal("HATA=IPTAL=Fiş işlemi iptal edildi. 221: Tanımsız kısım", ASonuc);
                Assert.Equal(1, o.Cihaz.Gun.IptalSay);
            }
        }

        [Fact]
        public void EslesmeyenKartOdemesiIptalEdilemez()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                // Stan 000001 is in the batch but the form asks for 2, so the device answers 265
                // and the stored payment stays unvoided.
                o.Cihaz.KartBatch.Add(new KartOdemesi { AcquirerId = "0062", BatchNum = "000001", StanNum = "000001" });
                o.Yanitla("PosOdemeIptal", f =>
                {
                    OkcOrtami.Yaz(f, "editAcquirerID", "62");
                    OkcOrtami.Yaz(f, "editBatchNo", "1");
                    OkcOrtami.Yaz(f, "editStanNo", "2");
                    OkcOrtami.Bas(f, "btnFaturaTamam");
                });
                Assert.Equal("HATA=Pos Ödeme İptali=Pos ödeme iptal edilemedi. 265: Banka: İşlem batch içerisinde bulunamadı", o.Komut("POSODEMEIPTAL"));
                Assert.False(o.Cihaz.KartBatch[0].Iptal);
            }
        }

        [Fact]
        public void KagitDegistirmeEkranindaVazgecBeklemeyiBirakir()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                o.Cihaz.KagitYok = true;
                o.Yanitla("FBilgiEkrani", f => OkcOrtami.Bas(f, "btnVazgec"));
                o.Tikla("BtnCekmeceAcClick");
                // Vazgeç ends the wait: the drawer request is dropped, the reason is shown in
                // labelAciklama and FHataKodu is left at -7.
                Assert.Equal("Çekmece durumu alınamadığı için çekmece açma isteği yapılamadı.", o.Form.labelAciklama.Text);
                Assert.Equal(-7, o.Alan<int>("FHataKodu"));
            }
        }
    }
}
