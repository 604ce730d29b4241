/*
 * Describes one receipt file in a list result. It has the same file, mail, data and text-search
 * members as ReceiptFileResponse, but carries download and show URLs instead of the file content.
 */
using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
///     List item. Either returned as the only result of a file call or as a part of a list result of many files.
/// </summary>
[DataContract(Name = "receiptListItem", Namespace = "http://solnenor.dk/receipts/v01")]
public class ReceiptListItem
{
    /// <summary>
    /// This is the value to pass as ReceiptFileRequest.FileId to fetch this file.
    /// </summary>
    [DataMember(Name = "fileId")]
    public Guid FileId { get; set; }

    [DataMember(Name = "downloadUrl")]
    public string DownloadUrl { get; set; }

    [DataMember(Name = "showUrl")]
    public string ShowUrl { get; set; }

    [DataMember(Name = "received")]
    public DateTime Received { get; set; }

    [DataMember(Name = "type")]
    public string Type { get; set; }

    [DataMember(Name = "contentType")]
    public string ContentType { get; set; }

    /// <summary>
    /// Nullable, so a missing length stays null instead of reading as zero.
    /// </summary>
    [DataMember(Name = "contentLength")]
    public long? ContentLength { get; set; }

    [DataMember(Name = "fileName")]
    public string FileName { get; set; }

    [DataMember(Name = "mail")]
    public ReceiptMailInfo Mail { get; set; }

    [DataMember(Name = "data")]
    public System.Collections.Generic.IEnumerable<ReceiptFileData> Data { get; set; }

    [DataMember(Name = "textSearch")]
    public string TextSearch { get; set; }
}
