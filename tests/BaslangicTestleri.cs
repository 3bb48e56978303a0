using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace lanvoLix.Tests
{
    public class BaslangicTestleri
    {
        [Fact]
        public void BaslangictaAyarlarYuklenirBaglanirVeEslesir()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                Assert.Equal("Bağlı", o.Alan<ToolStripStatusLabel>("StatusLabel0").Text);
                // The port is the free loopback one that Cihaz.Baslat(0) obtained, which OkcOrtami
                // wrote into the PORTNO setting.
                Assert.Equal("IP : 127.0.0.1:" + o.Cihaz.Port, o.Alan<ToolStripStatusLabel>("StatusLabel3").Text);
                Assert.Equal("1234", o.Alan<string>("FErpKasiyerSifreNormal"));
            }
        }

        [Fact]
        public void AyarlarDosyasiYoksaHataVerilirBaglanilmaz()
        {
            using (OkcOrtami o = new OkcOrtami(false))
            {
                // The environment is built with false so that the settings file can be removed
                // before MainForm first reads it.
                File.Delete(o.Dosya("okcayarlar.dat"));
                o.Baslat();
                Assert.Contains("Ayarlar dosyası bulunamadı.", o.Alan<RichTextBox>("textboxLog").Text);
                Assert.Equal("Kapalı", o.Alan<ToolStripStatusLabel>("StatusLabel0").Text);
            }
        }

        [Fact]
        public void CihazYoksaBaglantiHatasiVeKomutaBaglantiYokCevabi()
        {
            using (OkcOrtami o = new OkcOrtami(false))
            {
                o.Cihaz.Durdur();
                o.Baslat();
                Assert.Contains("bağlantısı açılamadı. Port Kapalı veya Baglantı Kurulamadı!", o.Alan<RichTextBox>("textboxLog").Text);
                Assert.Equal("HATA=BAGLANTIYOK=ÖKC bağlantısı yok.", o.Komut("KDVBILGILERIAL"));
            }
        }

        [Fact]
        public void YenidenBaslatmaSonrasiBaglantiYapDugmesiYenidenEslestirir()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                // Yanitla is set up before the click because its timer has to tick inside the
                // modal loop that the click opens.
                o.Yanitla("MessageBoxForm");
                o.Tikla("BtnYenidenBaslatClick");
                Assert.Equal("Cihaza yeniden başlatma isteği gönderildi.", o.SonMesaj);
                Assert.Equal("Kapalı", o.Alan<ToolStripStatusLabel>("StatusLabel0").Text);
                Assert.Contains("YENİDEN BAŞLATILIYOR", o.Cihaz.Kagit);

                // The pairing runs on a worker task; the label changes on the window's thread.
                int AEtiketinIsParcacigi = 0;
                o.Alan<ToolStripStatusLabel>("StatusLabel0").TextChanged += (s, e) => AEtiketinIsParcacigi = Thread.CurrentThread.ManagedThreadId;
                o.Tikla("BtnCihazBaglantiYapClick");
                // Waiting on both flags keeps the assertions from running while the pairing task
                // is still busy.
                OkcOrtami.Bekle(() => o.Alan<bool>("FEslestirmeDrm") && !o.Alan<bool>("FGenelIslemVar"));
                Assert.Equal("Bağlı", o.Alan<ToolStripStatusLabel>("StatusLabel0").Text);
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, AEtiketinIsParcacigi);
            }
        }

        [Fact]
        public void EslestirmeDugmesiBaglantiIsterVeYenidenEslestirir()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                o.Tikla("BtnCihazEslesmeYapClick");
                OkcOrtami.Bekle(() => o.Alan<bool>("FEslestirmeDrm") && !o.Alan<bool>("FGenelIslemVar"));

                // With the flag cleared by reflection, the button answers with a message instead
                // of starting a pairing.
                o.AlanAyarla("FBaglantiDrm", false);
                o.Yanitla("MessageBoxForm");
                o.Tikla("BtnCihazEslesmeYapClick");
                Assert.Equal("Cihaz bağlantısı yok! Önce cihaz bağlantısı yapınız.", o.SonMesaj);
            }
        }
    }
}
