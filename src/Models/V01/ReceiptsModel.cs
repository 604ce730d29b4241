/*
 * Declares the contracts for listing and fetching stored receipt files. A ReceiptListRequest
 * filters by date range and type and asks for optional extras. The ReceiptListResponse returns
 * items that each carry a FileId, links and metadata, plus extracted field data, text search
 * content and mail details when requested. That FileId is then sent in a ReceiptFileRequest, whose
 * ReceiptFileResponse adds the file content itself. Both requests inherit requestId from
 * ReportRequest, while the responses declare their own.
 */
using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "receiptListRequest", Namespace = "http://solnenor.dk/receipts/v01")]
    public class ReceiptListRequest : ReportRequest
    {
        /// <summary>
        /// Both bounds are nullable, so either can be left out instead of being sent as a default
        /// date.
        /// </summary>
        [DataMember(Name = "from")] public DateTime? From { get; set; }

        [DataMember(Name = "to")] public DateTime? To { get; set; }

        [DataMember(Name = "type")] public string Type { get; set; }

        /// <summary>
        /// The include flags are nullable bools, so an unset flag is distinct from an explicit
        /// false and can be left out of the payload.
        /// </summary>
        [DataMember(Name = "includeData")] public bool? IncludeData { get; set; }

        [DataMember(Name = "includeTextSearch")] public bool? IncludeTextSearch { get; set; }

        [DataMember(Name = "includeEmail")] public bool? IncludeEmail { get; set; }

        [DataMember(Name = "timeout")] public int? Timeout { get; set; }
    }

    [DataContract(Name = "receiptListResponse", Namespace = "http://solnenor.dk/receipts/v01")]
    public class ReceiptListResponse
    {
        /// <summary>
        /// Declared directly rather than inherited from ReportResponse, so changes to that base do
        /// not reach this type.
        /// </summary>
        [DataMember(Name = "requestId")] public string RequestId { get; set; }

        [DataMember(Name = "account")] public string Account { get; set; }

        [DataMember(Name = "files")] public System.Collections.Generic.IEnumerable<ReceiptListItem> Files { get; set; }
    }

    [DataContract(Name = "receiptListItem", Namespace = "http://solnenor.dk/receipts/v01")]
    public class ReceiptListItem
    {
        /// <summary>
        /// Links the list to single-file retrieval: this is the value a ReceiptFileRequest takes as
        /// its FileId.
        /// </summary>
        [DataMember(Name = "fileId")] public Guid FileId { get; set; }

        [DataMember(Name = "downloadUrl")] public string DownloadUrl { get; set; }

        [DataMember(Name = "showUrl")] public string ShowUrl { get; set; }

        [DataMember(Name = "received")] public DateTime Received { get; set; }

        [DataMember(Name = "type")] public string Type { get; set; }

        [DataMember(Name = "contentType")] public string ContentType { get; set; }

        /// <summary>
        /// Nullable, so an unknown length stays null rather than becoming 0.
        /// </summary>
        [DataMember(Name = "contentLength")] public long? ContentLength { get; set; }

        [DataMember(Name = "fileName")] public string FileName { get; set; }

        [DataMember(Name = "mail")] public ReceiptMailInfo Mail { get; set; }

        [DataMember(Name = "data")] public System.Collections.Generic.IEnumerable<ReceiptFileData> Data { get; set; }

        [DataMember(Name = "textSearch")] public string TextSearch { get; set; }
    }

    [DataContract(Name = "receiptFileRequest", Namespace = "http://solnenor.dk/receipts/v01")]
    public class ReceiptFileRequest : ReportRequest
    {
        [DataMember(Name = "fileId")] public Guid FileId { get; set; }

        [DataMember(Name = "timeout")] public int? Timeout { get; set; }

        [DataMember(Name = "includeData")] public bool? IncludeData { get; set; }

        [DataMember(Name = "includeTextSearch")] public bool? IncludeTextSearch { get; set; }

        /// <summary>
        /// Only the single-file request has IncludeFile; the list request has no way to ask for
        /// file content.
        /// </summary>
        [DataMember(Name = "includeFile")] public bool? IncludeFile { get; set; }

        [DataMember(Name = "includeEmail")] public bool? IncludeEmail { get; set; }
    }

    [DataContract(Name = "receiptFileResponse", Namespace = "http://solnenor.dk/receipts/v01")]
    public class ReceiptFileResponse
    {
        [DataMember(Name = "requestId")] public string RequestId { get; set; }

        [DataMember(Name = "fileId")] public Guid FileId { get; set; }

        [DataMember(Name = "fileName")] public string FileName { get; set; }

        [DataMember(Name = "type")] public string Type { get; set; }

        [DataMember(Name = "contentType")] public string ContentType { get; set; }

        [DataMember(Name = "contentLength")] public long? ContentLength { get; set; }

        /// <summary>
        /// Raw file bytes, which appear only in the single-file response.
        /// </summary>
        [DataMember(Name = "content")] public byte[] Content { get; set; }

        [DataMember(Name = "mail")] public ReceiptMailInfo Mail { get; set; }

        [DataMember(Name = "data")] public System.Collections.Generic.IEnumerable<ReceiptFileData> Data { get; set; }

        [DataMember(Name = "textSearch")] public string TextSearch { get; set; }
    }

    [DataContract(Name = "receiptMailInfo", Namespace = "http://solnenor.dk/receipts/v01")]
    public class ReceiptMailInfo
    {
        [DataMember(Name = "sender")]
        public string Sender { get; set; }

        [DataMember(Name = "subject")] public string Subject { get; set; }

        [DataMember(Name = "body")] public ReceiptMailBody Body { get; set; }
    }

    [DataContract(Name = "receiptMailBody", Namespace = "http://solnenor.dk/receipts/v01")]
    public class ReceiptMailBody
    {
        [DataMember(Name = "html")] public string Html { get; set; }

        [DataMember(Name = "text")] public string Text { get; set; }
    }

    [DataContract(Name = "receiptFileData", Namespace = "http://solnenor.dk/receipts/v01")]
    public class ReceiptFileData
    {
        /// <summary>
        /// The wire name id maps to FieldId.
        /// </summary>
        [DataMember(Name = "id")] public int FieldId { get; set; }

        [DataMember(Name = "name")] public string Name { get; set; }

        [DataMember(Name = "value")] public string Value { get; set; }

        [DataMember(Name = "searchValue")] public string SearchValue { get; set; }
    }
}
