using System.Runtime.Serialization;

namespace SolneNor.Models.V01.Attachment;

/// <summary>
/// An attachment of a full account report entry.
/// </summary>
[DataContract(Name = "mastercardReportEntryAttachment", Namespace = "http://solnenor.dk/reports/v01")]
public class MastercardReportEntryAttachment
{
}
