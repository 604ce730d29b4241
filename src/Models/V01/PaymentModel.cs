/*
 * Declares the wire contracts for submitting payments and querying their status. A PaymentRequest
 * carries a request id, an array of PaymentTransaction items and options. Each transaction may
 * nest sub-transactions, creditor and debtor identities and a creditor reference. PaymentResponse
 * returns the account, transaction id, time and a list of answers, and PaymentResponseError
 * describes one failure by code, text and parameter. StatusRequest2 inherits requestId from
 * ReportRequest and adds filters by ids, dates and status.
 */
using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "paymentRequest", Namespace = "http://solnenor.dk/payments/v01")]
    public class PaymentRequest
    {
        #region Public Properties

        /// <summary>
        /// Virtual, as is Transactions, so a derived request type can override them while keeping
        /// the same wire names.
        /// </summary>
        [DataMember(Name = "requestId")] public virtual string RequestId { get; set; }

        [DataMember(Name = "transactions")] public virtual PaymentTransaction[] Transactions { get; set; }

        [DataMember(Name = "options")] public PaymentRequestOptions Options { get; set; }

        #endregion
    }

    [DataContract(Name = "paymentResponse", Namespace = "http://solnenor.dk/payments/v01")]
    public class PaymentResponse
    {
        /// <summary>
        /// Wire names differ from property names here: account maps to AccountId and transId maps
        /// to TransactionId.
        /// </summary>
        [DataMember(Name = "account")] public string AccountId { get; set; }

        [DataMember(Name = "requestId")] public string RequestId { get; set; }

        [DataMember(Name = "transId")] public string TransactionId { get; set; }

        [DataMember(Name = "time")] public DateTime Time { get; set; }

        [DataMember(Name = "answers")] public System.Collections.Generic.IEnumerable<PaymentAnswer> Answers { get; set; }
    }

    [DataContract(Name = "paymentTransaction", Namespace = "http://solnenor.dk/payments/v01")]
    public class PaymentTransaction
    {
        [DataMember(Name = "paymentId")] public string PaymentId { get; set; }

        /// <summary>
        /// Holds a PaymentType value cast to int. The typed Add methods in PaymentRequestExtension
        /// overwrite it, so a value set beforehand is lost when a transaction goes through them.
        /// </summary>
        [DataMember(Name = "type")] public int? Type { get; set; }

        [DataMember(Name = "subType")] public int? SubType { get; set; }

        [DataMember(Name = "paymentDate")] public DateTime PaymentDate { get; set; }

        [DataMember(Name = "urgency")] public PaymentUrgency Urgency { get; set; }

        /// <summary>
        /// Nullable. A null value stays null through AddForeignTransfer, which replaces only
        /// PaymentCharges.NotDefined with Shared.
        /// </summary>
        [DataMember(Name = "charges")] public PaymentCharges? Charges { get; set; }

        /// <summary>
        /// A double here, while PaymentSubTransaction.Amount is a decimal, so values moving between
        /// the two pass through a numeric conversion.
        /// </summary>
        [DataMember(Name = "amount")] public double Amount { get; set; }

        [DataMember(Name = "currency")] public string Currency { get; set; }

        [DataMember(Name = "bic")] public string Bic { get; set; }

        [DataMember(Name = "account")] public string Account { get; set; }

        [DataMember(Name = "text")] public string Text { get; set; }

        [DataMember(Name = "creditorText")] public string CreditorText { get; set; }

        [DataMember(Name = "creditorMessage")] public string[] CreditorMessage { get; set; }

        [DataMember(Name = "creditorCurrency")] public string CreditorCurrency { get; set; }

        [DataMember(Name = "debtor")] public PaymentRequestDebtor Debtor { get; set; }


        [DataMember(Name = "creditor")] public PaymentRequestIdentity Creditor { get; set; }

        [DataMember(Name = "creditorRef")] public PaymentCreditorReference CreditorReference { get; set; }

        [DataMember(Name = "receiptId")] public string ReceiptId { get; set; }

        [DataMember(Name = "subTransactions")] public PaymentSubTransaction[] SubTransactions { get; set; }
    }

    [DataContract(Name = "paymentSubTransaction", Namespace = "http://solnenor.dk/payments/v01")]
    public class PaymentSubTransaction
    {
        [DataMember(Name = "amount")] public decimal Amount { get; set; }

        [DataMember(Name = "type")] public PaymentType Type { get; set; }

        [DataMember(Name = "creditorRef")] public PaymentCreditorReference CreditorReference { get; set; }
    }

    [DataContract(Name = "paymentTransactionOptions", Namespace = "http://solnenor.dk/payments/v01")]
    public class PaymentTransactionOptions
    {
        [DataMember(Name = "useIban")] public bool UseIban { get; set; }
    }

    [DataContract(Name = "paymentResponseError", Namespace = "http://solnenor.dk/payments/v01")]
    public class PaymentResponseError
    {
        [DataMember(Name = "code")] public string Code { get; set; }

        [DataMember(Name = "text")] public string Text { get; set; }

        [DataMember(Name = "param")] public string Parameter { get; set; }
    }

    [DataContract(Name = "statusRequest", Namespace = "http://solnenor.dk/payments/v01")]
    public class StatusRequest2 : ReportRequest
    {
        [DataMember(Name = "transId")] public string TransactionId { get; set; }

        [DataMember(Name = "paymentId")] public string PaymentId { get; set; }

        [DataMember(Name = "endToEndId")] public string EndToEndId { get; set; }

        /// <summary>
        /// From and To are nullable so an unset bound can be left out. Since is a plain DateTime
        /// and reads DateTime.MinValue when not given.
        /// </summary>
        [DataMember(Name = "from")] public DateTime? From { get; set; }

        [DataMember(Name = "to")] public DateTime? To { get; set; }

        [DataMember(Name = "since")] public DateTime Since { get; set; }

        [DataMember(Name = "status")] public PaymentStatus Status { get; set; }

        [DataMember(Name = "options")] public StatusRequestOptions Options { get; set; }
    }
}
