/*
 * One booked entry in a simple account report, listed by SimpleAccountReportResponse.Entries under
 * the reports account namespace. Members fall into groups: common booking data, instructed amounts
 * for foreign-currency entries, debtor and creditor identification, OCR and Easy account
 * references, and transaction codes. Only balance, text and transactionCodes are marked
 * IsRequired, so both DataContractSerializer and Json.NET fail to read an entry that lacks one of
 * them. Every other member is optional. Plain double members such as Amount and InstructedAmount
 * read as 0 when missing, unlike the nullable ExchangeRate.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
///     Entry representing a simple account report item
/// </summary>
[DataContract(Name = "accountReportEntry", Namespace = "http://solnenor.dk/reports/account/v01")]
public class SimpleAccountReportEntry
{

    // Common fields

    /// <summary>
    ///     Unique ID for this entry, if transaction details is requested. If transaction details are not requested the ID is
    ///     not expected to be unique.
    /// </summary>
    [DataMember(Name = "id")]
    public string Id { get; set; }

    /// <summary>
    ///     Can contain end-to-end id for transaction replacing the TransactionID field (easier handling of global id schemes)
    /// </summary>
    [DataMember(Name = "endToEndId")]
    public string EndToEndId { get; set; }

    /// <summary>
    /// Date is a nested AccountReportDate object rather than a single DateTime, so readers go
    /// through that type for the booking dates.
    /// </summary>
    [DataMember(Name = "date")]
    public AccountReportDate Date { get; set; }

    /// <summary>
    ///     Sequence number of purchased item, if transaction details have been requested. If transaction details are not
    ///     requested the sequence number is zero.
    /// </summary>
    [DataMember(Name = "sequence", IsRequired = false)]
    public int Sequence { get; set; }

    /// <summary>
    ///     Amount of transaction / payment (normally relates to currency of account)
    /// </summary>
    [DataMember(Name = "amount", IsRequired = false)]
    public double Amount { get; set; }

    /// <summary>
    /// Balance is required and non-nullable, so every entry carries a balance, and a payload
    /// without one fails to read. Amount beside it is optional, and a missing amount reads as 0,
    /// which cannot be told apart from a real zero.
    /// </summary>
    [DataMember(Name = "balance", IsRequired = true)]
    public double Balance { get; set; }

    /// <summary>
    ///     Detailled transaction text
    /// </summary>
    [DataMember(Name = "text", IsRequired = true)]
    public string Text { get; set; }

    // "instructed" tags indicates transaction in a different currency than the in the amount field

    /// <summary>
    ///     Currency of transaction before FX transaction (if transaction is on another currency) optional and may be absent
    ///     (so currency is same as account in this case)
    /// </summary>
    [DataMember(Name = "instructedCurrency", IsRequired = false)]
    public string InstructedCurrency { get; set; }

    /// <summary>
    ///     Amount of transaction in original currency deducted other charges etc.
    /// </summary>
    [DataMember(Name = "instructedAmount", IsRequired = false)]
    public double InstructedAmount { get; set; }

    /// <summary>
    ///     Exchange rate used in FX transaction
    /// </summary>
    [DataMember(Name = "exchangeRate", IsRequired = false)]
    public double? ExchangeRate { get; set; }

    // DEBTOR IDENTIFICATION

    /// <summary>
    ///     Name of debtor.
    /// </summary>
    [DataMember(Name = "debtor", IsRequired = false)]
    public AccountReportDebtor Debtor { get; set; }

    /// <summary>
    ///     Optional - bank identification of debtor's bank. Normally BIC
    /// </summary>
    [DataMember(Name = "debtorBic", IsRequired = false)]
    public string DebtorBic { get; set; }

    /// <summary>
    ///     Account number of someone that paid into this account.
    /// </summary>
    [DataMember(Name = "debtorAccount", IsRequired = false)]
    public string DebtorAccount { get; set; }

    /// <summary>
    ///     Text written by debtor for bank to display (if applicable) if end-to-end id was written also which end-to-end id is
    ///     given.
    /// </summary>
    [DataMember(Name = "debtorText", IsRequired = false)]
    public string DebtorText { get; set; }

    /// <summary>
    ///     Message text written by debtor for bank to display (if applicable) or creditor. Normally ISO char-set
    ///     ("international alphabet") but may be extended in future.
    /// </summary>
    [DataMember(Name = "debtorMessage", IsRequired = false)]
    public string DebtorMessage { get; set; }

    // CREDITOR IDENTIFICATION

    /// <summary>
    ///     Name of beneficiary.
    /// </summary>
    [DataMember(Name = "creditor", IsRequired = false)]
    public AccountReportCreditor Creditor { get; set; }

    /// <summary>
    ///     Optional - bank identification of creditor's bank. Normally BIC
    /// </summary>
    [DataMember(Name = "creditorBic", IsRequired = false)]
    public string CreditorBic { get; set; }

    /// <summary>
    ///     Account number of creditor, if applicable.
    /// </summary>
    [DataMember(Name = "creditorAccount", IsRequired = false)]
    public string CreditorAccount { get; set; }

    /// <summary>
    ///     Text written for creditor by debtor and/or the bank on behalf of debtor.
    /// </summary>
    [DataMember(Name = "creditorText", IsRequired = false)]
    public string CreditorText { get; set; }

    /// <summary>
    ///     Message text written for creditor by debtor. Normally ISO char-set ("international alphabet") but may be extended
    ///     in future.
    /// </summary>
    [DataMember(Name = "creditorMessage", IsRequired = false)]
    public string CreditorMessage { get; set; }

    /// <summary>
    /// Plain optional string; OcrType below names its scheme, so the two are read together.
    /// </summary>
    [DataMember(Name = "ocrReference", IsRequired = false)]
    public string OcrReference { get; set; }

    /// <summary>
    /// (Normally) Valid values include FI, FIM, GIRO
    /// </summary>
    [DataMember(Name = "ocrType", IsRequired = false)]
    public string OcrType { get; set; }

    /// <summary>
    /// EasyAccount and EasyAccountType are optional strings. When EasyAccount is filled,
    /// DebtorsPaymentId and the back reference in PrimaryReference relate to it.
    /// </summary>
    [DataMember(Name = "easyAccount", IsRequired = false)]
    public string EasyAccount { get; set; }

    /// <summary>
    /// Free text rather than an enum, so any value the service sends passes through without a
    /// contract change.
    /// </summary>
    [DataMember(Name = "easyAccountType", IsRequired = false)]
    public string EasyAccountType { get; set; }

    /// <summary>
    ///     Payment id used by debtor. Valid if EasyAccount is set.
    /// </summary>
    [DataMember(Name = "debtorsPaymentId", IsRequired = false)]
    public string DebtorsPaymentId { get; set; }

    /// <summary>
    ///     The "primary reference" of an entry. The primary reference is normally the primary reference from a file
    ///     register, like the invoice number from a factoring file or the "Info" field in the YX-file (indkaldelsessystemet).
    ///     In the case of Easy account, it contains the "Back ref" field. In general, the primary reference will be empty for
    ///     all transactions without a file register.
    /// </summary>
    [DataMember(Name = "primaryReference", IsRequired = false)]
    public string PrimaryReference { get; set; }

    /// <summary>
    ///     Identify the debtors own employee number - if any (usually negative for logistics)
    /// </summary>
    [DataMember(Name = "employeeNumber", IsRequired = false)]
    public string EmployeeNumber { get; set; }

    /// <summary>
    /// Required like balance and text. Because it is a reference type, IsRequired only demands that
    /// the member be present; both serializers still accept an explicit null.
    /// </summary>
    [DataMember(Name = "transactionCodes", IsRequired = true)]
    public AccountReportTransactionCodes TransactionCodes { get; set; }
}
