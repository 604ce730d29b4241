/*
 * Holds one reference as a code and value pair; an entry can carry several.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "accountReportReference", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportReference
    {
        [DataMember(Name = "code")]
        public string Code { get; set; }

        [DataMember(Name = "value")]
        public string Value { get; set; }
    }
}
