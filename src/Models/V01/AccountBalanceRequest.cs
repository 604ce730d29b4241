using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// Dates takes the place of From and To, according to the member doc; this type does not
    /// enforce it.
    /// </summary>
    [DataContract(Name = "accountBalanceRequest", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountBalanceRequest : ReportRequest
    {
        /// <summary>
        /// Override for the date timefilter fields, from and to, providing a single dates parameter.
        /// </summary>
        [DataMember(Name = "dates", IsRequired = false)]
        public DateTime[] Dates { get; set; }

        /// <summary>
        /// From balance date.
        /// </summary>
        [DataMember(Name = "from", IsRequired = false)]
        public DateTime? From { get; set; }

        /// <summary>
        /// To balance date.
        /// </summary>
        [DataMember(Name = "to", IsRequired = false)]
        public DateTime? To { get; set; }

        /// <summary>
        /// Type of report.
        /// </summary>
        [DataMember(Name = "type", IsRequired = false)]
        public AccountBalanceType Type { get; set; }
    }
}
