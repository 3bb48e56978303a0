using System.IO;
using System.Linq;
using OkcCihaz;
using Xunit;

namespace lanvoLix.Tests
{
    public class KomutTestleri
    {
        [Fact]
        public void SatisGonderKalemIndirimVeEslestirilmisOdemeIleFisiTamamlar()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                // A weighed item's barcode starts with 2; the next line is sold by the piece again.
                string ATartili = Veri.Kalem("Su", "5,00", "3", "0", "1").Replace("<BLSTKODU>", "<BARKODU>2000001000007</BARKODU><BLSTKODU>");
                // The total is traced as 3 × 5,00 = 15,00 plus 2 × 6,00 − 1,50 = 10,50, giving
                // 25,50, which equals the single payment, so the receipt can close.
                string ASonuc = o.Komut("SATISGONDER", Veri.Fatura("25,50",
                    ATartili + Veri.Kalem("simit", "6,00", "2", "1,50", "2"), Veri.Odeme(1, "25,50")));
                Assert.Equal("TAMAM=TAMAM=Fiş işlemi tamamlandı. 0: Başarılı", ASonuc);
                // The paper shows amounts with a decimal point, while the ERP file under the tr-TR
                // culture uses a comma.
                Assert.Contains("3 KG X 5.00", o.Cihaz.Kagit);
                Assert.Contains("2 ADET X 6.00", o.Cihaz.Kagit);
                Assert.Contains("SİMİT", o.Cihaz.Kagit);
                Assert.Contains("-1.50", o.Cihaz.Kagit);
                Assert.Contains("Bizi tercih ettiğiniz için teşekkürler", o.Cihaz.Kagit);
                // The whole 25,50 is booked as 2550, both in the day total and in device payment
                // slot 1.
                Assert.Equal(2550, o.Cihaz.Gun.Toplam);
                Assert.Equal(2550, o.Cihaz.Gun.Odeme[1]);
            }
        }

        /// <summary>
        /// Runs once for each value of the card-information setting, and both values are expected
        /// to print the same bank line.
        /// </summary>
        [Theory]
        [InlineData("BILGI_SORGUSU_VAR;2")]
        [InlineData("BILGI_SORGUSU_VAR;1")]
        public void KartliSatisBankaBilgisiniFiseYazar(string AKartBilgisiSorgusu)
        {
            // The extra setting is appended after the shipped settings lines.
            using (OkcOrtami o = new OkcOrtami(true, AKartBilgisiSorgusu))
            {
                string ASonuc = o.Komut("SATISGONDER", Veri.Fatura("10,00", Veri.Kalem("Ekmek", "10,00", "1", "0", "1"), Veri.Odeme(4, "10,00")));
                Assert.StartsWith("TAMAM=TAMAM=", ASonuc);
                Assert.Contains("AcqID:0062, Batch:000001, Stan:000001", o.Cihaz.Kagit);
                Assert.Equal(1000, o.Cihaz.KartBatch.Single().Tutar);
            }
        }

        [Fact]
        public void FisLimitiUstuSatisFaturaBilgileriyleFaturaOlur()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                // 1200,00 exceeds the receipt limit, so SATISGONDER asks for invoice data through
                // the FaturaBilgileri form, which the next line answers.
                string AFatura = Veri.Fatura("1200,00", Veri.Kalem("Buzdolabı", "1200,00", "1", "0", "3"), Veri.Odeme(1, "1200,00"));
                o.Yanitla("FaturaBilgileri", f => { OkcOrtami.Yaz(f, "edtFaturaNo", "A-7"); OkcOrtami.Bas(f, "btnFaturaTamam"); });
                Assert.StartsWith("TAMAM=TAMAM=Fatura işlemi tamamlandı.", o.Komut("SATISGONDER", AFatura));
                Assert.Contains("TCKN: 11111111111", o.Cihaz.Kagit);
                Assert.Contains("BELGE NO: A-7", o.Cihaz.Kagit);

                o.Yanitla("FaturaBilgileri", f => OkcOrtami.Bas(f, "btnFaturaVazgec"));
                // After the dialog is cancelled Komut returns an empty string, which it does when
                // there is no result text, and FisNo staying at 1 shows that no second document
                // was opened.
                Assert.Equal("", o.Komut("SATISGONDER", AFatura));
                Assert.Equal(1, o.Cihaz.FisNo);
            }
        }

        [Fact]
        public void YemekKartiIleOdenenSatisYemekKartiBelgesiOlur()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                // Payment 6 with the name YEMEKKARTI maps to device slot 5, the same mapping that
                // KuralTestleri checks through GetEslestirmeOdemeKodu.
                string ASonuc = o.Komut("SATISGONDER", Veri.Fatura("40,00", Veri.Kalem("Menü", "40,00", "1", "0", "2"), Veri.Odeme(6, "40,00", "YEMEKKARTI")));
                Assert.StartsWith("TAMAM=TAMAM=Yemek Kartı işlemi tamamlandı.", ASonuc);
                Assert.Contains("YEMEK KARTI FİŞİ", o.Cihaz.Kagit);
                Assert.Equal(4000, o.Cihaz.Gun.Odeme[5]);

                // A payment that the mapping does not know stops the sale before a document opens.
                Assert.Equal("HATA=ODEMEKODU=Cihaz Ödeme kodu geçersiz. Ödeme eşleştirmesi yapılamadı.",
                    o.Komut("SATISGONDER", Veri.Fatura("40,00", Veri.Kalem("Menü", "40,00", "1", "0", "2"), Veri.Odeme(7, "40,00"))));
                Assert.Equal(1, o.Cihaz.FisNo);
            }
        }

        /// <summary>
        /// Each row gives the command, the document name in the result, a text on the paper and the
        /// day total in hundredths. For the invoice collection the 2,50 commission is added to the
        /// 100,00, giving 10250.
        /// </summary>
        [Theory]
        [InlineData("CARITAHSILAT", "Cari tahsilat", "CARİ TAHSİLAT", 10000)]
        [InlineData("FATURATAHSILAT", "Fatura tahsilat", "TAHSİLAT 100.00  KOMİSYON 2.50", 10250)]
        public void TahsilatTamamlanir(string AKomut, string ABelge, string AKagit, long AToplam)
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                // A null invoice leaves fatura.xml untouched, and only carihr.xml is written
                // before the command.
                Assert.StartsWith("TAMAM=TAMAM=" + ABelge + " işlemi tamamlandı.", o.Komut(AKomut, null, Veri.CariHr(1, "100,00", "2,50")));
                Assert.Contains(AKagit, o.Cihaz.Kagit);
                Assert.Equal(AToplam, o.Cihaz.Gun.Toplam);
            }
        }

        [Fact]
        public void ReddedilenOdemeninKalaniCihazOdemesiEkranindanOdenir()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                // A mapping line for payment 7 is appended after the shipped ones, and the
                // FCihazOdemesi screen is expected to appear for the collection that uses it.
                File.AppendAllText(o.Dosya("okceslestirmeler.dat"), "07;ODEME;7;11;0;Tanımsız;;0\n");
                o.Yanitla("FCihazOdemesi", f =>
                {
                    OkcOrtami.Yaz(f, "edtKKarti", "40");
                    OkcOrtami.Yaz(f, "edtNakit", "60");
                    OkcOrtami.Bas(f, "btnOde");
                });
                Assert.StartsWith("TAMAM=TAMAM=Cari tahsilat işlemi tamamlandı.", o.Komut("CARITAHSILAT", null, Veri.CariHr(7, "100,00")));
                // 40 on card and 60 in cash make up the 100,00: 4000 lands in slot 2 and 6000 in
                // slot 1.
                Assert.Equal(4000, o.Cihaz.Gun.Odeme[2]);
                Assert.Equal(6000, o.Cihaz.Gun.Odeme[1]);

                o.Yanitla("FCihazOdemesi", f =>
                {
                    // The inner answer is armed before Bas because the warning box is modal and
                    // opens inside this handler.
                    o.Yanitla("MessageBoxForm");
                    OkcOrtami.Bas(f, "btnOde");
                    Assert.Equal("Lütfen ödeme tutarlarını giriniz.", o.SonMesaj);
                    OkcOrtami.Bas(f, "btnFisIptal");
                });
                Assert.StartsWith("HATA=IPTAL=Cari tahsilat işlemi iptal edildi.", o.Komut("CARITAHSILAT", null, Veri.CariHr(7, "100,00")));
                // The abandoned collection counts as one void, and TranStatus returns to 1, the
                // value a successful BELGEIPTAL also leaves.
                Assert.Equal(1, o.Cihaz.Gun.IptalSay);
                Assert.Equal(1, o.Cihaz.TranStatus);
            }
        }

        [Fact]
        public void BelgeBaslatVeBelgeIptal()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                Assert.Equal("TAMAM=Belge Başlatma=0: Fiş işlemi başlatıldı.", o.Komut("BELGEBASLAT"));
                // A start moves TranStatus from 1 to 3 and the void moves it back, so a second
                // void finds nothing to cancel.
                Assert.Equal(3, o.Cihaz.TranStatus);
                Assert.Equal("TAMAM=Belge İptal=0: Fiş işlemi iptali başarılı.", o.Komut("BELGEIPTAL"));
                Assert.Equal(1, o.Cihaz.TranStatus);
                Assert.Equal("TAMAM=Belge İptal=Fiş işlemi, iptal edilecek belge yok.", o.Komut("BELGEIPTAL"));

                // The device refuses the start, then the void: each refusal is the result.
                o.Cihaz.TranStatus = 2;
                Assert.StartsWith("HATA=Belge Başlatma=Fiş işlemi başlatılamadı. 220", o.Komut("BELGEBASLAT"));
                o.Cihaz.TranStatus = 3;
                Assert.StartsWith("HATA=Belge İptal=Fiş işlemi iptal edilemedi. 201", o.Komut("BELGEIPTAL"));

                // After a collection the next start opens a receipt, not that collection again.
                o.Cihaz.TranStatus = 1;
                Assert.StartsWith("TAMAM=TAMAM=Cari tahsilat", o.Komut("CARITAHSILAT", null, Veri.CariHr(1, "100,00")));
                Assert.Equal("TAMAM=Belge Başlatma=0: Fiş işlemi başlatıldı.", o.Komut("BELGEBASLAT"));
                Assert.Equal("00", o.Cihaz.AcikBelge.Tip);
            }
        }

        /// <summary>
        /// Each row gives the command, the file the program writes, the expected result and the
        /// file's first lines joined by '|'. StartsWith lets the file hold more lines after these.
        /// </summary>
        [Theory]
        [InlineData("KDVBILGILERIAL", "okckdvlistesi.dat", "TAMAM=KDV Bilgileri=KDV Tanım bilgileri alındı.", "1;1|2;10|3;20|4;0|5;99|6;99|7;99|8;99")]
        [InlineData("KISIMBILGILERIAL", "okckisimlistesi.dat", "TAMAM=Kısım Bilgileri=Kısım Tanım bilgileri alındı.", "0;1;KISIM 1;1000;0;ADET;1")]
        [InlineData("BANKABILGILERIAL", "okcbankaListesi.dat", "TAMAM=Banka Bilgileri=Banka Tanım bilgileri alındı.", "0062;1;0001|0046;1;0001|0064;1;0001")]
        public void TanimBilgileriDosyayaYazilir(string AKomut, string ADosya, string ASonuc, string ASatirlar)
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                Assert.Equal(ASonuc, o.Komut(AKomut));
                Assert.StartsWith(ASatirlar, string.Join("|", File.ReadAllLines(o.Dosya(ADosya))));
            }
        }

        [Fact]
        public void PosOdemeIptaliEslesenKartOdemesiniIptalEderVazgecSonucYazar()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                KartOdemesi AKart = new KartOdemesi { AcquirerId = "0062", BatchNum = "000001", StanNum = "000004", Tutar = 1500 };
                o.Cihaz.KartBatch.Add(AKart);
                o.Yanitla("PosOdemeIptal", f =>
                {
                    OkcOrtami.Yaz(f, "editAcquirerID", "62");
                    OkcOrtami.Yaz(f, "editBatchNo", "1");
                    OkcOrtami.Yaz(f, "editStanNo", "4");
                    OkcOrtami.Bas(f, "btnFaturaTamam");
                });
                Assert.Equal("TAMAM=Pos Ödeme İptali=Pos ödeme iptal edildi.", o.Komut("POSODEMEIPTAL"));
                Assert.True(AKart.Iptal);

                // Vazgeç produces an error result rather than an empty one.
                o.Yanitla("PosOdemeIptal", f => OkcOrtami.Bas(f, "btnFaturaVazgec"));
                Assert.Equal("HATA=Pos Ödeme İptali=Pos ödeme iptal işleminden vazgeçtiniz.", o.Komut("POSODEMEIPTAL"));
            }
        }
    }
}
