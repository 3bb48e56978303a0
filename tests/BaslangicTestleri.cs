using System.IO;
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
                Assert.Equal("Bağlı", o.Alan<System.Windows.Forms.ToolStripStatusLabel>("StatusLabel0").Text);
                Assert.Equal("IP : 127.0.0.1:" + o.Cihaz.Port, o.Alan<System.Windows.Forms.ToolStripStatusLabel>("StatusLabel3").Text);
            }
        }

        [Fact]
        public void SatisGonderFisiTamamlar()
        {
            using (OkcOrtami o = new OkcOrtami())
            {
                string ASonuc = o.Komut("SATISGONDER", Veri.Fatura("25,50", Veri.Kalem("Su", "5,00", "3", "0", "1") + Veri.Kalem("simit", "6,00", "2", "1,50", "2"), Veri.Odeme(1, "25,50")));
                Assert.StartsWith("TAMAM=TAMAM=Fiş işlemi tamamlandı.", ASonuc);
                Assert.Contains("SİMİT", o.Cihaz.Kagit);
                Assert.Equal(2550, o.Cihaz.Gun.Toplam);
            }
        }
    }
}
