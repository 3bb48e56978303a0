/*
 * Holds the main form's data file locations and the code that sends one command through
 * EI.SendCmd2ECR off the form's thread. Every data file path is the executable's folder joined
 * with a fixed file name, computed once when the nested class is first used.
 * OKCSendCmd2ECRCalistir sends the request held in a TranParams, records the error number from the
 * response and passes it to OKCBilgiPars. For a pairing request it also updates the pairing flag
 * and the status label. On every path it sets FIslemMsjBitir and clears FGenelIslemVar. The two
 * BeginInvoke helpers and the UIThread extension let that worker path change controls only on the
 * thread that created them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using PCPOSOKC;
namespace lanvoLix
{
    public partial class MainForm : Form
    {
        #region Degiskenler
        /// <summary>
        /// These four start empty, and nothing in this file assigns them.
        /// </summary>
        public static string FSatisYedekKlasoru = "";
        public static string FIslemYedekKlasoru = "";
        public static string FExeDizini = "";
        public static string FOKCLogKlasoru = "";
        #endregion Degiskenler
        private void f()
        {
            this.IslemBeklemeMesaji();
        }

        #region prjDosyaYollari
        public class prjDosyaYollari
        {
            public prjDosyaYollari()
            {
            }
            /// <summary>
            /// Static initializers run in textual order, so this field must stay above the paths
            /// built from it. If it were below them, it would still be null when they run, and null
            /// plus "\\okcayarlar.dat" gives a bare "\\okcayarlar.dat" with no folder.
            /// </summary>
            private static string prjExeDizini = Directory.GetParent(Application.ExecutablePath).ToString();
            /// <summary>
            /// For an executable at C:\App\x.exe, GetParent gives C:\App, so this becomes
            /// C:\App\okcislemkodu.dat.
            /// </summary>
            public static string dosyaIslemKodu = prjExeDizini + "\\okcislemkodu.dat";
            public static string dosyaAyarlar = prjExeDizini + "\\okcayarlar.dat";
            public static string dosyaEslestirmeler = prjExeDizini + "\\okceslestirmeler.dat";
            public static string dosyaFatura = prjExeDizini + "\\fatura.xml";
            public static string dosyaEntegreSonucu = prjExeDizini + "\\entegrasyonsonuc.dat";
            public static string dosyaKDVListesi = prjExeDizini + "\\okckdvlistesi.dat";
            public static string dosyaKisimListesi = prjExeDizini + "\\okckisimlistesi.dat";
            public static string dosyaBankaListesi = prjExeDizini + "\\okcbankaListesi.dat";
            public static string dosyaHataMesajListesi = prjExeDizini + "\\HataMesajListesi.dat";
            public static string dosyaCariHr = prjExeDizini + "\\carihr.xml";
        }
        #endregion prjDosyaYollari

        #region Thread

        //Thread islemi yapilirken
        private void TextboxLogAppendTextBeginInvoke(string AMesaj)
        {
            // BeginInvoke queues the append and returns at once, so the caller does not wait for
            // the text to appear. The trailing "\r\n" puts each message on its own line.
            if (this.textboxLog.InvokeRequired)
            {
                this.textboxLog.BeginInvoke(new MethodInvoker(delegate
                {
                    this.textboxLog.AppendText(AMesaj + "\r\n");
                }));
            }
            else
            {
                this.textboxLog.AppendText(AMesaj + "\r\n");
            }
        }
        //Thread islemi yapilirken
        private void LabelAciklamaTextBeginInvoke(string AMesaj)
        {
            if (this.labelAciklama.InvokeRequired)
            {
                this.labelAciklama.BeginInvoke(new MethodInvoker(delegate
                {
                    this.labelAciklama.Text = AMesaj;
                }));
            }
            else
            {
                this.labelAciklama.Text = AMesaj;
            }
        }

        /// <summary>
        /// The struct is passed by value. If SendCmd2ECR replaces rspMem through its ref argument,
        /// only the method's own copy holds the new value, and that copy is what goes on to
        /// OKCBilgiPars.
        /// </summary>
        public struct TranParams
        {
            public PCPOSOKC.Tags ReqTag;
            public PCPOSOKC.Members reqMem;
            public PCPOSOKC.Members rspMem;
            public RichTextBox rtbTranResult;
        }

        private void OKCSendCmd2ECRCalistir(TranParams TranPrms)
        {
            try
            {
                switch (TranPrms.ReqTag)
                {
                    // A cashier login only records the error number and text; it skips the one
                    // second wait and the status and short message updates done for every other tag.
                    case Tags.tag_41_ECRCashierLogonReq:
                        EI.SendCmd2ECR(TranPrms.ReqTag, TranPrms.reqMem, ref TranPrms.rspMem);
                        // A value that Convert.ToInt32 cannot turn into an int throws here and is
                        // handled by the catch below.
                        FHataKodu = Convert.ToInt32(TranPrms.rspMem.InternalErrNum);
                        FHataKoduSTR = TranPrms.rspMem.InternalErrMsg;
                        break;
                    default:
                        EI.SendCmd2ECR(TranPrms.ReqTag, TranPrms.reqMem, ref TranPrms.rspMem);
                        // This blocks the calling thread for one second after the reply and before
                        // the error is handled.
                        Thread.Sleep(1000);
                        // The short message that follows formats FHataKodu and FHataKoduSTR as
                        // they stand after this call.
                        HataKoduCihazDurumuBilgiAyarla(Convert.ToInt32(TranPrms.rspMem.InternalErrNum), false);
                        KisaMesajAyarla(false, String.Format("{0} : {1}.", FHataKodu, FHataKoduSTR));
                        break;
                }
                // This runs for every tag, after the error is recorded and before the pairing
                // check reads FHataKodu.
                OKCBilgiPars(TranPrms);
                // Only a pairing request changes the pairing flag and the status label; other tags
                // leave both as they were. This runs on a worker task, so the label is set on the
                // form's own thread.
                if (FHataKodu == 0)
                {
                    if (TranPrms.ReqTag == Tags.tag_03_ECRConnectionReq)
                    {
                        this.FEslestirmeDrm = true;
                        // Unlike the BeginInvoke helpers above, Invoke waits until the form's
                        // thread has set the text.
                        this.Invoke(new MethodInvoker(delegate { this.StatusLabel0.Text = "Bağlı"; }));
                        this.KisaMesajAyarla(true, String.Format("{0} : {1}.", this.FHataKodu, this.FHataKoduSTR));
                    }
                }
                else
                {
                    // A failed pairing marks the link closed, shows a result message that starts with
                    // "HATA=" and runs the post-operation cleanup.
                    if (TranPrms.ReqTag == Tags.tag_03_ECRConnectionReq)
                    {
                        this.FEslestirmeDrm = false;
                        this.Invoke(new MethodInvoker(delegate { this.StatusLabel0.Text = "Kapalı"; }));
                        SonucMesajAyarla(true, true, "HATA=" + FHataKodu + "=ÖKC bağlantısı yok. " + FHataKodu + ": " + FHataKoduSTR);
                        IslemSonrasiTemizlik();
                    }
                }
                // These flags are set the same way on success, on failure and in the catch, so
                // they finish identically whatever the outcome.
                FIslemMsjBitir = true;
                FGenelIslemVar = false;
            }
            catch (Exception E)
            {
                // The exception is shown and logged but not rethrown, so the caller of this method
                // never sees it.
                exMessageDurumAyarla(E.Message);
                ExceptionLogKaydiAyarla("OKCSendCmd2ECRCalistir", E.Message, E.StackTrace);
                FIslemMsjBitir = true;
                FGenelIslemVar = false;
            }
        }
        #endregion Thread

    }

    public static class ControlUIThread
    {
        /// <summary>
        /// Runs the action on the control's own thread: queued through BeginInvoke when the caller
        /// is another thread, as TextboxLogAppendTextBeginInvoke does, else at once.
        /// </summary>
        public static void UIThread(this Control AControl, MethodInvoker AIslem)
        {
            if (AControl.InvokeRequired)
                AControl.BeginInvoke(AIslem);
            else
                AIslem();
        }
    }
}
