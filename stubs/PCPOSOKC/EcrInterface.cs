// Stands in for the fiscal cash register (ÖKC) vendor's library PCPOSOKC: the connection to the
// device, one request frame and one answer frame per exchange, and the explanation texts.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Xml.Serialization;

namespace PCPOSOKC
{
    /// <summary>
    /// One frame on the line: the tag and the members as an XML envelope, written as one
    /// length-prefixed string. The device stand-in reads and writes the same frames.
    /// </summary>
    public class EcrFrame
    {
        public Tags Tag;
        public Members Mem;

        private static readonly XmlSerializer FSerializer = new XmlSerializer(typeof(EcrFrame));

        public static void Write(Stream AAkis, Tags ATag, Members AMem)
        {
            StringWriter sw = new StringWriter();
            FSerializer.Serialize(sw, new EcrFrame { Tag = ATag, Mem = AMem });
            BinaryWriter bw = new BinaryWriter(AAkis, Encoding.UTF8, true);
            bw.Write(sw.ToString());
            bw.Flush();
        }

        public static EcrFrame Read(Stream AAkis)
        {
            string xml = new BinaryReader(AAkis, Encoding.UTF8, true).ReadString();
            return (EcrFrame)FSerializer.Deserialize(new StringReader(xml));
        }
    }

    public class EcrInterface
    {
        private const int CevapSuresi = 10000;

        private readonly object FKilit = new object();
        private Stream FAkis;
        private TcpClient FTcp;
        private SerialPort FSeriPort;
        private GroupDF41 FHariciCihaz;
        private bool FLogDrm;
        private string FLogKlasoru = "";

        /// <summary>The external device data sent with every pairing request.</summary>
        public void SetDeviceInfo(string AVendorName, string AModel, string ASerial)
        {
            FHariciCihaz.ExtDevVendorName = AVendorName;
            FHariciCihaz.ExtDevModel = AModel;
            FHariciCihaz.ExtDevSerial = ASerial;
        }

        /// <summary>When on, every exchange is appended to a daily log file in AKlasor.</summary>
        public void SetLogStat(bool ADurum, string AKlasor)
        {
            FLogDrm = ADurum;
            FLogKlasoru = AKlasor;
        }

        /// <summary>
        /// ABaglantiTipi 1 opens TCP/IP to AAdres:APortNo, 2 the serial port AAdres at APortNo baud.
        /// Returns 0 when open, -6 when the connection cannot be made.
        /// </summary>
        public int COMM_Open(int ABaglantiTipi, string AAdres, int APortNo)
        {
            lock (FKilit)
            {
                COMM_Close();
                try
                {
                    if (ABaglantiTipi == 1)
                    {
                        FTcp = new TcpClient();
                        FTcp.Connect(AAdres, APortNo);
                        FAkis = FTcp.GetStream();
                    }
                    else
                    {
                        FSeriPort = new SerialPort(AAdres, APortNo);
                        FSeriPort.Open();
                        FAkis = FSeriPort.BaseStream;
                    }
                    FAkis.ReadTimeout = CevapSuresi;
                    return 0;
                }
                catch (Exception)
                {
                    COMM_Close();
                    return -6;
                }
            }
        }

        public void COMM_Close()
        {
            lock (FKilit)
            {
                if (FTcp != null) FTcp.Close();
                if (FSeriPort != null) FSeriPort.Close();
                FTcp = null;
                FSeriPort = null;
                FAkis = null;
            }
        }

        /// <summary>
        /// Sends one request and waits for its answer. A failure comes back in InternalErrNum: -6
        /// with no connection or a broken one, -7 when no answer comes in time, -2 for a frame
        /// that cannot be read.
        /// </summary>
        public int SendCmd2ECR(Tags ATag, Members AIstek, ref Members ACevap)
        {
            lock (FKilit)
            {
                int LHata = 0;
                if (ATag == Tags.tag_03_ECRConnectionReq)
                {
                    AIstek.groupDF41.ExtDevVendorName = FHariciCihaz.ExtDevVendorName;
                    AIstek.groupDF41.ExtDevModel = FHariciCihaz.ExtDevModel;
                    AIstek.groupDF41.ExtDevSerial = FHariciCihaz.ExtDevSerial;
                }
                try
                {
                    if (FAkis == null)
                        LHata = -6;
                    else
                    {
                        EcrFrame.Write(FAkis, ATag, AIstek);
                        ACevap = EcrFrame.Read(FAkis).Mem;
                    }
                }
                catch (InvalidOperationException)
                {
                    LHata = -2;
                }
                catch (TimeoutException)
                {
                    LHata = -7;
                }
                catch (IOException e)
                {
                    SocketException se = e.InnerException as SocketException;
                    LHata = (se != null && (se.SocketErrorCode == SocketError.TimedOut || se.SocketErrorCode == SocketError.WouldBlock)) ? -7 : -6;
                }
                catch (Exception)
                {
                    LHata = -6;
                }
                if (LHata == -6) COMM_Close();
                if (LHata != 0)
                {
                    ACevap = new Members();
                    ACevap.InternalErrNum = LHata.ToString();
                }
                if (FLogDrm)
                {
                    Directory.CreateDirectory(FLogKlasoru);
                    File.AppendAllText(Path.Combine(FLogKlasoru, "OKC_" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        string.Format("{0:HH:mm:ss} {1} => {2}\r\n", DateTime.Now, ATag, ACevap.InternalErrNum));
                }
                int LSonuc;
                int.TryParse(ACevap.InternalErrNum, out LSonuc);
                return LSonuc;
            }
        }

        private static readonly Dictionary<int, string> FHataAciklamalari = new Dictionary<int, string>
        {
            { 0, "Başarılı" }, { 2, "Eksik Parametre" }, { 4, "Data Hatası" }, { 5, "Hatalı Parametre" },
            { 15, "Satış Konumuna Alınmalı" }, { 16, "Yönetici Konumuna Alınmalı" }, { 30, "Bilinmeyen Tag" },
            { 201, "Geçersiz İşlem" }, { 203, "Hatalı Şifre" }, { 219, "Kasiyer girişi yapılmalı" },
            { 220, "Yeni işlem başlatılamaz" }, { 221, "Tanımsız kısım" }, { 222, "Hatalı tutar" },
            { 223, "Ödeme tamamlanmalı" }, { 232, "Hatalı indirim tutarı" }, { 236, "Kayıt / Dosya bulunamadı" },
            { 251, "Eşleştirme Gerekiyor" }, { 265, "Banka: İşlem batch içerisinde bulunamadı" },
            { 268, "Banka: Batch içerisinde işlem yok" }, { 272, "Ödeme Tipi Hatalı" }
        };

        public static string GetErrorExplain(int AHataKodu)
        {
            string LAciklama;
            return FHataAciklamalari.TryGetValue(AHataKodu, out LAciklama) ? LAciklama : "Tanımsız hata kodu";
        }

        public static string GetECRStatExplain(int ADurum)
        {
            return ADurum == 2 ? "Satış modu" : ADurum == 3 ? "Yönetici modu" : "Tanımsız cihaz durumu";
        }

        public static string GetTranStatusExplain(int ADurum)
        {
            switch (ADurum)
            {
                case 1: return "Belge kapalı";
                case 3: return "Belge açık";
                case 4: return "Ödeme tamamlandı, belge kapanmayı bekliyor";
                default: return "Tanımsız belge durumu";
            }
        }

        public static string GetDrawerStatusExplain(int ADurum)
        {
            return ADurum == 0 ? "Çekmece kapalı" : ADurum == 1 ? "Çekmece açık" : "Çekmece hatalı";
        }
    }

    public static class Utils
    {
        public static byte[] GetByteArrayISO_8859_9(string AMetin)
        {
            return Encoding.GetEncoding("iso-8859-9").GetBytes(AMetin);
        }

        public static string ByteArrayToHexString(byte[] ABytes, int AUzunluk)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < AUzunluk; i++)
                sb.Append(ABytes[i].ToString("X2"));
            return sb.ToString();
        }

        public static byte[] HexStr2ByteArr(string AHex)
        {
            byte[] LBytes = new byte[AHex.Length / 2];
            for (int i = 0; i < LBytes.Length; i++)
                LBytes[i] = Convert.ToByte(AHex.Substring(i * 2, 2), 16);
            return LBytes;
        }
    }
}
