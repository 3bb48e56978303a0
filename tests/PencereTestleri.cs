using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace lanvoLix.Tests
{
    public class PencereTestleri
    {
        [Fact]
        public void KasiyerGirisiYanlisSifreyiReddederDogruSifreyleGirer()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                // The list the user sees at the Kasiyer ID spot, whichever control that is.
                GroupBox AGrup = o.Alan<GroupBox>("groupKasiyerGirisi");
                // The point lies 5 pixels right of and below comboKasiyerID's location, which is
                // inside that spot on the group box.
                ComboBox AListe = (ComboBox)AGrup.GetChildAtPoint(o.Alan<ComboBox>("comboKasiyerID").Location + new System.Drawing.Size(5, 5));
                // Index 2 is expected to lead to cashier id 02 on the device once a login
                // succeeds.
                AListe.SelectedIndex = 2;
                o.Alan<TextBox>("editKasiyerSifresi").Text = "9999";
                o.Yanitla("MessageBoxForm");
                o.Tikla("BtnKasiyerGirisiClick");
                // After the wrong password the device's cashier is not 02, and the expected
                // message ends with a space.
                Assert.Equal("Kasiyer girişi yapılamadı. 203: Hatalı Şifre ", o.SonMesaj);
                Assert.NotEqual("02", o.Cihaz.KasiyerId);

                o.Alan<TextBox>("editKasiyerSifresi").Text = "1234";
                o.Yanitla("MessageBoxForm");
                o.Tikla("BtnKasiyerGirisiClick");
                Assert.Equal("Kasiyer giriş işlemi başarılı.", o.SonMesaj);
                Assert.Equal("02", o.Cihaz.KasiyerId);
                // A successful login also clears the password box.
                Assert.Equal("", o.Alan<TextBox>("editKasiyerSifresi").Text);
            }
        }

        [Fact]
        public void DurumuUyarlaCihaziSecilenModaAlir()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                o.Alan<ComboBox>("comboCihazDrm").SelectedIndex = 1;
                o.Yanitla("MessageBoxForm");
                o.Tikla("BtnCihazDurumUyarlaClick");
                Assert.Equal("Cihaz durumu uyarlandı. Yönetici modu", o.SonMesaj);
                Assert.Equal("03", o.Cihaz.EcrMode);
            }
        }

        [Fact]
        public void AyarlariUygulaSeciliAyarBitleriniGonderir()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                o.Alan<CheckBox>("cbmenuExtDeviceInSet").Checked = true;
                o.Alan<CheckBox>("cbCardInfoReqDisable").Checked = true;
                o.Yanitla("MessageBoxForm");
                o.Tikla("BtnAyarlariUygulaClick");
                Assert.Equal("Cihaz ayarları uygulandı.", o.SonMesaj);
                Assert.Equal("0000000000003000", o.Cihaz.EcrConfig);

                // Unchecking cbmenuExtDeviceInSet alone takes the last group of EcrConfig from
                // 3000 down to 1000.
                o.Alan<CheckBox>("cbmenuExtDeviceInSet").Checked = false;
                o.Yanitla("MessageBoxForm");
                o.Tikla("BtnAyarlariUygulaClick");
                Assert.Equal("0000000000001000", o.Cihaz.EcrConfig);
            }
        }

        [Fact]
        public void CekmeceAcmaIstegiCekmeceyiAcar()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                // No Yanitla is set up here, because the drawer's outcome is checked in
                // labelAciklama rather than in a message box.
                o.Tikla("BtnCekmeceAcClick");
                Assert.Contains("ÇEKMECE AÇILDI", o.Cihaz.Kagit);
                Assert.Equal("Çekmece açma isteği gönderildi.", o.Form.labelAciklama.Text);
            }
        }

        [Fact]
        public void KagitBitinceKagitDegistirmeEkraniCikarTamamIleIslemSurer()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                string AEkranMesaji = "";
                o.Cihaz.KagitYok = true;
                o.Yanitla("FBilgiEkrani", f =>
                {
                    AEkranMesaji = f.Controls.Find("labelMesaj", true)[0].Text;
                    o.Cihaz.KagitYok = false;
                    OkcOrtami.Bas(f, "btnTamam");
                });
                o.Tikla("BtnCekmeceAcClick");
                Assert.Contains("ACK Zaman Aşımına Uğradı!", AEkranMesaji);
                Assert.Contains("ÇEKMECE AÇILDI", o.Cihaz.Kagit);
            }
        }

        [Fact]
        public void RaporlarAlinir()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                // One 10,00 sale is made first so that the Z report has a total: 1000 in
                // hundredths, after which ZNo moves to 2.
                Assert.StartsWith("TAMAM=TAMAM=", o.Komut("SATISGONDER", Veri.Fatura("10,00", Veri.Kalem("Çay", "10,00", "1", "0", "1"), Veri.Odeme(1, "10,00"))));
                // ARapor checks one report radio button, arms the message box answer, presses the
                // button and returns the box's text.
                Func<string, string> ARapor = ARadyo =>
                {
                    o.Alan<RadioButton>(ARadyo).Checked = true;
                    o.Yanitla("MessageBoxForm");
                    o.Tikla("BtnRaporAlClick");
                    return o.SonMesaj;
                };
                Assert.Equal("X Raporu isteği başarılı.", ARapor("radioXRaporu"));
                Assert.Contains("*** X RAPORU ***", o.Cihaz.Kagit);
                Assert.Equal("Z Raporu isteği başarılı.", ARapor("radioZRaporu"));
                Assert.Equal(1000, o.Cihaz.ZKayitlari[0].Toplam);
                Assert.Equal(2, o.Cihaz.Gun.ZNo);

                Assert.Equal("Mali Hafıza Z Özet (İki Z No Arası) Raporu isteği başarılı.", ARapor("radioZMaliZNo"));
                // checkDetay switches the fiscal-memory report from summary to detail, as the two
                // expected messages show.
                o.Alan<CheckBox>("checkDetay").Checked = true;
                Assert.Equal("Mali Hafıza Z Detay (İki Tarih Arası) Raporu isteği başarılı.", ARapor("radioZMaliTarih"));
                Assert.Contains("*** MALİ HAFIZA DETAY RAPORU ***", o.Cihaz.Kagit);

                // With a start Z number of 2 the range check refuses the report with a message.
                o.Alan<NumericUpDown>("numBasZNo").Value = 2;
                Assert.Equal("Başlangıç 'Plu No' bitiş 'Plu No' sundan büyük olamaz.", ARapor("radioZMaliZNo"));
            }
        }

        [Fact]
        public void CihazBilgileriGosterilirVeTemizlenir()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                RichTextBox AKutu = o.Alan<RichTextBox>("textboxCihazBilgileri");
                o.Tikla("BtnVersBilgileriClick");
                Assert.Contains("SANAL OKC", AKutu.Text);
                Assert.Contains("0:Eşleşme tamamlanmış", AKutu.Text);
                Assert.Contains("OK00000001", AKutu.Text);
                // The flag is false again once the information has been shown.
                Assert.False(o.Alan<bool>("FCihazBilgileriniAl"));

                o.Tikla("BtnTemizleClick");
                Assert.Equal("", AKutu.Text);
            }
        }

        [Fact]
        public void GizliHataListesiDugmesiHataKodlariniDosyayaYazar()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                // The hidden button is revealed by selecting the second tab and running label3's
                // double-click handler.
                o.Alan<TabControl>("tabControlAna").SelectedIndex = 1;
                o.Tikla("Label3DoubleClick");
                Assert.True(o.Alan<Button>("btnHataAciklamasiCikart").Visible);
                o.Yanitla("MessageBoxForm");
                o.Tikla("BtnHataAciklamasiCikartClick");
                Assert.StartsWith("Hata kodu açıklamaları kaydedildi.", o.SonMesaj);
                // The file holds one code;text pair per line, and code 19's generic text is left
                // out of it.
                string[] ASatirlar = File.ReadAllLines(o.Dosya("HataMesajListesi.dat"));
                Assert.Equal("-20;Şifreleme Hatası. Eşleştirme Gerekiyor!", ASatirlar[0]);
                Assert.Equal("275;Printer ve Backup port aynı olamaz", ASatirlar[ASatirlar.Length - 1]);
                Assert.DoesNotContain("19;Tanımsız hata kodu", ASatirlar);
            }
        }
    }
}
