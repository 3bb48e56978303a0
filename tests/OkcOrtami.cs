using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using lanvoLix;
using OkcCihaz;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace lanvoLix.Tests
{
    /// <summary>
    /// The program as it starts, in a folder of its own, against a device stand-in on a free
    /// loopback port. Dialogs and message boxes are answered by the test through Yanitla.
    /// </summary>
    public class OkcOrtami : IDisposable
    {
        public readonly Cihaz Cihaz = new Cihaz();
        public readonly string Klasor = Path.Combine(Path.GetTempPath(), "lanvoLix-" + Guid.NewGuid().ToString("N"));
        public MainForm Form;
        public string SonMesaj = "";

        public OkcOrtami(bool ABaslat = true, params string[] AAyarlar)
        {
            // The program's users run it on a Turkish system: decimal comma, as in the ERP files.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            Directory.CreateDirectory(Klasor);
            MainForm.prjDosyaYollari.dosyaIslemKodu = Dosya("okcislemkodu.dat");
            MainForm.prjDosyaYollari.dosyaAyarlar = Dosya("okcayarlar.dat");
            MainForm.prjDosyaYollari.dosyaEslestirmeler = Dosya("okceslestirmeler.dat");
            MainForm.prjDosyaYollari.dosyaFatura = Dosya("fatura.xml");
            MainForm.prjDosyaYollari.dosyaEntegreSonucu = Dosya("entegrasyonsonuc.dat");
            MainForm.prjDosyaYollari.dosyaKDVListesi = Dosya("okckdvlistesi.dat");
            MainForm.prjDosyaYollari.dosyaKisimListesi = Dosya("okckisimlistesi.dat");
            MainForm.prjDosyaYollari.dosyaBankaListesi = Dosya("okcbankaListesi.dat");
            MainForm.prjDosyaYollari.dosyaHataMesajListesi = Dosya("HataMesajListesi.dat");
            MainForm.prjDosyaYollari.dosyaCariHr = Dosya("carihr.xml");
            Cihaz.Baslat(0);
            // The shipped files, the port pointed at the stand-in, and the test's own lines last.
            File.Copy("okceslestirmeler.dat", Dosya("okceslestirmeler.dat"));
            File.WriteAllLines(Dosya("okcayarlar.dat"), File.ReadAllLines("okcayarlar.dat")
                .Select(s => s.StartsWith("PORTNO;") ? "PORTNO;" + Cihaz.Port : s).Concat(AAyarlar));
            if (ABaslat) Baslat();
        }

        public string Dosya(string AAd)
        {
            return Path.Combine(Klasor, AAd);
        }

        public void Baslat()
        {
            Form = new MainForm();
            Form.Show();
            Bekle(() => Alan<bool>("FEslestirmeDrm") || !Alan<bool>("FBaglantiDrm"));
            Bekle(() => !Alan<bool>("FGenelIslemVar"));
        }

        public T Alan<T>(string AAd)
        {
            return (T)typeof(MainForm).GetField(AAd, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public void AlanAyarla(string AAd, object ADeger)
        {
            typeof(MainForm).GetField(AAd, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(Form, ADeger);
        }

        public object Cagir(string AAd, params object[] AArgs)
        {
            return typeof(MainForm).GetMethod(AAd, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, AArgs);
        }

        /// <summary>A button of the window, pressed as its Click handler runs.</summary>
        public void Tikla(string AHandler)
        {
            Cagir(AHandler, Form, EventArgs.Empty);
        }

        public static void Bekle(Func<bool> AKosul, int ASaniye = 30)
        {
            DateTime ASon = DateTime.Now.AddSeconds(ASaniye);
            while (!AKosul())
            {
                Assert.True(DateTime.Now < ASon, "Zaman aşımı");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Drops the ERP's files and the command file, waits until the timer has handled it and
        /// returns the result file ("" when none was written).
        /// </summary>
        public string Komut(string AKod, string AFatura = null, string ACariHr = null)
        {
            if (AFatura != null) File.WriteAllText(Dosya("fatura.xml"), AFatura);
            if (ACariHr != null) File.WriteAllText(Dosya("carihr.xml"), ACariHr);
            File.WriteAllText(Dosya("okcislemkodu.dat"), AKod);
            Bekle(() => !File.Exists(Dosya("okcislemkodu.dat")) && !Alan<bool>("FSatisIslemVar"), 60);
            return File.Exists(Dosya("entegrasyonsonuc.dat")) ? File.ReadAllText(Dosya("entegrasyonsonuc.dat")).Trim() : "";
        }

        /// <summary>
        /// Answers the next open form that AFormAdi names (a message box: "MessageBoxForm", whose
        /// text lands in SonMesaj) with AYanit, from a timer that runs inside its modal loop; the
        /// timer is returned so that a form that may not come can stop being waited for.
        /// </summary>
        public System.Windows.Forms.Timer Yanitla(string AFormAdi, Action<Form> AYanit = null)
        {
            System.Windows.Forms.Timer ATimer = new System.Windows.Forms.Timer { Interval = 100 };
            ATimer.Tick += (s, e) =>
            {
                Form AAcik = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && (f.Name == AFormAdi || f.GetType().Name == AFormAdi));
                if (AAcik == null) return;
                ATimer.Stop();
                if (AYanit != null) AYanit(AAcik);
                else Kapat(AAcik);
            };
            ATimer.Start();
            return ATimer;
        }

        /// <summary>Closes a message box, its text landing in SonMesaj.</summary>
        public void Kapat(Form AAcik)
        {
            FieldInfo AMetin = AAcik.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            SonMesaj = AMetin != null ? (string)AMetin.GetValue(AAcik) : AAcik.Text;
            AAcik.Close();
        }

        public static void Bas(Form AForm, string ADugme)
        {
            ((Button)AForm.Controls.Find(ADugme, true)[0]).PerformClick();
        }

        public static void Yaz(Form AForm, string AKutu, string AMetin)
        {
            AForm.Controls.Find(AKutu, true)[0].Text = AMetin;
        }

        public void Dispose()
        {
            if (Form != null)
            {
                Form.timerSatis.Enabled = false;
                Form.EI.COMM_Close();
                Form.Dispose();
            }
            Cihaz.Durdur();
            Directory.Delete(Klasor, true);
        }
    }
}
