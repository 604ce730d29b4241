/*
 * Carries one downloaded receipt file together with its optional payloads: the raw content, the
 * mail that delivered it, the extracted data fields and a text-search string. The include flags on
 * ReceiptFileRequest (IncludeFile, IncludeEmail, IncludeData, IncludeTextSearch) name these same
 * payloads. ReceiptFileData holds the extracted fields as id, name, value and search value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
/// File described with data payload
/// </summary>
[DataContract(Name = "receiptFileResponse", Namespace = "http://solnenor.dk/receipts/v01")]
public class ReceiptFileResponse
{
    /// <summary>
    /// Echoes request ID to make response/request traceability easier for requestor
    /// </summary>
    [DataMember(Name = "requestId")]
    public string RequestId { get; set; }

    /// <summary>
    /// File identifier - can be used for resending pdf file.
    /// </summary>
    [DataMember(Name = "fileId")]
    public Guid FileId { get; set; }

    /// <summary>
    /// File name of file
    /// </summary>
    [DataMember(Name = "fileName")]
    public string FileName { get; set; }

    /// <summary>
    /// Type of file. OCR / SEPA / FOREIGN / REPORT
    /// </summary>
    [DataMember(Name = "type")]
    public string Type { get; set; }

    /// <summary>
    /// Mime type of content (i.e. application/pdf). Mimetype is what should be used to determine the type the file should be stored as.
    /// </summary>
    [DataMember(Name = "contentType")]
    public string ContentType { get; set; }

    /// <summary>
    /// Length of content if received as result of request with includeFile included.
    /// </summary>
    [DataMember(Name = "contentLength")]
    public long? ContentLength { get; set; }

    /// <summary>
    /// Content of file in base64 encoding
    /// </summary>
    [DataMember(Name = "content")]
    public byte[] Content { get; set; }

    /// <summary>
    /// Mail payload of the delivery, nested as sender, subject and body; it corresponds to the
    /// request's IncludeEmail flag.
    /// </summary>
    [DataMember(Name = "mail")]
    public ReceiptMailInfo Mail { get; set; }

    /// <summary>
    /// Declared as an interface, so the reader must choose a concrete collection; Json.NET fills
    /// IEnumerable&lt;T&gt; with a List&lt;T&gt;.
    /// </summary>
    [DataMember(Name = "data")]
    public System.Collections.Generic.IEnumerable<ReceiptFileData> Data { get; set; }

    [DataMember(Name = "textSearch")]
    public string TextSearch { get; set; }
}


/// <summary>
/// Data associated with a receipt file, ready to be inserted into a wrapper program
/// </summary>
[DataContract(Name = "receiptFileData", Namespace = "http://solnenor.dk/receipts/v01")]
public class ReceiptFileData
{
    /// <summary>
    ///  Id for use in mapping fields
    /// </summary>
    [DataMember(Name = "id")]
    public int FieldId { get; set; }

    /// <summary>
    /// Name and Value give the readable field, and SearchValue is a separate string kept per field.
    /// FieldId, not Name, is the key meant for mapping fields.
    /// </summary>
    [DataMember(Name = "name")]
    public string Name { get; set; }

    [DataMember(Name = "value")]
    public string Value { get; set; }

    [DataMember(Name = "searchValue")]
    public string SearchValue { get; set; }
}
