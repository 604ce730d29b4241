/*
 * Describes one dated balance figure of a given type, with an optional credit attached; the date,
 * type and amount must be present when a message is read.
 */
using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// Credit is the only optional member, so a missing credit element leaves the property null on
    /// read.
    /// </summary>
    [DataContract(Name = "accountBalanceEntry", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountBalanceEntry
    {
        /// <summary>
        /// Entry Date
        /// </summary>
        [DataMember(Name = "date", IsRequired = true)]
        public DateTime Date { get; set; }

        /// <summary>
        /// Balance entry type
        /// </summary>
        [DataMember(Name = "type", IsRequired = true)]
        public AccountBalanceType Type { get; set; }

        /// <summary>
        /// AMmount
        /// </summary>
        [DataMember(Name = "amount", IsRequired = true, EmitDefaultValue = true)]
        public double Amount { get; set; }

        /// <summary>
        /// Credit
        /// </summary>
        [DataMember(Name = "credit", IsRequired = false)]
        public AccountBalanceCredit Credit { get; set; }
    }
}
