using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// Only Account is required on read.
    /// </summary>
    [DataContract(Name = "accountBalanceResponse", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountBalanceResponse
    {
        /// <summary>
        /// An identifier for the request 
        /// </summary>
        [DataMember(Name = "requestId")]
        public string RequestId { get; set; }

        /// <summary>
        /// Account number for which balance information is sought.
        /// </summary>
        [DataMember(Name = "account", IsRequired = true)]
        public string Account { get; set; }

        /// <summary>
        /// ISO currency code. Empty of missing if not available
        /// </summary>
        [DataMember(Name = "currency", IsRequired = false)]
        public string Currency { get; set; }

        /// <summary>
        /// Balance type of the report
        /// </summary>
        [DataMember(Name = "type", IsRequired = false)]
        public AccountBalanceType Type { get; set; }

        /// <summary>
        /// List of balance entries.
        /// </summary>
        [DataMember(Name = "entries", IsRequired = false)]
        public IEnumerable<AccountBalanceEntry> Entries { get; set; }
    }
}
