/*
 * Holds the main window's state for driving a cash register device through the PCPOSOKC
 * EcrInterface, along with small helpers for amounts, dates, parsing, Base64 text and a modal
 * input box. A command starts in OKCSendCmd2ECRCalistirTask. It clears the finish flag, gives the
 * request fresh request and response members, and starts two tasks: one runs the exchange, the
 * other runs IslemBeklemeMesaji. IslemBeklemeMesaji shows a status text picked by the request tag
 * and polls every half second until FIslemMsjBitir is set (or FEslestirmeDrm, for a connection).
 * Results travel as "KEY=code=text" strings through SonucMesajAyarla, which stores them, rewrites
 * the result file and passes the text part to KisaMesajAyarla for the label and log box. The many
 * fields hold document, payment, collection and device response values that these steps share.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Data;


using System.Xml.Serialization;
using System.Drawing.Imaging;

using System.Threading.Tasks;

using PCPOSOKC;
using VCLClasses;
using System.Runtime.CompilerServices;

namespace lanvoLix
{
   public partial class MainForm : Form
    {
        /// <summary>
        /// Builds the designer controls first, then creates the single EcrInterface instance. Every
        /// later command on this form goes through it.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            
            EI = new PCPOSOKC.EcrInterface();
            // SetDeviceInfo runs in the constructor, so it is called before any other method of
            // the form can use EI.
            EI.SetDeviceInfo("VERIFONE", "EXTDEVICEDLL", "000201");

            // Text is the starting transmission type. The property stores any value as given, with
            // no check and no change notification.
            CurrentTransmissionType = TransmissionType.Text;
        }
       
        public enum TransmissionType { Text, XML, Hex };
        private TransmissionType _transType;
        public TransmissionType CurrentTransmissionType
        {
            get { return _transType; }
            set
            { _transType = value; }
        }
        public String[] ConfigCurrencies;

        public System.Windows.Forms.Label labelAciklama;
        private System.Windows.Forms.TabControl tabControlAna;
        private System.Windows.Forms.TabPage tabPageLog;
        private System.Windows.Forms.RichTextBox textboxLog;
        private System.Windows.Forms.Panel panelButton;
        private System.Windows.Forms.Button btnCihazBaglantiYap;
        private System.Windows.Forms.Button btnGizle;
        private System.Windows.Forms.Button btnKapat;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel0;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel3;
        private System.Windows.Forms.Panel panelAyrac2;
        private System.Windows.Forms.Panel panelAyrac3;
        private System.Windows.Forms.NotifyIcon notifyIconSatis;
        private System.Windows.Forms.ContextMenuStrip contextMenuSatis;
        private System.Windows.Forms.ToolStripMenuItem contextFormGoster;
        private System.Windows.Forms.ToolStripMenuItem contextFormKapat;
        public System.Windows.Forms.Timer timerSatis;
        private System.Windows.Forms.TabPage tabDigerIslemler;
        private System.Windows.Forms.TabPage tabRaporlar;
        private System.Windows.Forms.GroupBox groupKasiyerGirisi;
        private System.Windows.Forms.ComboBox comboKasiyerID;
        private System.Windows.Forms.TextBox editKasiyerSifresi;
        private System.Windows.Forms.Button BtnKasiyerGirisi;
        private System.Windows.Forms.Label LabelKasiyerSifresi;
        private System.Windows.Forms.Label LabelKasiyerID;
        private System.Windows.Forms.Button btnRaporAl;
        private System.Windows.Forms.GroupBox groupParametreler;
        private System.Windows.Forms.Panel panelRadioRaporlar;
        private System.Windows.Forms.RadioButton radioXRaporu;
        private System.Windows.Forms.RadioButton radioZMaliZNo;
        private System.Windows.Forms.RadioButton radioZMaliTarih;
        private System.Windows.Forms.RadioButton radioZRaporu;
        private System.Windows.Forms.CheckBox checkDetay;
        private System.Windows.Forms.NumericUpDown numBasZNo;
        private System.Windows.Forms.Label LabelBitZNo;
        private System.Windows.Forms.NumericUpDown numBitisZNo;
        private System.Windows.Forms.Label LabelBasZNo;
        private System.Windows.Forms.DateTimePicker ZRaporTarih2;
        private System.Windows.Forms.DateTimePicker ZRaporTarih1;
        private System.Windows.Forms.Button btnYenidenBaslat;
        private System.Windows.Forms.Button btnVersBilgileri;
        private System.Windows.Forms.TabPage tabCihazBilgileri;
        private System.Windows.Forms.RichTextBox textboxCihazBilgileri;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnTemizle;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCihazDurumUyarla;
        private System.Windows.Forms.ComboBox comboCihazDrm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupCihazAyarlari;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnAyarlariUygula;
        private System.Windows.Forms.CheckBox cbCanExitFromSaleWithX;
        private System.Windows.Forms.CheckBox cbmenuExtDeviceInSet;
        private System.Windows.Forms.Button btnCihazEslesmeYap;
        private System.Windows.Forms.Button btnCekmeceAc;
        private System.Windows.Forms.CheckBox cbCardInfoReqDisable;
        private System.Windows.Forms.Button btnHataAciklamasiCikart;
        private System.Windows.Forms.TextBox editOzelKodu;

        /// <summary>
        /// A form-level XML document, so any content loaded into it stays available to later
        /// methods of the form.
        /// </summary>
        private XmlDocument XMLERPFatura = new XmlDocument();

        private Stopwatch FWatch = new Stopwatch();

        /// <summary>
        /// These fields hold per-operation state that several methods read and write. They have no
        /// locking, and the waiting task and the command task run at the same time.
        /// </summary>
        private string FHataKoduOzel = "IPTAL";
        private string FBelgeSatirMesaji = "";
        private string FOdemeIslemTipi = "";
        private string FAcquirerID = "";
        private string FBatchNo = "";
        private string FStanNo = "";
        private bool FCihazBilgileriniAl = false;

        private string FAnaKlasor = "";
        private string FAyarlarKlasoru = "";

        private string FIslemKodu = "";
        private string FIslemKoduSTR = "";

        private string FSatirKodu = "";
        private string FSatirVerisi = "";
        private bool FBelgeIptalEdildi = false;

        private int FUrunDongu = 0;
        private int FUrunSay = 0;

        /// <summary>
        /// IslemBeklemeMesaji maps 1, 3 and 7 to item, discount and cancel texts for a receipt line
        /// request. Any other value gives an empty text, which KisaMesajAyarla does not display.
        /// </summary>
        private int FSatisIslemTipi = 1;

        private string FIslemTipiMesaji = "";

        /// <summary>
        /// Cleared by the catch block in OKCSendCmd2ECRCalistirTask when the library throws.
        /// </summary>
        private bool FGenelIslemVar = false;
        private bool FSatisIslemVar = false;
        /// <summary>
        /// GetCihazBaglantiDurumu reports this flag. IslemBeklemeMesaji also ends a connection wait
        /// with a success message once it becomes true.
        /// </summary>
        private bool FEslestirmeDrm = false;
        private bool FBaglantiDrm = false;
        /// <summary>
        /// Stop signal for the loop in IslemBeklemeMesaji. OKCSendCmd2ECRCalistirTask resets it
        /// before starting, and its catch sets it.
        /// </summary>
        private bool FIslemMsjBitir = false;

        private int FTimerInterval = 1000;

        private int FoldHataKodu = 0;
        private string FoldHataKoduSTR = "";

        private int FHataKodu = -99;
        private string FHataKoduSTR = "";

        private int FCihazDrmKodu = -99;
        private string FCihazDrmKoduSTR = "";

        private int FBelgeDrmKodu = 0;
        private string FBelgeDrmKoduSTR = "";

        private int FPingHataKodu = 0;
        private string FPingHataKoduSTR = "";

        private int FTahsilatKodu = 0;

        private string FexMessageSTR = "";

        private string FKisaMesaj = "";

        /// <summary>
        /// Keeps result messages. After each add, SonucMesajAyarla writes the whole list to the
        /// result file, so the file holds every message since the last clear.
        /// </summary>
        VCLClasses.TStringList MStrSonuc = new TStringList();

        TStringList MStrDovizListesi = new TStringList();
        TStringList MStrKDVGrubuToplamList = new TStringList();

        TStringList MStrOdemeToplamList = new TStringList();

        TStringList MStrKisimListesi = new TStringList();
        TStringList MStrBankaListesi = new TStringList();
        TStringList MStrIslemLoglari = new TStringList();
        TStringList MStrException = new TStringList();

        private char FAyracVirgul = ';';
        /// <summary>
        /// SonucMesajAyarla splits result messages on this character and takes the third part as
        /// the short text.
        /// </summary>
        private char FAyracEsit = '=';

        private bool FKontrol = false;

        /// <summary>
        /// Added after each line that KisaMesajAyarla appends to the log box.
        /// </summary>
        string FsLineBreak = "\r\n";

        //CihazBaglantısı

        public PCPOSOKC.EcrInterface EI = null;

        private string FIPNo = "192.168.0.101";
        private int FPortNo = 41200;

        private string FComPort = "COM1";
        private int FBaudRate = 115200;

        private int FBaglantiTipi = 2;

        private string FBaglantiTipiSTR = "";
        private string FCihazKodu = "LANVOLIX";

        /// <summary>
        /// IslemBeklemeMesaji reads ReqTag from this field, not from the object passed to
        /// OKCSendCmd2ECRCalistirTask. The waiting text matches the command only when the caller
        /// passes this same field.
        /// </summary>
        private TranParams TranPrms = new TranParams();

        private decimal FFisLimiti = 1000.00M;

        private int FCekmeceDrm = 0;

        private ulong FecrConfig = 0;

        private string FnewLogoName = "";

        private int FLogKayitOKC = 2;
        private int FLogKayitERP = 2;

        private int FKartliSatisdaPingAt = 2;

        private int FKKartBilgiSorgula = 2;
     
        private string FOzelKullanim = "";

        //ERP Fatura Değerleri

        private decimal FErpToplamFIS = 0;
        private decimal FErpToplamODENECEK = 0;
        private decimal FErpToplamHAREKET = 0;

        private decimal FErpKDVTutari = 0;
        private decimal FErpSatirTutari = 0;

        private long FErpCariId = 0;
        private string FErpCariAdi = "";
        private string FErpCariUnvani = "";
        private string FErpTCVergiNo = "11111111111";
        private long FErpBlBankaKodu = 0;
        private string FErpPosTanimi = "";

        private int FErpKasiyerID = 0;
        private string FErpKasiyerSifre = "";

        private string FErpKasiyerSifreNormal = "";

        private int FErpTaksitSayisi = 0;

        private int FErpKisimKodu = -1;

        private string FErpFisSonuMesaji = "";

        private int FErpFisSonuFormati = 1;

        private int FErpFisSonuDuzeni = 1;

        private int FErpBelgeTipi = 0;

        private int FErpFaturaKesilsin = 0;

        private string FFaturaEvrakNo = "";

        private int FIrsaliyeDurumu = 0;

        private int FBelgeKopyaSayisi = 0;

        private int FYemekCekiKartiKullan = 2;

        private string FYemekCekiKartiBaslik = "Yemek Kartı";

        private string FnewKasiyerID = "";
        private string FnewKasiyerSifre = "";

        //OKC FIŞ DEĞERLERİ 
        private int FOKCPluKisimNo = 0;

        private int FOKCBirimKodu = 1;
        private string FOKCUrunAdi = "";

        private string FOKCBarkodu = "";
        private long FOKCBLStokKodu = 0;
        
        private string FOKCUrunBirimi = "";

        private Int64 FOKCBirimFiyat = 0;
        private Int64 FOKCMiktari = 0;
        private Int64 FOKCUrunTutari = 0;

        private Int64 FOKCIndTutari = 0;

        private decimal FOKCOdenecekTutar = 0;

        private decimal FOKCAraToplamFis = 0;
        private decimal FOKCAraToplamOdeme = 0;
        private decimal FOKCOdemeFarki = 0;

        private int FRaporKodu = 0;
        private string FRaporKoduSTR = "";

        private string FCihazModu = "02";

        private int FOKCOdemeKodu = 1;

        private string FOKCOdemeKoduSTR = "";

        int hariciSonucTipi = 0;

        int hariciOdemeKoduDiger = 0;
        decimal hariciOdemeNakit = 0;
        decimal hariciOdemeKKarti = 0;
        decimal hariciOdemeDiger = 0;

        //Tahsilat Değerleri\\
        
        private string FtahsilTCVergiNo = "";
        private string FtahsilBelgeNo = "";
        private decimal FtahsilTutari = 0;
        private string FtahsilAboneNo = "";
        private string FtahsilKurumCariAdi = "";
        private int FtahsilKomisyonDrm = 0;
        private decimal FtahsilKomisyonTutari = 0.0M;
        private DateTime FtahsilBelgeTarihi = DateTime.Now;
        
        

        private string FTermSerialDF02 = "";
        private string FTraceNoDF02 = "";
        private string FTranDateDF02 = "";
        private string FTranTimeDF02 = "";
        private string FEcrModelDF41 = "";
        private string FEcrRandomNumRspDF41 = "";
        private string FEcrSerialDF41 = "";
        private string FEcrVendorNameDF41 = "";
        private string FExtDevModelDF41 = "";
        private string FExtDevSerialDF41 = "";
        private string FExtDevVendorNameDF41 = "";
        private string FVersionInfoDF6F = "";
        private string FErrRespCodeDF6F = "";
        private Int32 FErrRespCodeINT = 0;
        private string FErrRespCodeSTR = "";
        private string FExtDevIndexDF6F = "";
        private string FkeyInvalidationCntDF6F = "";
        private string FstatusDF6F = "";
        private string FstatusDF6F_1 = "";
        private string FstatusDF6F_2 = "";
        private string FstatusDF6F_3 = "";
        private string FstatusDF6F_4 = "";
        private string FstatusDF6F_5 = "";
        private string FEcrSerialNo = "";
        private string FEJNum = "";
        private string FEndDate = "";
        private string FEndPLUNo = "";
        private string FEndReceiptNo = "";
        private string FEndTime = "";
        private string FEndZNo = "";
        private string FFiscalId = "";
        private string FFreeText = "";
        private string FHeaderText = "";
        private string FInstallmentCnt = "";
        private string FIssuerId = "";
        private string FItemName = "";
        private string FLineNum = "";
        private string FLogoName = "";
        private string FMerchantId = "";
        private string FPaymentType = "";
        private string FPosem = "";
        private string FProcessType = "";
        private string FQuantity = "";
        private string FRate = "";
        private string FReceiptNum = "";
        private string FReferenceNumber = "";
        private string FReportType = "";
        private string FResponseCode = "";
        private string FOKCStanNo = "";
        private string FCryptgrmADF6F = "";
        private string FCryptgrmBDF6F = "";
        private string FDHGeneratorDF6F = "";
        private string FDHPrimeDF6F = "";
        private string FHMACVerifyValDF6F = "";
        private string FOkcCertDF6F = "";
        private string FOkcSignDF6F = "";
        private string FVendorPrivateFieldDF6F = "";
        private string FnKencKcv = "";
        private string FOKCAcquirerID = "";
        private string FAid = "";
        private string FAmount = "";
        private string FAppVersion = "";
        private string FAuthCode = "";
        private string FBarcode = "";
        private string FOKCBatchNo = "";
        private string FBillSerialNo = "";
        private string FCardNum = "";
        private string FCardPrefix = "";
        private string FCardType = "";
        private string FOKCKasiyerID = "";
        private string FOKCKasiyerPWD = "";
        private string FCurrIndex = "";
        private string FDepartmentId = "";
        private string FDiscountAmount = "";
        private string FDocumentType = "";
        private string FStartDate = "";
        private string FStartPLUNo = "";
        private string FStartReceiptNo = "";
        private string FStartTime = "";
        private string FStartZNo = "";
        private string FSubTotal = "";
        private string FTerminalId = "";
        private string FTranAction = "";
        private string FTranDate = "";
        private string FTranId = "";
        private string FTranTime = "";
        private string FUnitCode = "";
        private string FVatGroup = "";
        private string FVatRates = "";
        private string FZNum = "";

        private string FKDVOrn1 = "";
        private string FKDVOrn2 = "";
        private string FKDVOrn3 = "";
        private string FKDVOrn4 = "";
        private string FKDVOrn5 = "";
        private string FKDVOrn6 = "";
        private string FKDVOrn7 = "";
        private string FKDVOrn8 = "";
        private int FCurrItemCnt = 0;
        private int FVatGrpItemCnt = 0;
        private int FPaymentSummryCnt = 0;

        private string FOKCTcKimlikNo = "";
        private string FOKCVergiNo = "";

        private int FDrawerStat = 0;
        private string FDrawerStatStr = "";

        private bool Ping2Sonucu = false;

        /// <summary>
        /// Multiplies a decimal by ACarpan and casts to long, so the fraction is cut off. A factor
        /// below 1 counts as 1, and zero or negative amounts give 0. Example: 12.345 with factor
        /// 100 gives 1234.5, then 1234.
        /// </summary>
        private long OKCTutarAyarla(decimal AValue, int ACarpan = 1)
        {
            
            long tutarAyarlanan = 0;
            
            if (AValue > 0)
               tutarAyarlanan =  (long)(AValue * Math.Max(ACarpan, 1));

            return tutarAyarlanan;
        }

        /// <summary>
        /// Reverse of OKCTutarAyarla. It divides by ABolen, treating any divisor below 1 as 1, and
        /// gives 0 for zero or negative amounts. Example: 1234 with divisor 100 gives 12.34.
        /// </summary>
        private decimal ERPTutarAyarla(decimal AValue, int ABolen = 1)
        {
            decimal tutarAyarlanan = 0;

            if (AValue > 0)
                tutarAyarlanan = AValue / Math.Max(ABolen, 1);

            return tutarAyarlanan;
        }


        /// <summary>
        /// Two-digit day and month, four-digit year, and 24-hour time with seconds, separated by
        /// dots, a space and colons. If formatting throws, the current time is formatted with the
        /// same pattern instead.
        /// </summary>
        public string GetFormatliZamanDegeriDateTime(DateTime ATarih)
        {
            try
            {
                return ATarih.ToString("dd.MM.yyyy HH:mm:ss");
            }
            catch (Exception)
            {
                return DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
            }
        }

        /// <summary>
        /// Same fields as GetFormatliZamanDegeriDateTime but packed with no separators into 14
        /// characters. It falls back to the current time on an exception.
        /// </summary>
        public string GetZamanDegeriDateTime(DateTime ATarih)
        {
            try
            {
                return ATarih.ToString("ddMMyyyyHHmmss");
            }
            catch (Exception)
            {
                return DateTime.Now.ToString("ddMMyyyyHHmmss");
            }
        }

        /// <summary>
        /// Date part only, packed into eight characters as day, month, year. It falls back to the
        /// current date on an exception.
        /// </summary>
        public string GetZamanDegeriDate(DateTime ATarih)
        {
            try
            {
                return ATarih.ToString("ddMMyyyy");
            }
            catch (Exception)
            {
                return DateTime.Now.ToString("ddMMyyyy");
            }
        }

        /// <summary>
        /// When both values are equal, the second argument is returned.
        /// </summary>
        public int MaxInt32(int AValue1, int AValue2)
        {
            if (AValue1 > AValue2)
                return AValue1;
            else
                return AValue2;
        }

        public long MaxInt64(long AValue1, long AValue2)
        {
            if (AValue1 > AValue2)
                return AValue1;
            else
                return AValue2;
        }

        /// <summary>
        /// A comparison involving NaN is false, so a NaN in either position makes the second
        /// argument the result.
        /// </summary>
        public double MaxDouble(double AValue1, double AValue2)
        {
            if (AValue1 > AValue2)
                return AValue1;
            else
                return AValue2;
        }

        public decimal MaxDecimal(decimal AValue1, decimal AValue2)
        {
            if (AValue1 > AValue2)
                return AValue1;
            else
                return AValue2;
        }

        /// <summary>
        /// int.TryParse sets the output to 0 on failure or null input. The check after it is what
        /// puts the default back. Zero and negative numbers are also replaced: "12" gives 12, while
        /// "0", "-3" and "abc" all give ADefault.
        /// </summary>
        public static int StrToIntDef(string AValue, int ADefault)
        {
            int LRetVal = ADefault;

            int.TryParse(AValue, out LRetVal);

            if (!(LRetVal > 0))
                LRetVal = ADefault;

            return LRetVal;
        }

        /// <summary>
        /// Same rule as StrToIntDef for 64-bit values: only a positive parsed number is kept, and
        /// anything else gives ADefault.
        /// </summary>
        public long StrToInt64Def(string AValue, long ADefault)
        {
            long LRetVal = ADefault;

            long.TryParse(AValue, out LRetVal);

            if (!(LRetVal > 0))
                LRetVal = ADefault;

            return LRetVal;
        }

        /// <summary>
        /// Parsing uses the current culture's number format. A value of zero or below, including a
        /// failed parse, gives ADefault.
        /// </summary>
        public double StrToDoubleDef(string AValue, double ADefault)
        {
            double LRetVal = ADefault;

            double.TryParse(AValue, out LRetVal);

            if (LRetVal <= 0)
                LRetVal = ADefault;

            return LRetVal;
        }

        /// <summary>
        /// Decimal version of StrToDoubleDef. It parses with the current culture and replaces zero,
        /// negative or unparsable input with ADefault.
        /// </summary>
        public decimal StrToDecimalDef(string AValue, decimal ADefault)
        {
            decimal LRetVal = ADefault;

            decimal.TryParse(AValue, out LRetVal);

            if (LRetVal <= 0)
                LRetVal = ADefault;

            return LRetVal;
        }

        /// <summary>
        /// Converts the text to ASCII bytes and returns their Base64 form, so "ab" becomes "YWI=".
        /// Characters outside ASCII become '?' before encoding and cannot be recovered by
        /// VeriSifreCoz.
        /// </summary>
        public string VeriSifrele(string AValue)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(AValue);
            string toBase64 = Convert.ToBase64String(bytes);
            return toBase64;
        }

        /// <summary>
        /// Reverses VeriSifrele. Input that is not valid Base64 makes Convert.FromBase64String
        /// throw, and this method does not catch it.
        /// </summary>
        public string VeriSifreCoz(string AValue)
        {
            byte[] bytes = Convert.FromBase64String(AValue);
            string toString = Encoding.ASCII.GetString(bytes);
            return toString;
        }


        /// <summary>
        /// Builds a modal dialog in code with one label, a text box limited to AMaxLength
        /// characters, and OK and Cancel buttons. The value passed in by reference pre-fills the
        /// box.
        /// </summary>
        public static DialogResult InputBoxOzel(string title, string promptText, int AMaxLength, ref string value)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();

            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            textBox.MaxLength = AMaxLength;

            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";           

            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);

            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // Runs after the controls are added so the auto-sized label has its final width. The
            // client area is made at least 300 pixels wide, or wider than the label by 10 pixels.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Enter maps to OK and Escape maps to Cancel, through the dialog results set on the
            // buttons.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            // The box text is copied back even when the dialog is cancelled, so callers must check
            // the returned DialogResult before using the value.
            value = textBox.Text;
            form.Dispose();
            return dialogResult;
        }

        /// <summary>
        /// Stores the trimmed exception text. KisaMesajAyarla clears it again at the start of each
        /// call.
        /// </summary>
        private void exMessageDurumAyarla(string AexMessage)
        {
            FexMessageSTR = AexMessage.Trim();
        }

        /// <summary>
        /// Expects messages shaped like "HATA=-6=text", with at least two '=' separators. With
        /// fewer, the split gives under three parts and the indexing throws. Only the part between
        /// the second and third '=' goes to the status label. The full message is stored, written
        /// to the result file and logged.
        /// </summary>
        public void SonucMesajAyarla(bool ATemizle, bool AGenelEkle, string AMesaj)
        {
            if (ATemizle)
                MStrSonuc.Clear();

            if (AMesaj.Trim() != "")
            {
                KisaMesajAyarla(AGenelEkle, AMesaj.Trim().Split(FAyracEsit)[2]);
                                
                MStrSonuc.Add(AMesaj);
                MStrSonuc.SaveToFile(prjDosyaYollari.dosyaEntegreSonucu);

                IslemLogKaydiAyarla(AMesaj);
                                
            }

        }

        /// <summary>
        /// Shows a short message on the status label and, when AGenelEkle is true, also appends it
        /// to the log box. Controls are updated through UIThread because callers include background
        /// tasks.
        /// </summary>
        public void KisaMesajAyarla(bool AGenelEkle, string AMesaj)
        {
            try
            {
                FexMessageSTR = "";

                // Empty text is skipped, and so is text equal to the current label. Because of
                // this, the half-second repeats from the waiting loop do not flood the log.
                if ((AMesaj.Trim() != "") && (AMesaj.Trim() != labelAciklama.Text.Trim()))
                {
                    if (AGenelEkle)
                        textboxLog.UIThread(() => textboxLog.AppendText(AMesaj.Trim() + FsLineBreak));

                    labelAciklama.UIThread(() => labelAciklama.Text = AMesaj.Trim());

                    IslemLogKaydiAyarla(AMesaj);
                }

            }
            catch (Exception exp1)
            {
                // Failures are not rethrown. The message is kept in FexMessageSTR and written to
                // the exception log with its stack trace.
                exMessageDurumAyarla(exp1.Message);
                ExceptionLogKaydiAyarla("KisaMesajAyarla", exp1.Message, exp1.StackTrace);

            }
        }

       
        /// <summary>
        /// Reports the pairing flag, not FBaglantiDrm.
        /// </summary>
        public bool GetCihazBaglantiDurumu()
        {
            if (FEslestirmeDrm)
                return true;
            else
                return false;
        }
        /// <summary>
        /// True enables the button panel and false disables it.
        /// </summary>
        public void FormObjeAyarla(bool IslemBaslangici)
        {
            if (IslemBaslangici)
                panelButton.Enabled = true;
            else
                panelButton.Enabled = false;
        }
        /// <summary>
        /// The loop starts at 1 and stops before ACount, so it makes ACount minus one copies. For
        /// example, 3 gives "..", and 1 or less gives an empty string.
        /// </summary>
        public string GetStringOlustur(int ACount, string AValue)
        {
            string sonucStr = "";
            for (int i = 1; i < ACount; i++)
            {
                sonucStr = sonucStr + AValue;
            }
            return sonucStr;
        }

        /// <summary>
        /// Picks a status text from the current request tag, then repeats it every 500 ms until the
        /// operation reports it is finished. The loop has no timeout of its own; it ends only when
        /// FIslemMsjBitir or, for a connection request, FEslestirmeDrm becomes true.
        /// </summary>
        public void IslemBeklemeMesaji()
        {
            int nokta = 0;            
            FIslemTipiMesaji = "";

            if (TranPrms.ReqTag == Tags.tag_03_ECRConnectionReq)
            {
                FIslemTipiMesaji = "Cihaz bağlantısı bekleniyor.";
            }
            else if (TranPrms.ReqTag == Tags.tag_11_ECRDeviceStatusReq)
            {               
                FIslemTipiMesaji = "Cihaz durumu sorgulanıyor.";
            }
            else if (TranPrms.ReqTag == Tags.tag_17_ECREndDocumentReq)
            {
                FIslemTipiMesaji = String.Format("{0} tamamlanıyor.", GetBelgeTipiAdi(FErpBelgeTipi));
            }
            else if (TranPrms.ReqTag == Tags.tag_41_ECRCashierLogonReq)
            {
                FIslemTipiMesaji = "Kasiyer girişi.";
            }
            else if (TranPrms.ReqTag == Tags.tag_43_ECRCashierLockLogonReq)
            {
                FIslemTipiMesaji = "Satış moduna geçiliyor.";
            }
            else if (TranPrms.ReqTag == Tags.tag_15_ECRStartDocumentReq)
            {
                FIslemTipiMesaji = String.Format("{0} başlatılıyor.", GetBelgeTipiAdi(FErpBelgeTipi));
            }
            else if (TranPrms.ReqTag == Tags.tag_19_ECRReceiptLineReq)
            {
                if (FSatisIslemTipi == 1)
                    FIslemTipiMesaji = "Ürün ekleme işlemi yapılıyor.";

                if (FSatisIslemTipi == 3)
                    FIslemTipiMesaji = "İndirim işlemi yapılıyor.";
                
                if (FSatisIslemTipi == 7)
                    FIslemTipiMesaji = "Belge iptal işlemi yapılıyor.";
               
            }
            else if (TranPrms.ReqTag == Tags.tag_21_ECRPriceChangeReq)
            {
                FIslemTipiMesaji = "Fiş Toplam bilgisi alınıyor.";
            }
            else if (TranPrms.ReqTag == Tags.tag_23_ECRPaymentLineReq)
            {
                // An empty FOdemeIslemTipi means a plain payment named by FOKCOdemeKoduSTR. "30"
                // gives the card cancel text, and any other value gives the card refund text.
                if (FOdemeIslemTipi == "")
                    FIslemTipiMesaji = String.Format("{0} ödemesi yapılıyor.", FOKCOdemeKoduSTR);
                else
                    FIslemTipiMesaji = String.Format("Kart ödeme {0} işlemi yapılıyor.", FOdemeIslemTipi == "30" ? "iptal" : "iade");
            }
            else if (TranPrms.ReqTag == Tags.tag_31_ECRReportReq)
            {
                FIslemTipiMesaji = String.Format("{0} raporu alınıyor.", FRaporKoduSTR);
            }
            else if (TranPrms.ReqTag == Tags.tag_47_ECRRestartReq)
            {
                FIslemTipiMesaji = "Cihaz yeniden başlatılıyor.";
            }
            else if (TranPrms.ReqTag == Tags.tag_37_ECRGetKDVRateReq)
            {
                FIslemTipiMesaji = "KDV tanım bilgileri alınıyor.";
            }
            else if (TranPrms.ReqTag == Tags.tag_61_ECRGetMenuReq)
            {
                FIslemTipiMesaji = "Kısım tanım bilgileri alınıyor.";
            }
            else if (TranPrms.ReqTag == Tags.tag_59_ECRbankaTanimRequest)
            {
                FIslemTipiMesaji = "Banka tanım bilgileri alınıyor.";
            }
            else if (TranPrms.ReqTag == Tags.tag_57_ECRMultipleSaleReq)
            {
                FIslemTipiMesaji = "Çoklu gönderim işlemi yapılıyor.";
            }
            else  if (TranPrms.ReqTag == Tags.tag_29_ECRBelgeMesajiReq)
            {
                FIslemTipiMesaji = "Belge mesaji yazdırılıyor.";
            }
            else if (TranPrms.ReqTag == Tags.tag_26_ECRCardInfoReq)
            {
                FIslemTipiMesaji = "Kredi kartı bilgileri alınıyor.";
            }
            else if (TranPrms.ReqTag == Tags.tag_52_ECRDrawerOpenReq)
            {
                FIslemTipiMesaji = "Çekmece açma isteği gönderiliyor.";
            }
            else if (TranPrms.ReqTag == Tags.tag_53_ECRDrawerStatusReq)
            {
                FIslemTipiMesaji = "Çekmece durum bilgisi alınıyor.";
            }
            else if (TranPrms.ReqTag == Tags.tag_45_ECRSetupReq)
            {
                FIslemTipiMesaji = "Cihaz ayarları değiştiriliyor.";
            }

            KisaMesajAyarla(false,FIslemTipiMesaji);
            while (true)
            {
                nokta = nokta + 1;
                Thread.Sleep(500);

                if (TranPrms.ReqTag == Tags.tag_03_ECRConnectionReq)
                    KisaMesajAyarla(false,FIslemTipiMesaji + GetStringOlustur(nokta, "."));

                else
                    KisaMesajAyarla(false,FIslemTipiMesaji);

                if (nokta == 10)
                    nokta = 0;

                if (TranPrms.ReqTag == Tags.tag_03_ECRConnectionReq)
                {
                    // Success wins when both flags are set. A finish without pairing writes result
                    // code -6 and runs the post-operation cleanup before the loop exits.
                    if (FEslestirmeDrm || FIslemMsjBitir)
                    {
                        if (FEslestirmeDrm)
                            KisaMesajAyarla(false, "Cihazla bağlantı kuruldu");
                        else
                        {
                            SonucMesajAyarla(false, true, "HATA=-6=Cihazla bağlantısı kurulamadı.");
                            IslemSonrasiTemizlik();
                        }
                        break;
                    }
                }
                else if (TranPrms.ReqTag == Tags.tag_11_ECRDeviceStatusReq)
                {                    
                    if (FIslemMsjBitir)
                    {
                        break;
                    }
                }
                else if (TranPrms.ReqTag == Tags.tag_41_ECRCashierLogonReq)
                {                    
                    if (FIslemMsjBitir)
                    {
                        // Whether the outcome is success depends on FHataKodu being 0 when the
                        // finish flag is seen.
                        KisaMesajAyarla(false, FHataKodu == 0 ? "Kasiyer girişi tamamlandı." : "Kasiyer girişinde hata oluştu.");
                        break;
                    }
                }
                else if (TranPrms.ReqTag == Tags.tag_43_ECRCashierLockLogonReq)
                {
                    if (FIslemMsjBitir)
                    {
                        KisaMesajAyarla(false, FHataKodu == 0 ? "Satış moduna geçildi." : "Satış moduna geçilemedi.");
                        break;
                    }
                }
                else
                {
                    if (FIslemMsjBitir)
                        break;
                }
            }
        }

        /// <summary>
        /// Starts the waiting-message task and the command task at the same time and returns at
        /// once, without waiting for either.
        /// </summary>
        public void OKCSendCmd2ECRCalistirTask(TranParams TranPrms)
        {
            // Reset first; a true value left from an earlier command would end the new waiting
            // loop on its first pass.
            FIslemMsjBitir = false;
            // Fresh request and response members keep values from a previous exchange out of this
            // one.
            TranPrms.reqMem = new PCPOSOKC.Members();
            TranPrms.rspMem = new PCPOSOKC.Members();
            // Points the exchange's output at the form's log box.
            TranPrms.rtbTranResult = textboxLog;

            Task.Factory.StartNew(() => IslemBeklemeMesaji());


            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Callers learn the outcome through the result file and the fields that the
                    // exchange sets.
                    OKCSendCmd2ECRCalistir(TranPrms);
                }
                catch (Exception e)
                {
                    // A library exception is written to the result as code -30 with the stack
                    // trace added, and the waiting message and the busy flag are released.
                    FIslemMsjBitir = true;
                    FGenelIslemVar = false;
                    SonucMesajAyarla(false,true, "HATA=-30=Kütüphane hatası-" + e.StackTrace);
                }
            });
       
        }

    }
}
