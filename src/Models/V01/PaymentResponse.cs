/*
 * Returned by the platform after a payment request. It echoes the caller's request id, adds the
 * platform's own transaction id and a time, and holds the answers for the submitted transactions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
///     Response sent from the integration platform after a payment request
/// </summary>
[DataContract(Name = "paymentResponse", Namespace = "http://solnenor.dk/payments/v01")]
public class PaymentResponse
{
    /// <summary>
    /// The property is named AccountId, but its wire name is "account".
    /// </summary>
    [DataMember(Name = "account")]
    public string AccountId { get; set; }

    [DataMember(Name = "requestId")]
    public string RequestId { get; set; }

    /// <summary>
    ///  Transaction id created by the platform - to be used in protocol for messages
    /// </summary>
    [DataMember(Name = "transId")]
    public string TransactionId { get; set; }

    /// <summary>
    /// Non-nullable, so Time is always serialized; when unset it is DateTime.MinValue.
    /// </summary>
    [DataMember(Name = "time")]
    public DateTime Time { get; set; }

    /// <summary>
    /// Collection of response answers - one per transaction
    /// </summary>
    [DataMember(Name = "answers")]
    public IEnumerable<PaymentAnswer> Answers { get; set; }


}
