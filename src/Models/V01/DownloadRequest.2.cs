using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
  /// <summary>
  /// Document download request
  /// </summary>
  [DataContract(Namespace = "http://solnenor.example/direct/2019/12/15")]
  public class DownloadRequest : ReportRequest
  {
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
    /// Optional - The timeout for asynchronous responses, stated in seconds. 
    /// Default: 0, see rules for timeout.
    /// </summary>
    [DataMember(Name = "timeout")]
    public int? Timeout { get; set; }
  }
}
