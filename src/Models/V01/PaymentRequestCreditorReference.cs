using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// Creditors reference..
    /// </summary>
    [DataContract(Name = "paymentCreditorReference", Namespace = "http://solnenor.example/payments/v01")]
    public class PaymentRequestCreditorReference
    {
        /// <summary>
        /// Debit payment identifier.
        /// </summary>
        [DataMember(Name = "debitorsPaymentId")]
        public string DebitorsPaymentId { get; set; }

        /// <summary>
        /// Primary reference.
        /// </summary>
        [DataMember(Name = "primaryReference")]
        public string PrimaryReference { get; set; }

        /// <summary>
        /// Debitor Id.
        /// </summary>
        [DataMember(Name = "debitorId")]
        public string DebitorId { get; set; }
    }
}
