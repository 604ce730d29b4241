/*
 * Abstract base that gives every report response the echoed requestId member.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;
/// <summary>
/// Generic abstract class for report responses. Use a derived class for actual responses.
/// </summary>
[DataContract]
public abstract class ReportResponse
{
    [DataMember(Name = "requestId")]
    public string RequestId { get; set; }
}
