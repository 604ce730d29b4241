/*
 * Describes one payment inside a request and, when returned, the bank's answer for it. Some
 * members are filled by the caller, while others such as PaymentId, Urgency and ReceiptId come
 * only on answers. The helpers in PaymentRequestExtension stamp Type with a fixed code per
 * transfer kind and append the object to PaymentRequest.Transactions, and
 * PaymentTransactionExtensions fill Creditor and Debtor. Type, SubType and Charges are nullable,
 * so unset can be told apart from zero. PaymentDate, Urgency and Amount are value types that
 * always carry a value.
 */
using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
/// The Name values in these attributes form the wire format, not the property names. A property can
/// be renamed without changing the payload, but editing a Name changes what is sent and read.
/// </summary>
[DataContract(Name = "paymentTransaction", Namespace = "http://solnenor.dk/payments/v01")]
public class PaymentTransaction
{
    /// <summary>
    ///     Transaction id. Only set on answers
    /// </summary>
    [DataMember(Name = "paymentId")]
    public string PaymentId { get; set; }

    /// <summary>
    ///     Type of payment (request) see <see cref="PaymentType" />
    /// </summary>
    [DataMember(Name = "type")]
    public int? Type { get; set; }

    /// <summary>
    ///     Subtype of payment (request)
    /// </summary>
    [DataMember(Name = "subType")]
    public int? SubType { get; set; }

    /// <summary>
    ///     Date of payment. Set to today if not filled out - or value of today if in the past.
    /// </summary>
    [DataMember(Name = "paymentDate")]
    public DateTime PaymentDate { get; set; }

    /// <summary>
    ///     Set by bank. Indicates if payment is guaranteed
    /// </summary>
    [DataMember(Name = "urgency")]
    public PaymentUrgency Urgency { get; set; }

    /// <summary>
    /// Debtor or creditor pays charges
    /// </summary>
    [DataMember(Name = "charges")]
    public PaymentCharges? Charges { get; set; }

    /// <summary>
    ///     Amount of payment
    /// </summary>
    [DataMember(Name = "amount")]
    public double Amount { get; set; }

    /// <summary>Currency of transaction amount.</summary>
    [DataMember(Name = "currency")]
    public string Currency { get; set; }

    /// <summary>
    ///     BIC of the account or the bank where payment should be sent.
    /// </summary>
    [DataMember(Name = "bic")]
    public string Bic { get; set; }

    ///<summary>
    /// Account/creditor number of creditor or creditor bank
    /// </summary>
    [DataMember(Name = "account")]
    public string Account { get; set; }

    /// <summary>Payment text.</summary>
    [DataMember(Name = "text")]
    public string Text { get; set; }

    /// <summary>
    ///     Internal text for bank to put on creditor account statement and mail to creditor (rarely in use - creditor is
    ///     written in 'text' mostly but may be in use for other things than EasyCPR/EasyCVR). If an answer does not provide a
    ///     value as the payment failed - the field is used to transport the creditors 'Text' value.
    /// </summary>
    [DataMember(Name = "creditorText")]
    public string CreditorText { get; set; }

    /// <summary>
    ///  Creditors message from the creditors ownw payment request. The data may be used for information on the creditors account digits. If data is too large for the field then payments must be created issguing sepa credit transfer requests instead of calling payment services. The field is optional.
    /// </summary>
    [DataMember(Name = "creditorMessage")]
    public string[] CreditorMessage { get; set; }

    ///<summary>
    /// ISO currency code of currency on creditors account
    /// </summary>
    [DataMember(Name = "creditorCurrency")]
    public string CreditorCurrency { get; set; }

    /// <summary>
    /// Debtor is typed PaymentRequestDebtor, while Creditor accepts any PaymentRequestIdentity; the
    /// helpers store a PaymentRequestCreditor there. AddDebtor and AddCreditor replace whatever
    /// object is present with a new one.
    /// </summary>
    [DataMember(Name = "debtor")]
    public PaymentRequestDebtor Debtor { get; set; }

    [DataMember(Name = "creditor")]
    public PaymentRequestIdentity Creditor { get; set; }

    /// <summary>
    /// Reference for the transaction as a whole; each PaymentSubTransaction in SubTransactions can
    /// carry its own reference for aggregated payments.
    /// </summary>
    [DataMember(Name = "creditorRef")]
    public PaymentCreditorReference CreditorReference { get; set; }

    /// <summary>
    /// Only set on answers from bank. Used to reference attached receipt (pdf file). Request will issue an API call to unload PDF file
    /// </summary>
    [DataMember(Name = "receiptId")]
    public string ReceiptId { get; set; }


    /// <summary>
    /// SubTransactions - for aggregated payments - only valid for EasyCPR and EasyCVR 
    /// </summary>
    [DataMember(Name = "subTransactions")] public PaymentSubTransaction[] SubTransactions { get; set; }
}
