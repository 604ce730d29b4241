using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
  /// <summary>
  /// Common base for report queries; the requestId is matched back on the response.
  /// </summary>
  [DataContract]
  public abstract class ReportRequest
  {
    [DataMember(Name = "requestId")]
    public string RequestId { get; set; }
  }

  /// <summary>
  /// Common base for report replies, carrying the requestId back.
  /// </summary>
  [DataContract]
  public abstract class ReportResponse
  {
    [DataMember(Name = "requestId")]
    public string RequestId { get; set; }
  }
}
