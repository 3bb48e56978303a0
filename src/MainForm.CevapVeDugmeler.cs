/*
 * Takes each answer from the fiscal device and turns it into form state, and handles the form
 * buttons that send commands to that device. OKCBilgiPars copies the fields of TranPrms.rspMem
 * into the form's F-prefixed fields and, for some request tags, builds the rate, currency,
 * subtotal, department or bank lists, writing several of them to files. The button handlers share
 * one guard: no sale or general operation may be running (FSatisIslemVar, FGenelIslemVar) and, for
 * most of them, the device must be paired (FEslestirmeDrm). A guarded handler sets
 * TranPrms.ReqTag, raises FGenelIslemVar, calls OKCSendCmd2ECRCalistirNormal and then reads
 * FHataKodu and FHataKoduSTR to choose its message. Exceptions are shown with exMessageDurumAyarla
 * and logged with ExceptionLogKaydiAyarla under the handler's name.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Timers;
using PCPOSOKC;
using VCLClasses;

namespace lanvoLix
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Reads one device answer out of TranPrms.rspMem; TranPrms.ReqTag picks which extra lists
		/// get rebuilt, so the caller must set ReqTag to the request that produced this answer.
		/// </summary>
		public void OKCBilgiPars(TranParams TranPrms)
		{
			// Only the device-info button sets this flag, so the full text dump into rtbTranResult
			// happens only for that request.
			if (FCihazBilgileriniAl) {
				TranPrms.rtbTranResult.Clear();
				// A monospaced font keeps the name and value columns written by DisplayMember
				// lined up.
				TranPrms.rtbTranResult.Font = new System.Drawing.Font("Courier New",9f,System.Drawing.FontStyle.Bold);
				// The error number is shown both in decimal and as two-digit hex; for example 18
				// is shown as "18 [0x12]".
				DisplayMember(TranPrms.rtbTranResult, "InternalErrNum", TranPrms.rspMem.InternalErrNum + " " + string.Format("[0x{0:X2}]", System.Convert.ToInt32(TranPrms.rspMem.InternalErrNum)));
				// The explanation line is added only when an error number came back.
				if (TranPrms.rspMem.InternalErrNum != null) {
					DisplayMember(TranPrms.rtbTranResult, "InternalErrNum Exp.", PCPOSOKC.EcrInterface.GetErrorExplain(System.Convert.ToInt32(TranPrms.rspMem.InternalErrNum)) + "\n");
				}
				
				DisplayMember(TranPrms.rtbTranResult, "AppVersion", TranPrms.rspMem.AppVersion);
				DisplayMember(TranPrms.rtbTranResult, "VersionInfo", TranPrms.rspMem.groupDF6F.VersionInfo);
				DisplayMember(TranPrms.rtbTranResult, "CashierId", TranPrms.rspMem.CashierId);
				DisplayMember(TranPrms.rtbTranResult, "DocumentType", TranPrms.rspMem.DocumentType);
				
				if (TranPrms.rspMem.EcrMode != null) {
					DisplayMember(TranPrms.rtbTranResult, "EcrMode", TranPrms.rspMem.EcrMode + "-" + PCPOSOKC.EcrInterface.GetECRStatExplain(System.Convert.ToInt32(TranPrms.rspMem.EcrMode)));
				}
				
				DisplayMember(TranPrms.rtbTranResult, "EJNum", TranPrms.rspMem.EJNum);
				DisplayMember(TranPrms.rtbTranResult, "FiscalId", TranPrms.rspMem.FiscalId);
				DisplayMember(TranPrms.rtbTranResult, "ReceiptNum", TranPrms.rspMem.ReceiptNum);
				DisplayMember(TranPrms.rtbTranResult, "EJNum", TranPrms.rspMem.EJNum);
				DisplayMember(TranPrms.rtbTranResult, "TranDate", TranPrms.rspMem.TranDate);
				DisplayMember(TranPrms.rtbTranResult, "TranStatus", TranPrms.rspMem.TranStatus);
				
				if (TranPrms.rspMem.TranStatus != null) {
					DisplayMember(TranPrms.rtbTranResult, "TranStatus Exp.", PCPOSOKC.EcrInterface.GetTranStatusExplain(System.Convert.ToInt32(TranPrms.rspMem.TranStatus)) + "\n");
				}
				
				DisplayMember(TranPrms.rtbTranResult, "TranTime", TranPrms.rspMem.TranTime);
				DisplayMember(TranPrms.rtbTranResult, "ZNum", TranPrms.rspMem.ZNum);
			}
			
			// Drawer state is reset to 0 and an empty text before it is read, so a drawer request
			// with no DrawerStat leaves no value from an earlier call.
			if (TranPrms.ReqTag == Tags.tag_53_ECRDrawerStatusReq) {
				FDrawerStat = 0;
				FDrawerStatStr = "";
				if (TranPrms.rspMem.DrawerStat != null) {
					FDrawerStat = System.Convert.ToInt32(TranPrms.rspMem.DrawerStat);
					FDrawerStatStr = PCPOSOKC.EcrInterface.GetDrawerStatusExplain(FDrawerStat);
				}
			}
			
			// From here on every call overwrites these fields with the new answer, whatever the
			// request, so fields the answer lacks take its null or empty values rather than
			// keeping old ones.
			FTermSerialDF02 = TranPrms.rspMem.groupDF02.TermSerial;
			FTraceNoDF02 = TranPrms.rspMem.groupDF02.TraceNo;
			FTranDateDF02 = TranPrms.rspMem.groupDF02.TranDate;
			FTranTimeDF02 = TranPrms.rspMem.groupDF02.TranTime;
			
			FEcrModelDF41 = TranPrms.rspMem.groupDF41.EcrModel;
			FEcrRandomNumRspDF41 = TranPrms.rspMem.groupDF41.EcrRandomNumRsp;
			FEcrSerialDF41 = TranPrms.rspMem.groupDF41.EcrSerial;
			FEcrVendorNameDF41 = TranPrms.rspMem.groupDF41.EcrVendorName;
			FExtDevModelDF41 = TranPrms.rspMem.groupDF41.ExtDevModel;
			FExtDevSerialDF41 = TranPrms.rspMem.groupDF41.ExtDevSerial;
			FExtDevVendorNameDF41 = TranPrms.rspMem.groupDF41.ExtDevVendorName;
			
			FVersionInfoDF6F = TranPrms.rspMem.groupDF6F.VersionInfo;
			FErrRespCodeDF6F = TranPrms.rspMem.groupDF6F.ErrRespCode;
			// The numeric error code and its text are updated only when ErrRespCode is present;
			// otherwise both keep their values from an earlier answer, while FErrRespCodeDF6F
			// above is always overwritten.
			if (TranPrms.rspMem.groupDF6F.ErrRespCode != null) {
				FErrRespCodeINT = System.Convert.ToInt32(TranPrms.rspMem.groupDF6F.ErrRespCode);
				FErrRespCodeSTR = PCPOSOKC.EcrInterface.GetErrorExplain(FErrRespCodeINT);
			}
			
			FExtDevIndexDF6F = TranPrms.rspMem.groupDF6F.ExtDevIndex;
			FkeyInvalidationCntDF6F = TranPrms.rspMem.groupDF6F.keyInvalidationCnt;
			FstatusDF6F = TranPrms.rspMem.groupDF6F.status;
			// The five status texts are cleared first so that an answer without a status leaves
			// them empty.
			FstatusDF6F_1 = "";
			FstatusDF6F_2 = "";
			FstatusDF6F_3 = "";
			FstatusDF6F_4 = "";
			FstatusDF6F_5 = "";
			
			// The hex status string becomes bytes and then bits; BitArray numbers bits from the
			// least significant bit of the first byte, so Get(0) through Get(4) are the five
			// lowest bits of that byte.
			if (TranPrms.rspMem.groupDF6F.status != null && TranPrms.rspMem.groupDF6F.status != "") {
				BitArray bitSet = new BitArray(Utils.HexStr2ByteArr(TranPrms.rspMem.groupDF6F.status));
				// A set bit picks the first text and a clear bit the second; for a status of "05",
				// bits 0 and 2 are set and bits 1, 3 and 4 are clear.
				FstatusDF6F_1 = bitSet.Get(0)?"0:Eşleşme tamamlanmış":"1:Eşleşme tamamlanmamış";
				FstatusDF6F_2 = bitSet.Get(1)?"0:Eşleşme zaman aşımına uğramış":"1:Eşleşme zaman aşımına uğramamış";
				FstatusDF6F_3 = bitSet.Get(2)?"0:Malileşmiş cihaz":"1:Malileşmemiş cihaz";
				FstatusDF6F_4 = bitSet.Get(3)?"0:Kullanıcı modu":"1:Servis modu";
				FstatusDF6F_5 = bitSet.Get(4)?"0:Cihaz parametresi yüklü":"1:Cihaz parametresi yüklü değil";
				TranPrms.rtbTranResult.ScrollToCaret();
			}
				
			FCryptgrmADF6F = TranPrms.rspMem.groupDF6F.CryptgrmA;
			FCryptgrmBDF6F = TranPrms.rspMem.groupDF6F.CryptgrmB;
			FDHGeneratorDF6F = TranPrms.rspMem.groupDF6F.DHGenerator;
			FDHPrimeDF6F = TranPrms.rspMem.groupDF6F.DHPrime;
			FHMACVerifyValDF6F = TranPrms.rspMem.groupDF6F.HMACVerifyVal;
			FOkcCertDF6F = TranPrms.rspMem.groupDF6F.OkcCert;
			FOkcSignDF6F = TranPrms.rspMem.groupDF6F.OkcSign;
			FVendorPrivateFieldDF6F = TranPrms.rspMem.groupDF6F.VendorPrivateField;

			FnKencKcv = TranPrms.rspMem.groupDF6F.Kcv;

			// The device's acquirer, batch and stan values are kept apart from FAcquirerID,
			// FBatchNo and FStanNo, which take them only when the answer carries an acquirer id.
			FOKCAcquirerID = TranPrms.rspMem.AcquirerId;
			FOKCBatchNo = TranPrms.rspMem.BatchNum;
			FOKCStanNo = TranPrms.rspMem.StanNum;
				
			if (TranPrms.rspMem.AcquirerId != null && TranPrms.rspMem.AcquirerId != "") {
				FAcquirerID = FOKCAcquirerID;
				FBatchNo = FOKCBatchNo;
				FStanNo = FOKCStanNo;
			}
			
			// A batch close answer replaces the three working values unconditionally, even when
			// AcquirerId is null or empty.
			if (TranPrms.ReqTag == Tags.BatchCloseReq) {
				FAcquirerID = TranPrms.rspMem.AcquirerId;
				FBatchNo = TranPrms.rspMem.BatchNum;
				FStanNo = TranPrms.rspMem.StanNum;
			}
			
			FAuthCode = TranPrms.rspMem.AuthCode;
			FAmount = TranPrms.rspMem.Amount;
			FCardNum = TranPrms.rspMem.CardNum;
			FCardType = TranPrms.rspMem.CardType;
			FIssuerId = TranPrms.rspMem.IssuerId;
			FMerchantId = TranPrms.rspMem.MerchantId;
			FPosem = TranPrms.rspMem.Posem;
			FProcessType = TranPrms.rspMem.ProcessType;
			FResponseCode = TranPrms.rspMem.ResponseCode;
			FTerminalId = TranPrms.rspMem.TerminalId;
			FTranDate = TranPrms.rspMem.TranDate;
			FTranTime = TranPrms.rspMem.TranTime;
			FAid = TranPrms.rspMem.Aid;
			FAppVersion = TranPrms.rspMem.AppVersion;
			FBarcode = TranPrms.rspMem.Barcode;
			FBillSerialNo = TranPrms.rspMem.BillSerialNo;
			FCardPrefix = TranPrms.rspMem.CardPrefix;
			FOKCKasiyerPWD = TranPrms.rspMem.CashierPwd;
			FCurrIndex = TranPrms.rspMem.CurrIndex;
			FDepartmentId = TranPrms.rspMem.DepartmentId;
			FDiscountAmount = TranPrms.rspMem.DiscountAmount;
			FDocumentType = TranPrms.rspMem.DocumentType;
			
			// Device mode code and text change only when the answer has EcrMode; otherwise the
			// last known mode stays.
			if (TranPrms.rspMem.EcrMode != null) {
				FCihazDrmKodu = System.Convert.ToInt32(TranPrms.rspMem.EcrMode);
				FCihazDrmKoduSTR = PCPOSOKC.EcrInterface.GetECRStatExplain(FCihazDrmKodu);
			}
			
			FOKCKasiyerID = TranPrms.rspMem.CashierId;
			// The status bar always shows the cashier of the latest answer, so it reads "Kasiyer
			// ID : " followed by nothing when CashierId is null.
			StatusLabel1.Text = String.Format("Kasiyer ID : {0}", FOKCKasiyerID);
			// Convert.ToInt32 turns a null string into 0, so an answer without TranStatus sets the
			// code to 0 while the text below keeps its older value.
			FBelgeDrmKodu = System.Convert.ToInt32(TranPrms.rspMem.TranStatus);
			
			if (TranPrms.rspMem.TranStatus != null) FBelgeDrmKoduSTR = PCPOSOKC.EcrInterface.GetTranStatusExplain(FBelgeDrmKodu);
			
			FEcrSerialNo = TranPrms.rspMem.EcrSerialNo;
			FEJNum = TranPrms.rspMem.EJNum;
			FEndDate = TranPrms.rspMem.EndDate;
			FEndPLUNo = TranPrms.rspMem.EndPLUNo;
			FEndReceiptNo = TranPrms.rspMem.EndReceiptNo;
			FEndTime = TranPrms.rspMem.EndTime;
			FEndZNo = TranPrms.rspMem.EndZNo;
			FFiscalId = TranPrms.rspMem.FiscalId;
			FFreeText = TranPrms.rspMem.FreeText;
			FHeaderText = TranPrms.rspMem.HeaderText;
			FInstallmentCnt = TranPrms.rspMem.InstallmentCnt;
			FItemName = TranPrms.rspMem.ItemName;
			FLineNum = TranPrms.rspMem.LineNum;
			FLogoName = TranPrms.rspMem.LogoName;
			FPaymentType = TranPrms.rspMem.PaymentType;
			FQuantity = TranPrms.rspMem.Quantity;
			FRate = TranPrms.rspMem.Rate;
			FReceiptNum = TranPrms.rspMem.ReceiptNum;
			FReferenceNumber = TranPrms.rspMem.ReferenceNumber;
			FReportType = TranPrms.rspMem.ReportType;
			FStartDate = TranPrms.rspMem.StartDate;
			FStartPLUNo = TranPrms.rspMem.StartPLUNo;
			FStartReceiptNo = TranPrms.rspMem.StartReceiptNo;
			FStartTime = TranPrms.rspMem.StartTime;
			FStartZNo = TranPrms.rspMem.StartZNo;
			FSubTotal = TranPrms.rspMem.SubTotal;
			FTranAction = TranPrms.rspMem.TranAction;
			FTranId = TranPrms.rspMem.TranId;
			FUnitCode = TranPrms.rspMem.UnitCode;
			FVatGroup = TranPrms.rspMem.VatGroup;
			FVatRates = TranPrms.rspMem.VatRates;
			FZNum = TranPrms.rspMem.ZNum;
			FOKCTcKimlikNo = TranPrms.rspMem.Tckn;
			FOKCVergiNo = TranPrms.rspMem.Vkn;
			
			// Only one of the branches below runs, chosen by the tag of the request that was
			// answered.
			if (TranPrms.ReqTag == Tags.tag_37_ECRGetKDVRateReq) {
				// The rate list is rebuilt only when the device reported error number 0.
				if (System.Convert.ToUInt32(TranPrms.rspMem.InternalErrNum) == 0) {
					
					// VatRates is read as eight two-character slots, so it must hold at least
					// 16 characters or Substring throws; that exception reaches the caller.
					FKDVOrn1 = TranPrms.rspMem.VatRates.Substring(0, 2);
					FKDVOrn2 = TranPrms.rspMem.VatRates.Substring(2, 2);
					FKDVOrn3 = TranPrms.rspMem.VatRates.Substring(4, 2);
					FKDVOrn4 = TranPrms.rspMem.VatRates.Substring(6, 2);
					FKDVOrn5 = TranPrms.rspMem.VatRates.Substring(8, 2);
					FKDVOrn6 = TranPrms.rspMem.VatRates.Substring(10, 2);
					FKDVOrn7 = TranPrms.rspMem.VatRates.Substring(12, 2);
					FKDVOrn8 = TranPrms.rspMem.VatRates.Substring(14, 2);
					
					// Each line reads "slot;rate"; a slot holding "ff" is written as 99 and any
					// other pair goes through StrToIntDef with 0 as the fallback, so a pair "18"
					// gives "1;18" for the first slot.
					TStringList vKDVList = new TStringList();
					
					vKDVList.Add(String.Format("1;{0}", FKDVOrn1 == "ff"?"99":StrToIntDef(FKDVOrn1, 0).ToString()));
					vKDVList.Add(String.Format("2;{0}", FKDVOrn2 == "ff"?"99":StrToIntDef(FKDVOrn2, 0).ToString()));
					vKDVList.Add(String.Format("3;{0}", FKDVOrn3 == "ff"?"99":StrToIntDef(FKDVOrn3, 0).ToString()));
					vKDVList.Add(String.Format("4;{0}", FKDVOrn4 == "ff"?"99":StrToIntDef(FKDVOrn4, 0).ToString()));
					vKDVList.Add(String.Format("5;{0}", FKDVOrn5 == "ff"?"99":StrToIntDef(FKDVOrn5, 0).ToString()));
					vKDVList.Add(String.Format("6;{0}", FKDVOrn6 == "ff"?"99":StrToIntDef(FKDVOrn6, 0).ToString()));
					vKDVList.Add(String.Format("7;{0}", FKDVOrn7 == "ff"?"99":StrToIntDef(FKDVOrn7, 0).ToString()));
					vKDVList.Add(String.Format("8;{0}", FKDVOrn8 == "ff"?"99":StrToIntDef(FKDVOrn8, 0).ToString()));
					
					// The file is rewritten on every successful rate request, replacing the
					// earlier list.
					vKDVList.SaveToFile(prjDosyaYollari.dosyaKDVListesi);
				}
			} else if (TranPrms.ReqTag == Tags.CurrExchReq) {
				if (System.Convert.ToUInt32(TranPrms.rspMem.InternalErrNum) == 0) {
					// CurrItemCnt sets how many CurrTable entries are read, so CurrTable must hold
					// at least that many.
					FCurrItemCnt = TranPrms.rspMem.CurrItemCnt;
					
					// The currency list is cleared first, so an answer with a count of 0 leaves it
					// empty.
					MStrDovizListesi.Clear();
					for (var i = 0; i < FCurrItemCnt; i++) {
						// Entries with a blank unit code are skipped; the others become one line
						// of eight semicolon-separated fields.
						if (TranPrms.rspMem.CurrTable[i].CurrUnitCode.Trim() != "")
							MStrDovizListesi.Add(String.Format("{0};{1};{2};{3};{4};{5};{6};{7}",
							                                   TranPrms.rspMem.CurrTable[i].CurrUnitCode
							                                   ,TranPrms.rspMem.CurrTable[i].CurrShorName
							                                   ,TranPrms.rspMem.CurrTable[i].CurrSign
							                                   ,TranPrms.rspMem.CurrTable[i].UnitSide
							                                   ,TranPrms.rspMem.CurrTable[i].ThsndSprtr
							                                   ,TranPrms.rspMem.CurrTable[i].PennySprtr
							                                   ,TranPrms.rspMem.CurrTable[i].PennyCnt
							                                   ,TranPrms.rspMem.CurrTable[i].CurrRate
							                                  ));
					}
				}
			} else if (TranPrms.ReqTag == Tags.tag_21_ECRPriceChangeReq) {
				// This branch rebuilds the per-VAT-group totals and the per-payment totals and
				// sums each into a subtotal.
				if (System.Convert.ToUInt32(TranPrms.rspMem.InternalErrNum) == 0) {
					FVatGrpItemCnt = TranPrms.rspMem.VatGrpItemCnt;
					
					MStrKDVGrubuToplamList.Clear();
					// Both subtotals start at zero here, so they hold only the totals of this
					// answer.
					FOKCAraToplamFis = 0;
					FOKCAraToplamOdeme = 0;
					
					for (var i = 0; i < FVatGrpItemCnt; i++) {
						// Groups whose VatRate is blank are neither listed nor summed.
						if (TranPrms.rspMem.VATGrpTotal[i].VatRate.Trim() != "") {
							MStrKDVGrubuToplamList.Add(string.Format("{0};{1};{2}", TranPrms.rspMem.VATGrpTotal[i].VatRate, TranPrms.rspMem.VATGrpTotal[i].TotalAmount, TranPrms.rspMem.VATGrpTotal[i].TotalVatAmt));
							// Each group's TotalAmount goes through StrToDecimalDef with 0 as the
							// fallback and then ERPTutarAyarla with 100 before it is added to
							// FOKCAraToplamFis.
							FOKCAraToplamFis += ERPTutarAyarla(StrToDecimalDef(TranPrms.rspMem.VATGrpTotal[i].TotalAmount, 0), 100);
						}
					}
					
					// Payment rows are handled like the VAT groups: a blank PaymentType is
					// skipped, and each Amount is added to FOKCAraToplamOdeme through the same two
					// conversions.
					FPaymentSummryCnt = TranPrms.rspMem.PaymentSummryCnt;
					MStrOdemeToplamList.Clear();
					
					for (var i = 0; i < FPaymentSummryCnt; i++) {
						if (TranPrms.rspMem.PaymentSummary[i].PaymentType.Trim() != "") {
							MStrOdemeToplamList.Add(string.Format("{0};{1};{2}", TranPrms.rspMem.PaymentSummary[i].PaymentType, TranPrms.rspMem.PaymentSummary[i].Count, TranPrms.rspMem.PaymentSummary[i].Amount));
							FOKCAraToplamOdeme += ERPTutarAyarla(StrToDecimalDef(TranPrms.rspMem.PaymentSummary[i].Amount, 0), 100);
						}
					}
				}
			} else if (TranPrms.ReqTag == Tags.tag_61_ECRGetMenuReq) {
				// The department list is rebuilt on every menu answer, without checking the error
				// number first.
				MStrKisimListesi.Clear();
				
				String vSatir = "";
				// Exactly eight departments are always read, so DepList must have at least eight
				// entries.
				for (var i = 0; i < 8; i++) {
					// Each line is index, tax group id plus one, name, limit price, unit price,
					// unit and programmed flag; a TaxGroupId of "0" is written as 1.
					vSatir = String.Format("{0};{1};{2};{3};{4};{5};{6}",
					                       StrToIntDef(TranPrms.rspMem.DepList[i].Idx, 0)
					                       ,StrToIntDef(TranPrms.rspMem.DepList[i].TaxGroupId, 0) + 1
					                       ,TranPrms.rspMem.DepList[i].Name
					                       ,ERPTutarAyarla(StrToDecimalDef(TranPrms.rspMem.DepList[i].LimitPrice, 0), 100)
					                       ,ERPTutarAyarla(StrToDecimalDef(TranPrms.rspMem.DepList[i].UnitPrice, 0), 100)
					                       ,TranPrms.rspMem.DepList[i].Unit
					                       ,TranPrms.rspMem.DepList[i].Programmed
					                     );
					
					// NUL characters are stripped so that padding inside the device fields does
					// not end up in the saved line.
					vSatir = vSatir.Replace("\0","");

					MStrKisimListesi.Add(vSatir);
				}
				
				MStrKisimListesi.SaveToFile(prjDosyaYollari.dosyaKisimListesi);
			} else if (TranPrms.ReqTag == Tags.tag_59_ECRbankaTanimRequest) {
				MStrBankaListesi.Clear();
				
				String vSatir = "";
				// BankListCnt decides how many BankList entries are read; each gives an
				// "acquirer;state;version" line.
				for (var i = 0; i < TranPrms.rspMem.BankListCnt; i++) {
					vSatir = String.Format("{0};{1};{2}",
					                       TranPrms.rspMem.BankList[i].AcquirerId
					                       ,TranPrms.rspMem.BankList[i].BankStat
					                       ,TranPrms.rspMem.BankList[i].BankVersion
					                     );
					
					vSatir = vSatir.Replace("\0","");
					
					MStrBankaListesi.Add(vSatir);
				}
				
				// The bank list file is rewritten from this answer each time, without checking the
				// error number.
				MStrBankaListesi.SaveToFile(prjDosyaYollari.dosyaBankaListesi);
			}
		}
		
		/// <summary>
		/// Logs a cashier onto the device with the id from comboKasiyerID and the password from
		/// editKasiyerSifresi.
		/// </summary>
		private void BtnKasiyerGirisiClick(object sender, EventArgs e)
		{
			// Same guard as the other device buttons: no sale, no general operation running, and
			// the device paired.
			if (!FSatisIslemVar && !FGenelIslemVar && FEslestirmeDrm) {
				FHataKodu = 0;
				if (!OKCPing()) {
					MessageBox.Show("Cihaz durumu alınamadı. Lütfen daha sonra yeniden deneyiniz.");
					
					return;
				}
				
				// Document status 3 or 4 makes the button refuse with the sale-in-progress
				// message.
				if (FBelgeDrmKodu == 3 || FBelgeDrmKodu == 4) {
					MessageBox.Show("Cihaz da satış mevcut. Lütfen daha sonra yeniden deneyiniz.");
					
					return;
				}
				
				// A failed preparation only shows a message here; unlike the report button, the
				// logon still goes ahead.
				if(!RaporIslemiAyarlari())
					MessageBox.Show(String.Format("{0} Raporu isteği başarısız. {1}: {2}", FRaporKoduSTR, FHataKodu, FHataKoduSTR));

				// The password is checked only after the device has been pinged and prepared.
				if (editKasiyerSifresi.Text.Length == 0) {
					MessageBox.Show("Lütfen kasiyer şifresini belirtiniz.");
					
					return;
				}
				
				try {
					FGenelIslemVar = true;
					
					TranPrms.ReqTag = Tags.tag_41_ECRCashierLogonReq;
					
					// The new id and password are put into fields for the send routine, not into
					// TranPrms.
					FnewKasiyerID = comboKasiyerID.Text;
					FnewKasiyerSifre = editKasiyerSifresi.Text;
					
					OKCSendCmd2ECRCalistirNormal(TranPrms);
					
					// The device is pinged again after a good logon before the success message
					// appears.
					if (FHataKodu == 0) {
						OKCPing();
						
						MessageBox.Show("Kasiyer giriş işlemi başarılı.");
					}
					else
						MessageBox.Show(String.Format("Kasiyer girişi yapılamadı. {0}: {1} ", FHataKodu, FHataKoduSTR));
					
					// The password box is emptied both after an answer and after an exception.
					editKasiyerSifresi.Text = "";
				}
				catch (Exception ex) {
					exMessageDurumAyarla(ex.Message);
					ExceptionLogKaydiAyarla("BtnKasiyerGirisiClick", ex.Message, ex.StackTrace);
					editKasiyerSifresi.Text = "";
				}
			} else {
				if (FIslemKoduSTR != "")
					MessageBox.Show(String.Format("Cihaz meşgul veya bağlantı yok! {0} yapılmakta", FIslemKoduSTR));
				else
					MessageBox.Show("Cihaz meşgul veya bağlantı yok! Daha sonra yeniden deneyiniz.");
			}
		}
		
		/// <summary>
		/// Sets up the report parameter controls from the radio buttons; only one of the two input
		/// pairs is visible at a time.
		/// </summary>
		public void RaporObjeAyarla()
		{
			LabelBasZNo.Text = "Başlg Z-No";
			LabelBitZNo.Text = "Bitiş Z-No";
			// The date pickers are placed where the Z-number boxes are, so both pairs share the
			// same place on the form.
			ZRaporTarih1.Left  = numBasZNo.Left;
			ZRaporTarih1.Top   = numBasZNo.Top;
			ZRaporTarih2.Left  = numBitisZNo.Left;
			ZRaporTarih2.Top   = numBitisZNo.Top;
			
			// The labels read as number labels unless the by-date option is chosen.
			if (radioZMaliTarih.Checked) {
				LabelBasZNo.Text = "Başlg Z-Tarihi";
				LabelBitZNo.Text = "Bitiş Z-Tarihi";
			}
			
			numBasZNo.Visible  = radioZMaliZNo.Checked;
			numBitisZNo.Visible  = radioZMaliZNo.Checked;
			ZRaporTarih1.Visible = radioZMaliTarih.Checked;
			ZRaporTarih2.Visible  = radioZMaliTarih.Checked;
			
			
			// The parameter group is shown only for the Z-by-number and Z-by-date choices; X and
			// the plain Z report need no range.
			groupParametreler.Visible = radioZMaliZNo.Checked || radioZMaliTarih.Checked;
		}
		
		/// <summary>
		/// Each change of a report radio button redraws the parameter controls.
		/// </summary>
		void RadioZRaporuCheckedChanged(object sender, EventArgs e)
		{
			RaporObjeAyarla();
		}
		
		/// <summary>
		/// Prepares the device for a report: makes sure a cashier is logged on and that the device
		/// mode code is 3, and returns false if either step fails or throws.
		/// </summary>
		public bool RaporIslemiAyarlari()
		{
			try {
				OKCPing();
				
				// A null, empty or "255" cashier id counts as no cashier logged on.
				if (FOKCKasiyerID == null || FOKCKasiyerID == "" || FOKCKasiyerID == "255") {
					if (!OKCKasiyerGirisiYap())
						return false;
	
					// OKCPing is called again after each change, before the next check reads
					// FOKCKasiyerID or FCihazDrmKodu.
					OKCPing();
				}
				
				// Any mode other than 3 is switched with the "03" code.
				if (!(FCihazDrmKodu == 3)){
					if (!CihazModuDegistir("03"))
						return false;
					else
						OKCPing();
				}
				
				return true;
			}
			catch (Exception ex) {
				// An exception is logged and reported as a false result, so callers only see
				// success or failure.
				exMessageDurumAyarla(ex.Message);
				ExceptionLogKaydiAyarla("RaporIslemiAyarlari", ex.Message, ex.StackTrace);
				return false;
			}
		}
		
		/// <summary>
		/// Returns the picker's date as yyMMdd by dropping the first two year digits of yyyyMMdd;
		/// the result always has six characters.
		/// </summary>
		private string DateTimePickerDateString(DateTimePicker dtp)
		{
			String vSTR = dtp.Value.ToString("yyyyMMdd");
			return vSTR.Substring(2, 2) + vSTR.Substring(4, 2) + vSTR.Substring(6, 2);
		}
		
		/// <summary>
		/// Returns hours and minutes with seconds always written as 00; 14:37:52 becomes "143700".
		/// </summary>
		private string DateTimePickerTimeString(DateTimePicker dtp)
		{
			String vSTR = dtp.Value.ToString("yyyyMMddHHmmss");
			return vSTR.Substring(8, 2) + vSTR.Substring(10, 2) + "00";
		}
		
		/// <summary>
		/// Same yyMMdd format as the picker version, taken from a DateTime value.
		/// </summary>
		private string DateTimeDateString(DateTime ATarih)
		{
			String vSTR = ATarih.ToString("yyyyMMdd");
			return vSTR.Substring(2, 2) + vSTR.Substring(4, 2) + vSTR.Substring(6, 2);
		}
		
		/// <summary>
		/// Same HHmm00 format as the picker version, taken from a DateTime value.
		/// </summary>
		private string DateTimeTimeString(DateTime ATarih)
		{
			String vSTR = ATarih.ToString("yyyyMMddHHmmss");
			return vSTR.Substring(8, 2) + vSTR.Substring(10, 2) + "00";
		}
		
		/// <summary>
		/// Sends the report chosen by the radio buttons, after the device is pinged, checked for an
		/// open sale and prepared by RaporIslemiAyarlari.
		/// </summary>
		void BtnRaporAlClick(object sender, EventArgs e)
		{
			if (!FSatisIslemVar && !FGenelIslemVar && FEslestirmeDrm) {
				FHataKodu = 0;
				if (!OKCPing()) {
					MessageBox.Show("Cihaz durumu alınamadı. Lütfen daha sonra yeniden deneyiniz.");
					
					return;
				}
				
				if (FBelgeDrmKodu == 3 || FBelgeDrmKodu == 4) {
					MessageBox.Show("Cihaz da satış mevcut. Lütfen daha sonra yeniden deneyiniz.");
					
					return;
				}
				
				// Unlike the cashier button, a failed preparation stops the report here.
				if(!RaporIslemiAyarlari()) {
					MessageBox.Show(String.Format("{0} Raporu isteği başarısız. {1}: {2}", FRaporKoduSTR, FHataKodu, FHataKoduSTR));
					
					return;
				}

				// The inputs are checked before anything is sent; when both number checks fail,
				// the second message replaces the first.
				var vErrFlag = false;
				String vErrMsg  = "";
				
				if (radioZMaliZNo.Checked) {
					if (numBasZNo.Value > numBitisZNo.Value) {
						vErrFlag = true;
						vErrMsg = "Başlangıç 'Plu No' bitiş 'Plu No' sundan büyük olamaz.";
					}
					if (numBasZNo.Value < 0 || numBitisZNo.Value < 0) {
						vErrFlag = true;
						vErrMsg = "Başlangıç 'Plu No' ve bitiş 'Plu No' sıfırdan büyük olmak zorunda.";
					}
				} else if (radioZMaliTarih.Checked) {
					// Only the date parts are compared, so an equal start and end day passes.
					if (ZRaporTarih1.Value.Date > ZRaporTarih2.Value.Date) {
						vErrFlag = true;
						vErrMsg = "Başlangıç 'ZRapor Tarihi' bitiş 'ZRapor Tarihi' inden büyük olamaz.";
					}
				}
				
				if (!vErrFlag) {
					try {
						FGenelIslemVar = true;
						
						// The drawer is opened first when FCekmeceDrm is 1 or 2.
						if (FCekmeceDrm == 1 || FCekmeceDrm == 2) CekmeceAc();
						
						// 200000 is the default when neither X nor one of the two Z range options
						// is chosen.
						FRaporKodu = 200000;
						
						if (radioXRaporu.Checked) {
							FRaporKodu = 100000;
						}
						else if (radioZMaliTarih.Checked) {
							FRaporKodu = 400201;
							// The detail box switches each Z range report to its other code:
							// 400201 to 400101 and 400205 to 400105.
							if (checkDetay.Checked) FRaporKodu = 400101;
						}
						else if (radioZMaliZNo.Checked) {
							FRaporKodu = 400205;
							if (checkDetay.Checked) FRaporKodu = 400105;
						}
						
						// The report text is kept in FRaporKoduSTR for the result messages.
						FRaporKoduSTR = GetRaporKoduAciklamasi(FRaporKodu);

						TranPrms.ReqTag = Tags.tag_31_ECRReportReq;

						OKCSendCmd2ECRCalistirNormal(TranPrms);
						
						if (FHataKodu == 0)
							MessageBox.Show(String.Format("{0} Raporu isteği başarılı.", FRaporKoduSTR));
						else
							MessageBox.Show(String.Format("{0} Raporu isteği başarısız. Bağlatıyı yenileyip tekrar deneyiniz. {1}: {2}", FRaporKoduSTR, FHataKodu, FHataKoduSTR));
					}
					catch (Exception ex) {
						exMessageDurumAyarla(ex.Message);
						ExceptionLogKaydiAyarla("BtnRaporAlClick", ex.Message, ex.StackTrace);
						// After an exception the report code is cleared to 0.
						FRaporKodu = 0;
					}
				}
				else
					MessageBox.Show(vErrMsg);
			} else {
				if (FIslemKoduSTR != "")
					MessageBox.Show(String.Format("Cihaz meşgul veya bağlantı yok! {0} yapılmakta", FIslemKoduSTR));
				else
					MessageBox.Show("Cihaz meşgul veya bağlantı yok! Daha sonra yeniden deneyiniz.");
			}
		}
		
		/// <summary>
		/// Asks the device to restart; on success the form treats the device as unpaired and
		/// disconnected.
		/// </summary>
		void BtnYenidenBaslatClick(object sender, EventArgs e)
		{
			if (!FSatisIslemVar && !FGenelIslemVar && FEslestirmeDrm) {
				try {
					FGenelIslemVar = true;
					TranPrms.ReqTag = Tags.tag_47_ECRRestartReq;
					
					OKCSendCmd2ECRCalistirNormal(TranPrms);
					
					if (FHataKodu == 0) {
						// With the pairing flag false, every button that needs a paired device
						// refuses until the connection and pairing are made again.
						FEslestirmeDrm = false;
						FBaglantiDrm = false;
						StatusLabel0.Text = "Kapalı";
						MessageBox.Show("Cihaza yeniden başlatma isteği gönderildi.");
					}
					else
						MessageBox.Show(String.Format("Cihaza yeniden başlatma isteği gönderilirken bir hata oluştu. {0}: {1} ", FHataKodu, FHataKoduSTR));
				}
				catch (Exception ex) {
					exMessageDurumAyarla(ex.Message);
					ExceptionLogKaydiAyarla("BtnYenidenBaslatClick", ex.Message, ex.StackTrace);
					FGenelIslemVar = false;
				}
			} else {
				if (FIslemKoduSTR != "")
					MessageBox.Show(String.Format("Cihaz meşgul veya bağlantı yok! {0} yapılmakta", FIslemKoduSTR));
				else
					MessageBox.Show("Cihaz meşgul veya bağlantı yok! Daha sonra yeniden deneyiniz.");
			}
		}
		
		/// <summary>
		/// Shows the busy message and names the running operation when FIslemKoduSTR is not empty.
		/// </summary>
		void CihazMesgulMesaji()
		{
			if (FIslemKoduSTR != "")
				MessageBox.Show(String.Format("Cihaz meşgul veya bağlantı yok! {0} yapılmakta", FIslemKoduSTR));
			else
				MessageBox.Show("Cihaz meşgul veya bağlantı yok! Daha sonra yeniden deneyiniz.");
		}
		
		void BtnCihazBaglantiYapClick(object sender, EventArgs e)
		{
			// The settings are read again, so a changed connection is picked up as at start.
			if (!FSatisIslemVar && !FGenelIslemVar) {
				// The connection is opened only when the settings load succeeds, and pairing is
				// tried only if the connection flag is then set.
				if (AyarlarDosyasiYukle()) {
					BaglantiYoluAcmaIslemleri(true);
					if (FBaglantiDrm) CihazEslestirmeAyarla();
				}
			} else
				CihazMesgulMesaji();
		}
		
		/// <summary>
		/// Pairing needs an open connection but not an earlier pairing, so this button does not
		/// check FEslestirmeDrm.
		/// </summary>
		void BtnCihazEslesmeYapClick(object sender, EventArgs e)
		{
			if (!FSatisIslemVar && !FGenelIslemVar) {
				if (FBaglantiDrm)
					CihazEslestirmeAyarla();
				else
					MessageBox.Show("Cihaz bağlantısı yok! Önce cihaz bağlantısı yapınız.");
			} else
				CihazMesgulMesaji();
		}
		
		void BtnCihazDurumUyarlaClick(object sender, EventArgs e)
		{
			if (!FSatisIslemVar && !FGenelIslemVar && FEslestirmeDrm) {
				try {
					// The first two characters of the choice are the mode: "02" sales, "03" admin.
					if (CihazModuDegistir(comboCihazDrm.Text.Substring(0, 2))) {
						// The device is pinged after a successful mode change so that the message
						// shows the new mode text.
						OKCPing();
						MessageBox.Show(String.Format("Cihaz durumu uyarlandı. {0}", FCihazDrmKoduSTR));
					}
					else
						MessageBox.Show(String.Format("Cihaz durumu uyarlanamadı. {0}: {1}", FHataKodu, FHataKoduSTR));
				}
				catch (Exception ex) {
					exMessageDurumAyarla(ex.Message);
					ExceptionLogKaydiAyarla("BtnCihazDurumUyarlaClick", ex.Message, ex.StackTrace);
					FGenelIslemVar = false;
				}
			} else
				CihazMesgulMesaji();
		}
		
		/// <summary>
		/// Sends the setup request and reports the result from FHataKodu.
		/// </summary>
		void BtnAyarlariUygulaClick(object sender, EventArgs e)
		{
			if (!FSatisIslemVar && !FGenelIslemVar && FEslestirmeDrm) {
				try {
					FGenelIslemVar = true;
					TranPrms.ReqTag = Tags.tag_45_ECRSetupReq;
					OKCSendCmd2ECRCalistirNormal(TranPrms);
					if (FHataKodu == 0)
						MessageBox.Show("Cihaz ayarları uygulandı.");
					else
						MessageBox.Show(String.Format("Cihaz ayarları uygulanamadı. {0}: {1}", FHataKodu, FHataKoduSTR));
				}
				catch (Exception ex) {
					exMessageDurumAyarla(ex.Message);
					ExceptionLogKaydiAyarla("BtnAyarlariUygulaClick", ex.Message, ex.StackTrace);
					FGenelIslemVar = false;
				}
			} else
				CihazMesgulMesaji();
		}
		
		/// <summary>
		/// Opens the drawer only when the device is paired and idle.
		/// </summary>
		void BtnCekmeceAcClick(object sender, EventArgs e)
		{
			if (!FSatisIslemVar && !FGenelIslemVar && FEslestirmeDrm)
				CekmeceAc();
			else
				CihazMesgulMesaji();
		}
		
		/// <summary>
		/// Requests device status and lists the vendor, model, serial and five status texts in
		/// textboxCihazBilgileri.
		/// </summary>
		void BtnVersBilgileriClick(object sender, EventArgs e)
		{
			if (!FSatisIslemVar && !FGenelIslemVar && FEslestirmeDrm) {
				try {
					// While the flag is set the answer is written into textboxCihazBilgileri.
					FGenelIslemVar = true;
					FCihazBilgileriniAl = true;
					TranPrms.ReqTag = Tags.tag_11_ECRDeviceStatusReq;
					OKCSendCmd2ECRCalistirNormal(TranPrms);
					DisplayMember(textboxCihazBilgileri, "EcrVendorName", FEcrVendorNameDF41);
					DisplayMember(textboxCihazBilgileri, "EcrModel", FEcrModelDF41);
					DisplayMember(textboxCihazBilgileri, "EcrSerial", FEcrSerialDF41);
					DisplayMember(textboxCihazBilgileri, "Status 1", FstatusDF6F_1);
					DisplayMember(textboxCihazBilgileri, "Status 2", FstatusDF6F_2);
					DisplayMember(textboxCihazBilgileri, "Status 3", FstatusDF6F_3);
					DisplayMember(textboxCihazBilgileri, "Status 4", FstatusDF6F_4);
					DisplayMember(textboxCihazBilgileri, "Status 5", FstatusDF6F_5);
				}
				catch (Exception ex) {
					exMessageDurumAyarla(ex.Message);
					ExceptionLogKaydiAyarla("BtnVersBilgileriClick", ex.Message, ex.StackTrace);
					FGenelIslemVar = false;
				}
				// The flag is cleared after both success and exception, so later answers do not
				// write into the result box.
				FCihazBilgileriniAl = false;
			} else
				CihazMesgulMesaji();
		}
		
		/// <summary>
		/// Empties only the device-info box; no device command is sent.
		/// </summary>
		void BtnTemizleClick(object sender, EventArgs e)
		{
			textboxCihazBilgileri.Clear();
		}
		
		void Label3DoubleClick(object sender, EventArgs e)
		{
			// The special-use code and the error list export are hidden until asked for here.
			editOzelKodu.Visible = !editOzelKodu.Visible;
			btnHataAciklamasiCikart.Visible = editOzelKodu.Visible;
		}
		
		/// <summary>
		/// Writes a list of error codes and their texts to the error message file.
		/// </summary>
		void BtnHataAciklamasiCikartClick(object sender, EventArgs e)
		{
			try {
				// One "code;text" line for every code that GetHataDurumu describes.
				TStringList AHataListesi = new TStringList();
				// Every code from -20 to 275 is tried, 296 values in all; codes for which
				// GetHataDurumu returns "Tanımsız hata kodu" are left out.
				for (int i = -20; i <= 275; i++) {
					string AHataSTR = GetHataDurumu(i);
					if (AHataSTR != "Tanımsız hata kodu")
						AHataListesi.Add(String.Format("{0};{1}", i, AHataSTR));
				}
				// The file is rewritten on each export and its path is shown in the confirmation.
				AHataListesi.SaveToFile(prjDosyaYollari.dosyaHataMesajListesi);
				MessageBox.Show(String.Format("Hata kodu açıklamaları kaydedildi. {0}", prjDosyaYollari.dosyaHataMesajListesi));
			}
			catch (Exception ex) {
				exMessageDurumAyarla(ex.Message);
				ExceptionLogKaydiAyarla("BtnHataAciklamasiCikartClick", ex.Message, ex.StackTrace);
			}
		}
	}
}
