using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
  /// <summary>
  /// Document download response
  /// </summary>
  [DataContract(Namespace = "http://solnenor.example/direct/2019/12/15")]
  public class DownloadResponse
  {
    /// <summary>
    /// Unique SolneNor request identifier
    /// </summary>
    [DataMember(Name = "requestId")]
    public string RequestId { get; set; }

    /// <summary>
    /// Unique bank message identifier.
    /// </summary>
    [DataMember(Name = "messageId")]
    public string MessageId { get; set; }

    /// <summary>
    /// Optional - The format of the documents to request.
    /// </summary>
    [DataMember(Name = "format")]
    public string Format { get; set; }

    /// <summary>
    /// Optional - The document type(s) to request
    /// </summary>
    [DataMember(Name = "type")]
    public string Type { get; set; }

    /// <summary>
    /// Optional - Date and time of the oldest document to request
    /// </summary>
    [DataMember(Name = "from")]
    public DateTime? From { get; set; }

    /// <summary>
    /// Optional - Date and time of the most recent document to request
    /// </summary>
    [DataMember(Name = "to")]
    public DateTime? To { get; set; }

    /// <summary> 
    /// Zero or more document 
    /// </summary>
    [DataMember(Name = "documents")]
    public IEnumerable<DownloadDocument> Documents { get; set; }

    /// <summary> 
    /// Optional - Error information
    /// </summary>
    [DataMember(Name = "error")]
    public DownloadError Error { get; set; }

    /// <summary>
    /// Timestamp
    /// </summary>
    [DataMember(Name = "created")]
    public DateTime Created { get; set; }
  }

  /// <summary>
  /// Document download error
  /// </summary>
  [DataContract(Namespace = "http://solnenor.example/direct/2019/12/15")]
  public class DownloadError
  {
    /// <summary>
    /// The return code or error code that identifies an error situation
    /// </summary>
    [DataMember(Name = "code")]
    public string Code { get; set; }

    /// <summary> 
    /// Textual description of the error
    /// </summary>
    [DataMember(Name = "message")]
    public string Message { get; set; }
  }

  /// <summary>
  /// Bank Document
  /// </summary>
  [DataContract(Namespace = "http://solnenor.example/direct/2019/12/15")]
  public class DownloadDocument
  {
    /// <summary>
    /// Unique bank message identifier.
    /// </summary>
    [DataMember(Name = "messageId")]
    public string MessageId { get; set; }

    /// <summary>
    /// Optional - The format of the documents to request.
    /// </summary>
    [DataMember(Name = "format")]
    public string Format { get; set; }

    /// <summary>
    /// Optional - The document type
    /// </summary>
    [DataMember(Name = "type")]
    public string Type { get; set; }

    /// <summary>
    /// Document Content
    /// </summary>
    [DataMember(Name = "content")]
    public byte[] Content { get; set; }
  }
}
