/*
 * Defines the full account report reply, whose entries hold FullAccountReportEntry items under a
 * contract namespace distinct from the simple variant.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "accountReportResponse", Namespace = "http://solnenor.dk/reports/v01")]
    public class FullAccountReportResponse : AccountReportResponse
    {
        [DataMember(Name = "entries")]
        public System.Collections.Generic.IEnumerable<FullAccountReportEntry> Entries { get; set; }
    }
}
