using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "accountBalanceCredit", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountBalanceCredit
    {
        /// <summary>
        /// EmitDefaultValue is true, so zero is always written.
        /// </summary>
        [DataMember(Name = "amount", IsRequired = true, EmitDefaultValue = true)]
        public double Amount { get; set; }

        /// <summary>
        /// EmitDefaultValue is false while IsRequired is true, so a false value is left out on
        /// write and then fails the required check when the same contract is read back.
        /// </summary>
        [DataMember(Name = "included", IsRequired = true, EmitDefaultValue = false)]
        public bool IncludedInBalance { get; set; }
    }
}
