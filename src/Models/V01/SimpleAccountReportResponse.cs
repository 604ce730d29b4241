using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
///  Complete account report response sent from account settings functions
/// </summary>
[DataContract(Name = "accountReportResponse", Namespace = "http://solnenor.dk/reports/account/v01")]
public class SimpleAccountReportResponse : AccountReportResponse
{
    /// <summary>
    /// Entries for report 
    /// </summary>
    [DataMember(Name = "entries")]
    public IEnumerable<SimpleAccountReportEntry> Entries { get; set; }
}
