using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
/// Request for a list of payments
/// </summary>
[DataContract(Name = "receiptListRequest", Namespace = "http://solnenor.dk/receipts/v01")]
public class ReceiptListRequest : ReportRequest
{
    /// <summary>
    /// Search from date (start date of query. Anything not earlier than this date will be selected) Default value is yesterday
    /// </summary>
    [DataMember(Name = "from")]
    public DateTime? From { get; set; }

    /// <summary>
    /// Search to date (end date of query) default value is today'
    /// </summary>
    [DataMember(Name = "to")]
    public DateTime? To { get; set; }

    /// <summary>
    /// Type of message/file
    /// </summary>
    [DataMember(Name = "type")]
    public string Type { get; set; }

    /// <summary>
    /// Option to disable inclusion of data for list request
    /// </summary>
    [DataMember(Name = "includeData")]
    public bool? IncludeData { get; set; }

    /// <summary>
    /// Option to disable inclusion of data for list request
    /// </summary>
    [DataMember(Name = "includeTextSearch")]
    public bool? IncludeTextSearch { get; set; }

    /// <summary>
    /// Option to disable inclusion of data for list request
    /// </summary>
    [DataMember(Name = "includeEmail")]
    public bool? IncludeEmail { get; set; }

    /// <summary>
    /// Timeout of request in milliseconds. Default value is 10000ms
    /// </summary>
    [DataMember(Name = "timeout")]
    public int? Timeout { get; set; }
}
