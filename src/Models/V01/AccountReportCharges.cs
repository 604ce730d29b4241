/*
 * Describes a charge: amount, type and an optional currency.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "accountReportCharges", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportCharges
    {
        /// <summary>
        /// Reading fails if amount or type is missing; currency may be left out.
        /// </summary>
        [DataMember(Name = "amount", IsRequired = true)]
        public double Amount { get; set; }

        [DataMember(Name = "currency", IsRequired = false)]
        public string Currency { get; set; }

        [DataMember(Name = "type", IsRequired = true)]
        public string Type { get; set; }
    }
}
