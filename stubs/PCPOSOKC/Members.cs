// Stands in for the fiscal cash register (ÖKC) vendor's library PCPOSOKC: the request tags and the
// request and answer members, with only what the program reads or writes.
namespace PCPOSOKC
{
    public enum Tags
    {
        tag_03_ECRConnectionReq = 3,
        tag_11_ECRDeviceStatusReq = 11,
        tag_15_ECRStartDocumentReq = 15,
        tag_17_ECREndDocumentReq = 17,
        tag_19_ECRReceiptLineReq = 19,
        tag_21_ECRPriceChangeReq = 21,
        tag_23_ECRPaymentLineReq = 23,
        tag_26_ECRCardInfoReq = 26,
        tag_29_ECRBelgeMesajiReq = 29,
        tag_31_ECRReportReq = 31,
        tag_37_ECRGetKDVRateReq = 37,
        tag_41_ECRCashierLogonReq = 41,
        tag_43_ECRCashierLockLogonReq = 43,
        tag_45_ECRSetupReq = 45,
        tag_47_ECRRestartReq = 47,
        tag_52_ECRDrawerOpenReq = 52,
        tag_53_ECRDrawerStatusReq = 53,
        tag_57_ECRMultipleSaleReq = 57,
        tag_59_ECRbankaTanimRequest = 59,
        tag_61_ECRGetMenuReq = 61,
        CurrExchReq,
        BatchCloseReq
    }

    public struct BatchTranItem
    {
        public string ProcessType, DepartId, CollId, Quantity, Barcode, Rate, TaxRate, UnitCode, ItemName, UnitPrice, Amount, TranId, FreeText;
    }

    public struct VATGroupTotalTable
    {
        public string VatRate, TotalAmount, TotalVatAmt;
    }

    public struct PaymentSummaryTable
    {
        public string PaymentType, Count, Amount;
    }

    public struct DepListTable
    {
        public string Idx, TaxGroupId, Name, LimitPrice, UnitPrice, Unit, Programmed;
    }

    public struct BankListTable
    {
        public string AcquirerId, BankStat, BankVersion;
    }

    public struct CurrencyTable
    {
        public string CurrUnitCode, CurrShorName, CurrSign, UnitSide, ThsndSprtr, PennySprtr, PennyCnt, CurrRate;
    }

    public struct GroupDF02
    {
        public string TermSerial, TraceNo, TranDate, TranTime;
    }

    public struct GroupDF41
    {
        public string EcrModel, EcrRandomNumRsp, EcrSerial, EcrVendorName, ExtDevModel, ExtDevSerial, ExtDevVendorName;
    }

    public struct GroupDF6F
    {
        public string CryptgrmA, CryptgrmB, DHGenerator, DHPrime, ErrRespCode, ExtDevIndex, HMACVerifyVal, Kcv, OkcCert, OkcSign, VendorPrivateField, VersionInfo, keyInvalidationCnt, status;
    }

    public struct Members
    {
        public string InternalErrNum, InternalErrMsg;
        public string AcquirerId, Aid, Amount, AppVersion, AuthCode, Barcode, BatchNum, BillSerialNo, CardNum, CardPrefix, CardType;
        public string CashierId, CashierPwd, CollectionId, Commision, CurrIndex, DepartmentId, DiscountAmount, DocumentType, DrawerStat;
        public string EJNum, EcrConfig, EcrMode, EcrSerialNo, EndDate, EndPLUNo, EndReceiptNo, EndTime, EndZNo, FiscalId, FreeText;
        public string HeaderText, InstallmentCnt, Irsaliye, IssuerId, ItemName, LineNum, LogoName, MerchantId, PaperStation, PaymentType;
        public string Posem, ProcessType, Quantity, Rate, ReceiptNum, ReferenceNumber, ReportType, ResponseCode, StanNum, StartDate;
        public string StartPLUNo, StartReceiptNo, StartTime, StartZNo, SubTotal, SubscriberNo, Tckn, TerminalId, Title, TranAction;
        public string TranDate, TranId, TranStatus, TranTime, UnitCode, VatGroup, VatRates, Vkn, ZNum;
        public string BatchItemCnt;
        public int CurrItemCnt, VatGrpItemCnt, PaymentSummryCnt, BankListCnt;
        public BatchTranItem[] BatchTranItems;
        public VATGroupTotalTable[] VATGrpTotal;
        public PaymentSummaryTable[] PaymentSummary;
        public DepListTable[] DepList;
        public BankListTable[] BankList;
        public CurrencyTable[] CurrTable;
        public GroupDF02 groupDF02;
        public GroupDF41 groupDF41;
        public GroupDF6F groupDF6F;
    }
}
