/*
 * Holds a credit amount and a flag telling whether it counts in the balance.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "accountBalanceCredit", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountBalanceCredit
    {
        /// <summary>
        /// Required and always written, so a zero amount still appears on the wire.
        /// </summary>
        [DataMember(Name = "amount", IsRequired = true, EmitDefaultValue = true)]
        public double Amount { get; set; }

        /// <summary>
        /// Required, so false is written too.
        /// </summary>
        [DataMember(Name = "included", IsRequired = true, EmitDefaultValue = true)]
        public bool IncludedInBalance { get; set; }
    }
}
