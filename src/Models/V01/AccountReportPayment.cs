/*
 * Holds payment ids and texts for an entry, including creditor message lines.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "accountReportPayment", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportPayment
    {
        [DataMember(Name = "id", IsRequired = false)]
        public string Id { get; set; }

        [DataMember(Name = "text", IsRequired = false)]
        public string Text { get; set; }

        [DataMember(Name = "creditorText", IsRequired = false)]
        public string CreditorText { get; set; }

        /// <summary>
        /// One string per line; null when the element is missing, which differs from an empty
        /// array.
        /// </summary>
        [DataMember(Name = "creditorMessage", IsRequired = false)]
        public string[] CreditorMessage { get; set; }
    }
}
