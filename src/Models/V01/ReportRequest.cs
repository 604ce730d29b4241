using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
///     General report request
/// </summary>
[DataContract]
public abstract class ReportRequest
{
    /// <summary>
    ///     Request ID to use
    /// </summary>
    [DataMember(Name = "requestId")]
    public string RequestId { get; set; }
}
