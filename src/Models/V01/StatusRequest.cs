/*
 * Asks for the status of payments. A caller names the payments by transaction, payment or
 * end-to-end ids, or narrows them by status flags and a date window; every member may be left out.
 */
using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

[DataContract(Name = "statusRequest", Namespace = "http://solnenor.dk/payments/v01")]
public class StatusRequest : ReportRequest
{
    [DataMember(Name = "transId")]
    public string TransactionId { get; set; }

    [DataMember(Name = "paymentId")]
    public string[] PaymentId { get; set; }

    [DataMember(Name = "endToEndId")]
    public string[] EndToEndId { get; set; }

    [DataMember(Name = "from")]
    public DateTime? From { get; set; }

    [DataMember(Name = "to")]
    public DateTime? To { get; set; }

    [DataMember(Name = "since")]
    public DateTime? Since { get; set; }

    [DataMember(Name = "status")]
    public PaymentStatus? Status { get; set; }
}
