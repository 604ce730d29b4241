using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
///  Complete account report response sent from account settings functions
/// </summary>
[DataContract(Name = "accountReportResponse", Namespace = "http://solnenor.dk/reports/v01")]
public class FullAccountReportResponse : AccountReportResponse
{
    /// <summary>
    /// Entries for report 
    /// </summary>
    [DataMember(Name = "entries")]
    public IEnumerable<FullAccountReportEntry> Entries { get; set; }
}
