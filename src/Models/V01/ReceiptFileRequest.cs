using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
/// Request for accessing receipt
/// </summary>
[DataContract(Name = "receiptFileRequest", Namespace = "http://solnenor.dk/receipts/v01")]
public class ReceiptFileRequest : ReportRequest
{
    /// <summary>
    /// FileId received from earlier list command
    /// </summary>
    [DataMember(Name = "fileId")]
    public Guid FileId { get; set; }

    /// <summary>
    /// Timeout of request in milliseconds. Default value is 10000ms
    /// </summary>
    [DataMember(Name = "timeout")]
    public int? Timeout { get; set; }

    /// <summary>
    /// Indicates if data should be returned alongside the receipt (data + textsearch). (default is enabled)
    /// </summary>
    [DataMember(Name = "includeData")]
    public bool? IncludeData { get; set; }

    /// <summary>
    /// Indicates if textsearch should be included alongside the receipt file.
    /// </summary>
    [DataMember(Name = "includeTextSearch")]
    public bool? IncludeTextSearch { get; set; }

    /// <summary>
    /// Indicates is file should be included as base64 bytes. Set to false for testing
    /// </summary>
    [DataMember(Name = "includeFile")]
    public bool? IncludeFile { get; set; }

    /// <summary>
    /// Indicates if mail payload should be included.
    /// </summary>
    [DataMember(Name = "includeEmail")]
    public bool? IncludeEmail { get; set; }

}
