/*
 * Holds a creditor account number and its type, both optional.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// The contract name says Entry, unlike the class name.
    /// </summary>
    [DataContract(Name = "accountReportEntryCreditorAccount", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportCreditorAccount
    {
        [DataMember(Name = "account", IsRequired = false)]
        public string Account { get; set; }

        [DataMember(Name = "type", IsRequired = false)]
        public string Type { get; set; }
    }
}
