using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{

  /// <summary>
  /// PaymentStatus
  /// </summary>
  [DataContract(Name = "paymentAnswer", Namespace = "http://solnenor.example/payments/v01")]
  public class PaymentAnswer
  {
    /// <summary> 
    /// Mandatory - Unique id for the transaction provided by bank
    /// </summary>
    [DataMember(Name = "transId")]
    public string TransactionId { get; set; }

    /// <summary> 
    /// Optional – PaymentId provided by the Debtor. If isnt StateById, it must be provided
    /// </summary>
    [DataMember(Name = "paymentId")]
    public string PaymentId { get; set; }

    /// <summary> 
    /// Optional - EndToEndId provided by the Debtor. If isnt StateById, it must be provided
    /// </summary>
    [DataMember(Name = "endToEndId")]
    public string EndToEndId { get; set; }

    /// <summary>
    /// Check bank payment status codes for valid status values
    /// </summary>
    [DataMember(Name = "status")]
    public PaymentStatus Status { get; set; }

    /// <summary> 
    /// Optional - Amount object, checkBankStatus example
    /// </summary>
    [DataMember(Name = "info")]
    public PaymentInfo Info { get; set; }

    /// <summary> 
    /// Optional - error
    /// </summary>
    [DataMember(Name = "errors", IsRequired = false)]
    public IEnumerable<PaymentResponseError> Errors { get; set; }

    /// <summary> 
    /// Optional - warnings
    /// </summary>
    [DataMember(Name = "warnings", IsRequired = false)]
    public IEnumerable<PaymentResponseError> Warnings { get; set; }
  }
  /// <summary>
  /// PaymentRequestCreditor
  /// </summary>
  [DataContract(Name = "paymentCreditor", Namespace = "http://solnenor.example/payments/v01")]
  public class PaymentRequestCreditor : PaymentRequestIdentity
  {
    /// <summary> 
    /// Optional - BIC for bank identification.
    /// </summary>
    [DataMember(Name = "bic")]
    public string Bic { get; set; }
  }

  /// <summary> 
  /// PaymentCreditorReference
  /// </summary>
  [DataContract(Name = "paymentCreditorReference", Namespace = "http://solnenor.example/payments/v01")]
  public class PaymentCreditorReference
  {
    /// <summary> 
    /// Optional - InvoiceId or CreditNoteId
    /// </summary>
    [DataMember(Name = "debtorsPaymentId")]
    public string DebtorsPaymentId { get; set; }

    /// <summary> 
    /// Optional - Free text reference. Restriction varying between bank typically 20 – 30 characters.
    /// </summary>
    [DataMember(Name = "primaryReference")]
    public string PrimaryReference { get; set; }

    /// <summary> 
    /// Optional - Creditor identifying number
    /// </summary>
    [DataMember(Name = "debitorId")]
    public string DebitorId { get; set; }

    /// <summary> 
    /// Optional - PaymentId
    /// </summary>
    [DataMember(Name = "paymentId")]
    public string PaymentId { get; set; }

    /// <summary> 
    /// Optional - Date
    /// </summary>
    [DataMember(Name = "invoiceDate")]
    public System.DateTime? InvoiceDate { get; set; }
  }

  /// <summary>
  /// PaymentRequestDebtor
  /// </summary>
  [DataContract(Name = "paymentDebitor", Namespace = "http://solnenor.example/payments/v01")]
  public class PaymentRequestDebtor : PaymentRequestIdentity
  {

  }
}
