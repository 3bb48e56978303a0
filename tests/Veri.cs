/*
 * Builds XML text for tests by string formatting: Kalem and Odeme each make one HAREKET element,
 * and Fatura nests their concatenated output inside a WFT document, while CariHr builds a separate
 * WCH document. Arguments are inserted verbatim without escaping.
 */
namespace lanvoLix.Tests
{
    /// <summary>The ERP's files, built as the README describes them.</summary>
    public static class Veri
    {
        public static string Kalem(string AAd, string AFiyat, string AMiktar, string AIndirim, string AKisim)
        {
            // The five arguments fill the placeholders in parameter order; every other child
            // element has a fixed value.
            return string.Format("<HAREKET><STOK_ADI>{0}</STOK_ADI><BLSTKODU>1</BLSTKODU><NOEND_YZK_BIRIM_ENG>AD</NOEND_YZK_BIRIM_ENG>" +
                "<NOEND_YZK_TEMEL_FIYAT>{1}</NOEND_YZK_TEMEL_FIYAT><MIKTARI_2>{2}</MIKTARI_2><NOEND_YZK_INDIRIMTUTARI>{3}</NOEND_YZK_INDIRIMTUTARI>" +
                "<NOEND_YZK_DEPARTMAN>{4}</NOEND_YZK_DEPARTMAN></HAREKET>", AAd, AFiyat, AMiktar, AIndirim, AKisim);
        }

        public static string Odeme(int AIslemTuru, string ATutar, string APos = "")
        {
            // With the default APos, POS_DETAY is still written, as an empty element.
            return string.Format("<HAREKET><ISLEM_TURU>{0}</ISLEM_TURU><KPB_ATUT>{1}</KPB_ATUT><POS_DETAY>{2}</POS_DETAY></HAREKET>", AIslemTuru, ATutar, APos);
        }

        public static string Fatura(string AToplam, string AKalemler, string AOdemeler, string AEk = "")
        {
            // Placeholder {0} is used twice, so AToplam fills both total elements; AEk is appended
            // inside FATURA after them.
            return string.Format("<WFT><FATURA><NOEND_YZK_TOPLAM_FIS>{0}</NOEND_YZK_TOPLAM_FIS><NOEND_YZK_TOPLAM_ODENECEK>{0}</NOEND_YZK_TOPLAM_ODENECEK>{3}</FATURA>" +
                "<FATURAHAREKET>{1}</FATURAHAREKET><KAPALIFATURA>{2}</KAPALIFATURA></WFT>", AToplam, AKalemler, AOdemeler, AEk);
        }

        public static string CariHr(int AIslemTuru, string ATutar, string AKomisyon = "0")
        {
            // Only the operation type, amount and commission vary (commission defaults to "0");
            // every other field is fixed.
            return string.Format("<WCH><CARIHAREKET><HAREKET><ISLEM_TURU>{0}</ISLEM_TURU><KPB_ATUT>{1}</KPB_ATUT><TARIHI>2026-12-14</TARIHI>" +
                "<KURUM_CARI_ADI>Elektrik Dağıtım</KURUM_CARI_ADI><TCVERGI_NO>1234567890</TCVERGI_NO><BELGE_NO>A-101</BELGE_NO><ABONE_NO>5001</ABONE_NO>" +
                "<KOMISYON_DURUMU>1</KOMISYON_DURUMU><KOMISYON_TUTARI>{2}</KOMISYON_TUTARI></HAREKET></CARIHAREKET></WCH>", AIslemTuru, ATutar, AKomisyon);
        }
    }
}
