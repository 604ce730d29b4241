/*
 * Describes the batch an entry belongs to: message and payment ids, an entry count, a total amount
 * and per-entry details.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "accountReportBatch", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportBatch
    {
        [DataMember(Name = "messageId")]
        public string MessageId { get; set; }

        [DataMember(Name = "paymentId")]
        public string PaymentId { get; set; }

        [DataMember(Name = "entryCount")]
        public int EntryCount { get; set; }

        /// <summary>
        /// Decimal, so the total keeps exact base-10 amounts without floating-point rounding.
        /// </summary>
        [DataMember(Name = "totalAmount")]
        public decimal TotalAmount { get; set; }

        [DataMember(Name = "details")]
        public IEnumerable<AccountReport.AccountReportBatchDetails> Details { get; set; }
    }
}
