/*
 * Holds a debtor's bank by BIC and country, both optional; its shape matches the creditor agent,
 * but the contract is separate.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "accountReportDebtorAgent", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportDebtorAgent
    {
        [DataMember(Name = "bic", IsRequired = false)]
        public string Bic { get; set; }

        [DataMember(Name = "country", IsRequired = false)]
        public string Country { get; set; }
    }
}
