/*
 * Holds a creditor's bank by BIC and country, both optional.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "accountReportEntryCreditorAgent", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportCreditorAgent
    {
        /// <summary>
        /// Not checked against the BIC pattern here; any string is taken.
        /// </summary>
        [DataMember(Name = "bic", IsRequired = false)]
        public string Bic { get; set; }

        [DataMember(Name = "country", IsRequired = false)]
        public string Country { get; set; }
    }
}
