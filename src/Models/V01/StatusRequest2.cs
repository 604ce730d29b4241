/*
 * Asks for payment status and inherits RequestId from ReportRequest. A caller names one identifier
 * (transaction, payment or end-to-end id) or gives a date window. From and To are nullable and can
 * be left out. Since is a non-nullable DateTime, so it is always sent, as DateTime.MinValue when
 * not set. The class is named StatusRequest2, but its contract name is statusRequest.
 */
using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
///  Status request used to ask for status on transactions
/// </summary>
[DataContract(Name = "statusRequest", Namespace = "http://solnenor.dk/payments/v01")]
public class StatusRequest2 : ReportRequest
{

    /// <summary>
    /// Specific transaction id (only one specific id is enough)
    /// </summary>
    [DataMember(Name = "transId")]
    public string TransactionId { get; set; }

    /// <summary>
    /// Specific payment id (globally unique id). This should be used instead of transId
    /// </summary>
    [DataMember(Name = "paymentId")]
    public string PaymentId { get; set; }

    /// <summary>
    /// End-2-end id used for tracking a specific transaction
    /// </summary>
    [DataMember(Name = "endToEndId")]
    public string EndToEndId { get; set; }

    /// <summary>
    /// Specific date interval for query of status and since values - from date
    /// </summary>
    [DataMember(Name = "from")]
    public DateTime? From { get; set; }

    /// <summary>
    /// Specific date interval for query of status and since values - to date
    /// </summary>
    [DataMember(Name = "to")]
    public DateTime? To { get; set; }

    /// <summary>
    /// Indicates from what date and time should be used for queries for unconfirmed transactions
    /// </summary>
    [DataMember(Name = "since")]
    public DateTime Since { get; set; }

    /// <summary>
    /// Non-nullable enum, so Status is always serialized and holds the enum's zero value when not
    /// set.
    /// </summary>
    [DataMember(Name = "status")]
    public PaymentStatus Status { get; set; }

    [DataMember(Name = "options")]
    public StatusRequestOptions Options { get; set; }
}
